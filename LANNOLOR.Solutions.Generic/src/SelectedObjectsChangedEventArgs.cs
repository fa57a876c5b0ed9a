/*
 * Event argument holding the selected objects; the array reference is stored as given, not copied,
 * so later changes to that array show through SelectedObjects.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event arguments carrying the currently selected objects.
    /// </summary>
    public class SelectedObjectsChangedEventArgs : EventArgs
    {
        private ISelectable[] _selectedObjects;

        public SelectedObjectsChangedEventArgs(ISelectable[] selectedObjects)
        {
            _selectedObjects = selectedObjects;
        }

        public ISelectable[] SelectedObjects
        {
            get { return _selectedObjects; }
        }
    }
}
