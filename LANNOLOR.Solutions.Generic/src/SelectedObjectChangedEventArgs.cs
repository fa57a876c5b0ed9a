using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Represents the event arguments for the delegate 
    /// <see cref="Database.SelectedObjectChanged">SelectedObjectChanged</see>.
    /// </summary>
    /// <seealso cref="Database.SelectedObjectChanged">SelectedObjectChanged</seealso>
    public class SelectedObjectChangedEventArgs : System.EventArgs
    {
        #region Members

        /// <summary>
        /// Set once by the constructor and exposed read-only; null is stored as given, so handlers
        /// should check for it before use.
        /// </summary>
        private ISelectable _selectedObject;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Creates a new instance of the SelectedObjectChangedEventArgs class.
        /// </summary>
        /// <param name="selectedObject">The object that was selected.</param>
        public SelectedObjectChangedEventArgs(ISelectable selectedObject)
        {
            this._selectedObject = selectedObject;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the object that was selected.
        /// </summary>
        public ISelectable SelectedObject
        {
            get
            {
                return _selectedObject;
            }
        }

        #endregion
    }

}
