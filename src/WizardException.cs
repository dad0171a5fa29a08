using System;
using System.IO;

namespace Wizard
{
    /// <summary>
    /// An error of the Wizard. Every one created is recorded in the error log in the working folder.
    /// </summary>
    public class WizardException : Exception
    {
        // Error log, in the working folder (the CNC12 folder)
        private const string logFile = "WizardErrors.log";

        /// <summary>
        /// Creates the error and records it in the log
        /// </summary>
        /// <param name="message">what went wrong</param>
        public WizardException(string message) : base(message)
        {
            Log();
        }

        /// <summary>
        /// Creates the error with its cause and records both in the log
        /// </summary>
        /// <param name="message">what went wrong</param>
        /// <param name="innerException">the cause</param>
        public WizardException(string message, Exception innerException) : base(message, innerException)
        {
            Log();
        }

        private void Log()
        {
            string entry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Message + Environment.NewLine;
            if (InnerException != null)
            {
                entry += InnerException + Environment.NewLine;
            }

            try
            {
                File.AppendAllText(logFile, entry);
            }
            catch (Exception)
            {
                // The error itself is still raised or reported by the caller.
            }
        }
    }
}
