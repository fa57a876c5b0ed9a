using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for explorer perspective item events
    /// </summary>
    public class ExplorerPerspectiveItemEventArgs : EventArgs
    {
        private IExplorerPerspectiveItem _item;

        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="item">The explorer perspective item</param>
        public ExplorerPerspectiveItemEventArgs(IExplorerPerspectiveItem item)
        {
            Item = item;
        }

        /// <summary>
        /// The private setter keeps the item fixed after construction, while the constructor still
        /// assigns through the property.
        /// </summary>
        public IExplorerPerspectiveItem Item { get => _item; private set => _item = value; }
    }
}
