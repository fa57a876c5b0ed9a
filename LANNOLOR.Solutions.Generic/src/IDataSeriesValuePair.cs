using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Declaration support for Data Series.
    /// TimeStep will return timestep of next date in any non-equidistant series.
    /// </summary>
    public interface IDataSeriesValuePair : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging
    {
        #region Properties

        /// <summary>
        /// Change events fire before and after each property change, so bound views stay in sync.
        /// </summary>
        DateTime XValue { get; set; }
        /// <summary>
        /// Null marks a missing value; IsNull reports the same.
        /// </summary>
        double? YValue { get; set; }
	    int? FlagValue { get;  set; }
        /// <summary>
        /// Numeric forms of the values for non-calendar axes and fast arithmetic.
        /// </summary>
        double XValueAsDouble { get; set; }
    	double YValueAsDouble { get; set; }
    	int FlagValueAsInt { get; set; }

    	#endregion Properties

        #region Methods

		/// <summary>
		/// Accepts an untyped value, so callers need not know the axis type.
		/// </summary>
		void SetYValue(object value);
		void SetXValue(object value);

		bool IsNull();
		bool HasFlag();

        #endregion Methods
    }
}
