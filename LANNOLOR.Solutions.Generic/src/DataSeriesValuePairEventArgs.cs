/*
 * Event arguments carrying one data series value pair, stored by the constructor and exposed
 * through a read-only property.
 */
using System;
using LANNOLOR.Solutions.Generic.Interfaces;

namespace LANNOLOR.Solutions.Generic
{
	public class DataSeriesValuePairEventArgs : EventArgs
	{
		#region Fields

		private IDataSeriesValuePair _dataSeriesValuePair;

		#endregion
		
		#region Constructors

		public DataSeriesValuePairEventArgs(IDataSeriesValuePair dataSeriesValuePair)
		{
			_dataSeriesValuePair = dataSeriesValuePair;
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// There is no setter, so handlers can read the pair but cannot swap it.
		/// </summary>
		public IDataSeriesValuePair DataSeriesValuePair
		{
			get { return _dataSeriesValuePair; }
		}

		#endregion
	}
}
