#pragma warning disable 1591

namespace RepaymentsDatabaseAccessLayer {
    
    
    /// <summary>
    ///The rest of the typed DataSet: its fields, its constructor and the table classes. A table
    ///holds the columns its relations and its callers use; the tables that only InitClass and the
    ///relations use hold just their key columns.
    ///</summary>
    public partial class DebtRepayments_DynamicDataSet : global::System.Data.DataSet {
        
        private Bond_SetDataTable tableBond_Set;
        private Call_InformationDataTable tableCall_Information;
        private Cash_Flow_AssumptionDataTable tableCash_Flow_Assumption;
        private Debt_Class_DefinitionDataTable tableDebt_Class_Definition;
        private Debt_Class_GroupDataTable tableDebt_Class_Group;
        private Debt_Service_OffsetDataTable tableDebt_Service_Offset;
        private Dynamic_ConstraintDataTable tableDynamic_Constraint;
        private ExpenseDataTable tableExpense;
        private Fiscal_Year_AdjustmentsDataTable tableFiscal_Year_Adjustments;
        private Global_SettingsDataTable tableGlobal_Settings;
        private Issuer_NameDataTable tableIssuer_Name;
        private Match_ConditionDataTable tableMatch_Condition;
        private Payment_PlanDataTable tablePayment_Plan;
        private Payment_Rate_CurveDataTable tablePayment_Rate_Curve;
        private ProjectDataTable tableProject;
        private Project_Class_Bond_Type_MappingDataTable tableProject_Class_Bond_Type_Mapping;
        private Rate_ForwardDataTable tableRate_Forward;
        private Rate_Forward_PeriodDataTable tableRate_Forward_Period;
        private Rate_Forward_RateDataTable tableRate_Forward_Rate;
        private Repayment_BondDataTable tableRepayment_Bond;
        private Result_SummaryDataTable tableResult_Summary;
        private Result_ValueDataTable tableResult_Value;
        private RunTimeDataTable tableRunTime;
        private RunTime_EventDataTable tableRunTime_Event;
        private Saved_Constraint_SetDataTable tableSaved_Constraint_Set;
        private Series_NameDataTable tableSeries_Name;
        private Series_ValueDataTable tableSeries_Value;
        private StudyDataTable tableStudy;
        private Study_SetDataTable tableStudy_Set;
        private User_Role_ManagementDataTable tableUser_Role_Management;
        private Variable_RateDataTable tableVariable_Rate;
        
        private global::System.Data.DataRelation relationfk_Bond_Set_Repayment_Bond_Id, relationfk_Bond_Set_Study_Set_Id,
            relationfk_Call_Information_Repayment_Bond_Id, relationfk_Cash_Flow_Assumption_Study_Id,
            relationfk_Debt_Class_Definition_Rate_Forward_Id, relationfk_Debt_Class_Definition_Rate_Spread_Id,
            relationfk_Debt_Class_Definition_Roll_Class_Id, relationfk_Debt_Class_Definition_Study_Id,
            relationfk_Debt_Class_Group_Dynamic_Constraint_Id, relationfk_Debt_Service_Offset_Cash_Flow_Assumption_Id,
            relationfk_Dynamic_Constraint_Study_Id, relationfk_Expense_Study_Set_Id, relationfk_Fiscal_Year_Adjustments_Study_Id,
            relationfk_Issuer_Name_Study_Id, relationfk_Match_Condition_Dynamic_Constraint_Id, relationfk_Payment_Plan_Repayment_Bond_Id,
            relationfk_Payment_Rate_Curve_Series_Value_Id, relationfk_Project_Study_Id,
            relationfk_Project_Class_Bond_Type_Mapping_Issuer_Name_Id, relationfk_Project_Class_Bond_Type_Mapping_Project_Id,
            relationfk_Project_Class_Bond_Type_Mapping_Series_Name_Id, relationfk_Rate_Forward_Period_Rate_Forward_Id,
            relationfk_Rate_Forward_Rate_Rate_Forward_Id_Rate_Forward_Period_Id, relationfk_Repayment_Bond_Rate_Forward_Id,
            relationfk_Repayment_Bond_Rate_Spread_Id, relationfk_Result_Summary_RunTime_Id, relationfk_Result_Value_Debt_Class_Definition_Id,
            relationfk_Result_Value_Result_Summary_Id, relationfk_RunTime_Study_Id, relationfk_RunTime_Event_RunTime_Id,
            relationfk_Series_Name_Study_Id, relationfk_Series_Value_Repayment_Bond_Id_Study_Set_Id, relationfk_Series_Value_RunTime_Event_Id,
            relationfk_Study_Base_Study_Set_Id, relationfk_Study_NonFed_Base_Set_Id, relationfk_Study_NonFed_Projection_Set_Id,
            relationfk_Study_Projection_Set_Id, relationfk_Study_Replacement_Set_Id, relationfk_Variable_Rate_Repayment_Bond_Id;
        
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        public DebtRepayments_DynamicDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DebtRepayments_DynamicDataSet ds = new DebtRepayments_DynamicDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            if ((xs.Contains(ds.Namespace) == false)) {
                xs.Add(ds.GetSchemaSerializable());
            }
            return type;
        }
        
        /// <summary>
        ///Base of the table classes below. It names the table and adds its int columns; columns are
        ///found by name, so InitVars has nothing to cache. A table created from another
        ///(ReadXmlSerializable) starts empty and gets its columns from the merge.
        ///</summary>
        public abstract class DynamicDataTable : global::System.Data.DataTable {
            
            protected DynamicDataTable(string tableName, params string[] intColumns) : base(tableName) {
                this.AddColumns(typeof(int), intColumns);
            }
            
            internal void InitVars() {
            }
            
            protected void AddColumns(global::System.Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(name, type);
                }
            }
            
            /// <summary>
            ///Makes the column the primary key, numbered -1, -2, ... for new rows until the database
            ///gives the real id.
            ///</summary>
            protected void SetIdentityKey(string name) {
                global::System.Data.DataColumn column = base.Columns[name];
                column.AutoIncrement = true;
                column.AutoIncrementSeed = -1;
                column.AutoIncrementStep = -1;
                this.PrimaryKey = new global::System.Data.DataColumn[] { column };
            }
        }
        
        public class Bond_SetDataTable : DynamicDataTable {
            public Bond_SetDataTable() : base("Bond_Set", "Repayment_Bond_Id", "Study_Set_Id") { }
            internal Bond_SetDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Repayment_Bond_IdColumn { get { return base.Columns["Repayment_Bond_Id"]; } }
            public global::System.Data.DataColumn Study_Set_IdColumn { get { return base.Columns["Study_Set_Id"]; } }
        }
        
        public class Call_InformationDataTable : DynamicDataTable {
            public Call_InformationDataTable() : base("Call_Information", "Repayment_Bond_Id") { }
            internal Call_InformationDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Repayment_Bond_IdColumn { get { return base.Columns["Repayment_Bond_Id"]; } }
        }
        
        public class Cash_Flow_AssumptionDataTable : DynamicDataTable {
            public Cash_Flow_AssumptionDataTable() : base("Cash_Flow_Assumption", "Cash_Flow_Assumption_Id", "Study_Id") { }
            internal Cash_Flow_AssumptionDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Cash_Flow_Assumption_IdColumn { get { return base.Columns["Cash_Flow_Assumption_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
        }
        
        public class Debt_Class_DefinitionDataTable : DynamicDataTable {
            public Debt_Class_DefinitionDataTable() : base("Debt_Class_Definition", "Debt_Class_Definition_Id", "Legacy_Bond_Type_Id",
                    "Interest_Payment_Frequency_Qty", "Interest_Rate_Reset_Frequency_Qty", "Interest_Compounding_Frequency_Qty",
                    "Months_to_First_Call_Qty", "Roll_Class_Id", "Study_Id", "Rate_Forward_Id", "Rate_Spread_Id") {
                this.AddColumns(typeof(string), "Debt_Class_Nm", "Debt_Class_Desc", "Debt_Classification_Cd", "Call_Prem_Comp_Method_Cd",
                    "Interest_Calculation_Method_Cd", "DayCount_Calculation_Method_Cd", "Interest_Pay_Option_Cd", "Required_Forward_Cd",
                    "Call_Redemption_Type_Cd", "Amortization_Redemption_Type_Cd", "Update_User_Id");
                this.AddColumns(typeof(bool), "Global_Scope_Ind", "Deleted_Ind", "Taxable_Ind", "Callability_Ind", "Partial_Call_Allowed_Ind", "Rollability_Ind");
                this.AddColumns(typeof(decimal), "Minimum_Call_Amt");
                this.AddColumns(typeof(global::System.DateTime), "Record_Call_Dttm", "Update_Dttm");
                this.SetIdentityKey("Debt_Class_Definition_Id");
            }
            internal Debt_Class_DefinitionDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Debt_Class_Definition_IdColumn { get { return base.Columns["Debt_Class_Definition_Id"]; } }
            public global::System.Data.DataColumn Rate_Forward_IdColumn { get { return base.Columns["Rate_Forward_Id"]; } }
            public global::System.Data.DataColumn Rate_Spread_IdColumn { get { return base.Columns["Rate_Spread_Id"]; } }
            public global::System.Data.DataColumn Roll_Class_IdColumn { get { return base.Columns["Roll_Class_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
            public Debt_Class_DefinitionRow NewDebt_Class_DefinitionRow() {
                return ((Debt_Class_DefinitionRow)(this.NewRow()));
            }
            public void AddDebt_Class_DefinitionRow(Debt_Class_DefinitionRow row) {
                this.Rows.Add(row);
            }
            public Debt_Class_DefinitionRow FindByDebt_Class_Definition_Id(int Debt_Class_Definition_Id) {
                return ((Debt_Class_DefinitionRow)(this.Rows.Find(Debt_Class_Definition_Id)));
            }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Debt_Class_DefinitionRow(builder);
            }
            protected override global::System.Type GetRowType() {
                return typeof(Debt_Class_DefinitionRow);
            }
        }
        
        public class Debt_Class_GroupDataTable : DynamicDataTable {
            public Debt_Class_GroupDataTable() : base("Debt_Class_Group", "Dynamic_Constraint_Id") { }
            internal Debt_Class_GroupDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Dynamic_Constraint_IdColumn { get { return base.Columns["Dynamic_Constraint_Id"]; } }
        }
        
        public class Debt_Service_OffsetDataTable : DynamicDataTable {
            public Debt_Service_OffsetDataTable() : base("Debt_Service_Offset", "Cash_Flow_Assumption_Id") { }
            internal Debt_Service_OffsetDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Cash_Flow_Assumption_IdColumn { get { return base.Columns["Cash_Flow_Assumption_Id"]; } }
        }
        
        public class Dynamic_ConstraintDataTable : DynamicDataTable {
            public Dynamic_ConstraintDataTable() : base("Dynamic_Constraint", "Dynamic_Constraint_Id", "Study_Id") { }
            internal Dynamic_ConstraintDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Dynamic_Constraint_IdColumn { get { return base.Columns["Dynamic_Constraint_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
        }
        
        public class ExpenseDataTable : DynamicDataTable {
            public ExpenseDataTable() : base("Expense", "Study_Set_Id") { }
            internal ExpenseDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Study_Set_IdColumn { get { return base.Columns["Study_Set_Id"]; } }
        }
        
        public class Fiscal_Year_AdjustmentsDataTable : DynamicDataTable {
            public Fiscal_Year_AdjustmentsDataTable() : base("Fiscal_Year_Adjustments", "Study_Id") { }
            internal Fiscal_Year_AdjustmentsDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
        }
        
        public class Global_SettingsDataTable : DynamicDataTable {
            public Global_SettingsDataTable() : base("Global_Settings") { }
            internal Global_SettingsDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
        }
        
        public class Issuer_NameDataTable : DynamicDataTable {
            public Issuer_NameDataTable() : base("Issuer_Name", "Issuer_Name_Id", "Study_Id", "Bond_Timeline_Id") {
                this.AddColumns(typeof(string), "Issuer_Nm", "Business_Line_Nm", "Update_User_Id");
                this.AddColumns(typeof(bool), "Global_Scope_Ind");
                this.AddColumns(typeof(global::System.DateTime), "Update_Dttm");
                this.SetIdentityKey("Issuer_Name_Id");
            }
            internal Issuer_NameDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Issuer_Name_IdColumn { get { return base.Columns["Issuer_Name_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
            public Issuer_NameRow NewIssuer_NameRow() {
                return ((Issuer_NameRow)(this.NewRow()));
            }
            public void AddIssuer_NameRow(Issuer_NameRow row) {
                this.Rows.Add(row);
            }
            public Issuer_NameRow FindByIssuer_Name_Id(int Issuer_Name_Id) {
                return ((Issuer_NameRow)(this.Rows.Find(Issuer_Name_Id)));
            }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Issuer_NameRow(builder);
            }
            protected override global::System.Type GetRowType() {
                return typeof(Issuer_NameRow);
            }
        }
        
        public class Match_ConditionDataTable : DynamicDataTable {
            public Match_ConditionDataTable() : base("Match_Condition", "Dynamic_Constraint_Id") { }
            internal Match_ConditionDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Dynamic_Constraint_IdColumn { get { return base.Columns["Dynamic_Constraint_Id"]; } }
        }
        
        public class Payment_PlanDataTable : DynamicDataTable {
            public Payment_PlanDataTable() : base("Payment_Plan", "Repayment_Bond_Id") { }
            internal Payment_PlanDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Repayment_Bond_IdColumn { get { return base.Columns["Repayment_Bond_Id"]; } }
        }
        
        public class Payment_Rate_CurveDataTable : DynamicDataTable {
            public Payment_Rate_CurveDataTable() : base("Payment_Rate_Curve", "Series_Value_Id") { }
            internal Payment_Rate_CurveDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Series_Value_IdColumn { get { return base.Columns["Series_Value_Id"]; } }
        }
        
        public class ProjectDataTable : DynamicDataTable {
            public ProjectDataTable() : base("Project", "Project_Id", "Study_Id", "Project_Max_Life_Years_Nbr") {
                this.AddColumns(typeof(string), "General_Project_Name", "General_Project_Desc", "General_Project_Report_Nm",
                    "Specific_Project_Name", "Specific_Project_Desc", "Specific_Project_Report_Nm", "Update_User_Id");
                this.AddColumns(typeof(bool), "Global_Scope_Ind");
                this.AddColumns(typeof(global::System.DateTime), "Project_End_Dttm", "Update_Dttm");
                this.SetIdentityKey("Project_Id");
            }
            internal ProjectDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Project_IdColumn { get { return base.Columns["Project_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
            public ProjectRow NewProjectRow() {
                return ((ProjectRow)(this.NewRow()));
            }
            public void AddProjectRow(ProjectRow row) {
                this.Rows.Add(row);
            }
            public ProjectRow FindByProject_Id(int Project_Id) {
                return ((ProjectRow)(this.Rows.Find(Project_Id)));
            }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProjectRow(builder);
            }
            protected override global::System.Type GetRowType() {
                return typeof(ProjectRow);
            }
        }
        
        public class Project_Class_Bond_Type_MappingDataTable : DynamicDataTable {
            public Project_Class_Bond_Type_MappingDataTable() : base("Project_Class_Bond_Type_Mapping", "Issuer_Name_Id", "Series_Name_Id", "Project_Id", "Bond_Type_Id") {
                this.AddColumns(typeof(string), "Debt_Class_Nm", "Update_User_Id");
                this.AddColumns(typeof(global::System.DateTime), "Update_Dttm");
                this.PrimaryKey = new global::System.Data.DataColumn[] { base.Columns["Issuer_Name_Id"], base.Columns["Series_Name_Id"] };
            }
            internal Project_Class_Bond_Type_MappingDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Issuer_Name_IdColumn { get { return base.Columns["Issuer_Name_Id"]; } }
            public global::System.Data.DataColumn Project_IdColumn { get { return base.Columns["Project_Id"]; } }
            public global::System.Data.DataColumn Series_Name_IdColumn { get { return base.Columns["Series_Name_Id"]; } }
            public Project_Class_Bond_Type_MappingRow NewProject_Class_Bond_Type_MappingRow() {
                return ((Project_Class_Bond_Type_MappingRow)(this.NewRow()));
            }
            public void AddProject_Class_Bond_Type_MappingRow(Project_Class_Bond_Type_MappingRow row) {
                this.Rows.Add(row);
            }
            public Project_Class_Bond_Type_MappingRow FindByIssuer_Name_IdSeries_Name_Id(int Issuer_Name_Id, int Series_Name_Id) {
                return ((Project_Class_Bond_Type_MappingRow)(this.Rows.Find(new object[] {
                            Issuer_Name_Id,
                            Series_Name_Id})));
            }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Project_Class_Bond_Type_MappingRow(builder);
            }
            protected override global::System.Type GetRowType() {
                return typeof(Project_Class_Bond_Type_MappingRow);
            }
        }
        
        public class Rate_ForwardDataTable : DynamicDataTable {
            public Rate_ForwardDataTable() : base("Rate_Forward", "Rate_Forward_Id") { }
            internal Rate_ForwardDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Rate_Forward_IdColumn { get { return base.Columns["Rate_Forward_Id"]; } }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Rate_ForwardRow(builder);
            }
            protected override global::System.Type GetRowType() {
                return typeof(Rate_ForwardRow);
            }
        }
        
        public class Rate_Forward_PeriodDataTable : DynamicDataTable {
            public Rate_Forward_PeriodDataTable() : base("Rate_Forward_Period", "Rate_Forward_Id", "Rate_Forward_Period_Id") { }
            internal Rate_Forward_PeriodDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Rate_Forward_IdColumn { get { return base.Columns["Rate_Forward_Id"]; } }
            public global::System.Data.DataColumn Rate_Forward_Period_IdColumn { get { return base.Columns["Rate_Forward_Period_Id"]; } }
        }
        
        public class Rate_Forward_RateDataTable : DynamicDataTable {
            public Rate_Forward_RateDataTable() : base("Rate_Forward_Rate", "Rate_Forward_Id", "Rate_Forward_Period_Id") { }
            internal Rate_Forward_RateDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Rate_Forward_IdColumn { get { return base.Columns["Rate_Forward_Id"]; } }
            public global::System.Data.DataColumn Rate_Forward_Period_IdColumn { get { return base.Columns["Rate_Forward_Period_Id"]; } }
        }
        
        /// <summary>
        ///The rest of the Repayment_Bond table; its columns are defined in InitClass.
        ///</summary>
        public partial class Repayment_BondDataTable {
            
            private global::System.Data.DataColumn columnRepayment_Bond_Id, columnIssuer_Nm, columnSeries_Nm, columnIssue_Dttm, columnDelivery_Dttm,
                columnFirst_Call_Dttm, columnFirst_Interest_Pay_Dttm, columnRefinance_Conversion_Dttm, columnMaturity_Dttm, columnFinal_Maturity_Dttm,
                columnBond_Type_Nm, columnLegacy_Bond_Type_Id, columnComponent_Nm, columnDBC_Component_Desc, columnDBC_Series_Id, columnDBC_Series_Desc,
                columnSeries_Event_Type_Cd, columnDBC_Series_Event_Dttm, columnDBC_Series_Debt_Type_Cd, columnInitial_Principal_Amt,
                columnCurrent_Principal_Amt, columnInterest_Rate, columnInterest_Payment_Frequency_Qty, columnInterest_Rate_Reset_Frequency_Qty,
                columnInterest_Compounding_Frequency_Qty, columnInterest_Calculation_Method_Cd, columnInterest_Pay_Option_Cd, columnRate_Forward_Id,
                columnRate_Spread_Id, columnRequired_Forward_Cd, columnCall_Prem_Comp_Method_Cd, columnDayCount_Calculation_Method_Cd,
                columnAmortization_Redemption_Type_Cd, columnCall_Redemption_Type_Cd, columnMinimum_Call_Amt, columnPartial_Call_Allowed_Ind,
                columnCallability_Ind, columnRollability_Ind, columnTaxable_Ind, columnDenomination_Amt, columnMaturity_Denomination_Amt,
                columnFirst_Interest_Rate_Reset_Dttm, columnLast_Interest_Rate_Reset_Dttm, columnLast_Call_Dttm, columnPayment_Plan_Ind,
                columnUpdate_User_Id, columnUpdate_Dttm;
            
            public event Repayment_BondRowChangeEventHandler Repayment_BondRowChanging;
            public event Repayment_BondRowChangeEventHandler Repayment_BondRowChanged;
            public event Repayment_BondRowChangeEventHandler Repayment_BondRowDeleting;
            
            public Repayment_BondDataTable() {
                this.TableName = "Repayment_Bond";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal Repayment_BondDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
            }
            
            public global::System.Data.DataColumn Repayment_Bond_IdColumn { get { return this.columnRepayment_Bond_Id; } }
            public global::System.Data.DataColumn Rate_Forward_IdColumn { get { return this.columnRate_Forward_Id; } }
            public global::System.Data.DataColumn Rate_Spread_IdColumn { get { return this.columnRate_Spread_Id; } }
        }
        
        public class Result_SummaryDataTable : DynamicDataTable {
            public Result_SummaryDataTable() : base("Result_Summary", "Result_Summary_Id", "RunTime_Id") { }
            internal Result_SummaryDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Result_Summary_IdColumn { get { return base.Columns["Result_Summary_Id"]; } }
            public global::System.Data.DataColumn RunTime_IdColumn { get { return base.Columns["RunTime_Id"]; } }
        }
        
        public class Result_ValueDataTable : DynamicDataTable {
            public Result_ValueDataTable() : base("Result_Value", "Result_Summary_Id", "Debt_Class_Definition_Id") { }
            internal Result_ValueDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Result_Summary_IdColumn { get { return base.Columns["Result_Summary_Id"]; } }
            public global::System.Data.DataColumn Debt_Class_Definition_IdColumn { get { return base.Columns["Debt_Class_Definition_Id"]; } }
        }
        
        public class RunTimeDataTable : DynamicDataTable {
            public RunTimeDataTable() : base("RunTime", "RunTime_Id", "Study_Id") { }
            internal RunTimeDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn RunTime_IdColumn { get { return base.Columns["RunTime_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
        }
        
        public class RunTime_EventDataTable : DynamicDataTable {
            public RunTime_EventDataTable() : base("RunTime_Event", "RunTime_Event_Id", "RunTime_Id") { }
            internal RunTime_EventDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn RunTime_Event_IdColumn { get { return base.Columns["RunTime_Event_Id"]; } }
            public global::System.Data.DataColumn RunTime_IdColumn { get { return base.Columns["RunTime_Id"]; } }
        }
        
        public class Saved_Constraint_SetDataTable : DynamicDataTable {
            public Saved_Constraint_SetDataTable() : base("Saved_Constraint_Set") { }
            internal Saved_Constraint_SetDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
        }
        
        public class Series_NameDataTable : DynamicDataTable {
            public Series_NameDataTable() : base("Series_Name", "Series_Name_Id", "Study_Id") {
                this.AddColumns(typeof(string), "Series_Nm", "Update_User_Id");
                this.AddColumns(typeof(bool), "Global_Scope_Ind");
                this.AddColumns(typeof(global::System.DateTime), "Update_Dttm");
                this.SetIdentityKey("Series_Name_Id");
            }
            internal Series_NameDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Series_Name_IdColumn { get { return base.Columns["Series_Name_Id"]; } }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
            public Series_NameRow NewSeries_NameRow() {
                return ((Series_NameRow)(this.NewRow()));
            }
            public void AddSeries_NameRow(Series_NameRow row) {
                this.Rows.Add(row);
            }
            public Series_NameRow FindBySeries_Name_Id(int Series_Name_Id) {
                return ((Series_NameRow)(this.Rows.Find(Series_Name_Id)));
            }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Series_NameRow(builder);
            }
            protected override global::System.Type GetRowType() {
                return typeof(Series_NameRow);
            }
        }
        
        public class Series_ValueDataTable : DynamicDataTable {
            public Series_ValueDataTable() : base("Series_Value", "Series_Value_Id", "RunTime_Event_Id", "Repayment_Bond_Id", "Study_Set_Id") { }
            internal Series_ValueDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Series_Value_IdColumn { get { return base.Columns["Series_Value_Id"]; } }
            public global::System.Data.DataColumn RunTime_Event_IdColumn { get { return base.Columns["RunTime_Event_Id"]; } }
            public global::System.Data.DataColumn Repayment_Bond_IdColumn { get { return base.Columns["Repayment_Bond_Id"]; } }
            public global::System.Data.DataColumn Study_Set_IdColumn { get { return base.Columns["Study_Set_Id"]; } }
        }
        
        public class StudyDataTable : DynamicDataTable {
            public StudyDataTable() : base("Study", "Study_Id", "Replacement_Set_Id", "Projection_Set_Id", "Base_Study_Set_Id", "NonFed_Base_Set_Id", "NonFed_Projection_Set_Id") { }
            internal StudyDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Study_IdColumn { get { return base.Columns["Study_Id"]; } }
            public global::System.Data.DataColumn Replacement_Set_IdColumn { get { return base.Columns["Replacement_Set_Id"]; } }
            public global::System.Data.DataColumn Projection_Set_IdColumn { get { return base.Columns["Projection_Set_Id"]; } }
            public global::System.Data.DataColumn Base_Study_Set_IdColumn { get { return base.Columns["Base_Study_Set_Id"]; } }
            public global::System.Data.DataColumn NonFed_Base_Set_IdColumn { get { return base.Columns["NonFed_Base_Set_Id"]; } }
            public global::System.Data.DataColumn NonFed_Projection_Set_IdColumn { get { return base.Columns["NonFed_Projection_Set_Id"]; } }
        }
        
        public class Study_SetDataTable : DynamicDataTable {
            public Study_SetDataTable() : base("Study_Set", "Study_Set_Id") { }
            internal Study_SetDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Study_Set_IdColumn { get { return base.Columns["Study_Set_Id"]; } }
        }
        
        public class User_Role_ManagementDataTable : DynamicDataTable {
            public User_Role_ManagementDataTable() : base("User_Role_Management") { }
            internal User_Role_ManagementDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
        }
        
        public class Variable_RateDataTable : DynamicDataTable {
            public Variable_RateDataTable() : base("Variable_Rate", "Repayment_Bond_Id") { }
            internal Variable_RateDataTable(global::System.Data.DataTable table) : base(table.TableName) { }
            public global::System.Data.DataColumn Repayment_Bond_IdColumn { get { return base.Columns["Repayment_Bond_Id"]; } }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class. A typed column property casts the stored value, so
        ///reading a NULL column throws.
        ///</summary>
        public class Debt_Class_DefinitionRow : global::System.Data.DataRow {
            internal Debt_Class_DefinitionRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public int Debt_Class_Definition_Id { get { return ((int)(this["Debt_Class_Definition_Id"])); } }
            public string Debt_Class_Nm { get { return ((string)(this["Debt_Class_Nm"])); } set { this["Debt_Class_Nm"] = value; } }
            public string Debt_Class_Desc { get { return ((string)(this["Debt_Class_Desc"])); } set { this["Debt_Class_Desc"] = value; } }
            public int Legacy_Bond_Type_Id { get { return ((int)(this["Legacy_Bond_Type_Id"])); } set { this["Legacy_Bond_Type_Id"] = value; } }
            public bool Global_Scope_Ind { get { return ((bool)(this["Global_Scope_Ind"])); } set { this["Global_Scope_Ind"] = value; } }
            public bool Deleted_Ind { get { return ((bool)(this["Deleted_Ind"])); } set { this["Deleted_Ind"] = value; } }
            public string Debt_Classification_Cd { get { return ((string)(this["Debt_Classification_Cd"])); } set { this["Debt_Classification_Cd"] = value; } }
            public string Call_Prem_Comp_Method_Cd { get { return ((string)(this["Call_Prem_Comp_Method_Cd"])); } set { this["Call_Prem_Comp_Method_Cd"] = value; } }
            public string Interest_Calculation_Method_Cd { get { return ((string)(this["Interest_Calculation_Method_Cd"])); } set { this["Interest_Calculation_Method_Cd"] = value; } }
            public string DayCount_Calculation_Method_Cd { get { return ((string)(this["DayCount_Calculation_Method_Cd"])); } set { this["DayCount_Calculation_Method_Cd"] = value; } }
            public string Interest_Pay_Option_Cd { get { return ((string)(this["Interest_Pay_Option_Cd"])); } set { this["Interest_Pay_Option_Cd"] = value; } }
            public bool Taxable_Ind { get { return ((bool)(this["Taxable_Ind"])); } set { this["Taxable_Ind"] = value; } }
            public bool Callability_Ind { get { return ((bool)(this["Callability_Ind"])); } set { this["Callability_Ind"] = value; } }
            public bool Partial_Call_Allowed_Ind { get { return ((bool)(this["Partial_Call_Allowed_Ind"])); } set { this["Partial_Call_Allowed_Ind"] = value; } }
            public bool Rollability_Ind { get { return ((bool)(this["Rollability_Ind"])); } set { this["Rollability_Ind"] = value; } }
            public int Interest_Payment_Frequency_Qty { get { return ((int)(this["Interest_Payment_Frequency_Qty"])); } set { this["Interest_Payment_Frequency_Qty"] = value; } }
            public int Interest_Rate_Reset_Frequency_Qty { get { return ((int)(this["Interest_Rate_Reset_Frequency_Qty"])); } set { this["Interest_Rate_Reset_Frequency_Qty"] = value; } }
            public int Interest_Compounding_Frequency_Qty { get { return ((int)(this["Interest_Compounding_Frequency_Qty"])); } set { this["Interest_Compounding_Frequency_Qty"] = value; } }
            public decimal Minimum_Call_Amt { get { return ((decimal)(this["Minimum_Call_Amt"])); } set { this["Minimum_Call_Amt"] = value; } }
            public int Months_to_First_Call_Qty { get { return ((int)(this["Months_to_First_Call_Qty"])); } set { this["Months_to_First_Call_Qty"] = value; } }
            public int Roll_Class_Id { get { return ((int)(this["Roll_Class_Id"])); } set { this["Roll_Class_Id"] = value; } }
            public int Study_Id { get { return ((int)(this["Study_Id"])); } set { this["Study_Id"] = value; } }
            public int Rate_Forward_Id { get { return ((int)(this["Rate_Forward_Id"])); } set { this["Rate_Forward_Id"] = value; } }
            public int Rate_Spread_Id { get { return ((int)(this["Rate_Spread_Id"])); } set { this["Rate_Spread_Id"] = value; } }
            public string Required_Forward_Cd { get { return ((string)(this["Required_Forward_Cd"])); } set { this["Required_Forward_Cd"] = value; } }
            public string Call_Redemption_Type_Cd { get { return ((string)(this["Call_Redemption_Type_Cd"])); } set { this["Call_Redemption_Type_Cd"] = value; } }
            public string Amortization_Redemption_Type_Cd { get { return ((string)(this["Amortization_Redemption_Type_Cd"])); } set { this["Amortization_Redemption_Type_Cd"] = value; } }
            public global::System.DateTime Record_Call_Dttm { get { return ((global::System.DateTime)(this["Record_Call_Dttm"])); } set { this["Record_Call_Dttm"] = value; } }
            public string Update_User_Id { get { return ((string)(this["Update_User_Id"])); } set { this["Update_User_Id"] = value; } }
            public global::System.DateTime Update_Dttm { get { return ((global::System.DateTime)(this["Update_Dttm"])); } set { this["Update_Dttm"] = value; } }
            public void SetStudy_IdNull() {
                this["Study_Id"] = global::System.Convert.DBNull;
            }
            public void SetRate_Spread_IdNull() {
                this["Rate_Spread_Id"] = global::System.Convert.DBNull;
            }
        }
        
        public class Issuer_NameRow : global::System.Data.DataRow {
            internal Issuer_NameRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public int Study_Id { get { return ((int)(this["Study_Id"])); } set { this["Study_Id"] = value; } }
            public string Business_Line_Nm { get { return ((string)(this["Business_Line_Nm"])); } set { this["Business_Line_Nm"] = value; } }
            public int Bond_Timeline_Id { get { return ((int)(this["Bond_Timeline_Id"])); } set { this["Bond_Timeline_Id"] = value; } }
            public string Issuer_Nm { get { return ((string)(this["Issuer_Nm"])); } set { this["Issuer_Nm"] = value; } }
            public bool Global_Scope_Ind { get { return ((bool)(this["Global_Scope_Ind"])); } set { this["Global_Scope_Ind"] = value; } }
            public string Update_User_Id { get { return ((string)(this["Update_User_Id"])); } set { this["Update_User_Id"] = value; } }
            public global::System.DateTime Update_Dttm { get { return ((global::System.DateTime)(this["Update_Dttm"])); } set { this["Update_Dttm"] = value; } }
            public void SetStudy_IdNull() {
                this["Study_Id"] = global::System.Convert.DBNull;
            }
        }
        
        public class ProjectRow : global::System.Data.DataRow {
            internal ProjectRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public int Study_Id { get { return ((int)(this["Study_Id"])); } set { this["Study_Id"] = value; } }
            public string General_Project_Name { get { return ((string)(this["General_Project_Name"])); } set { this["General_Project_Name"] = value; } }
            public string General_Project_Desc { get { return ((string)(this["General_Project_Desc"])); } set { this["General_Project_Desc"] = value; } }
            public string General_Project_Report_Nm { get { return ((string)(this["General_Project_Report_Nm"])); } set { this["General_Project_Report_Nm"] = value; } }
            public string Specific_Project_Name { get { return ((string)(this["Specific_Project_Name"])); } set { this["Specific_Project_Name"] = value; } }
            public string Specific_Project_Desc { get { return ((string)(this["Specific_Project_Desc"])); } set { this["Specific_Project_Desc"] = value; } }
            public string Specific_Project_Report_Nm { get { return ((string)(this["Specific_Project_Report_Nm"])); } set { this["Specific_Project_Report_Nm"] = value; } }
            public global::System.DateTime Project_End_Dttm { get { return ((global::System.DateTime)(this["Project_End_Dttm"])); } set { this["Project_End_Dttm"] = value; } }
            public int Project_Max_Life_Years_Nbr { get { return ((int)(this["Project_Max_Life_Years_Nbr"])); } set { this["Project_Max_Life_Years_Nbr"] = value; } }
            public bool Global_Scope_Ind { get { return ((bool)(this["Global_Scope_Ind"])); } set { this["Global_Scope_Ind"] = value; } }
            public string Update_User_Id { get { return ((string)(this["Update_User_Id"])); } set { this["Update_User_Id"] = value; } }
            public global::System.DateTime Update_Dttm { get { return ((global::System.DateTime)(this["Update_Dttm"])); } set { this["Update_Dttm"] = value; } }
            public void SetStudy_IdNull() {
                this["Study_Id"] = global::System.Convert.DBNull;
            }
            public void SetSpecific_Project_DescNull() {
                this["Specific_Project_Desc"] = global::System.Convert.DBNull;
            }
            public void SetProject_End_DttmNull() {
                this["Project_End_Dttm"] = global::System.Convert.DBNull;
            }
            public void SetProject_Max_Life_Years_NbrNull() {
                this["Project_Max_Life_Years_Nbr"] = global::System.Convert.DBNull;
            }
        }
        
        public class Project_Class_Bond_Type_MappingRow : global::System.Data.DataRow {
            internal Project_Class_Bond_Type_MappingRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public int Issuer_Name_Id { get { return ((int)(this["Issuer_Name_Id"])); } set { this["Issuer_Name_Id"] = value; } }
            public int Series_Name_Id { get { return ((int)(this["Series_Name_Id"])); } set { this["Series_Name_Id"] = value; } }
            public int Project_Id { get { return ((int)(this["Project_Id"])); } set { this["Project_Id"] = value; } }
            public int Bond_Type_Id { get { return ((int)(this["Bond_Type_Id"])); } set { this["Bond_Type_Id"] = value; } }
            public string Debt_Class_Nm { get { return ((string)(this["Debt_Class_Nm"])); } set { this["Debt_Class_Nm"] = value; } }
            public string Update_User_Id { get { return ((string)(this["Update_User_Id"])); } set { this["Update_User_Id"] = value; } }
            public global::System.DateTime Update_Dttm { get { return ((global::System.DateTime)(this["Update_Dttm"])); } set { this["Update_Dttm"] = value; } }
            public void SetProject_IdNull() {
                this["Project_Id"] = global::System.Convert.DBNull;
            }
            public void SetBond_Type_IdNull() {
                this["Bond_Type_Id"] = global::System.Convert.DBNull;
            }
        }
        
        public class Rate_ForwardRow : global::System.Data.DataRow {
            internal Rate_ForwardRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
        }
        
        public class Repayment_BondRow : global::System.Data.DataRow {
            internal Repayment_BondRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
        }
        
        public class Series_NameRow : global::System.Data.DataRow {
            internal Series_NameRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public int Study_Id { get { return ((int)(this["Study_Id"])); } set { this["Study_Id"] = value; } }
            public string Series_Nm { get { return ((string)(this["Series_Nm"])); } set { this["Series_Nm"] = value; } }
            public bool Global_Scope_Ind { get { return ((bool)(this["Global_Scope_Ind"])); } set { this["Global_Scope_Ind"] = value; } }
            public string Update_User_Id { get { return ((string)(this["Update_User_Id"])); } set { this["Update_User_Id"] = value; } }
            public global::System.DateTime Update_Dttm { get { return ((global::System.DateTime)(this["Update_Dttm"])); } set { this["Update_Dttm"] = value; } }
            public void SetStudy_IdNull() {
                this["Study_Id"] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class Repayment_BondRowChangeEvent : global::System.EventArgs {
            
            private Repayment_BondRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public Repayment_BondRowChangeEvent(Repayment_BondRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public Repayment_BondRow Row { get { return this.eventRow; } }
            
            public global::System.Data.DataRowAction Action { get { return this.eventAction; } }
        }
        
        public delegate void Repayment_BondRowChangeEventHandler(object sender, Repayment_BondRowChangeEvent e);
    }
}

#pragma warning restore 1591
