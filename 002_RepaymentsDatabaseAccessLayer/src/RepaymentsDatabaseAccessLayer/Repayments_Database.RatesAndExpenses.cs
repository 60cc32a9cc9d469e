/*
 * Reads and writes interest-rate forward tables, variable-rate and call-premium schedules,
 * expenses and cash-flow assumptions for the repayments model. Loaded data goes into the shared
 * Context, while save results and errors go back through a return value and SetErrorMessage. Each
 * public method opens its own connection and transaction, runs its commands, commits, and closes
 * in a finally block. On an exception, the readers roll back and rethrow, but the bulk save rolls
 * back and records the error instead. SaveRateForwardsBulk must insert a header row and its period
 * rows before the rate rows, because each later step needs identity values the database assigns in
 * the step before it. GetForwardTables calls GetForwardTable once per table ID that is not yet in
 * Context, and the same loader fills both forward and spread tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    public partial class Repayments_Database : DB_DS
    {
        #region --[Public]----------------------------------------------
        /// <summary>
        /// Saves a whole forward table in three steps: a header row through a stored procedure, all
        /// period rows in one bulk copy, and then the rates in bulk copies flushed per quarter. It
        /// returns true only after the commit. It returns false if the connection or transaction
        /// cannot be created, if no period rows are read back, or if any step throws, in which case
        /// the error goes to SetErrorMessage rather than to the caller.
        /// </summary>
        public Boolean SaveRateForwardsBulk(ForwardTable coll, String ForwardTableName, ForwardType type)
        {
            // Stays -1 until the stored procedure hands back the new header's identity, which then
            // keys every period and rate row.
            Int32 ForwardTableID = -1;
            Boolean retVal = false;

            try
            {
                // A failed Open or CreateTransaction falls through to return false with no error
                // message set.
                if (Open())
                {
                    if (CreateTransaction())
                    {
                        ((IStatusMessage)StatusMonitor)["SaveMode"] = "Saving Forward Table";
                        ((IStatusState)StatusMonitor)["SaveState"] = 1;

                        // The header insert carries the forward type's enum name, the caller's
                        // table name, the current local time as load date, a fixed revision and
                        // the current user.
                        if (CreateCommand("dbo.up_Rate_Forward_Ins", System.Data.CommandType.StoredProcedure))
                        {
                            AddCommandParameter("Rate_Type_Nm", type.ToString());
                            AddCommandParameter("Rate_Forward_File_Nm", ForwardTableName);
                            AddCommandParameter("Rate_Forward_File_Load_Dt", DateTime.Now);
                            AddCommandParameter("Revision_Nbr", 1);
                            AddCommandParameter("Update_User_Id", UserID);

                            // An output parameter through which the procedure returns the identity
                            // of the inserted header row.
                            AddCommandParameter("IdentityValue", SqlDbType.Int, ParameterDirection.Output);

                            ExecuteNonQueryCommand();

                            // Read only after ExecuteNonQueryCommand, since output parameters are
                            // filled by executing the command.
                            ForwardTableID = Convert.ToInt32(GetCommandParameter("IdentityValue"));
                            // The command is disposed before the bulk copy is created, so that
                            // later CreateCommand calls start from a fresh command.
                            DisposeCommand();

                            if (CreateBulkCopy("Rate_Forward_Period"))
                            {
                                DataTable BulkTable = BulkCopyTables.RateForwardPeriodTable;
                                SetBulkCopySource(BulkTable);

                                // Period rows are queued quarter by quarter and, within a quarter,
                                // year by year, so each (year, quarter) pair in coll gets one
                                // call.
                                List<int> quarters = coll.GetQuarters();
                                foreach (int quarter in quarters)
                                {
                                    List<int> yearsInQuarter = coll.GetQuarterYears(quarter);
                                    ((IStatusState)StatusMonitor)["SaveState"] = quarter;


                                    foreach (int year in yearsInQuarter)
                                    {
                                        ForwardRow fr = coll.GetRow(year, quarter);
                                        // Only the header ID, year and quarter are passed on, so
                                        // the period rows hold no rate data; the rates follow in
                                        // the second bulk copy once the periods have database IDs.
                                        ProcessRateForwardPeriod(ForwardTableID, year, quarter);
                                    }
                                }
                                // All period rows are written in one batch before being read back,
                                // because the rate rows need the Rate_Forward_Period_Id values the
                                // database assigns to them.
                                BulkCopyWrite();
                                DisposeBulkCopy();

                                // A second bulk copy into the rate table reuses the same helper
                                // state, which is why the first one is disposed just above.
                                if (CreateBulkCopy("Rate_Forward_Rate"))
                                {
                                    DataTable RateForwardTable = BulkCopyTables.ForwardRatesTable;
                                    SetBulkCopySource(RateForwardTable);




                                    ((IStatusMessage)StatusMonitor)["SaveMode"] = "Saving Forward Rates";
                                    ((IStatusState)StatusMonitor)["SaveState"] = 1;

                                    // Tracks the quarter whose rates are queued. Starting at 1
                                    // lets first-quarter rows build up without an empty flush on
                                    // the first row.
                                    Int32 LastQuarter = 1;
                                    // Reads back the periods just written for this header, ordered
                                    // by quarter and then year, so all rows of one quarter arrive
                                    // together for the per-quarter flush below.
                                    if (CreateCommand("select Rating_Quarterly_Nbr, Rating_Year_Dt, Rate_Forward_Period_Id from Rate_Forward_Period (nolock) where Rate_Forward_Id = @RateForwardID order by Rating_Quarterly_Nbr, Rating_Year_Dt", System.Data.CommandType.Text))
                                    {
                                        AddCommandParameter("RateForwardID", ForwardTableID);

                                        // The adapter fills an in-memory table, so the command can
                                        // be disposed before the loop creates any other command.
                                        SqlDataAdapter Da = new SqlDataAdapter();
                                        Da.SelectCommand = Cmd;

                                        DataTable RateForwardPeriodTable = new DataTable();

                                        if (RateForwardPeriodTable != null)
                                        {
                                            Da.Fill(RateForwardPeriodTable);
                                            Da.Dispose();
                                            DisposeCommand();

                                            Int32 PeriodCount = RateForwardPeriodTable.Rows.Count;

                                            // With no periods read back, nothing is committed and
                                            // the method returns false.
                                            if (PeriodCount > 0)
                                            {
                                                for (Int32 i = 0; i < PeriodCount; ++i)
                                                {
                                                    DataRow curRow = RateForwardPeriodTable.Rows[i];
                                                    Int32 Quarter = Convert.ToInt32(curRow["Rating_Quarterly_Nbr"]);
                                                    Int32 Year = Convert.ToInt32(curRow["Rating_Year_Dt"]);
                                                    Int32 RatePeriodID = Convert.ToInt32(curRow["Rate_Forward_Period_Id"]);

                                                    // When the quarter rises, the rates queued for the
                                                    // previous quarter are written and the source table
                                                    // is emptied. This keeps each bulk write to one
                                                    // quarter's rows, for example writing all quarter-1
                                                    // rates when the first quarter-2 period appears.
                                                    if (Quarter > LastQuarter)
                                                    {
                                                        BulkCopyWrite();
                                                        ClearBulkCopySource();

                                                        LastQuarter = Quarter;
                                                    }

                                                    ((IStatusState)StatusMonitor)["SaveState"] = Quarter;
                                                    // Each period read back must have a row in coll for
                                                    // its year and quarter; that holds here because
                                                    // these periods were written from coll's own
                                                    // quarters and years.
                                                    ForwardRow fr = coll.GetRow(Year, Quarter);
                                                    List<decimal> intervals = fr.GetIntervals();

                                                    foreach (decimal key in intervals)
                                                    {
                                                        ForwardInterval fi = fr.GetInterval(key);

                                                        // Intervals that GetInterval cannot resolve are
                                                        // skipped rather than written.
                                                        if (fi != null)
                                                        {
                                                            Decimal curRate = fi.Rate;
                                                            // For non-month period codes the interval is cast
                                                            // straight to an integer, which drops any fraction,
                                                            // so 2.7 becomes 2.
                                                            Int32 newInt = (Int32)fi.Interval;
                                                            String curPeriodCode = fi.PeriodCodeName.ToString();
                                                            String curSeriesType = fi.RateTypeName.ToString();

                                                            // Month intervals are held in years in memory and
                                                            // stored as whole months. For example, 0.25 becomes
                                                            // 12 × 0.25 = 3, and 0.5 becomes 6. GetForwardTable
                                                            // divides by 12 to undo this.
                                                            if (fi.PeriodCodeName == ForwardInterval.PeriodCode.Month)
                                                            {
                                                                newInt = (Int32)Math.Round(12M * fi.Interval);
                                                            }

                                                            // Queues one rate row tied to both the header and
                                                            // the period ID read back from the database.
                                                            ProcessForwardRates(ForwardTableID, RatePeriodID, curSeriesType, newInt, curPeriodCode, curRate);
                                                        }
                                                    }
                                                }
                                                // Flushes the rates of the last quarter, which no
                                                // quarter change triggered inside the loop.
                                                if (BulkCopySource.Rows.Count > 0)
                                                {
                                                    BulkCopyWrite();
                                                    ClearBulkCopySource();
                                                }

                                                // The commit comes after all three steps, so the
                                                // header, periods and rates persist together or not
                                                // at all.
                                                CommitTransaction();
                                                retVal = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Like the other throws here, this is caught below, which
                                    // rolls back and records the message.
                                    Exception Ex = new Exception("Forward Rates bulk copy could not be created");
                                    throw Ex;
                                }
                            }
                            else
                            {
                                // Raised when the period bulk copy cannot be created after the
                                // header row has already been inserted; the rollback below undoes
                                // that insert.
                                Exception Ex = new Exception("Forward Rate Periods bulk copy could not be created");
                                throw Ex;
                            }
                        }
                        else
                        {
                            // Raised when the header-insert command cannot be created, before
                            // anything has been written.
                            Exception Ex = new Exception("Forward Rates Command could not be created");
                            throw Ex;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Rolls back whatever was written and stores the exception for the caller through
                // SetErrorMessage. Nothing is rethrown, so the caller sees only a false return.
                RollbackTransaction();
                SetErrorMessage(Ex);
            }
            finally
            {
                // Runs on every path, including the early false returns and the caught exception.
                Close();
            }
            return retVal;
        }

        /// <summary>
        /// Loads one stored forward table into a ForwardTable, building one ForwardRow per (year,
        /// quarter) and one ForwardInterval per rate row. A TableID of zero or less returns an
        /// empty table without touching the database, so the result is non-null unless an exception
        /// is rethrown.
        /// </summary>
        public IForwardTable GetForwardTable(Int32 TableID)
        {
            ForwardTable rVal = new ForwardTable();

            try
            {
                if (TableID > 0)
                {
                    rVal.ID = TableID;

                    if (Open())
                    {
                        // Even this read-only query runs inside a transaction, which is committed
                        // after the reader closes.
                        if (CreateTransaction())
                        {
                            // Joins header, periods and rates by their forward IDs. The distinct
                            // collapses rows that repeat every selected column.
                            String commandText = "SELECT distinct r.Rate_Type_nm as ForwardType, p.Rating_Quarterly_Nbr as Quarter, p.Rating_Year_Dt as Year, fr.Series_Type_Nm as RateType, fr.Out_Time_Period_Nbr as Interval, fr.Out_Time_Period_Cd as PeriodCode, fr.Return_Rate as Rate ";
                            commandText += " FROM Rate_Forward r, Rate_Forward_Period p(nolock), Rate_Forward_Rate fr (nolock)";
                            commandText += " WHERE p.Rate_Forward_Id = r.Rate_Forward_Id ";
                            commandText += " AND fr.Rate_Forward_Id = p.Rate_Forward_Id ";
                            commandText += " AND fr.Rate_Forward_Period_Id = p.Rate_Forward_Period_Id ";
                            commandText += " AND r.Rate_Forward_Id = @TableID ";
                            // Ordering by quarter, then year, then interval keeps all rates of one
                            // period together, which the grouping loop below relies on.
                            commandText += " order by p.Rating_Quarterly_Nbr, p.Rating_Year_Dt, fr.Out_Time_Period_Nbr";

                            if (CreateCommand(commandText, System.Data.CommandType.Text))
                            {
                                AddCommandParameter("TableID", TableID);

                                SqlDataReader Reader = ExecuteDataReaderCommand();

                                // A null reader is turned into an exception so that it reaches the
                                // catch, which rolls back and rethrows.
                                if (Reader == null)
                                {
                                    Exception Ex = new Exception("Could Read the WEFA!");
                                    throw Ex;
                                }

                                if (Reader.HasRows)
                                {
                                    // Grouping starts from a placeholder row. If the first
                                    // database row matches its quarter and year, that row's
                                    // intervals go into the placeholder, and it is added like any
                                    // other group.
                                    ForwardRow current = new ForwardRow();
                                    current.Quarter = 1;
                                    current.Year = 2004;
                                    while (Reader.Read())
                                    {
                                        // A null year or quarter becomes 0, so such rows group
                                        // under year 0 or quarter 0.
                                        Int32 year = 0;
                                        if (!Convert.IsDBNull(Reader["Year"]))
                                        {
                                            year = Convert.ToInt32(Reader["Year"]);
                                        }

                                        Int32 quarter = 0;
                                        if (!Convert.IsDBNull(Reader["Quarter"]))
                                        {
                                            quarter = Convert.ToInt32(Reader["Quarter"]);
                                        }

                                        // RateType and PeriodCode are cast to string and parsed by
                                        // enum name. A null or unknown name throws, which rolls
                                        // back the whole load and rethrows.
                                        String sRateType = (String)Reader["RateType"];
                                        ForwardInterval.RateType rateType = (ForwardInterval.RateType)Enum.Parse(typeof(ForwardInterval.RateType), sRateType);

                                        Decimal interval = 0;
                                        if (!Convert.IsDBNull(Reader["Interval"]))
                                        {
                                            interval = Convert.ToDecimal(Reader["Interval"]);
                                        }

                                        String sPeriodCode = (String)Reader["PeriodCode"];
                                        ForwardInterval.PeriodCode periodCode = (ForwardInterval.PeriodCode)Enum.Parse(typeof(ForwardInterval.PeriodCode), sPeriodCode);

                                        Decimal rate = 0;
                                        if (!Convert.IsDBNull(Reader["Rate"]))
                                        {
                                            rate = Convert.ToDecimal(Reader["Rate"]);
                                        }

                                        // Months are stored as whole numbers and held in years in
                                        // memory; for example, 6 months becomes 6 / 12 = 0.5.
                                        if (periodCode == ForwardInterval.PeriodCode.Month)
                                        {
                                            interval /= 12;
                                        }

                                        ForwardInterval inter = new ForwardInterval(interval, rate, periodCode, rateType);
                                        // A change of year or quarter closes the current group and
                                        // starts a new one. This only groups correctly because the
                                        // query orders by quarter and year.
                                        if (current.Year != year || current.Quarter != quarter)
                                        {
                                            // The placeholder row that starts the read holds no
                                            // rates and is not added.
                                            if (current.GetIntervals().Count > 0)
                                                rVal.AddRow(current);
                                            current = new ForwardRow();
                                            current.Quarter = quarter;
                                            current.Year = year;
                                        }
                                        // Every row, including the first row of a new group, adds
                                        // its interval to the current row.
                                        current.AddInterval(inter);
                                    }
                                    // The final group never meets a change of year or quarter
                                    // inside the loop, so it is added here.
                                    rVal.AddRow(current);
                                }
                                Reader.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RollbackTransaction();
                // The error goes back to the caller after the rollback, unlike the bulk save,
                // which only records it.
                throw Ex;
            }
            finally
            {
                Close();
            }

            return rVal;
        }

        /// <summary>
        /// Loads every forward and spread table named by the debt classes in Context that is not
        /// already cached there. Each missing table costs one GetForwardTable call, and that call
        /// opens and closes its own connection.
        /// </summary>
        public void GetForwardTables()
        {
            // With no debt classes, nothing is loaded and the setters below are not called.
            if (Context.DebtClassList.Count > 0)
            {
                foreach (IDebtClass debtClass in Context.DebtClassList.Values)
                {
                    IForwardTable fTable = null;

                    // Only Int32 property values are taken as table IDs; null or any other type
                    // skips the lookup.
                    Object objFTableID = debtClass[DebtClassPropertyName.InterestRateForwardTable];
                    if (objFTableID is Int32)
                    {
                        Int32 intFTableID = (Int32)objFTableID;
                        // The cache check means a table ID shared by several debt classes is read
                        // only once.
                        if (!Context.ForwardTables.ContainsKey(intFTableID))
                        {
                            fTable = GetForwardTable(intFTableID);
                            if (fTable != null)
                            {
                                // Keyed by fTable.ID, which GetForwardTable sets to the requested
                                // ID whenever that ID is positive.
                                Context.ForwardTables[fTable.ID] = fTable;
                            }
                        }
                    }

                    // Spread tables use the same loader and shape as forward tables but go into
                    // their own dictionary, so the same ID can sit in both caches.
                    Object objSTableID = debtClass[DebtClassPropertyName.InterestRateSpreadTable];
                    if (objSTableID is Int32)
                    {
                        Int32 intSTableID = (Int32)objSTableID;
                        if (!Context.SpreadTables.ContainsKey(intSTableID))
                        {
                            fTable = GetForwardTable(intSTableID);
                            if (fTable != null)
                            {
                                Context.SpreadTables[fTable.ID] = fTable;
                            }
                        }
                    }
                }
                // Handed back through their setters, which record that the context holds them.
                Context.ForwardTables = Context.ForwardTables;
                Context.SpreadTables = Context.SpreadTables;
            }
        }

        /// <summary>
        /// Loads variable-rate periods for the bonds of a study set into Context.VariableRateInfo,
        /// keyed by bond ID as a string and then by period begin date. A StudySetID of zero or less
        /// loads nothing, though clearing still happens when asked.
        /// </summary>
        public void GetVariableRates(Int32 StudySetID, Int32 StartYear, Int32 EndYear, Boolean InitializeList)
        {
            // With InitializeList false, new rows merge into whatever earlier calls left in the
            // dictionary.
            if (InitializeList)
            {
                Context.VariableRateInfo.Clear();
            }

            try
            {
                if (StudySetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            String commandText = "select vr.repayment_bond_id as BondID,vr.begin_dttm as BeginDate,vr.end_dttm as EndDate,vr.interest_rate as Rate  ";
                            commandText += " FROM repayment_bond r (nolock), bond_set b (nolock), variable_rate vr (nolock) ";
                            commandText += " WHERE r.Repayment_Bond_Id = b.Repayment_Bond_Id ";
                            commandText += " AND vr.repayment_bond_id = r.Repayment_Bond_Id ";
                            commandText += " AND b.Study_Set_Id = @StudySetID ";
                            // Bonds whose current principal is zero are left out.
                            commandText += " AND r.Current_Principal_Amt <> 0 ";
                            // The date filters are only added for positive years, so 0 means no
                            // bound on that side.
                            if (EndYear > 0)
                            {
                                commandText += " AND r.Issue_Dttm <= @EndDate ";
                            }
                            if (StartYear > 0)
                            {
                                commandText += " AND r.Maturity_Dttm >= @StartDate ";
                            }
                            // Ordering by bond and begin date means each bond's periods arrive
                            // together and in date order.
                            commandText += " order by vr.Repayment_Bond_Id, vr.Begin_dttm";

                            if (CreateCommand(commandText, System.Data.CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", StudySetID);
                                if (EndYear > 0)
                                {
                                    // The end bound is widened by a year. An EndYear of N keeps
                                    // bonds issued up to December 31 of year N+1, and the date is
                                    // passed as a year/month/day string.
                                    AddCommandParameter("EndDate", string.Format("{0}/12/31", EndYear + 1));
                                }
                                if (StartYear > 0)
                                {
                                    // The start bound is widened the same way: a StartYear of N
                                    // keeps bonds maturing on or after January 1 of year N-1.
                                    AddCommandParameter("StartDate", string.Format("{0}/01/01", StartYear - 1));
                                }

                                SqlDataReader Reader = ExecuteDataReaderCommand();

                                if (Reader == null)
                                {
                                    Exception Ex = new Exception("Could Read the Call_Information!");
                                    throw Ex;
                                }

                                if (Reader.HasRows)
                                {
                                    while (Reader.Read())
                                    {
                                        // A null bond ID becomes 0, so such rows collect under the
                                        // key "0".
                                        Int32 bondId = 0;
                                        if (!Convert.IsDBNull(Reader["BondID"]))
                                        {
                                            bondId = Convert.ToInt32(Reader["BondID"]);
                                        }

                                        // The begin and end dates have no null check, and
                                        // Convert.ToDateTime throws on DBNull, which rolls back
                                        // and rethrows.
                                        DateTime beginDate = Convert.ToDateTime(Reader["BeginDate"]);
                                        DateTime endDate = Convert.ToDateTime(Reader["EndDate"]);
                                        Decimal rate = 0.0M;
                                        if (!Convert.IsDBNull(Reader["Rate"]))
                                        {
                                            rate = Convert.ToDecimal(Reader["Rate"]);
                                        }

                                        // Reuses the bond's existing dictionary when there is one,
                                        // which is how rows from this and earlier calls combine.
                                        Dictionary<DateTime, IVariableRateInfo> entry;
                                        if (!Context.VariableRateInfo.ContainsKey(bondId.ToString()))
                                        {
                                            entry = new Dictionary<DateTime, IVariableRateInfo>();
                                        }
                                        else
                                        {
                                            entry = Context.VariableRateInfo[bondId.ToString()];
                                        }
                                        // A second row with the same bond and begin date replaces
                                        // the first.
                                        entry[beginDate] = new DynamicRepaymentsObjectModel.VariableRateInfo(bondId, beginDate, endDate, rate);

                                        Context.VariableRateInfo[bondId.ToString()] = entry;
                                    }
                                }
                                Reader.Close();
                                DisposeCommand();
                                // Handed back through the setter, which records that the context
                                // holds it.
                                Context.VariableRateInfo = Context.VariableRateInfo;
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RollbackTransaction();
                throw Ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Loads call dates and prices for the bonds of a study set into Context.CallPremiumInfo,
        /// keyed by bond ID as a string and then by call date. It uses the same filters, merging
        /// and error handling as GetVariableRates.
        /// </summary>
        public void GetCallPremiums(Int32 StudySetID, Int32 StartYear, Int32 EndYear, Boolean InitializeList)
        {
            if (InitializeList)
            {
                Context.CallPremiumInfo.Clear();
            }

            try
            {
                if (StudySetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            String commandText = "SELECT r.Repayment_Bond_Id as BondID, c.Call_Dttm as CallDate, c.Call_Price_Amt as CallPremium ";
                            commandText += " FROM repayment_bond r (nolock), bond_set b (nolock), Call_Information c (nolock)";
                            commandText += " WHERE r.Repayment_Bond_Id = b.Repayment_Bond_Id ";
                            commandText += " AND c.Repayment_Bond_Id = r.Repayment_Bond_Id ";
                            commandText += " AND b.Study_Set_Id = @StudySetID ";
                            // As with variable rates, bonds with zero current principal are
                            // excluded, and the issue and maturity filters below use the same
                            // widened year bounds.
                            commandText += " AND r.Current_Principal_Amt <> 0 ";
                            if (EndYear > 0)
                            {
                                commandText += " AND r.Issue_Dttm <= @EndDate ";
                            }
                            if (StartYear > 0)
                            {
                                commandText += " AND r.Maturity_Dttm >= @StartDate ";
                            }
                            // Ordering by bond and call date groups each bond's calls together in
                            // date order.
                            commandText += " order by r.Repayment_Bond_Id,c.Call_Dttm";
                             
                            if (CreateCommand(commandText, System.Data.CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", StudySetID);
                                if (EndYear > 0)
                                {
                                    // An EndYear of N becomes December 31 of year N+1, as in
                                    // GetVariableRates.
                                    AddCommandParameter("EndDate", string.Format("{0}/12/31", EndYear + 1));
                                }
                                if (StartYear > 0)
                                {
                                    AddCommandParameter("StartDate", string.Format("{0}/01/01", StartYear - 1));
                                }

                                SqlDataReader Reader = ExecuteDataReaderCommand();

                                if (Reader == null)
                                {
                                    Exception Ex = new Exception("Could Read the Call_Information!");
                                    throw Ex;
                                }

                                if (Reader.HasRows)
                                {
                                    while (Reader.Read())
                                    {
                                        Int32 bondId = 0;
                                        if (!Convert.IsDBNull(Reader["BondID"]))
                                        {
                                            bondId = Convert.ToInt32(Reader["BondID"]);
                                        }

                                        // The call date has no null check, so a null value throws
                                        // and the whole load is rolled back.
                                        DateTime callDate = Convert.ToDateTime(Reader["CallDate"]);
                                        // A null call price is stored as 0 rather than skipped.
                                        Decimal callPremium = 0.0M;
                                        if (!Convert.IsDBNull(Reader["CallPremium"]))
                                        {
                                            callPremium = Convert.ToDecimal(Reader["CallPremium"]);
                                        }

                                        Dictionary<DateTime, ICallPremiumInfo> entry;
                                        if (!Context.CallPremiumInfo.ContainsKey(bondId.ToString()))
                                        {
                                            entry = new Dictionary<DateTime, ICallPremiumInfo>();
                                        }
                                        else
                                        {
                                            entry = Context.CallPremiumInfo[bondId.ToString()];
                                        }
                                        // A repeated call date for the same bond keeps only the
                                        // last row read.
                                        entry[callDate] = new DynamicRepaymentsObjectModel.CallPremiumInfo(bondId, callDate, callPremium);

                                        Context.CallPremiumInfo[bondId.ToString()] = entry;
                                    }
                                }
                                Reader.Close();
                                DisposeCommand();
                                // Handed back through the setter, which records that the context
                                // holds it.
                                Context.CallPremiumInfo = Context.CallPremiumInfo;
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RollbackTransaction();
                throw Ex;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Returns the expenses of a study set whose issuer maps to the given business line in
        /// Context.BusinessLineMapping. Each expense becomes an ExpenseObject filled through its
        /// property-name indexer. The list is empty when StudySetID is zero or less, when no rows
        /// are found, or when no issuer matches.
        /// </summary>
        public List<IExpenseObject> GetExpenses(Int32 StudySetID, BusinessLine BLine)
        {
            List<IExpenseObject> rVal = new List<IExpenseObject>();
            try
            {
                if (StudySetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            String commandText = "SELECT Expense_Id as ExpenseID, Issuer_Nm, Series_Nm, Component_Nm, Issue_Dttm as IssueDate, First_Int_Pay_Dttm as FirstInterestDate,";
                            commandText += " Int_Pay_Frequency_Qty as InterestPaymentFrequency, Maturity_Dttm as MaturityDate, Payment_Dttm as PaymentDate, ";
                            commandText += " Adjustment_Amt as AdjAmount, Adjustment_Nm as AdjName  ";
                            commandText += " FROM Expense (nolock)";
                            commandText += " WHERE Study_Set_Id = @StudySetID ";
                            // Rows come back in order of issue, first interest, maturity and
                            // payment dates, and the list keeps that order.
                            commandText += " order by Issue_Dttm,First_Int_Pay_Dttm,Maturity_Dttm,Payment_Dttm";

                            if (CreateCommand(commandText, System.Data.CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", StudySetID);

                                SqlDataReader Reader = ExecuteDataReaderCommand();

                                if (Reader == null)
                                {
                                    Exception Ex = new Exception("Could Read the Call_Information!");
                                    throw Ex;
                                }

                                if (Reader.HasRows)
                                {
                                    ForwardRow current = new ForwardRow();

                                    while (Reader.Read())
                                    {
                                        String issuer = "";
                                        if (!Convert.IsDBNull(Reader["Issuer_Nm"]))
                                        {
                                            issuer = Convert.ToString(Reader["Issuer_Nm"]);
                                        }

                                        String series = "";
                                        if (!Convert.IsDBNull(Reader["Series_Nm"]))
                                        {
                                            series = Convert.ToString(Reader["Series_Nm"]);
                                        }

                                        // Builds the key for the issuer/series map, for example
                                        // issuer "A" and series "B" give "A:B". Null names become
                                        // empty strings, giving ":B" or "A:".
                                        String issuerSeriesName = string.Format("{0}:{1}", issuer, series);

                                        // Issuers missing from the mapping, or mapped to another
                                        // business line, are skipped without reading their other
                                        // columns.
                                        if (Context.BusinessLineMapping.ContainsKey(issuer) && Context.BusinessLineMapping[issuer] == BLine)
                                        {
                                            Int32 exID = 0;
                                            if (!Convert.IsDBNull(Reader["ExpenseID"]))
                                            {
                                                exID = Convert.ToInt32(Reader["ExpenseID"]);
                                            }

                                            String component = "";
                                            if (!Convert.IsDBNull(Reader["Component_Nm"]))
                                            {
                                                component = Convert.ToString(Reader["Component_Nm"]);
                                            }

                                            // DateTime.MinValue stands for a missing date in this
                                            // and the next three fields.
                                            DateTime issueDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(Reader["IssueDate"]))
                                            {
                                                issueDate = Convert.ToDateTime(Reader["IssueDate"]);
                                            }

                                            DateTime firstPayDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(Reader["FirstInterestDate"]))
                                            {
                                                firstPayDate = Convert.ToDateTime(Reader["FirstInterestDate"]);
                                            }

                                            DateTime maturityDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(Reader["MaturityDate"]))
                                            {
                                                maturityDate = Convert.ToDateTime(Reader["MaturityDate"]);
                                            }

                                            DateTime paymentDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(Reader["PaymentDate"]))
                                            {
                                                paymentDate = Convert.ToDateTime(Reader["PaymentDate"]);
                                            }

                                            Int32 payFreq = 0;
                                            if (!Convert.IsDBNull(Reader["InterestPaymentFrequency"]))
                                            {
                                                payFreq = Convert.ToInt32(Reader["InterestPaymentFrequency"]);
                                            }

                                            // A missing maturity date takes the payment date, and
                                            // otherwise a missing payment date takes the maturity
                                            // date. If both are missing, both stay MinValue.
                                            if (maturityDate == DateTime.MinValue)
                                            {
                                                maturityDate = paymentDate;
                                            }
                                            else if (paymentDate == DateTime.MinValue)
                                            {
                                                paymentDate = maturityDate;
                                            }

                                            Decimal AdjAmount = 0.0M;
                                            if (!Convert.IsDBNull(Reader["AdjAmount"]))
                                            {
                                                AdjAmount = Convert.ToDecimal(Reader["AdjAmount"]);
                                            }

                                            String AdjName = "";
                                            if (!Convert.IsDBNull(Reader["AdjName"]))
                                            {
                                                AdjName = (String)Reader["AdjName"];
                                            }
                                            // Stays empty when the issuer/series key has no map
                                            // entry, and then the classification fields are not
                                            // set.
                                            String debtClassName = "";
                                            if (Context.IssuerSeriesNameMap.ContainsKey(issuerSeriesName))
                                            {
                                                IIssuerSeriesMapInfo issuerSeriesMap = Context.IssuerSeriesNameMap[issuerSeriesName];
                                                debtClassName = issuerSeriesMap.DebtClassName;
                                            }

                                            global::DynamicRepaymentsAlgorithm.ExpenseObject eo = new global::DynamicRepaymentsAlgorithm.ExpenseObject();

                                            eo[ExpensePropertyName.ExpenseID] = exID;
                                            eo[ExpensePropertyName.StudySetID] = StudySetID;        
                                            eo[ExpensePropertyName.IssuerName] = issuer;
                                            eo[ExpensePropertyName.SeriesName] = series;
                                            eo[ExpensePropertyName.ComponentName] = component;
                                            eo[ExpensePropertyName.BusinessLine] = BLine;
                                            // Classification and debt class fields are set only
                                            // when the mapped name is found in
                                            // Context.DebtClassList. The DebtClassName property
                                            // receives that class's DebtClassID value.
                                            if (!String.IsNullOrEmpty(debtClassName) && Context.DebtClassList.ContainsKey(debtClassName))
                                            {
                                                eo[ExpensePropertyName.ExpenseClassification] = (BondClassification)Context.DebtClassList[debtClassName][DebtClassPropertyName.BondClassification];
                                                eo[ExpensePropertyName.DebtClassName] = Context.DebtClassList[debtClassName][DebtClassPropertyName.DebtClassID];
                                            }
                                            eo[ExpensePropertyName.IssueDate] = issueDate;
                                            eo[ExpensePropertyName.FirstCouponDate] = firstPayDate;
                                            eo[ExpensePropertyName.PaymentDate] = paymentDate;
                                            eo[ExpensePropertyName.MaturityDate] = maturityDate;
                                            eo[ExpensePropertyName.InterestPaymentFrequency] = payFreq;
                                            eo[ExpensePropertyName.AdjustmentName] = AdjName;
                                            eo[ExpensePropertyName.AdjustmentAmount] = AdjAmount;
                                                                  
                                            // Only rows that passed the business-line check reach
                                            // the list.
                                            rVal.Add(eo);
                                        }
                                    }
                                }
                                Reader.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RollbackTransaction();
                throw Ex;
            }
            finally
            {
                Close();
            }

            return rVal;
        }
        /// <summary>
        /// Reads the cash-flow assumptions of one classification and stores them in
        /// Context.FederalCashflows or Context.NonFederalCashflows. Each fiscal-year row becomes a
        /// CashFlowEntry with a Year1..YearN debt-service-offset series. Classifications other than
        /// Federal and NonFederal do nothing.
        /// </summary>
        public void GetCashFlowAssumptions(BondClassification classification)
        {
            // Built before the classification check, but only handed to Context when the query
            // returns rows.
            CashFlowCollection coll = new CashFlowCollection();
            coll.ClassificationCode = classification;

            try
            {
                if (classification == BondClassification.Federal || classification == BondClassification.NonFederal)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            // Joins each assumption to its crosstab row of yearly offsets. The
                            // isnull on both sides lets a null study parameter match rows whose
                            // Study_Id is null or 0.
                            String commandText = "SELECT a.Fiscal_Year_Dt, b.* FROM dbo.Cash_Flow_Assumption (nolock) a inner join dbo.v_Debt_Service_Offset_Crosstab (nolock) b on a.Cash_flow_assumption_id = b.Cash_flow_assumption_id where isnull(a.Study_Id,0) = isnull(@StudyId,0) and a.Classification_Cd = @Classification  order by a.Fiscal_Year_Dt";

                            if (CreateCommand(commandText, System.Data.CommandType.Text))
                            {
                                // Uses the class's StudyID member, not an argument. A value of
                                // zero or less is sent as DBNull, which selects the rows without a
                                // study.
                                AddCommandParameter("StudyId",  StudyID > 0 ? (Object)StudyID : DBNull.Value);
                                AddCommandParameter("Classification", classification.ToString());

                                SqlDataReader Reader = ExecuteDataReaderCommand();

                                if (Reader == null)
                                {
                                    Exception Ex = new Exception("Could not Read the Cashflow Information!");
                                    throw Ex;
                                }

                                if (Reader.HasRows)
                                {
                                    while (Reader.Read())
                                    {
                                        CashFlowEntry entry = new CashFlowEntry();
                                        if (!Convert.IsDBNull(Reader["Cash_Flow_Assumption_Id"]))
                                        {
                                            entry.CashFlowID = Convert.ToInt32(Reader["Cash_Flow_Assumption_Id"]);
                                        }
                                        // Every entry takes the member StudyID as it stands, even
                                        // when the query ran with DBNull.
                                        entry.StudyID = StudyID;
                                        entry.FiscalYear = 0;
                                        if (!Convert.IsDBNull(Reader["Fiscal_Year_Dt"]))
                                        {
                                            entry.FiscalYear = Convert.ToInt32(Reader["Fiscal_Year_Dt"]);
                                        }

                                        // Every column beyond the first three is read as a YearN
                                        // column; for example, with 23 columns, Year1 through
                                        // Year20 are read. Each of those names must exist in the
                                        // result, or the reader's indexer throws and the load is
                                        // rolled back.
                                        Int32 fieldCount = Reader.FieldCount - 3;
                                        for (Int32 i = 1; i <= fieldCount; i++)
                                        {
                                            String columnName = String.Format("Year{0}", i);

                                            if (!Convert.IsDBNull(Reader[columnName]))
                                            {
                                                // Offsets are keyed by year index starting at 1, and
                                                // a null offset is stored as 0 so that every index
                                                // from 1 to N is present.
                                                entry.DebtServiceOffset.Add(i, Convert.ToDecimal(Reader[columnName]));
                                            }
                                            else
                                            {
                                                entry.DebtServiceOffset.Add(i, 0.0M);
                                            }
                                        }
                                        coll.Add(entry);
                                    }

                                    // Only reached when rows exist, so an empty result leaves the
                                    // earlier Context collection for that classification in place.
                                    if (classification == BondClassification.Federal)
                                    {
                                        Context.FederalCashflows = coll;
                                    }
                                    else
                                    {
                                        Context.NonFederalCashflows = coll;
                                    }
                                }
                                Reader.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Rolls back and rethrows, so a partly read result never reaches Context.
                RollbackTransaction();
                throw Ex;
            }
            finally
            {
                Close();
            }
        }
        #endregion
    }
}
