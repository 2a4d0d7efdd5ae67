using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GSPMigratorCore.UNC
{
    /// <summary>
    /// Signs the service account on to reach the file share.
    /// </summary>
    public static class GSPUNCHelper
    {
        /// <summary>
        /// Logon for reaching network resources under other credentials.
        /// </summary>
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;

        private const int LOGON32_PROVIDER_WINNT50 = 3;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// Signs the account on and hands its token back.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="domain"></param>
        /// <param name="password"></param>
        /// <param name="token">The logon token.</param>
        /// <returns>true when signed on</returns>
        /// <exception cref="Win32Exception">The logon was refused.</exception>
        public static bool ConnectUser(string userName, string domain, string password, ref IntPtr token)
        {
            if (!LogonUser(userName, domain, password, LOGON32_LOGON_NEW_CREDENTIALS,
                LOGON32_PROVIDER_WINNT50, ref token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            return true;
        }
    }
}
