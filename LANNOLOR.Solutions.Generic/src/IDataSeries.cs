/*
 * Contract for a data series: a named, grouped, versioned entity. Its x axis is used with either
 * DateTime or double values. Its y values carry a unit, a variable, a value type and optional
 * allowed bounds. Because it also implements IDataSeriesMember, a series itself offers the member
 * API (values, statistics and value pair events), while Members lists the series' members. Values
 * change through Add, Merge, Delete, DeleteAndMerge, DeleteAll, ClearData and SetData. Query takes
 * an IQuery, CurrentQuery exposes one, and Querying and Queried are the matching events.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Declaration support for Data Series.<br/>
    /// TimeStep will return timestep of next date in any non-equidistant series.
    /// </summary>
		public interface IDataSeries : INamedEntity, IEntity, IGroupedEntity, IDTO, ISelectable, System.ComponentModel.ICustomTypeDescriptor, ITabular, ISelfUpdateable, ICloneable, IExportable, IDataSeriesMember
    {
				#region Events

				event EventHandler Querying;
				event EventHandler Queried;

				#endregion Events

        #region Properties

				/// <summary>
				/// Redeclares the object-typed get/set Id that IEntity and IDTO also declare. One
				/// public property object Id { get; set; } satisfies all three interfaces.
				/// </summary>
				object Id { get; set; }
				/// <summary>
				/// Start and End are typed object. Elsewhere this interface handles x values as
				/// both DateTime and double (GetIndex, Contains).
				/// </summary>
				object End { get; set; }
				string[] EquivalentXAxisUnits { get; }
				string[] EquivalentYAxisUnits { get; }
				bool IsCalendar { get; }
				bool IsEquidistant { get; }
				bool IsReadOnly { get; set; }
				object Start { get; set; }
				double TimeStep { get; set; }
				DataSeriesAxisType XAxisType { get; set; }
				string XAxisUnit { get; }
				object XAxisUnitCode { get; }
				string YAxisUnit { get; }
				object YAxisUnitCode { get; }
				string YAxisVariable { get; set; }
				object YAxisVariableCode { get; set; }
				DataSeriesValueType ValueType { get; set; }
				/// <summary>
				/// Both limits are nullable, so a series can have either one, both or neither.
				/// </summary>
				double? MaxAllowedValue { get; set; }
				double? MinAllowedValue { get; set; }
        DataSeriesStorageType StorageType { get; set; }
        DataSeriesBlobPeriod? StorageBlobPeriod { get; set; }
				IDataSeriesMemberList Members { get; }
				int MembersCount { get; }
				string Url { get; set; }

				TimeZoneInfo TimeZone { get; set; }

				IProcessing Processing { get; }

        #endregion Properties

        #region Methods

        void ClearData();

				/// <summary>
				/// The out IndexPosition qualifies the returned index. The DateTime and double
				/// overloads mirror the two kinds of x value.
				/// </summary>
				int GetIndex(DateTime xAxisValue, out IndexPosition position);
				int GetIndex(Double xAxisValue, out IndexPosition position);
				void SetXAxisUnit(string unit, bool autoConvert);
				void SetXAxisUnitCode(object unitCode, bool autoConvert);
				void SetYAxisUnit(string unit, bool autoConvert);
				void SetYAxisUnitCode(object unitCode, bool autoConvert);

				void DeleteAll();
				/// <summary>
				/// Takes a delete list and a merge list, so both changes are passed in one call.
				/// </summary>
				void DeleteAndMerge(IList<IDataSeriesValuePair> toDeleteValuePairs, IList<IDataSeriesValuePair> toMergeValuePairs);
				void Add(IDataSeriesValuePair dataSeriesValuePair);
				void Add(IList<IDataSeriesValuePair> dataSeriesValuePairList);
				void Merge(IList<IDataSeriesValuePair> dataSeriesValuePairList);
				bool Contains(Double xAxisValue);
				bool Contains(DateTime xAxisValue);
				int Count { get; }
				IDataSeriesValuePair CreateNew();
				IQuery CurrentQuery { get; }
				void Delete(IDataSeriesValuePair dataSeriesValuePair);
				void Delete(IList<IDataSeriesValuePair> dataSeriesValuePairList);
				/// <summary>
				/// Only the four-argument overload states whether each end of the range is
				/// included.
				/// </summary>
				void Delete(DateTime start, DateTime end);
				void Delete(DateTime start, bool includeStart, DateTime end, bool includeEnd);
				void Query(IQuery query);
				void SetData(IList<IDataSeriesValuePair> dataSeriesValuePairList);
				Dictionary<int, object> GetFlagInfo();
        #endregion Methods
    }
}
