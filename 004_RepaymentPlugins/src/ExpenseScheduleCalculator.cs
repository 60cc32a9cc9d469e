/*
 * Builds expense payment schedules for debt objects. For each related expense, the fee is split
 * between the date one year before it was incurred and the incurred date, using a GAAP fraction
 * from its maturity date, the study's fiscal-year model and its day-count method. The debt-level
 * CalculateOn sums these per-expense schedules and stores the total as the debt's ExpenseSchedule.
 * The CalculateOnePayment overloads recompute every expense the same way and read a single date.
 * All calculations read study parameters through the runtime context, so Initialize must have
 * received a non-null context.
 */
using System;
using System.Collections.Generic;
using RepaymentsDatabaseAccessLayer;
using PluginArchitecture;

namespace RepaymentPlugins
{
    [PluginOperation(PluginOperation.Expense_Schedule_Calculator)]
    [PluginContext(PluginContext.Debt_Object)]
    [Serializable]
    public class ExpenseScheduleCalculator : MarshalByRefObject, IRepaymentsScheduleCalculationMethod
	{
        #region Member Variables
        bool _Initialized;
        /// <summary>
        /// Supplies the fiscal-year model through StudyContext.StudyParams.
        /// </summary>
        IRepaymentRuntimeContext _Context;        
        #endregion

		#region Cstors
        public ExpenseScheduleCalculator()
        {
            _Initialized = false;
        }
		#endregion

        #region IRepaymentsScheduleCalculationMethod Members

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

        public Dictionary<DateTime, decimal> CalculateOn(IDebtObject obj)
        {
            Dictionary<DateTime, decimal> results = new Dictionary<DateTime, decimal>();
            foreach (IExpenseObject Exp in obj.RelatedExpenses)
            {
                // Recomputes and overwrites the expense's own PaymentSchedule before adding it in;
                // a debt with no related expenses gets an empty schedule stored.
                CalculateOn(Exp);
                results = Utils.SumSchedules(results, Exp.PaymentSchedule);
            }
            obj.ExpenseSchedule = results;
            return results;
        }

        public Dictionary<DateTime, decimal> CalculateOn(IExpenseObject exp)
        {
            DateTime Datedincurred = (DateTime)exp[ExpensePropertyName.PaymentDate];
            decimal FeeAmount = (decimal)exp[ExpensePropertyName.AdjustmentAmount];
            // A zero or negative fee, or a payment date of DateTime.MinValue, returns the existing
            // schedule untouched rather than clearing it.
            if (FeeAmount <= 0.0M || Datedincurred <= DateTime.MinValue)
                return exp.PaymentSchedule;
            DateTime IssueDate = (DateTime)exp[ExpensePropertyName.IssueDate];
            DateTime MatDate = (DateTime)exp[ExpensePropertyName.MaturityDate];
            DateTime ModelMatDat = Utils.MapDateTimeToModelDateTime(IssueDate, MatDate);
            IRepaymentsDayCountMethod dcm = (IRepaymentsDayCountMethod)exp[ExpensePropertyName.DayCountMethod];
            // The fraction of the fee assigned to the prior year depends on the mapped maturity
            // date, the fiscal-year model and the expense's day-count method.
            decimal GAAPFraction = Utils.CalculateGAAPFraction(ModelMatDat,
                _Context.StudyContext.StudyParams.FiscalYearModel, dcm);
            // Clearing first leaves exactly the two entries written below.
            exp.PaymentSchedule.Clear();
            DateTime ModelDate = Utils.MapDateTimeToModelDateTime(Datedincurred,
                                    _Context.StudyContext.StudyParams.FiscalYearModel);
            // AddYears on February 29 lands on February 28 of the prior year.
            DateTime PriorDate = Datedincurred.AddYears(-1);
            // Example: fee 1000 with fraction 0.25 puts 250 one year before the incurred date and
            // 750 on it, so the two entries always sum to the fee.
            exp.PaymentSchedule[PriorDate] = FeeAmount * GAAPFraction;
            exp.PaymentSchedule[Datedincurred] = FeeAmount * (1M - GAAPFraction);
            return exp.PaymentSchedule;
        }

        /// <summary>
        /// The debt object's expense on one payment date: the sum of its related expenses'
        /// schedules on that date, recomputed as CalculateOn does.
        /// </summary>
        public decimal CalculateOnePayment(IDebtObject obj, DateTime PaymentDate, DateTime PreviousDate)
        {
            decimal Payment = 0.0M;
            foreach (IExpenseObject Exp in obj.RelatedExpenses)
            {
                // Each call recomputes the expense and overwrites its stored PaymentSchedule as a
                // side effect.
                Dictionary<DateTime, decimal> schedule = CalculateOn(Exp);
                if (schedule.ContainsKey(PaymentDate))
                    Payment += schedule[PaymentDate];
            }
            return Payment;
        }

        /// <summary>
        /// As above, with Amount in place of each related expense's total cost, split in the same
        /// shares.
        /// </summary>
        public decimal CalculateOnePayment(IDebtObject obj, DateTime PaymentDate, DateTime PreviousDate, decimal Amount)
        {
            decimal Payment = 0.0M;
            foreach (IExpenseObject Exp in obj.RelatedExpenses)
            {
                // Scales Amount by the expense's share on PaymentDate. For example, Amount 400
                // with a 250 share of a 1000 fee adds 100. Expenses with a non-positive fee
                // contribute nothing and avoid division by zero.
                decimal FeeAmount = (decimal)Exp[ExpensePropertyName.AdjustmentAmount];
                Dictionary<DateTime, decimal> schedule = CalculateOn(Exp);
                if (FeeAmount > 0.0M && schedule.ContainsKey(PaymentDate))
                    Payment += Amount * schedule[PaymentDate] / FeeAmount;
            }
            return Payment;
        }

        public PluginContext Context
        {
            get { return PluginContext.Debt_Object; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Expense_Schedule_Calculator; }
        }

        public string Name
        {
            get { return "ExpenseScheduleCalculator"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// No operators apply; a new empty list is returned on each read.
        /// </summary>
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
            get { return EnumUtils.stringValueOf(PluginOperation.Expense_Schedule_Calculator); }
        }

        #endregion
        
        /// <summary>
        /// A null lease keeps the remoting object alive for as long as it is referenced.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
