using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// The exception that is thrown when an error happens in the database.
    /// </summary>
    public class DssDatabaseException : Exception
    {
        #region Fields

        /// <summary>
        /// Stays null when the parameterless constructor is used, so handlers must allow for an
        /// exception that carries no module.
        /// </summary>
        private IModule _module;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DssDatabaseException"/> class.
        /// </summary>
        public DssDatabaseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DssDatabaseException"/> class with a specified error message 
        /// and the <see cref="IModule"/> if that throws the exception.
        /// </summary>
        /// <param name="module">The <see cref="IModule"/> that throws the exception</param>
        /// <param name="message">The message that describes the error.</param>
        public DssDatabaseException(IModule module, string message) : base(message)
        {
            // Assigned through the property; its setter is public, so the module can also be
            // replaced after the exception is built.
            Module = module;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="IModule"/> of the entity that caused the exception.
        /// </summary>
        public IModule Module
        {
            get { return _module; }
            set { _module = value; }
        }
        #endregion
    }
}
