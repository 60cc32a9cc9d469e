/*
 * Builds the paid-interest schedule of a debt from its payment dates. CalculateOn walks the dates
 * and gets each period's interest from CalculateOnePayment: remaining principal at the payment
 * date times the interest rate times the debt's own day-count fraction for the period. It splits
 * that interest between the payment date and the date a year earlier by a GAAP fraction for the
 * study's fiscal-year model, then folds the interest schedule into the debt's PaymentSchedule.
 * Initialize must first receive a non-null context, or CalculateOn returns an empty schedule.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
    [Serializable()]
    [PluginOperationAttribute(PluginOperation.Interest_Payment_Method)]
    [PluginContextAttribute(PluginContext.Debt_Object)]
    public class InterestScheduleCalculator : MarshalByRefObject, IRepaymentsScheduleCalculationMethod
    {
        private bool _Initialized;
        /// <summary>
        /// Kept so CalculateOn can reach the study's fiscal-year model for the GAAP split.
        /// </summary>
        private IRepaymentRuntimeContext _Context;

        public InterestScheduleCalculator()
        {
            this._Initialized = false;
        }

        public void Initialize(IRepaymentRuntimeContext context)
        {
            this._Context = context;
            if (this._Context != null)
            {
                _Initialized = true;
            }
            else
            {
                _Initialized = false;
            }
        }

        public Dictionary<DateTime, decimal> CalculateOn(IDebtObject bond)
        {
            // The schedule is cleared even when uninitialized, so such a call returns it empty and
            // leaves PaymentSchedule untouched.
            bond.InterestPaymentSchedule.Clear();

            if (this._Initialized)
            {
                DateTime firstPaymentDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.FirstCouponDate);

                DateTime issueDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.IssueDate);
                DateTime lastPaymentDate = issueDate;

                foreach (DateTime paymentDate in bond.PaymentDates)
                {
                    if (paymentDate >= firstPaymentDate)
                    {
                        decimal Payment;

                        Payment = this.CalculateOnePayment(bond, paymentDate, lastPaymentDate);

						decimal gaapFraction = RepaymentsDatabaseAccessLayer.Utils.GetGAAPFraction(bond, paymentDate, _Context.StudyContext.StudyParams.FiscalYearModel);

						// Any fraction above -0.00001 splits the payment. With a fraction of 0.25
						// and a payment of 1,000, 250 goes to the same day a year earlier and 750
						// stays on the payment date.
						if (gaapFraction > new decimal(-0.00001))
						{
							bond.InterestPaymentSchedule[paymentDate.AddYears(-1)] = Payment * gaapFraction;
							bond.InterestPaymentSchedule[paymentDate] = Payment * (1 - gaapFraction);
						}
						else
						{
							bond.InterestPaymentSchedule[paymentDate] = Payment;
						}
                    }
                    // The previous date moves on every payment date, including those before the
                    // first coupon date. The first coupon therefore accrues from the last payment
                    // date before it, or from the issue date if there is none.
                    lastPaymentDate = paymentDate;
                }

                //always normalize after an interest schedule calculation
                bond.PaymentSchedule = RepaymentsDatabaseAccessLayer.Utils.SumSchedules(bond.PaymentSchedule, bond.InterestPaymentSchedule);
            }

            return bond.InterestPaymentSchedule;
        }

        public Dictionary<DateTime, decimal> CalculateOn(IExpenseObject exp)
        {
            // Expense objects get a new empty schedule; nothing is computed.
            return new Dictionary<DateTime, decimal>();
        }

        public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate)
        {
            decimal interest = new decimal(0.0);
            decimal principal = new decimal(0.0);
            decimal interestRate = bond.GetInterestRate(PaymentDate);
            IRepaymentsDayCountMethod dayCountMethod = (IRepaymentsDayCountMethod)bond.PropertyValue(DebtPropertyName.DayCountMethod, PaymentDate);

            // With no remaining principal recorded at the payment date, principal and interest
            // stay 0. Example: principal 1,000,000, rate 0.05 and a fraction of 0.5 give 25,000.
            if (bond.RemainingPrincipalSchedule.ContainsKey(PaymentDate))
            {
                principal = bond.RemainingPrincipalSchedule[PaymentDate];
            }
            decimal dateFraction = dayCountMethod.CalculateDateFraction(PaymentDate, PreviousDate);
            interest = principal * interestRate * dateFraction;
            return interest;
        }

        /// <summary>
        /// Same formula as the overload above, but the caller supplies the principal as Amount
        /// instead of it being read from RemainingPrincipalSchedule.
        /// </summary>
        public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate, decimal Amount)
        {
            decimal interest = new decimal(0.0);
            decimal interestRate = bond.GetInterestRate(PaymentDate);
            IRepaymentsDayCountMethod dayCountMethod = (IRepaymentsDayCountMethod)bond.PropertyValue(DebtPropertyName.DayCountMethod, PaymentDate);
            decimal dateFraction = dayCountMethod.CalculateDateFraction(PaymentDate, PreviousDate);
            interest = Amount * interestRate * dateFraction;
            return interest;
        }

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get { return PluginContext.Debt_Object; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Interest_Payment_Method; }
        }

        public string Name
        {
            get { return "Paid Interest Schedule Calculator"; }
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

        #region IRepaymentsPlugin Members

        public string Type
        {
            get { return EnumUtils.stringValueOf(InterestPaymentOption.Paid); }
        }

        #endregion
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
