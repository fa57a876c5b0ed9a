using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Defines an interface for an object, that serves as either a data-source 
    /// extension or as a query-tool synchronization extension.
    /// </summary>
    public interface IQueryTool :
        ITool, IToolDescription, ICloneable, ISelectable, IPlugin
    {
        /// <summary>
        /// Holds both the list of queries and the current Query.
        /// </summary>
        IList<IQuery> Queries { get; set; }
        IQuery Query { get; set; }
    }
}
