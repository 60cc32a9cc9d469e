/*
 * Implements an Actual/360 day-count plugin: it counts the calendar days between two dates and
 * divides that count by a fixed 360-day year to get a year fraction. The remaining members return
 * fixed constants and plugin metadata, and none of them needs setup before use.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentPlugins
{
    /// <summary>
    /// The plugin attributes carry the same values that the Context and Operation properties
    /// return.
    /// </summary>
    [Serializable]
    [PluginOperationAttribute(PluginOperation.DayCount_Method)]
    [PluginContextAttribute(PluginContext.Global)]
    public class DayCountActual_360 : MarshalByRefObject, IRepaymentsDayCountMethod
    {
        public DayCountActual_360()
        {
            Initialize();
        }

        public void Initialize()
        {

        }

        public decimal CalculateDateFraction(DateTime FirstDate, DateTime SecondDate)
        {
            // This reuses CalculateDayCount, so the order of the dates does not matter. For
            // example, two dates 90 days apart give 90 / 360 = 0.25.
            int days = this.CalculateDayCount(FirstDate,SecondDate);
            return (Convert.ToDecimal(days) / Convert.ToDecimal(this.DaysPerYear));
        }

        public int CalculateDayCount(DateTime FirstDate, DateTime SecondDate)
        {
            // TimeSpan.Days keeps whole days only and drops any time-of-day remainder. Math.Abs
            // makes swapped arguments give the same count.
            return Math.Abs((SecondDate - FirstDate).Days);
        }

        public decimal DaysPerMonth
        {
            get
            {
                return 30.41666M;
            }
        }

        public int DaysPerYear
        {
            get
            {
                return 360;
            }
        }

        public decimal MonthFractionOfTheYear
        {
            get
            {
                return 0.08449M;
            }
        }

        #region IRepaymentsAlgorithm Members

        public bool Initialized
        {
            get
            {
                // Always reports ready, because Initialize has nothing to set up.
                return true;
            }
        }

        #endregion

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get
            {
                return PluginContext.Global;
            }
        }

        public PluginOperation Operation
        {
            get
            {
                return PluginOperation.DayCount_Method;
            }
        }

        public string Name
        {
            get
            {
                return "Actual/360";
            }
        }

        public string Version
        {
            get
            {
                return "1.0";
            }
        }

        #endregion

        #region IRepaymentsAlgorithm Members


        public string Type
        {
            get
            {
                return EnumUtils.stringValueOf(PluginOperation.DayCount_Method);
            }
        }

        #endregion

        #region IParameterizable Members

        public List<string> Operators
        {
            get
            {
                // A new empty list is built on every read, because this method takes no
                // parameters.
                List<string> Operators = new List<string>();
                return Operators;
            }
        }

        #endregion

        public override Object InitializeLifetimeService()
        {
            // In .NET remoting, a null lease gives this remoted object an unlimited lifetime, so
            // an idle proxy to it is not released.
            return null;
        }
    }
}
