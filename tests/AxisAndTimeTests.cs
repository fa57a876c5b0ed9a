/*
 * Runs table-driven checks of NiceAxis rounding, plus tests of TimePeriod construction and
 * ClassType lookup. NiceScale widens min and max in place to multiples of the step it returns.
 */
using System;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class AxisAndTimeTests
    {
        /// <summary>
        /// Each row gives the input bounds, the tick count, whether that count is fixed, and the
        /// expected widened bounds and step; for example, 3 to 97 with 5 ticks becomes 0 to 100 in
        /// steps of 20.
        /// </summary>
        [Theory]
        [InlineData(3, 97, 5, true, 0, 100, 20)]
        [InlineData(0, 9, 3, true, 0, 15, 5)]
        [InlineData(1, 11, 4, true, 0, 15, 3.75)]
        [InlineData(1, 11, 4, false, 0, 12.5, 2.5)]
        public void NiceScaleRoundsTheBoundsToSteps(double min, double max, int count, bool fixedCount,
            double niceMin, double niceMax, double step)
        {
            // The precision argument 10 compares to ten decimal places, which absorbs
            // floating-point error.
            Assert.Equal(step, NiceAxis.NiceScale(ref min, ref max, count, fixedCount), 10);
            Assert.Equal(niceMin, min, 10);
            Assert.Equal(niceMax, max, 10);
        }

        /// <summary>
        /// With true the nearest nice value is expected (340 gives 250); with false the smallest
        /// nice value not below the range (340 gives 500).
        /// </summary>
        [Theory]
        [InlineData(1.2, 1, 2)]
        [InlineData(0.25, 0.2, 0.25)]
        [InlineData(340, 250, 500)]
        [InlineData(6000, 5000, 7500)]
        [InlineData(8, 7.5, 10)]
        [InlineData(95, 100, 100)]
        public void NiceNumberPicksFromTheNiceSteps(double range, double nice, double covering)
        {
            Assert.Equal(nice, NiceAxis.NiceNumber(range, true), 10);
            Assert.Equal(covering, NiceAxis.NiceNumber(range, false), 10);
        }

        [Fact]
        public void TimePeriodKeepsItsBordersAndRefusesAStartAfterTheEnd()
        {
            var start = new DateTime(2020, 1, 1);
            // A start equal to the end is accepted, and an end given as Cover still reads back as
            // the same End.
            var period = new TimePeriod(start, TimePeriod.PeriodOption.Exclude, start, TimePeriod.PeriodOption.Cover);

            Assert.Equal(start, period.End);
            Assert.Equal(TimePeriod.PeriodOption.Exclude, period.StartOption);
            // The two-argument constructor sets the end option to Include.
            Assert.Equal(TimePeriod.PeriodOption.Include, new TimePeriod(start, start.AddDays(1)).EndOption);
            Assert.Throws<DSSInputErrorException>(() => new TimePeriod(start.AddSeconds(1), start));
        }

        [Fact]
        public void ClassTypeResolvesByAssemblyAndClassName()
        {
            Assert.Equal(typeof(TimePeriod), ClassType.GetType("LANNOLOR.Solutions.Generic", "LANNOLOR.Solutions.Generic.TimePeriod"));
            Assert.Equal(typeof(Uri), ClassType.GetType("System", "System.Uri", new Version(4, 0, 0, 0), "neutral", "b77a5c561934e089"));
            Assert.Equal(typeof(AxisAndTimeTests), ClassType.GetType(typeof(AxisAndTimeTests).AssemblyQualifiedName));
            // An unknown class name gives null instead of throwing.
            Assert.Null(ClassType.GetType("LANNOLOR.Solutions.Generic", "LANNOLOR.Solutions.Generic.Missing"));
        }
    }
}
