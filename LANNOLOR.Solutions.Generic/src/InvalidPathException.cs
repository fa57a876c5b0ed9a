/*
 * Exception type for an invalid path, offering the empty, message and message-plus-inner
 * constructors, which pass straight through to Exception.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public class InvalidPathException : Exception
    {
        public InvalidPathException()
        {

        }
        public InvalidPathException(string message) : base(message)
        {

        }
        public InvalidPathException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
