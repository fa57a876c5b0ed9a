/*
 * Application exception whose Message returns its own stored text rather than the base message.
 * Every constructor sets that text, and GetObjectData and the serialization constructor carry it
 * through the "CustomMessage" entry, so the key must match in both places.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Custom DSS Exception. 
    /// </summary>
    [Serializable]
    public class DSSProcessingException : ApplicationException
    {
        #region Private Fields
        private string _customMessage;
        #endregion

        #region Ctors
        public DSSProcessingException()
        {
            // Only the Message override sees this text; the base exception keeps the framework's
            // default message.
            _customMessage = Generic.UserInput_Exception;
        }

        public DSSProcessingException(string errormessage)
            :base(errormessage)
        {
            _customMessage = errormessage;
        }

        public DSSProcessingException(string errormessage, Exception innerException)
            : base(errormessage, innerException)
        {
            _customMessage = errormessage;
        }

        protected DSSProcessingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetString throws if the serialized data lacks this entry.
            _customMessage = info.GetString("CustomMessage");
        }
        #endregion

        /// <summary>
        /// Stores the custom message, which the serialization constructor reads back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("CustomMessage", _customMessage);
        }

        #region Public Properties
        public override string Message
        {
            get
            {
                return _customMessage;
            }
        }
        #endregion
    }
}
