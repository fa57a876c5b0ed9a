/*
 * Pairs a tool strip type with the list of types it supports.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IToolStripDescription
    {
        Type ToolStripType { get; set; }
        IList<Type> SupportedTypes { get; }
    }
}
