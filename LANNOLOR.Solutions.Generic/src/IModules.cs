/*
 * Enumerable collection of modules with index access, add and remove, and lookup by instance, name
 * or type.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IModules : IEnumerable<IModule>
    {
        /// <summary>
        /// Add and Remove each pair a before-event, whose argument type is Cancel-prefixed, with an
        /// after-event that takes plain module arguments.
        /// </summary>
        event EventHandler<CancelModuleEventArgs> ModuleAdding;
        event EventHandler<ModuleEventArgs> ModuleAdded;
        event EventHandler<CancelModuleEventArgs> ModuleRemoving;
        event EventHandler<ModuleEventArgs> ModuleRemoved;
        int Count { get; }
        IModule this[int index] { get; }
        void Add(IModule module);
        bool Contains(IModule module);
        bool Contains(string moduleName);
        bool Contains(Type moduleType);
        IModule Get(string moduleName);
        IModule Get(Type moduleType);
        void Remove(IModule module);
    }
}
