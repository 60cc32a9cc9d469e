/*
 * Orders debts for calling in a given fiscal year. Initialize sorts the constraints by Position
 * and splits them into class priorities and property ranking rules. Execute records the evaluation
 * year and sorts the list in place with Compare, which first orders debts of different classes by
 * priority, then breaks ties with the ranking properties in Position order. Execute throws unless
 * Initialize received at least one constraint.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;

namespace RepaymentPlugins
{
    [Serializable()]
    [PluginOperationAttribute(PluginOperation.Bond_Sorter)]
    [PluginContextAttribute(PluginContext.Call_Ranking)]
    public class RankingEvaluation : MarshalByRefObject, IRepaymentsSorter, IComparer<IDebtObject>
    {
        private List<IConstraintInfo> SortArgs;
        /// <summary>
        /// Maps a debt class name to its priority number, parsed from ConstraintValue.
        /// </summary>
        private Dictionary<string, int> PriorityArgs;
        private bool _Initialized;
        /// <summary>
        /// Execute sets this before sorting, because the sort passes Compare only two debts and
        /// Compare needs the year to find each debt's call date.
        /// </summary>
        int FiscalYear;

        public RankingEvaluation()
        {
            this._Initialized = false;
            this.PriorityArgs = new Dictionary<string, int>();
            this.SortArgs = new List<IConstraintInfo>();
            FiscalYear = 0;
        }

        public void Initialize(List<IConstraintInfo> Args)
        {
            if (Args.Count > 0)
            {
                // Sorting by Position first puts the ranking rules into SortArgs in the order
                // Compare tries them; the caller's list is reordered as well.
                Args.Sort(new SorterArgSorter());

                foreach (IConstraintInfo arg in Args)
                {
                    switch (arg.Context)
                    {
                        case ConstraintSetType.Call_Priority:
                            foreach (string debtName in arg.DebtClassNames)
                            {
                                // Add throws if a class name already has a priority, including one
                                // kept from an earlier Initialize call. Convert.ToInt32 throws if
                                // the value is not a whole number.
                                this.PriorityArgs.Add(debtName, Convert.ToInt32(arg.ConstraintValue));
                            }
                            break;
                        case ConstraintSetType.Call_Ranking:
                            this.SortArgs.Add(arg);
                            break;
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

            FiscalYear = EvaluationYear;
			objs.Sort(this);
            return objs;
        }

        #region IRepaymentsSorter Members

        public bool Initialized
        {
            get { return this._Initialized; }
        }

        #endregion

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get { return PluginContext.Call_Ranking; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Bond_Sorter; }
        }

        public string Name
        {
            get { return "RankingEvaluation"; }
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
                operators.Add("Ascending");
                operators.Add("Descending");
                operators.Add("Priority");

                return operators;
            }
        }

        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.Bond_Sorter); }
        }

        #endregion
        #region IComparer<IDebtObject> Members
		public int Compare(IDebtObject debt1, IDebtObject debt2)
		{
			int rc = 0;
            DateTime callDate1 = debt1.GetFiscalYearCallDate(FiscalYear);
            DateTime callDate2 = debt2.GetFiscalYearCallDate(FiscalYear);

            // Class objects are compared by reference. Two instances with the same class name
            // still enter this step, look up the same priority and give 0.
            if ((PriorityArgs.Count > 0) && ((IDebtClass)debt1.PropertyValue(DebtPropertyName.Class, callDate1) !=
				((IDebtClass)debt2.PropertyValue(DebtPropertyName.Class, callDate2))))
			{
                string className1 = ((IDebtClass)debt1.PropertyValue(DebtPropertyName.Class, callDate1)).DebtClassName;
                string className2 = ((IDebtClass)debt2.PropertyValue(DebtPropertyName.Class, callDate2)).DebtClassName;
                bool ex1 = PriorityArgs.ContainsKey(className1);
                bool ex2 = PriorityArgs.ContainsKey(className2);

                // Lower numbers sort first, so priorities 1 and 2 give -1. A class with no
                // priority sorts ahead of one that has a priority, and two classes with none stay
                // tied.
                if (ex1 && ex2)
                {
                    rc = PriorityArgs[className1].CompareTo(PriorityArgs[className2]);
                }
                else if (ex1)
                {
                    rc = 1;
                }
                else if (ex2)
                {
                    rc = -1;
                }
			}

            if (rc == 0)
            {
                foreach (IConstraintInfo info in SortArgs)
                {
					// The first ranking property that differs decides. A ConstraintValue of
					// Descending reverses it, and any other value keeps the order CompareProperty
					// gives. If every property is equal the debts compare as 0, and List.Sort does
					// not keep their input order.
					rc = debt1.CompareProperty((DebtPropertyName)EnumUtils.enumValueOf(info.DebtPropertyName,typeof(DebtPropertyName)),debt2);
                    if (rc != 0)
                    {
                        if (info.ConstraintValue == "Descending")
                        {
                            rc *= -1;
                        }
                        break;
                    }
                }
            }

			return rc;
		}

		#endregion
		public override object InitializeLifetimeService()
		{
			return null;
		}

    }
    public class SorterArgSorter : System.Collections.Generic.IComparer<IConstraintInfo>
    {
        public SorterArgSorter() { }

        /// <summary>
        /// Orders constraints by ascending Position.
        /// </summary>
        public int Compare(IConstraintInfo firstArg, IConstraintInfo secondArg)
        {
            int ret = firstArg.Position.CompareTo(secondArg.Position);

            return ret;
        }
    }
}
