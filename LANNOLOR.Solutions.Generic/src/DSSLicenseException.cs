/*
 * Exception type for license failures, with the usual constructor set; the protected constructor
 * together with [Serializable] lets instances be serialized and restored.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    public class DSSLicenseException : Exception
    {
        public DSSLicenseException() { }
        public DSSLicenseException(string message) : base(message) { }        
        public DSSLicenseException(string message, Exception inner) : base(message, inner) { }
        protected DSSLicenseException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
