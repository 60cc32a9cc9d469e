namespace RepaymentsDatabaseAccessLayer {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DebtRepayments_DynamicDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Repayment_BondDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event Repayment_BondRowChangeEventHandler Repayment_BondRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddRepayment_BondRow(Repayment_BondRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public Repayment_BondRow AddRepayment_BondRow(string Issuer_Nm, string Series_Nm, System.DateTime Issue_Dttm, System.DateTime Delivery_Dttm, System.DateTime First_Call_Dttm, System.DateTime First_Interest_Pay_Dttm, System.DateTime Refinance_Conversion_Dttm, System.DateTime Maturity_Dttm, System.DateTime Final_Maturity_Dttm, string Bond_Type_Nm, int Legacy_Bond_Type_Id, string Component_Nm, string DBC_Component_Desc, int DBC_Series_Id, string DBC_Series_Desc, string Series_Event_Type_Cd, System.DateTime DBC_Series_Event_Dttm, string DBC_Series_Debt_Type_Cd, decimal Initial_Principal_Amt, decimal Current_Principal_Amt, decimal Interest_Rate, int Interest_Payment_Frequency_Qty, int Interest_Rate_Reset_Frequency_Qty, int Interest_Compounding_Frequency_Qty, string Interest_Calculation_Method_Cd, string Interest_Pay_Option_Cd, Rate_ForwardRow parentRate_ForwardRowByfk_Repayment_Bond_Rate_Forward_Id, Rate_ForwardRow parentRate_ForwardRowByfk_Repayment_Bond_Rate_Spread_Id, string Required_Forward_Cd, string Call_Prem_Comp_Method_Cd, string DayCount_Calculation_Method_Cd, string Amortization_Redemption_Type_Cd, string Call_Redemption_Type_Cd, decimal Minimum_Call_Amt, bool Partial_Call_Allowed_Ind, bool Callability_Ind, bool Rollability_Ind, bool Taxable_Ind, decimal Denomination_Amt, decimal Maturity_Denomination_Amt, System.DateTime First_Interest_Rate_Reset_Dttm, System.DateTime Last_Interest_Rate_Reset_Dttm, System.DateTime Last_Call_Dttm, bool Payment_Plan_Ind, string Update_User_Id, System.DateTime Update_Dttm) {
                Repayment_BondRow rowRepayment_BondRow = ((Repayment_BondRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        Issuer_Nm,
                        Series_Nm,
                        Issue_Dttm,
                        Delivery_Dttm,
                        First_Call_Dttm,
                        First_Interest_Pay_Dttm,
                        Refinance_Conversion_Dttm,
                        Maturity_Dttm,
                        Final_Maturity_Dttm,
                        Bond_Type_Nm,
                        Legacy_Bond_Type_Id,
                        Component_Nm,
                        DBC_Component_Desc,
                        DBC_Series_Id,
                        DBC_Series_Desc,
                        Series_Event_Type_Cd,
                        DBC_Series_Event_Dttm,
                        DBC_Series_Debt_Type_Cd,
                        Initial_Principal_Amt,
                        Current_Principal_Amt,
                        Interest_Rate,
                        Interest_Payment_Frequency_Qty,
                        Interest_Rate_Reset_Frequency_Qty,
                        Interest_Compounding_Frequency_Qty,
                        Interest_Calculation_Method_Cd,
                        Interest_Pay_Option_Cd,
                        null,
                        null,
                        Required_Forward_Cd,
                        Call_Prem_Comp_Method_Cd,
                        DayCount_Calculation_Method_Cd,
                        Amortization_Redemption_Type_Cd,
                        Call_Redemption_Type_Cd,
                        Minimum_Call_Amt,
                        Partial_Call_Allowed_Ind,
                        Callability_Ind,
                        Rollability_Ind,
                        Taxable_Ind,
                        Denomination_Amt,
                        Maturity_Denomination_Amt,
                        First_Interest_Rate_Reset_Dttm,
                        Last_Interest_Rate_Reset_Dttm,
                        Last_Call_Dttm,
                        Payment_Plan_Ind,
                        Update_User_Id,
                        Update_Dttm};
                if ((parentRate_ForwardRowByfk_Repayment_Bond_Rate_Forward_Id != null)) {
                    columnValuesArray[27] = parentRate_ForwardRowByfk_Repayment_Bond_Rate_Forward_Id[0];
                }
                if ((parentRate_ForwardRowByfk_Repayment_Bond_Rate_Spread_Id != null)) {
                    columnValuesArray[28] = parentRate_ForwardRowByfk_Repayment_Bond_Rate_Spread_Id[0];
                }
                rowRepayment_BondRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRepayment_BondRow);
                return rowRepayment_BondRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public Repayment_BondRow FindByRepayment_Bond_Id(int Repayment_Bond_Id) {
                return ((Repayment_BondRow)(this.Rows.Find(new object[] {
                            Repayment_Bond_Id})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                Repayment_BondDataTable cln = ((Repayment_BondDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Repayment_BondDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnRepayment_Bond_Id = base.Columns["Repayment_Bond_Id"];
                this.columnIssuer_Nm = base.Columns["Issuer_Nm"];
                this.columnSeries_Nm = base.Columns["Series_Nm"];
                this.columnIssue_Dttm = base.Columns["Issue_Dttm"];
                this.columnDelivery_Dttm = base.Columns["Delivery_Dttm"];
                this.columnFirst_Call_Dttm = base.Columns["First_Call_Dttm"];
                this.columnFirst_Interest_Pay_Dttm = base.Columns["First_Interest_Pay_Dttm"];
                this.columnRefinance_Conversion_Dttm = base.Columns["Refinance_Conversion_Dttm"];
                this.columnMaturity_Dttm = base.Columns["Maturity_Dttm"];
                this.columnFinal_Maturity_Dttm = base.Columns["Final_Maturity_Dttm"];
                this.columnBond_Type_Nm = base.Columns["Bond_Type_Nm"];
                this.columnLegacy_Bond_Type_Id = base.Columns["Legacy_Bond_Type_Id"];
                this.columnComponent_Nm = base.Columns["Component_Nm"];
                this.columnDBC_Component_Desc = base.Columns["DBC_Component_Desc"];
                this.columnDBC_Series_Id = base.Columns["DBC_Series_Id"];
                this.columnDBC_Series_Desc = base.Columns["DBC_Series_Desc"];
                this.columnSeries_Event_Type_Cd = base.Columns["Series_Event_Type_Cd"];
                this.columnDBC_Series_Event_Dttm = base.Columns["DBC_Series_Event_Dttm"];
                this.columnDBC_Series_Debt_Type_Cd = base.Columns["DBC_Series_Debt_Type_Cd"];
                this.columnInitial_Principal_Amt = base.Columns["Initial_Principal_Amt"];
                this.columnCurrent_Principal_Amt = base.Columns["Current_Principal_Amt"];
                this.columnInterest_Rate = base.Columns["Interest_Rate"];
                this.columnInterest_Payment_Frequency_Qty = base.Columns["Interest_Payment_Frequency_Qty"];
                this.columnInterest_Rate_Reset_Frequency_Qty = base.Columns["Interest_Rate_Reset_Frequency_Qty"];
                this.columnInterest_Compounding_Frequency_Qty = base.Columns["Interest_Compounding_Frequency_Qty"];
                this.columnInterest_Calculation_Method_Cd = base.Columns["Interest_Calculation_Method_Cd"];
                this.columnInterest_Pay_Option_Cd = base.Columns["Interest_Pay_Option_Cd"];
                this.columnRate_Forward_Id = base.Columns["Rate_Forward_Id"];
                this.columnRate_Spread_Id = base.Columns["Rate_Spread_Id"];
                this.columnRequired_Forward_Cd = base.Columns["Required_Forward_Cd"];
                this.columnCall_Prem_Comp_Method_Cd = base.Columns["Call_Prem_Comp_Method_Cd"];
                this.columnDayCount_Calculation_Method_Cd = base.Columns["DayCount_Calculation_Method_Cd"];
                this.columnAmortization_Redemption_Type_Cd = base.Columns["Amortization_Redemption_Type_Cd"];
                this.columnCall_Redemption_Type_Cd = base.Columns["Call_Redemption_Type_Cd"];
                this.columnMinimum_Call_Amt = base.Columns["Minimum_Call_Amt"];
                this.columnPartial_Call_Allowed_Ind = base.Columns["Partial_Call_Allowed_Ind"];
                this.columnCallability_Ind = base.Columns["Callability_Ind"];
                this.columnRollability_Ind = base.Columns["Rollability_Ind"];
                this.columnTaxable_Ind = base.Columns["Taxable_Ind"];
                this.columnDenomination_Amt = base.Columns["Denomination_Amt"];
                this.columnMaturity_Denomination_Amt = base.Columns["Maturity_Denomination_Amt"];
                this.columnFirst_Interest_Rate_Reset_Dttm = base.Columns["First_Interest_Rate_Reset_Dttm"];
                this.columnLast_Interest_Rate_Reset_Dttm = base.Columns["Last_Interest_Rate_Reset_Dttm"];
                this.columnLast_Call_Dttm = base.Columns["Last_Call_Dttm"];
                this.columnPayment_Plan_Ind = base.Columns["Payment_Plan_Ind"];
                this.columnUpdate_User_Id = base.Columns["Update_User_Id"];
                this.columnUpdate_Dttm = base.Columns["Update_Dttm"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnRepayment_Bond_Id = new global::System.Data.DataColumn("Repayment_Bond_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRepayment_Bond_Id);
                this.columnIssuer_Nm = new global::System.Data.DataColumn("Issuer_Nm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIssuer_Nm);
                this.columnSeries_Nm = new global::System.Data.DataColumn("Series_Nm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeries_Nm);
                this.columnIssue_Dttm = new global::System.Data.DataColumn("Issue_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIssue_Dttm);
                this.columnDelivery_Dttm = new global::System.Data.DataColumn("Delivery_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDelivery_Dttm);
                this.columnFirst_Call_Dttm = new global::System.Data.DataColumn("First_Call_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirst_Call_Dttm);
                this.columnFirst_Interest_Pay_Dttm = new global::System.Data.DataColumn("First_Interest_Pay_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirst_Interest_Pay_Dttm);
                this.columnRefinance_Conversion_Dttm = new global::System.Data.DataColumn("Refinance_Conversion_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRefinance_Conversion_Dttm);
                this.columnMaturity_Dttm = new global::System.Data.DataColumn("Maturity_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaturity_Dttm);
                this.columnFinal_Maturity_Dttm = new global::System.Data.DataColumn("Final_Maturity_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinal_Maturity_Dttm);
                this.columnBond_Type_Nm = new global::System.Data.DataColumn("Bond_Type_Nm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBond_Type_Nm);
                this.columnLegacy_Bond_Type_Id = new global::System.Data.DataColumn("Legacy_Bond_Type_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLegacy_Bond_Type_Id);
                this.columnComponent_Nm = new global::System.Data.DataColumn("Component_Nm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComponent_Nm);
                this.columnDBC_Component_Desc = new global::System.Data.DataColumn("DBC_Component_Desc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBC_Component_Desc);
                this.columnDBC_Series_Id = new global::System.Data.DataColumn("DBC_Series_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBC_Series_Id);
                this.columnDBC_Series_Desc = new global::System.Data.DataColumn("DBC_Series_Desc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBC_Series_Desc);
                this.columnSeries_Event_Type_Cd = new global::System.Data.DataColumn("Series_Event_Type_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeries_Event_Type_Cd);
                this.columnDBC_Series_Event_Dttm = new global::System.Data.DataColumn("DBC_Series_Event_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBC_Series_Event_Dttm);
                this.columnDBC_Series_Debt_Type_Cd = new global::System.Data.DataColumn("DBC_Series_Debt_Type_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBC_Series_Debt_Type_Cd);
                this.columnInitial_Principal_Amt = new global::System.Data.DataColumn("Initial_Principal_Amt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInitial_Principal_Amt);
                this.columnCurrent_Principal_Amt = new global::System.Data.DataColumn("Current_Principal_Amt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrent_Principal_Amt);
                this.columnInterest_Rate = new global::System.Data.DataColumn("Interest_Rate", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterest_Rate);
                this.columnInterest_Payment_Frequency_Qty = new global::System.Data.DataColumn("Interest_Payment_Frequency_Qty", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterest_Payment_Frequency_Qty);
                this.columnInterest_Rate_Reset_Frequency_Qty = new global::System.Data.DataColumn("Interest_Rate_Reset_Frequency_Qty", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterest_Rate_Reset_Frequency_Qty);
                this.columnInterest_Compounding_Frequency_Qty = new global::System.Data.DataColumn("Interest_Compounding_Frequency_Qty", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterest_Compounding_Frequency_Qty);
                this.columnInterest_Calculation_Method_Cd = new global::System.Data.DataColumn("Interest_Calculation_Method_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterest_Calculation_Method_Cd);
                this.columnInterest_Pay_Option_Cd = new global::System.Data.DataColumn("Interest_Pay_Option_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterest_Pay_Option_Cd);
                this.columnRate_Forward_Id = new global::System.Data.DataColumn("Rate_Forward_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRate_Forward_Id);
                this.columnRate_Spread_Id = new global::System.Data.DataColumn("Rate_Spread_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRate_Spread_Id);
                this.columnRequired_Forward_Cd = new global::System.Data.DataColumn("Required_Forward_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequired_Forward_Cd);
                this.columnCall_Prem_Comp_Method_Cd = new global::System.Data.DataColumn("Call_Prem_Comp_Method_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCall_Prem_Comp_Method_Cd);
                this.columnDayCount_Calculation_Method_Cd = new global::System.Data.DataColumn("DayCount_Calculation_Method_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDayCount_Calculation_Method_Cd);
                this.columnAmortization_Redemption_Type_Cd = new global::System.Data.DataColumn("Amortization_Redemption_Type_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmortization_Redemption_Type_Cd);
                this.columnCall_Redemption_Type_Cd = new global::System.Data.DataColumn("Call_Redemption_Type_Cd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCall_Redemption_Type_Cd);
                this.columnMinimum_Call_Amt = new global::System.Data.DataColumn("Minimum_Call_Amt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimum_Call_Amt);
                this.columnPartial_Call_Allowed_Ind = new global::System.Data.DataColumn("Partial_Call_Allowed_Ind", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartial_Call_Allowed_Ind);
                this.columnCallability_Ind = new global::System.Data.DataColumn("Callability_Ind", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallability_Ind);
                this.columnRollability_Ind = new global::System.Data.DataColumn("Rollability_Ind", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRollability_Ind);
                this.columnTaxable_Ind = new global::System.Data.DataColumn("Taxable_Ind", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxable_Ind);
                this.columnDenomination_Amt = new global::System.Data.DataColumn("Denomination_Amt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDenomination_Amt);
                this.columnMaturity_Denomination_Amt = new global::System.Data.DataColumn("Maturity_Denomination_Amt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaturity_Denomination_Amt);
                this.columnFirst_Interest_Rate_Reset_Dttm = new global::System.Data.DataColumn("First_Interest_Rate_Reset_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirst_Interest_Rate_Reset_Dttm);
                this.columnLast_Interest_Rate_Reset_Dttm = new global::System.Data.DataColumn("Last_Interest_Rate_Reset_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast_Interest_Rate_Reset_Dttm);
                this.columnLast_Call_Dttm = new global::System.Data.DataColumn("Last_Call_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast_Call_Dttm);
                this.columnPayment_Plan_Ind = new global::System.Data.DataColumn("Payment_Plan_Ind", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayment_Plan_Ind);
                this.columnUpdate_User_Id = new global::System.Data.DataColumn("Update_User_Id", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdate_User_Id);
                this.columnUpdate_Dttm = new global::System.Data.DataColumn("Update_Dttm", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdate_Dttm);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnRepayment_Bond_Id}, true));
                this.columnRepayment_Bond_Id.AutoIncrement = true;
                this.columnRepayment_Bond_Id.AutoIncrementSeed = -1;
                this.columnRepayment_Bond_Id.AutoIncrementStep = -1;
                this.columnRepayment_Bond_Id.AllowDBNull = false;
                this.columnRepayment_Bond_Id.ReadOnly = true;
                this.columnRepayment_Bond_Id.Unique = true;
                this.columnIssuer_Nm.AllowDBNull = false;
                this.columnIssuer_Nm.MaxLength = 8;
                this.columnSeries_Nm.AllowDBNull = false;
                this.columnSeries_Nm.MaxLength = 8;
                this.columnIssue_Dttm.AllowDBNull = false;
                this.columnMaturity_Dttm.AllowDBNull = false;
                this.columnBond_Type_Nm.MaxLength = 30;
                this.columnComponent_Nm.AllowDBNull = false;
                this.columnComponent_Nm.MaxLength = 8;
                this.columnDBC_Component_Desc.MaxLength = 50;
                this.columnDBC_Series_Desc.MaxLength = 50;
                this.columnSeries_Event_Type_Cd.MaxLength = 1;
                this.columnDBC_Series_Debt_Type_Cd.MaxLength = 30;
                this.columnInterest_Rate.AllowDBNull = false;
                this.columnInterest_Calculation_Method_Cd.MaxLength = 10;
                this.columnInterest_Pay_Option_Cd.MaxLength = 20;
                this.columnRequired_Forward_Cd.MaxLength = 10;
                this.columnCall_Prem_Comp_Method_Cd.MaxLength = 10;
                this.columnDayCount_Calculation_Method_Cd.MaxLength = 10;
                this.columnAmortization_Redemption_Type_Cd.MaxLength = 10;
                this.columnCall_Redemption_Type_Cd.MaxLength = 10;
                this.columnPartial_Call_Allowed_Ind.AllowDBNull = false;
                this.columnCallability_Ind.AllowDBNull = false;
                this.columnRollability_Ind.AllowDBNull = false;
                this.columnTaxable_Ind.AllowDBNull = false;
                this.columnPayment_Plan_Ind.AllowDBNull = false;
                this.columnUpdate_User_Id.AllowDBNull = false;
                this.columnUpdate_User_Id.MaxLength = 30;
                this.columnUpdate_Dttm.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public Repayment_BondRow NewRepayment_BondRow() {
                return ((Repayment_BondRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Repayment_BondRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(Repayment_BondRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Repayment_BondRowChanged != null)) {
                    this.Repayment_BondRowChanged(this, new Repayment_BondRowChangeEvent(((Repayment_BondRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Repayment_BondRowChanging != null)) {
                    this.Repayment_BondRowChanging(this, new Repayment_BondRowChangeEvent(((Repayment_BondRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Repayment_BondRowDeleted != null)) {
                    this.Repayment_BondRowDeleted(this, new Repayment_BondRowChangeEvent(((Repayment_BondRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Repayment_BondRowDeleting != null)) {
                    this.Repayment_BondRowDeleting(this, new Repayment_BondRowChangeEvent(((Repayment_BondRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveRepayment_BondRow(Repayment_BondRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
