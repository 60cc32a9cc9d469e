/*
 * Runs a year-by-year debt repayment model as a plugin. Execute runs the work on a worker thread
 * and waits for it. The work first passes every bond collection in the study through optional
 * filter, value assignment, value adjustment and limit modules, and builds the non-bond expense
 * schedule. Then, for each study year the time iteration module hands out, it loads bonds, totals
 * yearly debt service, and repeatedly adjusts the current year's revenue and calls one bond at a
 * time until no year shows a large enough shortfall. It then stores a per-year results table in
 * the context. The fields carry state between these steps, so Initialize must run before Execute
 * and the private methods depend on the order PerformDiagonalProcessing calls them in.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;
using System.Threading;

namespace RepaymentPlugins
{
    /// <summary>
    /// The attributes tag the plugin as an algorithm for the repayment model, matching what the
    /// Context and Operation properties return. Deriving from MarshalByRefObject lets a host in
    /// another application domain call it through a remoting proxy.
    /// </summary>
    [Serializable]
    [PluginOperation(PluginOperation.Algorithm)]
    [PluginContext(PluginContext.Repayment_Model)]
    public sealed class Diagonal_Bricklayer : MarshalByRefObject, IRepaymentsAlgorithm
    {
        /// <summary>
        /// Set by Initialize and possibly replaced by the object LimitProcessingModule.PreProcess
        /// returns. Every step reads it, and Execute hands it back as the result.
        /// </summary>
        private IRepaymentRuntimeContext _Context;
        /// <summary>
        /// Taken from the context's RuntimeStatus at Initialize. UpdateStatus writes progress
        /// values into it by string key.
        /// </summary>
        private IRepaymentStatus _Status;
        /// <summary>
        /// True only between Initialize and the next ResetModel.
        /// </summary>
        private Boolean _Initialized;
        /// <summary>
        /// Set true by ResetModel and false by StopExecution. Both the study-year loop and the
        /// solution loop test it before each pass, so a stop takes effect between iterations rather
        /// than in the middle of one.
        /// </summary>
        private Boolean _ContinueExecution;
        /// <summary>
        /// Worker thread created anew on each Execute. Execute joins it at once.
        /// </summary>
        private Thread runner;

        /// <summary>
        /// Date-keyed sum of the payment and expense schedules of Indirect bonds, plus non-bond
        /// expenses. It is emptied and rebuilt on every CalculateTotalYearlyDebtService and only
        /// feeds the floating interest income calculation.
        /// </summary>
        private Dictionary<DateTime, decimal> EstRev = new Dictionary<DateTime, decimal>();
        /// <summary>
        /// Date-keyed sum of the additional interest expense of Direct bonds whose legacy type is
        /// Treasury. It is rebuilt with EstRev and subtracted in the float income formula.
        /// </summary>
        private Dictionary<DateTime, decimal> TreasuryAdditionalInterestExpenseSchedule = new Dictionary<DateTime, decimal>();

        // Temporal variables
        private int StudyYear;
        /// <summary>
        /// Fiscal year matching StudyYear, computed as StartFiscalYear + StudyYear − 1. For
        /// example, start 2020 and study year 3 give 2022.
        /// </summary>
        private int StudyFiscalYear;
        /// <summary>
        /// Fiscal year chosen by SelectEarliestSurplus for the next call. If no qualifying year is
        /// found it keeps its previous value, including one from an earlier study year.
        /// </summary>
        private int ActionYear;
        /// <summary>
        /// Revenue minus debt service in ActionYear at the time it was selected. CallOneBond uses
        /// it as the starting cap on the call amount.
        /// </summary>
        private decimal ActionYearSurplus;
        /// <summary>
        /// First fiscal year whose shortfall exceeds the full volatility band, set by
        /// SelectEarliestShortfall. It bounds the surplus search and the revenue adjustment range.
        /// </summary>
        private int EarliestShortfallYear;
        /// <summary>
        /// Absolute size of that shortfall. PerformRevenueAdjustment spreads 30% of it over the
        /// years up to the shortfall when raising revenue.
        /// </summary>
        private decimal EarliestShortfallAmount;
        /// <summary>
        /// True only during the first iteration of CalculateStudySolution for a study year. On that
        /// pass PerformRevenueAdjustment never raises revenue.
        /// </summary>
        private Boolean FirstPassInStudy;
        /// <summary>
        /// Whether the last CallOneBond placed a call. PerformSkipListAdjustment reads it to decide
        /// between counting a success and skipping ActionYear.
        /// </summary>
        private bool BondCalled;
        /// <summary>
        /// Number of successful calls since the skip list was last cleared. The success that finds
        /// it already at 3 clears the list and resets it to 0.
        /// </summary>
        private int CallCounter;
        /// <summary>
        /// Current study year revenue times the study volatility, rounded. SolutionIsAchieved and
        /// PerformRevenueAdjustment treat shortfalls up to half of it as acceptable.
        /// </summary>
        private decimal AllowedVolatility;
        /// <summary>
        /// Rate for the current study year, read from the context's FloatRates at the top of each
        /// year. It is used in the float income formula.
        /// </summary>
        private decimal FloatRate;

        /// <summary>
        /// Maps a fiscal year to how many iterations failed to call any bond with that year as
        /// ActionYear. Listed years are ignored by SelectEarliestSurplus,
        /// FindHighestSurplusYearInRange and SolutionIsAchieved. The list is cleared only on a
        /// call-counter rollover or by ResetModel.
        /// </summary>
        private Dictionary<int, int> FiscalYearSkipList;

        // Core components
        private List<IDebtObject> PersistentBondList;
        /// <summary>
        /// Bonds eligible for a call in ActionYear, in ranked order. PerformCallableBondRanking
        /// rebuilds the list each solution iteration.
        /// </summary>
        private List<IDebtObject> CallableBondsList;
        /// <summary>
        /// Highest study year whose projected bonds are already in PersistentBondList. Zero means
        /// the historical bonds have not been loaded yet.
        /// </summary>
        private int StudyYearLoaded;

        private Dictionary<int, decimal> YearlyAvailableCallablePrincipal;
        /// <summary>
        /// Fiscal year mapped to total yearly outflow: bond payments and expenses, non-bond
        /// expenses, both debt service offsets and float income. It is replaced wholesale by
        /// CalculateTotalYearlyDebtService.
        /// </summary>
        private Dictionary<int, decimal> ModelYearTotalDebtServiceAmounts;
        /// <summary>
        /// Fiscal year mapped to estimated revenue. Comparisons use only the StudyFiscalYear entry,
        /// applied as a flat revenue against every later year's debt service. The entry is carried
        /// forward from one study year to the next.
        /// </summary>
        private Dictionary<int, decimal> ModelYearRevenueList;
        /// <summary>
        /// Fiscal year mapped to floating interest income, stored as a negative amount so that
        /// adding it to debt service lowers the total.
        /// </summary>
        private Dictionary<int, decimal> FloatIncomeSchedule;
        /// <summary>
        /// Date-keyed sum of all non-bond expense payment schedules. It is built once per Execute,
        /// before the year loop.
        /// </summary>
        private Dictionary<DateTime, decimal> NonBondRelatedExpenseSchedule;

        // Initialization/Clear Methods

        public Diagonal_Bricklayer()
        {
            // Resetting here makes every collection non-null before Initialize. Because _Context
            // is still null, no bond list is cleared.
            ResetModel();
        }

        /// <summary>
        /// Returns all model state to its starting values so the same instance can run another
        /// study. The old context's AllBondsList is emptied only when a context was set by an
        /// earlier Initialize.
        /// </summary>
        private void ResetModel()
        {
            _Initialized = false;
            
            StudyYear = 0;
            StudyYearLoaded = 0;
            StudyFiscalYear = 0;
            ActionYear = 0;
            ActionYearSurplus = 0;
            EarliestShortfallYear = 0;
            EarliestShortfallAmount = 0;
            _ContinueExecution = true;
            FirstPassInStudy = true;
            BondCalled = false;
            CallCounter = 0;
            AllowedVolatility = 0.0m;
            // Years skipped in a previous run must not hide surplus years in the next one.
            FiscalYearSkipList = new Dictionary<int, int>();

            if (_Context != null)
            {
                // This runs before Initialize assigns the new context, so on re-initialization it
                // clears the bond list of the previous context.
                _Context.AllBondsList.Clear();
            }
            CallableBondsList = new List<IDebtObject>();
            YearlyAvailableCallablePrincipal = new Dictionary<int, decimal>();
            PersistentBondList = new List<IDebtObject>();
            ModelYearRevenueList = new Dictionary<int, decimal>();
            FloatIncomeSchedule = new Dictionary<int, decimal>();
            NonBondRelatedExpenseSchedule = new Dictionary<DateTime, decimal>();
        }

        /// <summary>
        /// Must be called before Execute. The status object is taken from the supplied context, so
        /// it stays bound to that context even if limit preprocessing later swaps _Context.
        /// </summary>
        public void Initialize(IRepaymentRuntimeContext context)
        {
            ResetModel();
            _Context = context;
            _Status = _Context.RuntimeStatus;
            _Initialized = true;
        }

        public bool Initialized
        {
            get
            {
                return _Initialized;
            }
        }

        // Service Methods

        /// <summary>
        /// Perform calculations like revenue estimation, 
        /// total bond value estimation for yearly, to know if
        /// there is a shortfall/surplus by get to that year.
        /// Also, it calculate the appropriated amount to call
        /// for every year available taking into account the
        /// remaining possible call principal, in that also
        /// calculate the call amount and process with underlying
        /// plugins.
        /// </summary>
        public IRepaymentRuntimeContext Execute()
        {
            // Join blocks the caller until PerformModel returns, so Execute behaves synchronously.
            // Only StopExecution called from another thread can end the work early.
            runner = new Thread(PerformModel);
            runner.Start();
            runner.Join();
            // The returned context is the one limit preprocessing produced, if that module ran,
            // and not necessarily the one passed to Initialize.
            return _Context;
        }

        private void PerformModel()
        {
            // The global steps must finish first because diagonal processing loads bonds from the
            // collections they rewrite and sums the expense schedule they build.
            PerformGlobalContext();
            PerformDiagonalProcessing();
        }

        private void PerformGlobalContext()
        {
            // Filtering runs first so the value modules and limit preprocessing see only the bonds
            // that passed the filter. Limit preprocessing then sees the assigned and adjusted
            // values.
            PerformBondFiltering();
            PerformBondValueAssignments();
            PerformBondValueAdjustments();
            PerformLimitProcessing();
            CalculateGlobalExpenseSchedule();
        }

        private void CalculateGlobalExpenseSchedule()
        {
            NonBondRelatedExpenseSchedule.Clear();
            // When the expense module is not initialized the schedule stays empty, and non-bond
            // expenses add nothing to debt service or results.
            if (_Context.ExpenseScheduleCalculationModule.Initialized)
            {
                foreach (IExpenseObject expense in _Context.AllExpenses)
                {
                    // The module recalculates each expense's PaymentSchedule before it is added,
                    // so the sum reflects the current study parameters.
                    _Context.ExpenseScheduleCalculationModule.CalculateOn(expense);
                    NonBondRelatedExpenseSchedule = Utils.SumSchedules(
                        NonBondRelatedExpenseSchedule,
                        expense.PaymentSchedule
                    );
                }
            }
        }

        private void PerformBondFiltering()
        {
            // Each collection is replaced by the module's output. A missing or uninitialized
            // module leaves every collection untouched.
            if (_Context.BondFilterModule != null && 
                _Context.BondFilterModule.Initialized)
            {
                _Context.StudyContext.FederalHistoricalBonds =
                    _Context.BondFilterModule.Execute(_Context.StudyContext.FederalHistoricalBonds);

                _Context.StudyContext.NonFederalHistoricalBonds =
                    _Context.BondFilterModule.Execute(_Context.StudyContext.NonFederalHistoricalBonds);

                // Keys are copied into a separate list before the loop so that dictionary entries
                // can be overwritten while iterating. On .NET Framework, which the remoting
                // members here rely on, writing to a dictionary while enumerating its Keys throws
                // InvalidOperationException.
                List<int> keyList = new List<int>();
                keyList.AddRange(_Context.StudyContext.FederalProjectedBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.FederalProjectedBonds[year] =
                        _Context.BondFilterModule.Execute(_Context.StudyContext.FederalProjectedBonds[year]);
                }

                keyList.Clear();
                keyList.AddRange(_Context.StudyContext.NonFederalProjectedBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.NonFederalProjectedBonds[year] =
                        _Context.BondFilterModule.Execute(_Context.StudyContext.NonFederalProjectedBonds[year]);
                }

                keyList.Clear();
                keyList.AddRange(_Context.StudyContext.ReplacementBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.ReplacementBonds[year] =
                        _Context.BondFilterModule.Execute(_Context.StudyContext.ReplacementBonds[year]);
                }
            }
        }

        private void PerformBondValueAssignments()
        {
            // Same traversal as filtering: historical lists, then the projected lists keyed by
            // fiscal year, then replacement bonds keyed by study year.
            if (_Context.ValueAssignmentModule != null && 
                _Context.ValueAssignmentModule.Initialized)
            {
                _Context.StudyContext.FederalHistoricalBonds =
                    _Context.ValueAssignmentModule.Execute(_Context.StudyContext.FederalHistoricalBonds);

                _Context.StudyContext.NonFederalHistoricalBonds =
                    _Context.ValueAssignmentModule.Execute(_Context.StudyContext.NonFederalHistoricalBonds);

                List<int> keyList = new List<int>();
                keyList.AddRange(_Context.StudyContext.FederalProjectedBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.FederalProjectedBonds[year] =
                        _Context.ValueAssignmentModule.Execute(_Context.StudyContext.FederalProjectedBonds[year]);
                }

                keyList.Clear();
                keyList.AddRange(_Context.StudyContext.NonFederalProjectedBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.NonFederalProjectedBonds[year] =
                        _Context.ValueAssignmentModule.Execute(_Context.StudyContext.NonFederalProjectedBonds[year]);
                }

                keyList.Clear();
                keyList.AddRange(_Context.StudyContext.ReplacementBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.ReplacementBonds[year] =
                        _Context.ValueAssignmentModule.Execute(_Context.StudyContext.ReplacementBonds[year]);
                }
            }
        }

        private void PerformBondValueAdjustments()
        {
            // Adjustments run after assignments, so they operate on the values the assignment
            // module just set.
            if (_Context.ValueAdjustmentModule != null &&
                _Context.ValueAdjustmentModule.Initialized)
            {
                _Context.StudyContext.FederalHistoricalBonds =
                    _Context.ValueAdjustmentModule.Execute(_Context.StudyContext.FederalHistoricalBonds);

                _Context.StudyContext.NonFederalHistoricalBonds =
                    _Context.ValueAdjustmentModule.Execute(_Context.StudyContext.NonFederalHistoricalBonds);

                List<int> keyList = new List<int>();
                keyList.AddRange(_Context.StudyContext.FederalProjectedBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.FederalProjectedBonds[year] =
                        _Context.ValueAdjustmentModule.Execute(_Context.StudyContext.FederalProjectedBonds[year]);
                }

                keyList.Clear();
                keyList.AddRange(_Context.StudyContext.NonFederalProjectedBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.NonFederalProjectedBonds[year] =
                        _Context.ValueAdjustmentModule.Execute(_Context.StudyContext.NonFederalProjectedBonds[year]);
                }

                keyList.Clear();
                keyList.AddRange(_Context.StudyContext.ReplacementBonds.Keys);
                foreach (int year in keyList)
                {
                    _Context.StudyContext.ReplacementBonds[year] =
                        _Context.ValueAdjustmentModule.Execute(_Context.StudyContext.ReplacementBonds[year]);
                }
            }
        }

        private void PerformLimitProcessing()
        {
            if (_Context.LimitProcessingModule != null && 
                _Context.LimitProcessingModule.Initialized)
            {
                // PreProcess may return a different context object. All later steps, and Execute's
                // return value, use whatever it returns.
                _Context = _Context.LimitProcessingModule.PreProcess(_Context);
            }
        }

        private void PerformDiagonalProcessing()
        {
            // The first year iteration is started by the implementation of the
            // ITimeIterationModule; it provides us with the first study year
            // value (in reality it could be any index value as controlled by the
            // implementation).

            StudyYear = _Context.TimeIterationModule.SetToFirst();
            // The fiscal year is derived from the index SetToFirst returned, so a module starting
            // at index 1 gives StartFiscalYear.
            StudyFiscalYear = _Context.StudyContext.StudyParams.StartFiscalYear + (StudyYear - 1);
            // Revenue for the first study year starts at zero. PerformRevenueAdjustment raises it
            // on later passes of the solution loop.
            ModelYearRevenueList[StudyFiscalYear] = 0.0m;

            UpdateStatus();

            // The loop ends when the iteration module returns 0 or an index outside
            // 1..NumberOfStudyYears, or when a stop has been requested.
            while (StudyYear > 0 && StudyYear <= _Context.StudyContext.StudyParams.NumberOfStudyYears && _ContinueExecution)
            {
                FloatRate = _Context.FloatRates[StudyYear];
                // Offsets are initialized for the year before debt service is totalled, because
                // CalculateTotalYearlyDebtService adds both offset schedules.
                _Context.InitializeDebtServiceOffsets(StudyYear);
                // Order matters: load bonds, total debt service, solve, store results, then clear
                // later-dated model calls. The stored table therefore includes the calls found for
                // this year before they are cleared.
                LoadBonds();
                CalculateTotalYearlyDebtService();
                UpdateStatus();
                CalculateStudySolution();
                StoreResults();
                ClearPostStudyYearCalls();

                // Save The Estimated Revenue before redefine the model year
                decimal revenue = ModelYearRevenueList[StudyFiscalYear];
                // get next year in the range, or stop if 0 (in the case of the Diagonal Bricklayer)
                StudyYear = _Context.TimeIterationModule.Next();
                // The revenue reached for the finished year becomes the starting revenue of the
                // next one. For example, if 2020 ended at 150, 2021 starts its solution at 150
                // instead of 0. When Next returns 0, StudyFiscalYear becomes StartFiscalYear − 1,
                // and an entry is written there just before the loop exits.
                StudyFiscalYear = _Context.StudyContext.StudyParams.StartFiscalYear + (StudyYear - 1);
                // restore the Estimated Revenue for new Model Year
                ModelYearRevenueList[StudyFiscalYear] = revenue;
            }
        }

        /// <summary>
        /// Publishes current progress to the status object. The revenue and debt service maps are
        /// stored under their keys alongside the action and shortfall figures, so observers can
        /// follow each solution iteration.
        /// </summary>
        private void UpdateStatus()
        {
            ((IStatusMessage)_Status)["ProcessMessage"] = "Running the Model";
            ((IStatusState)_Status)["StartModelYear"] = _Context.StudyContext.StudyParams.StartFiscalYear;
            ((IStatusState)_Status)["EndModelYear"] = _Context.StudyContext.StudyParams.EndFiscalYear;
            ((IStatusState)_Status)["CurrentStudyYear"] = StudyYear;
            ((IStatusState)_Status)["CurrentStudyFiscalYear"] = StudyFiscalYear;
            ((IStatusState)_Status)["MaxStudyYears"] = _Context.StudyContext.StudyParams.NumberOfStudyYears;
            ((IStatusState)_Status)["CurrentRevenueList"] = ModelYearRevenueList;
            ((IStatusState)_Status)["CurrentDebtServiceList"] = ModelYearTotalDebtServiceAmounts;
            ((IStatusState)_Status)["ActionYear"] = ActionYear;
            ((IStatusState)_Status)["ActionSurplus"] = ActionYearSurplus;
            ((IStatusState)_Status)["ShortfallYear"] = EarliestShortfallYear;
            ((IStatusState)_Status)["ShortfallAmount"] = EarliestShortfallAmount;
        }

        /// <summary>
        /// This method is used to send a message to all bonds in the model to tell them
        /// to clear all model call events that have a real call date after the current
        /// study year iteration.
        /// </summary>
        private void ClearPostStudyYearCalls()
        {
            // The cutoff is the start of the current study fiscal year under the study's fiscal
            // year model. Only persistent bonds get the message; replacement bonds are reloaded
            // per study year anyway.
            DateTime rebasedYearStart = Utils.MapYearToModelDateTime(StudyFiscalYear, _Context.StudyContext.StudyParams.FiscalYearModel);
            foreach (IDebtObject debt in PersistentBondList)
            {
                debt.ClearModelCallsAfter(rebasedYearStart);
            }
        }

        /// <summary>
        /// <para>
        /// The method to load bonds from the three types of Bond objects defined by the model:
        /// </para>
        /// <para>
        /// 1) Bonds that are reflected from the study data as historical.
        /// </para>
        /// <para>
        /// 2) Bonds that are reflected from the study data as projected.
        /// </para>
        /// <para>
        /// 3) Bond that are defined by the plugins or other function during the model processing.
        /// These bonds might be entirely constructed in code as opposed to the first two bond types.
        /// </para>
        /// <para>
        /// Type 3 bonds have not been implemented to this point, so no logic is in place to use them.
        /// </para>
        /// <para>
        /// There is a class cache for each year loaded (for types 1 and 2) so that a particular year
        /// does not get loaded twice.
        /// </para>
        /// <para>
        /// All listed bonds are loaded into a tracking collection that will remain in memory for the
        /// life of the model; this is for use in reporting and other post-processing exercises.
        /// </para>
        /// <para>
        /// All loaded bonds are placed in the AllBonds collection for immediate processing.
        /// </para>
        /// </summary>
        private void LoadBonds()
        {
            // load all the static bonds from the previous years in the persistent bond list
            if (StudyYearLoaded == 0)
            {
                // Historical bonds are added once, on the first load. Bonds whose merged current
                // principal is zero are left out of the persistent list.
                foreach (IDebtObject bond in _Context.StudyContext.FederalHistoricalBonds)
                {
                    if ((decimal)bond.MergedPropertyValue(DebtPropertyName.CurrentPrincipal) != 0)
                        PersistentBondList.Add(bond);
                }
                foreach (IDebtObject bond in _Context.StudyContext.NonFederalHistoricalBonds)
                {
                    if ((decimal)bond.MergedPropertyValue(DebtPropertyName.CurrentPrincipal) != 0)
                        PersistentBondList.Add(bond);
                }
            }

            // Loads projected bonds for every study year since the last load. For example, with
            // StudyYearLoaded 2 and StudyYear 4, it adds the fiscal years StartFiscalYear+2 and
            // StartFiscalYear+3. If StudyYear does not exceed StudyYearLoaded, nothing is added.
            for (int year = StudyYearLoaded + 1; year <= StudyYear; year++)
            {
                // Projected bonds are keyed by fiscal year, as StudyFiscalYear is derived from StudyYear.
                int fiscalYear = _Context.StudyContext.StudyParams.StartFiscalYear + (year - 1);
                if (_Context.StudyContext.FederalProjectedBonds.ContainsKey(fiscalYear))
                {
                    foreach (IDebtObject bond in _Context.StudyContext.FederalProjectedBonds[fiscalYear])
                    {
                        if ((decimal)bond.MergedPropertyValue(DebtPropertyName.CurrentPrincipal) != 0)
                            PersistentBondList.Add(bond);
                    }
                }

                if (_Context.StudyContext.NonFederalProjectedBonds.ContainsKey(fiscalYear))
                {
                    foreach (IDebtObject bond in _Context.StudyContext.NonFederalProjectedBonds[fiscalYear])
                    {
                        if ((decimal)bond.MergedPropertyValue(DebtPropertyName.CurrentPrincipal) != 0)
                            PersistentBondList.Add(bond);
                    }
                }
            }

            // The working list is rebuilt from the persistent list each study year. Replacement
            // bonds from earlier years therefore drop out, and call filtering from the previous
            // year is undone.
            _Context.AllBondsList.Clear();
            _Context.AllBondsList.AddRange(PersistentBondList);

            // load any replacement bonds for this study year, but do not put them in the persistent bond list
            if (_Context.StudyContext.ReplacementBonds.ContainsKey(StudyYear))
            {
                // Replacement bonds are looked up by study year index, unlike projected bonds,
                // which are keyed by fiscal year.
                foreach (IDebtObject bond in _Context.StudyContext.ReplacementBonds[StudyYear])
                {
                    if ((decimal)bond.MergedPropertyValue(DebtPropertyName.CurrentPrincipal) != 0)
                        _Context.AllBondsList.Add(bond);
                }
            }

            // Recording the loaded year prevents the same projected bonds from being added to
            // PersistentBondList twice.
            StudyYearLoaded = StudyYear;
        }

        private void PerformCallFiltering()
        {
            // The filtered list replaces AllBondsList. Bonds it removes stay out of totals,
            // ranking and results until the next LoadBonds.
            if (_Context.CallFilterModule.Initialized)
                _Context.AllBondsList = _Context.CallFilterModule.Execute(_Context.AllBondsList, ActionYear);
        }

        /// <summary>
        /// Recomputes debt service per fiscal year. It first resets EstRev, the Treasury interest
        /// schedule and the remaining hardwired amounts, then recalculates any bond flagged as
        /// needing it and sums every bond's schedules. Finally it adds non-bond expenses, offsets
        /// and float income. It runs once per study year and again after every call attempt.
        /// </summary>
        private void CalculateTotalYearlyDebtService()
        {
            EstRev.Clear();
            TreasuryAdditionalInterestExpenseSchedule.Clear();

            // Clear the remaining hardwired amounts...
            _Context.RemainingHardwiredAmortizationAmounts.Clear();

            // ...and then restore with preset amounts
            foreach (int year in _Context.HardwiredAmortizationAmounts.Keys)
            {
                // Remaining hardwired amounts start from the preset per-year totals and are
                // reduced below as bonds are recalculated.
                _Context.RemainingHardwiredAmortizationAmounts[year] = _Context.HardwiredAmortizationAmounts[year];
            }

            // Here we clear the schedules for the bonds and recalculate;
            // this allows any changes in ModelCall, UserDefinedCall, and
            // Amortization (hardwired) to be processed.
            Dictionary<DateTime, decimal> retVal = new Dictionary<DateTime, decimal>();
            // Without any preset hardwired amounts, the per-bond limit reduction below is skipped.
            bool hardwiredExists = (_Context.RemainingHardwiredAmortizationAmounts.Count > 0);
            foreach (IDebtObject bond in _Context.AllBondsList)
            {
                if (bond.RequiresProcessing)
                {
                    // The schedules are cleared first, then call schedules, amortization and
                    // interest are computed in that order by the context's modules.
                    bond.PaymentSchedule.Clear();
                    bond.ExpenseSchedule.Clear();
                    _Context.CallScheduleCalculationModule.CalculateOn(bond);
                    _Context.AmortizationCalculationModule.CalculateOn(bond);
                    InterestPaymentOption interestPaymentMethod = (InterestPaymentOption)bond.MergedPropertyValue(DebtPropertyName.InterestPayOption);
                    // Interest is calculated only when the bond has an interest option other than
                    // None and a plugin is registered for that option. Otherwise the bond gets no
                    // interest schedule from this step.
                    if (interestPaymentMethod != InterestPaymentOption.None && _Context.InterestPaymentMethods.ContainsKey(interestPaymentMethod))
                    {
                        IRepaymentsScheduleCalculationMethod interestPaymentPlugin = _Context.InterestPaymentMethods[interestPaymentMethod];
                        interestPaymentPlugin.CalculateOn(bond);
                    }
                    if (hardwiredExists)
                    {
                        CalculateAllRemainingLimits(bond);
                    }
                    // Clearing the flag lets later passes reuse this bond's schedules until
                    // something marks it again.
                    bond.RequiresProcessing = false;
                }
                // Every bond in the list contributes here, whether or not it was recalculated.
                // TotalBondValues also feeds EstRev and the Treasury interest schedule as a side
                // effect.
                retVal = Utils.SumSchedules(retVal, TotalBondValues(bond));
            }
            // Float income must run after the loop because it needs the completed EstRev and
            // Treasury interest schedules.
            CalculateFloatingInterestIncomeSchedule();
            // Worked example for one fiscal year: bond totals 100, non-bond expenses 20, federal
            // offset −5, non-federal offset 0, float income −3 give a total debt service of 112.
            ModelYearTotalDebtServiceAmounts = Utils.MapToFiscalYear(retVal, _Context.StudyContext.StudyParams.FiscalYearModel);
            ModelYearTotalDebtServiceAmounts = Utils.SumSchedules(ModelYearTotalDebtServiceAmounts, 
                Utils.MapToFiscalYear(NonBondRelatedExpenseSchedule, _Context.StudyContext.StudyParams.FiscalYearModel));
            ModelYearTotalDebtServiceAmounts = Utils.SumSchedules(ModelYearTotalDebtServiceAmounts,
                _Context.FederalDebtServiceOffsets);
            ModelYearTotalDebtServiceAmounts = Utils.SumSchedules(ModelYearTotalDebtServiceAmounts,
                _Context.NonFederalDebtServiceOffsets);
            ModelYearTotalDebtServiceAmounts = Utils.SumSchedules(ModelYearTotalDebtServiceAmounts,
                FloatIncomeSchedule);
        }

        /// <summary>
        /// Returns one bond's payment plus expense schedule by date; a null bond yields an empty
        /// schedule. Indirect bonds also add both schedules to EstRev. Direct bonds add their
        /// additional interest to the Treasury schedule only when their legacy type is Treasury.
        /// </summary>
        private Dictionary<DateTime, decimal> TotalBondValues(IDebtObject bond)
        {
            Dictionary<DateTime, decimal> retVal = new Dictionary<DateTime, decimal>();
            if (bond != null)
            {
                retVal = Utils.SumSchedules(retVal, bond.PaymentSchedule);
                retVal = Utils.SumSchedules(retVal, bond.ExpenseSchedule);

                if ((BondClassification)bond.MergedPropertyValue(DebtPropertyName.BondClassification) == BondClassification.Indirect)
                {
                    EstRev = Utils.SumSchedules(EstRev, bond.PaymentSchedule);
                    EstRev = Utils.SumSchedules(EstRev, bond.ExpenseSchedule);
                }
                else // Direct Bonds: update Additional Interest (for Estimated Rev)
                {
                    if ((LegacyBondType)bond.MergedPropertyValue(DebtPropertyName.LegacyBondType) == LegacyBondType.Treasury)
                    {
                        TreasuryAdditionalInterestExpenseSchedule = Utils.SumSchedules(
                            TreasuryAdditionalInterestExpenseSchedule,
                            bond.AdditionalInterestExpenseSchedule);
                    }
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// Reduces the remaining hardwired amounts by this bond's amortization and call amounts,
        /// but only for dates where the bond counts as Appropriation or Treasury. A reduction
        /// happens only while the year's remainder is positive, so the last one can overshoot. For
        /// example, remaining 50 and an amortization of 80 leave −30, and later amounts for that
        /// year are skipped.
        /// </summary>
        private void CalculateAllRemainingLimits(IDebtObject bond)
        {
            // Get all the debt objects that reduce the remaining principal amount
            // from the amortization schedule
            foreach (DateTime theDate in bond.AmortizationSchedule.Keys)
            {
                if (CountInHardwiredTotals(theDate, bond))
                {
                    int year = Utils.MapDateTimeToModelYear(theDate, _Context.StudyContext.StudyParams.FiscalYearModel);
                    if (_Context.RemainingHardwiredAmortizationAmounts.ContainsKey(year) 
                        && _Context.RemainingHardwiredAmortizationAmounts[year] > 0 
                        && bond.AmortizationSchedule[theDate] > 0)
                    {
                        _Context.RemainingHardwiredAmortizationAmounts[year] -= bond.AmortizationSchedule[theDate];
                    }
                }
            }

            // Get all the debt objects that reduce the remaining principal amount
            // from the model, user, or minimum call schedule
            Dictionary<DateTime, decimal> callSchedules = new Dictionary<DateTime, decimal>();
            // User-defined, model and minimum call schedules are added date by date into one
            // schedule, so a date present in several schedules counts their sum.
            callSchedules = Utils.SumSchedules(callSchedules, bond.UserDefinedCallSchedule);
            callSchedules = Utils.SumSchedules(callSchedules, bond.ModelCallSchedule);
            callSchedules = Utils.SumSchedules(callSchedules, bond.MinimumCallSchedule);

            foreach (DateTime theDate in callSchedules.Keys)
            {
                if (CountInHardwiredTotals(theDate, bond))
                {
                    int year = Utils.MapDateTimeToModelYear(theDate, _Context.StudyContext.StudyParams.FiscalYearModel);
                    // Calls reduce the remainder only on dates where the bond still has positive
                    // remaining principal.
                    if (_Context.RemainingHardwiredAmortizationAmounts.ContainsKey(year)
                        && _Context.RemainingHardwiredAmortizationAmounts[year] > 0
                        && callSchedules[theDate] > 0
                        && bond.RemainingPrincipalSchedule[theDate] > 0)
                    { 
                        _Context.RemainingHardwiredAmortizationAmounts[year] -= callSchedules[theDate];
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds FloatIncomeSchedule for each fiscal year after StartFiscalYear that appears in
        /// EstRev. Each amount is the negative of half of (revenue − EstRev − Treasury additional
        /// interest) times FloatRate, rounded. For example, revenue 1000, EstRev 400, interest 100
        /// and rate 0.05 give −(500 / 2 × 0.05) = −12.5.
        /// </summary>
        private void CalculateFloatingInterestIncomeSchedule()
        {
            FloatIncomeSchedule.Clear();

            // Non-bond expenses are folded into EstRev here. This is why EstRev is cleared at the
            // start of each CalculateTotalYearlyDebtService.
            EstRev = Utils.SumSchedules(EstRev, NonBondRelatedExpenseSchedule);

            Dictionary<int, decimal> addlInterests = Utils.MapToFiscalYear(
                TreasuryAdditionalInterestExpenseSchedule,
                _Context.StudyContext.StudyParams.FiscalYearModel);

            Dictionary<int, decimal> estRevs = Utils.MapToFiscalYear(
                EstRev,
                _Context.StudyContext.StudyParams.FiscalYearModel);

            decimal revenue = 0.0m;

            List<int> processableYears = new List<int>();
            processableYears.AddRange(estRevs.Keys);
            // Years are processed in ascending order because revenue carries over. A year without
            // its own revenue entry reuses the last revenue seen, or 0 before any.
            processableYears.Sort();

            foreach (int year in processableYears)
            {
                // The start fiscal year never gets a float income entry.
                if (year > _Context.StudyContext.StudyParams.StartFiscalYear)
                {
                    FloatIncomeSchedule[year] = 0;
                    if (estRevs.ContainsKey(year))
                    {
                        decimal valChange = estRevs[year];
                        if (ModelYearRevenueList.ContainsKey(year))
                        {
                            revenue = ModelYearRevenueList[year];
                        }

                        decimal intRev = revenue - valChange;

                        decimal addlInterest = 0;
                        if (addlInterests.ContainsKey(year))
                        {
                            addlInterest = addlInterests[year];
                        }
                        decimal floatIncAmt = -1 * Math.Round((intRev - addlInterest) / 2 * FloatRate, _Context.RoundingDecimals);
                        FloatIncomeSchedule[year] = floatIncAmt;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the solution loop for one study year. Each iteration selects the shortfall and
        /// surplus years, adjusts revenue, filters and ranks callable bonds, tries one call and
        /// recomputes debt service. The first check uses whatever AllowedVolatility the previous
        /// study year left, which is 0 after a reset, so any shortfall at all starts the loop.
        /// </summary>
        private void CalculateStudySolution()
        {
            FirstPassInStudy = true;
            while (_ContinueExecution && !SolutionIsAchieved())
            {
                BondCalled = false;
                // The shortfall is found first because the surplus search only scans years before
                // EarliestShortfallYear. When neither search finds a year, the previous values
                // remain in place.
                SelectEarliestShortfall();
                SelectEarliestSurplus();

                PerformRevenueAdjustment();

                PerformCallFiltering();

                PerformCallableBondRanking();

                BondCalled = CallOneBond();

                // Recalculate the model results on each iteration
                CalculateTotalYearlyDebtService();
                // Skip-list bookkeeping must follow the call attempt, since it depends on
                // BondCalled and the ActionYear just used.
                PerformSkipListAdjustment();
                UpdateStatus();

                FirstPassInStudy = false;
            }
        }

        /// <summary>
        /// On a successful call, CallCounter counts up, and the success that finds it at 3 clears
        /// the skip list and resets it. Successes are counted in total, not consecutively. On a
        /// failed attempt, ActionYear's skip count rises, which removes that year from later
        /// surplus selection and solution checks.
        /// </summary>
        private void PerformSkipListAdjustment()
        {
            if (BondCalled)
            {
                if (CallCounter >= 3)
                {
                    FiscalYearSkipList.Clear();
                    CallCounter = 0;
                }
                else
                {
                    CallCounter++;
                }
            }
            else
            {
                if (!FiscalYearSkipList.ContainsKey(ActionYear))
                {
                    FiscalYearSkipList[ActionYear] = 1;
                }
                else
                {
                    FiscalYearSkipList[ActionYear] = FiscalYearSkipList[ActionYear] + 1;
                }
            }
        }

        /// <summary>
        /// Tries bonds in ranked order and stops at the first one whose AddCall accepts a call, so
        /// at most one call is added per iteration. Each attempt starts from the full
        /// ActionYearSurplus as its cap. An empty list returns false.
        /// </summary>
        private bool CallOneBond()
        {
            bool retVal = false;
            foreach (IDebtObject bond in CallableBondsList)
            {
                DateTime callDate = GetCallDate(bond, ActionYear);
                decimal maxCallAmount = ActionYearSurplus;
                if (AddCall(bond, callDate, maxCallAmount))
                {
                    retVal = true;
                    break;  // break out as soon as one bond has been called
                }
            }
            return retVal;
        }

        /// <summary>
        /// Narrows the call amount step by step. It starts from the surplus, then applies the
        /// remaining hardwired amount for the call year when it applies to this bond, then the
        /// federal, non-federal and defeasement limits. For example, surplus 500, hardwired 300 and
        /// federal limit 250 give 250. The bond's own AddCall decides whether the call is placed.
        /// </summary>
        private bool AddCall(IDebtObject bond, DateTime CallDate, decimal MaxCallAmount)
        {
            int year = Utils.MapDateTimeToModelYear(CallDate, _Context.StudyContext.StudyParams.FiscalYearModel);
            decimal limit;

            if (_Context.RemainingHardwiredAmortizationAmounts.ContainsKey(year) &&
                HardwiredApplies(CallDate, bond))
            {
                MaxCallAmount = Math.Min(
                    _Context.RemainingHardwiredAmortizationAmounts[year],
                    MaxCallAmount);
            }

            limit = GetLimitAmount(CallDate, PluginLimitArgOperator.WhenFederalCall, bond);
            // decimal.MinValue from GetLimitAmount means no limit entry matched, so the cap is
            // left unchanged.
            if (limit > decimal.MinValue)
            {
                MaxCallAmount = Math.Min(limit, MaxCallAmount);
            }

            limit = GetLimitAmount(CallDate, PluginLimitArgOperator.WhenNonFederalCall, bond);
            if (limit > decimal.MinValue)
            {
                MaxCallAmount = Math.Min(limit, MaxCallAmount);
            }

            limit = GetLimitAmount(CallDate, PluginLimitArgOperator.WhenDefeasement, bond);
            if (limit > decimal.MinValue)
            {
                // The defeasement limit is first converted by the defeasement module for this bond
                // and date before it caps the amount.
                limit = _Context.CallDefeasementCalculationModule.CalculateOn(bond, CallDate, limit);
                MaxCallAmount = Math.Min(limit, MaxCallAmount);
            }
            return bond.AddCall(CallDate, MaxCallAmount);
        }

        /// <summary>
        /// Scans every operator value whose bits are all contained in op, skipping None, and looks
        /// up the remaining limit for the bond's class at the call date's model year. Entries of −1
        /// or below are ignored. Each entry at least as large as the minimum call amount lowers the
        /// limit to the smallest such value. Any entry below the minimum makes the result 0 at
        /// once. For example, entries 400 and 150 with a minimum of 100 give 150, while an entry of
        /// 50 gives 0.
        /// </summary>
        private decimal GetLimitAmount(DateTime CallDate, PluginLimitArgOperator op, IDebtObject bond)
        {
            decimal limit = decimal.MinValue;
            DateTime originalCallDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.FirstCallDate);
            DateTime firstPaymentDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.FirstCouponDate);
            IDebtClass dClass = (IDebtClass)bond.PropertyValue(DebtPropertyName.Class, CallDate);
            // Class and minimum call amount are read as of the call date, so a bond whose
            // properties change over time is judged by the values in force then.
            decimal callAmount = (decimal)bond.PropertyValue(DebtPropertyName.MinimumCallAmount, CallDate);

            if (_Context.RemainingLimitAmounts.Count > 0)
            {
                int year = Utils.MapDateTimeToModelYear(CallDate, _Context.StudyContext.StudyParams.FiscalYearModel);

                foreach (PluginLimitArgOperator pluginOp in Enum.GetValues(typeof(PluginLimitArgOperator)))
                {
                    if (pluginOp != PluginLimitArgOperator.None && (pluginOp & op) == pluginOp)
                    {
                        if (_Context.RemainingLimitAmounts.ContainsKey(pluginOp)
                            && _Context.RemainingLimitAmounts[pluginOp].ContainsKey(dClass)
                            && _Context.RemainingLimitAmounts[pluginOp][dClass][year] > -1)
                        {
                            if (_Context.RemainingLimitAmounts[pluginOp][dClass][year] >= callAmount)
                            {
                                if (limit == decimal.MinValue)
                                {
                                    limit = _Context.RemainingLimitAmounts[pluginOp][dClass][year];
                                }
                                else
                                {
                                    limit = Math.Min(_Context.RemainingLimitAmounts[pluginOp][dClass][year], limit);
                                }
                            }
                            else
                            {
                                limit = 0;
                                break;
                            }
                        }
                    }
                }
            }
            return limit;
        }

        private bool HardwiredApplies(DateTime CallDate, IDebtObject bond)
        {
            bool retVal = false;
            // Hardwired caps apply only when some remaining amounts exist and the bond counts
            // toward them at the call date.
            if (_Context.RemainingHardwiredAmortizationAmounts.Count > 0)
            {
                retVal = CountInHardwiredTotals(CallDate, bond);
            }
            return retVal;
        }

        /// <summary>
        /// A bond counts toward hardwired totals only when its legacy type at the given date is
        /// Appropriation or Treasury.
        /// </summary>
        private bool CountInHardwiredTotals(DateTime CallDate, IDebtObject bond)
        {
            bool retVal = false;
            LegacyBondType type = (LegacyBondType)bond.PropertyValue(DebtPropertyName.LegacyBondType, CallDate);
            if (type == LegacyBondType.Appropriation || type == LegacyBondType.Treasury)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Passes a bond when hardwired amounts do not apply to it for that year. When they do
        /// apply, it passes only if the remainder is strictly greater than the minimum call amount.
        /// For example, remainder 100 and minimum 100 fail.
        /// </summary>
        private bool CheckHardwired(DateTime CallDate, IDebtObject bond)
        {
            bool retVal = false;
            
            int year = Utils.MapDateTimeToModelYear(CallDate, _Context.StudyContext.StudyParams.FiscalYearModel);
            if (_Context.RemainingHardwiredAmortizationAmounts.ContainsKey(year) && 
                HardwiredApplies(CallDate, bond))
            {
                decimal callAmount = (decimal)bond.PropertyValue(DebtPropertyName.MinimumCallAmount, CallDate);
                if (_Context.RemainingHardwiredAmortizationAmounts.ContainsKey(year) && 
                    _Context.RemainingHardwiredAmortizationAmounts[year] > callAmount)
                {
                    retVal = true;
                }
            }
            else
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// The class's record call date is mapped into ActionYear and then moved to the
        /// nearest payment date of the bond, with ties going to the earlier date. When no earlier
        /// payment date exists, the span from DateTime.MinValue is so large that the later date is
        /// chosen.
        /// </summary>
        private DateTime GetCallDate(IDebtObject bond, int ActionYear)
        {
            // The bond's class is read as of the first day of ActionYear's fiscal period, and that
            // class's RecordCallDate, placed in ActionYear, becomes the target date.
            DateTime firstDayOfFiscalPeriod =
                        Utils.MapYearToModelDateTime(ActionYear, _Context.StudyContext.StudyParams.FiscalYearModel);

            DateTime callDate = Utils.MapYearToModelDateTime(ActionYear,
                (DateTime)((IDebtClass)bond.PropertyValue(
                DebtPropertyName.Class, firstDayOfFiscalPeriod))[DebtClassPropertyName.RecordCallDate]);

            // A call date of DateTime.MinValue is returned unchanged, without aligning it to a
            // payment date.
            if (callDate > DateTime.MinValue)
            {
                // Align the callDate with an actual payment date
                if (!bond.PaymentDates.Contains(callDate))
                {
                    DateTime lastDate = DateTime.MinValue;
                    DateTime nextDate = DateTime.MaxValue;
                    foreach (DateTime paymentDate in bond.PaymentDates)
                    {
                        if (paymentDate < callDate)
                        {
                            lastDate = paymentDate;
                        }
                        else if (paymentDate > callDate)
                        {
                            nextDate = paymentDate;
                        }
                        // Stopping once both neighbours are found relies on the order in which
                        // PaymentDates enumerates.
                        if (lastDate != DateTime.MinValue && nextDate != DateTime.MaxValue)
                        {
                            break;
                        }
                    }
                    TimeSpan timeSpan1 = callDate - lastDate;
                    TimeSpan timeSpan2 = nextDate - callDate;
                    // Example: with a call date of Mar 1 and payments on Jan 1 and Jul 1 of a
                    // non-leap year, the spans are 59 and 122 days, so Jan 1 is used.
                    if (timeSpan1 <= timeSpan2)
                    {
                        callDate = lastDate;
                    }
                    else
                    {
                        callDate = nextDate;
                    }
                }
            }
            return callDate;
        }

        /// <summary>
        /// Rebuilds the callable list only when there is a positive surplus in a positive
        /// ActionYear. Only Fixed bonds qualify, and they need positive remaining principal,
        /// callability and a reached first call date at the date from GetFiscalYearCallDate, plus
        /// room under federal call limits and hardwired amounts. CallOneBond later places the call
        /// at the date from GetCallDate.
        /// </summary>
        private void PerformCallableBondRanking()
        {
            CallableBondsList.Clear();
            if (ActionYearSurplus > 0 && ActionYear > 0)
            {
                foreach (IDebtObject bond in _Context.AllBondsList)
                {
                    if (BondType.Fixed == (BondType)bond[DebtPropertyName.BondType])
                    {
                        DateTime originalCallDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.FirstCallDate);
                        DateTime callDate = bond.GetFiscalYearCallDate(ActionYear);
                        if (bond.RemainingPrincipalSchedule.ContainsKey(callDate) && bond.RemainingPrincipalSchedule[callDate] > 0)
                        {
                            if ((bool)bond.PropertyValue(DebtPropertyName.Callability, callDate) &&
                                originalCallDate <= callDate &&
                                CheckLimits(bond, PluginLimitArgOperator.WhenFederalCall) &&
                                CheckHardwired(callDate, bond))
                            {
                                CallableBondsList.Add(bond);
                            }
                        }
                    }
                }
            }
            // The ranking module is called only when there is something to order; a single bond or
            // an empty list is kept as it is.
            if (CallableBondsList.Count > 1)
            {
                CallableBondsList = _Context.CallableBondRankingModule.Execute(CallableBondsList, StudyFiscalYear);
            }
        }

        /// <summary>
        /// Answers whether the bond's class has room for its minimum call amount in ActionYear
        /// under the limits matching op. With no limits at all it passes. When limits exist but
        /// none match this operator, class and year, the result stays false. A matching entry below
        /// the minimum fails immediately.
        /// </summary>
        private bool CheckLimits(IDebtObject bond, PluginLimitArgOperator op)
        {
            bool retVal = false;
            DateTime callDate = bond.GetFiscalYearCallDate(ActionYear);
            IDebtClass dClass = (IDebtClass)bond.PropertyValue(DebtPropertyName.Class, callDate);
            decimal callAmount = (decimal)bond.PropertyValue(DebtPropertyName.MinimumCallAmount, callDate);

            if (_Context.RemainingLimitAmounts.Count > 0)
            {
                foreach (PluginLimitArgOperator pluginOp in Enum.GetValues(typeof(PluginLimitArgOperator)))
                {
                    if (pluginOp != PluginLimitArgOperator.None && (pluginOp & op) == pluginOp)
                    {
                        if (_Context.RemainingLimitAmounts.ContainsKey(pluginOp)
                            && _Context.RemainingLimitAmounts[pluginOp].ContainsKey(dClass)
                            && _Context.RemainingLimitAmounts[pluginOp][dClass][ActionYear] > -1)
                        {
                            if (_Context.RemainingLimitAmounts[pluginOp][dClass][ActionYear] >= callAmount)
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Moves the current study year's revenue toward a balance. When the shortfall lies beyond
        /// an ActionYear equal to the study year, it sums significant shortfalls and surpluses from
        /// there through the shortfall year. It raises revenue when shortfalls outweigh surpluses,
        /// except on the first pass, and lowers it when surpluses outweigh shortfalls. In every
        /// other case it raises revenue after the first pass. Equal totals leave revenue unchanged.
        /// </summary>
        private void PerformRevenueAdjustment()
        {
            decimal totalSurplus = 0.0m;
            decimal totalShortfall = 0.0m;
            decimal adjustment = 0.0m;
            CalculateAllowedVolatility();

            if (EarliestShortfallYear > ActionYear && ActionYear == StudyFiscalYear)
            {
                for (int year = StudyFiscalYear; year <= EarliestShortfallYear; year++)
                {
                    if (ModelYearTotalDebtServiceAmounts.ContainsKey(year))
                    {
                        decimal diff = (ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[year]);
                        if (diff > 0)
                        {
                            // Surpluses always count, while shortfalls count only beyond half the
                            // allowed volatility. Small shortfalls therefore cannot outweigh
                            // surplus.
                            totalSurplus = totalSurplus + (ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[year]);
                        }
                        else if (diff < 0 && Math.Abs(diff) > AllowedVolatility / 2.0m)
                        {
                            totalShortfall = totalShortfall + (ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[year]);
                        }
                    }
                }

                decimal reduceAbs = Math.Round(Math.Abs(totalShortfall), _Context.RoundingDecimals);
                totalSurplus = Math.Round(totalSurplus, _Context.RoundingDecimals);

                if ((reduceAbs > (totalSurplus) && !FirstPassInStudy))
                {
                    int years = EarliestShortfallYear - StudyFiscalYear;
                    if (years == 0)
                        years = 1;
                    // Example of a raise: a shortfall of 900 in 2023 with study year 2020 gives 3
                    // years, so revenue rises by 900 / 3 × 0.3 = 90. When the shortfall is in the
                    // study year itself, years becomes 1.
                    adjustment = ((EarliestShortfallAmount / years)) * .3m;
                }
                else if (reduceAbs < totalSurplus)
                {
                    int highestSurplusYear = FindHighestSurplusYearInRange(StudyFiscalYear, EarliestShortfallYear);
                    // Example of a cut: revenue 1000 against debt service 700 in the
                    // highest-surplus year gives surplus 300, so the adjustment is −180. With
                    // ActionYearSurplus at 150 it is limited to −150.
                    decimal surplus = Math.Round(ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[highestSurplusYear], _Context.RoundingDecimals);
                    adjustment = (-1.0m * (surplus * .6m));
                    adjustment = Math.Max(adjustment, -1.0m * ActionYearSurplus);
                }
            }
            else
            {
                if (!FirstPassInStudy)
                {
                    int years = EarliestShortfallYear - StudyFiscalYear;
                    if (years == 0)
                        years = 1;
                    adjustment = ((EarliestShortfallAmount / years)) * .3m;
                }
            }

            ModelYearRevenueList[StudyFiscalYear] = ModelYearRevenueList[StudyFiscalYear] + adjustment;
            // Revenue has changed, so the volatility band and the surplus year are recomputed
            // before ranking and calling use them.
            CalculateAllowedVolatility();
            SelectEarliestSurplus();
        }

        private void CalculateAllowedVolatility()
        {
            // Example: revenue 1000 with a study volatility of 0.05 gives 50. Shortfalls up to 25
            // then count as acceptable.
            AllowedVolatility = Math.Round(ModelYearRevenueList[StudyFiscalYear] * _Context.StudyContext.Volatility, _Context.RoundingDecimals);
        }

        /// <summary>
        /// Returns the non-skipped year with the largest positive surplus against current revenue.
        /// Strict comparison means ties keep the earliest year.
        /// </summary>
        private int FindHighestSurplusYearInRange(int StartYear, int EndYear)
        {
            decimal surplusAmt = 0.0m;
            // When no year in the range has a positive surplus, StudyFiscalYear is returned.
            int retVal = StudyFiscalYear;

            for (int year = StartYear; year <= EndYear; year++)
            {
                if (!FiscalYearSkipList.ContainsKey(year)
                    && ModelYearTotalDebtServiceAmounts.ContainsKey(year))
                {
                    decimal diff = ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[year];
                    if (diff > surplusAmt)
                    {
                        surplusAmt = diff;
                        retVal = year;
                    }
                }
            }

            return retVal;
        }

        private void SelectEarliestSurplus()
        {
            // Scans from the study year up to, but not including, the earliest shortfall year, and
            // takes the first non-skipped year whose surplus exceeds 1. If EarliestShortfallYear
            // is not after StudyFiscalYear, or no year qualifies, ActionYear and ActionYearSurplus
            // keep their previous values.
            for (int year = StudyFiscalYear; year < EarliestShortfallYear; year++)
            {
                if (!FiscalYearSkipList.ContainsKey(year) && 
                    ModelYearTotalDebtServiceAmounts.ContainsKey(year))
                {
                    decimal debtService = ModelYearTotalDebtServiceAmounts[year];
                    decimal revenue = ModelYearRevenueList[StudyFiscalYear];
                    decimal diff = revenue - debtService;
                    if (diff > 1.0m)
                    {
                        ActionYearSurplus = diff;
                        ActionYear = year;
                        break;
                    }
                }
            }
        }

        private void SelectEarliestShortfall()
        {
            // A year qualifies only when its shortfall exceeds the full unrounded volatility band
            // (revenue × volatility), and skipped years are not excluded here. With no qualifying
            // year, the earliest shortfall fields keep their previous values.
            for (int year = StudyFiscalYear; year <= _Context.StudyContext.StudyParams.EndFiscalYear; year++)
            {
                if (ModelYearTotalDebtServiceAmounts.ContainsKey(year))
                {
                    decimal debtService = ModelYearTotalDebtServiceAmounts[year];
                    decimal revenue = ModelYearRevenueList[StudyFiscalYear];
                    decimal diff = revenue - debtService;
                    if (diff < 0 && Math.Abs(diff) > ModelYearRevenueList[StudyFiscalYear] * _Context.StudyContext.Volatility)
                    {
                        EarliestShortfallAmount = Math.Abs(diff);
                        EarliestShortfallYear = year;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This returns false while some non-skipped year has a shortfall larger than half of
        /// AllowedVolatility. CalculateStudySolution keeps iterating while this returns false.
        /// </summary>
        private bool SolutionIsAchieved()
        {
            bool retVal = true;
            // Years without a debt service entry and years on the skip list never block the
            // solution, so skipping every problem year also ends the loop.
            for (int year = StudyFiscalYear; year <= _Context.StudyContext.StudyParams.EndFiscalYear; year++)
            {
                if (!FiscalYearSkipList.ContainsKey(year) && 
                    ModelYearTotalDebtServiceAmounts.ContainsKey(year) && 
                        (   (ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[year] < 0 && 
                            Math.Abs(ModelYearRevenueList[StudyFiscalYear] - ModelYearTotalDebtServiceAmounts[year]) > AllowedVolatility / 2.0m)
                        ))
                {
                    retVal = false;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Creates the year map and a zero class entry when missing, so the totals below can be
        /// added to with +=.
        /// </summary>
        private static void EnsureClassTotalEntry(Dictionary<int, Dictionary<int, decimal>> totals, int year, int classId)
        {
            if (!totals.ContainsKey(year))
            {
                totals[year] = new Dictionary<int, decimal>();
            }
            if (!totals[year].ContainsKey(classId))
            {
                totals[year][classId] = 0;
            }
        }

        /// <summary>
        /// Aggregates every bond in the working list, replacement bonds included, per fiscal year
        /// and debt class. Only calls and five schedule types are summed, at each payment date. The
        /// class is read at each payment date, so a bond can add to different classes over time. It
        /// then builds one row per fiscal year of the study and stores the table under the current
        /// study year.
        /// </summary>
        private void StoreResults()
        {
            Dictionary<int, Dictionary<int, decimal>> classAmortizationTotals = new Dictionary<int, Dictionary<int, decimal>>();
            Dictionary<int, Dictionary<int, decimal>> classCallTotals = new Dictionary<int, Dictionary<int, decimal>>();
            Dictionary<int, Dictionary<int, decimal>> classCallExpenseTotals = new Dictionary<int, Dictionary<int, decimal>>();
            Dictionary<int, Dictionary<int, decimal>> classInterestExpenseTotals = new Dictionary<int, Dictionary<int, decimal>>();
            Dictionary<int, Dictionary<int, decimal>> classPrincipalRemainingTotals = new Dictionary<int, Dictionary<int, decimal>>();

            // Sum the bond schedules per fiscal year and debt class
            foreach (IDebtObject bond in _Context.AllBondsList)
            {
                foreach (DateTime paymentDate in bond.PaymentDates)
                {
                    IDebtClass dClass = (IDebtClass)bond.PropertyValue(DebtPropertyName.Class, paymentDate);
                    int year = Utils.MapDateTimeToModelYear(paymentDate, _Context.StudyContext.StudyParams.FiscalYearModel);
                    int classId = dClass.ID;

                    EnsureClassTotalEntry(classAmortizationTotals, year, classId);
                    EnsureClassTotalEntry(classCallTotals, year, classId);
                    EnsureClassTotalEntry(classCallExpenseTotals, year, classId);
                    EnsureClassTotalEntry(classInterestExpenseTotals, year, classId);
                    EnsureClassTotalEntry(classPrincipalRemainingTotals, year, classId);

                    if (bond.AmortizationSchedule.ContainsKey(paymentDate))
                    {
                        classAmortizationTotals[year][classId] += bond.AmortizationSchedule[paymentDate];
                    }

                    // Only one call schedule is counted per date, in the order user-defined,
                    // model, minimum, unlike the summed call schedules used for hardwired limits.
                    if (bond.UserDefinedCallSchedule.ContainsKey(paymentDate))
                    {
                        classCallTotals[year][classId] += bond.UserDefinedCallSchedule[paymentDate];
                    }
                    else if (bond.ModelCallSchedule.ContainsKey(paymentDate))
                    {
                        classCallTotals[year][classId] += bond.ModelCallSchedule[paymentDate];
                    }
                    else if (bond.MinimumCallSchedule.ContainsKey(paymentDate))
                    {
                        classCallTotals[year][classId] += bond.MinimumCallSchedule[paymentDate];
                    }

                    if (bond.CallCostSchedule.ContainsKey(paymentDate))
                    {
                        classCallExpenseTotals[year][classId] += bond.CallCostSchedule[paymentDate];
                    }
                    if (bond.InterestPaymentSchedule.ContainsKey(paymentDate))
                    {
                        classInterestExpenseTotals[year][classId] += bond.InterestPaymentSchedule[paymentDate];
                    }
                    if (bond.RemainingPrincipalSchedule.ContainsKey(paymentDate))
                    {
                        classPrincipalRemainingTotals[year][classId] += bond.RemainingPrincipalSchedule[paymentDate];
                    }
                }
            }

            Dictionary<int, decimal> nonBondExpenseSchedule = Utils.MapToFiscalYear(NonBondRelatedExpenseSchedule,
                    _Context.StudyContext.StudyParams.FiscalYearModel);

            ResultsTableCollection resultsCollection = new ResultsTableCollection();
            decimal estRev = 0.0m;

            // Revenue carries forward: a year without its own entry reuses the last revenue seen.
            // For example, if entries exist only through 2022, later rows show 2022's revenue, and
            // their surplus is computed against it.
            for (int year = _Context.StudyContext.StudyParams.StartFiscalYear;
                year <= _Context.StudyContext.StudyParams.EndFiscalYear; year++)
            {
                ResultsTableEntry result = new ResultsTableEntry();
                result.FiscalYear = year;
                if (ModelYearRevenueList.ContainsKey(year))
                {
                    estRev = ModelYearRevenueList[year]; 
                }
                result.EstimatedRevenue = estRev;
                if (ModelYearTotalDebtServiceAmounts.ContainsKey(year))
                {
                    result.TotalDebtService = ModelYearTotalDebtServiceAmounts[year];
                }
                if (ModelYearTotalDebtServiceAmounts.ContainsKey(year))
                {
                    result.SurplusAmount = (estRev - ModelYearTotalDebtServiceAmounts[year]);
                }
                if (FloatIncomeSchedule.ContainsKey(year))
                {
                    result.FloatingRateRelatedExpense = FloatIncomeSchedule[year];
                }
                if (_Context.FederalDebtServiceOffsets.ContainsKey(year))
                {
                    result.FederalDebtServiceOffsetAmt = _Context.FederalDebtServiceOffsets[year];
                }
                if (_Context.NonFederalDebtServiceOffsets.ContainsKey(year))
                {
                    result.NonFederalDebtServiceOffsetAmt = _Context.NonFederalDebtServiceOffsets[year];
                }
                if (nonBondExpenseSchedule.ContainsKey(year))
                {
                    result.PowerObligationsAmount = nonBondExpenseSchedule[year];
                }
                if (classAmortizationTotals.ContainsKey(year))
                {
                    result.Class_AmortizationTotals = classAmortizationTotals[year];
                }
                if (classCallExpenseTotals.ContainsKey(year))
                {
                    result.Class_CallExpenseTotals = classCallExpenseTotals[year];
                }
                if (classCallTotals.ContainsKey(year))
                {
                    result.Class_CallTotals = classCallTotals[year];
                }
                if (classInterestExpenseTotals.ContainsKey(year))
                {
                    result.Class_InterestExpenseTotals = classInterestExpenseTotals[year];
                }
                if (classPrincipalRemainingTotals.ContainsKey(year))
                {
                    result.Class_PrincipalRemainingTotals = classPrincipalRemainingTotals[year];
                }
                resultsCollection.ResultsCollection[year] = result;
            }
            // Results are keyed by study year index, so each study year keeps its own full table
            // of fiscal-year rows.
            _Context.Results[StudyYear] = resultsCollection;
        }

        /// <summary>
        /// Only sets the flag, so the loops stop at their next check after the current step
        /// completes.
        /// </summary>
        public void StopExecution()
        {
            // Use this to stop iteration in a loop
            _ContinueExecution = false;
        }

        #region IRepaymentsPlugin Members

        /// <summary>
        /// Null until Initialize supplies a context.
        /// </summary>
        public IRepaymentStatus Status
        {
            get
            {
                return _Status;
            }
        }

        public PluginContext Context
        {
            get
            {
                return PluginContext.Repayment_Model;
            }
        }

        public PluginOperation Operation
        {
            get
            {
                return PluginOperation.Algorithm;
            }
        }

        public string Name
        {
            get
            {
                return "Diagonal Bricklayer";
            }
        }

        public string Version
        {
            get
            {
                return "1.0";
            }
        }

        /// <summary>
        /// Returns a new empty list on each access; this plugin declares no operators.
        /// </summary>
        public List<string> Operators
        {
            get 
            {
                List<string> retList = new List<string>();
                return retList;
            }
        }

        public string Type
        {
            get 
            {
                // The type string is derived from the Algorithm operation value rather than
                // stored.
                return EnumUtils.stringValueOf(PluginOperation.Algorithm);
            }
        }

        #endregion

        public override object InitializeLifetimeService()
        {
            // Specifying a null return value creates an infinite lease.
            return null;
        }
    }
}
