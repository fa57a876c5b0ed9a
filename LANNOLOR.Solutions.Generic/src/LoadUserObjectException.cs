/*
 * Defines a serializable exception with the four usual constructors: none, a message, a message
 * plus inner exception, and the protected one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    public class LoadUserObjectException : Exception
    {
        public LoadUserObjectException()
        {
        }

        public LoadUserObjectException(string message) : base(message)
        {
        }

        public LoadUserObjectException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected LoadUserObjectException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
