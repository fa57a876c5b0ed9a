/*
 * Registry of tool strip types rather than instances. It enumerates Type values, creates instances
 * from a type or a description, and finds the types and descriptions that match a data view type.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IToolStrips : IEnumerable<Type>
    {
        /// <summary>
        /// Each add and remove raises a before-event with a Cancel-prefixed argument type, followed
        /// by an after-event.
        /// </summary>
        event EventHandler<CancelTypeEventArgs> ToolStripAdding;
        event EventHandler<TypeEventArgs> ToolStripAdded;
        event EventHandler<CancelTypeEventArgs> ToolStripRemoving;
        event EventHandler<TypeEventArgs> ToolStripRemoved;
        int Count { get; }
        Type this[int index] { get; }
        void Add(Type toolStripType);
        bool Contains(Type toolStripType);
        IToolStrip CreateNew(IToolStripDescription toolStripDescription);
        IToolStrip CreateNew(Type toolStripType);
        IList<Type> GetToolStripTypes(Type dataViewType);
        IToolStripDescription GetToolStripDescription(Type toolStripType);
        IList<IToolStripDescription> GetToolStripDescriptions(Type dataViewType);
        void Remove(Type toolStripType);
    }
}
