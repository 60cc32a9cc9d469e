#pragma warning disable 1591

namespace RepaymentsDatabaseAccessLayer {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DebtRepayments_DynamicDataSet : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public Series_ValueDataTable Series_Value {
            get {
                return this.tableSeries_Value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public StudyDataTable Study {
            get {
                return this.tableStudy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public Study_SetDataTable Study_Set {
            get {
                return this.tableStudy_Set;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public User_Role_ManagementDataTable User_Role_Management {
            get {
                return this.tableUser_Role_Management;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public Variable_RateDataTable Variable_Rate {
            get {
                return this.tableVariable_Rate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DebtRepayments_DynamicDataSet cln = ((DebtRepayments_DynamicDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Bond_Set"] != null)) {
                    base.Tables.Add(new Bond_SetDataTable(ds.Tables["Bond_Set"]));
                }
                if ((ds.Tables["Call_Information"] != null)) {
                    base.Tables.Add(new Call_InformationDataTable(ds.Tables["Call_Information"]));
                }
                if ((ds.Tables["Cash_Flow_Assumption"] != null)) {
                    base.Tables.Add(new Cash_Flow_AssumptionDataTable(ds.Tables["Cash_Flow_Assumption"]));
                }
                if ((ds.Tables["Debt_Class_Definition"] != null)) {
                    base.Tables.Add(new Debt_Class_DefinitionDataTable(ds.Tables["Debt_Class_Definition"]));
                }
                if ((ds.Tables["Debt_Class_Group"] != null)) {
                    base.Tables.Add(new Debt_Class_GroupDataTable(ds.Tables["Debt_Class_Group"]));
                }
                if ((ds.Tables["Debt_Service_Offset"] != null)) {
                    base.Tables.Add(new Debt_Service_OffsetDataTable(ds.Tables["Debt_Service_Offset"]));
                }
                if ((ds.Tables["Dynamic_Constraint"] != null)) {
                    base.Tables.Add(new Dynamic_ConstraintDataTable(ds.Tables["Dynamic_Constraint"]));
                }
                if ((ds.Tables["Expense"] != null)) {
                    base.Tables.Add(new ExpenseDataTable(ds.Tables["Expense"]));
                }
                if ((ds.Tables["Fiscal_Year_Adjustments"] != null)) {
                    base.Tables.Add(new Fiscal_Year_AdjustmentsDataTable(ds.Tables["Fiscal_Year_Adjustments"]));
                }
                if ((ds.Tables["Global_Settings"] != null)) {
                    base.Tables.Add(new Global_SettingsDataTable(ds.Tables["Global_Settings"]));
                }
                if ((ds.Tables["Issuer_Name"] != null)) {
                    base.Tables.Add(new Issuer_NameDataTable(ds.Tables["Issuer_Name"]));
                }
                if ((ds.Tables["Match_Condition"] != null)) {
                    base.Tables.Add(new Match_ConditionDataTable(ds.Tables["Match_Condition"]));
                }
                if ((ds.Tables["Payment_Plan"] != null)) {
                    base.Tables.Add(new Payment_PlanDataTable(ds.Tables["Payment_Plan"]));
                }
                if ((ds.Tables["Payment_Rate_Curve"] != null)) {
                    base.Tables.Add(new Payment_Rate_CurveDataTable(ds.Tables["Payment_Rate_Curve"]));
                }
                if ((ds.Tables["Project"] != null)) {
                    base.Tables.Add(new ProjectDataTable(ds.Tables["Project"]));
                }
                if ((ds.Tables["Project_Class_Bond_Type_Mapping"] != null)) {
                    base.Tables.Add(new Project_Class_Bond_Type_MappingDataTable(ds.Tables["Project_Class_Bond_Type_Mapping"]));
                }
                if ((ds.Tables["Rate_Forward"] != null)) {
                    base.Tables.Add(new Rate_ForwardDataTable(ds.Tables["Rate_Forward"]));
                }
                if ((ds.Tables["Rate_Forward_Period"] != null)) {
                    base.Tables.Add(new Rate_Forward_PeriodDataTable(ds.Tables["Rate_Forward_Period"]));
                }
                if ((ds.Tables["Rate_Forward_Rate"] != null)) {
                    base.Tables.Add(new Rate_Forward_RateDataTable(ds.Tables["Rate_Forward_Rate"]));
                }
                if ((ds.Tables["Repayment_Bond"] != null)) {
                    base.Tables.Add(new Repayment_BondDataTable(ds.Tables["Repayment_Bond"]));
                }
                if ((ds.Tables["Result_Summary"] != null)) {
                    base.Tables.Add(new Result_SummaryDataTable(ds.Tables["Result_Summary"]));
                }
                if ((ds.Tables["Result_Value"] != null)) {
                    base.Tables.Add(new Result_ValueDataTable(ds.Tables["Result_Value"]));
                }
                if ((ds.Tables["RunTime"] != null)) {
                    base.Tables.Add(new RunTimeDataTable(ds.Tables["RunTime"]));
                }
                if ((ds.Tables["RunTime_Event"] != null)) {
                    base.Tables.Add(new RunTime_EventDataTable(ds.Tables["RunTime_Event"]));
                }
                if ((ds.Tables["Saved_Constraint_Set"] != null)) {
                    base.Tables.Add(new Saved_Constraint_SetDataTable(ds.Tables["Saved_Constraint_Set"]));
                }
                if ((ds.Tables["Series_Name"] != null)) {
                    base.Tables.Add(new Series_NameDataTable(ds.Tables["Series_Name"]));
                }
                if ((ds.Tables["Series_Value"] != null)) {
                    base.Tables.Add(new Series_ValueDataTable(ds.Tables["Series_Value"]));
                }
                if ((ds.Tables["Study"] != null)) {
                    base.Tables.Add(new StudyDataTable(ds.Tables["Study"]));
                }
                if ((ds.Tables["Study_Set"] != null)) {
                    base.Tables.Add(new Study_SetDataTable(ds.Tables["Study_Set"]));
                }
                if ((ds.Tables["User_Role_Management"] != null)) {
                    base.Tables.Add(new User_Role_ManagementDataTable(ds.Tables["User_Role_Management"]));
                }
                if ((ds.Tables["Variable_Rate"] != null)) {
                    base.Tables.Add(new Variable_RateDataTable(ds.Tables["Variable_Rate"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableBond_Set = ((Bond_SetDataTable)(base.Tables["Bond_Set"]));
            if ((initTable == true)) {
                if ((this.tableBond_Set != null)) {
                    this.tableBond_Set.InitVars();
                }
            }
            this.tableCall_Information = ((Call_InformationDataTable)(base.Tables["Call_Information"]));
            if ((initTable == true)) {
                if ((this.tableCall_Information != null)) {
                    this.tableCall_Information.InitVars();
                }
            }
            this.tableCash_Flow_Assumption = ((Cash_Flow_AssumptionDataTable)(base.Tables["Cash_Flow_Assumption"]));
            if ((initTable == true)) {
                if ((this.tableCash_Flow_Assumption != null)) {
                    this.tableCash_Flow_Assumption.InitVars();
                }
            }
            this.tableDebt_Class_Definition = ((Debt_Class_DefinitionDataTable)(base.Tables["Debt_Class_Definition"]));
            if ((initTable == true)) {
                if ((this.tableDebt_Class_Definition != null)) {
                    this.tableDebt_Class_Definition.InitVars();
                }
            }
            this.tableDebt_Class_Group = ((Debt_Class_GroupDataTable)(base.Tables["Debt_Class_Group"]));
            if ((initTable == true)) {
                if ((this.tableDebt_Class_Group != null)) {
                    this.tableDebt_Class_Group.InitVars();
                }
            }
            this.tableDebt_Service_Offset = ((Debt_Service_OffsetDataTable)(base.Tables["Debt_Service_Offset"]));
            if ((initTable == true)) {
                if ((this.tableDebt_Service_Offset != null)) {
                    this.tableDebt_Service_Offset.InitVars();
                }
            }
            this.tableDynamic_Constraint = ((Dynamic_ConstraintDataTable)(base.Tables["Dynamic_Constraint"]));
            if ((initTable == true)) {
                if ((this.tableDynamic_Constraint != null)) {
                    this.tableDynamic_Constraint.InitVars();
                }
            }
            this.tableExpense = ((ExpenseDataTable)(base.Tables["Expense"]));
            if ((initTable == true)) {
                if ((this.tableExpense != null)) {
                    this.tableExpense.InitVars();
                }
            }
            this.tableFiscal_Year_Adjustments = ((Fiscal_Year_AdjustmentsDataTable)(base.Tables["Fiscal_Year_Adjustments"]));
            if ((initTable == true)) {
                if ((this.tableFiscal_Year_Adjustments != null)) {
                    this.tableFiscal_Year_Adjustments.InitVars();
                }
            }
            this.tableGlobal_Settings = ((Global_SettingsDataTable)(base.Tables["Global_Settings"]));
            if ((initTable == true)) {
                if ((this.tableGlobal_Settings != null)) {
                    this.tableGlobal_Settings.InitVars();
                }
            }
            this.tableIssuer_Name = ((Issuer_NameDataTable)(base.Tables["Issuer_Name"]));
            if ((initTable == true)) {
                if ((this.tableIssuer_Name != null)) {
                    this.tableIssuer_Name.InitVars();
                }
            }
            this.tableMatch_Condition = ((Match_ConditionDataTable)(base.Tables["Match_Condition"]));
            if ((initTable == true)) {
                if ((this.tableMatch_Condition != null)) {
                    this.tableMatch_Condition.InitVars();
                }
            }
            this.tablePayment_Plan = ((Payment_PlanDataTable)(base.Tables["Payment_Plan"]));
            if ((initTable == true)) {
                if ((this.tablePayment_Plan != null)) {
                    this.tablePayment_Plan.InitVars();
                }
            }
            this.tablePayment_Rate_Curve = ((Payment_Rate_CurveDataTable)(base.Tables["Payment_Rate_Curve"]));
            if ((initTable == true)) {
                if ((this.tablePayment_Rate_Curve != null)) {
                    this.tablePayment_Rate_Curve.InitVars();
                }
            }
            this.tableProject = ((ProjectDataTable)(base.Tables["Project"]));
            if ((initTable == true)) {
                if ((this.tableProject != null)) {
                    this.tableProject.InitVars();
                }
            }
            this.tableProject_Class_Bond_Type_Mapping = ((Project_Class_Bond_Type_MappingDataTable)(base.Tables["Project_Class_Bond_Type_Mapping"]));
            if ((initTable == true)) {
                if ((this.tableProject_Class_Bond_Type_Mapping != null)) {
                    this.tableProject_Class_Bond_Type_Mapping.InitVars();
                }
            }
            this.tableRate_Forward = ((Rate_ForwardDataTable)(base.Tables["Rate_Forward"]));
            if ((initTable == true)) {
                if ((this.tableRate_Forward != null)) {
                    this.tableRate_Forward.InitVars();
                }
            }
            this.tableRate_Forward_Period = ((Rate_Forward_PeriodDataTable)(base.Tables["Rate_Forward_Period"]));
            if ((initTable == true)) {
                if ((this.tableRate_Forward_Period != null)) {
                    this.tableRate_Forward_Period.InitVars();
                }
            }
            this.tableRate_Forward_Rate = ((Rate_Forward_RateDataTable)(base.Tables["Rate_Forward_Rate"]));
            if ((initTable == true)) {
                if ((this.tableRate_Forward_Rate != null)) {
                    this.tableRate_Forward_Rate.InitVars();
                }
            }
            this.tableRepayment_Bond = ((Repayment_BondDataTable)(base.Tables["Repayment_Bond"]));
            if ((initTable == true)) {
                if ((this.tableRepayment_Bond != null)) {
                    this.tableRepayment_Bond.InitVars();
                }
            }
            this.tableResult_Summary = ((Result_SummaryDataTable)(base.Tables["Result_Summary"]));
            if ((initTable == true)) {
                if ((this.tableResult_Summary != null)) {
                    this.tableResult_Summary.InitVars();
                }
            }
            this.tableResult_Value = ((Result_ValueDataTable)(base.Tables["Result_Value"]));
            if ((initTable == true)) {
                if ((this.tableResult_Value != null)) {
                    this.tableResult_Value.InitVars();
                }
            }
            this.tableRunTime = ((RunTimeDataTable)(base.Tables["RunTime"]));
            if ((initTable == true)) {
                if ((this.tableRunTime != null)) {
                    this.tableRunTime.InitVars();
                }
            }
            this.tableRunTime_Event = ((RunTime_EventDataTable)(base.Tables["RunTime_Event"]));
            if ((initTable == true)) {
                if ((this.tableRunTime_Event != null)) {
                    this.tableRunTime_Event.InitVars();
                }
            }
            this.tableSaved_Constraint_Set = ((Saved_Constraint_SetDataTable)(base.Tables["Saved_Constraint_Set"]));
            if ((initTable == true)) {
                if ((this.tableSaved_Constraint_Set != null)) {
                    this.tableSaved_Constraint_Set.InitVars();
                }
            }
            this.tableSeries_Name = ((Series_NameDataTable)(base.Tables["Series_Name"]));
            if ((initTable == true)) {
                if ((this.tableSeries_Name != null)) {
                    this.tableSeries_Name.InitVars();
                }
            }
            this.tableSeries_Value = ((Series_ValueDataTable)(base.Tables["Series_Value"]));
            if ((initTable == true)) {
                if ((this.tableSeries_Value != null)) {
                    this.tableSeries_Value.InitVars();
                }
            }
            this.tableStudy = ((StudyDataTable)(base.Tables["Study"]));
            if ((initTable == true)) {
                if ((this.tableStudy != null)) {
                    this.tableStudy.InitVars();
                }
            }
            this.tableStudy_Set = ((Study_SetDataTable)(base.Tables["Study_Set"]));
            if ((initTable == true)) {
                if ((this.tableStudy_Set != null)) {
                    this.tableStudy_Set.InitVars();
                }
            }
            this.tableUser_Role_Management = ((User_Role_ManagementDataTable)(base.Tables["User_Role_Management"]));
            if ((initTable == true)) {
                if ((this.tableUser_Role_Management != null)) {
                    this.tableUser_Role_Management.InitVars();
                }
            }
            this.tableVariable_Rate = ((Variable_RateDataTable)(base.Tables["Variable_Rate"]));
            if ((initTable == true)) {
                if ((this.tableVariable_Rate != null)) {
                    this.tableVariable_Rate.InitVars();
                }
            }
            this.relationfk_Bond_Set_Repayment_Bond_Id = this.Relations["fk_Bond_Set_Repayment_Bond_Id"];
            this.relationfk_Bond_Set_Study_Set_Id = this.Relations["fk_Bond_Set_Study_Set_Id"];
            this.relationfk_Call_Information_Repayment_Bond_Id = this.Relations["fk_Call_Information_Repayment_Bond_Id"];
            this.relationfk_Cash_Flow_Assumption_Study_Id = this.Relations["fk_Cash_Flow_Assumption_Study_Id"];
            this.relationfk_Debt_Class_Definition_Rate_Forward_Id = this.Relations["fk_Debt_Class_Definition_Rate_Forward_Id"];
            this.relationfk_Debt_Class_Definition_Rate_Spread_Id = this.Relations["fk_Debt_Class_Definition_Rate_Spread_Id"];
            this.relationfk_Debt_Class_Definition_Roll_Class_Id = this.Relations["fk_Debt_Class_Definition_Roll_Class_Id"];
            this.relationfk_Debt_Class_Definition_Study_Id = this.Relations["fk_Debt_Class_Definition_Study_Id"];
            this.relationfk_Debt_Class_Group_Dynamic_Constraint_Id = this.Relations["fk_Debt_Class_Group_Dynamic_Constraint_Id"];
            this.relationfk_Debt_Service_Offset_Cash_Flow_Assumption_Id = this.Relations["fk_Debt_Service_Offset_Cash_Flow_Assumption_Id"];
            this.relationfk_Dynamic_Constraint_Study_Id = this.Relations["fk_Dynamic_Constraint_Study_Id"];
            this.relationfk_Expense_Study_Set_Id = this.Relations["fk_Expense_Study_Set_Id"];
            this.relationfk_Fiscal_Year_Adjustments_Study_Id = this.Relations["fk_Fiscal_Year_Adjustments_Study_Id"];
            this.relationfk_Issuer_Name_Study_Id = this.Relations["fk_Issuer_Name_Study_Id"];
            this.relationfk_Match_Condition_Dynamic_Constraint_Id = this.Relations["fk_Match_Condition_Dynamic_Constraint_Id"];
            this.relationfk_Payment_Plan_Repayment_Bond_Id = this.Relations["fk_Payment_Plan_Repayment_Bond_Id"];
            this.relationfk_Payment_Rate_Curve_Series_Value_Id = this.Relations["fk_Payment_Rate_Curve_Series_Value_Id"];
            this.relationfk_Project_Study_Id = this.Relations["fk_Project_Study_Id"];
            this.relationfk_Project_Class_Bond_Type_Mapping_Issuer_Name_Id = this.Relations["fk_Project_Class_Bond_Type_Mapping_Issuer_Name_Id"];
            this.relationfk_Project_Class_Bond_Type_Mapping_Project_Id = this.Relations["fk_Project_Class_Bond_Type_Mapping_Project_Id"];
            this.relationfk_Project_Class_Bond_Type_Mapping_Series_Name_Id = this.Relations["fk_Project_Class_Bond_Type_Mapping_Series_Name_Id"];
            this.relationfk_Rate_Forward_Period_Rate_Forward_Id = this.Relations["fk_Rate_Forward_Period_Rate_Forward_Id"];
            this.relationfk_Rate_Forward_Rate_Rate_Forward_Id_Rate_Forward_Period_Id = this.Relations["fk_Rate_Forward_Rate_Rate_Forward_Id_Rate_Forward_Period_Id"];
            this.relationfk_Repayment_Bond_Rate_Forward_Id = this.Relations["fk_Repayment_Bond_Rate_Forward_Id"];
            this.relationfk_Repayment_Bond_Rate_Spread_Id = this.Relations["fk_Repayment_Bond_Rate_Spread_Id"];
            this.relationfk_Result_Summary_RunTime_Id = this.Relations["fk_Result_Summary_RunTime_Id"];
            this.relationfk_Result_Value_Debt_Class_Definition_Id = this.Relations["fk_Result_Value_Debt_Class_Definition_Id"];
            this.relationfk_Result_Value_Result_Summary_Id = this.Relations["fk_Result_Value_Result_Summary_Id"];
            this.relationfk_RunTime_Study_Id = this.Relations["fk_RunTime_Study_Id"];
            this.relationfk_RunTime_Event_RunTime_Id = this.Relations["fk_RunTime_Event_RunTime_Id"];
            this.relationfk_Series_Name_Study_Id = this.Relations["fk_Series_Name_Study_Id"];
            this.relationfk_Series_Value_Repayment_Bond_Id_Study_Set_Id = this.Relations["fk_Series_Value_Repayment_Bond_Id_Study_Set_Id"];
            this.relationfk_Series_Value_RunTime_Event_Id = this.Relations["fk_Series_Value_RunTime_Event_Id"];
            this.relationfk_Study_Base_Study_Set_Id = this.Relations["fk_Study_Base_Study_Set_Id"];
            this.relationfk_Study_NonFed_Base_Set_Id = this.Relations["fk_Study_NonFed_Base_Set_Id"];
            this.relationfk_Study_NonFed_Projection_Set_Id = this.Relations["fk_Study_NonFed_Projection_Set_Id"];
            this.relationfk_Study_Projection_Set_Id = this.Relations["fk_Study_Projection_Set_Id"];
            this.relationfk_Study_Replacement_Set_Id = this.Relations["fk_Study_Replacement_Set_Id"];
            this.relationfk_Variable_Rate_Repayment_Bond_Id = this.Relations["fk_Variable_Rate_Repayment_Bond_Id"];
        }
    }
}

#pragma warning restore 1591
