using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Interface for extending the shell.  
    /// </summary>
    /// <remarks>
    /// Shell extensions will be loaded according to the settings in the customised configuration file (*.dci).
    /// </remarks>
    public interface IShellExtension : IPlugin
    {
        /// <summary>
        /// The Started and ShutDown events mirror the StartUp and ShutDown calls.
        /// </summary>
        event EventHandler<ShellExtensionEventArgs> ShellExtensionStarted;
        event EventHandler<ShellExtensionEventArgs> ShellExtensionShutDown;
        bool Enabled { get; }
        string Description { get; }
        string Name { get; }

        /// <summary>
        /// Unlike a module, a shell extension starts against the shell, not against the
        /// application.
        /// </summary>
        void StartUp(IShell shell);
        void ShutDown();
    }
}
