using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;

namespace RepaymentPlugins
{
  /// <summary>
  /// This class implements the Day Count - Actual/Actual Plugin.  The
  /// Actual Actual Day Count Method implements the IRepaymentDayCountMethod
  /// interface as defined by the Repayment Plugins Architecture.  Any class that 
  /// implements the IRepaymentsDayCountMethod interface must implement methods
  /// to support the ability to calculate the day count between dates as defined
  /// by the actual/actual convention or methodology.
  /// </summary>
  [PluginContext(PluginContext.Global)]
  [PluginOperation(PluginOperation.DayCount_Method)]
  [Serializable]
  public class DayCountActual_Actual : MarshalByRefObject, IRepaymentsDayCountMethod
  {
    /// <summary>
    /// The default constructor
    /// </summary>
    public DayCountActual_Actual()
    {
      Initialize();
    }

    /// <summary>
    /// Initializes the actual actual day counter - does nothing.
    /// </summary>
    public void Initialize()
    {
    }

    /// <summary>
    /// This method calculates the date fraction as a function of the
    /// convention: actual / actual.  The method considers the number of leap years in the 
    /// span.
    /// </summary>
    /// <param name="FirstDate"></param>
    /// <param name="SecondDate"></param>
    /// <returns></returns>
    public decimal CalculateDateFraction(DateTime FirstDate, DateTime SecondDate)
    {
      int ndays366 = 0;
      int ndays365 = 0;
      // Callers pass the later date first as well, so the dates are put in order.
      if (FirstDate > SecondDate)
      {
        DateTime earlier = SecondDate;
        SecondDate = FirstDate;
        FirstDate = earlier;
      }


      /*
       * We first compute if there are leap years in the dates span.  The calculation depends
       * whether there is a year change between the two dates or not.  
       */
      bool firstLeapYear = System.DateTime.IsLeapYear(FirstDate.Year);
      bool secondLeapYear = System.DateTime.IsLeapYear(SecondDate.Year);
      // The second test asks whether SecondDate's year is one greater than FirstDate's year. With
      // no leap year at either end, the plain day difference is counted against a 365-day year.
      if (((FirstDate.Year == SecondDate.Year) || ((FirstDate.Year != SecondDate.Year) && (SecondDate.Year - FirstDate.Year  ==  1))) && (!firstLeapYear && !secondLeapYear) )
      {
        /* 
         * There are not leap years in the date span,  therefore,  just compute the difference in days.
         */
        var ts = SecondDate - FirstDate; 
            ndays365 = ts.Days;
      }
      else if ((FirstDate.Year == SecondDate.Year) && firstLeapYear)
      {
          /*
           * There is one leap year and only one leap year.  Compute the difference in days between
           * the two dates however adjust the denominator by one day -- this accounts for the 
           * leap year having one extra day.
           */
          var ts = SecondDate - FirstDate;
        // Both dates fall in the same leap year, so the whole span is counted against a 366-day
        // year.
        ndays366 += ts.Days;
      }
      else
      {
        /*
         * There are multiple years between the first and second date and not all years are leap years.
         * We need to calculate the number of days in each type of year - so as to account for 
         * leap years.
         */
        for (DateTime day = FirstDate; day < SecondDate; day = day.AddDays(1.0))
        {
          if (System.DateTime.IsLeapYear(day.Year))
            ndays366 += 1;
          else
            ndays365 += 1;
        }
      }

      /*
       * The numerator is computed as teh sum of the quantity of days in year 365 and the
       * quantity of days in year 366.  These are the same in non-not leap year contexts.
       * The denominator is as follows:
       *    Convention I:  where no leap year appears in the date span the denominator is
       *                           365 days.
       *    Convention II:  where one leap year and only one leap year appears in the date
       *                             span the denominator is 366 days.
       */
       decimal dateFraction = Convert.ToDecimal(ndays365) / Convert.ToDecimal(DaysPerYear) + Convert.ToDecimal(ndays366) / Convert.ToDecimal(366);
      
      return dateFraction;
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
      int first = FirstDate.Year;
      int second = SecondDate.Year;
      for (int i = first; i <= second; i++)
      {
        if (DateTime.IsLeapYear(i))
        {
          DateTime leapDay = new DateTime(i, 02, 29);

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
    /// actual / actual. 
    /// </summary>
    /// <param name="FirstDate"></param>
    /// <param name="SecondDate"></param>
    /// <returns></returns>
    public int CalculateDayCount(DateTime FirstDate, DateTime SecondDate)
    {
      // Absolute whole-day difference; the order of the dates does not matter.
      return Math.Abs( (SecondDate - FirstDate).Days );
    }
    /// <summary>
    /// Standard properties for this method
    /// </summary>
    public decimal DaysPerMonth
    {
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
      get { return "Actual/Actual"; }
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
