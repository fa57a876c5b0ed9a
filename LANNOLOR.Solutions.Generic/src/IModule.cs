/*
 * Plug-in module that is started against an application and later shut down, raising matching
 * events and exposing its entity providers.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IModule : IPlugin
    {
        event EventHandler<ModuleEventArgs> ModuleStarted;
        event EventHandler<ModuleEventArgs> ModuleShutDown;
        bool Enabled { get; }
        string Description { get; }
        string Name { get; }
        bool IsSystemModule { get; }
        IList<IEntityProvider> EntityProviders { get; }

        void StartUp(IApplication app);
        void ShutDown();
    }
}
