/*
 * A day-count convention: it turns two dates into a decimal fraction or an int day count and
 * exposes its month and year constants.
 */
using System;

namespace PluginArchitecture
{
    public interface IRepaymentsDayCountMethod : IRepaymentsPlugin
    {
        void Initialize();
        decimal CalculateDateFraction(DateTime FirstDate,DateTime SecondDate);
        int CalculateDayCount(DateTime FirstDate, DateTime SecondDate);
        decimal DaysPerMonth { get; }
        int DaysPerYear { get; }
        decimal MonthFractionOfTheYear { get; }
    }
}
