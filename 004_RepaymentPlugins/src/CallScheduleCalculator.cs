using System;
using System.Collections.Generic;
using System.Linq;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
  /// <summary>
  /// This class implements the Call Schedule Calculator Plugin.  The
  /// Call Schedule Calculator implements the IRepaymentsScheduleCalculationMethod
  /// interface as defined by the Repayment Plugins Architecture.  Any class that 
  /// implements the IRepaymentsScheduleCalculationMethod interface must implement methods
  /// to support the ability to manipulate a schedule.  The main capabilities that
  /// a  schedule calculator must implement are described below:
  ///     1) Calculate bond payments from data defined in the scenario's parameter configuration file - The
  ///         schedule calculator must support the ability to calculate a complete bond object's
  ///         schedule data from data defined in the parameter file associated with the scenario.
  ///         This allows all bond payments to be calculated from the information defined in the 
  ///         parameter file.
  ///     2)  Calculate bond payments from the data defined in a user input file - The schdule calculator
  ///         must support the ability to calculate a complete bond object's schedule data from data
  ///         defined in one or more user input files defined in the controller (specifically, from
  ///         within the ScenarioObjectDefinition exported file).
  /// </summary>
  [PluginContext(PluginContext.Debt_Object)]
  [PluginOperation(PluginOperation.Call_Schedule_Calculator)]
  [Serializable]
  public class CallScheduleCalculator : MarshalByRefObject, IRepaymentsScheduleCalculationMethod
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
    public CallScheduleCalculator()
    {
      _Initialized = false;
    }
    
    /// <summary>
    /// Initializes the call schedule calculator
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
    /// Calculates bond principal payments for callable bond objects (e.g. call schedule)
    /// </summary>
    /// <param name="bond"></param>
    /// <returns></returns>
    public Dictionary<System.DateTime, System.Decimal> CalculateOn(IDebtObject bond)
    {
      // rps holds the principal outstanding after each date, starting with the full offering on
      // the start date.
      Dictionary<DateTime, decimal> rps= new Dictionary<DateTime,decimal>();
      
      //this is the principal offering 
      var issueDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.IssueDate);
      var psUp = (decimal)bond.MergedPropertyValue(DebtPropertyName.InitialPrincipal);
      rps[issueDate] = psUp;

      Dictionary<DateTime, decimal> schs = new Dictionary<DateTime, decimal>();
      Dictionary<DateTime, decimal> schm = new Dictionary<DateTime, decimal>();

      // The per-date totals are reset for each date, so nothing carries over from one payment date
      // to the next.
      decimal sch = 0.0m, schCPr = 0.0m, schCPu = 0.0m, schPr = 0.0m;
      decimal priorYearShare, currentYearShare;
      foreach (DateTime dt in bond.PaymentDates)
      {
        var prev = dt.AddYears(-1);
        schCPr = 0.0m;
        schCPu = 0.0m;
        schPr = 0.0m;
        sch = 0.0m;
        // Source priority per date is user-defined, then model, then minimum call schedule; only
        // the first source with an entry for the date is used.
        if (bond.UserDefinedCallSchedule.Count>0 && bond.UserDefinedCallSchedule.ContainsKey(dt) && psUp>0)
        {
          sch = bond.UserDefinedCallSchedule[dt];
          // Only entries that were actually used are kept, so the bond's user and model schedules
          // are rebuilt to hold just the dates that applied.
          schs[dt] = sch;
        }
        else if (bond.ModelCallSchedule.Count > 0 && bond.ModelCallSchedule.ContainsKey(dt) && psUp > 0)
        {
          sch = bond.ModelCallSchedule[dt];
          schm[dt] = sch;
        }
        else if (bond.MinimumCallSchedule.Count> 0 && bond.MinimumCallSchedule.ContainsKey(dt) && psUp >0)
          sch = bond.MinimumCallSchedule[dt];
        // A call never exceeds the principal still outstanding. Example: 300 outstanding and a
        // call of 500 gives 300.
        sch = Math.Min(sch, psUp);
        if (sch > 0)
        {
          var type = (CallPremiumComputationMethod)bond.PropertyValue(DebtPropertyName.CallPremiumComputationMethod, dt);
          // No premium is added when the formula is undefined or has no registered computation
          // method.
          if (type != CallPremiumComputationMethod.None && _Context.CallPremiumComputationMethods.ContainsKey(type))
          {
            var method = _Context.CallPremiumComputationMethods[type];
            // The premium is computed on the capped exercised amount, not on the raw schedule
            // value.
            schCPr = method.CalculateOn(bond, dt, sch);  // pass exercised amount that was decided by the condition clauses.  
          }
          var redemptionType = (RedemptionType)bond.PropertyValue(DebtPropertyName.CallRedemptionType, dt);
          if (redemptionType == RedemptionType.GAAP)
          {
            var fraction = Utils.GetGAAPFraction(bond, dt, _Context.StudyContext.StudyParams.FiscalYearModel);
            if (fraction > -1 )
            {
              // Principal plus premium is split by the fraction: the priorYearShare part goes to the
              // prior year and the rest to the payment date.
              priorYearShare = (sch + schCPr) * fraction; 
              currentYearShare = (sch + schCPr) * (1 - fraction); 
              schCPu += priorYearShare;
              schPr += currentYearShare;
            }
            else
            {
              schPr += sch + schCPr;
            }
          }
          else
          {
            schPr += sch + schCPr;
          }
          // Amounts are added to existing entries, so payments already on the schedule for these
          // dates are kept.
          if (bond.PaymentSchedule.ContainsKey(prev))
            bond.PaymentSchedule[prev] += schCPu;
          else
            bond.PaymentSchedule[prev] = schCPu;
          if (bond.PaymentSchedule.ContainsKey(dt))
            bond.PaymentSchedule[dt] += schPr;
          else
            bond.PaymentSchedule[dt] = schPr;
        }
        // The outstanding principal drops by the called amount even on dates with no call, where
        // sch is zero.
        psUp -= sch;
        rps[dt] = psUp;
      }
      bond.UserDefinedCallSchedule = schs;
      bond.ModelCallSchedule = schm;
      // These schedules are replaced, not merged, so each call rebuilds them from the bond's
      // current inputs.
      bond.RemainingPrincipalSchedule = rps;
      return bond.PaymentSchedule;
    }

    /// <summary>
    /// Dummy method - No schedule calculation for expense objects
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public Dictionary<System.DateTime, System.Decimal> CalculateOn(IExpenseObject exp)
    {
      return new Dictionary<DateTime, decimal>();
    }

    /// <summary>
    /// Calculates the call payment on one payment date, on the principal remaining on the
    /// previous date
    /// </summary>
    /// <param name="bond"></param>
    /// <param name="PaymentDate"></param>
    /// <param name="PreviousDate"></param>
    /// <returns>The called principal plus its call premium</returns>
    public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate)
    {
      decimal psUp = 0.0m;
      if (bond.RemainingPrincipalSchedule.ContainsKey(PreviousDate))
        psUp = bond.RemainingPrincipalSchedule[PreviousDate];
      return CalculateOnePayment(bond, PaymentDate, PreviousDate, psUp);
    }

    /// <summary>
    /// Calculates the call payment on one payment date as CalculateOn does for that date: the
    /// call from the first schedule with an entry, capped at the outstanding amount, plus its
    /// premium.  The schedules are not changed.
    /// </summary>
    /// <param name="bond"></param>
    /// <param name="PaymentDate"></param>
    /// <param name="PreviousDate"></param>
    /// <param name="Amount">The principal outstanding before the payment date</param>
    /// <returns>The called principal plus its call premium</returns>
    public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate, decimal Amount)
    {
      decimal sch = 0.0m, schCPr = 0.0m;
      if (bond.UserDefinedCallSchedule.ContainsKey(PaymentDate) && Amount > 0)
        sch = bond.UserDefinedCallSchedule[PaymentDate];
      else if (bond.ModelCallSchedule.ContainsKey(PaymentDate) && Amount > 0)
        sch = bond.ModelCallSchedule[PaymentDate];
      else if (bond.MinimumCallSchedule.ContainsKey(PaymentDate) && Amount > 0)
        sch = bond.MinimumCallSchedule[PaymentDate];
      sch = Math.Min(sch, Amount);
      if (sch > 0)
      {
        var type = (CallPremiumComputationMethod)bond.PropertyValue(DebtPropertyName.CallPremiumComputationMethod, PaymentDate);
        if (type != CallPremiumComputationMethod.None && _Context.CallPremiumComputationMethods.ContainsKey(type))
          schCPr = _Context.CallPremiumComputationMethods[type].CalculateOn(bond, PaymentDate, sch);
      }
      return sch + schCPr;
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
      get { return PluginOperation.Call_Schedule_Calculator; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute containing the name of the Plugin
    /// </summary>
    public string Name
    {
      get { return "CallScheduleCalculator"; }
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
      get { return EnumUtils.stringValueOf(PluginOperation.Call_Schedule_Calculator); }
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
