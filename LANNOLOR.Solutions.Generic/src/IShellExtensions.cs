/*
 * Enumerable collection of shell extensions with the same shape as the module collection: index
 * access, add, remove, and lookup by instance, name or type.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IShellExtensions : IEnumerable<IShellExtension>
    {
        /// <summary>
        /// Add and Remove each pair a before-event, whose argument type is Cancel-prefixed, with an
        /// after-event.
        /// </summary>
        event EventHandler<CancelShellExtensionEventArgs> ShellExtensionAdding;
        event EventHandler<ShellExtensionEventArgs> ShellExtensionAdded;
        event EventHandler<CancelShellExtensionEventArgs> ShellExtensionRemoving;
        event EventHandler<ShellExtensionEventArgs> ShellExtensionRemoved;
        int Count { get; }
        IShellExtension this[int index] { get; }
        void Add(IShellExtension shellExtension);
        bool Contains(IShellExtension shellExtension);
        bool Contains(string shellExtensionName);
        bool Contains(Type shellExtensionType);
        IShellExtension Get(string shellExtensionName);
        IShellExtension Get(Type shellExtensionType);
        void Remove(IShellExtension shellExtension);
    }
}
