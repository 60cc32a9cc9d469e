/*
 * One fiscal year of results: year-level decimal totals, per-class totals in int-keyed
 * dictionaries, debt groups keyed by LegacyBondType, and the bond cash flows and rolls behind
 * them.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IResultsTableEntry
    {
        int FiscalYear { get; set; }
        decimal EstimatedRevenue { get; set; }
        decimal SurplusAmount { get; set; }
        decimal PowerObligationsAmount { get; set; }
        decimal FederalDebtServiceOffsetAmt { get; set; }
        decimal NonFederalDebtServiceOffsetAmt { get; set; }
        /// <summary>
        /// TotalDebtService is its own settable field, so nothing in the interface sums the other
        /// amounts into it.
        /// </summary>
        decimal TotalDebtService { get; set; }
        decimal FloatingRateRelatedExpense { get; set; }
        decimal MakeWholeDiscount { get; set; }
        decimal MakeWholePenalty { get; set; }
        Dictionary<int, decimal> Class_AmortizationTotals { get; set; }
        Dictionary<int, decimal> Class_InterestExpenseTotals { get; set; }
        Dictionary<int, decimal> Class_CallTotals { get; set; }
        Dictionary<int, decimal> Class_CallExpenseTotals { get; set; }
        Dictionary<int, decimal> Class_PrincipalRemainingTotals { get; set; }
        Dictionary<int, decimal> Class_MakeWholeDiscounts { get; set; }
        Dictionary<int, decimal> Class_MakeWholePremiums { get; set; }
        /// <summary>
        /// Keyed by LegacyBondType, so each legacy type holds at most one debt group.
        /// </summary>
        Dictionary<LegacyBondType, IDebtGroup> DebtGroupsList { get; set; }
        IBondCashFlowsCollection DebtCashflows { get; set; }
        IBondRollCollection BondRolls { get; set; }
    }

}
