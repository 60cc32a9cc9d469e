using System;
using System.Collections.Generic;
using System.Linq;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace RepaymentPlugins
{
    /// <summary>
    /// This class implements the Additional Interest Schedule Calculator Plugin.  The
    /// Additional Interest Schedule Calculator implements the IRepaymentsScheduleCalculationMethod
    /// interface as defined by the Repayment Plugins Architecture.  Any class that
    /// implements the IRepaymentsScheduleCalculationMethod interface must implement methods
    /// to support the ability to manipulate a schedule.  There are three main capabilities that
    /// a schedule calculator must implement.  Each is described below:
    ///     1) Calculate bond payments from data defined in the scenarios parameter configuration file - The
    ///         schedule calculator must support the ability to calculate a complete bond object's
    ///         schedule data from data defined in the parameter file associated with the scenario.
    ///         This allows all bond payments to be calculated from the information defined in the
    ///         parameter file.
    ///     2)  Calculate bond payments from the data defined in a user input file - The schdule calculator
    ///         must support the ability to calculate a complete bond object's schedule data from data
    ///         defined in one or more user input files defined in the controller (specifically, from
    ///         within the ScenarioObjectDefinition exported file).
    ///     3)  Calculate on one payment date - The schedule calculator must support the ability to calculate
    ///         the properties of a bond object on a given payment date.   The additional interest schedule
    ///         calculator will compute additional interest expense only
    /// </summary>
    [PluginContext(PluginContext.Debt_Object)]
    [PluginOperation(PluginOperation.Additional_Interest_Schedule_Calculator)]
    [Serializable]
    public class AdditionalInterestScheduleCalculator : MarshalByRefObject, IRepaymentsScheduleCalculationMethod
    {
        /// <summary>
        /// Standard repayments plugin interface attribute to identify if the plugin has
        /// been initialized by the controller
        /// </summary>
        private bool _Initialized; 
        
        // The runtime context - this attribute is initialized within the 
        // Initialize method passed to the plugin through the
        // IRepaymentObjectCalculationMethod interface.  This context attribute
        // is read-only from within the implemented plugin class. 
        private IRepaymentRuntimeContext _Context;

        /// <summary>
        /// The default constructor - 
        /// The constructor sets the plugin's runtime context to null.
        /// The controller will initialize the _Context variable after the 
        /// plugin is created and before it is used.
        /// </summary>
        public AdditionalInterestScheduleCalculator()
        {
            _Initialized = false;
        }

        /// <summary>
        /// Initializes the additional interest schedule calculator
        /// </summary>
        /// <param name="context">The repayment runtime context object</param>
        public void Initialize(IRepaymentRuntimeContext context)
        {
            _Context = context;
            if (_Context != null)
                _Initialized = true;
            else
                _Initialized = false;
        }

        /// <summary>
        /// Calculates interest associated with interest changes between scheduled coupon period.  This 
        /// occurs when a bond is issued after the coupon start date.
        /// </summary>
        /// <param name="bond"></param>
        /// <returns>A dictionary containing dates and corresponding additional interest expense
        /// associated with that date.</returns>
        public Dictionary<System.DateTime, System.Decimal> CalculateOn(IDebtObject bond)
        {
            var maturityDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.MaturityDate);
            var issue = (DateTime) bond.MergedPropertyValue(DebtPropertyName.IssueDate);
            // Unlike the call premium, the day-count method here is read from merged properties
            // rather than for a specific date.
            var method = (IRepaymentsDayCountMethod)bond.MergedPropertyValue(DebtPropertyName.DayCountMethod);
            var interestRate = bond.GetInterestRate(issue);
            var initialPrincipal = (decimal)bond.MergedPropertyValue(DebtPropertyName.InitialPrincipal);
            // Interest runs from the issue date to maturity on the full principal, using the rate
            // in force at issue.
            var fraction = method.CalculateDateFraction(issue, maturityDate);
            // Example: 1,000,000 principal at 0.05 for a fraction of 0.5 gives 25,000.
            var amount = initialPrincipal * interestRate * fraction;
            var gaap = Utils.GetGAAPFraction(bond, issue, _Context.StudyContext.StudyParams.FiscalYearModel);
            // When a split applies, the earlier share is booked one year before the issue date.
            if (gaap > -1)
            {
                bond.AdditionalInterestExpenseSchedule[issue.AddYears(-1)] = amount * gaap;
                bond.AdditionalInterestExpenseSchedule[issue] = amount * (1 - gaap);
            }
            else
                bond.AdditionalInterestExpenseSchedule[issue] = amount;
            // Split or not, the additional interest is added to the payment schedule.
            bond.PaymentSchedule = Utils.SumSchedules(bond.PaymentSchedule, bond.AdditionalInterestExpenseSchedule);

            return bond.AdditionalInterestExpenseSchedule;
        }

        /// <summary>
        /// Dummy method - No schedule calculation for expense objects
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public Dictionary<System.DateTime, System.Decimal> CalculateOn(IExpenseObject exp)
        {
            return new Dictionary<DateTime, decimal>();
        }

        /// <summary>
        /// Calculates the additional interest for one period on the bond's principal amount
        /// </summary>
        /// <param name="bond"></param>
        /// <param name="PaymentDate">The end of the period</param>
        /// <param name="PreviousDate">The start of the period</param>
        /// <returns>The additional interest for the period</returns>
        public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate)
        {
            var initialPrincipal = (decimal)bond.MergedPropertyValue(DebtPropertyName.InitialPrincipal);
            return CalculateOnePayment(bond, PaymentDate, PreviousDate, initialPrincipal);
        }

        /// <summary>
        /// Calculates the additional interest for one period on the given amount, with the rate in
        /// force at the start of the period as CalculateOn does
        /// </summary>
        /// <param name="bond"></param>
        /// <param name="PaymentDate">The end of the period</param>
        /// <param name="PreviousDate">The start of the period</param>
        /// <param name="Amount">The principal the interest runs on</param>
        /// <returns>The additional interest for the period</returns>
        public decimal CalculateOnePayment(IDebtObject bond, DateTime PaymentDate, DateTime PreviousDate, decimal Amount)
        {
            var method = (IRepaymentsDayCountMethod)bond.MergedPropertyValue(DebtPropertyName.DayCountMethod);
            var interestRate = bond.GetInterestRate(PreviousDate);
            var fraction = method.CalculateDateFraction(PreviousDate, PaymentDate);
            return Amount * interestRate * fraction;
        }

        /// <summary>
        /// Standard repayments plugin interface attribute containing the context in which
        /// the Plugin can operate
        /// </summary>
        public PluginContext Context
        {
            get { return PluginContext.Debt_Object; }
        }
        /// <summary>
        /// Standard repayments plugin interface attribute containing the operation the 
        /// plugin executes.
        /// </summary>
        public PluginOperation Operation
        {
            get { return PluginOperation.Additional_Interest_Schedule_Calculator; }
        }
        /// <summary>
        /// Standard repayments plugin interface attribute containing the name of the Plugin
        /// </summary>
        public string Name
        {
            get { return "AdditionalInterestScheduleCalculator"; }
        }
        /// <summary>
        /// Standard repayments plugin interface attribute containing the version of the Plugin
        /// </summary>
        public string Version
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// Standard repayments plugin interface attribute that gets the methodology's operators.
        /// In this implementation, the methodology's supported operators is an empty list because
        /// the method does not use operators.
        /// </summary>
        public List<string> Operators
        {
            get
            {
                List<string> ops = new List<string>();
                return ops;
            }
        }
        /// <summary>
        /// Standard repayments plugin interface attribute returning the fact the
        /// plugin is initialized and ready to use.
        /// </summary>
        public bool Initialized
        {
            get { return _Initialized; }
        }
        /// <summary>
        /// Standard repayments plugin interface attribute returning the enumerated
        /// type object as a string.  We need this attribute since we need to ascertain 
        /// the type of the methodology as it appears in the user configuration file
        /// </summary>
        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.Additional_Interest_Schedule_Calculator); }
        }

        /// <summary>
        /// The following on ensures that the class will never create a lease.  Since this 
        /// class is an MarshalByRefObject, it instantiates a lease when it is used across 
        /// application domains.  When the lease expires,  the garbage collector sets it for
        /// deletion.  This method will create in infinite lease that prevents this from happening.
        /// This will maintain the communication channel between the client app and the class instance.
        /// Don't forget to delete the class explicitely.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
