/*
 * Three data view modes with explicit values 0, 1 and 2.
 */
namespace LANNOLOR.Solutions.Generic
{
		public enum DataViewAction
		{
				NewDataView = 0,
				ActiveDataView = 1,
				FloatDataView = 2
		}
}
