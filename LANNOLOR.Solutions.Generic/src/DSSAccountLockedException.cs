using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Represents an Account Locked exception.
    /// </summary>
    [Serializable]
    public class DSSAccountLockedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DSSAccountLockedException"/> class.
        /// </summary>
        public DSSAccountLockedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSAccountLockedException"/> class 
        /// with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public DSSAccountLockedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSAccountLockedException"/> class 
        /// with a specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">
        /// The Exception instance that caused the current exception. 
        /// If the inner parameter is not a null reference (Nothing in Visual Basic), 
        /// the current exception is raised in a catch block that handles the inner exception.
        /// </param>
        public DSSAccountLockedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSAccountLockedException"/> class.
        /// </summary>
        /// <param name="info">The object that holds all the serialized object data.</param>
        /// <param name="context">Contains contextual information.</param>
        protected DSSAccountLockedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
