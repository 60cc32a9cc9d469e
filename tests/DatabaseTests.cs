/*
 * Creates a study and a forward-rate table through Repayments_Database, then reads each back to
 * check what was stored. The connection string is built here and also used by ModelRunTests. The
 * forward table is found again by its name through a direct SQL query, because the bulk save
 * returns only a success flag.
 */
using System;
using System.Data.SqlClient;
using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;
using Xunit;
using Settings = Lanvitor.Configuration.ConfigurationManager;

namespace DynamicRepayments.Tests
{
    // Runs against the SQL Server stand-in that tests/run.sh starts on SQLSERVER_STANDIN_PORT.
    public class DatabaseTests
    {
        /// <summary>
        /// The setting holds a format placeholder for the port, filled from the
        /// SQLSERVER_STANDIN_PORT environment variable. If that variable is unset, string.Format
        /// inserts an empty string in its place.
        /// </summary>
        internal static string ConnectionString
        {
            get { return string.Format(Settings.GetSettingForEnvironment("RepaymentsConnection"), Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PORT")); }
        }

        [Fact]
        public void CreatesAStudyAndReadsItBack()
        {
            Repayments_Database db = NewStudy("Created study");
            db.Context.StudyParams.BusinessLinesIncluded = BusinessLine.Transmission;
            // The project is keyed by its name, and the test later expects exactly one project
            // with these values.
            db.Context.ProjectMapping["Dam"] = (IProject)new Project(0, "Dam", "Dam unit 1", 40).CopyAsNew();
            // CreateStudy writes db.Context and returns the new study's ID, which is positive on
            // success.
            int studyID = db.CreateStudy();
            Assert.True(studyID > 0);

            // A second Repayments_Database, given only the new StudyID, reads from the database
            // rather than from db's in-memory context, so the checks below see what was stored.
            IRepaymentContext read = new Repayments_Database(ConnectionString) { StudyID = studyID, UserID = "tester" }.GetStudyContext();
            Assert.Equal("Created study", read.StudyParams.StudyName);
            Assert.Equal(BusinessLine.Transmission, read.StudyParams.BusinessLinesIncluded);
            Assert.Equal(2025, read.StudyParams.EndFiscalYear);
            // ReplacementBondSetID is never set by NewStudy, and the study reads it back as -1.
            Assert.Equal(-1, read.StudyParams.ReplacementBondSetID);
            IProject project = Assert.Single(read.ProjectMapping.Values);
            Assert.Equal("Dam unit 1", project.SpecificProjectName);
            Assert.Equal(40, project.MaxLifeYears);
        }

        // A new study's parameters as a host sets them, before CreateStudy.
        internal static Repayments_Database NewStudy(string name)
        {
            // No StudyID is set because the study does not exist until CreateStudy runs.
            Repayments_Database db = new Repayments_Database(ConnectionString) { UserID = "tester" };
            db.Context.StudyParams.StudyName = name;
            db.Context.StudyParams.StudyPurpose = "Debt Management";
            db.Context.StudyParams.BusinessLinesIncluded = BusinessLine.Generation;
            db.Context.StudyParams.HistoricalYear = 2020;
            db.Context.StudyParams.StartFiscalYear = 2021;
            db.Context.StudyParams.EndFiscalYear = 2025;
            db.Context.StudyParams.NumberOfStudyYears = 5;
            db.Context.StudyParams.FiscalYearModel = new DateTime(2020, 9, 30);
            return db;
        }

        [Fact]
        public void SavesForwardRatesInBulkAndReadsThemBack()
        {
            ForwardTable table = new ForwardTable();
            // Builds four rows, for years 2021 to 2022 and quarters 2 to 3.
            for (int year = 2021; year <= 2022; year++)
                for (int quarter = 2; quarter <= 3; quarter++)
                {
                    ForwardRow row = new ForwardRow { Year = year, Quarter = quarter };
                    row.AddInterval(new ForwardInterval(1m / 12, (year % 100) / 100m + quarter / 1000m, ForwardInterval.PeriodCode.Month, ForwardInterval.RateType.Bill));
                    // This two-argument overload adds a five-year interval at 0.035 to every row.
                    row.AddInterval(5, 0.035m);
                    table.AddRow(row);
                }
            Repayments_Database db = new Repayments_Database(ConnectionString) { UserID = "tester" };
            Assert.True(db.SaveRateForwardsBulk(table, "Bulk forward table", ForwardType.Rates));

            ForwardTable read = (ForwardTable)db.GetForwardTable(ForwardTableID("Bulk forward table"));
            Assert.Equal(0.222m, read.GetRow(2022, 2).GetRate(1m / 12));
            Assert.Equal(0.035m, read.GetRow(2021, 3).GetRate(5));
            // GetQuarters returns each quarter once, even though two years hold it.
            Assert.Equal(new[] { 2, 3 }, read.GetQuarters());
            // Past the last row: a quarter the table holds falls back to its last year, one it does not answers 0.
            Assert.Equal(0.035m, read.GetRate(2030, 2035, 3));
            Assert.Equal(0m, read.GetRate(2030, 2035, 1));
            // A term past the row's longest interval keeps that interval's rate.
            Assert.Equal(0.035m, read.GetRate(2022, 2032, 3));
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first matching row. When no row matches it
        /// returns null, and the cast to int then throws.
        /// </summary>
        static int ForwardTableID(string name)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("select Rate_Forward_Id from Rate_Forward where Rate_Forward_File_Nm = @Name", connection))
            {
                command.Parameters.AddWithValue("@Name", name);
                connection.Open();
                return (int)command.ExecuteScalar();
            }
        }
    }
}
