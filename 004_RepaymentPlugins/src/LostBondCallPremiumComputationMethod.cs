/*
 * Computes a make-whole call premium for redeeming part of a bond on a date. It values the bond's
 * remaining scheduled payments at forward rates plus an optional spread, takes the redeemed share
 * of that value and subtracts the redeemed amount. CalculateOn records the premium in
 * MakeWholePDSchedule, and LostBondValuation records the rates it used, keyed by period length in
 * model years, in MakeWholeRateSchedule under the valuation date. Both read the fiscal-year model
 * through the runtime context, so Initialize must have received a non-null context.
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
    public class LostBondCallPremiumComputationMethod : MarshalByRefObject, IRepaymentsCalculationMethod
    {
        #region Member Variables
        bool _Initialized;
        IRepaymentRuntimeContext _Context;
        #endregion

        #region Cstors
        public LostBondCallPremiumComputationMethod()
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
            decimal MakeWhole = 0.0M;
            decimal RemainingPrincipal = bond.GetRemainingPrincipal(Date);
            decimal lbv = LostBondValuation(bond, Date);
            // With zero remaining principal the premium is just -Amount. Example: Amount 100,
            // remaining principal 1000 and valuation 1100 give 110 - 100 = 10.
            if (RemainingPrincipal != 0.0M)
            {
               MakeWhole = (Amount / RemainingPrincipal) * lbv;
            }
            MakeWhole = MakeWhole - Amount;
            // Overwrites any premium already recorded for this date.
            bond.MakeWholePDSchedule[Date] = MakeWhole;
            return MakeWhole;
        }
        decimal LostBondValuation(IDebtObject bond, DateTime RefDate)
        {
            // Both rate tables are read as of the valuation date; the spread table may be null, in
            // which case no spread is added.
            ForwardTable baserate = (ForwardTable) bond.PropertyValue(
            DebtPropertyName.InterestRateForwardTable, RefDate);
            ForwardTable spreadrate = (ForwardTable) bond.PropertyValue(DebtPropertyName.InterestRateSpreadTable, RefDate);
            decimal lbv = 0.0M;
            Dictionary<DateTime, decimal> Sch = bond.PaymentSchedule;
            Dictionary<DateTime, decimal> NewSch = new Dictionary<DateTime, decimal>();
            Dictionary<int, decimal> Rates = new Dictionary<int, decimal>();
            // Get the payment dates in chronological order
            List<DateTime> DateKeys = new List<DateTime>();
            DateKeys.AddRange(Sch.Keys);
            DateKeys.Sort();
            int ScheduleLength = DateKeys.Count;
        // An empty schedule yields a valuation of 0 and stores an empty rate map.
        if (ScheduleLength > 0)
            {
                DateTime CurrentDate = RefDate;
                int RefYear = Utils.MapDateTimeToModelYear(RefDate, _Context.StudyContext.StudyParams.FiscalYearModel);
                // Stays 0 when no payment falls on or after the valuation date.
                int FirstPeriod = 0;
                // Find the first coupon to be paid on or after the valuation date
                for (int i = 0; i < ScheduleLength; ++i)
                {
                    DateTime NextDate = DateKeys[i];
                    if (NextDate >= CurrentDate)
                    {
                        FirstPeriod = i;
                        break;
                    }
                }
                decimal PreviousValuation = 0.0M;
                // Walks from the last payment back toward the valuation date and stops at the
                // first date on or before it, so only strictly later payments are valued.
                for (int i = ScheduleLength - 1; i >= 0; --i)
                {
                    DateTime NextDate = DateKeys[i];
                    if (NextDate <= CurrentDate)
                        break;
                    decimal CurrentPayment = Sch[NextDate];
                    int FutureYear = Utils.MapDateTimeToModelYear(NextDate, _Context.StudyContext.StudyParams.FiscalYearModel);
                    // Periods are at least one model year; a payment in the valuation's own model
                    // year uses length 1.
                    int PeriodLength = Math.Max(1, FutureYear - RefYear);

                    // Table rates are percentages, hence the division by 100.
                    decimal Forward = baserate.GetRate(RefYear, 3, Convert.ToDecimal(PeriodLength), RateSelectionMethod.Interpolate)/100M;
                    decimal SpreadFowardRate = 0;
                    if( spreadrate != null)
                     SpreadFowardRate = spreadrate.GetRate(RefYear, 3, Convert.ToDecimal(PeriodLength), RateSelectionMethod.Interpolate) / 100M;
                    decimal rate = Forward + SpreadFowardRate;
                    decimal fraction = 1.0M;
                    // Scales the accrued value carried into the earliest valued payment by the
                    // part of its period still remaining. This is days to the payment divided by
                    // days since the prior payment, or 183 if it is the first scheduled payment.
                    // For example, 90 days left of a 180-day period gives 0.5.
                    if (i == FirstPeriod)
                    {
                        TimeSpan lifeinterval = NextDate - CurrentDate;
                        int length = 183;
                        if (i > 0)
                        {
                            DateTime priordate = DateKeys[i - 1];
                            TimeSpan interval = NextDate - priordate;
                            length = interval.Days;
                        }
                        if (lifeinterval.Days > 0)
                        {
                            fraction = Convert.ToDecimal(lifeinterval.Days) / Convert.ToDecimal(length);
                        }
                    }
                    // Semiannual discounting: each payment, less the carried accrual, is divided
                    // by 1 + rate/2. Example at rate 0.06: a final payment of 1030 discounts to
                    // 1000 and carries 30. An earlier payment of 30 with fraction 1 nets to 0,
                    // giving a valuation of 1000.
                    decimal testPayment = CurrentPayment;
                    testPayment = testPayment - fraction * PreviousValuation;
                    decimal oneplus = 1.00M + rate / 2.0M;
                    decimal Valuation = testPayment / oneplus;
                    PreviousValuation = PreviousValuation + Valuation * (rate / 2.0M);
                    NewSch.Add(NextDate, Valuation);
                    // Keeps the first rate seen for each period length, which comes from the
                    // latest payment in that period because the loop runs backward.
                    if (!Rates.ContainsKey(PeriodLength))
                    {
                        Rates.Add(PeriodLength, rate);
                    }
                    lbv = lbv + Valuation;
                }
            }
            // Store the rates used to value the lost bond in the make whole rate schedule.
            bond.MakeWholeRateSchedule[RefDate] = Rates;
            return lbv;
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
            get { return "Lost Bond Call Premium Computation Method"; }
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
            get { return _Initialized; }
        }

        public string Type
        {
            // Identifies this plugin as the NPV call premium method.
            get { return EnumUtils.stringValueOf(CallPremiumComputationMethod.NPV); }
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
