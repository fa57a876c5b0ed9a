using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for KeyTool events
    /// </summary>
    public class ToolEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as passed, including null; the Tool property exposes it read-only afterwards.
        /// </summary>
        private ITool _tool;

        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="tool">The selected tool</param>
        public ToolEventArgs(ITool tool)
        {
            _tool = tool;
        }

        /// <summary>
        /// Returns the selected tool
        /// </summary>
        public ITool Tool
        {
            get { return _tool; }
        }
    }
}
