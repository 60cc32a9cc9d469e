/*
 * Integration tests that drive Repayments_Database through study edits, copies and deletes, bond
 * and expense sets, cash flows and global data. Each test checks results by reloading into a fresh
 * instance or by querying tables directly. Most steps build a new object through Load, which sets
 * StudyID and UserID and calls GetStudyContext, so each assertion reads what was committed rather
 * than what an earlier instance still holds in memory. The helpers CreateStudy, Query and Execute
 * each open their own connection per call and bind a single @ID parameter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DynamicRepaymentsAlgorithm;
using DynamicRepaymentsObjectModel;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;
using Xunit;

namespace DynamicRepayments.Tests
{
    // The study, bond set and cash flow jobs a host calls on Repayments_Database, against the SQL Server stand-in.
    public class DatabaseJobsTests
    {
        [Fact]
        public void UpdatesAStudyUntilItHasBeenRun()
        {
            // CreateStudy returns the new study's id, which every later Load in this test uses to
            // reopen it.
            int studyID = CreateStudy("Study to update");
            // Write saves only what the context contains: the host hands the edited parameters back through the setter.
            Repayments_Database db = Load(studyID);
            IStudyParameters study = db.Context.StudyParams;
            study.StudyName = "Updated study";
            study.EndFiscalYear = 2026;
            db.Context.StudyParams = study;
            // The check that follows reads through a fresh Load, so it sees the stored row, not
            // this instance's context.
            db.Write();
            IStudyParameters read = Load(studyID).Context.StudyParams;
            Assert.Equal("Updated study", read.StudyName);
            Assert.Equal(2026, read.EndFiscalYear);

            // Inserting a RunTime row directly marks the study as run without running the model,
            // and GetStudyHasBeenRun then reports true.
            Execute("insert into RunTime (Study_Id, Runtime_Nm, Update_Dttm) values (@ID, 'run', '2025-01-01')", studyID);
            db = Load(studyID);
            Assert.True(db.GetStudyHasBeenRun());
            study = db.Context.StudyParams;
            study.StudyName = "Not updated";
            db.Context.StudyParams = study;
            // Once the study has a RunTime row this Write leaves the name unchanged, as the next
            // assertion checks against the earlier saved name.
            db.Write();
            Assert.Equal("Updated study", Load(studyID).Context.StudyParams.StudyName);
        }

        [Fact]
        public void CopiesTheSampleStudyWithItsNames()
        {
            // Study 1 is the sample study, whose debt classes, issuer map and projected bond the
            // assertions below rely on.
            Repayments_Database db = Load(1);
            // Projected bonds are numbered from their legacy type's base: the sample's projected federal bond is the first.
            Assert.Equal(100000, db.GetStudyDataContext().FederalProjectedBonds.Values.Single().Single()[DebtPropertyName.RunID]);
            IStudyParameters study = db.Context.StudyParams;
            study.StudyName = "Copy of the sample";
            db.Context.StudyParams = study;
            // With CopyStudy set, Write saves the context as a new study and db.StudyID changes to
            // the copy's id, which the next assertion checks is no longer 1.
            db.CopyStudy = true;
            db.Write();
            Assert.NotEqual(1, db.StudyID);
            IRepaymentContext copy = Load(db.StudyID).Context;
            Assert.Equal("Copy of the sample", copy.StudyParams.StudyName);
            // The keys are sorted so the check does not depend on dictionary order.
            Assert.Equal(new[] { "Federal Revenue", "Non-Federal Revenue" }, copy.DebtClassList.Keys.OrderBy(name => name));
            // The copy carries all four of the sample's issuer-to-series mappings.
            Assert.Equal(4, copy.IssuerSeriesNameMap.Count);
            // Each frequency column loads into its own property and is saved back from it.
            IDebtClass federal = copy.DebtClassList["Federal Revenue"];
            // The sample holds 6, 0 and 120 in these three columns, so three distinct values show
            // that no column is loaded into another's property.
            Assert.Equal(6, (int)federal[DebtClassPropertyName.InterestPaymentFrequency]);
            Assert.Equal(0, (int)federal[DebtClassPropertyName.InterestCompoundingFrequency]);
            Assert.Equal(120, (int)federal[DebtClassPropertyName.MonthsToFirstCall]);

            // A fresh load of the copy, so the delete below acts on the stored classes.
            db = Load(db.StudyID);
            // Setting Delete on a debt class and writing removes that class from the study,
            // leaving only Federal Revenue.
            db.Context.DebtClassList["Non-Federal Revenue"].Delete = true;
            db.Write();
            Assert.Equal(new[] { "Federal Revenue" }, Load(db.StudyID).Context.DebtClassList.Keys);
        }

        [Fact]
        public void ChecksStudyNamesAndSetsTheDeleteFlag()
        {
            // A new object that has loaded nothing: only the study name is set before the
            // uniqueness check.
            Repayments_Database db = new Repayments_Database(DatabaseTests.ConnectionString) { UserID = "tester" };
            // The name is upper case while the study is created as "Study to delete", so the
            // second check fails only if the name comparison ignores case.
            db.Context.StudyParams.StudyName = "STUDY TO DELETE";
            Assert.True(db.CheckStudyNameUnique());
            int studyID = CreateStudy("Study to delete");
            Assert.False(db.CheckStudyNameUnique());

            db = Load(studyID);
            db.Context.StudyParams.Delete = true;
            // StudyDeleteAction writes the Delete flag to Delete_Study_Ind and returns true; the
            // row itself stays, since the query still finds it.
            Assert.True(db.StudyDeleteAction());
            Assert.Equal(true, Query("select Delete_Study_Ind from Study where Study_Id = @ID", studyID));
            // Clearing the flag and calling again resets the column, so the action writes the flag
            // both ways.
            db.Context.StudyParams.Delete = false;
            Assert.True(db.StudyDeleteAction());
            Assert.Equal(false, Query("select Delete_Study_Ind from Study where Study_Id = @ID", studyID));
        }

        [Fact]
        public void SavesABondSetWithExpensesAndReadsItBack()
        {
            Repayments_Database db = new Repayments_Database(DatabaseTests.ConnectionString) { UserID = "tester" };
            db.GetStudyContext();  // the global context: the legacy bond type ids SaveBond and the bond reader map through
            DebtObject bond = new DebtObject();
            bond[DebtPropertyName.IssuerName] = "JOBS";
            bond[DebtPropertyName.SeriesName] = "2020A";
            bond[DebtPropertyName.ComponentName] = "TERM2030";
            bond[DebtPropertyName.IssueDate] = new DateTime(2020, 5, 1);
            bond[DebtPropertyName.MaturityDate] = new DateTime(2030, 5, 1);
            bond[DebtPropertyName.InterestRate] = 0.04m;
            bond[DebtPropertyName.LegacyBondType] = LegacyBondType.NewMoney;
            bond[DebtPropertyName.CurrentPrincipal] = 2500m;
            bond[DebtPropertyName.CallPremiumComputationMethod] = CallPremiumComputationMethod.CouponScaleDown;
            bond[DebtPropertyName.DayCountMethod] = "30/360";
            bond[DebtPropertyName.InterestPaymentCalculationMethod] = InterestCalculationMethod.Variable;
            // SaveBonds takes the set's name, description and a one-letter code, and returns the
            // new set id, which is positive on success.
            int setID = db.SaveBonds(new List<IDebtObject> { bond }, "Bond set", "Saved by a test", "H");
            Assert.True(setID > 0);

            // The expense repeats the bond's issuer, series, component, issue and maturity dates.
            ExpenseObject expense = new ExpenseObject();
            expense[ExpensePropertyName.IssuerName] = "JOBS";
            expense[ExpensePropertyName.SeriesName] = "2020A";
            expense[ExpensePropertyName.ComponentName] = "TERM2030";
            expense[ExpensePropertyName.IssueDate] = new DateTime(2020, 5, 1);
            expense[ExpensePropertyName.FirstCouponDate] = new DateTime(2020, 11, 1);
            expense[ExpensePropertyName.MaturityDate] = new DateTime(2030, 5, 1);
            expense[ExpensePropertyName.PaymentDate] = new DateTime(2021, 5, 1);
            expense[ExpensePropertyName.InterestPaymentFrequency] = 6;
            // This 1.5 comes back as 1500, the same x1000 scaling as the principal.
            expense[ExpensePropertyName.AdjustmentAmount] = 1.5m;
            // SaveExpenses attaches the expenses to the set id that SaveBonds returned.
            Assert.True(db.SaveExpenses(new List<IExpenseObject> { expense }, setID));

            // GetBondSetInfo returns a context whose LoadedBondSet and LoadedExpenseSet hold the
            // rows of the given set.
            IRepaymentContext read = db.GetBondSetInfo(db.Context, setID);
            IDebtObject readBond = Assert.Single(read.LoadedBondSet.Values);
            Assert.Equal("2020A", readBond[DebtPropertyName.SeriesName]);
            Assert.Equal(new DateTime(2030, 5, 1), readBond[DebtPropertyName.MaturityDate]);
            Assert.Equal(LegacyBondType.NewMoney, readBond[DebtPropertyName.LegacyBondType]);
            Assert.Equal(2500000m, readBond[DebtPropertyName.CurrentPrincipal]);  // saved x1000, read as stored
            Assert.Equal(CallPremiumComputationMethod.CouponScaleDown, readBond[DebtPropertyName.CallPremiumComputationMethod]);
            Assert.Equal("30/360", readBond[DebtPropertyName.DayCountMethod]);
            Assert.Equal(InterestCalculationMethod.Variable, readBond[DebtPropertyName.InterestPaymentCalculationMethod]);
            IExpenseObject readExpense = Assert.Single(read.LoadedExpenseSet.Values);
            Assert.Equal(new DateTime(2021, 5, 1), readExpense[ExpensePropertyName.PaymentDate]);
            Assert.Equal(1500m, readExpense[ExpensePropertyName.AdjustmentAmount]);
        }

        // A set saved and read back with the sample study's issuer mappings: the bonds of its historical issuers, one without a legacy type.
        [Fact]
        public void ReadsTheHistoricalBondsOfASet()
        {
            Repayments_Database db = Load(1);
            List<IDebtObject> bonds = new List<IDebtObject>();
            foreach (string issuer in new[] { "PWRADM", "CITYPWR", "PWRADM-P" })
            {
                DebtObject bond = new DebtObject();
                bond[DebtPropertyName.IssuerName] = issuer;
                bond[DebtPropertyName.SeriesName] = "2020A";
                bond[DebtPropertyName.ComponentName] = "TERM2030";
                bond[DebtPropertyName.IssueDate] = new DateTime(2020, 5, 1);
                bond[DebtPropertyName.MaturityDate] = new DateTime(2030, 5, 1);
                bond[DebtPropertyName.InterestRate] = 0.04m;
                // CITYPWR gets no legacy type, while the other two issuers are NewMoney.
                bond[DebtPropertyName.LegacyBondType] = issuer == "CITYPWR" ? (object)null : LegacyBondType.NewMoney;
                bonds.Add(bond);
            }
            int setID = db.SaveBonds(bonds, "Set by timeline", "Saved by a test", "H");

            // All three bonds are in the set, whatever their issuer or legacy type.
            Assert.Equal(3, db.GetBondSetInfo(db.Context, setID).LoadedBondSet.Count);
            // Historical generation bonds for 2026 to 2030 include CITYPWR despite its missing
            // legacy type, and leave out PWRADM-P.
            Assert.Equal(new[] { "CITYPWR", "PWRADM" }, db.GetBonds(setID, BondTimeline.Historical, BusinessLine.Generation, 2026, 2030).Select(bond => (string)bond[DebtPropertyName.IssuerName]).OrderBy(name => name));
        }

        [Fact]
        public void SavesAndRemovesCashFlows()
        {
            Repayments_Database db = Load(CreateStudy("Study with cash flows"));
            // With ClassificationCode set to Federal, these flows come back under
            // FederalCashflows.
            CashFlowCollection flows = new CashFlowCollection { ClassificationCode = BondClassification.Federal };
            CashFlowEntry entry = new CashFlowEntry { FiscalYear = 2022 };
            // Keys 1 and 2 of DebtServiceOffset are stored and read back as separate amounts.
            entry.DebtServiceOffset.Add(1, 2.5m);
            entry.DebtServiceOffset.Add(2, 4m);
            flows.Add(entry);
            Assert.True(db.SaveCashFlows(flows));

            // GetStudyContext reloads the study, and Get(2022) returns the stored entry for that
            // fiscal year.
            CashFlowEntry read = (CashFlowEntry)db.GetStudyContext().FederalCashflows.Get(2022);
            Assert.Equal(2.5m, read.DebtServiceOffset[1]);
            Assert.Equal(4m, read.DebtServiceOffset[2]);
            // A new amount replaces the old one even when both share a hash code, as 2.5 and 65561 do under Mono.
            read.DebtServiceOffset[1] = 65561m;
            Assert.Equal(65561m, read.DebtServiceOffset[1]);
            // RemoveCashFlows deletes by the CashFlowID the reloaded entry carries, and the count
            // after another reload shows the row is gone.
            Assert.True(db.RemoveCashFlows(read.CashFlowID));
            Assert.Equal(0, db.GetStudyContext().FederalCashflows.Count);
        }

        // Global data: loaded with a negative study id, edited, written with ForceGlobal; a second unchanged write keeps one row each.
        [Fact]
        public void WritesGlobalDataOnce()
        {
            Repayments_Database db = new Repayments_Database(DatabaseTests.ConnectionString) { StudyID = -1, UserID = "tester" };
            db.Read();
            IStudyParameters settings = db.Context.StudyParams;
            settings.NumberOfStudyYears = 25;
            db.Context.StudyParams = settings;
            db.Context.Series["new"] = new SeriesInfo("GLOBAL-2031A");
            db.Context.FiscalYearAdjustments.Add("new", new FiscalYearAdjustment(7, 1.5m, 0.03m));
            CashFlowEntry entry = new CashFlowEntry { FiscalYear = 2031 };
            entry.DebtServiceOffset.Add(1, 2.5m);
            // The classification is set before Add, so the entry is written as a federal flow and
            // read back through FederalCashflows.
            db.Context.FederalCashflows.ClassificationCode = BondClassification.Federal;
            db.Context.FederalCashflows.Add(entry);
            db.ForceGlobal = true;
            db.Write();

            // Each round rereads the data, checks there is one row of each kind and writes again,
            // so a duplicate from the previous write would fail the next round.
            for (int write = 1; write <= 2; write++)
            {
                db = new Repayments_Database(DatabaseTests.ConnectionString) { StudyID = -1, UserID = "tester" };
                db.Read();
                Assert.Equal(25, db.Context.StudyParams.NumberOfStudyYears);
                Assert.Single(db.Context.Series.Values, series => series.SeriesName == "GLOBAL-2031A");
                Assert.Single(db.Context.FiscalYearAdjustments.Values, adjustment => adjustment.StudyYear == 7 && adjustment.FloatRate == 0.03m);
                Assert.Equal(2.5m, db.Context.FederalCashflows.Get(2031).DebtServiceOffset[1]);
                // The count covers global rows, where Study_Id is null; 2031 goes through Query's
                // single @ID parameter as the fiscal year.
                Assert.Equal(1, Query("select count(*) from Cash_Flow_Assumption where Study_Id is null and Fiscal_Year_Dt = @ID", 2031));
                db.ForceGlobal = true;
                db.Write();
            }
        }

        /// <summary>
        /// Builds the study through DatabaseTests.NewStudy with the given name and returns its new
        /// id.
        /// </summary>
        static int CreateStudy(string name)
        {
            return DatabaseTests.NewStudy(name).CreateStudy();
        }

        /// <summary>
        /// Each call builds a new instance, so a loaded context never carries edits made on another
        /// one.
        /// </summary>
        static Repayments_Database Load(int studyID)
        {
            Repayments_Database db = new Repayments_Database(DatabaseTests.ConnectionString) { StudyID = studyID, UserID = "tester" };
            db.GetStudyContext();
            return db;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when no row comes back; it is
        /// internal so other test classes can count rows with it.
        /// </summary>
        internal static object Query(string sql, int id)
        {
            using (SqlConnection connection = new SqlConnection(DatabaseTests.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@ID", id);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a statement only for its effect, such as the RunTime row that marks a study as run.
        /// </summary>
        static void Execute(string sql, int id)
        {
            using (SqlConnection connection = new SqlConnection(DatabaseTests.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@ID", id);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
