/*
 * Exception with the usual set of constructors. [Serializable] and the protected SerializationInfo
 * constructor let runtime serialization rebuild instances. Any field added later would also need a
 * GetObjectData override to survive that round trip.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Solutions.Generic
{
		[Serializable]
		public class DatabaseSecurityException : Exception
		{
				public DatabaseSecurityException()
				{
				}

				public DatabaseSecurityException(string message)
						: base(message)
				{
				}

				public DatabaseSecurityException(string message, Exception innerException)
						: base(message, innerException)
				{
				}

				protected DatabaseSecurityException(SerializationInfo info, StreamingContext context)
						: base(info, context)
				{
				}
		}
}
