using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// represents a annual cashflow entry for a debt object.
    /// </summary>
    [Serializable]
    public class BondCashflowEntry : IBondCashflowEntry
    {
        /// <summary>
        /// A plain record of one yearly bond cash flow result; it does not track changes.
        /// </summary>
        private int _BondID;
        private int _SetID;
        private string _SerialNumber;
        private int _FiscalYearDate;
        private decimal _AmortizationAmount;
        private decimal _InterestPaymentAmount;
        private decimal _CallAmount;
        private decimal _CallCost;
        private decimal _PrincipalRemaining;
        private decimal _FractionalInterestExpense;
        private decimal _InterestRate;
        private decimal _Premium_Discount;

        /// <summary>
        /// Each new entry starts with its own empty curve; the setter shares whatever dictionary it
        /// is given.
        /// </summary>
        private Dictionary<int, decimal> _MakeWholeRateCurve;
        private decimal _NPVMakeWholeRate;

        public BondCashflowEntry()
        {
            _BondID = 0;
            _SetID = 0;
            _SerialNumber = "";
            _FiscalYearDate = 0;
            _AmortizationAmount = 0.0M;
            _InterestPaymentAmount = 0.0M;
            _CallAmount = 0.0M;
            _CallCost = 0.0M;
            _PrincipalRemaining = 0.0M;
            _FractionalInterestExpense = 0.0M;
            _InterestRate = 0.0M;
            _Premium_Discount = 0.0M;
            // Starts empty rather than null, so callers can add curve points at once.
            _MakeWholeRateCurve = new Dictionary<int,decimal>();
            _NPVMakeWholeRate = 0.0M;
        }

        /// <summary>
        /// the database ID of the debt object this cashflow belongs to
        /// </summary>
        public int BondID
        {
            get { return _BondID; }
            set { _BondID = value; }
        }

        /// <summary>
        /// the set ID of the debt object this cashflow belongs to.
        /// </summary>
        public int SetID
        {
            get { return _SetID; }
            set { _SetID = value; }
        }

        /// <summary>
        /// the serial number of the debt object this cashflow belongs to
        /// </summary>
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// the fiscal year date of this become.  normally the 30 of sep
        /// </summary>
        public int FiscalYearDate
        {
            get { return _FiscalYearDate; }
            set { _FiscalYearDate = value; }
        }

        /// <summary>
        /// the principal amount of this cashflow entry
        /// </summary>
        public decimal AmortizationAmount
        {
            get { return _AmortizationAmount; }
            set { _AmortizationAmount = value; }
        }

        /// <summary>
        /// the interest amount of this cashflow entry
        /// </summary>
        public decimal InterestPaymentAmount
        {
            get { return _InterestPaymentAmount; }
            set { _InterestPaymentAmount = value; }
        }

        /// <summary>
        /// the call premium on this cashflow entry.  a positive figure is for points earned, a negative figure is points payed out
        /// </summary>
        public decimal CallAmount
        {
            get { return _CallAmount; }
            set { _CallAmount = value; }
        }

        /// <summary>
        /// the call cost associated with this cashflow entry.  this normally applies when a project is refinanced
        /// </summary>
        public decimal CallCost
        {
            get { return _CallCost; }
            set { _CallCost = value; }
        }

        /// <summary>
        /// the principal remaining on this loan after this cashflow entry
        /// </summary>
        public decimal PrincipalRemaining
        {
            get { return _PrincipalRemaining; }
            set { _PrincipalRemaining = value; }
        }

        /// <summary>
        /// the portion of interest expense payment due this period that is withheld from escrow at ten of period end
        /// </summary>
        public decimal FractionalInterestExpense
        {
            get { return _FractionalInterestExpense; }
            set { _FractionalInterestExpense = value; }
        }

        /// <summary>
        /// the interest rate of the loan for this fiscal year
        /// </summary>
        public decimal InterestRate
        {
            get { return _InterestRate; }
            set { _InterestRate = value; }
        }

        /// <summary>
        /// the premium or discount on this cashflow.  a higher to bonds original issue price indicates a premium
        /// </summary>
        public decimal Premium_Discount
        {
            get { return _Premium_Discount; }
            set { _Premium_Discount = value; }
        }

        /// <summary>
        /// the make whole rate curve for this bond
        /// </summary>
        public Dictionary<int, decimal> MakeWholeRateCurve
        {
            get { return _MakeWholeRateCurve; }
            set { _MakeWholeRateCurve = value; }
        }

        /// <summary>
        /// the NPV of the make whole rate for this instrument
        /// </summary>
        public decimal NPVMakeWholeRate
        {
            get { return _NPVMakeWholeRate; }
            set { _NPVMakeWholeRate = value; }
        }
    }
}
