using System;
using System.Collections.Generic;
using System.Linq;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;

namespace RepaymentPlugins
{
  /// <summary>
  /// This class implements the Flat Fee Call Premium Computation Method Plugin.  The
  /// Flat Fee Call Premium Computation Method implements the IRepaymentCalculationMethod
  /// interface as defined by the Repayment Plugins Architecture.  Any class that 
  /// implements the IRepaymentsCalculationMethod interface must implement methods
  /// to support the ability to calculate a value based on 1) a date or 2) date span 
  /// governed by an operator type.
  /// </summary>
  [PluginContext(PluginContext.Global)]
  [PluginOperation(PluginOperation.Call_Premium_Computation)]
  [Serializable]
  public class FlatFeeCallPremiumComputationMethod : MarshalByRefObject, IRepaymentsCalculationMethod
  {
    // The runtime context - this attribute is initialized within the 
    // Initialize method passed to the plugin through the
    // IRepaymentObjectCalculationMethod interface.  This context attribute
    // is read-only from within the implemented plugin class. 
    private IRepaymentRuntimeContext _Context;

    /// <summary>
    /// Standard repayments plugin interface attribute to identify if the plugin has
    /// been initialized by the controller
    /// </summary>
    private bool _Initialized; 
    
    /// <summary>
    /// The default constructor - 
    /// The constructor sets the plugin's runtime context to null.
    /// The controller will initialize the _Context variable after the 
    /// plugin is created and before it is used.
    /// </summary>
    public FlatFeeCallPremiumComputationMethod()
    {
      _Initialized = false;
    }

    public void Initialize(IRepaymentRuntimeContext context)
    {
      _Context = context;
      if (_Context != null)
        _Initialized = true;
      else
        _Initialized = false;

    }

    /// <summary>
    /// The premium is a flat amount taken from CallPremiumAmount; the date and exercised amount do not
    /// affect it.
    /// </summary>
    public decimal CalculateOn(IDebtObject bond, DateTime Date, decimal Amount)
    {
      decimal amt = 0.0m;
      // A missing property gives a zero premium; a value that is not a decimal throws on the cast.
      if (bond[DebtPropertyName.CallPremiumAmount] != null )
        amt = (decimal) bond[DebtPropertyName.CallPremiumAmount];
      // Rounded to the context's RoundingDecimals, so the context must be initialized before use.
      return Math.Round(amt, _Context.RoundingDecimals);
    }

    public PluginContext Context
    {
      get { return PluginContext.Global; }
    }

    public PluginOperation Operation
    {
      get { return PluginOperation.Call_Premium_Computation; }
    }

    public string Name
    {
      get { return "Flat Fee Call Premium Computation Method"; }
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

    public bool Initialized
    {
      get { return _Initialized; }
    }

    public string Type
    {
      get { return EnumUtils.stringValueOf(CallPremiumComputationMethod.FlatFee); }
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
