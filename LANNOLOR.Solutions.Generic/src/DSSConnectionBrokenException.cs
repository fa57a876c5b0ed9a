namespace LANNOLOR.Solutions.Generic
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an exception that is thrown, when a connection to the server breaks 
    /// unintentionally.
    /// </summary>
    [Serializable]
    public class DSSConnectionBrokenException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DSSConnectionBrokenException"/> class.
        /// </summary>
        public DSSConnectionBrokenException()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DSSConnectionBrokenException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public DSSConnectionBrokenException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSConnectionBrokenException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public DSSConnectionBrokenException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSConnectionBrokenException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected DSSConnectionBrokenException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
