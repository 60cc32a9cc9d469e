/*
 * Carries the working state of a run on top of the study context: remaining limit and amortization
 * amounts, per-year rates and offsets, the loaded plugins, the module chosen for each step, the
 * constraint lists and the full bond and expense lists. Algorithm plugins receive it in Initialize
 * and return a context from Execute, so plugins read and write through this shared object.
 * LoadPlugins and InitializeModelData each return a Boolean.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentRuntimeContext
    {
        IRepaymentContext StudyContext { get; set; }
        IRepaymentStatus RuntimeStatus { get; set; }
        Dictionary<int, IResultsTableCollection> Results { get; set; }
        Dictionary<int, decimal> RemainingHardwiredAmortizationAmounts { get; set; }
        /// <summary>
        /// Has three levels, a PluginLimitArgOperator, then a debt class, then an int key, ending
        /// in a decimal amount.
        /// </summary>
        Dictionary<PluginLimitArgOperator, Dictionary<IDebtClass, Dictionary<int, decimal>>> RemainingLimitAmounts { get; set; }
        /// <summary>
        /// Plugins are filed by PluginContext and then by PluginOperation, the same two values each
        /// IRepaymentsPlugin exposes, and each entry is a list because several plugins can share
        /// both values.
        /// </summary>
        Dictionary<PluginContext, Dictionary<PluginOperation, List<IRepaymentsPlugin>>> Plugins { get; set; }
        Dictionary<int, decimal> FloatRates { get; set; }
        Dictionary<int, decimal> HardwiredAmortizationAmounts { get; set; }
        Dictionary<int, decimal> FederalDebtServiceOffsets { get; set; }
        Dictionary<int, decimal> NonFederalDebtServiceOffsets { get; set; }

        IRepaymentsLimitAlgorithm LimitProcessingModule{ get; set; }
        IRepaymentsTimeIterator TimeIterationModule { get; set; }
        IRepaymentsSorter CallableBondRankingModule { get; set; }
        IRepaymentsCallFilter CallFilterModule { get; set; }
        IRepaymentsFilter BondFilterModule { get; set; }
        IRepaymentsValueAdjuster ValueAdjustmentModule { get; set; }
        IRepaymentsValueAssigner ValueAssignmentModule { get; set; }
        /// <summary>
        /// Call schedules, amortization and expense schedules all use
        /// IRepaymentsScheduleCalculationMethod, so one plugin type can fill any of the three
        /// slots.
        /// </summary>
        IRepaymentsScheduleCalculationMethod CallScheduleCalculationModule { get; set; }
        IRepaymentsScheduleCalculationMethod AmortizationCalculationModule { get; set; }
        IRepaymentsScheduleCalculationMethod ExpenseScheduleCalculationModule { get; set; }
        IRepaymentsCalculationMethod CallDefeasementCalculationModule { get; set; }

        Dictionary<InterestPaymentOption, IRepaymentsScheduleCalculationMethod> InterestPaymentMethods { get; set; }
        Dictionary<CallPremiumComputationMethod, IRepaymentsCalculationMethod> CallPremiumComputationMethods { get; set; }
        Dictionary<string, IRepaymentsDayCountMethod> DayCountMethods { get; set; }

        List<IConstraintInfo> CallRankingOrder{ get; set; }
        List<IConstraintInfo> CallFilters{ get; set; }
        List<IConstraintInfo> BondFilters{ get; set; }
        List<IConstraintInfo> Limits{ get; set; }
        List<IConstraintInfo> PropertyAssignments{ get; set; }
        List<IConstraintInfo> PropertyAdjustments{ get; set; }
        List<IExpenseObject> AllExpenses { get; set; }
        List<IDebtObject> AllBondsList { get; set; }


        int RoundingDecimals { get; set; }
        PluginManager Manager { get; set; }

        Boolean LoadPlugins();
        Boolean InitializeModelData();
        void InitializeDebtServiceOffsets(int StudyYear);
    }
}
