/*
 * Filters a list of debt objects by debt class. Initialize groups the given constraints under
 * every debt class name each one lists. Execute passes through any object whose class has no
 * constraints. For a listed class, Execute runs that class's constraints in order, and the last
 * one that applies and carries Allow or Exclude decides whether the object is kept. Execute throws
 * unless an earlier Initialize call received a non-empty list.
 */
using System;
using System.Collections.Generic;
using RepaymentsDatabaseAccessLayer;
using PluginArchitecture;

namespace RepaymentPlugins
{
    [PluginOperation(PluginOperation.Bond_Filter)]
    [PluginContext(PluginContext.Debt_Object)]
    [Serializable]
    public class BondFilter : MarshalByRefObject, IRepaymentsFilter
	{
        #region Member Variables
        bool _Initialized;
        /// <summary>
        /// Maps a debt class name to its constraints in the order they were added; a constraint
        /// naming several classes sits in several lists.
        /// </summary>
        Dictionary<string, List<IConstraintInfo>> BondFilters;
        #endregion

		#region Cstors
        public BondFilter()
		{
            _Initialized = false;
            BondFilters = new Dictionary<string, List<IConstraintInfo>>();
        }
		#endregion

        #region IRepaymentsFilter Members

        public void Initialize(List<IConstraintInfo> Args)
        {
            // The dictionary is never cleared, so repeated calls add to the earlier groupings. An
            // empty list marks the instance uninitialized but leaves existing entries in place.
            if (Args.Count > 0)
            {
                foreach (IConstraintInfo Info in Args)
                {
                    foreach (string DebtClassName in Info.DebtClassNames)
                    {
                        if (!BondFilters.ContainsKey(DebtClassName))
                        {
                            BondFilters[DebtClassName] = new List<IConstraintInfo>();
                        }
                        BondFilters[DebtClassName].Add(Info);
                    }
                }
                _Initialized = true;
            }
            else
            {
                _Initialized = false;
            }
        }

        public List<IDebtObject> Execute(List<IDebtObject> objs)
        {
            if (! Initialized)
                throw new Exception("You must call Initialize before you can use this instance.");
            List<IDebtObject> Results = new List<IDebtObject>();
            foreach (IDebtObject obj in objs)
            {
                // The class comes from the merged Class property, which must be an IDebtClass or
                // the cast throws.
                string ClassName = ((IDebtClass)obj.MergedPropertyValue(DebtPropertyName.Class)).DebtClassName;
                if (BondFilters.ContainsKey(ClassName))
                {
                    List<IConstraintInfo> LocalInfo = BondFilters[ClassName];
                    // Objects default to kept; for example, with constraints [Allow, Exclude] that
                    // both apply, the object ends up excluded, and with none applying it is kept.
                    bool Include = true;
                    foreach (IConstraintInfo Info in LocalInfo)
                    {
                        if (Info.ApplyConstraint(obj))
                        {
                            // The comparison is ordinal and case-sensitive against the enum names;
                            // any other ConstraintValue leaves Include unchanged.
                            if (Info.ConstraintValue == PluginFilterArgOperator.Allow.ToString().Trim())
                            {
                                Include = true;
                            }
                            else if (Info.ConstraintValue == PluginFilterArgOperator.Exclude.ToString().Trim())
                            {
                                Include = false;
                            }
                        }
                    }
                    if (Include)
                    {
                        Results.Add(obj);
                    }
                }
                else
                {
                    // Classes with no registered constraints are not filtered at all.
                    Results.Add(obj);
                }
            }
            return Results;
        }

        public bool Initialized
        {
            get { return _Initialized; }
        }

        public PluginContext Context
        {
            get { return PluginContext.Debt_Object; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Bond_Filter; }
        }

        public string Name
        {
            get { return "BondFilter"; }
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
                operators.Add("Allow");
                operators.Add("Exclude");
                return operators;
            }
        }
        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.Bond_Filter); }
        }
        #endregion
        
        /// <summary>
        /// A null lease means the remoting runtime never expires this object while clients hold
        /// proxies to it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
