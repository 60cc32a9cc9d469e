/*
 * Builds and holds the runtime state of a repayment run from a study context (IRepaymentContext)
 * and a status object. The constructor only creates empty collections and a PluginManager.
 * InitializeModelData then runs a fixed chain of steps, each only if the one before succeeded. The
 * chain fills defaults, loads plugins into a context-to-operation map and copies constraint sets.
 * It then picks and initializes one module per processing stage, builds the day count, call
 * premium and interest payment lookups, and rewrites class and bond properties in place inside the
 * study context before loading float rate and hardwired amortization tables.
 * InitializeDebtServiceOffsets is called on its own for each study year, and the object itself is
 * passed as the context argument to the plugins it initializes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using PluginArchitecture;
using DynamicRepaymentsObjectModel;


namespace DynamicRepaymentsAlgorithm
{
    /// <summary>
    /// Serializable applies to every field, since none is marked NonSerialized, so the plugin
    /// manager, plugin maps and module references are all part of the serialized graph along with
    /// the data tables.
    /// </summary>
    [Serializable]
    public class RepaymentRuntimeContext : IRepaymentRuntimeContext
    {
        /// <summary>
        /// Backing value for RoundingDecimals; the constructor sets it and nothing else in this
        /// class reads it.
        /// </summary>
        private int _RoundingDecimals;

        /// <summary>
        /// The study data everything here is derived from; InitializeClasses, InitializeBond and
        /// FillInitializingHoles write back into its class list, bond objects and fiscal year
        /// adjustments rather than into copies.
        /// </summary>
        private IRepaymentContext _StudyContext;
        private IRepaymentStatus _RuntimeStatus;

        /// <summary>
        /// Backing list for AllBondsList; the constructor assigns it through the property, and no
        /// method in this class fills it.
        /// </summary>
        private List<IDebtObject> _Bonds;
        private List<IExpenseObject> _Expenses;

        /// <summary>
        /// Offsets keyed by fiscal year, rebuilt for one study year at a time by
        /// InitializeDebtServiceOffsets; after that call, every fiscal year from StartFiscalYear to
        /// EndFiscalYear has a key, holding zero when no figure exists.
        /// </summary>
        private Dictionary<int, decimal> _FederalDebtServiceOffsets;
        private Dictionary<int, decimal> _NonFederalDebtServiceOffsets;
        /// <summary>
        /// Float rate per study year, with every adjustment stored, zero rates included.
        /// </summary>
        private Dictionary<int, decimal> _FloatRates;
        /// <summary>
        /// Hardwired amortization per study year; only positive amounts are stored, so a missing
        /// key stands for a zero or non-positive input.
        /// </summary>
        private Dictionary<int, decimal> _HardwiredAmortizationAmounts;

        /// <summary>
        /// Constraint lists handed to the matching modules in SetupContextPlugins. Each starts
        /// empty. FillInitializingHoles may seed the timeframe and call ranking lists, and
        /// InitializeConstraintSets replaces a list only when the study context flags constraints
        /// of that kind.
        /// </summary>
        private List<IConstraintInfo> _PropertyAdjustments;
        private List<IConstraintInfo> _PropertyAssignments;
        private List<IConstraintInfo> _Limits;
        private List<IConstraintInfo> _BondFilters;
        private List<IConstraintInfo> _CallFilters;
        private List<IConstraintInfo> _CallRankingOrder;
        private List<IConstraintInfo> _Timeframes;

        /// <summary>
        /// Public field that is also exposed through Manager; LoadPlugins asks it to load and then
        /// copies its PluginList.
        /// </summary>
        public PluginManager _Manager;

        /// <summary>
        /// Two-level lookup from plugin context to operation to plugin list. GetFirstPlugin uses
        /// only index 0 of a list, while the day count, call premium and interest payment builders
        /// walk whole lists.
        /// </summary>
        private Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>> _Plugins;
        /// <summary>
        /// Day count methods are keyed by the plugin's Name; the two tables below are keyed by the
        /// enum value parsed from the plugin's Type string.
        /// </summary>
        private Dictionary<string, IRepaymentsDayCountMethod> _DayCountMethods;
        private Dictionary<PluginArchitecture.CallPremiumComputationMethod, IRepaymentsCalculationMethod> _CallPremiumComputationMethods;
        private Dictionary<InterestPaymentOption, IRepaymentsScheduleCalculationMethod> _InterestPaymentMethods;

        /// <summary>
        /// One module per processing stage, each the first plugin registered for its context and
        /// operation; all twelve stay null until SetupContextPlugins runs.
        /// </summary>
        private IRepaymentsLimitAlgorithm _LimitProcessingModule;
        private IRepaymentsTimeIterator _TimeIterationModule;
        private IRepaymentsSorter _CallableBondRankingModule;
        private IRepaymentsCallFilter _CallFilterModule;
        private IRepaymentsFilter _BondFilterModule;
        private IRepaymentsValueAdjuster _ValueAdjustmentModule;
        private IRepaymentsValueAssigner _ValueAssignmentModule;
        private IRepaymentsCalculationMethod _CallDefeasementCalculationModule;
        private IRepaymentsScheduleCalculationMethod _AdditionalInterestScheduleCalculationModule;
        private IRepaymentsScheduleCalculationMethod _CallScheduleCalculationModule;
        private IRepaymentsScheduleCalculationMethod _AmortizationCalculationModule;
        private IRepaymentsScheduleCalculationMethod _ExpenseScheduleCalculationModule;

        /// <summary>
        /// Nested by limit operator, then debt class, then an int key; created empty here, nothing
        /// in this class fills it, and it is reached through RemainingLimitAmounts.
        /// </summary>
        private Dictionary<PluginLimitArgOperator, Dictionary<IDebtClass, Dictionary<int, decimal>>> _RemainingLimitAmounts;
        /// <summary>
        /// Starts empty; nothing in this class fills it, and it is reached through
        /// RemainingHardwiredAmortizationAmounts.
        /// </summary>
        private Dictionary<int, decimal> _RemainingHardwiredAmortAmounts;

        /// <summary>
        /// Only stores the two inputs and creates empty containers. Modules, lookups and constraint
        /// data stay null or empty until InitializeModelData runs.
        /// </summary>
        public RepaymentRuntimeContext(IRepaymentContext Context, IRepaymentStatus Status)
        {
            _StudyContext = Context;
            _RuntimeStatus = Status;

            _FloatRates = new Dictionary<int, decimal>();
            _HardwiredAmortizationAmounts = new Dictionary<int, decimal>();
            _Expenses = new List<IExpenseObject>();
            _FederalDebtServiceOffsets = new Dictionary<int, decimal>();
            _NonFederalDebtServiceOffsets = new Dictionary<int, decimal>();
            _RemainingLimitAmounts = new Dictionary<PluginLimitArgOperator, Dictionary<IDebtClass, Dictionary<int, decimal>>>();
            _PropertyAdjustments = new List<IConstraintInfo>();
            _PropertyAssignments = new List<IConstraintInfo>();
            _Limits = new List<IConstraintInfo>();
            _BondFilters = new List<IConstraintInfo>();
            _CallFilters = new List<IConstraintInfo>();
            _CallRankingOrder = new List<IConstraintInfo>();
            _Timeframes = new List<IConstraintInfo>();

            _Plugins = new Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>>();
            _DayCountMethods = new Dictionary<string, IRepaymentsDayCountMethod>();
            _CallPremiumComputationMethods = new Dictionary<PluginArchitecture.CallPremiumComputationMethod, IRepaymentsCalculationMethod>();
            _InterestPaymentMethods = new Dictionary<InterestPaymentOption, IRepaymentsScheduleCalculationMethod>();

            // Results forwards to StudyContext.Results, so this clears the study context's own
            // result tables; a null Context makes this line throw NullReferenceException.
            Results.Clear();
            // _Bonds is the one collection field given its list through a property setter rather
            // than directly.
            AllBondsList = new List<IDebtObject>();
            _RemainingHardwiredAmortAmounts = new Dictionary<int, decimal>();

            string PluginPath = PluginUtils.GetPluginsPath();
            Manager = new PluginManager();
            // Default precision of four decimal places, changeable later through RoundingDecimals.
            _RoundingDecimals = 4;
        }
        
        #region Model Data Intialization

        /// <summary>
        /// Reads and writes the public _Manager field, so both names refer to the same
        /// PluginManager object.
        /// </summary>
        public PluginManager Manager
        {
            get { return _Manager; }
            set { _Manager = value; }
        }

        /// <summary>
        /// This method load all the context aware plug-ins...
        /// </summary>
        /// <returns></returns>
        public bool LoadPlugins()
        {
            // The map is rebuilt from scratch on each call: it is cleared, the manager reloads,
            // and each context-and-operation list from the manager is appended into a list created
            // here. The inner lists of _Plugins are therefore separate list objects from the
            // manager's, though they hold the same plugin instances.
            bool ret = false;
            _Plugins.Clear();

            Manager.LoadPlugins();

            Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>> PluginContextMap = Manager.PluginList;
            foreach (PluginContext context in PluginContextMap.Keys)
            {
                if (!_Plugins.ContainsKey(context))
                {
                    _Plugins[context] = new Dictionary<PluginOperation, List<IRepaymentsPlugin>>();
                }

                foreach (PluginOperation operation in PluginContextMap[context].Keys)
                {
                    // The ContainsKey checks create a context or operation entry only once, so
                    // lists are appended to rather than replaced.
                    if (!_Plugins[context].ContainsKey(operation))
                    {
                        _Plugins[context][operation] = new List<IRepaymentsPlugin>();
                    }
                    _Plugins[context][operation].AddRange(PluginContextMap[context][operation]);
                }
            }

            // Success means only that at least one context came back. A context with no usable
            // operations still counts, and later stages return false on their own when an
            // operation they need is absent.
            if (_Plugins.Count > 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// This method finds all the day count (basis) methods to be used for bond class valuations...
        /// </summary>
        /// <returns></returns>
        private bool GetDayCountMethods()
        {
            // Builds the name lookup from the Global context's DayCount_Method list. The foreach
            // casts each plugin to IRepaymentsDayCountMethod, so a plugin of any other type there
            // throws InvalidCastException. When two plugins share a Name, the later one replaces
            // the earlier.
            bool ret = false;
            _DayCountMethods.Clear();
            if ((Plugins.Count > 0) && (Plugins.ContainsKey(PluginContext.Global)) && (Plugins[PluginContext.Global].ContainsKey(PluginOperation.DayCount_Method)))
            {
                List<IRepaymentsPlugin> plugins = Plugins[PluginContext.Global][PluginOperation.DayCount_Method];
                foreach (IRepaymentsDayCountMethod plugin in plugins)
                {
                    _DayCountMethods[plugin.Name] = plugin;
                }
            }
            // An empty table returns false, which halts InitializeModelData before classes and
            // bonds are initialized, so no day count names get swapped.
            if (_DayCountMethods.Count > 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This method find all the call premium computation methods...
        /// </summary>
        /// <returns></returns>
        private bool GetCallPremiumComputationMethods()
        {
            // Unlike the day count table, the first plugin for a given enum value is kept here.
            // Entries that parse to None are dropped, and only kept plugins receive Initialize.
            bool ret = false;
            _CallPremiumComputationMethods.Clear();
            // Call premium methods are looked up under the Global context with the day count
            // methods, not a context of their own. Plug-ins must be registered there to be found.
            if ((Plugins.Count > 0) && (Plugins.ContainsKey(PluginContext.Global)) && (Plugins[PluginContext.Global].ContainsKey(PluginOperation.Call_Premium_Computation)))
            {
                List<IRepaymentsPlugin> plugins = Plugins[PluginContext.Global][PluginOperation.Call_Premium_Computation];
                foreach (IRepaymentsCalculationMethod plugin in plugins)
                {
                    PluginArchitecture.CallPremiumComputationMethod id = (CallPremiumComputationMethod)PluginArchitecture.EnumUtils.enumValueOf(plugin.Type, typeof(CallPremiumComputationMethod));
                    if ((!id.Equals(CallPremiumComputationMethod.None)) && (!_CallPremiumComputationMethods.ContainsKey(id)))
                    {
                        _CallPremiumComputationMethods[id] =  plugin;
                        // Initialize receives this context while it is still partly built: at this
                        // point of InitializeModelData, classes, bonds and fiscal year tables are
                        // not yet set up.
                        _CallPremiumComputationMethods[id].Initialize(this);
                    }
                }
            }
            // Returns false when no plugin yields a value other than None, which stops
            // InitializeModelData at this step.
            if (_CallPremiumComputationMethods.Count > 0)
            {
                ret = true;
            }
            return ret;

        }

        /// <summary>
        /// This method gets all the interest payment methods and initializes them...
        /// </summary>
        /// <returns></returns>
        private bool GetInterestPaymentMethods()
        {
            // Follows the same scheme as the call premium table but reads the Debt_Object context.
            // It parses Type into InterestPaymentOption, skips None, keeps the first plugin per
            // value and initializes each kept plugin with this context.
            bool ret = false;
            _InterestPaymentMethods.Clear();
            if ((Plugins.Count > 0) && (Plugins.ContainsKey(PluginContext.Debt_Object)) && (Plugins[PluginContext.Debt_Object].ContainsKey(PluginOperation.Interest_Payment_Method)))
            {
                List<IRepaymentsPlugin> plugins = Plugins[PluginContext.Debt_Object][PluginOperation.Interest_Payment_Method];
                foreach (IRepaymentsScheduleCalculationMethod plugin in plugins)
                {
                    PluginArchitecture.InterestPaymentOption id = (InterestPaymentOption)PluginArchitecture.EnumUtils.enumValueOf(plugin.Type, typeof(InterestPaymentOption));
                    if ((!id.Equals(InterestPaymentOption.None)) && (!_InterestPaymentMethods.ContainsKey(id)))
                    {
                        _InterestPaymentMethods[id] = plugin;
                        _InterestPaymentMethods[id].Initialize(this);
                    }
                }
            }
            // An empty table returns false and ends InitializeModelData before class and bond
            // initialization.
            if (_InterestPaymentMethods.Count > 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This method does most of the hard work of initializing our runtime context...
        /// </summary>
        /// <returns></returns>
        public bool InitializeModelData()
        {
            // 
            // fill in any holes in the method-specified initializing data
            //
            FillInitializingHoles();
            // 
            // Load up any plugin modules for runtime functions
            //
            bool ret = LoadPlugins();
            // 
            // from the context data, grabs constraint info specified that governs the algorithm's operation
            //
            if (ret)
            {
                // Each step runs only if every earlier one returned true, so the first failure
                // leaves later state untouched and the method returns false without naming the
                // step. Constraint sets are copied after FillInitializingHoles, so study-supplied
                // timeframes and call ranking replace the defaults. They are copied before
                // SetupContextPlugins, so the modules receive the final lists.
                ret = InitializeConstraintSets();
            }
            // 
            // from the context data, grabs the modules that form the algorithm's runtime basis
            //
            if (ret)
            {
                // Fails unless all twelve stage modules are registered.
                ret = SetupContextPlugins();
            }
            //
            // load all the day count methods from plug-ins...
            //
            if (ret)
            {
                // Day count methods must be loaded before InitializeClasses and InitializeBond,
                // which swap day count names for these plugin objects.
                ret = GetDayCountMethods();
            }
            //
            // load all the call premium computation methods from plug-ins...
            //
            if (ret)
            {
                ret = GetCallPremiumComputationMethods();
            }
            // 
            // load all the interest payment methods from plug-ins
            //
            if (ret)
            {
                ret = GetInterestPaymentMethods();
            }
            // 
            // from the context data, initializes the debt classes...
            //
            if (ret)
            {
                // Removes invalid or unresolvable classes from the study context's class list and
                // fails when none is left, which skips bond and fiscal year setup.
                ret = InitializeClasses();
            }
            //
            // initialize the bonds...
            //
            if (ret)
            {
                // Exceptions raised while preparing bonds are caught inside InitializeBonds and
                // reach this point only as false.
                ret = InitializeBonds();
            }
            // 
            // initialize the fiscal year adjustment data
            //
            if (ret == true)
            {
                // Returns false only when the study has no fiscal year adjustments at all;
                // FillInitializingHoles has normally added one per study year before this.
                ret = InitializeFiscalYearAdjustments();
            }
            return ret;
        }

        /// <summary>
        /// This method fills in defaults where the module initialization data is lacking...
        /// </summary>
        private void FillInitializingHoles()
        {
            // first check to see if fiscal year adjustments are missing data that we can provide...
            if (StudyContext.FiscalYearAdjustments.Count != StudyContext.StudyParams.NumberOfStudyYears)
            {
                // Only the count is compared with NumberOfStudyYears. When they differ, each study
                // year from 1 to NumberOfStudyYears that has no adjustment gets one with zero
                // float rate and zero hardwired amortization. For example, five study years with
                // adjustments for years 1 and 3 get new entries for 2, 4 and 5. When the count
                // already matches, nothing is added.
                List<int> years = new List<int>();
                foreach (IFiscalYearAdjustment fyAdjustment in StudyContext.FiscalYearAdjustments.Values)
                {
                    years.Add(fyAdjustment.StudyYear);
                }
                for (int i = 1; i <= StudyContext.StudyParams.NumberOfStudyYears; i++)
                {
                    if (!years.Contains(i))
                    {
                        IFiscalYearAdjustment adj = new FiscalYearAdjustment(i, 0.0M, 0.0M);
                        // The new entries go into the study context's own collection, keyed by
                        // GetUniqueIDString, so later readers of the study context see them too.
                        StudyContext.FiscalYearAdjustments.Add(adj.GetUniqueIDString, adj);
                        System.Threading.Thread.Sleep(30);
                    }
                }
            }
            // default timeframe - the rest of study period...
            if (_Timeframes.Count == 0)
            {
                // The default timeframe covers study years 1 through NumberOfStudyYears in
                // one-year steps. It applies only while the list is empty, and
                // InitializeConstraintSets replaces it when the study context has timeframe
                // constraints.
                IConstraintInfo constraint = new ConstraintInfo();
                constraint.Context = ConstraintSetType.Timeframe;
                constraint.IntervalYears = 1;
                constraint.StartYear = 1;
                constraint.EndYear = StudyContext.StudyParams.NumberOfStudyYears;
                _Timeframes.Add(constraint);
            }
            // default call ranking order...
            if (_CallRankingOrder.Count == 0)
            {
                // The default ranking has three positions: UnderlyingCohortDate ascending, then
                // FirstCallDate descending, then SecondArbitrageDate ascending. The ranking module
                // receives it through _CallRankingOrder in SetupContextPlugins.
                IConstraintInfo constraint = new ConstraintInfo();
                constraint.Context = ConstraintSetType.Call_Ranking;
                constraint.DebtPropertyName = DebtPropertyName.UnderlyingCohortDate.ToString();
                constraint.ConstraintValue = "Ascending";
                constraint.Position = 1;
                _CallRankingOrder.Add(constraint);

                constraint = new ConstraintInfo();
                constraint.Context = ConstraintSetType.Call_Ranking;
                constraint.DebtPropertyName = DebtPropertyName.FirstCallDate.ToString();
                constraint.ConstraintValue = "Descending";
                constraint.Position = 2;
                _CallRankingOrder.Add(constraint);

                constraint = new ConstraintInfo();
                constraint.Context = ConstraintSetType.Call_Ranking;
                constraint.DebtPropertyName = DebtPropertyName.SecondArbitrageDate.ToString();
                constraint.ConstraintValue = "Ascending";
                constraint.Position = 3;
                _CallRankingOrder.Add(constraint);
            }
        }
        #endregion

        #region IRepaymentRuntimeContext Members 

        /// <summary>
        /// This method initializes debt service offset data into our runtime context...
        /// </summary>
        /// <param name="StudyYear"></param>
        public void InitializeDebtServiceOffsets(int StudyYear)
        {
            // Both tables are cleared first, so they only ever hold figures for the StudyYear of
            // the latest call.
            _FederalDebtServiceOffsets.Clear();
            _NonFederalDebtServiceOffsets.Clear();
            // The fiscal year range is inclusive, so a span of three fiscal years leaves three
            // keys in each table. A missing cash flow entry and an entry without an offset for
            // StudyYear both give 0.
            for (int fiscalYear = StudyContext.StudyParams.StartFiscalYear; fiscalYear <= StudyContext.StudyParams.EndFiscalYear; fiscalYear++)
            {
                // first Federal
                ICashFlowEntry cashFlowEntry = StudyContext.FederalCashflows.Get(fiscalYear);
                if (cashFlowEntry != null)
                {
                    if (cashFlowEntry.DebtServiceOffset.ContainsKey(StudyYear))
                    {
                        _FederalDebtServiceOffsets[fiscalYear] = cashFlowEntry.DebtServiceOffset[StudyYear];
                    }
                    else
                    {
                        _FederalDebtServiceOffsets[fiscalYear] = 0.0M;
                    }
                }
                else
                {
                    _FederalDebtServiceOffsets[fiscalYear] = 0.0M;
                }
                // next NonFederal
                cashFlowEntry = StudyContext.NonFederalCashflows.Get(fiscalYear);
                if (cashFlowEntry != null)
                {
                    if (cashFlowEntry.DebtServiceOffset.ContainsKey(StudyYear))
                    {
                        _NonFederalDebtServiceOffsets[fiscalYear] = cashFlowEntry.DebtServiceOffset[StudyYear];
                    }
                    else
                    {
                        _NonFederalDebtServiceOffsets[fiscalYear] = 0.0M;
                    }
                }
                else
                {
                    _NonFederalDebtServiceOffsets[fiscalYear] = 0.0M;
                }
            }
        }

        #endregion

        #region Context Initialization...

        /// <summary>
        /// This function grabs the constraint data off the context, metamorphosing into the various constraint set types...
        /// </summary>
        private bool InitializeConstraintSets()
        {
            // A list is replaced only when the context flags that kind of constraint as present;
            // otherwise it keeps what it had, including any defaults from FillInitializingHoles.
            // The result is false only when Constraints is null, so a study without any constraint
            // sets still succeeds.
            bool ret = false;
            if (StudyContext.Constraints != null)
            {
                if (StudyContext.Constraints.HasAdjustmentConstraints)
                {
                    _PropertyAdjustments.Clear();
                    _PropertyAdjustments.AddRange(StudyContext.Constraints[ConstraintSetType.Adjustments].Values);
                }
                if (StudyContext.Constraints.HasAssignmentConstraints)
                {
                    _PropertyAssignments.Clear();
                    _PropertyAssignments.AddRange(StudyContext.Constraints[ConstraintSetType.Assignments].Values);
                }
                if (StudyContext.Constraints.HasCallFilteringConstraints)
                {
                    _CallFilters.Clear();
                    _CallFilters.AddRange(StudyContext.Constraints[ConstraintSetType.Call_Filtering].Values);
                }
                if (StudyContext.Constraints.HasCallRankingConstraints)
                {
                    // Call_Priority entries are placed ahead of Call_Ranking entries in one list.
                    // Whether either is read depends only on HasCallRankingConstraints.
                    _CallRankingOrder.Clear();
                    _CallRankingOrder.AddRange(StudyContext.Constraints[ConstraintSetType.Call_Priority].Values);
                    _CallRankingOrder.AddRange(StudyContext.Constraints[ConstraintSetType.Call_Ranking].Values);
                }
                if (StudyContext.Constraints.HasExceptionConstraints)
                {
                    _BondFilters.Clear();                    
                    // Constraints of the Exceptions kind are what the bond filter module receives.
                    _BondFilters.AddRange(StudyContext.Constraints[ConstraintSetType.Exceptions].Values);
                }
                if (StudyContext.Constraints.HasLimitConstraints)
                {
                    _Limits.Clear();
                    _Limits.AddRange(StudyContext.Constraints[ConstraintSetType.Limit_Processing].Values);
                }
                if (StudyContext.Constraints.HasTimeframeConstraints) 
                {
                    _Timeframes.Clear();
                    _Timeframes.AddRange(StudyContext.Constraints[ConstraintSetType.Timeframe].Values);
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This method associates the expenses with the bonds they were issued against..
        /// </summary>
        /// <returns></returns>
        private bool InitializeBondExpenses()
        {
            bool ret = false;
            int Count = 0;
            Dictionary<string, IExpenseObject> mapDictionary = new Dictionary<string, IExpenseObject>();
            foreach (IExpenseObject expense in StudyContext.FedHistExpenses)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (expense[ExpensePropertyName.SourceID]).ToString(), (expense[ExpensePropertyName.ExpenseType]).ToString(), ((DateTime)expense[ExpensePropertyName.AmountEffectiveDate]).ToShortDateString());
                mapDictionary[mapKey] = expense;
                Count++;
            }
            foreach (IExpenseObject expense in StudyContext.NonFedHistExpenses)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (expense[ExpensePropertyName.SourceID]).ToString(), (expense[ExpensePropertyName.ExpenseType]).ToString(), ((DateTime)expense[ExpensePropertyName.AmountEffectiveDate]).ToShortDateString());
                mapDictionary[mapKey] = expense;
                Count++;
            }
            foreach (IExpenseObject expense in StudyContext.FedProjExpenses)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (expense[ExpensePropertyName.SourceID]).ToString(), (expense[ExpensePropertyName.ExpenseType]).ToString(), ((DateTime)expense[ExpensePropertyName.AmountEffectiveDate]).ToShortDateString());
                mapDictionary[mapKey] = expense;
                Count++;
            }
            foreach (IExpenseObject expense in StudyContext.NonFedProjExpenses)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (expense[ExpensePropertyName.SourceID]).ToString(), (expense[ExpensePropertyName.ExpenseType]).ToString(), ((DateTime)expense[ExpensePropertyName.AmountEffectiveDate]).ToShortDateString());
                mapDictionary[mapKey] = expense;
                Count++;
            }
            foreach (IExpenseObject expense in StudyContext.ReplacementExpenses)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (expense[ExpensePropertyName.SourceID]).ToString(), (expense[ExpensePropertyName.ExpenseType]).ToString(), ((DateTime)expense[ExpensePropertyName.AmountEffectiveDate]).ToShortDateString());
                mapDictionary[mapKey] = expense;
                Count++;
            }
            foreach (IDebtObject bond in StudyContext.FederalHistoricalBonds)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (bond[DebtPropertyName.ClientBondID]).ToString(), (bond[DebtPropertyName.TwelveDigitCUSIP]).ToString(), ((DateTime)bond[DebtPropertyName.UnderlyingCohortDate]).ToShortDateString());
                if (mapDictionary.ContainsKey(mapKey))
                {
                    ((DebtObject)bond).RelatedExpenses.Add(mapDictionary[mapKey]);
                    mapDictionary.Remove(mapKey);
                }
            }
            foreach (IDebtObject bond in StudyContext.NonFederalHistoricalBonds)
            {
                string mapKey = string.Format("{0}:{1}:{2}", (bond[DebtPropertyName.ClientBondID]).ToString(), (bond[DebtPropertyName.TwelveDigitCUSIP]).ToString(), ((DateTime)bond[DebtPropertyName.UnderlyingCohortDate]).ToShortDateString());
                if (mapDictionary.ContainsKey(mapKey))
                {
                    ((DebtObject)bond).RelatedExpenses.Add(mapDictionary[mapKey]);
                    mapDictionary.Remove(mapKey);
                }
            }
            foreach (int fy in StudyContext.FederalProjectedBonds.Keys)
            {
                foreach (IDebtObject bond in StudyContext.FederalProjectedBonds[fy])
                {
                    string mapKey = string.Format("{0}:{1}:{2}", (bond[DebtPropertyName.ClientBondID]).ToString(), (bond[DebtPropertyName.TwelveDigitCUSIP]).ToString(), ((DateTime)bond[DebtPropertyName.UnderlyingCohortDate]).ToShortDateString());
                    if (mapDictionary.ContainsKey(mapKey))
                    {
                        ((DebtObject)bond).RelatedExpenses.Add(mapDictionary[mapKey]);
                        mapDictionary.Remove(mapKey);
                    }
                }
            }
            foreach (int fy in StudyContext.NonFederalProjectedBonds.Keys)
            {
                foreach (IDebtObject bond in StudyContext.NonFederalProjectedBonds[fy])
                {
                    string mapKey = string.Format("{0}:{1}:{2}", (bond[DebtPropertyName.ClientBondID]).ToString(), (bond[DebtPropertyName.TwelveDigitCUSIP]).ToString(), ((DateTime)bond[DebtPropertyName.UnderlyingCohortDate]).ToShortDateString());
                    if (mapDictionary.ContainsKey(mapKey))
                    {
                        ((DebtObject)bond).RelatedExpenses.Add(mapDictionary[mapKey]);
                        mapDictionary.Remove(mapKey);
                    }
                }
            }
            foreach (int fy in StudyContext.ReplacementBonds.Keys)
            {
                foreach (IDebtObject bond in StudyContext.ReplacementBonds[fy])
                {
                    string mapKey = string.Format("{0}:{1}:{2}", (bond[DebtPropertyName.ClientBondID]).ToString(), (bond[DebtPropertyName.TwelveDigitCUSIP]).ToString(), ((DateTime)bond[DebtPropertyName.UnderlyingCohortDate]).ToShortDateString());
                    if (mapDictionary.ContainsKey(mapKey))
                    {
                        ((DebtObject)bond).RelatedExpenses.Add(mapDictionary[mapKey]);
                        mapDictionary.Remove(mapKey);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// This method loads the fiscal year adjustment data into our runtime...
        /// </summary>
        /// <returns></returns>
        private bool InitializeFiscalYearAdjustments()
        {
            // Both tables are cleared and rebuilt from every adjustment. When two adjustments
            // share a study year, the one enumerated later overwrites the earlier one.
            bool ret = false;
            _FloatRates.Clear();
            _HardwiredAmortizationAmounts.Clear();
            if (StudyContext.FiscalYearAdjustments.Count > 0)
            {
                foreach (IFiscalYearAdjustment fyAdjustment in StudyContext.FiscalYearAdjustments.Values)
                {
                    int studyYear = fyAdjustment.StudyYear;
                    decimal rate = fyAdjustment.FloatRate;
                    decimal hardWired = fyAdjustment.HardwiredAmortization;

                    _FloatRates[studyYear] = rate;

                    // Only positive hardwired amounts are stored. For example, amounts of 0 for
                    // year 1 and 250000 for year 2 leave a single key, 2, while float rates are
                    // stored for both years.
                    if (hardWired > 0.0M)
                    {
                        _HardwiredAmortizationAmounts[studyYear] = hardWired;
                    }
                }
                // Succeeds whenever at least one adjustment exists, whatever its values.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This method collects the modules that form the algorithm's various processing stages...
        /// </summary>
        private bool SetupContextPlugins()
        {
            bool ret = false;
            // Each lookup directly casts GetFirstPlugin's result. A missing plugin gives null,
            // while a plugin of the wrong type throws InvalidCastException, and no step of
            // InitializeModelData catches it.
            _AdditionalInterestScheduleCalculationModule = (IRepaymentsScheduleCalculationMethod)GetFirstPlugin(PluginContext.Debt_Object, PluginOperation.Additional_Interest_Schedule_Calculator);
            _CallScheduleCalculationModule = (IRepaymentsScheduleCalculationMethod)GetFirstPlugin(PluginContext.Debt_Object, PluginOperation.Call_Schedule_Calculator);
            _AmortizationCalculationModule = (IRepaymentsScheduleCalculationMethod)GetFirstPlugin(PluginContext.Debt_Object, PluginOperation.Amortization_Schedule_Calculator);
            _ExpenseScheduleCalculationModule = (IRepaymentsScheduleCalculationMethod)GetFirstPlugin(PluginContext.Debt_Object, PluginOperation.Expense_Schedule_Calculator);
            _LimitProcessingModule = (IRepaymentsLimitAlgorithm)GetFirstPlugin(PluginContext.Limit_Processing, PluginOperation.Limit_Processor);
            _TimeIterationModule = (IRepaymentsTimeIterator)GetFirstPlugin(PluginContext.Timeframe, PluginOperation.Time_Iterator);
            _CallableBondRankingModule = (IRepaymentsSorter)GetFirstPlugin(PluginContext.Call_Ranking, PluginOperation.Bond_Sorter);
            _CallFilterModule = (IRepaymentsCallFilter)GetFirstPlugin(PluginContext.Call_Filtering, PluginOperation.Call_Filter);
            // The bond filter is taken from the Debt_Object context, with the schedule calculators.
            // The value adjuster, value assigner and defeasement module are taken from the Global
            // context, with the day count methods.
            _BondFilterModule = (IRepaymentsFilter)GetFirstPlugin(PluginContext.Debt_Object, PluginOperation.Bond_Filter);
            _ValueAdjustmentModule = (IRepaymentsValueAdjuster)GetFirstPlugin(PluginContext.Global, PluginOperation.ValueAdjustment);
            _ValueAssignmentModule = (IRepaymentsValueAssigner)GetFirstPlugin(PluginContext.Global, PluginOperation.ValueAssignment);
            _CallDefeasementCalculationModule = (IRepaymentsCalculationMethod)GetFirstPlugin(PluginContext.Global, PluginOperation.Call_Defeasement_Calculator);

            // All twelve modules must be present. If any is null, none is initialized and the
            // method returns false, leaving the modules that were found assigned but
            // uninitialized.
            if ((_AdditionalInterestScheduleCalculationModule != null) && (_CallScheduleCalculationModule != null) && (_AmortizationCalculationModule != null) && (_ExpenseScheduleCalculationModule != null) && (_LimitProcessingModule != null) && (_TimeIterationModule != null) && (_CallableBondRankingModule != null) && (_CallFilterModule != null) && (_BondFilterModule != null) && (_ValueAdjustmentModule != null) && (_ValueAssignmentModule != null) && (_CallDefeasementCalculationModule != null))
            {
                // The filter, limit, adjustment, assignment, ranking and timeframe modules receive
                // the list objects held by this class. The schedule and defeasement calculators
                // receive the whole context instead.
                _CallFilterModule.Initialize(_CallFilters);
                _BondFilterModule.Initialize(_BondFilters);
                _LimitProcessingModule.Initialize(_Limits);
                _ValueAdjustmentModule.Initialize(_PropertyAdjustments);
                _ValueAssignmentModule.Initialize(_PropertyAssignments);
                _CallableBondRankingModule.Initialize(_CallRankingOrder);
                _TimeIterationModule.Initialize(_Timeframes);
                _ExpenseScheduleCalculationModule.Initialize(this);
                _AmortizationCalculationModule.Initialize(this);
                _AdditionalInterestScheduleCalculationModule.Initialize(this);
                _CallScheduleCalculationModule.Initialize(this);
                _CallDefeasementCalculationModule.Initialize(this);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This method returns the first plugin registered for the given context and operation...
        /// </summary>
        /// <param name="context"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        private IRepaymentsPlugin GetFirstPlugin(PluginContext context, PluginOperation operation)
        {
            // Returns index 0 of the list for the context and operation, or null when the context,
            // the operation or any plugin is missing. Further plugins registered for the same
            // stage are ignored.
            IRepaymentsPlugin returnValue = null;
            if ((Plugins.Count > 0) && (Plugins.ContainsKey(context)) && (Plugins[context].ContainsKey(operation)))
            {
                List<IRepaymentsPlugin> pluginList = Plugins[context][operation];
                if (pluginList.Count > 0)
                {
                    returnValue = pluginList[0];
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method initializes the context data (modeled bonds) into their runtine correspondents....
        /// </summary>
        /// <returns></returns>
        private bool InitializeBonds()
        {
            // Bonds are walked in a fixed order: federal historical, non-federal historical, then
            // federal projected, non-federal projected and replacement bonds, each grouped by
            // fiscal year key. Any exception stops the walk and turns into a false result, and
            // bonds already processed keep their changes.
            bool ret = false;
            try
            {
                foreach (IDebtObject bond in StudyContext.FederalHistoricalBonds)
                {
                    InitializeBond(bond);
                }                
                foreach (IDebtObject bond in StudyContext.NonFederalHistoricalBonds)
                {
                    InitializeBond(bond);
                }
                foreach (int FY in StudyContext.FederalProjectedBonds.Keys)
                {
                    foreach (IDebtObject bond in StudyContext.FederalProjectedBonds[FY])
                    {
                        InitializeBond(bond);
                    }
                }
                foreach (int FY in StudyContext.NonFederalProjectedBonds.Keys)
                {
                    foreach (IDebtObject bond in StudyContext.NonFederalProjectedBonds[FY])
                    {
                        InitializeBond(bond);
                    }
                }
                foreach (int FY in StudyContext.ReplacementBonds.Keys)
                {
                    foreach (IDebtObject bond in StudyContext.ReplacementBonds[FY])
                    {
                        InitializeBond(bond);
                    }
                }
                ret = true;
            }
            catch (Exception) { }
            return ret;
        }

        /// <summary>
        /// This method initializes a modeled bond into its runtime correspondent...
        /// </summary>
        /// <param name="bond"></param>
        private void InitializeBond(IDebtObject bond)
        {
            // A day count name that matches a loaded method is replaced in the same property slot
            // by the method object. Afterwards the property holds either a plugin or a name that
            // matched nothing.
            if (bond[DebtPropertyName.DayCountMethod] != null)
            {
                string Method = (string)bond[DebtPropertyName.DayCountMethod];
                if ((_DayCountMethods != null) && (_DayCountMethods.ContainsKey(Method)))
                {
                    bond[DebtPropertyName.DayCountMethod] = _DayCountMethods[Method];
                }
            }
            // When the next coupon date is null or DateTime.MinValue, the second-to-last payment
            // date is used. With five payment dates that is index 3; with one it is index -1,
            // clamped to 0. An empty PaymentDates list makes the indexing throw, which
            // InitializeBonds catches.
            if ((bond[DebtPropertyName.NextCouponDate] == null) || ((DateTime)bond[DebtPropertyName.NextCouponDate] == DateTime.MinValue))
            {
                int Count = bond.PaymentDates.Count;
                int PreviousPaymentIndex = Count - 2;
                if (PreviousPaymentIndex < 0)
                {
                    PreviousPaymentIndex = 0;
                }               
                bond[DebtPropertyName.NextCouponDate] = bond.PaymentDates[PreviousPaymentIndex];
            }
            // The next principal date follows the same rule and picks the same index as the next
            // coupon date.
            if ((bond[DebtPropertyName.NextPrincipalDate] == null) || ((DateTime)bond[DebtPropertyName.NextPrincipalDate] == DateTime.MinValue))
            {
                int Count = bond.PaymentDates.Count;
                int PreviousPaymentIndex = Count - 2;
                if (PreviousPaymentIndex < 0)
                {
                    PreviousPaymentIndex = 0;
                }               
                bond[DebtPropertyName.NextPrincipalDate] = bond.PaymentDates[PreviousPaymentIndex];
            }
            // A missing first call date is derived as SecondArbitrageDate plus MonthsToFirstCall
            // months, both read through MergedPropertyValue. For example, 120 months gives the
            // date ten years on, and AddMonths moves to the month's last day when the day number
            // does not exist in the target month.
            if ((bond[DebtPropertyName.FirstCallDate] == null) || ((DateTime)bond[DebtPropertyName.FirstCallDate] == DateTime.MinValue))
            {
                int CallableMonths = (int)bond.MergedPropertyValue(DebtPropertyName.MonthsToFirstCall);
                DateTime ArbitrageDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.SecondArbitrageDate);
                bond[DebtPropertyName.FirstCallDate] = ArbitrageDate.AddMonths(CallableMonths);
            }
            // A missing capitalized interest date takes FirstCouponDate; because of the DateTime
            // cast, a null FirstCouponDate throws here.
            if ((bond[DebtPropertyName.CapitalizedInterestDate] == null) || ((DateTime)bond[DebtPropertyName.CapitalizedInterestDate] == DateTime.MinValue))
            {
                bond[DebtPropertyName.CapitalizedInterestDate] = (DateTime)bond[DebtPropertyName.FirstCouponDate];
            }
            // Runs last, after the date defaults above are filled in, and uses the study's fiscal
            // year model.
            bond.GenerateInterestRateSchedule(StudyContext.StudyParams.FiscalYearModel);
        }

        /// <summary>
        /// This method initializes the modeling classes into their runtime correspondents...
        /// </summary>
        /// <returns></returns>
        private bool InitializeClasses()
        {
            // Keys are copied into their own list first because classes are removed from
            // DebtClassList inside the loop, and removing from a dictionary while enumerating it
            // throws. The method returns true only if at least one class survives.
            bool ret = false;
            if ((StudyContext.DebtClassList != null) && (StudyContext.DebtClassList.Count > 0))
            {
                List<string> keys = new List<string>();
                keys.AddRange(StudyContext.DebtClassList.Keys);
                foreach (string key in keys)
                {
                    IDebtClass debtClass = StudyContext.DebtClassList[key];
                    // A class is kept only if it is Valid and its RollClass holds an int that
                    // either equals its own ID or maps through DebtClassIDMap to a key in
                    // DebtClassList whose class is Valid. Every other case removes it.
                    if (debtClass.Valid)
                    {
                        // As with bonds, the day count name is swapped for the plugin object when
                        // a method of that name was loaded.
                        string DayCountMethod = (string)debtClass[DebtClassPropertyName.DayCountMethod];
                        if ((_DayCountMethods != null) && (_DayCountMethods.ContainsKey(DayCountMethod)))
                        {
                            debtClass[DebtClassPropertyName.DayCountMethod] = _DayCountMethods[DayCountMethod];
                        }
                        if (debtClass[DebtClassPropertyName.RollClass] is int)
                        {
                            int rollClassID = (int)debtClass[DebtClassPropertyName.RollClass];
                            if (rollClassID == debtClass.ID)
                            {
                                // A class that refers to its own ID has its RollClass entry replaced
                                // by the class object itself.
                                debtClass[DebtClassPropertyName.RollClass] = debtClass;
                            }
                            else if (StudyContext.DebtClassIDMap.ContainsKey(rollClassID.ToString()))
                            {
                                // The partner class is looked up in DebtClassList as it stands at
                                // this point of the loop, so a partner removed earlier in the loop
                                // causes removal here too. When the partner is a different class,
                                // RollClass keeps the int ID.
                                string complementClassKey = StudyContext.DebtClassIDMap[rollClassID.ToString()];
                                if (StudyContext.DebtClassList.ContainsKey(complementClassKey))
                                {
                                    IDebtClass complementClass = StudyContext.DebtClassList[complementClassKey];
                                    if (!complementClass.Valid)
                                    {
                                        StudyContext.DebtClassList.Remove(key);
                                    }
                                }
                                else
                                {
                                    StudyContext.DebtClassList.Remove(key);
                                }
                            }
                            else
                            {
                                StudyContext.DebtClassList.Remove(key);
                            }
                        }
                        else
                        {
                            StudyContext.DebtClassList.Remove(key);
                        }
                    }
                    else
                    {
                        StudyContext.DebtClassList.Remove(key);
                    }
                }
                if (StudyContext.DebtClassList.Count > 0)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion 

        #region IRepaymentRuntimeContext Direct-Get-Set Members
        /// <summary>
        /// Replacing the study context after InitializeModelData leaves every derived table built
        /// from the old one.
        /// </summary>
        public IRepaymentContext StudyContext
        {
            get { return _StudyContext; }
            set { _StudyContext = value; }
        }

        public Dictionary<int, decimal> FloatRates
        {
            get { return _FloatRates; }
            set { _FloatRates = value; }
        }

        public Dictionary<int, decimal> HardwiredAmortizationAmounts
        {
            get { return _HardwiredAmortizationAmounts; }
            set { _HardwiredAmortizationAmounts = value; }
        }

        public Dictionary<int, decimal> RemainingHardwiredAmortizationAmounts
        {
            get { return _RemainingHardwiredAmortAmounts; }
            set { _RemainingHardwiredAmortAmounts = value; }
        }

        /// <summary>
        /// Reads and writes go straight to StudyContext.Results; this class keeps no copy of its
        /// own.
        /// </summary>
        public Dictionary<int, IResultsTableCollection> Results
        {
            get { return StudyContext.Results; }
            set { StudyContext.Results = value; }
        }

        public Dictionary<PluginLimitArgOperator, Dictionary<IDebtClass, Dictionary<int, decimal>>> RemainingLimitAmounts
        {
            get { return _RemainingLimitAmounts; }
            set { _RemainingLimitAmounts = value; }
        }

        public List<IConstraintInfo> PropertyAdjustments
        {
            get { return _PropertyAdjustments; }
            set { _PropertyAdjustments = value; }
        }
        public List<IConstraintInfo> PropertyAssignments
        {
            get { return _PropertyAssignments; }
            set { _PropertyAssignments = value; }
        }
        public List<IConstraintInfo> Limits
        {
            get { return _Limits; }
            set { _Limits = value; }
        }
        public List<IConstraintInfo> BondFilters
        {
            get { return _BondFilters; }
            set { _BondFilters = value; }
        }
        public List<IConstraintInfo> CallFilters
        {
            get { return _CallFilters; }
            set { _CallFilters = value; }
        }
        public List<IConstraintInfo> CallRankingOrder
        {
            get { return _CallRankingOrder; }
            set { _CallRankingOrder = value; }
        }

        /// <summary>
        /// The setter replaces the whole map; a later LoadPlugins clears and refills whichever map
        /// is held at that time.
        /// </summary>
        public Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>> Plugins
        {
            get { return _Plugins; }
            set { _Plugins = value; }
        }

        public IRepaymentsLimitAlgorithm LimitProcessingModule
        {
            get { return _LimitProcessingModule; }
            set { _LimitProcessingModule = value; }
        }

        public IRepaymentsTimeIterator TimeIterationModule
        {
            get { return _TimeIterationModule; }
            set { _TimeIterationModule = value; }
        }

        public IRepaymentsSorter CallableBondRankingModule
        {
            get { return _CallableBondRankingModule; }
            set { _CallableBondRankingModule = value; }
        }

        public IRepaymentsCallFilter CallFilterModule
        {
            get { return _CallFilterModule; }
            set { _CallFilterModule = value; }
        }

        public IRepaymentsFilter BondFilterModule
        {
            get { return _BondFilterModule; }
            set { _BondFilterModule = value; }
        }

        public IRepaymentsValueAdjuster ValueAdjustmentModule
        {
            get { return _ValueAdjustmentModule; }
            set { _ValueAdjustmentModule = value; }
        }

        public IRepaymentsValueAssigner ValueAssignmentModule
        {
            get { return _ValueAssignmentModule; }
            set { _ValueAssignmentModule = value; }
        }

        public IRepaymentsScheduleCalculationMethod AdditionalInterestScheduleCalculationModule
        {
            get { return _AdditionalInterestScheduleCalculationModule; }
            set { _AdditionalInterestScheduleCalculationModule = value; }
        }

        public IRepaymentsScheduleCalculationMethod CallScheduleCalculationModule
        {
            get { return _CallScheduleCalculationModule; }
            set { _CallScheduleCalculationModule = value; }
        }

        public IRepaymentsScheduleCalculationMethod AmortizationCalculationModule
        {
            get { return _AmortizationCalculationModule; }
            set { _AmortizationCalculationModule = value; }
        }

        public IRepaymentsScheduleCalculationMethod ExpenseScheduleCalculationModule
        {
            get { return _ExpenseScheduleCalculationModule; }
            set { _ExpenseScheduleCalculationModule = value; }
        }

        public IRepaymentsCalculationMethod CallDefeasementCalculationModule
        {
            get { return _CallDefeasementCalculationModule; }
            set { _CallDefeasementCalculationModule = value; }
        }

        /// <summary>
        /// The setter swaps the lookup table only; day count names already replaced in classes and
        /// bonds stay replaced.
        /// </summary>
        public Dictionary<string, IRepaymentsDayCountMethod> DayCountMethods
        {
            get { return _DayCountMethods; }
            set { _DayCountMethods = value; }
        }

        public Dictionary<PluginArchitecture.CallPremiumComputationMethod, IRepaymentsCalculationMethod> CallPremiumComputationMethods
        {
            get { return _CallPremiumComputationMethods; }
            set { _CallPremiumComputationMethods = value; }
        }

        public Dictionary<InterestPaymentOption, IRepaymentsScheduleCalculationMethod> InterestPaymentMethods
        {
            get { return _InterestPaymentMethods; }
            set { _InterestPaymentMethods = value; }
        }
        public List<IExpenseObject> AllExpenses
        {
            get { return _Expenses; }
            set { _Expenses = value; }
        }

        public List<IDebtObject> AllBondsList
        {
            get { return _Bonds; }
            set { _Bonds = value; }
        }

        /// <summary>
        /// Implemented explicitly, so these offsets are reachable only through an
        /// IRepaymentRuntimeContext reference.
        /// </summary>
        Dictionary<int, decimal> IRepaymentRuntimeContext.FederalDebtServiceOffsets
        {
            get {return _FederalDebtServiceOffsets;}
            set { _FederalDebtServiceOffsets = value; }
        }

        Dictionary<int, decimal> IRepaymentRuntimeContext.NonFederalDebtServiceOffsets
        {
            get { return _NonFederalDebtServiceOffsets; }
            set { _NonFederalDebtServiceOffsets = value; }
        }

        public IRepaymentStatus RuntimeStatus
        {
            get { return _RuntimeStatus; }
            set { _RuntimeStatus = value; }
        }

        /// <summary>
        /// Starts at 4, as set by the constructor.
        /// </summary>
        public int RoundingDecimals
        {
            get { return _RoundingDecimals; }
            set { _RoundingDecimals = value; }
        }        
        #endregion 

    }
}
