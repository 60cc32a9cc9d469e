namespace RepaymentsDatabaseAccessLayer {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DebtRepayments_DynamicDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DebtRepayments_DynamicDataSet : global::System.Data.DataSet
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
			this.DataSetName = "DebtRepayments_DynamicDataSet";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/DebtRepayments_DynamicDataSet.xsd";
			this.EnforceConstraints = true;
			this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
			this.tableBond_Set = new Bond_SetDataTable();
			base.Tables.Add(this.tableBond_Set);
			this.tableCall_Information = new Call_InformationDataTable();
			base.Tables.Add(this.tableCall_Information);
			this.tableCash_Flow_Assumption = new Cash_Flow_AssumptionDataTable();
			base.Tables.Add(this.tableCash_Flow_Assumption);
			this.tableDebt_Class_Definition = new Debt_Class_DefinitionDataTable();
			base.Tables.Add(this.tableDebt_Class_Definition);
			this.tableDebt_Class_Group = new Debt_Class_GroupDataTable();
			base.Tables.Add(this.tableDebt_Class_Group);
			this.tableDebt_Service_Offset = new Debt_Service_OffsetDataTable();
			base.Tables.Add(this.tableDebt_Service_Offset);
			this.tableDynamic_Constraint = new Dynamic_ConstraintDataTable();
			base.Tables.Add(this.tableDynamic_Constraint);
			this.tableExpense = new ExpenseDataTable();
			base.Tables.Add(this.tableExpense);
			this.tableFiscal_Year_Adjustments = new Fiscal_Year_AdjustmentsDataTable();
			base.Tables.Add(this.tableFiscal_Year_Adjustments);
			this.tableGlobal_Settings = new Global_SettingsDataTable();
			base.Tables.Add(this.tableGlobal_Settings);
			this.tableIssuer_Name = new Issuer_NameDataTable();
			base.Tables.Add(this.tableIssuer_Name);
			this.tableMatch_Condition = new Match_ConditionDataTable();
			base.Tables.Add(this.tableMatch_Condition);
			this.tablePayment_Plan = new Payment_PlanDataTable();
			base.Tables.Add(this.tablePayment_Plan);
			this.tablePayment_Rate_Curve = new Payment_Rate_CurveDataTable();
			base.Tables.Add(this.tablePayment_Rate_Curve);
			this.tableProject = new ProjectDataTable();
			base.Tables.Add(this.tableProject);
			this.tableProject_Class_Bond_Type_Mapping = new Project_Class_Bond_Type_MappingDataTable();
			base.Tables.Add(this.tableProject_Class_Bond_Type_Mapping);
			this.tableRate_Forward = new Rate_ForwardDataTable();
			base.Tables.Add(this.tableRate_Forward);
			this.tableRate_Forward_Period = new Rate_Forward_PeriodDataTable();
			base.Tables.Add(this.tableRate_Forward_Period);
			this.tableRate_Forward_Rate = new Rate_Forward_RateDataTable();
			base.Tables.Add(this.tableRate_Forward_Rate);
			this.tableRepayment_Bond = new Repayment_BondDataTable();
			base.Tables.Add(this.tableRepayment_Bond);
			this.tableResult_Summary = new Result_SummaryDataTable();
			base.Tables.Add(this.tableResult_Summary);
			this.tableResult_Value = new Result_ValueDataTable();
			base.Tables.Add(this.tableResult_Value);
			this.tableRunTime = new RunTimeDataTable();
			base.Tables.Add(this.tableRunTime);
			this.tableRunTime_Event = new RunTime_EventDataTable();
			base.Tables.Add(this.tableRunTime_Event);
			this.tableSaved_Constraint_Set = new Saved_Constraint_SetDataTable();
			base.Tables.Add(this.tableSaved_Constraint_Set);
			this.tableSeries_Name = new Series_NameDataTable();
			base.Tables.Add(this.tableSeries_Name);
			this.tableSeries_Value = new Series_ValueDataTable();
			base.Tables.Add(this.tableSeries_Value);
			this.tableStudy = new StudyDataTable();
			base.Tables.Add(this.tableStudy);
			this.tableStudy_Set = new Study_SetDataTable();
			base.Tables.Add(this.tableStudy_Set);
			this.tableUser_Role_Management = new User_Role_ManagementDataTable();
			base.Tables.Add(this.tableUser_Role_Management);
			this.tableVariable_Rate = new Variable_RateDataTable();
			base.Tables.Add(this.tableVariable_Rate);
			this.relationfk_Bond_Set_Repayment_Bond_Id = new global::System.Data.DataRelation("fk_Bond_Set_Repayment_Bond_Id", new global::System.Data.DataColumn[] {
						this.tableRepayment_Bond.Repayment_Bond_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableBond_Set.Repayment_Bond_IdColumn}, false);
			this.Relations.Add(this.relationfk_Bond_Set_Repayment_Bond_Id);
			this.relationfk_Bond_Set_Study_Set_Id = new global::System.Data.DataRelation("fk_Bond_Set_Study_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableBond_Set.Study_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Bond_Set_Study_Set_Id);
			this.relationfk_Call_Information_Repayment_Bond_Id = new global::System.Data.DataRelation("fk_Call_Information_Repayment_Bond_Id", new global::System.Data.DataColumn[] {
						this.tableRepayment_Bond.Repayment_Bond_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableCall_Information.Repayment_Bond_IdColumn}, false);
			this.Relations.Add(this.relationfk_Call_Information_Repayment_Bond_Id);
			this.relationfk_Cash_Flow_Assumption_Study_Id = new global::System.Data.DataRelation("fk_Cash_Flow_Assumption_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableCash_Flow_Assumption.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Cash_Flow_Assumption_Study_Id);
			this.relationfk_Debt_Class_Definition_Rate_Forward_Id = new global::System.Data.DataRelation("fk_Debt_Class_Definition_Rate_Forward_Id", new global::System.Data.DataColumn[] {
						this.tableRate_Forward.Rate_Forward_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Definition.Rate_Forward_IdColumn}, false);
			this.Relations.Add(this.relationfk_Debt_Class_Definition_Rate_Forward_Id);
			this.relationfk_Debt_Class_Definition_Rate_Spread_Id = new global::System.Data.DataRelation("fk_Debt_Class_Definition_Rate_Spread_Id", new global::System.Data.DataColumn[] {
						this.tableRate_Forward.Rate_Forward_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Definition.Rate_Spread_IdColumn}, false);
			this.Relations.Add(this.relationfk_Debt_Class_Definition_Rate_Spread_Id);
			this.relationfk_Debt_Class_Definition_Roll_Class_Id = new global::System.Data.DataRelation("fk_Debt_Class_Definition_Roll_Class_Id", new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Definition.Debt_Class_Definition_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Definition.Roll_Class_IdColumn}, false);
			this.Relations.Add(this.relationfk_Debt_Class_Definition_Roll_Class_Id);
			this.relationfk_Debt_Class_Definition_Study_Id = new global::System.Data.DataRelation("fk_Debt_Class_Definition_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Definition.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Debt_Class_Definition_Study_Id);
			this.relationfk_Debt_Class_Group_Dynamic_Constraint_Id = new global::System.Data.DataRelation("fk_Debt_Class_Group_Dynamic_Constraint_Id", new global::System.Data.DataColumn[] {
						this.tableDynamic_Constraint.Dynamic_Constraint_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Group.Dynamic_Constraint_IdColumn}, false);
			this.Relations.Add(this.relationfk_Debt_Class_Group_Dynamic_Constraint_Id);
			this.relationfk_Debt_Service_Offset_Cash_Flow_Assumption_Id = new global::System.Data.DataRelation("fk_Debt_Service_Offset_Cash_Flow_Assumption_Id", new global::System.Data.DataColumn[] {
						this.tableCash_Flow_Assumption.Cash_Flow_Assumption_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDebt_Service_Offset.Cash_Flow_Assumption_IdColumn}, false);
			this.Relations.Add(this.relationfk_Debt_Service_Offset_Cash_Flow_Assumption_Id);
			this.relationfk_Dynamic_Constraint_Study_Id = new global::System.Data.DataRelation("fk_Dynamic_Constraint_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableDynamic_Constraint.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Dynamic_Constraint_Study_Id);
			this.relationfk_Expense_Study_Set_Id = new global::System.Data.DataRelation("fk_Expense_Study_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableExpense.Study_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Expense_Study_Set_Id);
			this.relationfk_Fiscal_Year_Adjustments_Study_Id = new global::System.Data.DataRelation("fk_Fiscal_Year_Adjustments_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableFiscal_Year_Adjustments.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Fiscal_Year_Adjustments_Study_Id);
			this.relationfk_Issuer_Name_Study_Id = new global::System.Data.DataRelation("fk_Issuer_Name_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableIssuer_Name.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Issuer_Name_Study_Id);
			this.relationfk_Match_Condition_Dynamic_Constraint_Id = new global::System.Data.DataRelation("fk_Match_Condition_Dynamic_Constraint_Id", new global::System.Data.DataColumn[] {
						this.tableDynamic_Constraint.Dynamic_Constraint_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableMatch_Condition.Dynamic_Constraint_IdColumn}, false);
			this.Relations.Add(this.relationfk_Match_Condition_Dynamic_Constraint_Id);
			this.relationfk_Payment_Plan_Repayment_Bond_Id = new global::System.Data.DataRelation("fk_Payment_Plan_Repayment_Bond_Id", new global::System.Data.DataColumn[] {
						this.tableRepayment_Bond.Repayment_Bond_IdColumn}, new global::System.Data.DataColumn[] {
						this.tablePayment_Plan.Repayment_Bond_IdColumn}, false);
			this.Relations.Add(this.relationfk_Payment_Plan_Repayment_Bond_Id);
			this.relationfk_Payment_Rate_Curve_Series_Value_Id = new global::System.Data.DataRelation("fk_Payment_Rate_Curve_Series_Value_Id", new global::System.Data.DataColumn[] {
						this.tableSeries_Value.Series_Value_IdColumn}, new global::System.Data.DataColumn[] {
						this.tablePayment_Rate_Curve.Series_Value_IdColumn}, false);
			this.Relations.Add(this.relationfk_Payment_Rate_Curve_Series_Value_Id);
			this.relationfk_Project_Study_Id = new global::System.Data.DataRelation("fk_Project_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableProject.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Project_Study_Id);
			this.relationfk_Project_Class_Bond_Type_Mapping_Issuer_Name_Id = new global::System.Data.DataRelation("fk_Project_Class_Bond_Type_Mapping_Issuer_Name_Id", new global::System.Data.DataColumn[] {
						this.tableIssuer_Name.Issuer_Name_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableProject_Class_Bond_Type_Mapping.Issuer_Name_IdColumn}, false);
			this.Relations.Add(this.relationfk_Project_Class_Bond_Type_Mapping_Issuer_Name_Id);
			this.relationfk_Project_Class_Bond_Type_Mapping_Project_Id = new global::System.Data.DataRelation("fk_Project_Class_Bond_Type_Mapping_Project_Id", new global::System.Data.DataColumn[] {
						this.tableProject.Project_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableProject_Class_Bond_Type_Mapping.Project_IdColumn}, false);
			this.Relations.Add(this.relationfk_Project_Class_Bond_Type_Mapping_Project_Id);
			this.relationfk_Project_Class_Bond_Type_Mapping_Series_Name_Id = new global::System.Data.DataRelation("fk_Project_Class_Bond_Type_Mapping_Series_Name_Id", new global::System.Data.DataColumn[] {
						this.tableSeries_Name.Series_Name_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableProject_Class_Bond_Type_Mapping.Series_Name_IdColumn}, false);
			this.Relations.Add(this.relationfk_Project_Class_Bond_Type_Mapping_Series_Name_Id);
			this.relationfk_Rate_Forward_Period_Rate_Forward_Id = new global::System.Data.DataRelation("fk_Rate_Forward_Period_Rate_Forward_Id", new global::System.Data.DataColumn[] {
						this.tableRate_Forward.Rate_Forward_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableRate_Forward_Period.Rate_Forward_IdColumn}, false);
			this.Relations.Add(this.relationfk_Rate_Forward_Period_Rate_Forward_Id);
			this.relationfk_Rate_Forward_Rate_Rate_Forward_Id_Rate_Forward_Period_Id = new global::System.Data.DataRelation("fk_Rate_Forward_Rate_Rate_Forward_Id_Rate_Forward_Period_Id", new global::System.Data.DataColumn[] {
						this.tableRate_Forward_Period.Rate_Forward_IdColumn,
						this.tableRate_Forward_Period.Rate_Forward_Period_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableRate_Forward_Rate.Rate_Forward_IdColumn,
						this.tableRate_Forward_Rate.Rate_Forward_Period_IdColumn}, false);
			this.Relations.Add(this.relationfk_Rate_Forward_Rate_Rate_Forward_Id_Rate_Forward_Period_Id);
			this.relationfk_Repayment_Bond_Rate_Forward_Id = new global::System.Data.DataRelation("fk_Repayment_Bond_Rate_Forward_Id", new global::System.Data.DataColumn[] {
						this.tableRate_Forward.Rate_Forward_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableRepayment_Bond.Rate_Forward_IdColumn}, false);
			this.Relations.Add(this.relationfk_Repayment_Bond_Rate_Forward_Id);
			this.relationfk_Repayment_Bond_Rate_Spread_Id = new global::System.Data.DataRelation("fk_Repayment_Bond_Rate_Spread_Id", new global::System.Data.DataColumn[] {
						this.tableRate_Forward.Rate_Forward_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableRepayment_Bond.Rate_Spread_IdColumn}, false);
			this.Relations.Add(this.relationfk_Repayment_Bond_Rate_Spread_Id);
			this.relationfk_Result_Summary_RunTime_Id = new global::System.Data.DataRelation("fk_Result_Summary_RunTime_Id", new global::System.Data.DataColumn[] {
						this.tableRunTime.RunTime_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableResult_Summary.RunTime_IdColumn}, false);
			this.Relations.Add(this.relationfk_Result_Summary_RunTime_Id);
			this.relationfk_Result_Value_Debt_Class_Definition_Id = new global::System.Data.DataRelation("fk_Result_Value_Debt_Class_Definition_Id", new global::System.Data.DataColumn[] {
						this.tableDebt_Class_Definition.Debt_Class_Definition_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableResult_Value.Debt_Class_Definition_IdColumn}, false);
			this.Relations.Add(this.relationfk_Result_Value_Debt_Class_Definition_Id);
			this.relationfk_Result_Value_Result_Summary_Id = new global::System.Data.DataRelation("fk_Result_Value_Result_Summary_Id", new global::System.Data.DataColumn[] {
						this.tableResult_Summary.Result_Summary_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableResult_Value.Result_Summary_IdColumn}, false);
			this.Relations.Add(this.relationfk_Result_Value_Result_Summary_Id);
			this.relationfk_RunTime_Study_Id = new global::System.Data.DataRelation("fk_RunTime_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableRunTime.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_RunTime_Study_Id);
			this.relationfk_RunTime_Event_RunTime_Id = new global::System.Data.DataRelation("fk_RunTime_Event_RunTime_Id", new global::System.Data.DataColumn[] {
						this.tableRunTime.RunTime_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableRunTime_Event.RunTime_IdColumn}, false);
			this.Relations.Add(this.relationfk_RunTime_Event_RunTime_Id);
			this.relationfk_Series_Name_Study_Id = new global::System.Data.DataRelation("fk_Series_Name_Study_Id", new global::System.Data.DataColumn[] {
						this.tableStudy.Study_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableSeries_Name.Study_IdColumn}, false);
			this.Relations.Add(this.relationfk_Series_Name_Study_Id);
			this.relationfk_Series_Value_Repayment_Bond_Id_Study_Set_Id = new global::System.Data.DataRelation("fk_Series_Value_Repayment_Bond_Id_Study_Set_Id", new global::System.Data.DataColumn[] {
						this.tableBond_Set.Repayment_Bond_IdColumn,
						this.tableBond_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableSeries_Value.Repayment_Bond_IdColumn,
						this.tableSeries_Value.Study_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Series_Value_Repayment_Bond_Id_Study_Set_Id);
			this.relationfk_Series_Value_RunTime_Event_Id = new global::System.Data.DataRelation("fk_Series_Value_RunTime_Event_Id", new global::System.Data.DataColumn[] {
						this.tableRunTime_Event.RunTime_Event_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableSeries_Value.RunTime_Event_IdColumn}, false);
			this.Relations.Add(this.relationfk_Series_Value_RunTime_Event_Id);
			this.relationfk_Study_Base_Study_Set_Id = new global::System.Data.DataRelation("fk_Study_Base_Study_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableStudy.Base_Study_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Study_Base_Study_Set_Id);
			this.relationfk_Study_NonFed_Base_Set_Id = new global::System.Data.DataRelation("fk_Study_NonFed_Base_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableStudy.NonFed_Base_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Study_NonFed_Base_Set_Id);
			this.relationfk_Study_NonFed_Projection_Set_Id = new global::System.Data.DataRelation("fk_Study_NonFed_Projection_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableStudy.NonFed_Projection_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Study_NonFed_Projection_Set_Id);
			this.relationfk_Study_Projection_Set_Id = new global::System.Data.DataRelation("fk_Study_Projection_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableStudy.Projection_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Study_Projection_Set_Id);
			this.relationfk_Study_Replacement_Set_Id = new global::System.Data.DataRelation("fk_Study_Replacement_Set_Id", new global::System.Data.DataColumn[] {
						this.tableStudy_Set.Study_Set_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableStudy.Replacement_Set_IdColumn}, false);
			this.Relations.Add(this.relationfk_Study_Replacement_Set_Id);
			this.relationfk_Variable_Rate_Repayment_Bond_Id = new global::System.Data.DataRelation("fk_Variable_Rate_Repayment_Bond_Id", new global::System.Data.DataColumn[] {
						this.tableRepayment_Bond.Repayment_Bond_IdColumn}, new global::System.Data.DataColumn[] {
						this.tableVariable_Rate.Repayment_Bond_IdColumn}, false);
			this.Relations.Add(this.relationfk_Variable_Rate_Repayment_Bond_Id);
		}
		
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeBond_Set() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeCall_Information() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeCash_Flow_Assumption() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeDebt_Class_Definition() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeDebt_Class_Group() {
            return false;
        }
    }
}
#pragma warning restore 1591
