namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Provides a common storage interface to statistical values for a datamember
    /// </summary>
		public interface IDataSeriesStatistics
    {
				#region Properties

        /// <summary>
        /// Values are typed object so they can be numbers or dates depending on the axis.
        /// </summary>
        object Average { get; }
        object MaximumValue { get; }
        object MedianValue { get; }
        object MinimumValue { get; }
				/// <summary>
				/// Count of points whose value is missing.
				/// </summary>
				int NrMissingValues { get; }
        object StdDev { get; }
        /// <summary>
        /// Write-only bounds that limit which x values are included in the statistics.
        /// </summary>
        object SetMinimumXValue { set; }
        object SetMaximumXValue { set; }

				#endregion Properties
    }
}
