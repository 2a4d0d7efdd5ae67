using System;

namespace GSPMigratorCore.Misc
{
    /// <summary>
    /// A failed call to SharePoint or a file that could not be read for it.
    /// </summary>
    public class GSPException : ApplicationException
    {
        public GSPException(string message)
            : base(message)
        {
        }

        public GSPException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
