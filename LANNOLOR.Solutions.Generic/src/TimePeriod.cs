using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Class defining a time period encompassed by a start and end date
    /// </summary>
    public class TimePeriod
    {
        /// <summary>
        /// Defines the start of the time period
        /// </summary>
        public DateTime Start { get; private set; }

        /// <summary>
        /// Defines the inclusion of the start border of the time period
        /// </summary>
        public PeriodOption StartOption { get; private set; }

        /// <summary>
        /// Defines the end of the time period
        /// </summary>
        public DateTime End { get; private set; }

        /// <summary>
        /// Defines the inclusion of the end border of the time period
        /// </summary>
        public PeriodOption EndOption { get; private set; }

        /// <summary>
        /// Option for specifying how borders are included and excliuded
        /// </summary>
        public enum PeriodOption
        {
            /// <summary>
            /// The border is excluded from the time period
            /// </summary>
            Exclude,
            /// <summary>
            /// The border is included from the time period
            /// </summary>
            Include,
            /// <summary>
            /// For start option start date is allowed to be before start of time period, for end option time period is allowed to be covered/overlapped by end date.
            /// </summary>
            Cover // allowing the end to be covered
        }

        /// <summary>
        /// Constructor with inclusion of borders
        /// </summary>
        /// <param name="start">Start of the time period</param>
        /// <param name="end">End of the time period</param>
        public TimePeriod(DateTime start, DateTime end)
        {
            // Both borders default to Include.
            _Init(start, PeriodOption.Include, end, PeriodOption.Include);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="start">Start of the time period</param>
        /// <param name="startOption">Defines the inclusion of the start/lower border</param>
        /// <param name="end">End of the time period</param>
        /// <param name="endOption">Defines the inclusion of the end/upper border</param>
        public TimePeriod(DateTime start, PeriodOption startOption, DateTime end, PeriodOption endOption)
        {
            _Init(start, startOption, end, endOption);
        }

        /// <summary>
        /// Sets the time period with start and end dates indicated
        /// </summary>
        /// <param name="start">Start of the time period</param>
        /// <param name="startOption">Defines the inclusion of the start/lower border</param>
        /// <param name="end">End of the time period</param>
        /// <param name="endOption">Defines the inclusion of the end/upper border</param>
        private void _Init(DateTime start, PeriodOption startOption, DateTime end, PeriodOption endOption)
        {
            // Equal start and end are allowed and give a zero-length period. The comparison
            // ignores DateTimeKind, so local and UTC values are compared by clock value alone.
            if (start > end)
            {
                throw new DSSInputErrorException("Start and end time are specified incorrectly in TimePeriod constructor");
            }

            // The properties have private setters, so a period cannot change after construction.
            Start = start;
            End = end;

            // Options are stored without checking, so Cover is accepted for either border and its
            // meaning is left to the code that reads the period.
            StartOption = startOption;
            EndOption = endOption;
        }

    }
}
