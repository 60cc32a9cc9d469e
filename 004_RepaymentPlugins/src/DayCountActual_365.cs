using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;

namespace RepaymentPlugins
{
    /// <summary>
    /// This class implements the Day Count - Actual 365 Plugin.  The
    /// Actual 365 Day Count Method implements the IRepaymentDayCountMethod
    /// interface as defined by the Repayment Plugins Architecture.  Any class that 
    /// implements the IRepaymentsDayCountMethod interface must implement methods
    /// to support the ability to calculate the day count between dates as defined
    /// by the actual/365 convention or methodology.
    /// </summary>
    [PluginContext(PluginContext.Global)]
    [PluginOperation(PluginOperation.DayCount_Method)]
    [Serializable]
    public class DayCountActual_365 : MarshalByRefObject, IRepaymentsDayCountMethod
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public DayCountActual_365()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes the actual 365 day counter - does nothing.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// This method calculates the date fraction as a function of the
        /// convention: actual / 365.  The method considers the number of leap years in the 
        /// span.
        /// </summary>
        /// <param name="FirstDate"></param>
        /// <param name="SecondDate"></param>
        /// <returns></returns>
        public decimal CalculateDateFraction(DateTime FirstDate, DateTime SecondDate)
        {
            // The day count is always non-negative, so the order of the two dates does not matter
            // for the numerator.
            int days = CalculateDayCount(FirstDate, SecondDate);
            int divisor = this.DaysPerYear;
            // The divisor becomes 366 when 29 February falls inside the span. Example: 366 days
            // across a leap day give 366/366 = 1.
            if (DateSpanIncludesFeb29(FirstDate, SecondDate))
                divisor++;
            return Convert.ToDecimal(days) / Convert.ToDecimal(divisor);
        }

        /// <summary>
        /// This method tests to see if the date span includes a leap year.
        /// </summary>
        /// <param name="FirstDate"></param>
        /// <param name="SecondDate"></param>
        /// <returns></returns>
        private bool DateSpanIncludesFeb29(DateTime FirstDate, DateTime SecondDate)
        {
            bool includes = false;
            if (FirstDate > SecondDate)
            {
                DateTime earlier = SecondDate;
                SecondDate = FirstDate;
                FirstDate = earlier;
            }
            int first = FirstDate.Year;
            int second = SecondDate.Year;
            // Only the years from FirstDate's year to SecondDate's year are checked; the dates
            // are put in order above so that FirstDate is the earlier date.
            for (int i = first; i <= second; i++)
            {
                if (DateTime.IsLeapYear(i))
                {
                    DateTime leapDay = new DateTime(i, 02, 29);

                    // The bounds are inclusive, so a span that starts or ends on 29 February
                    // counts as including it.
                    if ((FirstDate <= leapDay) && (leapDay <= SecondDate))
                    {
                        includes = true;
                        break;
                    }
                }
            }
            return includes;
        }

        /// <summary>
        /// This method calculate the day count as a function of the convention: 
        /// actual / 365. 
        /// </summary>
        /// <param name="FirstDate"></param>
        /// <param name="SecondDate"></param>
        /// <returns></returns>
        public int CalculateDayCount(DateTime FirstDate, DateTime SecondDate)
        {
            // Whole days only; any time-of-day part is truncated by TimeSpan.Days.
            return Math.Abs((SecondDate - FirstDate).Days);
        }
        /// <summary>
        /// Standard properties for this method
        /// </summary>
        public decimal DaysPerMonth
        {
            // About 365 divided by 12.
            get { return 30.41666M; }
        }
        /// <summary>
        /// Standard properties for this method
        /// </summary>
        public int DaysPerYear
        {
            get { return 365; }
        }
        /// <summary>
        /// Standard properties for this method
        /// </summary>
        public decimal MonthFractionOfTheYear
        {
            // About 1 divided by 12.
            get { return 0.08334M; }
        }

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

        /// <summary>
        /// Standard plugin interface properties
        /// </summary>
        public string Name
        {
            get { return "Actual/365"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public List<string> Operators
        {
            get
            {
                List<string> ops = new List<string>();
                return ops;
            }
        }

        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.DayCount_Method); }
        }
        
        /// <summary>
        /// The following on ensures that the class will never create a lease.  Since this 
        /// class is an MarshalByRefObject, it instantiates a lease when it is used across 
        /// application domains.  When the lease expires,  the garbage collector sets it for
        /// deletion.  This method will create in infinite lease that prevents this from happening.
        /// This will maintain the communication channel between the client app and the class instance.
        /// Don't forget to delete the class explicitely.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
