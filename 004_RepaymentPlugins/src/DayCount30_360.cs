/*
 * Implements the 30/360 day count. CalculateDayCount treats every month as 30 days and the year as
 * 360, moving month-end days to 30 before taking the difference, and CalculateDateFraction divides
 * that count by 360 to give a year fraction.
 */
using System;
using System.Collections.Generic;
using DynamicRepaymentsAlgorithm;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
    [Serializable()]
    [PluginOperationAttribute(PluginOperation.DayCount_Method)]
    [PluginContextAttribute(PluginContext.Global)]
    public class DayCount30_360 : MarshalByRefObject, IRepaymentsDayCountMethod
    {
        public DayCount30_360()
        {
            this.Initialize();
        }

        public void Initialize()
        {
        }

        public decimal CalculateDateFraction(DateTime FirstDate, DateTime SecondDate)
        {
            int dayCount = this.CalculateDayCount(FirstDate, SecondDate);

            // Decimal division keeps the fraction exact, so 90 days gives 0.25.
            return Convert.ToDecimal(dayCount) / Convert.ToDecimal(this.DaysPerYear);
        }

        public int CalculateDayCount(DateTime FirstDate, DateTime SecondDate)
        {
            int y1, m1, d1, y2, m2, d2, dayCount;
            y1 = FirstDate.Year;
            m1 = FirstDate.Month;
            d1 = FirstDate.Day;
            y2 = SecondDate.Year;
            m2 = SecondDate.Month;
            d2 = SecondDate.Day;


            // The start day is adjusted first because the end-day rule below depends on the
            // adjusted start.
            if (d1 == 31)
            {
                d1 = 30;
            }
            // The check tests the actual last day of February, so in a leap year only 29 February
            // is treated as month end.
            if (m1 == 2 && d1 == DateTime.DaysInMonth(y1, m1))
            {
                d1 = 30;
            }
            // An end day of 31 is cut to 30 only when the start day ended up as 30, so 15 January
            // to 31 March keeps 31 and counts 30 × 2 + 16 = 76 days.
            if (d2 == 31 && d1 == 30)
            {
                d2 = 30;
            }
            if (m2 == 2 && d2 == DateTime.DaysInMonth(y2, m2))
            {
                d2 = 30;
            }

            // Example: 31 January to 31 July of one year gives d1 = 30, d2 = 30 and 30 × 6 + 0 =
            // 180 days, a fraction of 0.5.
            dayCount = this.DaysPerYear * (y2 - y1) + (int)this.DaysPerMonth * (m2 - m1) + (d2 - d1);

            // Math.Abs keeps the count non-negative when SecondDate is earlier than FirstDate,
            // while the month-end rules still treat FirstDate as the start.
            return Math.Abs(dayCount);
        }

        public decimal DaysPerMonth
        {
            get { return 30.0m; }
        }

        public int DaysPerYear
        {
            get { return 360; }
        }

        public decimal MonthFractionOfTheYear
        {
            get { return new decimal(0.08333); }
        }

        #region IRepaymentsPlugin Members

        public bool Initialized
        {
            get { return true; }
        }

        public PluginContext Context
        {
            get { return PluginContext.Global; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.DayCount_Method; }
        }

        public string Name
        {
            get { return "30/360"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public List<string> Operators
        {
            get { return new List<string>(); }
        }

        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.DayCount_Method); }
        }
		public override object InitializeLifetimeService()
		{
			return null;
		}

        #endregion
    }
}
