using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Highlights the given points in a view.
    /// </summary>
    public interface IHighlightPoint
    {
        /// <summary>
        /// Specifies the first date that is conform to the resolution determined by TimeStep in the DDP.<br/>
        /// This means that hours, minutse and seconds are truncated if the TimeStep given is larger than a minute, and truncated beyond seconds 
        /// if the TimeStep is less than a minute, since these are not supported.
        /// </summary>
    	void HighlightPoint(DateTime[] dateTimeArray);
    }
}
