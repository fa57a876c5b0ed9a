/*
 * Exception type with the usual constructor set: none, a message, a message with an inner
 * exception, and a protected one that rebuilds the exception during serialization.
 */
namespace LANNOLOR.Solutions.Generic
{
    using System;

    public class WorkspaceSettingException : Exception
    {
        public WorkspaceSettingException() { }
        public WorkspaceSettingException(string message) : base(message) { }
        public WorkspaceSettingException(string message, Exception innerException) : base(message, innerException) { }
        protected WorkspaceSettingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
