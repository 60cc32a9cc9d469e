/*
 * Decides, for each debt and evaluation year, whether the debt may be called, by setting its
 * global AllowCall property. Initialize indexes the constraints by debt class name. Execute then
 * looks up each debt's class at its call date for that year, keeps the constraints whose year
 * range covers the year and whose ApplyConstraint accepts the debt, and turns their Allow or
 * Exclude value into true or false. Execute throws unless Initialize received at least one
 * constraint.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;

namespace RepaymentPlugins
{
    [Serializable()]
    [PluginOperationAttribute(PluginOperation.Call_Filter)]
    [PluginContextAttribute(PluginContext.Call_Filtering)]
    public class CallFilter : MarshalByRefObject, IRepaymentsCallFilter
    {
        private bool _Initialized = false;
        /// <summary>
        /// Maps a debt class name to the constraints naming it, in arrival order; a constraint
        /// naming several classes sits under each of them.
        /// </summary>
        private Dictionary<string, List<IConstraintInfo>> ClassCallFilters;


        public CallFilter()
        {
            ClassCallFilters = new Dictionary<string, List<IConstraintInfo>>();
        }

        /// <summary>
        /// An empty list leaves the filter uninitialized. The map is not cleared, so a second call
        /// appends to the lists built by the first.
        /// </summary>
        public void Initialize(List<IConstraintInfo> Args)
        {
            if (Args.Count > 0)
            {
                foreach (IConstraintInfo arg in Args)
                {
                    foreach (string name in arg.DebtClassNames)
                    {
                        if (!this.ClassCallFilters.ContainsKey(name))
                        {
                            this.ClassCallFilters[name] = new List<IConstraintInfo>();
                        }
                        this.ClassCallFilters[name].Add(arg);
                    }
                }
                _Initialized = true;
            }
            else
            {
                _Initialized = false;
            }
        }

        public List<IDebtObject> Execute(List<IDebtObject> objs, int EvaluationYear)
        {
            if (!this.Initialized)
            {
                throw new Exception("You must call Initialize before you can use this instance.");
            }

            foreach (IDebtObject d in objs)
            {
                // A debt whose AllowCall is already set is skipped, so the first decision made
                // for it stays for later years.
                if (d[DebtPropertyName.AllowCall] != null)
                {
                    continue;
                }
                // The class is read at the call date of the evaluation year, so a debt whose class
                // changes over time is filtered by the class it has then.
                DateTime CallDate = d.GetFiscalYearCallDate(EvaluationYear);
                string ClassName = ((IDebtClass)d.PropertyValue(DebtPropertyName.Class, CallDate)).DebtClassName;
                
                if (this.ClassCallFilters.ContainsKey(ClassName))
                {
                    List<IConstraintInfo> ConstraintList = this.ClassCallFilters[ClassName];

                    foreach (IConstraintInfo Constraint in ConstraintList)
                    {
                        // Both year bounds are inclusive: a constraint for 2020 to 2025 applies
                        // when EvaluationYear is 2020 and when it is 2025.
                        if (Constraint.StartYear <= EvaluationYear && EvaluationYear <= Constraint.EndYear)
                        {
                            // Every matching constraint is applied in list order, not just the
                            // first. A ConstraintValue other than the exact, case-sensitive text
                            // Allow or Exclude sets nothing, and a debt left unset keeps a null
                            // AllowCall and is tested again in the next year's call.
                            if (Constraint.ApplyConstraint(d))
                            {
                                if (Constraint.ConstraintValue == PluginFilterArgOperator.Allow.ToString().Trim())
                                {
                                    d.SetGlobalPropertyValue(DebtPropertyName.AllowCall, true);
                                }
                                else if (Constraint.ConstraintValue == PluginFilterArgOperator.Exclude.ToString().Trim())
                                {
                                    d.SetGlobalPropertyValue(DebtPropertyName.AllowCall, false);
                                }
                            }
                        }
                    }
                }
            }

            // The same list comes back; only the debts' AllowCall values change.
            return objs;
        }

        #region IRepaymentsCallFilter Members

        public bool Initialized
        {
            get { return this._Initialized; }
        }

        #endregion

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get { return PluginContext.Call_Filtering; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Call_Filter; }
        }

        public string Name
        {
            get { return "CallFilter"; }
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
                // These are the two texts Execute compares ConstraintValue against.
                operators.Add("Allow");
                operators.Add("Exclude");
                
                return operators;
            }
        }

        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.Call_Filter); }
        }
		public override object InitializeLifetimeService()
		{
			return null;
		}

        #endregion
    }
}
