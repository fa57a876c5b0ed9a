using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for progress changed events
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Progress in percentage
        /// </summary>
        private Int32 _progressPercentage = 0;
        /// <summary>
        /// Message to user
        /// </summary>
        private string _message = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="progress">The progress in percentage</param>
        /// <param name="message">The message to be displayed</param>
        public ProgressChangedEventArgs(Int32 progress, string message)
        {
            // Neither value is checked, so a percentage below 0 or above 100 passes through, and a
            // null message replaces the empty default.
            _progressPercentage = progress;
            _message = message;
        }

        /// <summary>
        /// Progress in percentage
        /// </summary>
        public Int32 ProgressPercentage
        {
            get { return _progressPercentage; }
            // The setters are public, so a handler can change the values that later handlers of
            // the same event see.
            set { _progressPercentage = value; }
        }

        /// <summary>
        /// The message to be displayed
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
