/*
 * Holds everything one study run reads: study parameters, constraints, debt classes, bonds and
 * expenses split into federal, non-federal and replacement groups, cash flows, lookup tables and
 * per-bond detail, plus the constraint evaluation and results it produces.
 * IRepaymentRuntimeContext reaches it through StudyContext. Every property of IRepaymentsDataSet
 * has a same-named, same-typed counterpart here, so a data set's contents can be assigned across
 * one property at a time.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentContext
    {
        IStudyParameters StudyParams { get; set; }
        IModelConstraints Constraints { get; set; }
        decimal Volatility { get; set; }
        Dictionary<string, IDebtClass> DebtClassList { get; set; }
        Dictionary<string, string> DebtClassIDMap { get; set; }
        List<IExpenseObject> FedHistExpenses { get; set; }
        List<IExpenseObject> FedProjExpenses { get; set; }
        List<IExpenseObject> NonFedProjExpenses { get; set; }
        List<IExpenseObject> NonFedHistExpenses { get; set; }
        List<IExpenseObject> ReplacementExpenses { get; set; }
        ICashFlowCollection FederalCashflows { get; set; }
        ICashFlowCollection NonFederalCashflows { get; set; }

        Dictionary<string, IDebtObject> LoadedBondSet { get; set; }
        Dictionary<string, IExpenseObject> LoadedExpenseSet { get; set; }
        /// <summary>
        /// Projected and replacement bonds are grouped into lists under an int key, while the
        /// historical bonds are single flat lists.
        /// </summary>
        Dictionary<int, List<IDebtObject>> NonFederalProjectedBonds { get; set; }
        Dictionary<int, List<IDebtObject>> FederalProjectedBonds { get; set; }
        List<IDebtObject> NonFederalHistoricalBonds { get; set; }
        List<IDebtObject> FederalHistoricalBonds { get; set; }
        Dictionary<int, List<IDebtObject>> ReplacementBonds { get; set; }
        /// <summary>
        /// The ID maps come in mirrored pairs, since LegacyBondType, BondTimeline and BondType each
        /// have an enum-to-int and an int-to-enum dictionary; an entry added to one side has to be
        /// added to the other for lookups in both directions to agree.
        /// </summary>
        Dictionary<LegacyBondType, int> LegacyBondTypeIDs { get; set; }
        Dictionary<int, LegacyBondType> LegacyBondTypeMapping { get; set; }
        Dictionary<string, BusinessLine> BusinessLineMapping { get; set; }
        Dictionary<string, BondTimeline> BondTimelineMapping { get; set; }
        Dictionary<BondTimeline, int> BondTimelineIDs { get; set; }
        Dictionary<int, BondTimeline> BondTimelines { get; set; }
        Dictionary<BondType, int> BondTypeIDs { get; set; }
        Dictionary<int, BondType> BondTypeMapping { get; set; }
        Dictionary<int, IForwardTable> ForwardTables { get; set; }
        Dictionary<int, IForwardTable> SpreadTables { get; set; }

        /******************/
        /* Runtime Inputs */
        /******************/
        Dictionary<string, IFiscalYearAdjustment> FiscalYearAdjustments { get; set; }
        Dictionary<string, IIssuerInfo> Issuers { get; set; }
        Dictionary<string, ISeriesInfo> Series { get; set; }
        Dictionary<string, IProject> ProjectMapping { get; set; }
        Dictionary<string, IIssuerSeriesMapInfo> IssuerSeriesNameMap { get; set; }
        /// <summary>
        /// Each of these maps is keyed first by a string and then by DateTime, so each key holds at
        /// most one record per date.
        /// </summary>
        Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>> PaymentPlanInfo { get; set; }
        Dictionary<string, Dictionary<DateTime, IVariableRateInfo>> VariableRateInfo { get; set; }
        Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>> CallPremiumInfo { get; set; }
      
        /*******************/
        /* Runtime Outputs */
        /*******************/
        IConstraintEvaluation ConstraintEvaluation { get; set; }
        Dictionary<int, IResultsTableCollection> Results { get; set; }
    }
}
