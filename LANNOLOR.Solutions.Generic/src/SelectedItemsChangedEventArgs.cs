using System.Collections.Generic;
using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for SelectedItems Changed events
    /// </summary>
    public class SelectedItemsChangedEventArgs : EventArgs
    {
        private IList<object> _selectedItems;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedItems">The selected items</param>
        public SelectedItemsChangedEventArgs(IList<object> selectedItems)
        {
            // Copies the list, so later changes to the caller's list do not show here. A null
            // argument throws ArgumentNullException.
            _selectedItems = new List<object>(selectedItems);
        }

        /// <summary>
        /// List of selected items
        /// </summary>
        public IList<object> SelectedItems
        {
            get { return _selectedItems; }
        }
    }
}
