using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Represents the event arguments for the delegate 
    /// <see cref="Database.FilterAssociatedTimeSeries">FilterAssociatedTimeSeries</see>.
    /// </summary>
    /// <seealso cref="Database.FilterAssociatedTimeSeries">FilterAssociatedTimeSeries</seealso>
    public class FilterAssociatedTimeSeriesEventArgs : System.EventArgs
    {
        /// <summary>
        /// The false initializer is always overwritten, because the only constructor sets the
        /// field.
        /// </summary>
        private bool _isassociatedTimeSeries = false;

        /// <summary>
        /// Creates a new instance of the FilterAssociatedTimeSeriesEventArgs class.
        /// </summary>
        /// <param name="isassociatedTimeSeries">Boolean to indicate if associated time series should be used </param>
        public FilterAssociatedTimeSeriesEventArgs(bool isassociatedTimeSeries)
        {
            this._isassociatedTimeSeries = isassociatedTimeSeries;
        }


        /// <summary>
        /// Gets or sets the boolean IsAssociatedTimeSeries
        /// </summary>
        public bool IsAssociatedTimeSeries
        {
            get
            {
                return _isassociatedTimeSeries;
            }
            // Writable, unlike the other event args here, so a handler can change the flag after
            // the event is raised.
            set
            {
                _isassociatedTimeSeries = value;
            }
        }
    }
}
