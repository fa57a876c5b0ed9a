/*
 * Describes a tool by its names, category and concrete type, the types it accepts and produces,
 * and its input item count range, with a Supports check for a given type.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IToolDescription
    {
        string Description { get; }
        string DisplayName { get; set; }
        int MaxNoRequiredInputItems { get; }
        int MinNoRequiredInputItems { get; }
        string Name { get; }
        IList<Type> SupportedTypes { get; }
        Type ToolType { get; }
        string ToolCategory { get; }
        IList<Type> TypeOfOutput { get; }
        bool Supports(Type type);
    }
}
