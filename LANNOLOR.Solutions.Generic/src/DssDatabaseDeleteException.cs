namespace LANNOLOR.Solutions.Generic
{
    using System;

    /// <summary>
    /// Represents an exception that is thrown when an error occurred while deleting module.
    /// </summary>
    public class DssDatabaseDeleteException : Exception
    {
        /// <summary>
        /// Stays null when either of the first two constructors is used, so handlers must check
        /// Module before reading from it.
        /// </summary>
        private IModule _module;

        /// <summary>
        /// Initializes a new instance of the <see cref="DssDatabaseDeleteException"/> class.
        /// </summary>
        public DssDatabaseDeleteException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DssDatabaseDeleteException"/>
        /// class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public DssDatabaseDeleteException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DssDatabaseDeleteException"/> class.
        /// </summary>
        /// <param name="module">The module that caused the exception.</param>
        /// <param name="message">The message that describes the error.</param>
        public DssDatabaseDeleteException(IModule module, string message)
            : base(message)
        {
            // Assigns through the property, whose setter stays public, so a catch block can still
            // replace or clear the module afterwards.
            Module = module;
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>
        /// The module.
        /// </value>
        public IModule Module
        {
            get { return _module; }
            set { _module = value; }
        }
    }
}
