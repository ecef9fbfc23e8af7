using System;

namespace ELTADOR.CoPilot.FileManager
{
    /// <summary>
    /// Raised when a file manager cannot be set up or a copy fails.
    /// </summary>
    public class FileManagerException : Exception
    {
        public FileManagerException(string message)
            : base(message)
        {
        }

        public FileManagerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
