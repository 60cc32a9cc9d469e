/*
 * Enforces per-year limits on one debt quantity (outstanding principal, amortization, calls, call
 * expense or interest) by adding calls on bonds, and checks proposed calls against the remaining
 * limit capacity at run time. PreProcess sets the constraint fields for each constraint in turn.
 * PerformProcessing then walks the study years: it loads bonds, builds the per-fiscal-year limit
 * map, totals the limited quantity and calls bonds until no shortfall is left. The private methods
 * pass results to each other through fields such as ActionYear, ActionYearLimitSurplus and the
 * shortfall year and amount, so they must run in the order CalculateLimitSolution uses. Initialize
 * must run before PreProcess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
    /// <summary>
    /// The attribute values match the Context and Operation properties below.
    /// </summary>
    [Serializable]
    [PluginOperationAttribute(PluginOperation.Limit_Processor)]
    [PluginContextAttribute(PluginContext.Limit_Processing)]
    public class LimitProcessingModule : MarshalByRefObject, IRepaymentsLimitAlgorithm
    {
        /// <summary>
        /// Holds the constraints given to Initialize. PreProcess and RuntimeCheck both walk this
        /// list.
        /// </summary>
        private List<IConstraintInfo> LimitArgs;
        private bool _initialized = false;
        private IRepaymentRuntimeContext _context = null;
        private IRepaymentStatus _status;
        /// <summary>
        /// StudyYear starts at 1, and StudyFiscalYear is StartFiscalYear + StudyYear - 1.
        /// StudyYearLoaded is the last study year whose projected bonds LoadBonds has added, and 0
        /// means none have been added.
        /// </summary>
        private int ActionYear = 0, StudyYear, StudyFiscalYear, StudyYearLoaded = 0;
        /// <summary>
        /// PersistentBondList collects historical and projected bonds across calls. AllBondsList is
        /// rebuilt each study year from it plus that year's replacement bonds. CallableBondList
        /// holds the candidates for the current action year.
        /// </summary>
        private List<IDebtObject> PersistentBondList, CallableBondList, AllBondsList;
        /// <summary>
        /// Both maps are keyed by fiscal year. The first holds the limit for each year and the
        /// second holds the summed limited quantity.
        /// </summary>
        private Dictionary<int, decimal> ModelYearLimitAmountList, ModelYearTotalOutstandingLimitAmounts;
        /// <summary>
        /// Holds the headroom in the chosen call year. LimitAvailable sets it, and CallOneBond
        /// passes it to AddLimitCall.
        /// </summary>
        private decimal ActionYearLimitSurplus;
        private int EarliestLimitShortfallYear = 0;
        private decimal EarliestLimitShortfallAmount;
        /// <summary>
        /// Fiscal years where a call attempt failed, which FindCallYear passes over. Only
        /// Initialize clears this list, so it carries over between study years.
        /// </summary>
        private List<int> SkipList;

        /// <summary>
        /// Settings of the current constraint. PreProcess overwrites them for each constraint
        /// before PerformProcessing runs.
        /// </summary>
        private PluginLimitArgOperator CurrentLimitOperator;
        private PluginLimitArgMatchOperator CurrentMatchOperator;
        private IDebtGroup LimitedGroup;
        private int StartLimitYear,EndLimitYear;
        private decimal LimitAmount;

        /// <summary>
        /// Resets all working state so that a reused instance starts fresh. Initialized becomes
        /// true only when at least one constraint is given. An empty list leaves PreProcess with
        /// nothing to loop over.
        /// </summary>
        public void Initialize(List<IConstraintInfo> args)
        {
            PersistentBondList = new List<IDebtObject>();
            CallableBondList = new List<IDebtObject>();
            AllBondsList = new List<IDebtObject>();
            ModelYearLimitAmountList = new Dictionary<int, decimal>();
            ModelYearTotalOutstandingLimitAmounts = new Dictionary<int, decimal>();
            SkipList = new List<int>();
            ActionYearLimitSurplus = 0.0M;
            EarliestLimitShortfallYear = 0;
            EarliestLimitShortfallAmount = 0.0M;
            ActionYear = 0;
            StudyYearLoaded = 0;

            LimitArgs = args;
            if (LimitArgs.Count > 0)
            {
                _initialized = true;
            }
            else
            {
                _initialized = false;
            }
        }

        public IRepaymentRuntimeContext PreProcess(IRepaymentRuntimeContext context)
        {
            _context = context;
            _status = this._context.RuntimeStatus;

            foreach (IConstraintInfo arg in LimitArgs)
            {
                // Constraint names are turned into enum values by name. The operator names
                // expected are those listed by Operators.
                CurrentLimitOperator = (PluginLimitArgOperator)EnumUtils.enumValueOf(arg.DebtPropertyName, typeof(PluginLimitArgOperator));
                CurrentMatchOperator = (PluginLimitArgMatchOperator)EnumUtils.enumValueOf(arg.ConstraintModifierName, typeof(PluginLimitArgMatchOperator));
                IDebtGroup g = new DebtGroup("Limited");
                // Class names not found in the study's debt class list are skipped without error.
                foreach (string className in arg.DebtClassNames)
                {
                    if (_context.StudyContext.DebtClassList.ContainsKey(className))
                    {
                        g.Add(_context.StudyContext.DebtClassList[className]);
                    }
                }
                LimitedGroup = g;
                StartLimitYear = arg.StartYear;
                EndLimitYear = arg.EndYear;
                LimitAmount = Convert.ToDecimal(arg.ConstraintValue);
                // Each constraint is processed over all study years before the next constraint is
                // set up.
                PerformProcessing();
            }

            return context;
        }

        private void LoadBonds()
        {
            // Historical bonds are added only on the first load after Initialize.
            if(StudyYearLoaded == 0)
            {
                // Load any pre-existing bonds
                PersistentBondList.AddRange(_context.StudyContext.FederalHistoricalBonds);
                PersistentBondList.AddRange(_context.StudyContext.NonFederalHistoricalBonds);
            }

            // Load any new bonds added since last call to LoadBonds
            for(int i = (StudyYearLoaded + 1); i <= StudyYear; i++)
            {
                // Projected bonds are keyed by fiscal year, as StudyFiscalYear is derived from StudyYear.
                int fiscalYear = _context.StudyContext.StudyParams.StartFiscalYear + (i - 1);
                // For example, with StartFiscalYear 2020, StudyYearLoaded 1 and StudyYear 3, study
                // years 2 and 3 add the bonds keyed 2021 and 2022.
                if(_context.StudyContext.FederalProjectedBonds.ContainsKey(fiscalYear))
                {
                    PersistentBondList.AddRange(_context.StudyContext.FederalProjectedBonds[fiscalYear]);
                }

                if (_context.StudyContext.NonFederalProjectedBonds.ContainsKey(fiscalYear))
                {
                    PersistentBondList.AddRange(_context.StudyContext.NonFederalProjectedBonds[fiscalYear]);
                }
            }

            // Create composite list of PersistentBonds and replacementbonds
            this.AllBondsList.Clear();
            AllBondsList.AddRange(PersistentBondList);
            // ReplacementBonds is indexed by study year, not by fiscal year as the projected bonds
            // are.
            AllBondsList.AddRange(this._context.StudyContext.ReplacementBonds[StudyYear]);
            StudyYearLoaded = StudyYear;
        }

        private void PerformProcessing()
        {
            // SetToFirst and Next drive the year loop. A result of 0 or less, or one beyond
            // NumberOfStudyYears, ends it.
            StudyYear = _context.TimeIterationModule.SetToFirst();
            StudyFiscalYear = _context.StudyContext.StudyParams.StartFiscalYear + (StudyYear - 1);
            while (StudyYear > 0 && !(StudyYear > _context.StudyContext.StudyParams.NumberOfStudyYears))
            {
                // Bonds and limits must be in place before the status is reported and the limit
                // solution is searched.
                LoadBonds();
                SetUpModelYearLimitAmountList();
                UpdateStatus();
                CalculateLimitSolution();
                StudyYear = _context.TimeIterationModule.Next();
                StudyFiscalYear = _context.StudyContext.StudyParams.StartFiscalYear + (StudyYear - 1);
            }
        }

        private void SetUpModelYearLimitAmountList()
        {
            int sfy = _context.StudyContext.StudyParams.StartFiscalYear;
            int efy = _context.StudyContext.StudyParams.EndFiscalYear;
            // A fresh map is built each study year. Fiscal years inside [StartLimitYear,
            // EndLimitYear] get LimitAmount and all other years get decimal.MaxValue, which leaves
            // them almost unlimited headroom in LimitAvailable. For example, a study from 2020 to
            // 2030 with a window from 2022 to 2024 gives LimitAmount for 2022, 2023 and 2024 only.
            ModelYearLimitAmountList = new Dictionary<int, decimal>();
            for (int i = sfy; i <= efy; i++)
            {
                if (i >= StartLimitYear && i <= EndLimitYear)
                {
                    ModelYearLimitAmountList[i] = LimitAmount;
                }
                else
                {
                    ModelYearLimitAmountList[i] = decimal.MaxValue;
                }
            }
        }

        /// <summary>
        /// Repeats until no year inside the limit window is short, or no year is left to call in.
        /// Each pass tries to call one bond in a year before the earliest shortfall. On success
        /// the totals are recomputed and the search distance resets to 1. On failure that year is
        /// skipped and the search moves one year further back.
        /// </summary>
        private void CalculateLimitSolution()
        {
            // The totals must exist before FindLimitViolation compares them. After a successful
            // call they are recomputed so that the next check sees its effect.
            CalculateTotalYearlyLimitAmounts();
            int attempts = 1;
            // The loop ends when FindLimitViolation finds no shortfall, or when FindCallYear finds
            // no year left to call in.
            while (FindLimitViolation())
            {
                ActionYear = FindCallYear(attempts);
                if (ActionYear == -1)
                    break;
                SelectCallableBonds();
                // The ranked order decides which bond CallOneBond tries first.
                CallableBondList = _context.CallableBondRankingModule.Execute(this.CallableBondList,StudyFiscalYear);
                if (CallOneBond())
                {
                    CalculateTotalYearlyLimitAmounts();
                    attempts = 1;
                }
                else
                {
                    // A failed year goes on SkipList, and the next search starts one year further
                    // back. For example, with a shortfall in 2025 and attempts 1, the search
                    // checks 2024 and earlier. After a failure in 2024, attempts 2 starts at 2023.
                    SkipCallYear();
                    attempts += 1;
                }
            }
        }

        private void CalculateTotalYearlyLimitAmounts()
        {
            // Any operator not listed here leaves the previous totals in place.
            switch (this.CurrentLimitOperator)
            {
                case PluginLimitArgOperator.OutstandingPrincipal:
                    CalculateTotalYearlyOutstandingPrincipalAmounts();
                    break;
                case PluginLimitArgOperator.TotalAmortization:
                    CalculateTotalYearlyAmortizationAmounts();
                    break;
                case PluginLimitArgOperator.TotalCallExpense:
                    CalculateTotalYearlyCallExpenseAmounts();
                    break;
                case PluginLimitArgOperator.TotalCalls:
                    CalculateTotalYearlyCallAmounts();
                    break;
                case PluginLimitArgOperator.TotalInterest:
                    CalculateTotalYearlyInterestAmounts();
                    break;
            }
        }

        private void CalculateTotalYearlyOutstandingPrincipalAmounts()
        {
            // Bonds flagged Changed get their payment schedule cleared and their call and
            // amortization schedules recomputed before being read. The daily remaining-principal
            // values of all bonds are summed and then mapped into fiscal years using the study's
            // fiscal-year model.
            Dictionary<DateTime, decimal> ModelDayTotalOutstandingSchedule = new Dictionary<DateTime, decimal>();
            foreach(IDebtObject o in this.AllBondsList)
            {
                if(o.Changed)
                {
                    o.PaymentSchedule.Clear();
                    _context.CallScheduleCalculationModule.CalculateOn(o);
                    _context.AmortizationCalculationModule.CalculateOn(o);
                }
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.RemainingPrincipalSchedule);
            }
            this.ModelYearTotalOutstandingLimitAmounts = Utils.MapToFiscalYear(ModelDayTotalOutstandingSchedule, _context.StudyContext.StudyParams.FiscalYearModel);
        }
        private void CalculateTotalYearlyInterestAmounts()
        {
            Dictionary<DateTime, decimal> ModelDayTotalOutstandingSchedule = new Dictionary<DateTime, decimal>();
            foreach (IDebtObject o in this.AllBondsList)
            {
                if (o.Changed)
                {
                    o.PaymentSchedule.Clear();
                    _context.CallScheduleCalculationModule.CalculateOn(o);
                    _context.AmortizationCalculationModule.CalculateOn(o);
                    // Interest is also recomputed, using the method registered for the bond's
                    // interest payment option.
                    IRepaymentsScheduleCalculationMethod m = _context.InterestPaymentMethods[(InterestPaymentOption)o.MergedPropertyValue(DebtPropertyName.InterestPayOption)];
                    m.CalculateOn(o);
                }
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.InterestPaymentSchedule);
            }
            this.ModelYearTotalOutstandingLimitAmounts = Utils.MapToFiscalYear(ModelDayTotalOutstandingSchedule, _context.StudyContext.StudyParams.FiscalYearModel);
        }
        private void CalculateTotalYearlyCallAmounts()
        {
            // Sums the user-defined and minimum call schedules as they stand, without recomputing
            // any schedule here.
            Dictionary<DateTime, decimal> ModelDayTotalOutstandingSchedule = new Dictionary<DateTime, decimal>();
            foreach (IDebtObject o in this.AllBondsList)
            {
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.UserDefinedCallSchedule);
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.MinimumCallSchedule);
            }
            this.ModelYearTotalOutstandingLimitAmounts = Utils.MapToFiscalYear(ModelDayTotalOutstandingSchedule, _context.StudyContext.StudyParams.FiscalYearModel);
        }

        private void CalculateTotalYearlyCallExpenseAmounts()
        {
            // Only the call schedule calculation is rerun for changed bonds, because only call
            // costs are summed.
            Dictionary<DateTime, decimal> ModelDayTotalOutstandingSchedule = new Dictionary<DateTime, decimal>();
            foreach (IDebtObject o in this.AllBondsList)
            {
                if (o.Changed)
                {
                    o.PaymentSchedule.Clear();
                    _context.CallScheduleCalculationModule.CalculateOn(o);
                }
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.CallCostSchedule);
            }
            this.ModelYearTotalOutstandingLimitAmounts = Utils.MapToFiscalYear(ModelDayTotalOutstandingSchedule, _context.StudyContext.StudyParams.FiscalYearModel);
        }

        private void CalculateTotalYearlyAmortizationAmounts()
        {
            // The amortization totals include minimum and user-defined calls as well as scheduled
            // amortization.
            Dictionary<DateTime, decimal> ModelDayTotalOutstandingSchedule = new Dictionary<DateTime, decimal>();
            foreach (IDebtObject o in this.AllBondsList)
            {
                if(o.Changed)
                {
                    o.PaymentSchedule.Clear();
                    _context.CallScheduleCalculationModule.CalculateOn(o);
                    _context.AmortizationCalculationModule.CalculateOn(o);
                }
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.MinimumCallSchedule);
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.UserDefinedCallSchedule);
                ModelDayTotalOutstandingSchedule = Utils.SumSchedules(ModelDayTotalOutstandingSchedule, o.AmortizationSchedule);
            }
            this.ModelYearTotalOutstandingLimitAmounts = Utils.MapToFiscalYear(ModelDayTotalOutstandingSchedule, _context.StudyContext.StudyParams.FiscalYearModel);
        }

        /// <summary>
        /// Looks back from the earliest shortfall year by Attempts years for a year with limit
        /// headroom, passing over years on the skip list. It returns -1 when Attempts exceeds the
        /// study length or no year is found. The search stops at or before the current fiscal year.
        /// </summary>
        private int FindCallYear(int Attempts)
        {
            int callyear = -1;
            if (!(Attempts > _context.StudyContext.StudyParams.NumberOfStudyYears))
            {
                // The search starts Attempts years before the shortfall year and steps back one
                // year at a time. For example, with a shortfall in 2026, Attempts 2 and
                // StudyFiscalYear 2022, it checks 2024 and then 2023.
                int checkyear = EarliestLimitShortfallYear - Attempts;
                while (checkyear > StudyFiscalYear)
                {
                    if (!SkipList.Contains(checkyear) && LimitAvailable(checkyear))
                    {
                        callyear = checkyear;
                        break;
                    }
                    checkyear--;
                }
            }
            return callyear;
        }

        private bool LimitAvailable(int checkyear)
        {
            bool surpluscheck = false;
            // A year has no room when its limit minus the shortfall amount is zero or less. A year
            // missing from the map counts as having room.
            bool limitreached = ModelYearLimitAmountList.ContainsKey(checkyear) && (ModelYearLimitAmountList.ContainsKey(checkyear) && ((ModelYearLimitAmountList[checkyear] - EarliestLimitShortfallAmount) <= 0));
            if (limitreached == false)
            {
                if (ModelYearLimitAmountList.ContainsKey(checkyear))
                {
                    // CallOneBond later passes this surplus to AddLimitCall. For example, a limit
                    // of 5000 and a shortfall of 1200 give 3800.
                    ActionYearLimitSurplus = ModelYearLimitAmountList[checkyear] - EarliestLimitShortfallAmount;
                }
                else
                {
                    // Probably unnecessary, but instituted to cover 0 revenue values
                    ActionYearLimitSurplus = 10000.00M;
                }
                surpluscheck = true;
            }
            return surpluscheck;
        }

        private void SkipCallYear()
        {
            if (SkipList.Contains(ActionYear) == false)
            {
                SkipList.Add(ActionYear);
                // The list is kept sorted and free of duplicates.
                SkipList.Sort();
            }
        }

        private bool CallOneBond()
        {
            bool returncode = false;
            foreach (IDebtObject bond in CallableBondList)
            {
                // Bonds are tried in ranked order. The first bond that accepts the limit call with
                // ActionYearLimitSurplus ends the search, and if no bond accepts, the caller skips
                // the year.
                DateTime current_date = bond.GetFiscalYearCallDate(ActionYear);
                if (bond.AddLimitCall(current_date, ActionYearLimitSurplus))
                {
                    returncode = true;
                    break;
                }
            }

            return returncode;
        }

        private void SelectCallableBonds()
        {
            /*****************************************************************************/
            /***   BUILD LIST OF CALLABLE BONDS                                        ***/
            /*****************************************************************************/
            CallableBondList.Clear();//remove all bonds
            // The list is cleared first so that only bonds valid for this action year remain. A
            // bond qualifies when it is callable on its call date in ActionYear, that date lies
            // between its first call date and final maturity, and it still has principal
            // outstanding on that date.
            foreach (IDebtObject bond in this.AllBondsList)
            {
                DateTime current_date = bond.GetFiscalYearCallDate(ActionYear);
                DateTime firstCallDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.FirstCallDate);
                DateTime finalMaturity = (DateTime)bond.MergedPropertyValue(DebtPropertyName.FinalMaturityDate);

                if ((((bool)bond.PropertyValue(DebtPropertyName.Callability, current_date)) && (firstCallDate <= current_date) && (current_date <= finalMaturity)) //bond still within term
                     && (bond.RemainingPrincipalSchedule.ContainsKey(current_date) && (bond.RemainingPrincipalSchedule[current_date] > 0)))//bond still has outstanding principal
                {
                    CallableBondList.Add(bond);
                }
            }

        }

        private bool FindLimitViolation()
        {
            bool returncode = false;
            // A differential is taken per fiscal year between the totals and the limits. The keys
            // are sorted so that the earliest qualifying year is found first.
            Dictionary<int, decimal> totalLimitDifferential = Utils.SubtractSchedules(ModelYearTotalOutstandingLimitAmounts, ModelYearLimitAmountList);
            List<int> keys = new List<int>();
            keys.AddRange(totalLimitDifferential.Keys);
            keys.Sort();

            decimal pad = 0.0M;
            foreach (int i in keys)
            {
                // Only a negative differential inside the limit window counts. Negative years
                // outside the window are ignored.
                if ((totalLimitDifferential[i] < 0.0M) && (StartLimitYear <= i && i <= EndLimitYear))
                {
                    // With the Equal match operator, 2000 is added to the amount. For example, a
                    // differential of -500 gives a shortfall amount of 2500 under Equal and 500
                    // otherwise.
                    if (CurrentMatchOperator == PluginLimitArgMatchOperator.Equal) pad = 2000.0M;
                    EarliestLimitShortfallYear = i;
                    EarliestLimitShortfallAmount = Math.Abs(totalLimitDifferential[i]) + pad;
                    returncode = true;
                    break;
                }
            }
            return returncode;
        }

        /// <summary>
        /// This runs before CalculateLimitSolution in each study year, so the action and shortfall
        /// values it reports are those left from the previous search.
        /// </summary>
        private void UpdateStatus()
        {
            ((IStatusMessage)_status)["ProcessMessage"] = "Processing Model Limits";
            ((IStatusState)_status)["CurrentStudyYear"] = StudyYear;
            ((IStatusState)_status)["CurrentStudyFiscalYear"] = StudyFiscalYear;
            ((IStatusState)_status)["MaxStudyYears"] = _context.StudyContext.StudyParams.NumberOfStudyYears;
            ((IStatusState)_status)["CurrentRevenueList"] = ModelYearLimitAmountList;
            ((IStatusState)_status)["CurrentDebtServiceList"] = ModelYearTotalOutstandingLimitAmounts;
            ((IStatusState)_status)["ActionYear"] = ActionYear;
            ((IStatusState)_status)["ActionSurplus"] = ActionYearLimitSurplus;
            ((IStatusState)_status)["ShortfallYear"] = EarliestLimitShortfallYear;
            ((IStatusState)_status)["ShortfallAmount"] = EarliestLimitShortfallAmount;
        }

        /// <summary>
        /// Returns how much of AttemptedCallAmount the limits allow on CallDate, taking the minimum
        /// over every constraint that covers the bond's class and model year. With no matching
        /// constraint, or no remaining-amount entry, the attempted amount comes back unchanged. A
        /// negative result can come back when the remaining capacity is below zero.
        /// </summary>
        public decimal RuntimeCheck(IRepaymentRuntimeContext Context, DateTime CallDate, decimal AttemptedCallAmount, IDebtObject BondAttempted)
        {
            //assume in model years.
            decimal retval = 0.0M, limitval = AttemptedCallAmount, callCost;
            IDebtClass bondClass = (IDebtClass)BondAttempted.PropertyValue(DebtPropertyName.Class, CallDate);

            // CallDate is mapped to a model year through the study's fiscal-year model, and the
            // constraint windows are compared against that year.
            int modelyear = Utils.MapDateTimeToModelYear(CallDate, Context.StudyContext.StudyParams.FiscalYearModel);
            // Check to see if there is any limits on the bonds that may apply
            foreach (IConstraintInfo arg in LimitArgs)
            {
                if (arg.DebtClassNames.Contains(bondClass.DebtClassName) && arg.StartYear <= modelyear && modelyear <= arg.EndYear)
                {
                    PluginLimitArgOperator pluginLimitArgOperator = (PluginLimitArgOperator)EnumUtils.enumValueOf(arg.DebtPropertyName, typeof(PluginLimitArgOperator));

                    // Find the remaining limit amount for this attribute type, debt class and model year
                    if (Context.RemainingLimitAmounts.ContainsKey(pluginLimitArgOperator) && Context.RemainingLimitAmounts[pluginLimitArgOperator].ContainsKey(bondClass) && Context.RemainingLimitAmounts[pluginLimitArgOperator][bondClass].ContainsKey(modelyear))
                    {

                        // how much would the specific bond allocate to that limit attribute
                        decimal currentValue=GetCurrentValue(pluginLimitArgOperator, BondAttempted, CallDate);

                        // For OutstandingPrincipal this allocation is negative, so any positive
                        // remaining capacity lets the full call through.
                        decimal additionalAllocationAmount=CalculateAdditionalAllocationAmount(pluginLimitArgOperator, BondAttempted, CallDate, AttemptedCallAmount);

                        // how much is remaining in the limit pool
                        decimal remainingCapacityAmount = Context.RemainingLimitAmounts[pluginLimitArgOperator][bondClass][modelyear];
                        if (remainingCapacityAmount > 0.0M)
                        {//there is some remaining room
                            // For example, a remaining capacity of 500 and an additional
                            // allocation of 400 leave 100, so the whole attempted amount is
                            // allowed.
                            if (remainingCapacityAmount - additionalAllocationAmount >= 0.0M)
                            {//the call recipient can fully accept the break
                                retval = AttemptedCallAmount;
                            }
                            else
                            {//but it may not have enough remaining space to fully accept the break
                                // Partial fill scales the call by the share of the allocation that
                                // fits. With remaining 300 and additional 400, the shortfall is
                                // 100 and unfilledFraction is 0.25, so 75% of AttemptedCallAmount is
                                // allowed. The ratio is rounded to 8 places before scaling.
                                decimal shortfall = additionalAllocationAmount - remainingCapacityAmount;
                                decimal unfilledFraction = Math.Round(shortfall / additionalAllocationAmount, 8);
                                decimal amounttocall = AttemptedCallAmount * (1.0M - unfilledFraction);
                                retval = amounttocall;
                            }
                        }
                        else if (remainingCapacityAmount == 0.0M)
                        {//sorry there is no room
                            retval = 0.0M;
                        }
                        else if (currentValue > 0.0M)
                        {//there is excess room to go back up to the target value
                            // Negative remaining capacity gives a negative amount whose size is at
                            // most the bond's current value. For example, a remaining capacity of
                            // -150 and a current value of 100 give -100.
                            callCost = Math.Min(Math.Abs(remainingCapacityAmount), currentValue);
                            retval = -1.0M * callCost;
                        }
                        // Taking the minimum lets the tightest constraint win when several apply.
                        limitval = Math.Min(retval, limitval);
                    }
                }
            }
            return limitval;
        }

        /// <summary>
        /// Computes the change this call would make to the limited quantity. Outstanding principal
        /// falls, so its value is negative. Amortization and calls rise by the called amount. Call
        /// expense comes from the bond's call-cost model, and interest changes from the current
        /// payment to the one recomputed on the principal left after the call.
        /// </summary>
        private decimal CalculateAdditionalAllocationAmount(PluginLimitArgOperator pluginLimitArgOperator, IDebtObject BondAttempted, DateTime CallDate, decimal AttemptedCallAmount)
        {
            decimal additionalAllocation = 0.0M;

            decimal bondRemaing = BondAttempted.RemainingPrincipalSchedule[CallDate];
            // make sure we can't call more than the remaining principal amount.
            AttemptedCallAmount = Math.Min(AttemptedCallAmount, bondRemaing);
            switch (pluginLimitArgOperator)
            {
                case PluginLimitArgOperator.OutstandingPrincipal:
                    additionalAllocation = -1.0M * AttemptedCallAmount;
                    break;
                case PluginLimitArgOperator.TotalAmortization:
                    additionalAllocation = AttemptedCallAmount;
                    break;
                case PluginLimitArgOperator.TotalCallExpense:
                    IRepaymentsCalculationMethod m;
                    m = ((IRepaymentsCalculationMethod)BondAttempted.PropertyValue(DebtPropertyName.RepaymentsMethod, CallDate));
                    // The bond's own repayments method, read on CallDate, prices the call.
                    additionalAllocation = m.CalculateOn(BondAttempted, CallDate, AttemptedCallAmount);
                    break;
                case PluginLimitArgOperator.TotalCalls:
                    additionalAllocation = AttemptedCallAmount;
                    break;
                case PluginLimitArgOperator.TotalInterest:
                    decimal EffectiveInterestAmount = BondAttempted.InterestPaymentSchedule[CallDate];
                    int index = BondAttempted.PaymentDates.IndexOf(CallDate);
                    // CallDate must be in PaymentDates and have an earlier payment date, because
                    // index - 1 is read.
                    DateTime PreviousPaymentDate = BondAttempted.PaymentDates[index - 1];
                    DateTime NextPaymentDate = BondAttempted.PaymentDates[index + 1];
                    IRepaymentsScheduleCalculationMethod interestMethod = _context.InterestPaymentMethods[(InterestPaymentOption)BondAttempted.PropertyValue(DebtPropertyName.InterestPayOption, CallDate)];
                    // For example, a current interest of 1200 and a payment of 900 recomputed on
                    // the reduced principal give -300.
                    additionalAllocation = interestMethod.CalculateOnePayment(BondAttempted, CallDate, PreviousPaymentDate, (bondRemaing - AttemptedCallAmount)) - EffectiveInterestAmount;
                    break;

            }
            return additionalAllocation;
        }

        /// <summary>
        /// Reads the bond's present value for the limited quantity on CallDate. TotalCalls sums
        /// minimum and model calls, and TotalAmortization adds amortization to that sum. Any other
        /// operator gives 0.
        /// </summary>
        private decimal GetCurrentValue(PluginLimitArgOperator op, IDebtObject bond, DateTime CallDate)
        {
            decimal value = 0.0M;
            switch (op)
            {
                case PluginLimitArgOperator.OutstandingPrincipal:
                    value = bond.RemainingPrincipalSchedule[CallDate];
                    break;
                case PluginLimitArgOperator.TotalAmortization:
                    value = bond.MinimumCallSchedule[CallDate];
                    value += bond.ModelCallSchedule[CallDate];
                    value += bond.AmortizationSchedule[CallDate];
                    break;
                case PluginLimitArgOperator.TotalCallExpense:
                    value = bond.CallCostSchedule[CallDate];
                    break;
                case PluginLimitArgOperator.TotalCalls:
                    value = bond.MinimumCallSchedule[CallDate];
                    value += bond.ModelCallSchedule[CallDate];
                    break;
                case PluginLimitArgOperator.TotalInterest:
                    value = bond.InterestPaymentSchedule[CallDate];
                    break;

            }
            return value;
        }

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get
            {
                // Matches the PluginContextAttribute on the class.
                return PluginContext.Limit_Processing;
            }
        }

        public PluginOperation Operation
        {
            get
            {
                return PluginOperation.Limit_Processor;
            }
        }

        public string Name
        {
            get
            {
                return "LimitProcessor";
            }
        }

        public string Version
        {
            get
            {
                return "1.0";
            }
        }

        #endregion

        #region IParameterizable Members

        public List<string> Operators
        {
            get
            {
                List<string> Operators = new List<string>();
                // These are the names that PreProcess and RuntimeCheck parse into
                // PluginLimitArgOperator.
                Operators.Add("OutstandingPrincipal");
                Operators.Add("TotalAmortization");
                Operators.Add("TotalCalls");
                Operators.Add("TotalInterest");
                Operators.Add("TotalCallExpense");
                return Operators;
            }
        }

        #endregion

        #region IRepaymentsAlgorithm Members

        public bool Initialized
        {
            get
            {
                // Stays false until Initialize receives a non-empty constraint list.
                return _initialized;
            }
        }

        public string Type
        {
            get
            {
                return EnumUtils.stringValueOf(PluginOperation.Limit_Processor);
            }
        }

        #endregion

        public override Object InitializeLifetimeService()
        {
            // A null lease keeps this remoted object alive for as long as its application domain,
            // so an idle proxy to it is not released.
            return null;
        }
    }
}
