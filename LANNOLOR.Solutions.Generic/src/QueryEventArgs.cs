using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for query events
    /// </summary>
    public class QueryEventArgs : EventArgs
    {
        private IQuery _query;

        /// <summary>
        /// Get or set a query object for the current configuration
        /// </summary>
        public IQuery Query
        {
            get { return _query; }
            // The public setter lets a handler replace the query, and the replacement stays on the
            // instance after the event returns.
            set { _query = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="query">The query</param>
        public QueryEventArgs(IQuery query)
        {
            _query = query;
        }
    }
}
