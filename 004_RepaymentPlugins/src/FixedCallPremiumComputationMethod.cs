using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentPlugins
{
    [Serializable]
    [PluginContext(PluginContext.Global)]
    [PluginOperation(PluginOperation.Call_Premium_Computation)]
    public class FixedCallPremiumComputationMethod : MarshalByRefObject, IRepaymentsCalculationMethod, IRepaymentsPlugin
    {
        
        private IRepaymentRuntimeContext _Context;
        private bool _Initialized;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public FixedCallPremiumComputationMethod()
        {
            _Initialized = false;
        }

        /// <summary>
        /// A null context leaves the plug-in uninitialized, and CalculateOn reads its rounding
        /// digits.
        /// </summary>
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

        /// <summary>
        /// This function calculates the amount of call premium for bonds
        /// using the fixed rate pro-rata method. This is where the entire call premium is split
        /// pro-rata based on the current-face of the bonds.
        /// </summary>
        /// <param name="Amount">
        /// Amount in Int. Currency of the current-face of the bonds to be
        /// computed for call premium
        /// </param>
        /// <returns>The Amount of Call Premium (in Int. Currency) for the specified amount of bonds.</returns>
        public decimal CalculateOn(
            IDebtObject bond,
            DateTime Date,
            decimal Amount)
        {
            // A bond with no fixed rate set gets a premium of zero rather than an error.
            decimal ratio = 0.0M;
            if (bond[DebtPropertyName.CallPremiumAmount] != null)
            {
                ratio = (decimal)bond[DebtPropertyName.CallPremiumAmount];
            }
            // The premium is a flat share of the face called, e.g. 1000 at a rate of 0.025 gives
            // 25.
            decimal premium = Amount * ratio;
            // Rounding to the context's digits keeps the premium in line with the other amounts
            // the context rounds.
            return Math.Round(premium, _Context.RoundingDecimals);
        }
        
        #region IRepaymentsPlugin Members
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
        get { return "Fixed Call Premium Computation Method"; }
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
        // This string value is the one that identifies the method as the fixed call premium
        // method.
        get { return CallPremiumComputationMethod.Fixed.stringValueOf(); }
    }
    #endregion

    #region IPlugin Members

    public string Version
    {
        get { return "1.0"; }
    }

    #endregion

    /// <summary>
    /// A null lease keeps this remoted object alive as long as its domain.
    /// </summary>
    public override object InitializeLifetimeService()
    {
        return null;
    }
    }
}
