/*
 * Holds the computed results for one fiscal year. These are scalar totals such as revenue, debt
 * service and surplus, totals split by int key across several dictionaries, and references to the
 * year's debt groups, cash flows and bond rolls. It does no computation itself, and every property
 * is a plain get/set over its field. The constructor zeroes the scalars and creates empty
 * dictionaries and collections, so callers can add to them right away. DebtGroupsList is the
 * exception and starts null.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Summary description for ResultsTableEntry.
    /// </summary>
    /// 
    [Serializable()]
    public class ResultsTableEntry: IResultsTableEntry
    {
        private int _FiscalYear;
        private decimal _EstimatedRevenue;
        private decimal _TotalDebtService;
        private decimal _SurplusAmount;
        private decimal _FederalDebtServiceOffsetAmt;
        private decimal _NonFederalDebtServiceOffsetAmt;
        private decimal _PowerObligationsAmount;
        private decimal _FloatingRateRelatedExpense;
        private decimal _MakeWholeDiscount;
        private decimal _MakeWholePenalty;
        /// <summary>
        /// Each of these dictionaries maps an int key to a decimal total. An absent key has no
        /// entry rather than a 0, and reading it through the indexer throws KeyNotFoundException,
        /// so readers must check the key first.
        /// </summary>
        private Dictionary<int, decimal> _Class_AmortizationTotals;
        private Dictionary < int, decimal> _Class_InterestExpenseTotals;
        private Dictionary<int, decimal> _Class_CallTotals;
        private Dictionary<int, decimal> _Class_CallExpenseTotals;
        private Dictionary<int, decimal> _Class_PrincipalRemainingTotals;
        private Dictionary<int, decimal> _Class_MakeWholeDiscounts;
        private Dictionary<int, decimal> _Class_MakeWholePremiums;
        /// <summary>
        /// The constructor does not create this, so it stays null until assigned.
        /// </summary>
        private Dictionary<LegacyBondType, IDebtGroup> _DebtGroupsList;
        /// <summary>
        /// Typed as the interface, but the constructor fills it with the concrete
        /// BondCashFlowsCollection from this assembly.
        /// </summary>
        private IBondCashFlowsCollection _DebtCashflows;
        private IBondRollCollection _BondRolls;

        public int FiscalYear
        {
            get { return _FiscalYear; }
            set { _FiscalYear = value; }
        }
        public decimal EstimatedRevenue
        {
            get { return _EstimatedRevenue; }
            set { _EstimatedRevenue = value; }
        }
        public decimal SurplusAmount
        {
            get { return _SurplusAmount; }
            set { _SurplusAmount = value; }
        }
        public decimal PowerObligationsAmount
        {
            get { return _PowerObligationsAmount; }
            set { _PowerObligationsAmount = value; }
        }
        public decimal FederalDebtServiceOffsetAmt
        {
            get { return _FederalDebtServiceOffsetAmt; }
            set { _FederalDebtServiceOffsetAmt = value; }
        }
        public decimal NonFederalDebtServiceOffsetAmt
        {
            get { return _NonFederalDebtServiceOffsetAmt; }
            set { _NonFederalDebtServiceOffsetAmt = value; }
        }
        /// <summary>
        /// Stored exactly as set; nothing here checks it against the keyed totals.
        /// </summary>
        public decimal TotalDebtService
        {
            get { return _TotalDebtService; }
            set { _TotalDebtService = value; }
        }
        public decimal FloatingRateRelatedExpense
        {
            get { return _FloatingRateRelatedExpense; }
            set { _FloatingRateRelatedExpense = value; }
        }
        public decimal MakeWholeDiscount
        {
            get { return _MakeWholeDiscount; }
            set { _MakeWholeDiscount = value; }
        }
        public decimal MakeWholePenalty
        {
            get { return _MakeWholePenalty; }
            set { _MakeWholePenalty = value; }
        }
        /// <summary>
        /// The setters on the dictionary and collection properties replace the reference itself. A
        /// caller still holding the old instance keeps writing to an object that is no longer
        /// attached to this entry.
        /// </summary>
        public Dictionary<int, decimal> Class_AmortizationTotals
        {
            get { return _Class_AmortizationTotals; }
            set { _Class_AmortizationTotals = value; }
        }
        public Dictionary<int, decimal> Class_InterestExpenseTotals
        {
            get { return _Class_InterestExpenseTotals; }
            set { _Class_InterestExpenseTotals = value; }
        }
        public Dictionary<int, decimal> Class_CallTotals
        {
            get { return _Class_CallTotals; }
            set { _Class_CallTotals = value; }
        }
        public Dictionary<int, decimal> Class_CallExpenseTotals
        {
            get { return _Class_CallExpenseTotals; }
            set { _Class_CallExpenseTotals = value; }
        }
        public Dictionary<int, decimal> Class_PrincipalRemainingTotals
        {
            get { return _Class_PrincipalRemainingTotals; }
            set { _Class_PrincipalRemainingTotals = value; }
        }
        public Dictionary<int, decimal> Class_MakeWholeDiscounts
        {
            get { return _Class_MakeWholeDiscounts; }
            set { _Class_MakeWholeDiscounts = value; }
        }
        public Dictionary<int, decimal> Class_MakeWholePremiums
        {
            get { return _Class_MakeWholePremiums; }
            set { _Class_MakeWholePremiums = value; }
        }
        /// <summary>
        /// Keyed by LegacyBondType, so the dictionary holds at most one debt group per bond type.
        /// </summary>
        public Dictionary<LegacyBondType, IDebtGroup> DebtGroupsList
        {
            get { return _DebtGroupsList; }
            set { _DebtGroupsList = value; }
        }
        public IBondCashFlowsCollection DebtCashflows
        {
            get { return _DebtCashflows; }
            set { _DebtCashflows = value; }
        }
        public IBondRollCollection BondRolls
        {
            get { return _BondRolls; }
            set { _BondRolls = value; }
        }

        /// <summary>
        /// The year and all scalars start at 0, so an entry that was never filled in reads as all
        /// zeros instead of failing.
        /// </summary>
        public ResultsTableEntry()
        {
            _FiscalYear = 0;
            _EstimatedRevenue = 0.0M;
            _SurplusAmount = 0.0M;
            _PowerObligationsAmount = 0.0M;
            _FederalDebtServiceOffsetAmt = 0.0M;
            _NonFederalDebtServiceOffsetAmt = 0.0M;
            _TotalDebtService = 0.0M;
            _FloatingRateRelatedExpense = 0.0M;
            _MakeWholeDiscount = 0.0M;
            _MakeWholePenalty = 0.0M;
            _Class_AmortizationTotals = new Dictionary<int, decimal>();
            _Class_InterestExpenseTotals = new Dictionary<int, decimal>();
            _Class_CallTotals = new Dictionary<int, decimal>();
            _Class_CallExpenseTotals = new Dictionary<int, decimal>();
            _Class_PrincipalRemainingTotals = new Dictionary<int, decimal>();
            _Class_MakeWholeDiscounts = new Dictionary<int, decimal>();
            _Class_MakeWholePremiums = new Dictionary<int, decimal>();

            // Both collections start empty. BondCashFlowsCollection creates each named list on its
            // first AddCashFlowEntry.
            _DebtCashflows = new BondCashFlowsCollection();
            _BondRolls = new BondRollCollection();

        }
    }
}
