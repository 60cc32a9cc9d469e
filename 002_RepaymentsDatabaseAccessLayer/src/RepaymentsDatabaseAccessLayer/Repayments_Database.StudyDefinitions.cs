using System;
using System.Collections.Generic;
using PluginArchitecture;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using DynamicRepaymentsObjectModel;
using DynamicRepaymentsAlgorithm;

namespace RepaymentsDatabaseAccessLayer
{
    public partial class Repayments_Database : DB_DS
    {
        /// <summary>
        /// Builds Context.IssuerSeriesNameMap keyed "issuerName:seriesName" from
        /// Project_Class_Bond_Type_Mapping. Reads Context.Issuers, Context.Series,
        /// Context.ProjectMapping and Context.BondTypeMapping, so those must already be loaded;
        /// lookups that miss fall back to null or default instead of failing.
        /// </summary>
        private void GetIssuerSeriesMappings()
        {
            try
            {
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        // Issuer and series must belong to the same study as @Study_ID.
                        // isnull(...,0) makes a null study id match a null parameter, so a null or
                        // 0 StudyID selects the rows with no study.
                        string sqlSelectStatement = "   select a.Issuer_Name_Id, a.Series_Name_ID, b.Issuer_Nm, c.Series_nm, a.bond_type_id, a.Debt_Class_nm, a.project_id from Project_Class_Bond_Type_Mapping a" +
                                                "                                INNER JOIN Issuer_Name b ON a.Issuer_Name_Id = b.Issuer_Name_ID " +
                                                "                                INNER JOIN Series_Name c ON a.Series_Name_ID = c.Series_Name_ID" +
                                                "                                Where isnull(b.Study_ID,0) = isnull(c.study_id,0) and " +
                                                "                                isnull(b.Study_id,0) = isnull(@Study_ID,0)";

                        if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                        {
                            AddCommandParameter("Study_ID", StudyID);
                            SqlDataReader drData = ExecuteDataReaderCommand();

                            // A null reader is treated as a read failure; the catch below rolls
                            // back and rethrows.
                            if (drData == null)
                            {
                                Exception newException = new Exception("Could Read the study default values!");
                                throw newException;
                            }
                            Dictionary<string, IIssuerSeriesMapInfo> IssuerSeriesMap = new Dictionary<string, IIssuerSeriesMapInfo>();

                            while (drData.Read())
                            {
                                int issuerId = Convert.ToInt32(drData["Issuer_Name_ID"]);
                                int seriesId = Convert.ToInt32(drData["Series_Name_ID"]);
                                string issuerName = drData["Issuer_Nm"].ToString().Trim();
                                string seriesName = drData["Series_Nm"].ToString().Trim();

                                // A null bond_type_id, Debt_Class_nm or project_id becomes 0 or
                                // "", so the row is still kept with no type, class or project.
                                int bondTypeId = 0;
                                if (Convert.IsDBNull(drData["bond_type_id"]) == false)
                                {
                                    bondTypeId = Convert.ToInt32(drData["bond_type_id"]);
                                }

                                string className = "";
                                if (Convert.IsDBNull(drData["Debt_Class_nm"]) == false)
                                {
                                    className = drData["Debt_Class_nm"].ToString().Trim();
                                }

                                int projectId = 0;
                                if (Convert.IsDBNull(drData["project_id"]) == false)
                                {
                                    projectId = Convert.ToInt32(drData["project_id"]);
                                }

                                // Ids of 0 or below, and ids not in BondTypeMapping, leave myType
                                // at default(BondType).
                                BondType myType = default(BondType);
                                if (bondTypeId > 0 && Context.BondTypeMapping.ContainsKey(bondTypeId))
                                {
                                    myType = Context.BondTypeMapping[bondTypeId];
                                }

                                // The key uses trimmed names, so two rows with the same issuer and
                                // series names collapse to one entry, and the later row wins.
                                string key = string.Format("{0}:{1}", issuerName, seriesName);

                                IIssuerInfo myIssuerInfo = null;
                                if (Context.Issuers.ContainsKey(issuerId.ToString()))
                                {
                                    myIssuerInfo = Context.Issuers[issuerId.ToString()];
                                }

                                ISeriesInfo mySeriesInfo = null;
                                if (Context.Series.ContainsKey(seriesId.ToString()))
                                {
                                    mySeriesInfo = Context.Series[seriesId.ToString()];
                                }

                                IProject myProject = null;
                                // A projectId of 0 is looked up as "0" and normally finds no
                                // project, so myProject stays null.
                                if (Context.ProjectMapping.ContainsKey(projectId.ToString()))
                                {
                                    myProject = Context.ProjectMapping[projectId.ToString()];
                                }

                                // A row is dropped only when its issuer or series is not loaded; a
                                // missing project or type does not drop it.
                                if ( (myIssuerInfo != null) && (mySeriesInfo != null) )
                                {
                                    IssuerSeriesMap[key] = new IssuerSeriesMapInfo(myIssuerInfo, mySeriesInfo, myProject, myType, className);
                                }
                            }
                            // The map is assigned only after every row is read, so a failure part
                            // way leaves the previous map in place.
                            Context.IssuerSeriesNameMap = IssuerSeriesMap;
                            drData.Close();
                            DisposeCommand();
                        }
                        // The transaction only wraps a read here. It is committed even when
                        // CreateCommand returns false.
                        CommitTransaction();
                    }
                }
            }
            catch (Exception ex)
            {
                // The connection is always closed in finally, whether the method commits or rolls
                // back. "throw ex" resets the stack trace to this frame.
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Loads the study's issuers into Context.Issuers keyed by id string. As a side effect it
        /// fills BondTimelineMapping and BusinessLineMapping keyed by issuer name.
        /// </summary>
        private void GetIssuerMappings()
        {
            try
            {
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        string sqlSelectStatement = "   select a.Issuer_Name_ID, a.Issuer_Nm, a.Bond_Timeline_ID, a.business_line_Nm from Issuer_Name a" +
                                                "                                Where isnull(a.Study_id, 0) = isnull(@Study_ID, 0)";

                        if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                        {
                            AddCommandParameter("Study_ID", StudyID);
                            SqlDataReader drData = ExecuteDataReaderCommand();
                            if (drData == null)
                            {
                                Exception newException = new Exception("Could Read the study default values!");
                                throw newException;
                            }
                            Dictionary<string, IIssuerInfo> issuerMap = new Dictionary<string, IIssuerInfo>();

                            while (drData.Read())
                            {
                                int issuerId = Convert.ToInt32(drData["Issuer_Name_ID"]);
                                string issuer_Nm = drData["Issuer_Nm"].ToString().Trim();
                                // Bond_Timeline_ID is read without a null check, so a null value
                                // throws. Context.BondTimelines must hold the id, or the indexer
                                // throws.
                                int bondTimelineID = Convert.ToInt32(drData["Bond_Timeline_ID"]);
                                string businessLine_Nm = drData["business_line_Nm"].ToString().Trim();

                                BondTimeline myMapping = Context.BondTimelines[bondTimelineID];
                                Context.BondTimelineMapping[issuer_Nm] = myMapping;
                                // business_line_Nm must spell a BusinessLine member exactly, since
                                // Enum.Parse is case-sensitive. Any other text throws and rolls
                                // back the whole load.
                                BusinessLine myBusinessLine = (BusinessLine)Enum.Parse(typeof(BusinessLine), businessLine_Nm);
                                Context.BusinessLineMapping[issuer_Nm] = myBusinessLine;

                                // Add throws on a duplicate issuer id. The name-keyed maps above
                                // overwrite, so for duplicate names the last row wins.
                                issuerMap.Add(issuerId.ToString(), new IssuerInfo(issuerId, StudyID, issuer_Nm, myBusinessLine, myMapping));
                            }
                            Context.Issuers = issuerMap;
                            drData.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Loads the study's series into Context.Series keyed by id string. Add throws on a
        /// duplicate id.
        /// </summary>
        private void GetSeries()
        {
            try
            {
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        string sqlSelectStatement = "   select a.Series_Name_ID, a.Series_Nm from Series_Name a " +
                                                "                                Where isnull(a.Study_id, 0) = isnull(@Study_ID, 0)";

                        if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                        {
                            AddCommandParameter("Study_ID", StudyID);
                            SqlDataReader drData = ExecuteDataReaderCommand();
                            if (drData == null)
                            {
                                Exception newException = new Exception("Could Read the study default values!");
                                throw newException;
                            }
                            Dictionary<string, ISeriesInfo> mySeries = new Dictionary<string, ISeriesInfo>();

                            while (drData.Read())
                            {
                                int seriesID = Convert.ToInt32(drData["Series_Name_ID"]);
                                string seriesNm = drData["Series_Nm"].ToString().Trim();

                                mySeries.Add(seriesID.ToString(), new SeriesInfo(seriesID, StudyID, seriesNm));
                            }

                            Context.Series = mySeries;
                            drData.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Loads non-deleted debt classes. DebtClassList is keyed by trimmed class name, and
        /// DebtClassIDMap maps id string to name. With duplicate names, the later row replaces the
        /// earlier one in the list.
        /// </summary>
        private void GetClasses()      
        {
            try
            {
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        string sqlSelectStatement = 
                                            "   select Debt_Class_Definition_ID, Debt_Class_Nm, Debt_Class_Desc, Legacy_Bond_Type_Id, Debt_Classification_Cd, " +
                                            "                                Taxable_Ind, Callability_Ind, Call_Prem_Comp_Method_Cd, Interest_Calculation_Method_Cd, DayCount_Calculation_Method_Cd,"+
                                            "                                Interest_Pay_Option_Cd, Interest_Payment_Frequency_Qty, Interest_Rate_Reset_Frequency_Qty, Interest_Compounding_Frequency_Qty,"+
                                            "                                Minimum_Call_Amt, Months_To_First_Call_Qty, Partial_Call_Allowed_Ind, Rollability_Ind, Roll_Class_Id, Rate_Forward_Id, Rate_Spread_Id,"+
                                            "                                Required_Forward_Cd, Call_Redemption_Type_Cd, Amortization_Redemption_Type_Cd, Record_Call_Dttm, Update_User_Id, Update_Dttm"+
                                            "                                from Debt_Class_Definition where isnull(study_id,0) = isnull(@Study_ID,0) and Deleted_Ind = 0;";

                        if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                        {
                            AddCommandParameter("Study_ID", StudyID);
                            SqlDataReader drData = ExecuteDataReaderCommand();
                            if (drData == null)
                            {
                                Exception newException = new Exception("Could Read the study default values!");
                                throw newException;
                            }

                            Dictionary<string, IDebtClass> allClasses = new Dictionary<string, IDebtClass>();
                            Dictionary<string, string> classNames = new Dictionary<string, string>();

                            while (drData.Read())
                            {
                                DebtClass newClass = new DebtClass();
                                newClass.ID = Convert.ToInt32(drData["Debt_Class_Definition_ID"]);
                                newClass.DebtClassName = drData["Debt_Class_Nm"].ToString().Trim();
                                newClass.DebtClassDesc = drData["Debt_Class_Desc"].ToString().Trim();

                                // Every Enum.Parse here needs the stored code to match a member
                                // name exactly. Unknown text throws.
                                newClass[DebtClassPropertyName.AmortizationRedemptionType] = (RedemptionType)Enum.Parse(typeof(RedemptionType),
                                    drData["Amortization_Redemption_Type_Cd"].ToString().Trim());

                                newClass[DebtClassPropertyName.BondClassification] = (BondClassification)Enum.Parse(typeof(BondClassification),
                                    drData["Debt_Classification_Cd"].ToString().Trim());

                                newClass[DebtClassPropertyName.Callability] = Convert.ToBoolean(drData["Callability_Ind"]);

                                string methodName = drData["Call_Prem_Comp_Method_Cd"].ToString().Trim();

                                newClass[DebtClassPropertyName.CallPremiumComputationMethod] = 
                                    EnumUtils.enumValueOf(methodName, typeof(CallPremiumComputationMethod));

                                newClass[DebtClassPropertyName.CallRedemptionType] = (RedemptionType)Enum.Parse(typeof(RedemptionType),
                                    drData["Call_Redemption_Type_Cd"].ToString().Trim());

                                newClass[DebtClassPropertyName.DayCountMethod] = drData["DayCount_Calculation_Method_Cd"].ToString().Trim();

                                newClass[DebtClassPropertyName.DebtClassID] = newClass.ID;

                                newClass[DebtClassPropertyName.InterestPaymentCalculationMethod] = (InterestCalculationMethod)Enum.Parse(typeof(InterestCalculationMethod),
                                    drData["Interest_Calculation_Method_Cd"].ToString().Trim());

                                // Each of these three properties takes its own frequency column.
                                // Each is 0 when its column is
                                // null.
                                newClass[DebtClassPropertyName.InterestCompoundingFrequency] = 0;
                                if (Convert.IsDBNull(drData["Interest_Compounding_Frequency_Qty"]) == false)
                                {
                                    newClass[DebtClassPropertyName.InterestCompoundingFrequency] = 
                                        Convert.ToInt32(drData["Interest_Compounding_Frequency_Qty"]);
                                }

                                newClass[DebtClassPropertyName.InterestPaymentFrequency] = 0;
                                if (Convert.IsDBNull(drData["Interest_Payment_Frequency_Qty"]) == false)
                                {
                                     newClass[DebtClassPropertyName.InterestPaymentFrequency] = 
                                         Convert.ToInt32(drData["Interest_Payment_Frequency_Qty"]);
                                }

                                newClass[DebtClassPropertyName.InterestRateResetFrequency] = 0;
                                if (Convert.IsDBNull(drData["Interest_rate_reset_Frequency_Qty"]) == false)
                                {
                                    newClass[DebtClassPropertyName.InterestRateResetFrequency] = 
                                        Convert.ToInt32(drData["Interest_rate_reset_Frequency_Qty"]);
                                }

                                newClass[DebtClassPropertyName.InterestPayOption] = (InterestPaymentOption)Enum.Parse(typeof(InterestPaymentOption),
                                    drData["Interest_Pay_Option_Cd"].ToString().Trim());

                                // Rate_Forward_ID has no null check and throws on null.
                                // Rate_Spread_ID is only set when present, so the property is
                                // otherwise left unset.
                                newClass[DebtClassPropertyName.InterestRateForwardTable] = Convert.ToInt32(drData["Rate_Forward_ID"]);

                                if (Convert.IsDBNull(drData["Rate_Spread_ID"]) == false)
                                {
                                    newClass[DebtClassPropertyName.InterestRateSpreadTable] = Convert.ToInt32(drData["Rate_Spread_ID"]);
                                }

                                // A legacy type not found in LegacyBondTypeMapping leaves
                                // LegacyBondType unset instead of throwing.
                                int bondTypeId = Convert.ToInt32(drData["Legacy_bond_type_id"]);
                                if (Context.LegacyBondTypeMapping.ContainsKey(bondTypeId))
                                {
                                    newClass[DebtClassPropertyName.LegacyBondType] = Context.LegacyBondTypeMapping[bondTypeId];
                                }

                                newClass[DebtClassPropertyName.MinimumCallAmount] = Convert.ToInt32(drData["Minimum_Call_Amt"]);
                                newClass[DebtClassPropertyName.MonthsToFirstCall] = Convert.ToInt32(drData["Months_To_First_Call_Qty"]);     
                                newClass[DebtClassPropertyName.PartialCallAllowed] = Convert.ToBoolean(drData["Partial_Call_Allowed_Ind"]);
                                newClass[DebtClassPropertyName.RecordCallDate] = Convert.ToDateTime(drData["Record_Call_Dttm"]);
                                newClass[DebtClassPropertyName.RequiredForward] = drData["Required_Forward_Cd"].ToString().Trim();
                                newClass[DebtClassPropertyName.Rollability] = Convert.ToBoolean(drData["Rollability_Ind"]);
                                newClass[DebtClassPropertyName.RollClass] = Convert.ToInt32(drData["Roll_Class_Id"]);
                                newClass[DebtClassPropertyName.Taxable] = Convert.ToBoolean(drData["Taxable_Ind"]);

                                newClass.UpdateUserId = drData["Update_User_id"].ToString().Trim();
                                // Update_Dttm is round-tripped through a string, so the conversion
                                // depends on the current culture's date format.
                                newClass.UpdateDttm = Convert.ToDateTime(drData["Update_Dttm"].ToString().Trim());

                                newClass.SetInitialized();
                                classNames[newClass.ID.ToString()] = newClass.DebtClassName;
                                allClasses[newClass.DebtClassName] = newClass;
                            }
                            Context.DebtClassIDMap = classNames;
                            Context.DebtClassList = allClasses;
                            drData.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Loads projects ordered by general and then specific name into Context.ProjectMapping
        /// keyed by id string. A duplicate id overwrites the earlier entry.
        /// </summary>
        private void GetProjects()      
        {
            try
            {
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        string sqlSelectStatement =
                                            "   select project_id, General_Project_Name, General_Project_Desc, General_Project_Report_Nm," +
                                            "                                Specific_Project_Name, Specific_Project_Desc, Specific_Project_Report_Nm, Project_End_Dttm, Project_Max_Life_Years_Nbr," +
                                            "                                Update_Dttm, Update_User_Id from Project where isnull(study_id,0) = isnull(@Study_ID,0) order by General_Project_Name, Specific_Project_Name";

                        if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                        {
                            AddCommandParameter("Study_ID", StudyID);
                            SqlDataReader drData = ExecuteDataReaderCommand();
                            if (drData == null)
                            {
                                Exception newException = new Exception("Could Read the study default values!");
                                throw newException;
                            }

                            Dictionary<string, IProject> myProjects = new Dictionary<string,IProject>();

                            while (drData.Read())
                            {
                                int projectID = Convert.ToInt32(drData["project_id"]);
                                string genProjectName = drData["General_Project_Name"].ToString().Trim();
                                string genProjectDesc = drData["General_Project_Desc"].ToString().Trim();
                                string genReportName = drData["General_Project_Report_Nm"].ToString().Trim();

                                string specProjectName = drData["Specific_Project_Name"].ToString().Trim();
                                string specDesc = drData["Specific_Project_Desc"].ToString().Trim();
                                string specReportName = drData["Specific_Project_Report_Nm"].ToString().Trim();

                                // Project_End_Dttm takes precedence. Max life years is read only
                                // when the end date is null, so a row never yields both.
                                DateTime projectEnd = DateTime.MinValue;
                                int maxYears = -1;
                                if (Convert.IsDBNull(drData["Project_End_Dttm"]) == false)
                                {
                                    projectEnd = Convert.ToDateTime(drData["Project_End_Dttm"]);
                                }
                                else
                                {
                                    if (Convert.IsDBNull(drData["Project_Max_Life_Years_Nbr"]) == false)
                                    {
                                        maxYears = Convert.ToInt32(drData["Project_Max_Life_Years_Nbr"]);
                                    }
                                }
                                DateTime updateDttm = Convert.ToDateTime(drData["Update_Dttm"]);
                                string updateUserId = drData["Update_User_Id"].ToString().Trim();

                                Project newProject = null;
                                // Max years wins when positive, then the end date. With neither,
                                // the project is built with 0 years; a stored value of 0 or less
                                // also ends there.
                                if (maxYears > 0)
                                {
                                    newProject = new Project(projectID, genProjectName, specProjectName, maxYears);
                                }
                                else if (projectEnd > DateTime.MinValue)
                                {
                                    newProject = new Project(projectID, genProjectName, specProjectName, projectEnd);
                                }
                                else
                                {
                                    newProject = new Project(projectID, genProjectName, specProjectName, 0);
                                }

                                if (newProject != null)
                                {
                                    newProject.StudyID = StudyID;
                                    newProject.GenericProjectDescription = genProjectDesc;
                                    newProject.GenericProjectReportName = genReportName;
                                    newProject.SpecificProjectReportName = specReportName;
                                    newProject.SpecificProjectDescription = specDesc;
                                    newProject.UpdateDttm = updateDttm;
                                    newProject.UpdateUserId = updateUserId;

                                    newProject.SetInitialized();
                                    myProjects[newProject.ProjectID.ToString()] = newProject;
                                }
                            }

                            Context.ProjectMapping = myProjects;
                            drData.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }        

        /// <summary>
        /// Runs only for a positive StudyID. Otherwise Context.Constraints is left untouched and no
        /// connection is opened.
        /// </summary>
        private void GetConstraints()
        {
            try
            {
                if (StudyID > 0)
                {
                    if (Open() == true)
                    {
                        if (CreateTransaction() == true)
                        {
                            string sqlSelectStatement = "   SELECT a.Dynamic_Constraint_Id, b.Context_Id, b.Context_nm, a.Debt_Property_Nm," +
                                                        "                                a.Constraint_Value, a.Constraint_Modifier_Nm, a.Start_Year_Nbr, a.End_Year_Nbr, " +
                                                        "                                a.Interval_Years_Qty, a.Update_User_Id, a.Update_Dttm" +
                                                        "                                FROM Dynamic_Constraint a " +
                                                        "                                INNER JOIN Context b ON a.Context_Id = b.Context_ID" +
                                                        "                                where isnull(a.study_id,0) = isnull(@Study_ID,0)";

                            if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                            {
                                AddCommandParameter("Study_ID", StudyID);
                                SqlDataReader drData = ExecuteDataReaderCommand();
                                if (drData == null)
                                {
                                    Exception newException = new Exception("Could Read the study default values!");
                                    throw newException;
                                }

                                ModelConstraints myConstraints = new ModelConstraints();
                                while (drData.Read())
                                {
                                    ConstraintInfo myInfo = new ConstraintInfo();
                                    myInfo.DynamicConstraintID = Convert.ToInt32(drData["Dynamic_Constraint_Id"].ToString().Trim());
                                    myInfo.Context = (ConstraintSetType)Enum.Parse(typeof(ConstraintSetType), drData["Context_nm"].ToString().Trim());
                                    myInfo.DebtPropertyName = drData["Debt_Property_Nm"].ToString().Trim();
                                    if (Convert.IsDBNull(drData["Constraint_Modifier_Nm"]) == false)
                                    {
                                        myInfo.ConstraintModifierName = drData["Constraint_Modifier_Nm"].ToString().Trim();
                                    }
                                    myInfo.ConstraintValue = drData["Constraint_Value"].ToString().Trim();
                                    // EndYear is read only when StartYear is present, so an end
                                    // year without a start year is ignored.
                                    if (Convert.IsDBNull(drData["Start_Year_Nbr"]) == false)
                                    {
                                        myInfo.StartYear = Convert.ToInt32(drData["Start_Year_Nbr"].ToString().Trim());
                                        if (Convert.IsDBNull(drData["End_Year_Nbr"]) == false)
                                        {
                                            myInfo.EndYear = Convert.ToInt32(drData["End_Year_Nbr"].ToString().Trim());
                                        }
                                    }
                                    if (Convert.IsDBNull(drData["Interval_Years_Qty"]) == false)
                                    {
                                        myInfo.IntervalYears = Convert.ToInt32(drData["Interval_Years_Qty"].ToString().Trim());
                                    }
                                    myInfo.UpdateUserId = drData["Update_User_Id"].ToString().Trim();
                                    myInfo.UpdateDttm = Convert.ToDateTime(drData["Update_Dttm"]);
                                    myInfo.SetInitialized();

                                    // Constraints are grouped per context. A dictionary is created
                                    // on first use, and Add throws on a duplicate constraint id.
                                    if (myConstraints[myInfo.Context] == null)
                                    {
                                        myConstraints[myInfo.Context] = new System.Collections.Generic.Dictionary<string, IConstraintInfo>();
                                    }
                                    myConstraints[myInfo.Context].Add(myInfo.DynamicConstraintID.ToString(), myInfo);
                                }
                                Context.Constraints = myConstraints;
                                drData.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Loads payment plans as bondId string to (payment date to plan). InitializeList clears
        /// the old data first. When nothing matches, the old data is kept: either empty after a
        /// clear, or unchanged.
        /// </summary>
        private void GetPaymentPlans(int StudySetID, int StartYear, int EndYear, bool InitializeList)
        {
            if (InitializeList == true)
            {
                Context.PaymentPlanInfo.Clear();
            }

            try
            {
                if (StudySetID > 0)
                {
                    if (Open() == true)
                    {
                        if (CreateTransaction() == true)
                        {
                            string sqlSelectStatement = "SELECT r.Repayment_Bond_Id as BondID, c.Payment_Dttm as PaymentDttm, c.Payment_Amt as PaymentAmt ";
                            // Rows are read with nolock, so uncommitted writes can show up in the
                            // results.
                            sqlSelectStatement += " FROM repayment_bond r (nolock), bond_set b (nolock), payment_plan c (nolock)";
                            sqlSelectStatement += " WHERE r.Repayment_Bond_Id = b.Repayment_Bond_Id ";
                            sqlSelectStatement += " AND c.Repayment_Bond_Id = r.Repayment_Bond_Id ";
                            sqlSelectStatement += " AND b.Study_Set_Id = @StudySetID ";
                            // Bonds with zero current principal are excluded.
                            sqlSelectStatement += " AND r.Current_Principal_Amt <> 0 ";

                            // The window is widened by one year on each side. For example,
                            // StartYear 2020 and EndYear 2025 keep bonds issued by 2026/12/31 that
                            // mature on or after 2019/01/01. A year of 0 or less drops that bound.
                            if (EndYear > 0)
                            {
                                sqlSelectStatement += " AND r.Issue_Dttm <= '" + string.Format("{0}/12/31", (EndYear + 1)) + "' ";
                            }

                            if (StartYear > 0)
                            {
                                sqlSelectStatement += " AND r.Maturity_Dttm >= '" + string.Format("{0}/01/01", StartYear - 1) + "' ";
                            }

                            sqlSelectStatement += " order by r.Repayment_Bond_Id,c.Payment_Amt";

                            if (CreateCommand(sqlSelectStatement, CommandType.Text) == true)
                            {
                                AddCommandParameter("StudySetID", StudySetID);
                                SqlDataReader drData = ExecuteDataReaderCommand();
                                if (drData == null)
                                {
                                    Exception newException = new Exception("Could Read the Payment Plan Information!");
                                    throw newException;
                                }

                                if (drData.HasRows == true)
                                {
                                    Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>> PP_Dict =
                                        new Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>>();

                                    while (drData.Read())
                                    {
                                        // created the payment plan key 
                                        int bondID = 0;
                                        // A null BondID groups under "0".
                                        if (Convert.IsDBNull(drData["BondID"]) == false)
                                        {
                                            bondID = Convert.ToInt32(drData["BondID"]);
                                        }
                                        DateTime paymentDttm = Convert.ToDateTime(drData["PaymentDttm"]);
                                        decimal paymentAmt = 0.0m;
                                        if (Convert.IsDBNull(drData["PaymentAmt"]) == false)
                                        {
                                            paymentAmt = Convert.ToDecimal(drData["PaymentAmt"]);
                                        }

                                        Dictionary<DateTime, IPaymentPlanInfo> myDictionary;
                                        if (PP_Dict.ContainsKey(bondID.ToString()) == false)
                                        {
                                            myDictionary = new Dictionary<DateTime, IPaymentPlanInfo>();
                                        }
                                        else
                                        {
                                            myDictionary = PP_Dict[bondID.ToString()];
                                        }
                                        // A second payment on the same date for the same bond
                                        // replaces the first. Ordering by amount means the largest
                                        // amount is kept.
                                        myDictionary[paymentDttm] = new PaymentPlanInfo(bondID, paymentDttm, paymentAmt);
                                        PP_Dict[bondID.ToString()] = myDictionary;
                                    }
                                    foreach (KeyValuePair<string, Dictionary<DateTime, IPaymentPlanInfo>> plan in PP_Dict)
                                    {
                                        Context.PaymentPlanInfo[plan.Key] = plan.Value;
                                    }
                                }
                                drData.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Inserts a study set through up_Study_Set_Ins and returns the new id from the
        /// IdentityValue output parameter. Zero affected rows throws.
        /// </summary>
        public int CreateStudySet(string SetName, string SetDesc, string SetTypeCode)      
        {
            int NewStudySetID = 0;
            try
            {
                
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        if (CreateCommand("dbo.up_Study_Set_Ins", CommandType.StoredProcedure) == true)
                        {
                            AddCommandParameter("Study_Set_Type_Cd", SetTypeCode);
                            AddCommandParameter("Study_Set_Nm", SetName);
                            AddCommandParameter("Study_Set_Desc", SetDesc);
                            AddCommandParameter("Delete_Study_Set_Ind", 0);
                            AddCommandParameter("Update_User_Id", UserID);
                            AddCommandParameter("IdentityValue", SqlDbType.Int, ParameterDirection.Output);

                            if (ExecuteNonQueryCommand() == 0)
                            {
                                Exception newException = new Exception("Could not insert new Study Set!");
                                throw newException;
                            }
                            NewStudySetID = Convert.ToInt32(GetCommandParameter("IdentityValue"));
                            DisposeCommand();
                            // Commits only at the outermost open. Called from SaveReplacements or
                            // SaveBonds, which opened the connection and transaction first, this
                            // commits nothing and Close only counts that open back down.
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
            return NewStudySetID;
        }

        /// <summary>
        /// Creates a replacement study set (type "R") and saves each year's bonds in ascending year
        /// order. Any failure rolls back and rethrows, so true is returned only after a commit.
        /// </summary>
        public bool SaveReplacements(Dictionary<int, List<IDebtObject>> Replacements, string SetName, string SetDesc)    
        {
            bool result = false;
            int myStudySetID = 0;
            try
            {
                if (Open() == true)
                {
                    if (CreateTransaction() == true)
                    {
                        // The new set id must be positive before any bonds are written.
                        myStudySetID = CreateStudySet(SetName, SetDesc, "R");

                        if (myStudySetID > 0)
                        {
                            // The keys are sorted so bonds are saved in year order. An empty
                            // dictionary creates the set with no bonds.
                            ArrayList myYears = new ArrayList();
                            myYears.AddRange(Replacements.Keys);
                            myYears.Sort();

                            foreach (int year in myYears )
                            {
                                List<IDebtObject> myReplacements = Replacements[year];
                                SaveBonds(myReplacements, myStudySetID, year);
                            }
                        }
                        else
                        {
                            Exception newException = new Exception("Could not save StudySet!");
                            throw newException;
                        }
                        CommitTransaction();
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackTransaction();
                throw ex;
            }
            finally
            {
                Close();
            }
            return result;
        }

    }
}
