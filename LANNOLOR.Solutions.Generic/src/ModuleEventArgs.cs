using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for module events
    /// </summary>
    public class ModuleEventArgs : EventArgs
    {
        private IModule _module;

        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="module">The selected module</param>
        public ModuleEventArgs(IModule module)
        {
            // Stored as passed, null included, and the module reference cannot be changed
            // afterwards.
            _module = module;
        }

        /// <summary>
        /// Returns the selected module
        /// </summary>
        public IModule Module
        {
            get { return _module; }
        }
    }
}
