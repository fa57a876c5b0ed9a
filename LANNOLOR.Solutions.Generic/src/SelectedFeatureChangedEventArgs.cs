/*
 * Event arguments carrying a string-to-string dictionary of selected features.
 */
namespace LANNOLOR.Solutions.Generic
{
    using System;
    using System.Collections.Generic;

    public class SelectedFeatureChangedEventArgs : EventArgs
    {
        private Dictionary<string, string> _selectedFeatures = new Dictionary<string, string>();

        public SelectedFeatureChangedEventArgs(Dictionary<string, string> selectedFeatures)
        {
            // Stores the caller's dictionary itself, replacing the empty one from the initializer,
            // so later changes by either side are shared.
            this._selectedFeatures = selectedFeatures;
        }
        public Dictionary<string, string> SelectedFeatures
        {
            get { return _selectedFeatures; }
            set { _selectedFeatures = value; }
        }
    }
}
