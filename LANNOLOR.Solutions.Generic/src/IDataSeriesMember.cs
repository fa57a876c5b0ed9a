using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// A data series can consist of 1 or more "members".<br/>
    /// Typically, all members look the same wrt. units of the x and y axis,
    /// but normally not in terms of the values, and it maybe of different valuetype (Instantenous vs. Accumulated)
		/// <br/>
		/// All members share a "validated" (user-defined) timestep given in DataSeries.TimeStep.<br/>
		/// The members actual timestep used after update, is available in IDataSeriesValuePair.TimeStep.
    /// </summary>
    public interface IDataSeriesMember
    {
				#region Events

				/// <summary>
				/// Each value-pair change has a cancelable "-ing" event before it and a plain event
				/// after it.
				/// </summary>
				event EventHandler<CancelDataSeriesValuePairEventArgs> DataSeriesValuePairAdding;
				event EventHandler<DataSeriesValuePairEventArgs> DataSeriesValuePairAdded;
				event EventHandler<CancelDataSeriesValuePairEventArgs> DataSeriesValuePairRemoving;
				event EventHandler<DataSeriesValuePairEventArgs> DataSeriesValuePairRemoved;
				event EventHandler<CancelDataSeriesValuePairEventArgs> DataSeriesValuePairUpdating;
				event EventHandler<DataSeriesValuePairEventArgs> DataSeriesValuePairUpdated;

				#endregion Events

				#region Properties

				IDataSeries DataSeries { get; }
				/// <summary>
				/// Position of this member within its data series.
				/// </summary>
				int Sequence { get; }
				IDataSeriesStatistics Statistics { get; }

				#endregion Properties

				#region Methods

    		/// <summary>
    		/// Null when no value exists at that time.
    		/// </summary>
    		Double? GetValue(DateTime dateTime);
				IDataSeriesValuePair Get(int index);
				/// <summary>
				/// GetAll returns what is held in memory; FetchAll and Fetch read from storage.
				/// </summary>
				IList<IDataSeriesValuePair> GetAll();
				IList<IDataSeriesValuePair> FetchAll();
    		IList<IDataSeriesValuePair> Fetch(IQuery query);
        /// <summary>
        /// Updates the list to contain the given values. If less than the existing, it's truncated. If more, then they are added.
        /// Note that position wrt. timestamps are not checked / validated.
        /// </summary>
        /// <param name="values"></param>
    	void SetValues(IList<Double?> values);
				/// <summary>
				/// Replaces existing pairs, raising the Updating and Updated events.
				/// </summary>
				void Update(IDataSeriesValuePair dataSeriesValuePair);
				void Update(IList<IDataSeriesValuePair> dataSeriesValuePairList);

				IDataSeriesValuePair this[int index] { get; }
				/// <summary>
				/// Builds a separate data series from this member.
				/// </summary>
				IDataSeries CreateDataSeries();
				#endregion Methods
    }
}
