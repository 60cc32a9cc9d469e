/*
 * Declares the fixed set of section names, running from study parameters, mappings and constraints
 * through historical, projected and replacement bond sets and rate and premium tables to expenses,
 * results, rate forwards and spreads.
 */
using System;
using System.Xml.Serialization;
using System.Data.SqlClient;

namespace RepaymentsDatabaseAccessLayer
{
	[Serializable]
    public enum SectionName
    {
        /// <summary>
        /// Members take implicit values counting up from 0 in declaration order, so inserting or
        /// reordering them shifts the number of every later member wherever a value is stored or
        /// compared as an integer.
        /// </summary>
        StudyParameters,
        CashflowAssumptions,
        BusinessLineMappings,
        BondTypeMappings,
        DebtClassMappings,
        ProjectMappings,
        DebtClassDefintions,
        GlobalValueAdjustments,
        GlobalConstraints,
        BondFilteringConstraints,
        CallingConstraints,
        RankingConstraints,
        PluginInformation,
        FederalHistoricalBonds,
        FederalProjectedBonds,
        NonFederalHistoricalBonds,
        NonFederalProjectedBonds,
        ReplacementBonds,
        BondVariableRateTables,
        BondCallPremiumTables,
        Expenses,
        SummaryResults,
        BondCashflowResults,
        BondCashflowAssociatedRateCurves,
        RateForwards,
        RateSpreads
    }
}
