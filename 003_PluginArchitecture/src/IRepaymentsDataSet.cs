/*
 * Holds a set of study data: 25 get-only Contains flags report kind by kind whether data is
 * present, and 19 data properties carry the data itself. Each data property has a same-named,
 * same-typed counterpart in IRepaymentContext, so the contents can be assigned across one property
 * at a time.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    // offers a set of read-only properties which can be checked for existence of
    // certain values
    public interface IRepaymentsDataSet
    {
        Boolean ContainsDebtData { get; }
        Boolean ContainsExpenseData { get; }
        Boolean ContainsStudyParameters { get; }
        Boolean ContainsRateForwardData { get; }
        Boolean ContainsRateSpreadData { get; }
        Boolean ContainsSummaryResultData { get; }
        Boolean ContainsCashFlowAssumptions { get; }
        Boolean ContainsClassDefaults { get; }
        Boolean ContainsGlobalValueAssignments { get; }
        Boolean ContainsGlobalValueAdjustments { get; }
        Boolean ContainsGlobalConstraints { get; }
        Boolean ContainsBondFilteringConstraints { get; }
        Boolean ContainsCallingConstraints { get; }
        Boolean ContainsRankingConstraints { get; }
        Boolean ContainsPluginInformation { get; }
        Boolean ContainsBondVariableRateInformation { get; }
        Boolean ContainsBondCallPremiumInformation { get; }
        Boolean ContainsBondCashflowResults { get; }
        Boolean ContainsMakeWholeCallRateCurveInformation { get; }
        Boolean ContainsFloatRateData { get; }
        Boolean ContainsBondRollInformation { get; }
        Boolean ContainsIssuerInformation { get; }
        Boolean ContainsSeriesInformation { get; }
        Boolean ContainsIssuerSeriesMappingInformation { get; }
        /// <summary>
        /// ContainsData gives one overall answer apart from the per-kind flags; nothing in the
        /// interface ties it to them, so its meaning rests on each implementation.
        /// </summary>
        Boolean ContainsData { get; }

        /// <summary>
        /// Only the properties from here on have setters; the flags above have none, so their
        /// values come from the implementation's own state rather than from callers.
        /// </summary>
        IStudyParameters StudyParams {get;set;}
        Dictionary<int, IForwardTable> ForwardTables { get; set; }
        Dictionary<int, IForwardTable> SpreadTables { get; set; }
        Dictionary<int, IResultsTableCollection> Results { get; set; }
        Dictionary<string, IDebtClass> DebtClassList { get; set; }
        /// <summary>
        /// Projected and replacement bonds are grouped into lists under an int key, while
        /// historical bonds and every expense group are flat lists.
        /// </summary>
        Dictionary<int, List<IDebtObject>> NonFederalProjectedBonds { get; set; }
        Dictionary<int, List<IDebtObject>> FederalProjectedBonds { get; set; }
        List<IDebtObject> NonFederalHistoricalBonds { get; set; }
        List<IDebtObject> FederalHistoricalBonds { get; set; }
        Dictionary<int, List<IDebtObject>> ReplacementBonds { get; set; }
        /// <summary>
        /// Per-bond detail is keyed by a string and then by DateTime, one record per date.
        /// </summary>
        Dictionary<string, Dictionary<DateTime, IVariableRateInfo>> VariableRateInfo { get; set; }
        Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>> CallPremiumInfo { get; set; }
        Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>> PaymentPlanInfo { get; set; }
        List<IExpenseObject> FedHistExpenses { get; set; }
        List<IExpenseObject> FedProjExpenses { get; set; }
        List<IExpenseObject> NonFedHistExpenses { get; set; }
        List<IExpenseObject> NonFedProjExpenses { get; set; }
        List<IExpenseObject> ReplacementExpenses { get; set; }
        Dictionary<LegacyBondType, int> LegacyBondTypeIDs { get; set; }
    }
}
