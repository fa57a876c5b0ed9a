using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Defines an interface for an object, that serves as 
    /// a user-interface extension for an <see cref="IModule"/>.
    /// </summary>
    public interface IPresentationTool :
        ITool, IToolDescription, ICloneable, ISelectable, IPlugin
    {
        /// <summary>
        /// Set through Initialize, which receives the shell.
        /// </summary>
        IShell Shell { get; }
        void Initialize(IShell shell);
        /// <summary>
        /// Tells whether this tool may be offered as a default output configuration.
        /// </summary>
        bool AvailableAsDefaultOutputConfiguration { get; }
    }
}
