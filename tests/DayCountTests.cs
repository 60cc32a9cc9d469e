/*
 * Checks the four day-count plugins, each looked up by name from a fresh PluginManager, against
 * year fractions worked out by hand, including month ends, leap years and reversed date order.
 */
using System;
using PluginArchitecture;
using Xunit;

namespace DynamicRepayments.Tests
{
    // The day-count methods bonds and classes get by name from the plugins folder.
    public class DayCountTests
    {
        /// <summary>
        /// A name that is not registered returns a null plugin, so the method call then throws.
        /// </summary>
        static decimal Fraction(string name, DateTime first, DateTime second)
        {
            var method = (IRepaymentsDayCountMethod)new PluginManager().GetPluginByName(PluginContext.Global, PluginOperation.DayCount_Method, name);
            return method.CalculateDateFraction(first, second);
        }

        [Fact]
        public void EachMethodCountsTheSameHalfYearByItsOwnRule()
        {
            // There are 181 actual days from Jan 31 to Jul 31. Under 30/360 both month ends count
            // as day 30, so the span is 6 × 30 = 180/360 = 0.5.
            DateTime first = new DateTime(2021, 1, 31), second = new DateTime(2021, 7, 31);
            Assert.Equal(0.5m, Fraction("30/360", first, second));
            Assert.Equal(181m / 360m, Fraction("Actual/360", first, second));
            Assert.Equal(181m / 365m, Fraction("Actual/365", first, second));
            Assert.Equal(181m / 365m, Fraction("Actual/Actual", first, second));
        }

        [Fact]
        public void ActualOver365CountsALeapDayInTheYear()
        {
            // There are 182 days from Jan 1 to Jul 1, 2024. Because 2024 is a leap year, the
            // denominator is 366.
            Assert.Equal(182m / 366m, Fraction("Actual/365", new DateTime(2024, 1, 1), new DateTime(2024, 7, 1)));
        }

        // February month ends, and spans over a leap year with the later date passed first, as the interest calculator does.
        [Fact]
        public void CountsFebruaryAndLeapYearsInEitherOrder()
        {
            // Feb 28, 2021 ends its month and counts as day 30, and Mar 31 also counts as 30,
            // giving exactly 30 days.
            Assert.Equal(30m / 360m, Fraction("30/360", new DateTime(2021, 2, 28), new DateTime(2021, 3, 31)));
            // In 2024, Feb 28 is not a month end, so it stays day 28: 30 − 28 + 1 = 3 days to Mar
            // 1.
            Assert.Equal(3m / 360m, Fraction("30/360", new DateTime(2024, 2, 28), new DateTime(2024, 3, 1)));
            Assert.Equal(182m / 366m, Fraction("Actual/365", new DateTime(2024, 7, 1), new DateTime(2024, 1, 1)));
            // From Jul 1 to Dec 31, 2023 is 184 days over 365. All of 2024 then adds 366/366.
            decimal overALeapYear = 184m / 365m + 366m / 366m;
            Assert.Equal(overALeapYear, Fraction("Actual/Actual", new DateTime(2023, 7, 1), new DateTime(2025, 1, 1)));
            Assert.Equal(overALeapYear, Fraction("Actual/Actual", new DateTime(2025, 1, 1), new DateTime(2023, 7, 1)));
        }
    }
}
