using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// An exception thrown when a plugin could not be loaded, e.g. because it could not be found
    /// </summary>
    public class PluginLoadException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"> </param>
        public PluginLoadException(string message): base(message)
		{
		}

		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
		/// <param name="innerException"> </param>
		public PluginLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
    }
}
