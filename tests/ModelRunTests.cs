using System.Data.SqlClient;
using System.Linq;
using DynamicRepaymentsAlgorithm;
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

            int runID = model.SaveResults();
            Assert.True(runID > 0);
            Assert.Equal(5, SavedStudyYears(runID));
        }

        static int SavedStudyYears(int runID)
        {
            using (SqlConnection connection = new SqlConnection(DatabaseTests.ConnectionString))
            using (SqlCommand command = new SqlCommand("select count(distinct Year_Nbr) from Result_Summary where RunTime_Id = @RunID", connection))
            {
                command.Parameters.AddWithValue("@RunID", runID);
                connection.Open();
                return (int)command.ExecuteScalar();
            }
        }
    }
}
