namespace RepaymentsDatabaseAccessLayer.DebtRepayments_DynamicDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class Repayment_BondTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string Issuer_Nm, string Series_Nm, System.DateTime Issue_Dttm, System.Nullable<System.DateTime> Delivery_Dttm, System.Nullable<System.DateTime> First_Call_Dttm, System.Nullable<System.DateTime> First_Interest_Pay_Dttm, System.Nullable<System.DateTime> Refinance_Conversion_Dttm, System.DateTime Maturity_Dttm, System.Nullable<System.DateTime> Final_Maturity_Dttm, string Bond_Type_Nm, System.Nullable<int> Legacy_Bond_Type_Id, string Component_Nm, string DBC_Component_Desc, System.Nullable<int> DBC_Series_Id, string DBC_Series_Desc, string Series_Event_Type_Cd, System.Nullable<System.DateTime> DBC_Series_Event_Dttm, string DBC_Series_Debt_Type_Cd, System.Nullable<decimal> Initial_Principal_Amt, System.Nullable<decimal> Current_Principal_Amt, decimal Interest_Rate, System.Nullable<int> Interest_Payment_Frequency_Qty, System.Nullable<int> Interest_Rate_Reset_Frequency_Qty, System.Nullable<int> Interest_Compounding_Frequency_Qty, string Interest_Calculation_Method_Cd, string Interest_Pay_Option_Cd, System.Nullable<int> Rate_Forward_Id, System.Nullable<int> Rate_Spread_Id, string Required_Forward_Cd, string Call_Prem_Comp_Method_Cd, string DayCount_Calculation_Method_Cd, string Amortization_Redemption_Type_Cd, string Call_Redemption_Type_Cd, System.Nullable<decimal> Minimum_Call_Amt, bool Partial_Call_Allowed_Ind, bool Callability_Ind, bool Rollability_Ind, bool Taxable_Ind, System.Nullable<decimal> Denomination_Amt, System.Nullable<decimal> Maturity_Denomination_Amt, System.Nullable<System.DateTime> First_Interest_Rate_Reset_Dttm, System.Nullable<System.DateTime> Last_Interest_Rate_Reset_Dttm, System.Nullable<System.DateTime> Last_Call_Dttm, bool Payment_Plan_Ind, string Update_User_Id, System.DateTime Update_Dttm, int Original_Repayment_Bond_Id, string Original_Issuer_Nm, string Original_Series_Nm, System.DateTime Original_Issue_Dttm, System.Nullable<System.DateTime> Original_Delivery_Dttm, System.Nullable<System.DateTime> Original_First_Call_Dttm, System.Nullable<System.DateTime> Original_First_Interest_Pay_Dttm, System.Nullable<System.DateTime> Original_Refinance_Conversion_Dttm, System.DateTime Original_Maturity_Dttm, System.Nullable<System.DateTime> Original_Final_Maturity_Dttm, string Original_Bond_Type_Nm, System.Nullable<int> Original_Legacy_Bond_Type_Id, string Original_Component_Nm, string Original_DBC_Component_Desc, System.Nullable<int> Original_DBC_Series_Id, string Original_DBC_Series_Desc, string Original_Series_Event_Type_Cd, System.Nullable<System.DateTime> Original_DBC_Series_Event_Dttm, string Original_DBC_Series_Debt_Type_Cd, System.Nullable<decimal> Original_Initial_Principal_Amt, System.Nullable<decimal> Original_Current_Principal_Amt, decimal Original_Interest_Rate, System.Nullable<int> Original_Interest_Payment_Frequency_Qty, System.Nullable<int> Original_Interest_Rate_Reset_Frequency_Qty, System.Nullable<int> Original_Interest_Compounding_Frequency_Qty, string Original_Interest_Calculation_Method_Cd, string Original_Interest_Pay_Option_Cd, System.Nullable<int> Original_Rate_Forward_Id, System.Nullable<int> Original_Rate_Spread_Id, string Original_Required_Forward_Cd, string Original_Call_Prem_Comp_Method_Cd, string Original_DayCount_Calculation_Method_Cd, string Original_Amortization_Redemption_Type_Cd, string Original_Call_Redemption_Type_Cd, System.Nullable<decimal> Original_Minimum_Call_Amt, bool Original_Partial_Call_Allowed_Ind, bool Original_Callability_Ind, bool Original_Rollability_Ind, bool Original_Taxable_Ind, System.Nullable<decimal> Original_Denomination_Amt, System.Nullable<decimal> Original_Maturity_Denomination_Amt, System.Nullable<System.DateTime> Original_First_Interest_Rate_Reset_Dttm, System.Nullable<System.DateTime> Original_Last_Interest_Rate_Reset_Dttm, System.Nullable<System.DateTime> Original_Last_Call_Dttm, bool Original_Payment_Plan_Ind, string Original_Update_User_Id, System.DateTime Original_Update_Dttm, int Repayment_Bond_Id) {
            if ((Issuer_Nm == null)) {
                throw new global::System.ArgumentNullException("Issuer_Nm");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(Issuer_Nm));
            }
            if ((Series_Nm == null)) {
                throw new global::System.ArgumentNullException("Series_Nm");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(Series_Nm));
            }
            this.Adapter.UpdateCommand.Parameters[2].Value = ((System.DateTime)(Issue_Dttm));
            if ((Delivery_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((System.DateTime)(Delivery_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((First_Call_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((System.DateTime)(First_Call_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((First_Interest_Pay_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((System.DateTime)(First_Interest_Pay_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((Refinance_Conversion_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((System.DateTime)(Refinance_Conversion_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[7].Value = ((System.DateTime)(Maturity_Dttm));
            if ((Final_Maturity_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((System.DateTime)(Final_Maturity_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((Bond_Type_Nm == null)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(Bond_Type_Nm));
            }
            if ((Legacy_Bond_Type_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((int)(Legacy_Bond_Type_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((Component_Nm == null)) {
                throw new global::System.ArgumentNullException("Component_Nm");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(Component_Nm));
            }
            if ((DBC_Component_Desc == null)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((string)(DBC_Component_Desc));
            }
            if ((DBC_Series_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((int)(DBC_Series_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((DBC_Series_Desc == null)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((string)(DBC_Series_Desc));
            }
            if ((Series_Event_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((string)(Series_Event_Type_Cd));
            }
            if ((DBC_Series_Event_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((System.DateTime)(DBC_Series_Event_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((DBC_Series_Debt_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(DBC_Series_Debt_Type_Cd));
            }
            if ((Initial_Principal_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(Initial_Principal_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((Current_Principal_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((decimal)(Current_Principal_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[20].Value = ((decimal)(Interest_Rate));
            if ((Interest_Payment_Frequency_Qty.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((int)(Interest_Payment_Frequency_Qty.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((Interest_Rate_Reset_Frequency_Qty.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((int)(Interest_Rate_Reset_Frequency_Qty.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((Interest_Compounding_Frequency_Qty.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((int)(Interest_Compounding_Frequency_Qty.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((Interest_Calculation_Method_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((string)(Interest_Calculation_Method_Cd));
            }
            if ((Interest_Pay_Option_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(Interest_Pay_Option_Cd));
            }
            if ((Rate_Forward_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((int)(Rate_Forward_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((Rate_Spread_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((int)(Rate_Spread_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((Required_Forward_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(Required_Forward_Cd));
            }
            if ((Call_Prem_Comp_Method_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(Call_Prem_Comp_Method_Cd));
            }
            if ((DayCount_Calculation_Method_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((string)(DayCount_Calculation_Method_Cd));
            }
            if ((Amortization_Redemption_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(Amortization_Redemption_Type_Cd));
            }
            if ((Call_Redemption_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((string)(Call_Redemption_Type_Cd));
            }
            if ((Minimum_Call_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((decimal)(Minimum_Call_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[34].Value = ((bool)(Partial_Call_Allowed_Ind));
            this.Adapter.UpdateCommand.Parameters[35].Value = ((bool)(Callability_Ind));
            this.Adapter.UpdateCommand.Parameters[36].Value = ((bool)(Rollability_Ind));
            this.Adapter.UpdateCommand.Parameters[37].Value = ((bool)(Taxable_Ind));
            if ((Denomination_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((decimal)(Denomination_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((Maturity_Denomination_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((decimal)(Maturity_Denomination_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((First_Interest_Rate_Reset_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((System.DateTime)(First_Interest_Rate_Reset_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((Last_Interest_Rate_Reset_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((System.DateTime)(Last_Interest_Rate_Reset_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((Last_Call_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((System.DateTime)(Last_Call_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[43].Value = ((bool)(Payment_Plan_Ind));
            if ((Update_User_Id == null)) {
                throw new global::System.ArgumentNullException("Update_User_Id");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(Update_User_Id));
            }
            this.Adapter.UpdateCommand.Parameters[45].Value = ((System.DateTime)(Update_Dttm));
            this.Adapter.UpdateCommand.Parameters[46].Value = ((int)(Original_Repayment_Bond_Id));
            if ((Original_Issuer_Nm == null)) {
                throw new global::System.ArgumentNullException("Original_Issuer_Nm");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((string)(Original_Issuer_Nm));
            }
            if ((Original_Series_Nm == null)) {
                throw new global::System.ArgumentNullException("Original_Series_Nm");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((string)(Original_Series_Nm));
            }
            this.Adapter.UpdateCommand.Parameters[49].Value = ((System.DateTime)(Original_Issue_Dttm));
            if ((Original_Delivery_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[51].Value = ((System.DateTime)(Original_Delivery_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((Original_First_Call_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[53].Value = ((System.DateTime)(Original_First_Call_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((Original_First_Interest_Pay_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[55].Value = ((System.DateTime)(Original_First_Interest_Pay_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((Original_Refinance_Conversion_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[57].Value = ((System.DateTime)(Original_Refinance_Conversion_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[58].Value = ((System.DateTime)(Original_Maturity_Dttm));
            if ((Original_Final_Maturity_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[60].Value = ((System.DateTime)(Original_Final_Maturity_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((Original_Bond_Type_Nm == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[62].Value = ((string)(Original_Bond_Type_Nm));
            }
            if ((Original_Legacy_Bond_Type_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[64].Value = ((int)(Original_Legacy_Bond_Type_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((Original_Component_Nm == null)) {
                throw new global::System.ArgumentNullException("Original_Component_Nm");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(Original_Component_Nm));
            }
            if ((Original_DBC_Component_Desc == null)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[67].Value = ((string)(Original_DBC_Component_Desc));
            }
            if ((Original_DBC_Series_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[69].Value = ((int)(Original_DBC_Series_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((Original_DBC_Series_Desc == null)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[71].Value = ((string)(Original_DBC_Series_Desc));
            }
            if ((Original_Series_Event_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[73].Value = ((string)(Original_Series_Event_Type_Cd));
            }
            if ((Original_DBC_Series_Event_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[75].Value = ((System.DateTime)(Original_DBC_Series_Event_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((Original_DBC_Series_Debt_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[77].Value = ((string)(Original_DBC_Series_Debt_Type_Cd));
            }
            if ((Original_Initial_Principal_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[79].Value = ((decimal)(Original_Initial_Principal_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((Original_Current_Principal_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[81].Value = ((decimal)(Original_Current_Principal_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[82].Value = ((decimal)(Original_Interest_Rate));
            if ((Original_Interest_Payment_Frequency_Qty.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[84].Value = ((int)(Original_Interest_Payment_Frequency_Qty.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((Original_Interest_Rate_Reset_Frequency_Qty.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[86].Value = ((int)(Original_Interest_Rate_Reset_Frequency_Qty.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((Original_Interest_Compounding_Frequency_Qty.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[88].Value = ((int)(Original_Interest_Compounding_Frequency_Qty.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((Original_Interest_Calculation_Method_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[90].Value = ((string)(Original_Interest_Calculation_Method_Cd));
            }
            if ((Original_Interest_Pay_Option_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[92].Value = ((string)(Original_Interest_Pay_Option_Cd));
            }
            if ((Original_Rate_Forward_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[94].Value = ((int)(Original_Rate_Forward_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((Original_Rate_Spread_Id.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[96].Value = ((int)(Original_Rate_Spread_Id.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((Original_Required_Forward_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[98].Value = ((string)(Original_Required_Forward_Cd));
            }
            if ((Original_Call_Prem_Comp_Method_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[100].Value = ((string)(Original_Call_Prem_Comp_Method_Cd));
            }
            if ((Original_DayCount_Calculation_Method_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[102].Value = ((string)(Original_DayCount_Calculation_Method_Cd));
            }
            if ((Original_Amortization_Redemption_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[104].Value = ((string)(Original_Amortization_Redemption_Type_Cd));
            }
            if ((Original_Call_Redemption_Type_Cd == null)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[106].Value = ((string)(Original_Call_Redemption_Type_Cd));
            }
            if ((Original_Minimum_Call_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[108].Value = ((decimal)(Original_Minimum_Call_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[109].Value = ((bool)(Original_Partial_Call_Allowed_Ind));
            this.Adapter.UpdateCommand.Parameters[110].Value = ((bool)(Original_Callability_Ind));
            this.Adapter.UpdateCommand.Parameters[111].Value = ((bool)(Original_Rollability_Ind));
            this.Adapter.UpdateCommand.Parameters[112].Value = ((bool)(Original_Taxable_Ind));
            if ((Original_Denomination_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[114].Value = ((decimal)(Original_Denomination_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((Original_Maturity_Denomination_Amt.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[116].Value = ((decimal)(Original_Maturity_Denomination_Amt.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((Original_First_Interest_Rate_Reset_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[118].Value = ((System.DateTime)(Original_First_Interest_Rate_Reset_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((Original_Last_Interest_Rate_Reset_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[120].Value = ((System.DateTime)(Original_Last_Interest_Rate_Reset_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((Original_Last_Call_Dttm.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[122].Value = ((System.DateTime)(Original_Last_Call_Dttm.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[123].Value = ((bool)(Original_Payment_Plan_Ind));
            if ((Original_Update_User_Id == null)) {
                throw new global::System.ArgumentNullException("Original_Update_User_Id");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[124].Value = ((string)(Original_Update_User_Id));
            }
            this.Adapter.UpdateCommand.Parameters[125].Value = ((System.DateTime)(Original_Update_Dttm));
            this.Adapter.UpdateCommand.Parameters[126].Value = ((int)(Repayment_Bond_Id));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
