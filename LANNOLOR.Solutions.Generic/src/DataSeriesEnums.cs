/*
 * Enumerations that describe how a data series' x axis is spaced, how its values are stored and
 * how its y values are to be read.
 */
namespace LANNOLOR.Solutions.Generic
{
		public enum DataSeriesAxisType
		{
				Undefined_Axis = 0,
				Equidistant = 1,
				Non_Equidistant = 2,
				Equidistant_Calendar = 3,
				Non_Equidistant_Calendar = 4
		}

		/// <summary>
		/// IDataSeries exposes this as a nullable StorageBlobPeriod, declared next to StorageType.
		/// </summary>
		public enum DataSeriesBlobPeriod
		{
				Hour = 0,
				Day = 1,
				Week = 2,
				Month = 3,
				Year = 4
		}

		public enum DataSeriesStorageType
		{
				Raw = 0,
				Blob = 1
		}

		public enum DataSeriesValueType
		{
				Instantaneous = 0,
				Accumulated = 1,
				Step_Accumulated = 2,
				Mean_Step_Accumulated = 3,
				Reverse_Mean_Step_Accumulated = 4
		}
}
