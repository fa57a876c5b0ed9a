using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Used for setting progress bar invisible and visible.
    /// </summary>
    public class ProgressBarVisiblEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction, where true shows the progress bar and false hides it.
        /// </summary>
        private bool _progressBarVisible;

        /// <summary>
        /// Creates a new ProgressBarVisiblEventArgs
        /// </summary>
        /// <param name="progressBarVisible">Determines whether the mapcontrol progress bar 
        /// should be shown or hidden.</param>
        public ProgressBarVisiblEventArgs(bool progressBarVisible)
        {
            _progressBarVisible = progressBarVisible;
        }

        /// <summary>
        /// Shows or hides the mapcontrol progress bar
        /// </summary>
        public bool ProgressBarVisible
        {
            get { return _progressBarVisible; }
        }
    }
}
