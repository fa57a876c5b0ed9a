/*
 * Registry of tool types. It enumerates Type values, creates ITool instances from a description, a
 * type or a name, and lists the types and descriptions that support a given type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface ITools : IEnumerable<Type>
    {
        /// <summary>
        /// Each add and remove raises a before-event with a Cancel-prefixed argument type and an
        /// after-event.
        /// </summary>
        event EventHandler<CancelTypeEventArgs> ToolAdding;
        event EventHandler<TypeEventArgs> ToolAdded;
        event EventHandler<CancelTypeEventArgs> ToolRemoving;
        event EventHandler<TypeEventArgs> ToolRemoved;
        int Count { get; }
        Type this[int index] { get; }
        void Add(Type toolType);
        bool Contains(Type toolType);
        bool Contains(string toolName);
        ITool CreateNew(IToolDescription toolDescription);
        ITool CreateNew(Type toolType);
        ITool CreateNew(string toolName);
        IList<Type> GetToolTypes(Type supportedType);
        IToolDescription GetToolDescription(Type toolType);
        IList<IToolDescription> GetToolDescriptions(Type supportedType);
        void Remove(Type toolType);
    }
}
