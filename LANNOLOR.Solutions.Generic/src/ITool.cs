using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Defines an interface for an object, that serves as 
    /// a user-interface extension for an <see cref="IModule"/>.
    /// </summary>
    public interface ITool  :   IToolDescription, ICloneable, ISelectable, IPlugin
    {
        /// <summary>
        /// CancelEventArgs lets subscribers stop Execute before it runs.
        /// </summary>
        event EventHandler<CancelEventArgs> Executing;
        event EventHandler<ExecutionEventArgs> Executed;
        /// <summary>
        /// Callers should check this before calling Execute.
        /// </summary>
        bool CanExecute { get; }
        /// <summary>
        /// Input and output are untyped object lists. The description's Supports and TypeOfOutput
        /// give their expected types.
        /// </summary>
        IList<object> InputItems { get; }
        IList<object> OutputItems { get; }
        void Initialize(IApplication app);
        void Execute();
    }
}
