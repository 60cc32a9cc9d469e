/*
 * Loads and saves repayment study records, moving values between Context.StudyParams and the Study
 * table through stored procedures and plain SQL. Each public method follows the same sequence:
 * Open, CreateTransaction, CreateCommand, bind parameters, execute, then CommitTransaction. Any
 * exception leads to RollbackTransaction and a rethrow, and Close always runs in finally.
 * CreateStudy and UpdateStudy write the study row, then call the Save methods before one commit.
 * GetStudyContext and GetStudyDataContext replace Context, fill it with defaults and
 * Global_Settings values, overlay the stored study row, and then load lookup tables and related
 * data. Set IDs of zero or below mean no set: they are saved as NULL and read back from NULL as
 * -1.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;

namespace RepaymentsDatabaseAccessLayer
{
    public partial class Repayments_Database : DB_DS
    {
        /// <summary>
        /// Inserts a new study from Context.StudyParams with dbo.up_Study_Ins, stores the generated
        /// key in StudyID and returns it. If Open, CreateTransaction or CreateCommand returns
        /// false, nothing is written and the StudyID already held is returned. Context must be
        /// non-null with StudyParams filled, for example by GetStudyContext.
        /// </summary>
        public int CreateStudy()
        {
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        if (CreateCommand("dbo.up_Study_Ins", CommandType.StoredProcedure))
                        {
                            AddCommandParameter("Study_Nm", Context.StudyParams.StudyName);
                            // An empty or null description is stored as NULL. GetStudyContext
                            // reads NULL back as an empty string, so both forms round-trip to the
                            // same value.
                            AddCommandParameter("Study_Desc", String.IsNullOrEmpty(Context.StudyParams.StudyDescription) ? DBNull.Value : (Object)Context.StudyParams.StudyDescription);
                            AddCommandParameter("Study_Purpose_Nm", Context.StudyParams.StudyPurpose);                            
                            // The enum is stored by its name, which GetStudyContext turns back
                            // with Enum.Parse. Renaming a BusinessLine member would therefore make
                            // existing rows fail to load.
                            AddCommandParameter("Business_Line_Nm", Context.StudyParams.BusinessLinesIncluded.ToString());
                            // Each set ID of zero or below is sent as NULL. For example,
                            // GetStudyContext puts -1 in every set ID when no study row is loaded;
                            // that -1 is saved as NULL, and reading NULL yields -1 again.
                            AddCommandParameter("Replacement_Set_Id", (Context.StudyParams.ReplacementBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.ReplacementBondSetID);
                            AddCommandParameter("Projection_Set_Id", (Context.StudyParams.FederalProjectedBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.FederalProjectedBondSetID);
                            AddCommandParameter("Base_Study_Set_Id", (Context.StudyParams.FederalHistoricalBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.FederalHistoricalBondSetID);
                            AddCommandParameter("NonFed_Base_Set_Id", (Context.StudyParams.NonFederalHistoricalBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.NonFederalHistoricalBondSetID);
                            AddCommandParameter("NonFed_Projection_Set_Id", (Context.StudyParams.NonFederalProjectedBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.NonFederalProjectedBondSetID);
                            AddCommandParameter("Historical_Year_Dt", Context.StudyParams.HistoricalYear);
                            AddCommandParameter("First_Model_Year_Dt", Context.StudyParams.StartFiscalYear );
                            AddCommandParameter("Last_Model_Year_Dt", Context.StudyParams.EndFiscalYear );
                            AddCommandParameter("Study_Years_To_Run_Qty", Context.StudyParams.NumberOfStudyYears );
                            AddCommandParameter("Delete_Study_Ind", Context.StudyParams.Delete);
                            AddCommandParameter("Fiscal_Year_End_Dttm", Context.StudyParams.FiscalYearModel);
                            AddCommandParameter("Mark_Final_Ind", Context.StudyParams.MarkFinal);
                            AddCommandParameter("Mark_Final_Comments", Context.StudyParams.MarkFinalComments);
                            AddCommandParameter("Processing_Model_Id", 1);
                            AddCommandParameter("Update_User_Id", UserID);                     
                            // This output parameter is filled by the stored procedure with the new
                            // key and is read only after the command has executed.
                            AddCommandParameter("IdentityValue", SqlDbType.Int, ParameterDirection.Output);
                            
                            // A zero row count is treated as a failed insert. The exception goes
                            // to the catch, which rolls back and rethrows.
                            if (ExecuteNonQueryCommand() == 0)
                            {
                                Exception e = new Exception("Could not insert new study!");
                                throw e;
                            }
                            // StudyID is assigned before the save steps run, so anything they read
                            // from StudyID refers to the new study.
                            StudyID = Convert.ToInt32(GetCommandParameter("IdentityValue"));

                            //Save in one transaction
                            SaveDebtClasses();
                            // The save steps run in this order between the insert and the commit.
                            // An exception in any of them reaches RollbackTransaction before
                            // CommitTransaction is ever called.
                            SaveProjects();
                            SaveIssuers();
                            SaveSeries();
                            SaveIssuerSeriesMappings();

                            // Reached only when the insert and all five save steps finish without
                            // throwing.
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Runs for any exception: the zero row count check, a failed output parameter
                // conversion, or a failure inside a save step.
                RollbackTransaction();
                throw e;
            }
            finally
            {
                // Runs on success and on failure, after the commit or the rollback.
                Close();
            }
            // On success this is the key taken from IdentityValue; otherwise it is the StudyID
            // held before the call.
            return StudyID;
        }

        /// <summary>
        /// Overwrites the stored study identified by StudyID with the current Context.StudyParams
        /// through dbo.up_Study_Upd, then saves the related data in the same transaction.
        /// Parameters match CreateStudy, except that Study_Id is added and there is no output key.
        /// StudyID must already hold the key of an existing row.
        /// </summary>
        public void UpdateStudy()
        {
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        if (CreateCommand("dbo.up_Study_Upd", CommandType.StoredProcedure))
                        {
                            // Selects the row to update. Unlike in CreateStudy, StudyID is an
                            // input here and this method never changes it.
                            AddCommandParameter("Study_Id", StudyID);
                            AddCommandParameter("Study_Nm", Context.StudyParams.StudyName);
                            AddCommandParameter("Study_Desc", String.IsNullOrEmpty(Context.StudyParams.StudyDescription) ? DBNull.Value : (Object)Context.StudyParams.StudyDescription);
                            AddCommandParameter("Study_Purpose_Nm", Context.StudyParams.StudyPurpose);                            
                            AddCommandParameter("Business_Line_Nm", Context.StudyParams.BusinessLinesIncluded.ToString());
                            AddCommandParameter("Replacement_Set_Id", (Context.StudyParams.ReplacementBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.ReplacementBondSetID);
                            AddCommandParameter("Projection_Set_Id", (Context.StudyParams.FederalProjectedBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.FederalProjectedBondSetID);
                            AddCommandParameter("Base_Study_Set_Id", (Context.StudyParams.FederalHistoricalBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.FederalHistoricalBondSetID);
                            AddCommandParameter("NonFed_Base_Set_Id", (Context.StudyParams.NonFederalHistoricalBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.NonFederalHistoricalBondSetID);
                            AddCommandParameter("NonFed_Projection_Set_Id", (Context.StudyParams.NonFederalProjectedBondSetID <= 0) ? DBNull.Value : (Object)Context.StudyParams.NonFederalProjectedBondSetID);
                            AddCommandParameter("Historical_Year_Dt", Context.StudyParams.HistoricalYear);
                            AddCommandParameter("First_Model_Year_Dt", Context.StudyParams.StartFiscalYear);
                            AddCommandParameter("Last_Model_Year_Dt", Context.StudyParams.EndFiscalYear);
                            AddCommandParameter("Study_Years_To_Run_Qty", Context.StudyParams.NumberOfStudyYears);
                            AddCommandParameter("Delete_Study_Ind", Context.StudyParams.Delete);
                            AddCommandParameter("Fiscal_Year_End_Dttm", Context.StudyParams.FiscalYearModel);
                            AddCommandParameter("Mark_Final_Ind", Context.StudyParams.MarkFinal);
                            AddCommandParameter("Mark_Final_Comments", Context.StudyParams.MarkFinalComments);
                            AddCommandParameter("Processing_Model_Id", 1);
                            AddCommandParameter("Update_User_Id", UserID);

                            // A zero row count, such as when no Study row has this StudyID, throws
                            // and rolls back before any save step runs.
                            if (ExecuteNonQueryCommand() == 0)
                            {
                                Exception e = new Exception("Could not update study!");
                                throw e;
                            }

                            //Save in one transaction
                            SaveDebtClasses();
                            // Uses the same save order as CreateStudy, all before the single
                            // commit.
                            SaveProjects();
                            SaveIssuers();
                            SaveSeries();
                            SaveIssuerSeriesMappings();
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }
        }
        
        /// <summary>
        /// Reports whether any Runtime row references the current StudyID by counting joined Study
        /// and Runtime rows. For example, a study with three Runtime rows gives a count of 3 and
        /// returns true. A study with none, or a StudyID with no Study row, gives 0 and returns
        /// false. If a setup call returns false, false is returned without querying.
        /// </summary>
        public Boolean GetStudyHasBeenRun()
        {
            Boolean HasBeenRun = false;
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        // The join counts only Runtime rows whose study also exists in Study,
                        // matched on the parameter value.
                        String sql = "select count(*) as 'Count' from Study a, Runtime b where b.[Study_Id] = a.[Study_Id] and a.[Study_Id] = isnull(@StudyID,0)";
                        if (CreateCommand(sql, CommandType.Text))
                        {
                            AddCommandParameter("StudyID",StudyID);
                            SqlDataReader dataReader = ExecuteDataReaderCommand();
                            // A null reader is treated as a failure and goes through the catch,
                            // which rolls back and rethrows.
                            if (dataReader == null)
                            {
                                Exception e = new Exception("Could Read the study!");
                                throw e;
                            }

                            // count(*) without GROUP BY returns one row even when nothing matches.
                            // This branch is therefore taken for every successful query, and the
                            // count alone decides the result.
                            if (dataReader.HasRows)
                            {
                                dataReader.Read();

                                Int32 CountColumn = Convert.ToInt32(dataReader["Count"]);

                                if (CountColumn > 0)
                                {
                                    HasBeenRun = true;
                                }

                            }
                            dataReader.Close();
                        }
                        
                        // The query only reads, so this commit ends the transaction without
                        // changing data.
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }
            return HasBeenRun;
        }

        /// <summary>
        /// Builds a fresh Context for the current StudyID and returns it. It applies defaults, then
        /// global settings, then the stored study row when StudyID is above zero, then lookup
        /// tables and related data, all under one transaction. Bond set contents are not loaded
        /// here; GetStudyDataContext adds those on top of the same steps.
        /// </summary>
        public IRepaymentContext GetStudyContext()
        {
            // StudyID is read before Context is replaced and written back afterwards, so the value
            // in effect before the call stays in effect. When Context is null the saved value
            // stays 0, so StudyID becomes 0 and only defaults load.
            int OldStudyID = 0;
            if (Context != null)
            {
                OldStudyID = this.StudyID;
            }

            Context = new RepaymentContext();
            this.StudyID = OldStudyID;
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        //Get Default Study Information
                        Context.StudyParams.StudyDescription = "";
                        // These defaults remain when StudyID is 0 or no Study row matches. A
                        // loaded row overwrites them.
                        Context.StudyParams.StudyName = "";
                        Context.StudyParams.StudyPurpose = "Debt Management";

                        //Get the data for the global settings.
                        GetGlobalSettings();

                        //Get the study data for the set ID that presist on the Study table
                        Context.StudyParams.FederalHistoricalBondSetID = -1;
                        // Setting -1 marks every set as absent. With no stored study, the save
                        // methods then send NULL and the bond set loaders skip every set.
                        Context.StudyParams.FederalProjectedBondSetID = -1;
                        Context.StudyParams.NonFederalHistoricalBondSetID = -1;
                        Context.StudyParams.NonFederalProjectedBondSetID = -1;
                        Context.StudyParams.ReplacementBondSetID = -1;
                        // A StudyID of zero or below skips the row read, so the values from
                        // GetGlobalSettings stay.
                        if (StudyID > 0)
                        {
                            if (CreateCommand("up_Study_GetByPK", CommandType.StoredProcedure))
                            {
                                AddCommandParameter("Study_ID", StudyID);
                                SqlDataReader dataReader = ExecuteDataReaderCommand();
                                if (dataReader == null)
                                {
                                    Exception e = new Exception("Could Read the study!");
                                    throw e;
                                }

                                // Only the first row is read. If no row matches, the defaults and
                                // -1 set IDs stay in place.
                                if (dataReader.HasRows && dataReader.Read())
                                {
                                    // The stored name is cast directly to string and parsed with
                                    // Enum.Parse. A NULL, or a name with no BusinessLine member,
                                    // throws and rolls back the whole load.
                                    string busLine = (string)dataReader["Business_Line_Nm"];
                                    Context.StudyParams.BusinessLinesIncluded =(BusinessLine)(Enum.Parse(typeof(BusinessLine), busLine));                                    

                                    // Each set ID is reset to -1 and replaced only when its column
                                    // is non-NULL, which mirrors the NULL mapping in CreateStudy.
                                    Context.StudyParams.ReplacementBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["Replacement_Set_Id"]))
                                    {
                                        Context.StudyParams.ReplacementBondSetID = Convert.ToInt32(dataReader["Replacement_Set_Id"]);
                                    }
                                    Context.StudyParams.FederalProjectedBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["Projection_Set_Id"]))
                                    {
                                        Context.StudyParams.FederalProjectedBondSetID = Convert.ToInt32(dataReader["Projection_Set_Id"]);
                                    }
                                    Context.StudyParams.FederalHistoricalBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["Base_Study_Set_Id"]))
                                    {
                                        Context.StudyParams.FederalHistoricalBondSetID = Convert.ToInt32(dataReader["Base_Study_Set_Id"]);
                                    }
                                    Context.StudyParams.NonFederalProjectedBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["NonFed_Projection_Set_Id"]))
                                    {
                                        Context.StudyParams.NonFederalProjectedBondSetID = Convert.ToInt32(dataReader["NonFed_Projection_Set_Id"]);
                                    }
                                    Context.StudyParams.NonFederalHistoricalBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["NonFed_Base_Set_Id"]))
                                    {
                                        Context.StudyParams.NonFederalHistoricalBondSetID = Convert.ToInt32(dataReader["NonFed_Base_Set_Id"]);
                                    }

                                    // A NULL description is read as an empty string. The name and
                                    // purpose casts assume the columns are not NULL. A NULL value
                                    // there would raise an InvalidCastException.
                                    Context.StudyParams.StudyDescription = Convert.IsDBNull(dataReader["Study_Desc"]) ? "" : (string)dataReader["Study_Desc"];
                                    Context.StudyParams.StudyName = (string)dataReader["Study_Nm"];
                                    Context.StudyParams.StudyPurpose = (string)dataReader["Study_Purpose_Nm"];
                                    // The year fields and the fiscal year end keep their
                                    // GetGlobalSettings values when their column is NULL. For
                                    // example, a NULL Last_Model_Year_Dt leaves EndFiscalYear at
                                    // the value computed from today's model year plus
                                    // Generation_Model_Year_Qty.
                                    if (!Convert.IsDBNull(dataReader["First_Model_Year_Dt"]))
                                    {
                                        Context.StudyParams.StartFiscalYear = Convert.ToInt32(dataReader["First_Model_Year_Dt"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Last_Model_Year_Dt"]))
                                    {
                                        Context.StudyParams.EndFiscalYear = Convert.ToInt32(dataReader["Last_Model_Year_Dt"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Historical_Year_Dt"]))
                                    {
                                        Context.StudyParams.HistoricalYear = Convert.ToInt32(dataReader["Historical_Year_Dt"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Study_Years_To_Run_Qty"]))
                                    {
                                        Context.StudyParams.NumberOfStudyYears = Convert.ToInt32(dataReader["Study_Years_To_Run_Qty"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Fiscal_Year_End_Dttm"]))
                                    {
                                        Context.StudyParams.FiscalYearModel = Convert.ToDateTime(dataReader["Fiscal_Year_End_Dttm"]);
                                    }
                                    // Convert.ToBoolean throws on a DBNull value, so this read
                                    // requires Mark_Final_Ind to be non-NULL.
                                    Context.StudyParams.MarkFinal = Convert.ToBoolean(dataReader["Mark_Final_Ind"]);
                                    // ToString on DBNull gives an empty string, so NULL comments
                                    // load as empty. Surrounding spaces are trimmed.
                                    Context.StudyParams.MarkFinalComments = dataReader["Mark_Final_Comments"].ToString().Trim();
                                    dataReader.Close();
                                    DisposeCommand();
                                }                                
                            }
                        }

                        // Lookup tables and related data load after the study row, in this order,
                        // inside the same outer transaction. GetLegacyBondTypeIDs, GetBondTypeIDs
                        // and GetTimelineIDs clear their maps first, so calling this method again
                        // does not keep entries from an earlier load.
                        GetLegacyBondTypeIDs();
                        GetBondTypeIDs();
                        GetTimelineIDs();
                        GetFiscalYearAdjustments();
                        GetCashFlowAssumptions(BondClassification.Federal);
                        GetCashFlowAssumptions(BondClassification.NonFederal);
                        GetProjects();
                        GetClasses();
                        GetSeries();
                        GetIssuerMappings();
                        GetIssuerSeriesMappings();
                        GetForwardTables();
                        GetConstraints();                        

                        // Reached only if every loader returns without throwing. An exception from
                        // any loader goes to the rollback and is rethrown, leaving Context holding
                        // whatever was filled before the failure.
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }
            return Context;
        }

        /// <summary>
        /// Performs the same steps as GetStudyContext, then loads the five bond sets named in
        /// StudyParams into Context. The bond set loads must come after the study row is read,
        /// because they take their set IDs, fiscal year range and business lines from StudyParams.
        /// </summary>
        public IRepaymentContext GetStudyDataContext()
        {

            // This is the same StudyID carry-over as in GetStudyContext. With no Context, StudyID
            // becomes 0, so neither the study row nor any bond set is loaded.
            int OldStudyID = 0;
            if (Context != null)
            {
                OldStudyID = this.StudyID;
            }
            Context = new RepaymentContext();
            this.StudyID = OldStudyID;

            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        //Get Default Study Information
                        Context.StudyParams.StudyDescription = "";
                        Context.StudyParams.StudyName = "";
                        Context.StudyParams.StudyPurpose = "Debt Management";
                        

                        //Get the data for the global settings.
                        GetGlobalSettings();

                        //Get the study data for the set ID that presist on the Study table
                        Context.StudyParams.FederalHistoricalBondSetID = -1;
                        Context.StudyParams.FederalProjectedBondSetID = -1;
                        Context.StudyParams.NonFederalHistoricalBondSetID = -1;
                        Context.StudyParams.NonFederalProjectedBondSetID = -1;
                        Context.StudyParams.ReplacementBondSetID = -1;
                        if (StudyID > 0)
                        {
                            if (CreateCommand("up_Study_GetByPK", CommandType.StoredProcedure))
                            {
                                AddCommandParameter("Study_ID", StudyID);
                                SqlDataReader dataReader = ExecuteDataReaderCommand();
                                if (dataReader == null)
                                {
                                    Exception e = new Exception("Could Read the study!");
                                    throw e;
                                }

                                // Only the first matching row is used. With none, the defaults and
                                // -1 set IDs remain, and the five bond set loads below do nothing.
                                if (dataReader.HasRows && dataReader.Read())
                                {
                                    string busLine = (string)dataReader["Business_Line_Nm"];
                                    Context.StudyParams.BusinessLinesIncluded =(BusinessLine) (Enum.Parse(typeof(BusinessLine), busLine));
                                    Context.StudyParams.ReplacementBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["Replacement_Set_Id"]))
                                    {
                                        Context.StudyParams.ReplacementBondSetID = Convert.ToInt32(dataReader["Replacement_Set_Id"]);
                                    }
                                    Context.StudyParams.FederalProjectedBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["Projection_Set_Id"]))
                                    {
                                        Context.StudyParams.FederalProjectedBondSetID = Convert.ToInt32(dataReader["Projection_Set_Id"]);
                                    }
                                    Context.StudyParams.FederalHistoricalBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["Base_Study_Set_Id"]))
                                    {
                                        Context.StudyParams.FederalHistoricalBondSetID = Convert.ToInt32(dataReader["Base_Study_Set_Id"]);
                                    }
                                    Context.StudyParams.NonFederalProjectedBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["NonFed_Projection_Set_Id"]))
                                    {
                                        Context.StudyParams.NonFederalProjectedBondSetID = Convert.ToInt32(dataReader["NonFed_Projection_Set_Id"]);
                                    }
                                    Context.StudyParams.NonFederalHistoricalBondSetID = -1;
                                    if (!Convert.IsDBNull(dataReader["NonFed_Base_Set_Id"]))
                                    {
                                        Context.StudyParams.NonFederalHistoricalBondSetID = Convert.ToInt32(dataReader["NonFed_Base_Set_Id"]);
                                    }

                                    // A NULL description becomes an empty string. Name and purpose
                                    // must be non-NULL for the string casts to succeed.
                                    Context.StudyParams.StudyDescription = Convert.IsDBNull(dataReader["Study_Desc"]) ? "" : (string)dataReader["Study_Desc"];
                                    Context.StudyParams.StudyName = (string)dataReader["Study_Nm"];
                                    Context.StudyParams.StudyPurpose = (string)dataReader["Study_Purpose_Nm"];
                                    if (!Convert.IsDBNull(dataReader["First_Model_Year_Dt"]))
                                    {
                                        Context.StudyParams.StartFiscalYear = Convert.ToInt32(dataReader["First_Model_Year_Dt"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Last_Model_Year_Dt"]))
                                    {
                                        Context.StudyParams.EndFiscalYear = Convert.ToInt32(dataReader["Last_Model_Year_Dt"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Historical_Year_Dt"]))
                                    {
                                        Context.StudyParams.HistoricalYear = Convert.ToInt32(dataReader["Historical_Year_Dt"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Study_Years_To_Run_Qty"]))
                                    {
                                        Context.StudyParams.NumberOfStudyYears = Convert.ToInt32(dataReader["Study_Years_To_Run_Qty"]);
                                    }
                                    if (!Convert.IsDBNull(dataReader["Fiscal_Year_End_Dttm"]))
                                    {
                                        Context.StudyParams.FiscalYearModel = Convert.ToDateTime(dataReader["Fiscal_Year_End_Dttm"]);
                                    }
                                    Context.StudyParams.MarkFinal = Convert.ToBoolean(dataReader["Mark_Final_Ind"]);
                                    Context.StudyParams.MarkFinalComments = dataReader["Mark_Final_Comments"].ToString().Trim();
                                    dataReader.Close();
                                    DisposeCommand();
                                }                                
                            }
                        }

                        //Get All initial study data
                        GetLegacyBondTypeIDs();
                        GetBondTypeIDs();
                        GetTimelineIDs();
                        GetFiscalYearAdjustments();
                        GetCashFlowAssumptions(BondClassification.Federal);
                        GetCashFlowAssumptions(BondClassification.NonFederal);
                        GetProjects();
                        GetClasses();
                        GetSeries();
                        GetIssuerMappings();
                        GetIssuerSeriesMappings();
                        GetForwardTables();
                        GetConstraints();

                        //Get Study Information
                        GetHistoricalBondSetInformation(Context.StudyParams.FederalHistoricalBondSetID ,BondClassification.Federal, true);
                        // Only the federal historical call just above, the first of the five,
                        // passes true for InitializeSets; the other four pass false. Each call
                        // returns at once when its set ID is zero or below.
                        GetHistoricalBondSetInformation(Context.StudyParams.NonFederalHistoricalBondSetID, BondClassification.NonFederal,false);
                        GetProjectedBondSetInformation(Context.StudyParams.FederalProjectedBondSetID, BondClassification.Federal,false);
                        GetProjectedBondSetInformation(Context.StudyParams.NonFederalProjectedBondSetID, BondClassification.NonFederal,false);
                        GetReplacementBondSetInformation(Context.StudyParams.ReplacementBondSetID,false);

                        // Commits only after the study row, all lookups and all five bond sets
                        // have loaded.
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }
            return Context;
        }


        #region Asset Selection Driver
        /// <summary>
        /// Fills study defaults from the first Global_Settings row: the fiscal year end, a start
        /// year mapped from the current date, an end year, the historical year, the years to run,
        /// and all business lines. Context must already exist; GetStudyContext and
        /// GetStudyDataContext call this right after creating a new one. With no rows, StudyParams
        /// keep the values they had.
        /// </summary>
        public void GetGlobalSettings()
        {
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        string sql = "select Fiscal_Year_End_Dttm, Transmission_Model_Year_Qty, Generation_Model_Year_Qty, Study_Years_to_Run_Qty from Global_Settings";
                        if (CreateCommand(sql, CommandType.Text))
                        {
                            SqlDataReader dataReader = ExecuteDataReaderCommand();
                            if (dataReader == null)
                            {
                                Exception e = new Exception("Could Read the study default values!");
                                throw e;
                            }

                            if (dataReader.HasRows && dataReader.Read())
                            {

                                Context.StudyParams.FiscalYearModel = Convert.ToDateTime(dataReader["Fiscal_Year_End_Dttm"]);
                                // The start year comes from today's date and the fiscal year end
                                // just read, through Utils.MapDateTimeToModelYear. For example,
                                // with start year Y and Generation_Model_Year_Qty of 20,
                                // EndFiscalYear is Y + 20 and HistoricalYear is Y - 1.
                                Context.StudyParams.StartFiscalYear = Utils.MapDateTimeToModelYear(DateTime.Now, Context.StudyParams.FiscalYearModel);
                                Context.StudyParams.EndFiscalYear = Context.StudyParams.StartFiscalYear + Convert.ToInt32(dataReader["Generation_Model_Year_Qty"]);
                                Context.StudyParams.HistoricalYear = Context.StudyParams.StartFiscalYear - 1;
                                Context.StudyParams.NumberOfStudyYears = Convert.ToInt32(dataReader["Study_Years_to_Run_Qty"]);
                                // GenerationAndTransmission is only a default; a stored study row
                                // overwrites it.
                                Context.StudyParams.BusinessLinesIncluded = BusinessLine.GenerationAndTransmission;
                                // Handed back through the setter, which records that the context
                                // holds study parameters.
                                Context.StudyParams = Context.StudyParams;
                                dataReader.Close();
                                DisposeCommand();
                            }
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }

        }

        /// <summary>
        /// Loads one historical bond set into Context for the given classification. A set ID of
        /// zero or below, including the -1 used for a NULL column, skips all loading. Payment
        /// plans, call premiums and variable rates are requested for the study's start-to-end
        /// fiscal year range without using a return value. The returned expenses and bonds are
        /// stored on Context.
        /// </summary>
        private void GetHistoricalBondSetInformation(int BondSetID, BondClassification classification, Boolean InitializeSets)
        {
            if (BondSetID > 0)
            {

                GetPaymentPlans(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                GetCallPremiums(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                GetVariableRates(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                List<IExpenseObject> Expenses = GetExpenses(BondSetID, Context.StudyParams.BusinessLinesIncluded);
                // Bonds are requested with the Historical timeline and filtered by the business
                // lines and fiscal year range in StudyParams, so StudyParams must already be
                // loaded when this runs.
                List<IDebtObject> Bonds = GetBonds(BondSetID, BondTimeline.Historical, Context.StudyParams.BusinessLinesIncluded,Context.StudyParams.StartFiscalYear,Context.StudyParams.EndFiscalYear);
                // A classification other than Federal or NonFederal loads the data but stores none
                // of it.
                if (classification == BondClassification.Federal)
                {
                    Context.FederalHistoricalBonds = Bonds;
                    Context.FedHistExpenses = Expenses;
                }
                else if (classification == BondClassification.NonFederal)
                {
                    Context.NonFederalHistoricalBonds = Bonds;
                    Context.NonFedHistExpenses = Expenses;
                }                      
            }
        }

        /// <summary>
        /// Works like the historical loader, except that bonds come from GetProjectedBonds as a
        /// dictionary keyed by Int32 and go to the projected properties on Context. A
        /// classification other than Federal or NonFederal loads the data but stores none of it.
        /// </summary>
        private void GetProjectedBondSetInformation(int BondSetID, BondClassification classification, Boolean InitializeSets)
        {
            if (BondSetID > 0)
            {

                GetPaymentPlans(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                GetCallPremiums(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                GetVariableRates(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                List<IExpenseObject> Expenses = GetExpenses(BondSetID, Context.StudyParams.BusinessLinesIncluded);
                Dictionary<Int32, List<IDebtObject>> Bonds = GetProjectedBonds(BondSetID, Context.StudyParams.BusinessLinesIncluded, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear);
                if (classification == BondClassification.Federal)
                {
                    Context.FederalProjectedBonds = Bonds;
                    Context.FedProjExpenses = Expenses;
                }
                else if (classification == BondClassification.NonFederal)
                {
                    Context.NonFederalProjectedBonds = Bonds;
                    Context.NonFedProjExpenses = Expenses;
                }                
            }
        }

        /// <summary>
        /// Loads the replacement bond set with the same steps as the projected loader and stores
        /// its bonds and expenses on Context with no classification check. Nothing loads when the
        /// set ID is zero or below.
        /// </summary>
        private void GetReplacementBondSetInformation(int BondSetID, Boolean InitializeSets)
        {
            if (BondSetID > 0)
            {

                GetPaymentPlans(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                GetCallPremiums(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                GetVariableRates(BondSetID, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear, InitializeSets);
                List<IExpenseObject> Expenses = GetExpenses(BondSetID, Context.StudyParams.BusinessLinesIncluded);
                Dictionary<Int32, List<IDebtObject>> Bonds = GetReplacementBonds(BondSetID, Context.StudyParams.BusinessLinesIncluded, Context.StudyParams.StartFiscalYear, Context.StudyParams.EndFiscalYear);
                Context.ReplacementBonds = Bonds;
                Context.ReplacementExpenses = Expenses;
            }
        }
        #endregion

        #region Lookup tables
        /// <summary>
        /// Reads Legacy_Bond_Type into two maps on Context: enum member to ID, and ID to enum
        /// member. Both maps are cleared before the try, so after a failure they hold only the rows
        /// read before it. Each trimmed name must match a LegacyBondType member exactly, or
        /// Enum.Parse throws and the load rolls back.
        /// </summary>
        private void GetLegacyBondTypeIDs()
        {
            Context.LegacyBondTypeIDs.Clear();
            Context.LegacyBondTypeMapping.Clear();
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        String sql = "select Legacy_Bond_Type_ID, Legacy_Bond_Type_Nm from Legacy_Bond_Type";
                        if (CreateCommand(sql, CommandType.Text))
                        {
                            SqlDataReader dataReader = ExecuteDataReaderCommand();
                            if (dataReader == null)
                            {
                                Exception e = new Exception("Could Read the study default values!");
                                throw e;
                            }

                            // Every row is read. An empty table leaves both maps empty without
                            // error.
                            while (dataReader.Read())
                            {
                                int id = Convert.ToInt32(dataReader["Legacy_Bond_Type_ID"]);
                                String value = dataReader["Legacy_Bond_Type_Nm"].ToString().Trim();
                                LegacyBondType type = (LegacyBondType)Enum.Parse(typeof(LegacyBondType), value); 
                                // Indexer assignment lets a later row overwrite an earlier one.
                                // For example, if IDs 4 and 7 carry the same name,
                                // LegacyBondTypeIDs keeps 7, while LegacyBondTypeMapping holds
                                // both IDs pointing to that member.
                                Context.LegacyBondTypeIDs[type] = id;
                                Context.LegacyBondTypeMapping[id] = type;

                            }
                            dataReader.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }

        }

        /// <summary>
        /// Reads Bond_Timeline into Context.BondTimelineIDs and Context.BondTimelines, the
        /// name-to-ID and ID-to-member maps, after clearing both. Names are converted with
        /// EnumUtils.enumValueOf rather than Enum.Parse. Duplicate names or IDs overwrite earlier
        /// entries, as in the legacy loader.
        /// </summary>
        private void GetTimelineIDs()
        {
            Context.BondTimelineIDs.Clear();
            Context.BondTimelines.Clear();
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        String sql = "select Bond_Timeline_ID, Bond_Timeline_Nm from Bond_Timeline";
                        if (CreateCommand(sql, CommandType.Text))
                        {
                            SqlDataReader dataReader = ExecuteDataReaderCommand();
                            if (dataReader == null)
                            {
                                Exception e = new Exception("Could Read the study default values!");
                                throw e;
                            }

                            while (dataReader.Read())
                            {
                                int id = Convert.ToInt32(dataReader["Bond_Timeline_ID"]);
                                String value = dataReader["Bond_Timeline_Nm"].ToString().Trim();

                                BondTimeline timeline = (BondTimeline)EnumUtils.enumValueOf(value, typeof(BondTimeline));
                                Context.BondTimelineIDs[timeline] = id;
                                Context.BondTimelines[id] = timeline;

                            }
                            dataReader.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }

        }

        /// <summary>
        /// Reads Bond_Type into Context.BondTypeIDs and Context.BondTypeMapping after clearing
        /// both. Names go through EnumUtils.enumDescriptionOf, not the enumValueOf used for
        /// timelines, so how stored names match BondType members depends on that helper.
        /// </summary>
        private void GetBondTypeIDs()
        {
            Context.BondTypeIDs.Clear();
            Context.BondTypeMapping.Clear();
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        String sql = "select Bond_Type_ID, Bond_Type_Nm from Bond_Type";
                        if (CreateCommand(sql, CommandType.Text))
                        {
                            SqlDataReader dataReader = ExecuteDataReaderCommand();
                            if (dataReader == null)
                            {
                                Exception e = new Exception("Could Read the study default values!");
                                throw e;
                            }

                            while (dataReader.Read())
                            {
                                int id = Convert.ToInt32(dataReader["Bond_Type_ID"]);
                                String value = dataReader["Bond_Type_Nm"].ToString().Trim();


                                // A name the helper cannot turn into a BondType raises an
                                // exception here, which rolls back this load and leaves only the
                                // entries added before that row.
                                BondType type = (BondType)EnumUtils.enumDescriptionOf(value, typeof(BondType));
                                Context.BondTypeIDs[type] = id;
                                Context.BondTypeMapping[id] = type;

                            }
                            dataReader.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                throw e;
            }
            finally
            {
                Close();
            }

        }

        
        #endregion
    }
}
