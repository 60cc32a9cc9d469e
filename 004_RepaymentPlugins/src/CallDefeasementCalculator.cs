/*
 * Turns a cash amount available for a call into the face amount it can retire once the call
 * premium is paid on top. It reads the debt object's premium method, asks the matching calculator
 * from the runtime context for the premium, and scales the amount down by that premium rate.
 * Initialize must be given a non-null context before CalculateOn runs.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentPlugins
{
    [Serializable]
    [PluginContext(PluginContext.Global)]
    [PluginOperation(PluginOperation.Call_Defeasement_Calculator)]
    public class CallDefeasementCalculator : MarshalByRefObject, IRepaymentsCalculationMethod, IRepaymentsPlugin
    {
        
        private bool _Initialized;
        private IRepaymentRuntimeContext _Context;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        public CallDefeasementCalculator()
        {
            _Initialized = false;
        }

        public void Initialize(IRepaymentRuntimeContext context)
        {
            _Context = context;
            if (_Context != null)
            {
                _Initialized = true;
            }
            else
            {
                _Initialized = false;
            }
        }

        public decimal CalculateOn(
            IDebtObject obj,
            DateTime Date,
            decimal Amount)
        {
            decimal callAmount = Amount;
            // The premium method is read as of Date, and it selects which calculator in the
            // context's table is used.
            CallPremiumComputationMethod method = (CallPremiumComputationMethod)obj.PropertyValue(
                DebtPropertyName.CallPremiumComputationMethod, Date);
            IRepaymentsCalculationMethod meth = _Context.CallPremiumComputationMethods[method];
            decimal CallPremium = meth.CalculateOn(obj, Date, callAmount);
            if (CallPremium > 0.0M)
            {
                // Example: a premium of 52.50 on 1050 gives a rate of 0.05, and 1050 / 1.05 =
                // 1000; with no positive premium the amount is returned unchanged.
                decimal percent = CallPremium / callAmount;
                callAmount = (Amount) / (1M + percent);
            }
            return callAmount;
        }
            
        #region IRepaymentsPlugin Members
    public PluginContext Context
    {
        get { return PluginContext.Global; }
    }

    public PluginOperation Operation
    {
        get { return PluginOperation.Call_Defeasement_Calculator; }
    }

    public string Name
    {
        get { return "Call Defeasement Calculator"; }
    }

    public List<string> Operators
    {
        get { List<string> temp = new List<string>(); return temp; }
    }

    public bool Initialized
    {
        get { return _Initialized; }
    }

    public string Type
    {
        get 
        { 
            return PluginOperation.Call_Defeasement_Calculator.stringValueOf(); 
        }
    }

    #endregion

    #region IPlugin Members

    public string Version
    {
        get { return "1.0"; }
    }

    #endregion

    /// <summary>
    /// A null lease keeps this remoted object alive with no lease expiry.
    /// </summary>
    public override object InitializeLifetimeService()
    {
        return null;
    }

    }
}
