using System;
using PluginArchitecture;
using Xunit;

namespace DynamicRepayments.Tests
{
    // The day-count methods bonds and classes get by name from the plugins folder.
    public class DayCountTests
    {
        static decimal Fraction(string name, DateTime first, DateTime second)
        {
            var method = (IRepaymentsDayCountMethod)new PluginManager().GetPluginByName(PluginContext.Global, PluginOperation.DayCount_Method, name);
            return method.CalculateDateFraction(first, second);
        }

        [Fact]
        public void EachMethodCountsTheSameHalfYearByItsOwnRule()
        {
            DateTime first = new DateTime(2021, 1, 31), second = new DateTime(2021, 7, 31);
            Assert.Equal(0.5m, Fraction("30/360", first, second));
            Assert.Equal(181m / 360m, Fraction("Actual/360", first, second));
            Assert.Equal(181m / 365m, Fraction("Actual/365", first, second));
            Assert.Equal(181m / 365m, Fraction("Actual/Actual", first, second));
        }

        [Fact]
        public void ActualOver365CountsALeapDayInTheYear()
        {
            Assert.Equal(182m / 366m, Fraction("Actual/365", new DateTime(2024, 1, 1), new DateTime(2024, 7, 1)));
        }
    }
}
