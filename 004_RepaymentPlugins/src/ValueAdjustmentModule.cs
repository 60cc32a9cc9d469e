using System;
using System.Collections.Generic;
using System.Linq;
using DynamicRepaymentsAlgorithm;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;
using System.CodeDom.Compiler;

namespace RepaymentPlugins
{
  /// <summary>
  /// This class implements the Value Adjustment Plugin.  The
  /// Value Adjustment Module implements the IRepaymentsValueAdjustmentMethod
  /// interface as defined by the Repayment Plugins Architecture.  Any class that 
  /// implements the IRepaymentsValueAdjustmentMethod interface must implement methods
  /// to support the ability to adjust the value of a property based on an adjustment
  /// plugin defined by the user.  
  /// </summary>
  [PluginContext(PluginContext.Global)]
  [PluginOperation(PluginOperation.ValueAdjustment)]
  [Serializable]
  public class ValueAdjustmentModule : MarshalByRefObject, IRepaymentsValueAdjuster
  {
    /// <summary>
    /// Standard repayments plugin interface attribute to identify if the plugin has
    /// been initialized by the controller
    /// </summary>
    private bool _Initialized; 

    // The value adjustment definitions - this attribute is initialized within the 
    // Initialize method.
    private List<IConstraintInfo> ValueArgs;

    
    /// <summary>
    /// The default constructor - 
    /// The controller will initialize the value adjustment definitions after the 
    /// plugin is created and before it is used.
    /// </summary>
    public ValueAdjustmentModule()
    {
      _Initialized = false;
    }

    /// <summary>
    /// Initializes the value adjustment module
    /// </summary>
    /// <param name="args">The value adjustment definitions</param>
    public void Initialize(List<IConstraintInfo> args)
    {
      ValueArgs = args;
      // The module counts as initialized only when at least one adjustment is supplied; an empty
      // list leaves it uninitialized.
      if (ValueArgs.Count > 0)
        _Initialized = true;
      else
        _Initialized = false;
    }

    /// <summary>
    /// Applies the value adjustments to the debt objects whose debt class and constraints match
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    public List<IDebtObject> Execute(List<IDebtObject> objs)
    {
      foreach (var bond in objs)
      {
        // Each bond is matched on its merged debt class name, and every adjustment is tested
        // against it.
        string dc = ((DebtClass)bond.MergedPropertyValue(DebtPropertyName.Class)).DebtClassName;
        foreach (var adj in ValueArgs)
        {
          // All matching adjustments are applied in list order, so when several target the same
          // property, the later one is set last.
          if (adj.DebtClassNames.Contains(dc) && adj.ApplyConstraint(bond))
          {
            // ConstraintValue is converted to decimal whatever its stored type; a value that
            // cannot be converted throws here.
            bond.SetPropertyAdjustmentValue(adj.DebtPropertyName, adj.ConstraintModifierName, System.Convert.ToDecimal(adj.ConstraintValue));
          }
        }
      }
      // The bonds are changed in place; the same list is returned.
      return objs;
    }

    /// <summary>
    /// Standard repayments plugin interface attribute containing the context in which
    /// the Plugin can operate
    /// </summary>
    public PluginContext Context
    {
      get { return PluginContext.Global; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute containing the operation the 
    /// plugin executes.
    /// </summary>
    public PluginOperation Operation
    {
      get { return PluginOperation.ValueAdjustment; }
    }
    /// <summary>
    /// Standard repayments plugin interface attribute containing the name of the Plugin
    /// </summary>
    public string Name
    {
      get { return "Value Adjustment Plugin"; }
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
      get { return EnumUtils.stringValueOf(PluginOperation.ValueAdjustment); }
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
