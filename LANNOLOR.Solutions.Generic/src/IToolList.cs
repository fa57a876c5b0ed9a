/*
 * Collection of tool instances with lookup by instance, name or type, filtering by supported type,
 * and insertion and removal by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Defines an interface for a collection of tools.
    /// </summary>
    public interface IToolList : IEnumerable<ITool>
    {
        /// <summary>
        /// Adding and removing each raise a before-event with a Cancel-prefixed argument type and
        /// an after-event.
        /// </summary>
        event EventHandler<CancelToolEventArgs> ToolAdding;
        event EventHandler<ToolEventArgs> ToolAdded;
        event EventHandler<CancelToolEventArgs> ToolRemoving;
        event EventHandler<ToolEventArgs> ToolRemoved;
        int Count { get; }
        ITool this[int index] { get; }
        void Add(ITool tool);
        bool Contains(ITool tool);
        bool Contains(string toolName);
        bool Contains(Type toolType);
        ITool Get(string toolName);
        ITool Get(Type toolType);
        IList<ITool> GetTools(Type supportedType);
        /// <summary>
        /// Index-based insert and removal work alongside the instance-based Add and Remove.
        /// </summary>
        void InsertAt(int index, ITool tool);
        void Remove(ITool tool);
        void RemoveAt(int index);
    }
}
