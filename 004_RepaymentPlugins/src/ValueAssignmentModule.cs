/*
 * Sets global property values on debts from constraints. Initialize keeps the constraint list.
 * Execute checks every debt against every constraint and writes the constraint's ConstraintValue
 * into its named property when the debt's class is listed and ApplyConstraint accepts the debt.
 * FilterArgSorter orders constraints by ascending Position.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;

namespace RepaymentPlugins
{
    public class FilterArgSorter : System.MarshalByRefObject, System.Collections.Generic.IComparer<IConstraintInfo>
    {
        public FilterArgSorter() { }

        public int Compare(IConstraintInfo firstArg, IConstraintInfo secondArg)
        {
            int ret = firstArg.Position.CompareTo(secondArg.Position);
			return ret;
        }
		public override object InitializeLifetimeService()
		{
			return null;
		}
    }
    [Serializable()]
    [PluginOperationAttribute(PluginOperation.ValueAssignment)]
    [PluginContextAttribute(PluginContext.Global)]
    public class ValueAssignmentModule : MarshalByRefObject, IRepaymentsValueAssigner
    { 
        private bool _Initialized = false;
        private List<IConstraintInfo> ValueArgs;

        public ValueAssignmentModule()
        {
        }

        public void Initialize(List<IConstraintInfo> args)
        {
            // The list is kept by reference; an empty one leaves the module uninitialized.
            this.ValueArgs = args;
            if (this.ValueArgs.Count > 0)
            {
                _Initialized = true;
            }
            else
            {
                _Initialized = false;
            }
        }

        public List<IDebtObject> Execute(List<IDebtObject> objs)
        {
            foreach (IDebtObject debt in objs)
            {
				// The class is read once per debt from MergedPropertyValue, with no date, and
				// every constraint is matched against that one name.
				string name=((IDebtClass)debt.MergedPropertyValue(DebtPropertyName.Class)).DebtClassName;
                foreach (IConstraintInfo arg in ValueArgs)
                {
					// Constraints run in list order and every match is applied, so when two set
					// the same property the later one in the list is written last. The value
					// written is the constraint's ConstraintValue text.
					if (arg.DebtClassNames.Contains(name) && arg.ApplyConstraint(debt))
					{
						debt.SetGlobalPropertyValue(arg.DebtPropertyName, arg.ConstraintValue);
					}
                }
            }
            // Returns the same list with its debts updated.
            return objs;
        }

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get { return PluginContext.Global; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.ValueAssignment; }
        }

        public string Name
        {
            get { return "Value Assignment Plugin"; }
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
        #endregion

        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.ValueAssignment); }
        }
		public override object InitializeLifetimeService()
		{
			return null;
		}

    }
}
