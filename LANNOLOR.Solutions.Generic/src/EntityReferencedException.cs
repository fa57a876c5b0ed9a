using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Occurs when an entity is referenced by another entity and thus cannot be deleted
    /// </summary>
    [Serializable]
    public class EntityReferencedException: Exception
    {
        public EntityReferencedException()
        {

        }

        public EntityReferencedException(string message) : base(message)
        {

        }

        public EntityReferencedException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Lets the exception be rebuilt when deserialized, for example after crossing an
        /// application domain. It goes together with the Serializable attribute.
        /// </summary>
        protected EntityReferencedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
