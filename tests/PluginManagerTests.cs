/*
 * Checks that PluginManager.PluginList files each loaded plugin by context and then by operation.
 * Its buckets must match Expected exactly. The tests then exercise the lookups: first plugin, all
 * plugins keyed by display name, by name ignoring case, by name plus version, and the refusal of a
 * None context or operation.
 */
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;
using Xunit;

namespace DynamicRepayments.Tests
{
    // The build fills bin/.../Plugins (Plugins.targets); App.config's PluginDirectory points there.
    public class PluginManagerTests
    {
        // The (context, operation) pairs RepaymentRuntimeContext and RepaymentModel look up, with
        // the plugin classes of RepaymentPlugins.plugin that must sit in each.
        static readonly Dictionary<PluginContext, Dictionary<PluginOperation, string[]>> Expected = new Dictionary<PluginContext, Dictionary<PluginOperation, string[]>>
        {
            { PluginContext.Repayment_Model, new Dictionary<PluginOperation, string[]> {
                { PluginOperation.Algorithm, new[] { "Diagonal_Bricklayer" } } } },
            { PluginContext.Global, new Dictionary<PluginOperation, string[]> {
                { PluginOperation.DayCount_Method, new[] { "DayCount30_360", "DayCountActual_360", "DayCountActual_365", "DayCountActual_Actual" } },
                { PluginOperation.Call_Premium_Computation, new[] { "AtParCallPremiumComputationMethod", "FixedCallPremiumComputationMethod", "FlatFeeCallPremiumComputationMethod",
                    "LostBondCallPremiumComputationMethod", "ScaleDownCallPremiumComputationMethod", "TableLookupCallPremiumComputationMethod" } },
                { PluginOperation.ValueAdjustment, new[] { "ValueAdjustmentModule" } },
                { PluginOperation.ValueAssignment, new[] { "ValueAssignmentModule" } },
                { PluginOperation.Call_Defeasement_Calculator, new[] { "CallDefeasementCalculator" } } } },
            { PluginContext.Debt_Object, new Dictionary<PluginOperation, string[]> {
                { PluginOperation.Interest_Payment_Method, new[] { "InterestScheduleCalculator" } },
                { PluginOperation.Additional_Interest_Schedule_Calculator, new[] { "AdditionalInterestScheduleCalculator" } },
                { PluginOperation.Call_Schedule_Calculator, new[] { "CallScheduleCalculator" } },
                { PluginOperation.Amortization_Schedule_Calculator, new[] { "AmortizationScheduleCalculator" } },
                { PluginOperation.Expense_Schedule_Calculator, new[] { "ExpenseScheduleCalculator" } },
                { PluginOperation.Bond_Filter, new[] { "BondFilter" } } } },
            { PluginContext.Limit_Processing, new Dictionary<PluginOperation, string[]> { { PluginOperation.Limit_Processor, new[] { "LimitProcessingModule" } } } },
            { PluginContext.Timeframe, new Dictionary<PluginOperation, string[]> { { PluginOperation.Time_Iterator, new[] { "TimeIterator" } } } },
            { PluginContext.Call_Ranking, new Dictionary<PluginOperation, string[]> { { PluginOperation.Bond_Sorter, new[] { "RankingEvaluation" } } } },
            { PluginContext.Call_Filtering, new Dictionary<PluginOperation, string[]> { { PluginOperation.Call_Filter, new[] { "CallFilter" } } } },
        };

        [Fact]
        public void LoadsAll24PluginsIntoTheBucketsTheRuntimeLooksUp()
        {
            var list = new PluginManager().PluginList;
            Assert.Equal(Expected.Keys.OrderBy(c => c), list.Keys.OrderBy(c => c));
            foreach (var context in Expected)
            {
                // Both the key sets and the plugin lists are compared after sorting, so the order
                // of dictionaries and lists does not matter.
                Assert.Equal(context.Value.Keys.OrderBy(o => o), list[context.Key].Keys.OrderBy(o => o));
                foreach (var operation in context.Value)
                    Assert.Equal(operation.Value.OrderBy(n => n), list[context.Key][operation.Key].Select(p => p.GetType().Name).OrderBy(n => n));
            }
            // The expected 24 is the sum of Expected's lists: 1 algorithm, 13 global, 6
            // debt-object plugins and 4 single plugins for the remaining contexts.
            Assert.Equal(24, list.Values.SelectMany(ops => ops.Values).Sum(plugins => plugins.Count));
        }

        [Fact]
        public void LooksUpByNameIgnoringCaseAndByNameAndVersion()
        {
            var manager = new PluginManager();
            Assert.Equal("Diagonal_Bricklayer", manager.GetFirstPlugin(PluginContext.Repayment_Model, PluginOperation.Algorithm).GetType().Name);
            // GetAllPlugins is keyed by display names such as "30/360", which differ from the
            // class names.
            Assert.Equal(new[] { "30/360", "Actual/360", "Actual/365", "Actual/Actual" }, manager.GetAllPlugins(PluginContext.Global, PluginOperation.DayCount_Method).Keys.OrderBy(n => n));
            Assert.Equal("DayCountActual_365", manager.GetPluginByName(PluginContext.Global, PluginOperation.DayCount_Method, "ACTUAL/365").GetType().Name);
            // The name matches even in lower case, and the version must equal "1.0" as well, since
            // "2.0" on the next line returns null.
            Assert.Equal("TableLookupCallPremiumComputationMethod", manager.GetPluginByNameAndVersion(PluginContext.Global, PluginOperation.Call_Premium_Computation, "table lookup call premium computation method", "1.0").GetType().Name);
            Assert.Null(manager.GetPluginByNameAndVersion(PluginContext.Global, PluginOperation.Call_Premium_Computation, "Table Lookup Call Premium Computation Method", "2.0"));
            // A context without the requested operation bucket returns null instead of throwing.
            Assert.Null(manager.GetPluginByName(PluginContext.Debt_Object, PluginOperation.DayCount_Method, "Actual/365"));
        }

        [Fact]
        public void NameLookupsRefuseAZeroContextOrOperation()
        {
            var manager = new PluginManager();
            // The day-count plugins are filed under zero as well, so only the refusal keeps them out.
            manager.PluginList[PluginContext.None] = manager.PluginList[PluginContext.Global];
            // None and Global now share one dictionary, so this line files the day-count list
            // under (None, None) and (Global, None) together.
            manager.PluginList[PluginContext.Global][PluginOperation.None] = manager.PluginList[PluginContext.Global][PluginOperation.DayCount_Method];
            // GetFirstPlugin does not refuse zero values and finds the plugins filed there, unlike
            // the name lookups that follow.
            Assert.NotNull(manager.GetFirstPlugin(PluginContext.None, PluginOperation.None));
            Assert.Null(manager.GetPluginByName(PluginContext.None, PluginOperation.DayCount_Method, "30/360"));
            Assert.Null(manager.GetPluginByName(PluginContext.Global, PluginOperation.None, "30/360"));
            Assert.Null(manager.GetPluginByNameAndVersion(PluginContext.None, PluginOperation.DayCount_Method, "30/360", "1.0"));
            Assert.Null(manager.GetPluginByNameAndVersion(PluginContext.Global, PluginOperation.None, "30/360", "1.0"));
        }
    }
}
