namespace RepaymentsDatabaseAccessLayer.DebtRepayments_DynamicDataSetTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class Repayment_BondTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string Issuer_Nm, string Series_Nm, System.DateTime Issue_Dttm, System.Nullable<System.DateTime> Delivery_Dttm, System.Nullable<System.DateTime> First_Call_Dttm, System.Nullable<System.DateTime> First_Interest_Pay_Dttm, System.Nullable<System.DateTime> Refinance_Conversion_Dttm, System.DateTime Maturity_Dttm, System.Nullable<System.DateTime> Final_Maturity_Dttm, string Bond_Type_Nm, System.Nullable<int> Legacy_Bond_Type_Id, string Component_Nm, string DBC_Component_Desc, System.Nullable<int> DBC_Series_Id, string DBC_Series_Desc, string Series_Event_Type_Cd, System.Nullable<System.DateTime> DBC_Series_Event_Dttm, string DBC_Series_Debt_Type_Cd, System.Nullable<decimal> Initial_Principal_Amt, System.Nullable<decimal> Current_Principal_Amt, decimal Interest_Rate, System.Nullable<int> Interest_Payment_Frequency_Qty, System.Nullable<int> Interest_Rate_Reset_Frequency_Qty, System.Nullable<int> Interest_Compounding_Frequency_Qty, string Interest_Calculation_Method_Cd, string Interest_Pay_Option_Cd, System.Nullable<int> Rate_Forward_Id, System.Nullable<int> Rate_Spread_Id, string Required_Forward_Cd, string Call_Prem_Comp_Method_Cd, string DayCount_Calculation_Method_Cd, string Amortization_Redemption_Type_Cd, string Call_Redemption_Type_Cd, System.Nullable<decimal> Minimum_Call_Amt, bool Partial_Call_Allowed_Ind, bool Callability_Ind, bool Rollability_Ind, bool Taxable_Ind, System.Nullable<decimal> Denomination_Amt, System.Nullable<decimal> Maturity_Denomination_Amt, System.Nullable<System.DateTime> First_Interest_Rate_Reset_Dttm, System.Nullable<System.DateTime> Last_Interest_Rate_Reset_Dttm, System.Nullable<System.DateTime> Last_Call_Dttm, bool Payment_Plan_Ind, string Update_User_Id, System.DateTime Update_Dttm) {
            if ((Issuer_Nm == null)) {
                throw new global::System.ArgumentNullException("Issuer_Nm");
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(Issuer_Nm));
            }
            if ((Series_Nm == null)) {
                throw new global::System.ArgumentNullException("Series_Nm");
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(Series_Nm));
            }
            this.Adapter.InsertCommand.Parameters[2].Value = ((System.DateTime)(Issue_Dttm));
            if ((Delivery_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((System.DateTime)(Delivery_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((First_Call_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(First_Call_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((First_Interest_Pay_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((System.DateTime)(First_Interest_Pay_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((Refinance_Conversion_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((System.DateTime)(Refinance_Conversion_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[7].Value = ((System.DateTime)(Maturity_Dttm));
            if ((Final_Maturity_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((System.DateTime)(Final_Maturity_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((Bond_Type_Nm == null)) {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = ((string)(Bond_Type_Nm));
            }
            if ((Legacy_Bond_Type_Id.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((int)(Legacy_Bond_Type_Id.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((Component_Nm == null)) {
                throw new global::System.ArgumentNullException("Component_Nm");
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((string)(Component_Nm));
            }
            if ((DBC_Component_Desc == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(DBC_Component_Desc));
            }
            if ((DBC_Series_Id.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((int)(DBC_Series_Id.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((DBC_Series_Desc == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(DBC_Series_Desc));
            }
            if ((Series_Event_Type_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((string)(Series_Event_Type_Cd));
            }
            if ((DBC_Series_Event_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((System.DateTime)(DBC_Series_Event_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((DBC_Series_Debt_Type_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(DBC_Series_Debt_Type_Cd));
            }
            if ((Initial_Principal_Amt.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(Initial_Principal_Amt.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((Current_Principal_Amt.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(Current_Principal_Amt.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[20].Value = ((decimal)(Interest_Rate));
            if ((Interest_Payment_Frequency_Qty.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((int)(Interest_Payment_Frequency_Qty.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((Interest_Rate_Reset_Frequency_Qty.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((int)(Interest_Rate_Reset_Frequency_Qty.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((Interest_Compounding_Frequency_Qty.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((int)(Interest_Compounding_Frequency_Qty.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((Interest_Calculation_Method_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((string)(Interest_Calculation_Method_Cd));
            }
            if ((Interest_Pay_Option_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(Interest_Pay_Option_Cd));
            }
            if ((Rate_Forward_Id.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((int)(Rate_Forward_Id.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((Rate_Spread_Id.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((int)(Rate_Spread_Id.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((Required_Forward_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(Required_Forward_Cd));
            }
            if ((Call_Prem_Comp_Method_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(Call_Prem_Comp_Method_Cd));
            }
            if ((DayCount_Calculation_Method_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = ((string)(DayCount_Calculation_Method_Cd));
            }
            if ((Amortization_Redemption_Type_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(Amortization_Redemption_Type_Cd));
            }
            if ((Call_Redemption_Type_Cd == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((string)(Call_Redemption_Type_Cd));
            }
            if ((Minimum_Call_Amt.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((decimal)(Minimum_Call_Amt.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[34].Value = ((bool)(Partial_Call_Allowed_Ind));
            this.Adapter.InsertCommand.Parameters[35].Value = ((bool)(Callability_Ind));
            this.Adapter.InsertCommand.Parameters[36].Value = ((bool)(Rollability_Ind));
            this.Adapter.InsertCommand.Parameters[37].Value = ((bool)(Taxable_Ind));
            if ((Denomination_Amt.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((decimal)(Denomination_Amt.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((Maturity_Denomination_Amt.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((decimal)(Maturity_Denomination_Amt.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((First_Interest_Rate_Reset_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((System.DateTime)(First_Interest_Rate_Reset_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((Last_Interest_Rate_Reset_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((System.DateTime)(Last_Interest_Rate_Reset_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((Last_Call_Dttm.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((System.DateTime)(Last_Call_Dttm.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[43].Value = ((bool)(Payment_Plan_Ind));
            if ((Update_User_Id == null)) {
                throw new global::System.ArgumentNullException("Update_User_Id");
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((string)(Update_User_Id));
            }
            this.Adapter.InsertCommand.Parameters[45].Value = ((System.DateTime)(Update_Dttm));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
