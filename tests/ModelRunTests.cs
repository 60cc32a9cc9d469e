using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DynamicRepaymentsAlgorithm;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;
using Xunit;

namespace DynamicRepayments.Tests
{
    // One model run of the sample study (study 1, loaded by the stand-in) with the deployed plugins.
    public class ModelRunTests
    {
        [Fact]
        public void RunsTheSampleStudyAndSavesItsResults()
        {
            RepaymentModel model = new RepaymentModel();
            model.Initialize(DatabaseTests.ConnectionString, 1, "tester");
            model.Run();
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, model.RuntimeContext.Results.Keys.OrderBy(year => year));
            // A second run of the same model loads the same bonds again.
            int bondCount = model.RuntimeContext.AllBondsList.Count;
            model.Run();
            Assert.Equal(bondCount, model.RuntimeContext.AllBondsList.Count);

            int runID = model.SaveResults();
            Assert.True(runID > 0);
            Assert.Equal(5, DatabaseJobsTests.Query("select count(distinct Year_Nbr) from Result_Summary where RunTime_Id = @ID", runID));
            // Result_Value rows of type CT hold the amounts called per fiscal year and debt class.
            Assert.NotEqual(0, DatabaseJobsTests.Query("select count(*) from Result_Value v join Result_Summary s on s.Result_Summary_Id = v.Result_Summary_Id" +
                " where s.RunTime_Id = @ID and v.Result_Value_Type_Cd = 'CT' and v.Result_Value_Amt > 0", runID));
        }

        // The host watches the run from another thread and aborts it once it is running.
        [Fact]
        public void AbortsARunningModel()
        {
            RepaymentModel model = new RepaymentModel();
            model.Initialize(DatabaseTests.ConnectionString, 1, "tester");
            Assert.Equal(2026, ((IStatusState)model.RuntimeStatus)["StartModelYear"]);
            Assert.Equal(2030, ((IStatusState)model.RuntimeStatus)["EndModelYear"]);

            Thread runner = new Thread(model.Run);
            runner.Start();
            SpinWait.SpinUntil(() => model.Running || !runner.IsAlive);
            model.Abort = true;
            runner.Join();
            Assert.False(model.Running);
            Assert.True(model.RuntimeContext.Results.Count < 5);
        }

        // Timeframes as the runtime hands them to the time iterator: a single-year range without an interval, and a step back from past the end.
        [Fact]
        public void TimeIteratorWalksTheTimeframesAndStepsBackFromTheEnd()
        {
            var iterator = (IRepaymentsTimeIterator)new PluginManager().GetFirstPlugin(PluginContext.Timeframe, PluginOperation.Time_Iterator);
            iterator.Initialize(new List<IConstraintInfo> {
                new ConstraintInfo { Context = ConstraintSetType.Timeframe, StartYear = 1, EndYear = 2, IntervalYears = 1 },
                new ConstraintInfo { Context = ConstraintSetType.Timeframe, StartYear = 4, EndYear = 4 } });
            Assert.Equal(1, iterator.SetToFirst());
            Assert.Equal(2, iterator.Next());
            Assert.Equal(4, iterator.Next());
            Assert.Equal(-1, iterator.Next());
            Assert.Equal(4, iterator.Previous());
        }

        // The limit branch with one outstanding principal limit of 0, which no year falls below: it walks every
        // study year once. LoadBonds needs a replacement list for every study year; the sample has one for year 2 only.
        [Fact]
        public void LimitProcessingWalksEveryStudyYear()
        {
            RepaymentModel model = new RepaymentModel();
            model.Initialize(DatabaseTests.ConnectionString, 1, "tester");
            IRepaymentRuntimeContext context = model.RuntimeContext;
            for (int year = 1; year <= 5; year++)
            {
                if (!context.StudyContext.ReplacementBonds.ContainsKey(year))
                    context.StudyContext.ReplacementBonds[year] = new List<IDebtObject>();
            }
            ConstraintInfo limit = new ConstraintInfo();
            limit.Context = ConstraintSetType.Limit_Processing;
            limit.DebtPropertyName = PluginLimitArgOperator.OutstandingPrincipal.ToString();
            limit.ConstraintModifierName = PluginLimitArgMatchOperator.LessThan.ToString();
            limit.ConstraintValue = "0";
            limit.StartYear = 2026;
            limit.EndYear = 2030;
            limit.AddClassName("Federal Revenue");

            context.LimitProcessingModule.Initialize(new List<IConstraintInfo> { limit });
            context.LimitProcessingModule.PreProcess(context);
            Assert.Equal(5, ((IStatusState)context.RuntimeStatus)["CurrentStudyYear"]);

            // Under a total interest limit a call takes up its change to the interest on the call date, not the whole new payment.
            limit.DebtPropertyName = PluginLimitArgOperator.TotalInterest.ToString();
            context.LimitProcessingModule.Initialize(new List<IConstraintInfo> { limit });
            context.LimitProcessingModule.PreProcess(context);
            IDebtObject called = context.StudyContext.FederalHistoricalBonds.First();
            System.DateTime callDate = called.PaymentDates.First(date => date.Year == 2026);
            IDebtClass debtClass = (IDebtClass)called.PropertyValue(DebtPropertyName.Class, callDate);
            context.RemainingLimitAmounts[PluginLimitArgOperator.TotalInterest] = new Dictionary<IDebtClass, Dictionary<int, decimal>> {
                { debtClass, new Dictionary<int, decimal> { { RepaymentsDatabaseAccessLayer.Utils.MapDateTimeToModelYear(callDate, context.StudyContext.StudyParams.FiscalYearModel), 100000.0M } } } };
            Assert.Equal(1000.0M, context.LimitProcessingModule.RuntimeCheck(context, callDate, 1000.0M, called));
            limit.DebtPropertyName = PluginLimitArgOperator.OutstandingPrincipal.ToString();

            // A limit that 2028 cannot meet: bonds are called in an earlier year until none is left to call, and the solution ends.
            limit.ConstraintValue = "1000000000";
            limit.StartYear = limit.EndYear = 2028;
            context.LimitProcessingModule.Initialize(new List<IConstraintInfo> { limit });
            context.LimitProcessingModule.PreProcess(context);
            Assert.Contains(context.StudyContext.FederalHistoricalBonds.Concat(context.StudyContext.NonFederalHistoricalBonds), bond => bond.MinimumCallSchedule.Count > 0);
        }
    }
}
