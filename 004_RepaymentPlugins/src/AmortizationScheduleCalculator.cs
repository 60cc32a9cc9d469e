using System;
using System.Collections.Generic;
using System.Linq;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
  /// <summary>
  /// This class implements the Amortization Schedule Calculator Plugin.  The
  /// Amortization Schedule Calculator implements the IRepaymentsScheduleCalculationMethod
  /// interface as defined by the Repayment Plugins Architecture.  Any class that
  /// implements the IRepaymentsScheduleCalculationMethod interface must implement methods
  /// to support the ability to manipulate a schedule.  There are three main capabilities that
  /// a schedule calculator must implement.  Each is described below:
  ///     1) Calculate bond payments from data defined in the scenario's parameter configuration file - The
  ///         schedule calculator must support the ability to calculate a complete bond object's
  ///         schedule data from data defined in the parameter file associated with the scenario.
  ///         This allows all bond payments to be calculated from the information defined in the
  ///         parameter file.
  ///     2)  Calculate bond payments from the data defined in a user input file - The schdule calculator
  ///         must support the ability to calculate a complete bond object's schedule data from data
  ///         defined in one or more user input files defined in the controller (specifically, from
  ///         within the ScenarioObjectDefinition exported file).
  ///     3)  Calculate on one payment date - The schedule calculator must support the ability to calculate
  ///         the properties of a bond object on a given payment date.   The amortization schedule calculator
  ///         amortizes the principal remaining on the last payment date of a bond object.
  /// </summary> 
  [PluginContext(PluginContext.Debt_Object)]
  [PluginOperationAttribute(PluginOperation.Amortization_Schedule_Calculator)]
  [Serializable]
  public class AmortizationScheduleCalculator : MarshalByRefObject, IRepaymentsScheduleCalculationMethod
  {
    /// <summary>
    /// Standard repayments plugin interface attribute to identify if the plugin has
    /// been initialized by the controller
    /// </summary>
    private bool _Initialized;

    // The runtime context - this attribute is initialized within the 
    // Initialize method passed to the plugin through the
    // IRepaymentObjectCalculationMethod interface.  This context attribute
    // is read-only from within the implemented plugin class.
    private IRepaymentRuntimeContext _Context;

    /// <summary>
    /// The default constructor - 
    /// The constructor sets the plugin's runtime context to null.
    /// The controller will initialize the _Context variable after the 
    /// plugin is created and before it is used.
    /// </summary>
    public AmortizationScheduleCalculator()
    {
      _Initialized = false;
    }

    /// <summary>
    /// Initializes the amortization schedule calculator
    /// </summary>
    /// <param name="context">The repayment runtime context object</param>
    public void Initialize(IRepaymentRuntimeContext context)
    {
      _Context = context;
      if (_Context != null)
        _Initialized = true;
      else
        _Initialized = false;
    }

    /// <summary>
    /// Calculates the amortization of the principal remaining on the last payment date
    /// </summary>
    /// <param name="bond"></param>
    /// <returns></returns>
    public Dictionary<System.DateTime, System.Decimal> CalculateOn(IDebtObject bond)
    {
      // PaymentDates must hold at least one date; the last one is taken as the final payment date,
      // so the list is expected to be in date order.
      List<DateTime> dates = bond.PaymentDates;
      int index = dates.Count - 1;
      DateTime paydate = dates[index];
      // The indexer needs an entry for the last payment date in RemainingPrincipalSchedule, which
      // the call schedule calculator fills for every payment date; run that step first.
      decimal amount = bond.RemainingPrincipalSchedule[paydate];

      // The schedule is rebuilt from empty on each call, so a bond with no remaining principal
      // returns an empty schedule rather than stale values.
      bond.AmortizationSchedule.Clear();

      if (amount > Decimal.Zero)
      {
        var type = (RedemptionType)bond.PropertyValue(DebtPropertyName.AmortizationRedemptionType, paydate);
        if (type == RedemptionType.GAAP)
        {
          // The earlier share of a split payment is booked one calendar year before the payment
          // date.
          var prev = paydate.AddYears(-1);
          var fraction = Utils.GetGAAPFraction(bond, paydate, _Context.StudyContext.StudyParams.FiscalYearModel);
          // A fraction of -1 means no split applies, and the whole amount stays on the payment
          // date.
          if (fraction > -1)
          {
            // Example: with 1000 remaining and a fraction of 0.25, 250 goes to the prior year and
            // 750 to the payment date.
            bond.AmortizationSchedule[prev] = amount * fraction;
            bond.AmortizationSchedule[paydate] = amount * (1 - fraction);
          }
          else
            bond.AmortizationSchedule[paydate] = amount;
        }
        else
          bond.AmortizationSchedule[paydate] = amount;

        // Zeroing the remaining principal after amortizing means a second call finds nothing left
        // and does not add the amount to the payment schedule twice.
        bond.RemainingPrincipalSchedule[paydate] = 0.0m;
        // SumSchedules merges the amortization into the payment schedule; the result replaces the
        // bond's schedule.
        bond.PaymentSchedule = Utils.SumSchedules(bond.PaymentSchedule, bond.AmortizationSchedule);
      }

      return bond.AmortizationSchedule;
    }

    /// <summary>
    /// Expense Objects do not need to calculate amortization.  Primary place where 
    /// amortization is calculated is in the IDebtObject types
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public Dictionary<System.DateTime, System.Decimal> CalculateOn(IExpenseObject exp)
    {
      // Expense objects carry no principal, so an empty schedule is returned and the object is
      // left unchanged.
      return new Dictionary<DateTime, decimal>();
    }

    /// <summary>
    /// Calculates the amortization on one payment date: the principal remaining on that date
    /// </summary>
    /// <param name="bond"></param>
    /// <param name="PaymentDate"></param>
    /// <param name="PreviousDate"></param>
    /// <returns>The amount amortized on the payment date</returns>
    public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate)
    {
      decimal amount = Decimal.Zero;
      if (bond.RemainingPrincipalSchedule.ContainsKey(PaymentDate))
        amount = bond.RemainingPrincipalSchedule[PaymentDate];
      return CalculateOnePayment(bond, PaymentDate, PreviousDate, amount);
    }

    /// <summary>
    /// Calculates the amortization of the given amount on one payment date.  As in CalculateOn,
    /// only the last payment date amortizes; any other date gives zero.
    /// </summary>
    /// <param name="bond"></param>
    /// <param name="PaymentDate"></param>
    /// <param name="PreviousDate"></param>
    /// <param name="Amount">The principal remaining on the payment date</param>
    /// <returns>The amount amortized on the payment date</returns>
    public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate, decimal Amount)
    {
      List<DateTime> dates = bond.PaymentDates;
      if (dates.Count > 0 && PaymentDate == dates[dates.Count - 1] && Amount > Decimal.Zero)
        return Amount;
      return Decimal.Zero;
    }

    /// <summary>
    /// Standard repayments plugin interface attribute containing the context in which
    /// the Plugin can operate
    /// </summary>
    public PluginContext Context
    {
      get { return PluginContext.Debt_Object; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute containing the operation the 
    /// plugin executes.
    /// </summary>
    public PluginOperation Operation
    {
      get { return PluginOperation.Amortization_Schedule_Calculator; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute containing the name of the Plugin
    /// </summary>
    public string Name
    {
      get { return "AmortizationScheduleCalculator"; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute containing the version of the Plugin
    /// </summary>
    public string Version
    {
      get { return "1.0"; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute that gets the methodology's operators.
    /// In this implementation, the methodology's supported operators is an empty list because
    /// the method does not use operators.
    /// </summary>
    public List<string> Operators
    {
      get
      {
        List<string> ops = new List<string>();
        return ops;
      }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute returning the fact the
    /// plugin is initialized and ready to use.
    /// </summary>
    public bool Initialized
    {
      get { return _Initialized; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute returning the enumerated
    /// type object as a string.  We need this attribute since we need to ascertain
    /// the type of the methodology as it appears in the user configuration file
    /// </summary>
    public string Type
    {
      get { return EnumUtils.stringValueOf(PluginOperation.Amortization_Schedule_Calculator); }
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
      // Returning null gives an infinite remoting lease, so the instance lives until it is
      // released explicitly.
      return null;
    }
  }
}
