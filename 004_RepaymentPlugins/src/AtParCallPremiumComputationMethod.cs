/*
 * Supplies the at-par choice for call premium computation as a plugin. Initialize only sets the
 * flag that Initialized reports, and CalculateOn returns zero for any debt, date and amount, so an
 * at-par call adds no premium to the amount called.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
    [Serializable()]
    [PluginOperationAttribute(PluginOperation.Call_Premium_Computation)]
    [PluginContextAttribute(PluginContext.Global)]
    public class AtParCallPremiumComputationMethod : MarshalByRefObject, IRepaymentsCalculationMethod
    {
        private bool _Initialized = false;

        public AtParCallPremiumComputationMethod()
        {
        }

        public void Initialize(IRepaymentRuntimeContext context)
        {
            _Initialized = true;
        }

        /// <summary>
        /// The debt, date and amount are never read; the result is a fixed 0.
        /// </summary>
        public decimal CalculateOn(IDebtObject obj, DateTime Date, decimal Amount)
        {
            return 0.0m;
        }


        #region IRepaymentsPlugin Members

        public PluginArchitecture.PluginContext Context
        {
            get { return PluginContext.Global; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Call_Premium_Computation; }
        }

        public string Name
        {
            get { return "At Par Call Premium Computation Method"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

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
            get { return this._Initialized; }
        }

        public string Type
        {
            get { return EnumUtils.stringValueOf(CallPremiumComputationMethod.AtPar); }
        }

        #endregion
		/// <summary>
		/// Returning null gives this remoting object an infinite lease, so a proxy held across an
		/// application domain boundary is not disconnected when a default lease would run out.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

    }
}
