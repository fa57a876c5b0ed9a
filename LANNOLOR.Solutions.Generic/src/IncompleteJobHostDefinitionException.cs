using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Occurs when job host information is inconsistent.
    /// </summary>
    public class IncompleteJobHostDefinitionException : Exception
    {
        /// <summary>
        /// Only a parameterless constructor exists, so the exception carries the default message.
        /// </summary>
        public IncompleteJobHostDefinitionException()
        {
        }
    }
}
