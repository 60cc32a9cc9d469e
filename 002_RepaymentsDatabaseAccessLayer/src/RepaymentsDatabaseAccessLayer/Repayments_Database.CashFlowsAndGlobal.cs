/*
 * Reads, writes and derives repayment data against the study database and the shared Context. It
 * sums hardwired amortization for one fiscal year, saves and removes cash flow assumptions with
 * their debt service offset rows, loads fiscal year adjustments into Context, builds bond query
 * text, spreads expenses over two dates, checks study name uniqueness, flags a study as deleted,
 * and runs the global save sequence. Each database method follows the same order: Open, then
 * CreateTransaction, then CreateCommand, add parameters, execute, DisposeCommand, and
 * CommitTransaction. A catch calls RollbackTransaction and a finally calls Close. StudyID, UserID,
 * Context and StatusMonitor are shared state that decide scope, audit user, targets and progress
 * reporting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;
using DynamicRepaymentsObjectModel;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Contains code specific to Repayments Tool Database access
    /// </summary>
    public partial class Repayments_Database : DB_DS
    {
        #region Amortization Methods
        /// <summary> for a given fiscal year, get the hardwired amounts (if any)
        /// </summary>        
        public decimal GetAmortizationAmounts(List<IDebtObject> AllBonds, DateTime CurrentFiscalYearEndDate, DateTime FiscalYearModel)
        {
            // Running sum over qualifying bonds; for example, two bonds whose schedule entries at
            // their maturity dates are 100 and 250 give 350, and no qualifying bond gives 0.
            decimal AmortTotal = 0.0M;
            int BondCount = AllBonds.Count;
            for (int i = 0; i < BondCount; i++)
            {
                // The cast requires every list item to be a DebtObject; any other IDebtObject
                // implementation raises InvalidCastException and ends the whole call.
                DebtObject bond = (DebtObject)AllBonds[i];
                DateTime issueDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.IssueDate);
                DateTime maturityDate = (DateTime)bond.MergedPropertyValue(DebtPropertyName.MaturityDate);
                // Keeps only bonds outstanding at the fiscal year end, with both bounds inclusive;
                // for example, issue 2010-03-01, maturity 2015-06-30 and year end 2016-06-30 is
                // skipped because the year end passes maturity.
                if (issueDate > CurrentFiscalYearEndDate || CurrentFiscalYearEndDate > maturityDate)
                    continue;
                //we have a bond that covers this fiscal year
                //need to now see if we are using market or model (and if market is it premium/discount)
                DateTime fiscalYearCallDate = bond.GetFiscalYearCallDate(Utils.MapDateTimeToModelYear(maturityDate, FiscalYearModel));
                LegacyBondType legacyType = (LegacyBondType)bond.PropertyValue(DebtPropertyName.LegacyBondType, fiscalYearCallDate);
                // Only hardwired-amortization and call-redemption bonds contribute; every other
                // legacy type is ignored.
                if (legacyType != LegacyBondType.HardwiredAmortization && legacyType != LegacyBondType.CallRedemption)
                    continue;

                // Both dates are mapped through FiscalYearModel, so only a bond maturing in the
                // same model year as the current year end adds its amount.
                if (Utils.MapDateTimeToModelYear(CurrentFiscalYearEndDate, FiscalYearModel) != Utils.MapDateTimeToModelYear(maturityDate, FiscalYearModel))
                    continue;

                // Takes the single schedule amount keyed by the maturity date, not a sum over the
                // schedule.
                AmortTotal = bond.AmortizationSchedule[maturityDate] + AmortTotal;
            }

            return AmortTotal;
        }
        #endregion

        #region Save Cash Flow Methods
        /// <summary>
        /// Returns true only after the commit; any exception rolls back, is stored through
        /// SetErrorMessage and yields false instead of propagating. If Open or CreateTransaction
        /// returns false, nothing is written and the result is false.
        /// </summary>
        public bool SaveCashFlows(ICashFlowCollection coll)
        {
            bool RetVal = false;
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {

                        //get the list of Keys in order
                        List<int> CFKeys = new List<int>();
                        // Copying and sorting the keys makes inserts run in ascending fiscal year
                        // order, so the SaveState counter follows that order.
                        CFKeys.AddRange(coll.Keys);
                        CFKeys.Sort();

                        // One-based progress counter sent to StatusMonitor before each entry and
                        // advanced after it.
                        int j = 1;
                        ((IStatusMessage)StatusMonitor)["SaveMode"] = "Saving CashFlows";
                        BondClassification classification = coll.ClassificationCode;
                        foreach (int i in CFKeys)
                        {
                            ((IStatusState)StatusMonitor)["SaveState"] = j;

                            //Create the Cash Flow Assumption Parent
                            ICashFlowEntry tempCashflow = coll.Get(i);
                            if (CreateCommand("dbo.up_Cash_Flow_Assumption_Ins", CommandType.StoredProcedure))
                            {
                                // A StudyID of zero or less stores a null Study_Id and
                                // Global_Scope_Ind 1, marking the row global; a positive StudyID
                                // stores the id and 0.
                                AddCommandParameter("Study_Id", (StudyID <= 0 ? Convert.DBNull : StudyID));
                                // The collection key itself is sent as the fiscal year value.
                                AddCommandParameter("Fiscal_Year_Dt", i);
                                AddCommandParameter("Classification_Cd", classification.ToString());
                                AddCommandParameter("Global_Scope_Ind", (StudyID > 0 ? 0 : 1));
                                AddCommandParameter("UpdateUserId", UserID);
                                // The output parameter carries back the new parent row id, which
                                // every child insert below needs, so it must be read before the
                                // command is disposed.
                                AddCommandParameter("IdentityValue", SqlDbType.Int, ParameterDirection.Output);
                                ExecuteNonQueryCommand();
                                Int32 DBCAID = Convert.ToInt32(GetCommandParameter("IdentityValue"));
                                DisposeCommand();

                                //Create the Debt Service Offset Sub-Childern
                                DynamicEditableDictionary<int, decimal> DSO = tempCashflow.DebtServiceOffset;
                                // One child insert per offset key, with the key stored as
                                // Year_Nbr.
                                foreach (int DSOi in DSO.Keys)
                                {
                                    if (CreateCommand("dbo.up_Debt_Service_Offset_Ins", CommandType.StoredProcedure))
                                    {
                                        AddCommandParameter("Cash_Flow_Assumption_Id", DBCAID);
                                        AddCommandParameter("Year_Nbr", DSOi);
                                        // The amount is scaled by 1000 before storage; for
                                        // example, 2.5 is stored as 2500.
                                        AddCommandParameter("Debt_Service_Offset_Amt", (DSO[DSOi] * 1000));
                                        AddCommandParameter("Update_User_Id", UserID);
                                        ExecuteNonQueryCommand();
                                        DisposeCommand();
                                    }
                                    else
                                    {
                                        // Throwing here reaches the catch, which rolls back every
                                        // parent and child already inserted in this call.
                                        Exception err = new Exception("Debt_Service_Offset Command could not be created");
                                        throw err;
                                    }
                                }                                
                            }
                            else
                            {
                                Exception err = new Exception("CashFlows Command could not be created");
                                throw err;
                            }
                            ++j;
                        }
                        // The commit happens once, after all entries, so a partial save is never
                        // kept.
                        CommitTransaction();
                        RetVal = true;
                    }
                }

            }
            catch (Exception e)
            {
                // Rollback also runs when the exception came from Open or CreateTransaction,
                // before any transaction exists.
                RollbackTransaction();
                SetErrorMessage(e);
            }
            finally
            {
                // Close runs on success, on failure and when Open returned false.
                Close();
            }

            return RetVal;
        }

        /// <summary>
        /// Deletes all offset rows for the assumption and then the assumption itself, in one
        /// transaction; an id of zero or less returns false without touching the database, and
        /// errors are stored, not thrown.
        /// </summary>
        public bool RemoveCashFlows(int Cash_Flow_Assumption_Id)
        {
            bool RetVal = false;

            try
            {
                if (Cash_Flow_Assumption_Id > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            //Delete the Debt Service Offset Sub-Children
                            if (CreateCommand("dbo.up_Debt_Service_Offset_Del_All", CommandType.StoredProcedure))
                            {
                                AddCommandParameter("Cash_Flow_Assumption_Id", Cash_Flow_Assumption_Id);
                                AddCommandParameter("UpdateUserId", UserID);
                                AddCommandParameter("RowsDeleted", SqlDbType.Int, ParameterDirection.Output);
                                // A zero result from the delete is treated as failure and rolls
                                // back the whole removal.
                                if (ExecuteNonQueryCommand() == 0)
                                {
                                    Exception err = new Exception("Could not Delete DSOs!");
                                    throw err;
                                }

                                // Rows deleted among the children, used with the parent count
                                // below.
                                Int32 DSODeleted = Convert.ToInt32(GetCommandParameter("RowsDeleted"));
                                DisposeCommand();


                                //Delete the Cash Flow Assumption Parent
                                if (CreateCommand("dbo.up_Cash_Flow_Assumption_Del_All", CommandType.StoredProcedure))
                                {
                                    AddCommandParameter("Cash_Flow_Assumption_Id", Cash_Flow_Assumption_Id);
                                    AddCommandParameter("UpdateUserId", UserID);
                                    AddCommandParameter("RowsDeleted", SqlDbType.Int, ParameterDirection.Output);
                                    if (ExecuteNonQueryCommand() == 0)
                                    {
                                        Exception err = new Exception("Could not Delete CashFlow Assumptions!");
                                        throw err;
                                    }

                                    Int32 CFADeleted = Convert.ToInt32(GetCommandParameter("RowsDeleted"));
                                    DisposeCommand();

                                    // RetVal becomes true when the combined count is not negative;
                                    // for example, 3 offsets plus 1 parent gives 4.
                                    if (CFADeleted + DSODeleted >= 0)
                                    {
                                        RetVal = true;
                                    }
                                }
                                else
                                {
                                    Exception err = new Exception("CashFlows Command could not be created");
                                    throw err;
                                }
                                // Commit only after both deletes have succeeded.
                                CommitTransaction();
                            }
                            else
                            {
                                Exception err = new Exception("Debt_Service_Offset Command could not be created");
                                throw err;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                SetErrorMessage(e);
            }
            finally
            {
                Close();
            }
            return RetVal;
        }
        #endregion Save Cash Flow Methods

        /*************Methods*****************/
        #region Fiscal Year Adjustment Methods
        private void GetFiscalYearAdjustments()
        {

            try
            {
                // Clearing happens before the connection opens, so on any failure Context is left
                // empty or partly filled, not with its old contents.
                Context.FiscalYearAdjustments.Clear();
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        // Wrapping both sides in isnull makes a null parameter match rows with a
                        // null Study_Id, so a global call loads the global rows; rows come back by
                        // ascending study year.
                        string sQry = "SELECT Fiscal_Year_Adjustments_Id, Study_Id, Study_Year_Nbr, Hardwired_Amort_Amt, Float_Rate FROM Fiscal_Year_Adjustments where isnull(Study_Id,0) = isnull(@StudyId,0) order by Study_Year_Nbr";
                        if (CreateCommand(sQry, CommandType.Text))
                        {
                            // StudyID of zero or less is sent as DB null, selecting global rows.
                            AddCommandParameter("StudyId", (StudyID > 0 ? StudyID : Convert.DBNull));
                            SqlDataReader reader = ExecuteDataReaderCommand();
                            // A null reader is turned into an exception, so the catch rolls back
                            // and rethrows.
                            if (reader == null)
                            {
                                Exception err = new Exception("Could not Read the Cashflow Information!");
                                throw err;
                            }

                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {
                                    // Each nullable column defaults to zero when null.
                                    Int32 tempFiscalYearAdjID = 0;
                                    if (!Convert.IsDBNull(reader["Fiscal_Year_Adjustments_Id"]))
                                        tempFiscalYearAdjID = Convert.ToInt32(reader["Fiscal_Year_Adjustments_Id"]);

                                    Int32 studyYear = 0;
                                    if (!Convert.IsDBNull(reader["Study_Year_Nbr"]))
                                        studyYear = Convert.ToInt32(reader["Study_Year_Nbr"]);

                                    decimal tempAmortAmt = 0.0M;
                                    if (!Convert.IsDBNull(reader["Hardwired_Amort_Amt"]))
                                        tempAmortAmt = Convert.ToDecimal(reader["Hardwired_Amort_Amt"]);

                                    decimal tempFloatRate = 0M;
                                    if (!Convert.IsDBNull(reader["Float_Rate"]))
                                        tempFloatRate = Convert.ToDecimal(reader["Float_Rate"]);



                                    IFiscalYearAdjustment tempFY = new FiscalYearAdjustment(tempFiscalYearAdjID, studyYear, tempAmortAmt, tempFloatRate);
                                    // Entries are keyed by the id's string form, for example "17";
                                    // rows with a null id all get the key "0".
                                    Context.FiscalYearAdjustments.Add(tempFiscalYearAdjID.ToString(), tempFY);

                                }
                            }
                            // The reader is closed before the command is disposed and before the
                            // commit.
                            reader.Close();
                            DisposeCommand();
                        }
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                // Unlike SaveCashFlows, failures here are rethrown after rollback, so the caller
                // sees them.
                throw e;
            }
            finally
            {
                Close();
            }
        }
        #endregion Fiscal Year Adjustment Methods

        #region Future Methods
        /// <summary>  - if we create reusable components - This will make it easier
        /// to convert #table over to a 'array literal' turned into a temp table in a sproc
        /// </summary>
        private Dictionary<int, Dictionary<int, decimal>> ProcessDebtServiceOffsets(ICashFlowCollection cashflows)
        {
            // Pivots the cash flows into offset index, then fiscal year, then rounded offset. For
            // example, 2020 with offsets {1: 10.4, 2: 5.6} and 2021 with {1: 3.5} give {1: {2020:
            // 10, 2021: 4}, 2: {2020: 6}}.
            var retval = new Dictionary<int, Dictionary<int, decimal>>();

            //sort in order by fiscal year
            List<int> years = new List<int>();
            years.AddRange(cashflows.Keys);
            years.Sort();
            if (years.Count > 0)
            {
                foreach (int year in years)
                {
                    var cfe = cashflows.Get(year);
                    int count = cfe.Count;
                    // Indexes run from 1 to the entry's Count, so the offsets are read as
                    // one-based and contiguous.
                    for (int i = 1; i <= count; i++)
                    {
                        if (!retval.ContainsKey(i))
                            retval[i] = new Dictionary<int, decimal>();
                        // decimal.Round with no mode rounds halves to even, so 3.5 becomes 4 and
                        // 2.5 becomes 2.
                        retval[i].Add(year, decimal.Round(cfe.DebtServiceOffset[i], 0));
                    }

                }
            }
            return retval;
        }

        /// <summary> determines whether to get the year specific bonds or
        /// all of them in the cache
        /// </summary>
        private string GetBondQuery(int StartYear, int EndYear)
        {
            // Joins bond rows to their bond set for the study set in @Study_Set_ID, which the
            // caller must add as a parameter, and leaves out rows whose series event type code is
            // 'D'.
            string szStandard = " SELECT DISTINCT r.Repayment_Bond_Id AS BondID,\r\n" +
               "   r.Issue_Dttm AS IssueDate,\r\n" +
               "   r.Maturity_Dttm AS MaturityDate,\r\n" +
               "   r.Interest_Rate AS InterestRate,\r\n" +
               "   r.DBC_Series_Id,\r\n" +
               "   r.DBC_Series_Debt_Type_Cd,\r\n" +
               "   r.Delivery_Dttm AS DeliveryDate,\r\n" +
               "   r.Initial_Principal_Amt AS InitialPrincipal,\r\n" +
               "   r.First_Interest_Pay_Dttm AS FirstInterestPayDate,\r\n" +
               "   r.First_Call_Dttm AS FirstCallDate,\r\n" +
               "   r.Last_Call_Dttm AS lastCallDate,\r\n" +
               "   r.Refinance_Conversion_Dttm AS ConversionDate,\r\n" +
               "   r.Call_Prem_Comp_Method_Cd AS CallPremCompMethod,\r\n" +
               "   r.Current_Principal_Amt AS CurrentPrincipal,\r\n" +
               "   r.DayCount_Calculation_Method_Cd AS DayCountMethod,\r\n" +
               "   r.Interest_Payment_Frequency_Qty AS InterestPaymentFrequency,\r\n" +
               "   r.Bond_Type_Nm AS BondTypeName,\r\n" +
               "   r.Final_Maturity_Dttm AS FinalMaturityDate,\r\n" +
               "   b.Year_Nbr AS YearNbr,\r\n" +
               "   r.Interest_Calculation_Method_Cd AS InterestCalculationMethod,\r\n" +
               "   r.Interest_Pay_Option_Cd AS InterestPayOption,\r\n" +
               "   r.Denomination_Amt AS Denomination,\r\n" +
               "   r.Maturity_Denomination_Amt AS MaturityDenomination,\r\n" +
               "   r.Issuer_Nm AS IssuerName,\r\n" +
               "   r.Series_Nm AS SeriesName,\r\n" +
               "   r.Component_Nm AS ComponentName,\r\n" +
               "   r.Rate_Forward_Id AS RateForwardID,\r\n" +
               "   r.Rate_Spread_Id AS RateSpreadID,\r\n" +
               "   r.Required_Forward_Cd AS RequiredForwardCd,\r\n" +
               "   r.Legacy_Bond_Type_ID AS LegacyBondTypeID,\r\n" +
               "   r.Amortization_Redemption_Type_Cd AS AmortizationRedemptionTypeCd,\r\n" +
               "   r.Call_Redemption_Type_Cd AS CallRedemptionTypeCd,\r\n" +
               "   r.Minimum_Call_Amt AS MinimumCallAmount,\r\n" +
               "   r.Call_Premium_Amt AS CallPremiumAmount,\r\n" +
               "   r.Partial_Call_Allowed_Ind AS PartialCallAllowed,\r\n" +
               "   r.Callability_Ind AS Callability,\r\n" +
               "   r.Rollability_Ind AS Rollability,\r\n" +
               "   r.Taxable_Ind AS Taxable,\r\n" +
               "   r.First_Interest_Rate_Reset_Dttm AS FirstInterestRateResetDate,\r\n" +
               "   r.Last_Interest_Rate_Reset_Dttm AS LastInterestRateResetDate,\r\n" +
               "   r.Interest_Rate_Reset_Frequency_Qty AS InterestRateResetFrequency,\r\n" +
               "   r.Interest_Compounding_Frequency_Qty AS InterestCompoundingFrequency,\r\n" +
               "   r.Payment_Plan_Ind AS PaymentPlanIndicator \r\n" +
               "FROM repayment_bond r (nolock) JOIN bond_set b (nolock) ON r.Repayment_Bond_Id = b.Repayment_Bond_Id \r\n" +
               "WHERE r.Series_event_type_cd != 'D' \r\n" +
               "AND b.Study_Set_Id = @Study_Set_ID ";

            // The bound reaches one year past EndYear; for example, EndYear 2020 adds issue dates
            // up to '2021/12/31', and zero or less adds no bound.
            if (EndYear > 0)
                szStandard += " AND r.Issue_Dttm <= '" + string.Format("{0}/12/31", EndYear + 1) + "' ";

            // Likewise one year before StartYear; for example, StartYear 2015 keeps maturities
            // from '2014/01/01', and zero or less adds no bound.
            if (StartYear > 0)
                szStandard += " AND r.Maturity_Dttm >= '" + string.Format("{0}/01/01", StartYear - 1) + "' ";

            // ORDER BY is appended last because it must follow every WHERE condition.
            szStandard += " order by b.Year_Nbr,r.Bond_type_Nm,r.Issue_Dttm,r.Repayment_Bond_Id";

            return szStandard;
        }

        private string GetAllBondsQuery()
        {
            // Same columns, join, filter and order as GetBondQuery with both years at zero or
            // less; only the whitespace differs.
            string QRY = "SELECT DISTINCT r.Repayment_Bond_Id AS BondID,\r\n" +
               "   r.Issue_Dttm AS IssueDate,\r\n" +
               "   r.Maturity_Dttm AS MaturityDate,\r\n" +
               "   r.Interest_Rate AS InterestRate,\r\n" +
               "   r.DBC_Series_Id,\r\n" +
               "   r.DBC_Series_Debt_Type_Cd,\r\n" +
               "   r.Delivery_Dttm AS DeliveryDate,\r\n" +
               "   r.Initial_Principal_Amt AS InitialPrincipal,\r\n" +
               "   r.First_Interest_Pay_Dttm AS FirstInterestPayDate,\r\n" +
               "   r.First_Call_Dttm AS FirstCallDate,\r\n" +
               "   r.Last_Call_Dttm AS lastCallDate,\r\n" +
               "   r.Refinance_Conversion_Dttm AS ConversionDate,\r\n" +
               "   r.Call_Prem_Comp_Method_Cd AS CallPremCompMethod,\r\n" +
               "   r.Current_Principal_Amt AS CurrentPrincipal,\r\n" +
               "   r.DayCount_Calculation_Method_Cd AS DayCountMethod,\r\n" +
               "   r.Interest_Payment_Frequency_Qty AS InterestPaymentFrequency,\r\n" +
               "   r.Bond_Type_Nm AS BondTypeName,\r\n" +
               "   r.Final_Maturity_Dttm AS FinalMaturityDate,\r\n" +
               "   b.Year_Nbr AS YearNbr,\r\n" +
               "   r.Interest_Calculation_Method_Cd AS InterestCalculationMethod,\r\n" +
               "   r.Interest_Pay_Option_Cd AS InterestPayOption,\r\n" +
               "   r.Denomination_Amt AS Denomination,\r\n" +
               "   r.Maturity_Denomination_Amt AS MaturityDenomination,\r\n" +
               "   r.Issuer_Nm AS IssuerName,\r\n" +
               "   r.Series_Nm AS SeriesName,\r\n" +
               "   r.Component_Nm AS ComponentName,\r\n" +
               "   r.Rate_Forward_Id AS RateForwardID,\r\n" +
               "   r.Rate_Spread_Id AS RateSpreadID,\r\n" +
               "   r.Required_Forward_Cd AS RequiredForwardCd,\r\n" +
               "   r.Legacy_Bond_Type_ID AS LegacyBondTypeID,\r\n" +
               "   r.Amortization_Redemption_Type_Cd AS AmortizationRedemptionTypeCd,\r\n" +
               "   r.Call_Redemption_Type_Cd AS CallRedemptionTypeCd,\r\n" +
               "   r.Minimum_Call_Amt AS MinimumCallAmount,\r\n" +
               "   r.Call_Premium_Amt AS CallPremiumAmount,\r\n" +
               "   r.Partial_Call_Allowed_Ind AS PartialCallAllowed,\r\n" +
               "   r.Callability_Ind AS Callability,\r\n" +
               "   r.Rollability_Ind AS Rollability,\r\n" +
               "   r.Taxable_Ind AS Taxable,\r\n" +
               "   r.First_Interest_Rate_Reset_Dttm AS FirstInterestRateResetDate,\r\n" +
               "   r.Last_Interest_Rate_Reset_Dttm AS LastInterestRateResetDate,\r\n" +
               "   r.Interest_Rate_Reset_Frequency_Qty AS InterestRateResetFrequency,\r\n" +
               "   r.Interest_Compounding_Frequency_Qty AS InterestCompoundingFrequency,\r\n" +
               "   r.Payment_Plan_Ind AS PaymentPlanIndicator \r\n" +
               "FROM repayment_bond r (nolock) JOIN bond_set b (nolock) ON r.Repayment_Bond_Id = b.Repayment_Bond_Id \r\n" +
               "WHERE r.Series_event_type_cd != 'D' \r\n" +
               "AND b.Study_Set_Id = @Study_Set_ID \r\n" +
               "ORDER BY b.Year_Nbr, r.Bond_type_Nm, r.Issue_Dttm, r.Repayment_Bond_Id";
            return QRY;
        }

        /// <summary>Will be run and loaded into the global cache from the global
        /// processing. 
        /// </summary>
        /// <param name="Expenses"></param>
        /// <param name="FiscalYearEndDate"></param>
        public Dictionary<DateTime, decimal> ProcessExpenses(List<IExpenseObject> Expenses, DateTime FiscalYearEndDate)
        {
            // Schedules from all expenses are summed into this map of date to amount.
            Dictionary<DateTime, decimal> retval = new Dictionary<DateTime, decimal>();
            //take the expense and calculate a schedule based on uniform distribution
            foreach (IExpenseObject expense in Expenses)
            {
                var eo = (ExpenseObject)expense;
                DateTime expEndDate = (DateTime)eo[ExpensePropertyName.EndDate];
                decimal yearlyamt = (decimal)eo[ExpensePropertyName.YearlyExpenseAmount];
                // Expenses with a zero or negative yearly amount, or with no end date past
                // DateTime.MinValue, add nothing.
                if (yearlyamt <= 0.0M || expEndDate <= DateTime.MinValue)
                    continue;
                DateTime expStart = (DateTime)eo[ExpensePropertyName.StartDate];
                DateTime expModel = (DateTime)eo[ExpensePropertyName.FiscalYearModel];
                DateTime expDateValue = Utils.MapDateTimeToModelDateTime(expStart, expModel);
                // Key in "Issuer:Series" form, used to find the expense's debt class; with no
                // mapping, the empty class key is used.
                string issuerSeriesKey = string.Format("{0}:{1}",
                    (string)eo[ExpensePropertyName.IssuerName], (string)eo[ExpensePropertyName.SeriesName]);
                string ClassKey = "";
                if (Context.IssuerSeriesNameMap.ContainsKey(issuerSeriesKey))
                {
                    IIssuerSeriesMapInfo issersmap = Context.IssuerSeriesNameMap[issuerSeriesKey];
                    ClassKey = issersmap.DebtClassName;
                }
                decimal fraction = 0.0M;
                // The day count fraction applies only when the class holds an
                // IRepaymentsDayCountMethod; otherwise it stays 0 and the whole yearly amount
                // falls on the end date.
                if (Context.DebtClassList[ClassKey][DebtClassPropertyName.DayCountMethod] is IRepaymentsDayCountMethod)
                {
                    var dayCountMethod = (IRepaymentsDayCountMethod)Context.DebtClassList[ClassKey][DebtClassPropertyName.DayCountMethod];
                    fraction = Utils.CalculateGAAPFraction(expDateValue, FiscalYearEndDate, dayCountMethod);
                }

                // Clearing first stops entries from an earlier fiscal year call from being summed
                // again.
                eo.PaymentSchedule.Clear(); //we need to reallocate schedules since every year is different
                //now allocate the 2 values needed (no need to loop when using these methods
                DateTime beforeDate = Utils.MapDateTimeToModelDateTime(expEndDate, FiscalYearEndDate);
                // The yearly amount is split across the end date and the date one year earlier;
                // for example, 1200 with fraction 0.25 puts 300 a year before and 900 on the end
                // date.
                DateTime priorYearDate = expEndDate.AddYears(-1);
                eo.PaymentSchedule[priorYearDate] = yearlyamt * fraction;
                eo.PaymentSchedule[expEndDate] = yearlyamt * (1.0M - fraction);
                // SumSchedules returns the combined schedule, which replaces retval each pass.
                retval = Utils.SumSchedules(retval, eo.PaymentSchedule);

            }
            return retval;
        }

        /// <summary> goes against the study table to determine if the study name is unique
        /// </summary>
        /// <returns></returns>
        public bool CheckStudyNameUnique()
        {
            // Stays false for an empty name, so an empty name is never reported unique.
            bool isunique = false;
            try
            {
                if (Context.StudyParams.StudyName.Length > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            // Lower on both sides makes the match case-insensitive; for example,
                            // "Plan A" collides with "plan a".
                            string sQry = "select count(*) as Count from study where Lower(study_nm) = Lower(@Study_Nm)";
                            if (CreateCommand(sQry, CommandType.Text))
                            {
                                AddCommandParameter("Study_Nm", Context.StudyParams.StudyName);
                                SqlDataReader reader = ExecuteDataReaderCommand();
                                if (reader == null)
                                {
                                    Exception err = new Exception("Could Read the study table!");
                                    throw err;
                                }
                                if (reader.HasRows)
                                {
                                    reader.Read();
                                    Int32 count = Convert.ToInt32(reader["Count"]);
                                    // Only a count of zero marks the name unique.
                                    if (count == 0)
                                        isunique = true;
                                }
                                reader.Close();
                                DisposeCommand();

                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                // Errors are rethrown after rollback.
                throw e;
            }
            finally
            {
                Close();
            }
            return isunique;

        }
        #endregion Future Methods
        #region Template Methods
        /// <summary>
        /// Writes the Delete flag from StudyParams into the study row, so it can set or clear the
        /// flag; a StudyID of zero or less returns false without touching the database.
        /// </summary>
        public bool StudyDeleteAction()
        {
            bool RetVal = false;
            try
            {
                if (StudyID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {

                            //save the study
                            string sQry = "update study set Delete_Study_Ind=@Delete_Study_Ind where study_id=@StudyId";
                            if (CreateCommand(sQry, CommandType.Text))
                            {
                                AddCommandParameter("StudyId", StudyID);
                                AddCommandParameter("Delete_Study_Ind", ((IEditableObject)Context.StudyParams).Delete);
                                // An update that changes no row counts as failure and rolls back.
                                if (ExecuteNonQueryCommand() == 0)
                                {
                                    Exception err = new Exception("Could not Delete study!");
                                    throw err;
                                }
                                DisposeCommand();
                            }

                            CommitTransaction();
                            RetVal = true;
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
            return RetVal;
        }
        /// <summary>
        /// Template Code for communicating with the db - sample structure presented
        /// </summary>
        /// <param name="Parameter"></param>
        /// <returns></returns>
        public bool Template(int Parameter)
        {
            bool RetVal = false;
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        if (CreateCommand("StoredProcName", CommandType.StoredProcedure))
                        {
                            AddCommandParameter("ParameterName", Parameter);
                            if (ExecuteNonQueryCommand() == 0)
                            {
                                Exception err = new Exception("Could not Perform Command!");
                                throw err;
                            }

                            // Reads a value back from the command after execution, which must
                            // happen before DisposeCommand.
                            Int32 ID = Convert.ToInt32(GetCommandParameter("ParameterName"));

                            DisposeCommand();
                            CommitTransaction();
                            RetVal = true;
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
            return RetVal;
        }
        #endregion Template Methods

        #region Insert or Update All Global Data methods
        /// <summary>
        /// Runs every global save inside one transaction opened here, so all of them commit
        /// together or none do.
        /// </summary>
        private void UpdateGlobal()
        {
            try
            {
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        // The saves run in this listed order; the first one that throws skips the
                        // rest and rolls back all earlier work.
                        SaveDebtClasses();
                        SaveProjects();
                        SaveIssuers();
                        SaveSeries();
                        SaveIssuerSeriesMappings();
                        SaveBonds();
                        SaveExpense();
                        // This is the parameterless overload, not
                        // SaveCashFlows(ICashFlowCollection) above, which opens and closes its own
                        // connection and transaction.
                        SaveCashFlows();
                        SaveFiscalYearAdjustments();
                        SaveGlobalSettings();
                        SaveRankingPriorityConstraints();
                        CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                RollbackTransaction();
                // The error is rethrown after rollback, and Close still runs in the finally.
                throw e;
            }
            finally
            {
                Close();
            }


        }
        #endregion Insert or Update All Global Data methods
    }
}
