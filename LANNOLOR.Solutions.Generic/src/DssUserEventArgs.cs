using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for User events
    /// </summary>
    public class DssUserEventArgs : EventArgs
    {
        private object _userId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">User id</param>
        public DssUserEventArgs(object id)
        {
            // The id is kept as an untyped object, and handlers must cast it to the type the
            // raiser used.
            _userId = id;
        }

        /// <summary>
        /// Returns the user id
        /// </summary>
        public object UserId
        {
            get { return _userId; }
        }
    }
}
