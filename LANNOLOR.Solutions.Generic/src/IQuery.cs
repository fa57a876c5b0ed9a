/*
 * Comparable, timestamped collection of query elements with index access, add, contains and
 * remove.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Because queries are comparable to each other, a list of them can be sorted.
    /// </summary>
    public interface IQuery : IComparable<IQuery>, IEnumerable<IQueryElement>
    {
        int Count { get; }
        string Description { get; }
        DateTime Time { get; set; }

        IQueryElement this[int index] { get; }
        void Add(IQueryElement queryElement);
        bool Contains(IQueryElement queryElement);
        void Remove(IQueryElement queryElement);
    }
}
