/*
 * Computes a call premium by looking up the bond's rate for the exact call date in its
 * CallPremiumTable and multiplying the amount by it. Both the rate and the product are rounded to
 * the context's RoundingDecimals, so Initialize must have received a non-null context.
 */
using System;
using System.Collections.Generic;
using RepaymentsDatabaseAccessLayer;
using PluginArchitecture;

namespace RepaymentPlugins
{
    [PluginOperation(PluginOperation.Call_Premium_Computation)]
    [PluginContext(PluginContext.Global)]
    [Serializable]
    public class TableLookupCallPremiumComputationMethod : MarshalByRefObject, IRepaymentsCalculationMethod
	{
        #region Member Variables
        bool _Initialized;
        IRepaymentRuntimeContext _Context;
        #endregion

		#region Cstors
        public TableLookupCallPremiumComputationMethod()
        {
            _Initialized = false;
        }
		#endregion

        #region IRepaymentsCalculationMethod Members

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

        public decimal CalculateOn(IDebtObject bond, DateTime Date, decimal Amount)
        {
            Decimal Rate = 0.0M;
            // Only an exact date match counts; any other date gives rate 0 and a premium of 0.
            if (bond.CallPremiumTable.Count > 0 && bond.CallPremiumTable.ContainsKey(Date))
            {
                // Decimal.Round rounds halves to even. At 2 decimals, a table rate of 0.025
                // becomes 0.02, so Amount 1000 yields 20.
                Rate = Decimal.Round(bond.CallPremiumTable[Date], _Context.RoundingDecimals);
            }
            Decimal MakeWhole = Amount * Rate;
            // The product is rounded again, since Amount may carry more decimals than the context
            // allows.
            return Decimal.Round(MakeWhole, _Context.RoundingDecimals);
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
            get { return "Table Lookup Call Premium Computation Method"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// No operators apply; a new empty list is returned on each read.
        /// </summary>
        public List<string> Operators
        {
            get 
            { 
                List<string> operators = new List<string>();
                return operators;
            }
        }

        public bool Initialized
        {
            get { return _Initialized; }
        }

        public string Type
        {
            // Identifies this plugin as the table-lookup call premium method.
            get { return EnumUtils.stringValueOf(CallPremiumComputationMethod.TableLookup); }
        }
        /// <summary>
        /// A null lease keeps this remoting object from expiring.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }
}
