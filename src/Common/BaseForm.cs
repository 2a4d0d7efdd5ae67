using System;
using System.IO;
using System.Windows.Forms;

using GSPMigratorCore.Misc;

namespace WinApp.Common
{
    /// <summary>
    /// Base of the program's forms: writes the migration log.
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// The log file, in the working directory.
        /// </summary>
        public const string LogFileName = "GSPMigrator.log";

        private static readonly object logLock = new object();

        /// <summary>
        /// Appends one line (time, level, message) to the log file; called from the UI thread and
        /// from the background workers.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="message"></param>
        protected void WriteLog(LogLevel level, string message)
        {
            lock (logLock)
            {
                File.AppendAllText(LogFileName, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}",
                    DateTime.Now, level, message, Environment.NewLine));
            }
        }
    }
}
