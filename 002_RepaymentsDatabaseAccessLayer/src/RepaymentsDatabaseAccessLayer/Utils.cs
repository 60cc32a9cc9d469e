/*
 * Static helpers for fiscal-year work, where a model date's month and day mark the fiscal year
 * end. Dates are mapped onto the fiscal year they fall in, and schedules of amounts keyed by date
 * or year are added into or subtracted from each other. A GAAP fraction is computed from day
 * counts supplied by a day count method. GetGAAPFraction chains these: it maps a bond's issue
 * date, fetches the bond's day count method and hands both to CalculateGAAPFraction.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public static class Utils
    {
        public static int MapDateTimeToModelYear(DateTime MapDate, DateTime Model)
        {
            int MapDateYear = MapDate.Year;
            // A date strictly after the model's month and day belongs to the next year; e.g. with
            // a Sep 30 model, 2010-10-15 maps to 2011 and 2010-09-30 stays 2010.
            if ((MapDate.Month > Model.Month)
                || ((MapDate.Month == Model.Month) && (MapDate.Day > Model.Day)))
            {
                MapDateYear = MapDate.Year + 1;
            }

            return MapDateYear;
        }

        public static DateTime MapDateTimeToModelDateTime(DateTime MapDate, DateTime Model)
        {
            int YearOffset = 0;
            if ((MapDate.Month > Model.Month)
                || ((MapDate.Month == Model.Month) && (MapDate.Day > Model.Day)))
            {
                YearOffset = 1;
            }

            // Uses the same year rule as MapDateTimeToModelYear and returns the model's month and
            // day in that year, e.g. 2010-10-15 with a Sep 30 model gives 2011-09-30; a Feb 29
            // model in a non-leap year makes the DateTime constructor throw.
            MapDate = new DateTime(MapDate.Year + YearOffset, Model.Month, Model.Day);

            return MapDate;
        }

        public static DateTime MapYearToModelDateTime(int Year, DateTime Model)
        {
            DateTime ReturnDate = new DateTime(Year, Model.Month, Model.Day);

            return ReturnDate;
        }

        public static Dictionary<DateTime, decimal> SumSchedules(Dictionary<DateTime, decimal>
            Schedule, Dictionary<DateTime, decimal> Amounts)
        {
            // Schedule is changed in place and returned: each amount is added to the matching key
            // or inserted, e.g. {2010:100} plus {2010:5, 2011:7} becomes {2010:105, 2011:7}. If
            // either argument is null, Schedule is returned untouched.
            if ((Schedule != null) && (Amounts != null))
            {
                List<DateTime> Payments = new List<DateTime>();
                Payments.AddRange(Amounts.Keys);
                Payments.Sort();

                foreach (DateTime Payment in Payments)
                {
                    decimal Amount = Amounts[Payment];
                    if (Schedule.ContainsKey(Payment))
                    {
                        Schedule[Payment] = Schedule[Payment] + Amount;
                    }
                    else
                    {
                        Schedule[Payment] = Amount;
                    }
                }
            }

            return Schedule;
        }

        public static Dictionary<int, decimal> SumSchedules(Dictionary<int, decimal>
            Schedule, Dictionary<int, decimal> Amounts)
        {
            // Same in-place merge as the DateTime overload, keyed by year.
            if ((Schedule != null) && (Amounts != null))
            {
                List<int> Payments = new List<int>();
                Payments.AddRange(Amounts.Keys);
                Payments.Sort();

                foreach (int Payment in Payments)
                {
                    decimal Amount = Amounts[Payment];
                    if (Schedule.ContainsKey(Payment))
                    {
                        Schedule[Payment] = Schedule[Payment] + Amount;
                    }
                    else
                    {
                        Schedule[Payment] = Amount;
                    }
                }
            }

            return Schedule;
        }

        public static Dictionary<DateTime, decimal> SubtractSchedules(Dictionary<DateTime, decimal>
            Schedule, Dictionary<DateTime, decimal> Amounts)
        {
            Dictionary<DateTime, decimal> NewSchedule = null;
            // Builds a new dictionary holding only the keys of Amounts, each being the Schedule
            // value (or 0 if missing) minus the amount; keys found only in Schedule are dropped.
            // E.g. {2010:100, 2012:9} minus {2010:30, 2011:5} gives {2010:70, 2011:-5}. A null
            // argument gives null.
            if ((Schedule != null) && (Amounts != null))
            {
                NewSchedule = new Dictionary<DateTime, decimal>();
                List<DateTime> AmountsList = new List<DateTime>();
                AmountsList.AddRange(Amounts.Keys);
                AmountsList.Sort();

                foreach (DateTime Payment in AmountsList)
                {
                    decimal Amount = Amounts[Payment];
                    decimal TargetAmount = new decimal(0);
                    if (Schedule.ContainsKey(Payment))
                    {
                        TargetAmount = Schedule[Payment];
                    }

                    NewSchedule[Payment] = TargetAmount - Amount;
                }
            }

            return NewSchedule;
        }

        public static Dictionary<int, decimal> SubtractSchedules(Dictionary<int, decimal>
            Schedule, Dictionary<int, decimal> Amounts)
        {
            Dictionary<int, decimal> NewSchedule = null;
            // Same rules as the DateTime overload, keyed by year.
            if ((Schedule != null) && (Amounts != null))
            {
                NewSchedule = new Dictionary<int, decimal>();
                List<int> AmountsList = new List<int>();
                AmountsList.AddRange(Amounts.Keys);
                AmountsList.Sort();

                foreach (int Payment in AmountsList)
                {
                    decimal Amount = Amounts[Payment];
                    decimal TargetAmount = new decimal(0);
                    if (Schedule.ContainsKey(Payment))
                    {
                        TargetAmount = Schedule[Payment];
                    }

                    NewSchedule[Payment] = TargetAmount - Amount;
                }
            }

            return NewSchedule;
        }


        public static decimal CalculateGAAPFraction(DateTime FromFiscalYearEndDate,
            DateTime ToFiscalYearEndDate, IRepaymentsDayCountMethod DayCountMethod)
        {
            decimal GAAPFraction = new decimal(0);
            // From is moved to the first date on or after it that has To's month and day, and the
            // method counts the days between the two.
            DateTime FromDateMapped = MapDateTimeToModelDateTime(FromFiscalYearEndDate, ToFiscalYearEndDate);

            decimal Days = Convert.ToDecimal(DayCountMethod.CalculateDayCount(FromFiscalYearEndDate, FromDateMapped));
            decimal DaysPerMonth = DayCountMethod.DaysPerMonth;
            decimal DaysPerYear = (decimal)DayCountMethod.DaysPerYear;
            decimal MonthsPerYear = DaysPerYear / DaysPerMonth;

            decimal Rounder = new decimal(0.5);
            // Days become whole months rounded half up, then a share of a year; e.g. 30 days per
            // month and 360 per year give 12 months, and 75 days is 2.5 months, rounded to 3, so
            // the fraction is 3/12 = 0.25.
            GAAPFraction =
                Math.Floor(Rounder + (Days / DaysPerMonth)) / MonthsPerYear;

            return GAAPFraction;
        }

        public static decimal GetGAAPFraction(IDebtObject bond, DateTime ReferenceDate,
            DateTime FiscalYearEndDate)
        {
            DateTime IssueDate = (DateTime)bond.MergedPropertyValue(
                   DebtPropertyName.IssueDate);
            DateTime FirstPayment = (DateTime)bond.MergedPropertyValue(
                DebtPropertyName.FirstCouponDate);
            // The issue date is carried forward to the first coupon's month and day, and the
            // fraction is measured from there to the next fiscal year end.
            DateTime FirstActual = MapDateTimeToModelDateTime(IssueDate, FirstPayment);

            IRepaymentsDayCountMethod DayCountMethod = (IRepaymentsDayCountMethod)bond.PropertyValue(
                DebtPropertyName.DayCountMethod, ReferenceDate);
            // -1 is returned when the bond gives no day count method for ReferenceDate.
            decimal GAAPFraction = new decimal(-1);
            if (DayCountMethod != null)
            {
                GAAPFraction = CalculateGAAPFraction(FirstActual, FiscalYearEndDate, DayCountMethod);
            }

            return GAAPFraction;
        }

        public static Dictionary<int, decimal> MapToFiscalYear(Dictionary<DateTime, decimal>
                                                             Payments,
                                                             DateTime FiscalYearEndDate)
        {
            Dictionary<int, decimal> MappedPayments = new Dictionary<int, decimal>();

            foreach (DateTime Date in Payments.Keys)
            {
                // Each date goes to the fiscal year set by FiscalYearEndDate's month and day, and
                // amounts in the same year are summed; e.g. with Sep 30, 2010-10-01 and 2011-03-01
                // both add into 2011.
                DateTime MapDate = MapDateTimeToModelDateTime(Date, FiscalYearEndDate);
                int MapDateYear = MapDate.Year;
                if (!MappedPayments.ContainsKey(MapDateYear))
                {
                    MappedPayments[MapDateYear] = Payments[Date];
                }
                else
                {
                    MappedPayments[MapDateYear] = MappedPayments[MapDateYear] + Payments[Date];
                }
            }

            return MappedPayments;
        }
    }
}
