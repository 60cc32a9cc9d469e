/*
 * Builds empty, schema-only DataTables whose column names follow the repayment database tables,
 * one static property per table, for rows to be filled in memory and saved in bulk. Every getter
 * creates a fresh table with no rows, so two reads give two independent tables and changes to one
 * never reach the other. Columns are added by name alone, which makes each one a String column
 * that allows DBNull and has no key, default or auto-increment. Identity values, timestamps and
 * user ids must therefore be filled in by the caller. Column order is the order of the Add calls.
 */
using System;
using System.Data;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public static class BulkCopyTables
    {
        #region SeriesValue
        /// <summary>
        /// Create a Series_Value table to save series values to BulkCopy
        /// </summary>
        public static DataTable SeriesValueTable
        {
            get
            {
                // Its RunTime_Event_Id, Repayment_Bond_Id and Study_Set_Id columns carry the same
                // names as id columns of RuntimeEventTable, RepaymentBondTable and StudySetTable,
                // so its rows can be matched to those tables by value. Value_Amt is held as text
                // because the column is a String column.
                DataTable tSeriesValue = new DataTable();
                tSeriesValue.Columns.Add("Series_Value_Id");
                tSeriesValue.Columns.Add("RunTime_Event_Id");
                tSeriesValue.Columns.Add("Value_Type_Cd");
                tSeriesValue.Columns.Add("Repayment_Bond_Id");
                tSeriesValue.Columns.Add("Study_Set_Id");
                tSeriesValue.Columns.Add("Value_Amt");
                tSeriesValue.Columns.Add("Update_User_Id");
                tSeriesValue.Columns.Add("Update_Dttm");

                return tSeriesValue;
            }
        }
        #endregion

        #region ResultSummary
        public static DataTable ResultSummaryTable
        {
            get
            {
                //RunTime_Id, Fiscal_Year_Dt, Year_Nbr, Surplus_Amt, 
                //Yearly_Revenue_Estimate_Amt, Total_Debt_Service_Amt, 
                //Federal_Debt_Service_Offset_Amt,NonFederal_Debt_Service_Offset_Amt,
                //Current_Year_Power_Obligation_Amt, Floating_Rate_Related_Expense_Amt, 
                //Make_Whole_Discount_Amt, Make_Whole_Penalty_Amt, Update_User_Id, Update_Dttm 
                DataTable tResultsSummary = new DataTable();
                // Unlike the column list above, this table starts with its own Result_Summary_Id,
                // so the Add order is shifted by one leading column against that list, and
                // anything that maps columns by position must count it.
                tResultsSummary.Columns.Add("Result_Summary_Id");
                tResultsSummary.Columns.Add("RunTime_Id");
                tResultsSummary.Columns.Add("Fiscal_Year_Dt");
                tResultsSummary.Columns.Add("Year_Nbr");
                tResultsSummary.Columns.Add("Surplus_Amt");
                tResultsSummary.Columns.Add("Yearly_Revenue_Estimate_Amt");
                tResultsSummary.Columns.Add("Total_Debt_Service_Amt");
                tResultsSummary.Columns.Add("Federal_Debt_Service_Offset_Amt");
                tResultsSummary.Columns.Add("NonFederal_Debt_Service_Offset_Amt");
                tResultsSummary.Columns.Add("Current_Year_Power_Obligation_Amt");
                tResultsSummary.Columns.Add("Floating_Rate_Related_Expense_Amt");
                tResultsSummary.Columns.Add("Make_Whole_Discount_Amt");
                tResultsSummary.Columns.Add("Make_Whole_Penalty_Amt");
                tResultsSummary.Columns.Add("Update_User_Id");
                tResultsSummary.Columns.Add("Update_Dttm");

                return tResultsSummary;
            }
        }
        #endregion

        #region Result Value
        public static DataTable ResultValueTable{
            get{
                DataTable tResultValue = new DataTable();
                // Carries the same Result_Summary_Id column as ResultSummaryTable and the same
                // Debt_Class_Definition_Id as DebtClassTable; with no key on the table, one
                // summary id may appear on many value rows here.
                tResultValue.Columns.Add("Result_Value_Id");
                tResultValue.Columns.Add("Result_Summary_Id");
                tResultValue.Columns.Add("Result_Value_Type_Cd");
                tResultValue.Columns.Add("Debt_Class_Definition_Id");
                tResultValue.Columns.Add("Result_Value_Amt");
                tResultValue.Columns.Add("Update_User_Id");
                tResultValue.Columns.Add("Update_Dttm");
                return tResultValue;
            }
        }
        #endregion

        #region RuntimeEvent
        public static DataTable RuntimeEventTable
        {
            get
            {
                DataTable tRunTimeEvent = new DataTable();
                // RunTime_Id is shared by name with ResultSummaryTable, and RunTime_Event_Id is
                // the column SeriesValueTable also carries. Since no column is a primary key,
                // duplicate event ids are accepted in memory.
                tRunTimeEvent.Columns.Add("RunTime_Event_Id");
                tRunTimeEvent.Columns.Add("RunTime_Id");
                tRunTimeEvent.Columns.Add("Event_Type_Cd");
                tRunTimeEvent.Columns.Add("Fiscal_Year_Dt");
                tRunTimeEvent.Columns.Add("Year_Nbr");
                tRunTimeEvent.Columns.Add("Direction_Cd");
                tRunTimeEvent.Columns.Add("Update_User_Id");
                tRunTimeEvent.Columns.Add("Update_Dttm");

                return tRunTimeEvent;
            }
        }
        #endregion

        #region RateForwardPeriod
        public static DataTable RateForwardPeriodTable { get {
            
            // Rate_Forward_Id and Rate_Forward_Period_Id both appear in ForwardRatesTable as well,
            // so a period row and its rate rows can be matched on that pair of values.
            DataTable tRateForwardPeriod = new DataTable();
            tRateForwardPeriod.Columns.Add("Rate_Forward_Id");
            tRateForwardPeriod.Columns.Add("Rate_Forward_Period_Id");
            tRateForwardPeriod.Columns.Add("Rating_Year_Dt");
            tRateForwardPeriod.Columns.Add("Rating_Quarterly_Nbr");
            tRateForwardPeriod.Columns.Add("Update_User_Id");
            tRateForwardPeriod.Columns.Add("Update_Dttm");

            return tRateForwardPeriod;
        } }
        #endregion

        #region ForwardRates
        public static DataTable ForwardRatesTable
        {
            get
            {
                // Each rate row repeats the Rate_Forward_Id and Rate_Forward_Period_Id pair of
                // RateForwardPeriodTable. It adds a series type, an out time period number and
                // code, and Return_Rate, all held as strings.
                DataTable tForwardRates = new DataTable();
                tForwardRates.Columns.Add("Rate_Forward_Id");
                tForwardRates.Columns.Add("Rate_Forward_Period_Id");
                tForwardRates.Columns.Add("Series_Type_Nm");
                tForwardRates.Columns.Add("Out_Time_Period_Nbr");
                tForwardRates.Columns.Add("Out_Time_Period_Cd");
                tForwardRates.Columns.Add("Return_Rate");
                tForwardRates.Columns.Add("Update_User_Id");
                tForwardRates.Columns.Add("Update_Dttm");

                return tForwardRates;
            }
        }
        #endregion

        #region DebtClassDefinition
        public static DataTable DebtClassTable
        {
            get
            {
                // Its column names match the fields that SetDebtClassProperties in
                // DynamicDatabaseHelper fills on a typed Debt_Class_DefinitionRow, plus the
                // definition id. Debt_Class_Definition_Id is also the column ResultValueTable
                // carries.
                DataTable tDebtClassDefinition = new DataTable();
                tDebtClassDefinition.Columns.Add("Debt_Class_Definition_Id");
                tDebtClassDefinition.Columns.Add("Debt_Class_Nm");
                tDebtClassDefinition.Columns.Add("Debt_Class_Desc");
                tDebtClassDefinition.Columns.Add("Legacy_Bond_Type_Id");
                tDebtClassDefinition.Columns.Add("Global_Scope_Ind");
                tDebtClassDefinition.Columns.Add("Deleted_Ind");
                tDebtClassDefinition.Columns.Add("Debt_Classification_Cd");
                tDebtClassDefinition.Columns.Add("Taxable_Ind");
                tDebtClassDefinition.Columns.Add("Callability_Ind");
                tDebtClassDefinition.Columns.Add("Call_Prem_Comp_Method_Cd");
                tDebtClassDefinition.Columns.Add("Interest_Calculation_Method_Cd");
                tDebtClassDefinition.Columns.Add("DayCount_Calculation_Method_Cd");
                tDebtClassDefinition.Columns.Add("Interest_Pay_Option_Cd");
                tDebtClassDefinition.Columns.Add("Interest_Payment_Frequency_Qty");
                tDebtClassDefinition.Columns.Add("Interest_Rate_Reset_Frequency_Qty");
                tDebtClassDefinition.Columns.Add("Interest_Compounding_Frequency_Qty");
                tDebtClassDefinition.Columns.Add("Minimum_Call_Amt");
                tDebtClassDefinition.Columns.Add("Months_to_First_Call_Qty");
                tDebtClassDefinition.Columns.Add("Partial_Call_Allowed_Ind");
                tDebtClassDefinition.Columns.Add("Rollability_Ind");
                tDebtClassDefinition.Columns.Add("Roll_Class_ID");
                tDebtClassDefinition.Columns.Add("Study_Id");
                tDebtClassDefinition.Columns.Add("Rate_Forward_Id");
                tDebtClassDefinition.Columns.Add("Rate_Spread_Id");
                tDebtClassDefinition.Columns.Add("Required_Forward_Cd");
                tDebtClassDefinition.Columns.Add("Call_Redemption_Type_Cd");
                tDebtClassDefinition.Columns.Add("Amortization_Redemption_Type_Cd");
                tDebtClassDefinition.Columns.Add("Record_Call_Dttm");
                tDebtClassDefinition.Columns.Add("Update_User_Id");
                tDebtClassDefinition.Columns.Add("Update_Dttm");

                return tDebtClassDefinition;
            }
        }
        #endregion

        #region Projects
        public static DataTable ProjectsTable
        {
            get
            {
                // Its columns mirror the fields SetProjectProperties fills. This schema spells
                // Project_Max_Life_Years_nbr with a lower-case suffix, and DataTable matches a
                // column name ignoring case only when no other column differs from it just by
                // case.
                DataTable tProjects = new DataTable();
                tProjects.Columns.Add("Project_Id");
                tProjects.Columns.Add("Study_Id");
                tProjects.Columns.Add("General_Project_Name");
                tProjects.Columns.Add("General_Project_Desc");
                tProjects.Columns.Add("General_Project_Report_Nm");
                tProjects.Columns.Add("Specific_Project_Name");
                tProjects.Columns.Add("Specific_Project_Desc");
                tProjects.Columns.Add("Specific_Project_Report_Nm");
                tProjects.Columns.Add("Project_End_Dttm");
                tProjects.Columns.Add("Project_Max_Life_Years_nbr");
                tProjects.Columns.Add("Global_Scope_Ind");
                tProjects.Columns.Add("Update_User_Id");
                tProjects.Columns.Add("Update_Dttm");

                return tProjects;
            }
        }
        #endregion

        #region Issuers
        public static DataTable IssuersTable
        {
            get
            {
                // Its columns share names with what SetIssuerProperties fills, including
                // Bond_Timeline_Id and Business_Line_nm. Issuer_Name_Id is the column
                // ProjectClassBondTypeMappingTable also carries.
                DataTable tIssuers = new DataTable();
                tIssuers.Columns.Add("Issuer_Name_Id");
                tIssuers.Columns.Add("Study_Id");
                tIssuers.Columns.Add("Business_Line_nm");
                tIssuers.Columns.Add("Bond_Timeline_Id");
                tIssuers.Columns.Add("Issuer_Nm");
                tIssuers.Columns.Add("Global_Scope_Ind");
                tIssuers.Columns.Add("Update_User_Id");
                tIssuers.Columns.Add("Update_Dttm");

                return tIssuers;
            }
        }
        #endregion

        #region Series
        public static DataTable SeriesTable
        {
            get
            {
                // Only an id, the series name, the study-scope pair Study_Id and Global_Scope_Ind,
                // and the audit columns. Series_Name_Id is the same column name
                // ProjectClassBondTypeMappingTable uses.
                DataTable tSeries = new DataTable();
                tSeries.Columns.Add("Series_Name_Id");
                tSeries.Columns.Add("Study_Id");
                tSeries.Columns.Add("Series_Nm");
                tSeries.Columns.Add("Global_Scope_Ind");
                tSeries.Columns.Add("Update_User_Id");
                tSeries.Columns.Add("Update_Dttm");

                return tSeries;
            }
        }
        #endregion

        #region ProjectClassBondTypeMapping
        public static DataTable ProjectClassBondTypeMappingTable
        {
            get
            {
                // Has no id column of its own. Its rows join Issuer_Name_Id and Series_Name_Id, as
                // named in IssuersTable and SeriesTable, with a project, a bond type and a debt
                // class name, matching what SetIssuerSeriesMappingProperties fills, where
                // Project_Id and Bond_Type_Id may be null.
                DataTable tProjectClassBondTypeMapping = new DataTable();
                tProjectClassBondTypeMapping.Columns.Add("Issuer_Name_Id");
                tProjectClassBondTypeMapping.Columns.Add("Series_Name_Id");
                tProjectClassBondTypeMapping.Columns.Add("Project_Id");
                tProjectClassBondTypeMapping.Columns.Add("Bond_Type_Id");
                tProjectClassBondTypeMapping.Columns.Add("Debt_Class_nm");
                tProjectClassBondTypeMapping.Columns.Add("Update_User_Id");
                tProjectClassBondTypeMapping.Columns.Add("Update_Dttm");

                return tProjectClassBondTypeMapping;
            }
        }
        #endregion     

        #region RepaymentBond
        public static DataTable RepaymentBondTable
        {
            get
            {
                // The widest schema here. It repeats many of DebtClassTable's column names beside
                // issue, call, maturity and reset dates, principal amounts and denominations, and
                // it holds issuer and series by name rather than by id. PaymentPlanTable,
                // VariableRateTable, CallInformationTable, BondSetTable and SeriesValueTable also
                // carry the Repayment_Bond_Id column.
                DataTable tbond = new DataTable();
                tbond.Columns.Add("Repayment_Bond_Id");
                tbond.Columns.Add("Issuer_Nm");
                tbond.Columns.Add("Series_Nm");
                tbond.Columns.Add("Issue_Dttm");
                tbond.Columns.Add("Delivery_Dttm");
                tbond.Columns.Add("First_Call_Dttm");
                tbond.Columns.Add("First_Interest_Pay_Dttm");
                tbond.Columns.Add("Refinance_Conversion_Dttm");
                tbond.Columns.Add("Maturity_Dttm");
                tbond.Columns.Add("Final_Maturity_Dttm");
                tbond.Columns.Add("Bond_Type_Nm");
                tbond.Columns.Add("Legacy_Bond_Type_Id");
                tbond.Columns.Add("Component_Nm");
                tbond.Columns.Add("DBC_Component_Desc");
                tbond.Columns.Add("DBC_Series_Id");
                tbond.Columns.Add("DBC_Series_Desc");
                tbond.Columns.Add("Series_Event_Type_Cd");
                tbond.Columns.Add("DBC_Series_Event_Dttm");
                tbond.Columns.Add("DBC_Series_Debt_Type_Cd");
                tbond.Columns.Add("Initial_Principal_Amt");
                tbond.Columns.Add("Current_Principal_Amt");
                tbond.Columns.Add("Interest_Rate");
                tbond.Columns.Add("Taxable_Ind");
                tbond.Columns.Add("Callability_Ind");
                tbond.Columns.Add("Call_Prem_Comp_Method_Cd");
                tbond.Columns.Add("Interest_Calculation_Method_Cd");
                tbond.Columns.Add("DayCount_Calculation_Method_Cd");
                tbond.Columns.Add("Interest_Pay_Option_Cd");
                tbond.Columns.Add("Interest_Payment_Frequency_Qty");
                tbond.Columns.Add("Interest_Rate_Reset_Frequency_Qty");
                tbond.Columns.Add("Interest_Compounding_Frequency_Qty");
                tbond.Columns.Add("Minimum_Call_Amt");
                tbond.Columns.Add("Partial_Call_Allowed_Ind");
                tbond.Columns.Add("Rollability_Ind");
                tbond.Columns.Add("Rate_Forward_Id");
                tbond.Columns.Add("Rate_Spread_Id");
                tbond.Columns.Add("Required_Forward_Cd");
                tbond.Columns.Add("Call_Redemption_Type_Cd");
                tbond.Columns.Add("Amortization_Redemption_Type_Cd");
                tbond.Columns.Add("Denomination_Amt");
                tbond.Columns.Add("Maturity_Denomination_Amt");
                tbond.Columns.Add("First_Interest_Reset_Dttm");
                tbond.Columns.Add("Last_Interest_Reset_Dttm");
                tbond.Columns.Add("Last_Call_Dttm");
                tbond.Columns.Add("Payment_Plan_Ind");
                tbond.Columns.Add("Update_User_Id");
                tbond.Columns.Add("Update_Dttm");

                return tbond;
            }
        }
        #endregion        

        #region PaymentPlan
        public static DataTable PaymentPlanTable
        {
            get
            {
                // Several rows may share a Repayment_Bond_Id, each carrying its own Payment_Amt
                // and Payment_Dttm, because nothing in the schema makes the bond id unique.
                DataTable table = new DataTable();
                table.Columns.Add("Payment_Plan_Id");
                table.Columns.Add("Repayment_Bond_Id");
                table.Columns.Add("Payment_Amt");
                table.Columns.Add("Payment_Dttm");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region VariableRate
        public static DataTable VariableRateTable
        {
            get
            {
                // Has no id column, so rows are told apart only by the bond and the Begin_Dttm to
                // End_Dttm span that each one covers.
                DataTable table = new DataTable();
                table.Columns.Add("Repayment_Bond_Id");
                table.Columns.Add("Begin_Dttm");
                table.Columns.Add("End_Dttm");
                table.Columns.Add("Interest_Rate");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region CallInformation
        public static DataTable CallInformationTable
        {
            get
            {
                // Also has no id column: each row gives one Call_Dttm and Call_Price_Amt for the
                // bond named in Repayment_Bond_Id.
                DataTable table = new DataTable();
                table.Columns.Add("Repayment_Bond_Id");
                table.Columns.Add("Call_Dttm");
                table.Columns.Add("Call_Price_Amt");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region Expense
        public static DataTable ExpenseTable
        {
            get
            {
                // Identifies a bond by its Issuer_Nm, Series_Nm and Component_Nm text plus its
                // issue, first interest and maturity dates, not by Repayment_Bond_Id. Study_Set_Id
                // scopes the row to a study set.
                DataTable table = new DataTable();
                table.Columns.Add("Expense_Id");
                table.Columns.Add("Study_Set_Id");
                table.Columns.Add("Series_Event_Type_Cd");
                table.Columns.Add("Issuer_Nm");
                table.Columns.Add("Series_Nm");
                table.Columns.Add("Component_Nm");
                table.Columns.Add("First_Int_Pay_Dttm");
                table.Columns.Add("Maturity_Dttm");
                table.Columns.Add("Issue_Dttm");
                table.Columns.Add("Int_Pay_Frequency_Qty");
                table.Columns.Add("Payment_Dttm");
                table.Columns.Add("Adjustment_Nm");
                table.Columns.Add("Adjustment_Amt");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region BondSet
        public static DataTable BondSetTable
        {
            get
            {
                // A link table with no id column: each row places one Repayment_Bond_Id into a
                // Study_Set_Id for a Year_Nbr, and the same bond may appear in several sets or
                // years.
                DataTable table = new DataTable();
                table.Columns.Add("Repayment_Bond_Id");
                table.Columns.Add("Study_Set_Id");
                table.Columns.Add("Year_Nbr");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region StudySet
        public static DataTable StudySetTable
        {
            get
            {
                //Study_Set_Id, Study_Set_Type_Cd, Study_Set_nm, Study_Set_Desc, 
                //Delete_Study_Set_Ind, Update_User_Id, Update_Dttm
                DataTable table = new DataTable();
                // Study_Set_Id here is the same column that SeriesValueTable, ExpenseTable and
                // BondSetTable carry.
                table.Columns.Add("Study_Set_Id");
                table.Columns.Add("Study_Set_Type_Cd");
                table.Columns.Add("Study_Set_nm");
                table.Columns.Add("Study_Set_Desc");
                table.Columns.Add("Delete_Study_Set_Ind");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region Cashflow Assumption
        public static DataTable CashflowAssumptionTable
        {
            get
            {
                //Cash_Flow_Assumption_Id, Study_Id, Fiscal_Year_Dt, Classification_Cd, 
                //Global_Scope_Ind, Update_User_Id, Update_Dttm
                DataTable table = new DataTable();
                // DebtServiceOffsetTable repeats Cash_Flow_Assumption_Id, so one assumption id can
                // carry many Year_Nbr offset rows there. Study_Id and Global_Scope_Ind form the
                // same study-scope pair as in the other definition tables.
                table.Columns.Add("Cash_Flow_Assumption_Id");
                table.Columns.Add("Study_Id");
                table.Columns.Add("Fiscal_Year_Dt");
                table.Columns.Add("Classification_Cd");
                table.Columns.Add("Global_Scope_Ind");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region DebtServiceOffset
        public static DataTable DebtServiceOffsetTable
        {
            get
            {
                DataTable table = new DataTable();//Cash_Flow_Assumption_Id, Year_Nbr, Debt_Service_Offset_Amt, Update_User_Id, Update_Dttm
                // No id column: rows are told apart by assumption id and Year_Nbr.
                table.Columns.Add("Cash_Flow_Assumption_Id");
                table.Columns.Add("Year_Nbr");
                table.Columns.Add("Debt_Service_Offset_Amt");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region FiscalYearAdjustment
        public static DataTable FiscalYearAdjustmentsTable
        {
            get
            {
                //Fiscal_Year_Adjustments_Id, Study_Id, Study_Year_Nbr, Global_Scope_Ind,
                //Hardwired_Amort_Amt, Float_Rate, Update_User_Id, Update_Dttm
                DataTable table = new DataTable();
                // Study_Year_Nbr keeps a prefix that the Year_Nbr columns elsewhere lack, so code
                // that fills both kinds of table must use each name exactly as written.
                table.Columns.Add("Fiscal_Year_Adjustments_Id");
                table.Columns.Add("Study_Id");
                table.Columns.Add("Study_Year_Nbr");
                table.Columns.Add("Global_Scope_Ind");
                table.Columns.Add("Hardwired_Amort_Amt");
                table.Columns.Add("Float_Rate");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region GlobalSettings
        public static DataTable GlobalSettingsTable
        {

            get
            {
                DataTable table = new DataTable();
                //Global_Settings_Id, Study_Years_to_Run_Qty, Fiscal_Year_End_Dttm, 
                //Transmission_Model_Year_Qty, Generation_Model_Year_Qty, Update_User_Id, Update_Dttm
                table.Columns.Add("Global_Settings_Id");
                // Unlike the other settings tables, it has no Study_Id or Global_Scope_Ind, so
                // nothing in this schema ties a row to a study.
                table.Columns.Add("Study_Years_to_Run_Qty");
                table.Columns.Add("Fiscal_Year_End_Dttm");
                table.Columns.Add("Transmission_Model_Year_Qty");
                table.Columns.Add("Generation_Model_Year_Qty");
                table.Columns.Add("Update_User_Id");
                table.Columns.Add("Update_Dttm");
                return table;
            }
        }
        #endregion

        #region DynamicConstraint
        public static DataTable DynamicConstraintTable
        {
            get
            {
                DataTable tConstraint = new DataTable();
                //Dynamic_Constraint_Id, Context_Id, Operator_Id, Study_Id, 
                //Debt_Property_Nm, Constraint_Value, Constraint_Modifier_Nm, 
                //Start_Year_Nbr,End_Year_Nbr, Interval_Years_Qty, Global_Scope_Ind, Update_User_Id, Update_Dttm
                tConstraint.Columns.Add("Dynamic_Constraint_Id");
                // DebtClassGroupTable and MatchConditionTable both carry Dynamic_Constraint_Id, so
                // one constraint id can be named by many debt class and match condition rows.
                // Start_Year_Nbr, End_Year_Nbr and Interval_Years_Qty are text columns like all
                // the rest.
                tConstraint.Columns.Add("Context_Id");
                tConstraint.Columns.Add("Operator_Id");
                tConstraint.Columns.Add("Study_Id");
                tConstraint.Columns.Add("Debt_Property_Nm");
                tConstraint.Columns.Add("Constraint_Value");
                tConstraint.Columns.Add("Constraint_Modifier_Nm");
                tConstraint.Columns.Add("Start_Year_Nbr");
                tConstraint.Columns.Add("End_Year_Nbr");
                tConstraint.Columns.Add("Interval_Years_Qty");
                tConstraint.Columns.Add("Global_Scope_Ind");
                tConstraint.Columns.Add("Update_User_Id");
                tConstraint.Columns.Add("Update_Dttm");
                return tConstraint;
            }
        }
        #endregion

        #region DebtClassGroup
        public static DataTable DebtClassGroupTable
        {
            get
            {
                DataTable tDCGroup = new DataTable();
                //Debt_Class_Group_Id, Debt_Class_Nm, Dynamic_Constraint_Id, Update_User_Id, Update_Dttm
                tDCGroup.Columns.Add("Debt_Class_Group_Id");
                // Names debt classes by their Debt_Class_Nm text, not by Debt_Class_Definition_Id,
                // under the constraint given in Dynamic_Constraint_Id.
                tDCGroup.Columns.Add("Debt_Class_Nm");
                tDCGroup.Columns.Add("Dynamic_Constraint_Id");
                tDCGroup.Columns.Add("Update_User_Id");
                tDCGroup.Columns.Add("Update_Dttm");
                return tDCGroup;
            }
        }
        #endregion

        #region MatchConditionTable
        public static DataTable MatchConditionTable
        {
            get
            {
                DataTable tMatch = new DataTable();
                //Match_Condition_Id, Dynamic_Constraint_Id, Debt_Property_Nm, 
                //MaxValue_Txt, MinValue_Txt, Update_User_Id, Update_Dttm
                tMatch.Columns.Add("Match_Condition_Id");
                // The bounds are held as text in MaxValue_Txt and MinValue_Txt, and in the Add
                // order the Max column comes before the Min column.
                tMatch.Columns.Add("Dynamic_Constraint_Id");
                tMatch.Columns.Add("Debt_Property_Nm");
                tMatch.Columns.Add("MaxValue_Txt");
                tMatch.Columns.Add("MinValue_Txt");
                tMatch.Columns.Add("Update_User_Id");
                tMatch.Columns.Add("Update_Dttm");
                return tMatch;
            }
        }
        #endregion
    }
}
