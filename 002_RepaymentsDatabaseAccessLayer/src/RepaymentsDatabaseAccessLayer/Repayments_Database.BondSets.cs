/*
 * Writes bond sets, bonds, the links between them and expenses through stored procedures, and
 * reads replacement bonds back grouped by year, as part of the Repayments_Database class built on
 * DB_DS. Each method follows the same pattern: Open and CreateTransaction, build a command with
 * CreateCommand and AddCommandParameter, execute, DisposeCommand, then CommitTransaction. On any
 * exception it calls RollbackTransaction and rethrows, and Close always runs in finally. The save
 * methods nest: SaveBonds with a set name creates the study set, then the list overload calls
 * SaveBond and SaveBondSetInfo for each bond, and each of those runs its own open, transaction,
 * commit and close sequence inside the caller's. The readers build each bond with
 * ProcessBondReader, number it per type within its year and put it in a bucket for that year.
 */
using System;
using System.Data.SqlTypes;
using PluginArchitecture;
using System.Data;
using System.Data.SqlClient;
//Need this for siblings (Dictionaries)
using System.Collections.Generic;


namespace RepaymentsDatabaseAccessLayer
{
    public partial class Repayments_Database : DB_DS
    {

        /// <summary>
        /// Creates a study set and saves the bonds into it, returning the new set's ID. It returns
        /// 0 without saving anything when Open or CreateTransaction reports false. Any failure,
        /// including a non-positive set ID from CreateStudySet, rolls back and rethrows. An empty
        /// Bonds list still creates the set.
        /// </summary>
        public int SaveBonds(List<IDebtObject> Bonds, string SetName, string SetDesc, string SetTypeCode)
        {
			// bsi holds the new study set ID and is the return value.
			int bsi = 0;
			try

			{
                if (Open() && CreateTransaction())
                {
                    // PREP THE BOND SET
                    bsi= CreateStudySet(SetName, SetDesc, SetTypeCode);
				    // A set ID of 0 or less means the set row was not created, so nothing is
				    // linked to it and the whole save is abandoned through the catch block.
				    if (bsi > 0)
				    {
					    // CREATE BONDS
                        SaveBonds(Bonds, bsi);
				    }
				    else
				    {
					    throw new Exception("Could not save StudySet!");
				    }
                    // The commit runs only after the set and every bond link succeeded; an
                    // exception from the inner SaveBonds skips it and lands in the rollback.
                    CommitTransaction();
                }

			}
			catch(Exception ex)
			{
                // Rolls back whatever the set and bond inserts did under this transaction, then
                // rethrows the same exception object to the caller.
                RollbackTransaction();
				throw ex;
			}
			finally
			{
				// Close runs on success, on failure and on the early false branch alike.
				Close();
			}
			
			return bsi;
        }

        /// <summary>
        /// Works like the overload above but passes YearNbr down, so each bond link records that
        /// year. It returns true only after the commit, and false when the connection or
        /// transaction could not be started.
        /// </summary>
        public bool SaveBonds(List<IDebtObject> Bonds, string SetName, string SetDesc, string SetTypeCode, int YearNbr)
        {
            bool rVal = false;
            int bsi = 0;
            try
            {
                if (Open() && CreateTransaction())
                {
                    // PREP THE BOND SET
                    bsi = CreateStudySet(SetName, SetDesc, SetTypeCode);
                    if (bsi > 0)
                    {
                        // CREATE BONDS
                        SaveBonds(Bonds, bsi, YearNbr);
                    }
                    else
                    {
                        throw new Exception("Could not save StudySet!");
                    }
                    CommitTransaction();

                    rVal = true;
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

            return rVal;
        }

		/// <summary>
		/// Saves each bond, fills in its set and bond IDs and links it to the set, all within one
		/// transaction. An empty list commits nothing and returns true. Bonds are processed in list
		/// order, and the first failure stops the loop, rolls back and rethrows.
		/// </summary>
		public bool SaveBonds(List<IDebtObject> Bonds, int StudySetID)
		{
			bool rVal = false;
            int bid = 0;
			try
			{
                // The nested calls to SaveBond and SaveBondSetInfo each open, start a transaction,
                // commit and close on their own inside this transaction.
                if (Open() && CreateTransaction())
                {
                    foreach (IDebtObject dObj in Bonds)
                    {
                        // CREATE THE BOND
                        bid = SaveBond(dObj);
                        // SetID and BondID are written back only when the object has none, so
                        // values already on the object are kept. The write happens before the bid
                        // check, so objects handled before a failure keep these IDs after the
                        // rollback.
                        if (dObj[DebtPropertyName.SetID] == null)
                            dObj[DebtPropertyName.SetID] = StudySetID;
					    if (dObj[DebtPropertyName.BondID] == null)
						    dObj[DebtPropertyName.BondID] = bid;
                        // AND LINK IT
                        if (bid > 0)
                        {
                            // Links with a null year; the YearNbr overload below stores a year
                            // instead.
                            SaveBondSetInfo(StudySetID, bid);
                        }
                        else
                        {
                            // SaveBond returns 0 when it could not start its connection,
                            // transaction or command, and that ends the whole batch here.
                            throw new Exception("Could not save Bond!");
                        }

                    }
                    CommitTransaction();
                    rVal = true;
                }
            }
			catch(Exception ex)
			{
                RollbackTransaction();
				throw ex;
			}
			finally
			{
				Close();
			}
			
			return rVal;
			
		}

        /// <summary>
        /// Identical to the two-argument list overload, except that every link in the list carries
        /// the same YearNbr through the three-argument SaveBondSetInfo.
        /// </summary>
        public bool SaveBonds(List<IDebtObject> Bonds, int StudySetID, int YearNbr)
        {
            bool rVal = false;
            int bid = 0;
            try
            {
                if (Open() && CreateTransaction())
                {
                    foreach (IDebtObject dObj in Bonds)
                    {
                        // CREATE THE BOND
                        bid = SaveBond(dObj);
                        if (dObj[DebtPropertyName.SetID] == null)
                            dObj[DebtPropertyName.SetID] = StudySetID;
                        if (dObj[DebtPropertyName.BondID] == null)
                            dObj[DebtPropertyName.BondID] = bid;
                        // AND LINK IT
                        if (bid > 0)
                        {
                            SaveBondSetInfo(StudySetID, bid, YearNbr);
                        }
                        else
                        {
                            throw new Exception("Could not save Bond!");
                        }

                    }
                    CommitTransaction();
                    rVal = true;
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

            return rVal;

        }

        /// <summary>
        /// Inserts every expense under StudySetID in one transaction, with SaveExpense doing the
        /// insert for each row. An empty list commits and returns true, and the first failing
        /// expense rolls back the whole batch.
        /// </summary>
        public bool SaveExpenses(List<IExpenseObject> Expenses, int StudySetID)
		{
			bool rVal = false;
			try
			{
                if (Open() && CreateTransaction())
                {
                    // Expenses are inserted in list order; an exception from SaveExpense stops the
                    // loop before the commit.
                    foreach (IExpenseObject expObj in Expenses)
                    {
                        // CREATE THE EXPENSE
                        SaveExpense(expObj, StudySetID);
                  
                    }
                    CommitTransaction();
                    rVal = true;
                }
            }
			catch(Exception ex)
			{
                RollbackTransaction();
				throw ex;
			}
			finally
			{
				Close();
			}
			
			return rVal;
			
		}

        /// <summary>
        /// Inserts one bond through dbo.up_Repayment_Bond_Ins and returns the new ID from the
        /// IdentityValue output parameter. It returns 0 when the connection, transaction or command
        /// cannot be created. The names, issue and maturity dates and interest rate are cast
        /// directly, so they must be present. Optional properties become DBNull or fall back to
        /// another value.
        /// </summary>
        public int SaveBond(IDebtObject bond)
        {
            int rVal = 0;

            try
            {
                if (Open() && CreateTransaction())
                {
                    if (CreateCommand("dbo.up_Repayment_Bond_Ins", CommandType.StoredProcedure))
                    {
                        AddCommandParameter("Issuer_Nm", (string)bond[DebtPropertyName.IssuerName]);
                        AddCommandParameter("Series_Nm", (string)bond[DebtPropertyName.SeriesName]);
                        AddCommandParameter("Component_Nm", (string)bond[DebtPropertyName.ComponentName]);

                        // Unboxing a missing date or rate throws here, which lands in the
                        // rollback; a missing name only sends null.
                        AddCommandParameter("Issue_Dttm", (DateTime)bond[DebtPropertyName.IssueDate]);
                        AddCommandParameter("Maturity_Dttm", (DateTime)bond[DebtPropertyName.MaturityDate]);
                        AddCommandParameter("Interest_Rate", (decimal)bond[DebtPropertyName.InterestRate]);
                        // When no refinance conversion date is set, the maturity date is used, so
                        // the column is not sent as null. The final maturity date on the next line
                        // falls back the same way.
                        AddCommandParameter("Refinance_Conversion_Dttm", (DateTime)(bond[DebtPropertyName.RefinanceConversionDate] == null ? (DateTime)bond[DebtPropertyName.MaturityDate] : bond[DebtPropertyName.RefinanceConversionDate]));
                        AddCommandParameter("Final_Maturity_Dttm", (DateTime)(bond[DebtPropertyName.FinalMaturityDate] == null ? (DateTime)bond[DebtPropertyName.MaturityDate] : bond[DebtPropertyName.FinalMaturityDate]));
                        // The DBC series fields are sent as null, and the event type is fixed to
                        // I, with the current local time as the event time.
                        AddCommandParameter("DBC_Series_Id", DBNull.Value);
                        AddCommandParameter("DBC_Series_Desc", DBNull.Value);
                        AddCommandParameter("DBC_Component_Desc", DBNull.Value);
                        AddCommandParameter("Series_Event_Type_Cd", "I");
                        AddCommandParameter("DBC_Series_Event_Dttm", DateTime.Now);
                        AddCommandParameter("DBC_Series_Debt_Type_Cd", DBNull.Value);
                        // The type ID and the type name both come from the same LegacyBondType
                        // value: the ID by lookup in Context.LegacyBondTypeIDs, the name by the
                        // enum's ToString. A missing type sends null for both.
                        AddCommandParameter("Legacy_Bond_Type_Id", bond[DebtPropertyName.LegacyBondType] == null ? Convert.DBNull : Context.LegacyBondTypeIDs[(LegacyBondType)bond[DebtPropertyName.LegacyBondType]]);
                        AddCommandParameter("Bond_Type_Nm", bond[DebtPropertyName.LegacyBondType] == null ? Convert.DBNull : ((LegacyBondType)bond[DebtPropertyName.LegacyBondType]).ToString());
                        // Delivery falls back to the issue date when absent.
                        AddCommandParameter("Delivery_Dttm", bond[DebtPropertyName.DeliveryDate] == null ? (DateTime)bond[DebtPropertyName.IssueDate] : (DateTime)bond[DebtPropertyName.DeliveryDate]);
                        // Principal amounts are multiplied by 1000 before storing, and a missing
                        // one is stored as 0, not null. For example, an InitialPrincipal of 12.5
                        // is sent as 12500.
                        AddCommandParameter("Initial_Principal_Amt", (bond[DebtPropertyName.InitialPrincipal] == null ? 0.0M : (decimal)bond[DebtPropertyName.InitialPrincipal]) * 1000);
                        AddCommandParameter("Current_Principal_Amt", (bond[DebtPropertyName.CurrentPrincipal] == null ? 0.0M : (decimal)bond[DebtPropertyName.CurrentPrincipal]) * 1000);
                        // Optional dates like this one and the call and reset dates below are sent
                        // as DBNull when absent.
                        AddCommandParameter("First_Interest_Pay_Dttm", bond[DebtPropertyName.FirstCouponDate] == null ? Convert.DBNull : (DateTime)bond[DebtPropertyName.FirstCouponDate]);
                        AddCommandParameter("First_Call_Dttm", bond[DebtPropertyName.FirstCallDate] == null ? Convert.DBNull : (DateTime)bond[DebtPropertyName.FirstCallDate]);
                        AddCommandParameter("Last_Call_Dttm", bond[DebtPropertyName.LastCallDate] == null ? Convert.DBNull : (DateTime)bond[DebtPropertyName.LastCallDate]);
                        AddCommandParameter("First_Interest_Rate_Reset_Dttm", bond[DebtPropertyName.FirstResetDate] == null ? Convert.DBNull : (DateTime)bond[DebtPropertyName.FirstResetDate]);
                        AddCommandParameter("Last_Interest_Rate_Reset_Dttm", bond[DebtPropertyName.LastResetDate] == null ? Convert.DBNull : (DateTime)bond[DebtPropertyName.LastResetDate]);
                        // The methods are stored as the bond reader parses them back: the call
                        // premium method by its code, the day count by its name text and the
                        // interest calculation method by its code.
                        AddCommandParameter("Call_Prem_Comp_Method_Cd", bond[DebtPropertyName.CallPremiumComputationMethod] == null ? Convert.DBNull : EnumUtils.stringValueOf((CallPremiumComputationMethod)bond[DebtPropertyName.CallPremiumComputationMethod]));
                        AddCommandParameter("DayCount_Calculation_Method_Cd", bond[DebtPropertyName.DayCountMethod] == null ? Convert.DBNull : bond[DebtPropertyName.DayCountMethod].ToString());
                        AddCommandParameter("Interest_Calculation_Method_Cd", bond[DebtPropertyName.InterestPaymentCalculationMethod] == null ? Convert.DBNull : EnumUtils.stringValueOf((InterestCalculationMethod)bond[DebtPropertyName.InterestPaymentCalculationMethod]));
                        AddCommandParameter("Interest_Payment_Frequency_Qty", bond[DebtPropertyName.InterestPaymentFrequency] == null ? Convert.DBNull : (int)bond[DebtPropertyName.InterestPaymentFrequency]);
                        // The pay option and the two redemption types further down are stored as
                        // their enum names.
                        AddCommandParameter("Interest_Pay_Option_Cd", bond[DebtPropertyName.InterestPayOption] == null ? Convert.DBNull : ((InterestPaymentOption)bond[DebtPropertyName.InterestPayOption]).ToString());
                        AddCommandParameter("Denomination_Amt", (bond[DebtPropertyName.Denomination] == null ? Convert.DBNull : (decimal)bond[DebtPropertyName.Denomination]));
                        AddCommandParameter("Maturity_Denomination_Amt", (bond[DebtPropertyName.MaturityDenomination] == null ? Convert.DBNull : (decimal)bond[DebtPropertyName.MaturityDenomination]));
                        // Forward and spread tables are stored by their ID only; both properties
                        // are cast to IForwardTable.
                        AddCommandParameter("Rate_Forward_Id", bond[DebtPropertyName.InterestRateForwardTable] == null ? Convert.DBNull : ((IForwardTable)bond[DebtPropertyName.InterestRateForwardTable]).ID);
                        AddCommandParameter("Rate_Spread_Id", bond[DebtPropertyName.InterestRateSpreadTable] == null ? Convert.DBNull : ((IForwardTable)bond[DebtPropertyName.InterestRateSpreadTable]).ID);
                        AddCommandParameter("Required_Forward_Cd", (bond[DebtPropertyName.RequiredForward] == null ? Convert.DBNull : (string)bond[DebtPropertyName.RequiredForward]));
                        AddCommandParameter("Amortization_Redemption_Type_Cd", bond[DebtPropertyName.AmortizationRedemptionType] == null ? Convert.DBNull : ((RedemptionType)bond[DebtPropertyName.AmortizationRedemptionType]).ToString());
                        AddCommandParameter("Call_Redemption_Type_Cd", bond[DebtPropertyName.CallRedemptionType] == null ? Convert.DBNull : ((RedemptionType)bond[DebtPropertyName.CallRedemptionType]).ToString());
                        AddCommandParameter("Minimum_Call_Amt", bond[DebtPropertyName.MinimumCallAmount] == null ? Convert.DBNull : (decimal)bond[DebtPropertyName.MinimumCallAmount]);
                        AddCommandParameter("Call_Premium_Amt", bond[DebtPropertyName.CallPremiumAmount] == null ? Convert.DBNull : (decimal)bond[DebtPropertyName.CallPremiumAmount]);
                        AddCommandParameter("Partial_call_Allowed_Ind", bond[DebtPropertyName.PartialCallAllowed] == null ? Convert.DBNull : (bool)bond[DebtPropertyName.PartialCallAllowed]);
                        AddCommandParameter("Callability_Ind", bond[DebtPropertyName.Callability] == null ? Convert.DBNull : (bool)bond[DebtPropertyName.Callability]);
                        AddCommandParameter("Rollability_Ind", bond[DebtPropertyName.Rollability] == null ? Convert.DBNull : (bool)bond[DebtPropertyName.Rollability]);
               	        AddCommandParameter("Taxable_Ind", bond[DebtPropertyName.Taxable] == null ? Convert.DBNull : (bool)bond[DebtPropertyName.Taxable]);

                        AddCommandParameter("Interest_Rate_Reset_Frequency_Qty", bond[DebtPropertyName.InterestRateResetFrequency] == null ? Convert.DBNull : (int)bond[DebtPropertyName.InterestRateResetFrequency]);
                        AddCommandParameter("Interest_Compounding_Frequency_Qty", bond[DebtPropertyName.InterestCompoundingFrequency] == null ? Convert.DBNull : (int)bond[DebtPropertyName.InterestCompoundingFrequency]);
                        // Unlike the other flags, which stay null when absent, this sends true
                        // only when the property is present and true, so a missing value becomes
                        // false.
                        AddCommandParameter("Payment_Plan_Ind", (bond[DebtPropertyName.PaymentPlanInd] != null && (bool)bond[DebtPropertyName.PaymentPlanInd]));

                        AddCommandParameter("UpdateUserId", UserID);//Include the UserID in the call.    
                        // An output parameter that the procedure fills with the new bond's
                        // identity, read back after execution.
                        AddCommandParameter("IdentityValue", SqlDbType.Int, ParameterDirection.Output);                
            
                        // A zero result from ExecuteNonQueryCommand is treated as a failed insert.
                        bool fail = ExecuteNonQueryCommand() == 0;

                        if (fail)
                        {
                            throw new Exception("Could not insert new Bond!");
                        }

                        // Read before DisposeCommand, since the output value is held on the
                        // command's parameters.
                        rVal = Convert.ToInt32(GetCommandParameter("IdentityValue"));

                        DisposeCommand();
                    }
                    // When CreateCommand fails, the transaction is still committed and 0 is
                    // returned, which the list overloads turn into an exception.
                    CommitTransaction();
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

            return rVal;

        }

        /// <summary>
        /// Inserts one expense row for StudySetID through dbo.up_Expense_Ins and returns true after
        /// the commit. Every field except the adjustment name is cast directly, so a missing date,
        /// frequency or amount throws and rolls back.
        /// </summary>
        public bool SaveExpense(IExpenseObject exp, int StudySetID)
        {
            bool rVal = false;

            try
            {
                if (Open() && CreateTransaction())
                {
                    if (CreateCommand("dbo.up_Expense_Ins", CommandType.StoredProcedure))
                    {
                        // Exp.Amt, Exp.Type, Issuer, Series, RepComp, First, Mat, Issue, Freq, PayDt
                        AddCommandParameter("Study_Set_Id", StudySetID); 
                        // The event type is fixed to I, the same code SaveBond sends.
                        AddCommandParameter("Series_Event_Type_Cd", "I");
                        AddCommandParameter("Issuer_Nm", (string)exp[ExpensePropertyName.IssuerName]);
                        AddCommandParameter("Series_Nm", (string)exp[ExpensePropertyName.SeriesName]);
                        AddCommandParameter("Component_Nm", (string)exp[ExpensePropertyName.ComponentName]);
                        AddCommandParameter("First_Int_Pay_Dttm", (DateTime)exp[ExpensePropertyName.FirstCouponDate]);
                        AddCommandParameter("Maturity_Dttm", (DateTime)exp[ExpensePropertyName.MaturityDate]);
                        AddCommandParameter("Issue_Dttm", (DateTime)exp[ExpensePropertyName.IssueDate]);
                        AddCommandParameter("Int_Pay_Frequency_Qty", (int)exp[ExpensePropertyName.InterestPaymentFrequency]);
                        AddCommandParameter("Payment_Dttm", (DateTime)exp[ExpensePropertyName.PaymentDate]);
                        AddCommandParameter("Adjustment_Nm", exp[ExpensePropertyName.AdjustmentName] == null ? Convert.DBNull : (string)exp[ExpensePropertyName.AdjustmentName]);
                        // The adjustment amount is scaled by 1000 like bond principal, so 3.2
                        // becomes 3200.
                        AddCommandParameter("Adjustment_Amt", (decimal)(exp[ExpensePropertyName.AdjustmentAmount]) * 1000);
                        AddCommandParameter("Update_User_Id", UserID);//Include the UserID in the call.                
                        bool fail = ExecuteNonQueryCommand() == 0;

                        if (fail)
                        {
                            throw new Exception("Could not insert new Bond!");
                        }

                        DisposeCommand();
                    }
                    CommitTransaction();
                    // Returns true even when CreateCommand failed and nothing was inserted, since
                    // only the exception path changes the result.
                    rVal = true;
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

            return rVal;

        }

        /// <summary>
        /// Links a bond to a study set through dbo.up_Bond_Set_Ins with no year. A zero result
        /// throws and rolls back.
        /// </summary>
        public bool SaveBondSetInfo(int StudySetID, int BondID)
        {
            bool rVal = false;

            try
            {
                if (Open() && CreateTransaction())
                {
                    if (CreateCommand("dbo.up_Bond_Set_Ins", CommandType.StoredProcedure))
                    {
                        AddCommandParameter("Repayment_Bond_Id", BondID);
                        AddCommandParameter("Study_Set_Id", StudySetID); 
                        // DBNull leaves the link without a year.
                        AddCommandParameter("Year_Nbr", DBNull.Value);
                        AddCommandParameter("Update_User_Id", UserID);                

                        bool fail = ExecuteNonQueryCommand() == 0;

                        if (fail)
                        {
                            throw new Exception("Could not insert new Bond!");
                        }

                        DisposeCommand();
                    }
                    CommitTransaction();
                    rVal = true;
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

            return rVal;

        }

        /// <summary>
        /// Does the same link insert as above but records YearNbr in Year_Nbr.
        /// </summary>
        public bool SaveBondSetInfo(int StudySetID, int BondID, int YearNbr)
        {
            bool rVal = false;

            try
            {
                if (Open() && CreateTransaction())
                {
                    if (CreateCommand("dbo.up_Bond_Set_Ins", CommandType.StoredProcedure))
                    {
                        AddCommandParameter("Repayment_Bond_Id", BondID);
                        AddCommandParameter("Study_Set_Id", StudySetID);
                        AddCommandParameter("Year_Nbr", YearNbr);
                        AddCommandParameter("Update_User_Id", UserID);

                        bool fail = ExecuteNonQueryCommand() == 0;

                        if (fail)
                        {
                            throw new Exception("Could not insert new Bond!");
                        }

                        DisposeCommand();
                    }
                    CommitTransaction();
                    rVal = true;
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

            return rVal;

        }

        /// <summary>
        /// Returns bonds keyed by year, numbered per type within each year, and filtered by
        /// business line unless GenerationAndTransmission is given.
        /// </summary>
        public Dictionary<int, List<IDebtObject>> GetReplacementBonds(int Study_Set_ID, BusinessLine BLine, int StartYear, int EndYear)
        {
            // Maps each year to the bonds of that year, kept in reader order.
            Dictionary<int, List<IDebtObject>> rBonds = new Dictionary<int, List<IDebtObject>>();
            var currYear = 0;
            // These per-year counters, one for each numbered bond type, restart whenever the year
            // changes between consecutive kept rows.
            var currYearLMRCount = 0;
            var currYearCTECount = 0;
            var copCount = 0;
            var runningRatesCount = 0;

            try
            {
                // A non-positive set ID returns an empty dictionary without opening a connection;
                // Close still runs in finally.
                if (Study_Set_ID > 0)
                {
                    if (Open() && CreateTransaction())
                    {
                        // The year range shapes only the query text, while the set ID and business
                        // line go in as parameters.
                        String query = GetBondQuery(StartYear, EndYear);

                        if (CreateCommand(query, CommandType.Text))
                        {
                            AddCommandParameter("Study_Set_ID", Study_Set_ID);
                            // The business line parameter is sent only for a specific line. For
                            // GenerationAndTransmission the query gets no such parameter.
                            if (BLine != BusinessLine.GenerationAndTransmission)
                                AddCommandParameter("BusinessLineIncluded", BLine.ToString());

                            SqlDataReader Reader = ExecuteDataReaderCommand();
                            // A null reader is treated as a read failure and rolled back.
                            if (Reader == null)
                            {
                                var ex = new Exception("Could Read the replacement bonds!");
                                throw ex;
                            }
                            if (Reader.HasRows)
                            {
                                while (Reader.Read())
                                {
                                    String issuer = Convert.ToString(Reader["IssuerName"]);
                                    String series = Convert.ToString(Reader["SeriesName"]);
                                    String serName = String.Format("{0}:{1}", issuer, series);
                                    // GenerationAndTransmission accepts every row. Any other line keeps only issuers
                                    // that appear in BusinessLineMapping with that line, so
                                    // unmapped issuers are dropped.
                                    if ((Context.BusinessLineMapping.ContainsKey(issuer) && Context.BusinessLineMapping[issuer] == BLine) || BLine == BusinessLine.GenerationAndTransmission)
                                    {
                                        //Need the first year so we can bucket the bonds
                                        var nextYear = 0;
                                        // A null YearNbr puts the bond under year 0. Since
                                        // currYear starts at 0, leading rows with a null year do
                                        // not trigger a reset.
                                        if (!Convert.IsDBNull(Reader["YearNbr"]))
                                        {
                                            nextYear = Convert.ToInt32(Reader["YearNbr"]);
                                        }
                                        // Counters reset only when the year differs from the
                                        // previous kept row, so numbering assumes rows arrive
                                        // grouped by year. A year that reappears after another
                                        // year restarts at 0 and can repeat numbers.
                                        if (nextYear != currYear)
                                        {
                                            currYearLMRCount = 0;
                                            currYearCTECount = 0;
                                            copCount = 0;
                                            runningRatesCount = 0;
                                            currYear = nextYear;
                                        }
                                        // ProcessBondReader builds the bond from the current row.
                                        // The switch below unboxes its LegacyBondType, so that
                                        // property must be set.
                                        IDebtObject replaccmentBond = ProcessBondReader(Reader, Study_Set_ID);
                                        // Each type gets its own base plus an index within the
                                        // year. For example, a year with rows LMR, COP, LMR gives
                                        // 100000, 300000 and 100001, and the next year starts
                                        // again at 100000 and 300000. Types not listed keep
                                        // whatever BondCount ProcessBondReader set.
                                        switch ((LegacyBondType)replaccmentBond[DebtPropertyName.LegacyBondType])
                                        {
                                            case LegacyBondType.LMR:
                                                replaccmentBond[DebtPropertyName.BondCount] = 100000 + currYearLMRCount;
                                                currYearLMRCount++;
                                                break;
                                            case LegacyBondType.CheckTheEconomy:
                                                replaccmentBond[DebtPropertyName.BondCount] = 200000 + currYearCTECount;
                                                currYearCTECount++;
                                                break;
                                            case LegacyBondType.COP:
                                                replaccmentBond[DebtPropertyName.BondCount] = 300000 + copCount;
                                                copCount++;
                                                break;
                                            case LegacyBondType.RunningRates:
                                                replaccmentBond[DebtPropertyName.BondCount] = 400000 + runningRatesCount;
                                                runningRatesCount++;
                                                break;
                                        }

                                        // Creates the list for a year on first use.
                                        if (!rBonds.ContainsKey(nextYear))
                                        {
                                            rBonds[nextYear] = new List<IDebtObject>();
                                        }
                                        rBonds[nextYear].Add(replaccmentBond);
                                    }

                                }//end while
                            }
                            // The reader is closed before DisposeCommand and CommitTransaction,
                            // since an ADO.NET connection cannot run other work while a reader is
                            // open on it.
                            Reader.Close();

                            DisposeCommand();
                        }
                        // The read runs inside a transaction that is committed once all rows are
                        // processed.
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

            return rBonds;

        }

        /// <summary>
        /// Works like GetReplacementBonds without the business-line filter or year range: every row
        /// that GetAllBondsQuery returns for the set is numbered and placed under its year. A
        /// non-positive set ID returns an empty dictionary.
        /// </summary>
        public Dictionary<int, List<IDebtObject>> GetAllReplacementBonds(int Study_Set_ID)
        {
            Dictionary<int, List<IDebtObject>> rBonds = new Dictionary<int, List<IDebtObject>>();
            var currYear = 0;
            var currYearLMRCount = 0;
            var currYearCTECount = 0;
            var copCount = 0;
            var runningRatesCount = 0;

            try
            {
                if (Study_Set_ID > 0)
                {
                    if (Open() && CreateTransaction())
                    {
                        String query = GetAllBondsQuery();

                        if (CreateCommand(query, CommandType.Text))
                        {
                            AddCommandParameter("Study_Set_ID", Study_Set_ID);

                            SqlDataReader Reader = ExecuteDataReaderCommand();
                            if (Reader == null)
                            {
                                var ex = new Exception("Could not Read the replacement bonds!");
                                throw ex;
                            }
                            if (Reader.HasRows)
                            {
                                while (Reader.Read())
                                {
                                    //Need the first year so we can bucket the bonds
                                    var nextYear = 0;
                                    // A null YearNbr puts the bond under year 0, as in
                                    // GetReplacementBonds.
                                    if (!Convert.IsDBNull(Reader["YearNbr"]))
                                    {
                                        nextYear = Convert.ToInt32(Reader["YearNbr"]);
                                    }
                                    // The same grouping rule applies: counters restart at each
                                    // change of year, so rows should come grouped by year.
                                    if (nextYear != currYear)
                                    {
                                        currYearLMRCount = 0;
                                        currYearCTECount = 0;
                                        copCount = 0;
                                        runningRatesCount = 0;
                                        currYear = nextYear;
                                    }
                                    IDebtObject replaccmentBond = ProcessBondReader(Reader, Study_Set_ID);
                                    // Numbering is the same: base 100000, 200000, 300000 or 400000
                                    // by type, plus the index within the year.
                                    switch ((LegacyBondType)replaccmentBond[DebtPropertyName.LegacyBondType])
                                    {
                                        case LegacyBondType.LMR:
                                            replaccmentBond[DebtPropertyName.BondCount] = 100000 + currYearLMRCount;
                                            currYearLMRCount++;
                                            break;
                                        case LegacyBondType.CheckTheEconomy:
                                            replaccmentBond[DebtPropertyName.BondCount] = 200000 + currYearCTECount;
                                            currYearCTECount++;
                                            break;
                                        case LegacyBondType.COP:
                                            replaccmentBond[DebtPropertyName.BondCount] = 300000 + copCount;
                                            copCount++;
                                            break;
                                        case LegacyBondType.RunningRates:
                                            replaccmentBond[DebtPropertyName.BondCount] = 400000 + runningRatesCount;
                                            runningRatesCount++;
                                            break;
                                    }

                                    if (!rBonds.ContainsKey(nextYear))
                                    {
                                        rBonds[nextYear] = new List<IDebtObject>();
                                    }
                                    rBonds[nextYear].Add(replaccmentBond);

                                }//end while
                            }
                            // Closed before the command is disposed and the transaction committed.
                            Reader.Close();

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

            return rBonds;

        }

    }
}
