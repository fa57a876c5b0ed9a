/*
 * Time-series operations on a data series. Extract, Resample, Merge, SyncWith and GapFill each
 * return a series, while the Get methods return single values, value pairs, indices or aggregates
 * over a time window. Many methods share the optional maxGapInSecs and maxNoOfDeletePerInterval
 * parameters, which default to 0.0 and -1, so callers may leave them out.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IProcessing
    {
        IDataSeries Extract(DateTime startTime, DateTime endTime, bool coverStartTime = true, bool coverEndTime = true);
        IDataSeries Resample(TimeStep timestep, double maxGapInSecs = 0.0, int maxNoOfDeletePerInterval = -1);
        IDataSeries Merge(IDataSeries dataSeries);
        IDataSeries SyncWith(List<DateTime> listOfTimes, double maxGapInSecs = 0.0, int maxNoOfDeletePerInterval = -1, bool includeDeleteValues = true);

        IDataSeries GapFill();

        IList<IDataSeriesValuePair> GetDailyValues();
        IList<IDataSeriesValuePair> GetMonthlyValues();
        IList<IDataSeriesValuePair> GetYearlyValues();
        double GetValue(DateTime time, double maxGapInSecs = 0.0, int maxNoOfDeletePerInterval = -1);
        IDataSeriesValuePair GetLastValueBefore(DateTime dateTime, bool coverDateTime = true);
        IDataSeriesValuePair GetFirstValueAfter(DateTime dateTime, bool coverDateTime = true);
        /// <summary>
        /// The index variants return a position and the Value variants return a pair, and
        /// coverDateTime defaults to true in all four.
        /// </summary>
        int GetTimeStepIndexBefore(DateTime dateTime, bool coverDateTime = true);
        int GetTimeStepIndexAfter(DateTime dateTime, bool coverDateTime = true);

        double GetAccumulatedValue(DateTime startTime, DateTime endTime, double maxGapInSecs = 0.0, int maxNoOfDeletePerInterval = -1);
        double GetAverageValue(DateTime startTime, DateTime endTime);
        double GetMeanValue(DateTime startTime, DateTime endTime, double maxGapInSecs = 0.0, int maxNoOfDeletePerInterval = -1);
        double GetMinValue(DateTime startTime, DateTime endTime);
        double GetMaxValue(DateTime startTime, DateTime endTime);
        double GetStDevValue(DateTime startTime, DateTime endTime);
        double GetMissingValuesCount(DateTime startTime, DateTime endTime);
        /// <summary>
        /// Takes a list of series and returns a list; concurrencyTolerance defaults to 1.0 and
        /// includeDeleteValues to true.
        /// </summary>
        List<IDataSeries> GetSynchronizedMultiDataSeries(List<IDataSeries> inputTSList, double maxGapInSecs = 0.0, int maxNoOfDeletePerInterval = -1, double concurrencyTolerance = 1.0, bool includeDeleteValues = true);
    }
}
