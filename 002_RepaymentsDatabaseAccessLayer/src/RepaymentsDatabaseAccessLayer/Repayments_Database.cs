/*
 * Saves the results of one repayment study run to a SQL Server database inside a single
 * transaction, using the command and bulk-copy helpers of the DB_DS base. SaveResultsBulk first
 * inserts a runtime row through a stored procedure to get its identity. It then bulk-copies result
 * summaries and re-reads their generated ids to attach per-class result values. Next it writes
 * CASH and ROLL events and re-reads the event ids to attach per-bond series values, then inserts
 * make-whole rate curves one point at a time. The Process* helpers each add rows to whichever
 * bulk-copy buffer is current, so they only belong between SetBulkCopySource and BulkCopyWrite.
 * Progress goes to the status monitor's SaveState and SaveMessage entries, and _RateSets carries
 * premium/discount bonds from the cash-flow pass to the rate-curve pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public partial class Repayments_Database:DB_DS
    {
       #region Private Fields
        /// <summary>
        /// Identity of the runtime row created by the last save; it is -1 until SaveResultsBulk
        /// reads it from the stored procedure's output parameter.
        /// </summary>
        int _RuntimeID;
        /// <summary>
        /// Stamped into every Update_User_Id column written by the save; setting it through UserID
        /// also copies it to the helper.
        /// </summary>
        string _UserID;
        /// <summary>
        /// Progress sink; SaveResultsBulk casts it to IStatusState and IStatusMessage, so an
        /// assigned monitor that lacks either interface makes the cast throw inside the save, which
        /// then rolls back.
        /// </summary>
        IRepaymentStatus _status;
        /// <summary>
        /// Make-whole rate curves keyed "eventId|setId|bondId", filled while cash-flow rows are
        /// buffered and read only after those rows are written, so each curve can be tied to its
        /// stored series_value_id.
        /// </summary>
        Dictionary<string, Dictionary<int, decimal>> _RateSets;
        bool _ForceGlobal;
        bool _CopyStudy;

        /// <summary>
        /// Kept in step with Context, StudyID and UserID by the constructor and by the StudyID and
        /// UserID setters.
        /// </summary>
        DynamicDatabaseHelper helper;
        #endregion

        #region Public Interface
        /// <summary>
        /// Meaningful after a successful save, where it identifies the runtime just written; a
        /// value set from outside is overwritten by the next SaveResultsBulk before use.
        /// </summary>
        public int RuntimeID
        {
            get { return _RuntimeID; }
            set { _RuntimeID = value; }
        }
        /// <summary>
        /// The study id lives in the context's study parameters rather than in a field, so the
        /// getter reflects whatever Context is current; the setter copies the new id and the
        /// context into the helper.
        /// </summary>
        public int StudyID
        {
            get
            {
                return Context.StudyParams.StudyID;
            }
            set
            {
                Context.StudyParams.StudyID = value;
                helper.StudyID = Context.StudyParams.StudyID;
                helper.Context = Context;
            }
        }
        /// <summary>
        /// Besides storing the id, the setter refreshes the helper's user and context.
        /// </summary>
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value;
            helper.UserID=_UserID;
            helper.Context=Context;
            }
        }
        public IRepaymentStatus StatusMonitor
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// A typed view of the rds member: the getter casts to IRepaymentContext and the setter to
        /// IRepaymentsDataSet, so an assigned object must implement both or the cast throws.
        /// Setting Context alone does not update the helper.
        /// </summary>
        public IRepaymentContext Context
        {
            get { return (IRepaymentContext)rds; }
            set { rds = (IRepaymentsDataSet)value; }
        }
        public bool ForceGlobal
        {
            get { return _ForceGlobal; }
            set { _ForceGlobal = value; }
        }
        public bool CopyStudy
        {
            get { return _CopyStudy; }
            set { _CopyStudy = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Context is assigned before the helper receives it, and the helper is created here
        /// because the StudyID and UserID setters write to it and would fail on a null helper.
        /// </summary>
        public Repayments_Database(string DSN)
        {
            this.DSN = DSN;
            RuntimeID = -1;
            _RateSets = new Dictionary<string, Dictionary<int, decimal>>();
            _status = new RepaymentStatus();
            Context = new DynamicRepaymentsAlgorithm.RepaymentContext();
            _CopyStudy = false;
            _ForceGlobal = false;
            helper = new DynamicDatabaseHelper();
            helper.Context = Context;
        }
        #endregion

        #region Save Data To the Database

        /// <summary>
        /// Returns true only when every stage ran and the transaction was committed. It returns
        /// false without touching the database when there is no summary data, and returns false
        /// when Open or CreateTransaction fails or any exception is caught; a caught exception also
        /// rolls back the transaction and goes to SetErrorMessage.
        /// </summary>
        public bool SaveResultsBulk(string RuntimeName, string RuntimeDesc)
        {
            bool rVal = false;
            // test data is there to save.
            if (rds.ContainsSummaryResultData)
            {
                Dictionary<int, IResultsTableCollection> MyResults = rds.Results;
                // sort results
                List<int> indexResults = new List<int>();
                // Iteration keys are sorted so summaries and events are buffered in ascending
                // iteration order, whatever order the dictionary enumerates them in.
                indexResults.AddRange(MyResults.Keys);
                indexResults.Sort();
                try
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            // bulk data save
                            ((IStatusState)StatusMonitor)["SaveState"] = 1;
                            ((IStatusMessage)StatusMonitor)["SaveMessage"] = "Saving Summary";
                            // Cleared at the start of each save, so curves recorded by an earlier
                            // save are never inserted against this runtime.
                            _RateSets.Clear();
                            // get runtime id
                            if (CreateCommand("dbo.up_RunTime_Ins", CommandType.StoredProcedure))
                            {
                                AddCommandParameter("Study_Id", StudyID);
                                AddCommandParameter("Runtime_Nm", RuntimeName);
                                AddCommandParameter("Runtime_Dttm", DateTime.Now);
                                AddCommandParameter("Runtime_Desc", RuntimeDesc);
                                AddCommandParameter("Update_User_Id", UserID);
                                // Output parameter that receives the new runtime's identity; it is
                                // read back after execution, and every child row written below
                                // refers to it.
                                AddCommandParameter("IdentityValue", SqlDbType.Int, ParameterDirection.Output);
                                ExecuteNonQueryCommand();
                                // RuntimeID must be set here, before any bulk copy, because
                                // ProcessResult and ProcessEvent stamp it into their rows and the
                                // later queries filter on it.
                                RuntimeID = Convert.ToInt32(GetCommandParameter("IdentityValue"));
                                DisposeCommand();
                                
                                // save all rows from the data tables.
                                if (CreateBulkCopy("Result_Summary"))
                                {
                                    // Result_Summary rows are buffered in the shape of this shared
                                    // table and written in one batch after both loops.
                                    DataTable workingOutputTable=BulkCopyTables.ResultSummaryTable;
                                    SetBulkCopySource(workingOutputTable);
                                    // iterate by index to ensure sequential iterations process in order
                                    foreach (int Rindex in indexResults)
                                    {
                                        ((IStatusState)StatusMonitor)["SaveState"] = Rindex;
                                        IResultsTableCollection resEntry = Context.Results[Rindex];
                                        Dictionary<int, IResultsTableEntry> bResult = resEntry.ResultsCollection;
                                        List<int> indexData = new List<int>();
                                        indexData.AddRange(bResult.Keys);
                                        // Fiscal-year keys are sorted so each iteration's
                                        // summaries are buffered in year order.
                                        indexData.Sort();
                                        foreach (int Dindex in indexData)
                                        {
                                            IResultsTableEntry Entry = bResult[Dindex];
                                            // The summary row takes its year from
                                            // Entry.FiscalYear, while the result-value and
                                            // series-value lookups index ResultsCollection by
                                            // Fiscal_Year_Dt, so they find the entry only when its
                                            // dictionary key equals its FiscalYear.
                                            int FiscalYear = Entry.FiscalYear;
                                            ProcessResult(RuntimeID, FiscalYear, Rindex, Entry);
                                        }
                                    }
                                    // Writes all summary rows at once; the database assigns the
                                    // Result_Summary_ID values, which the next stage gets back by
                                    // querying on RunTime_Id.
                                    BulkCopyWrite();
                                    // The summary bulk copy is disposed before a new one is
                                    // created for Result_Value.
                                    DisposeBulkCopy();
                                    // do result values
                                    if (CreateBulkCopy("Result_Value"))
                                    {
                                        ((IStatusState)StatusMonitor)["SaveState"] = 1;
                                        ((IStatusMessage)StatusMonitor)["SaveMessage"] = "Saving Result Values";
                                        workingOutputTable = BulkCopyTables.ResultValueTable;
                                        SetBulkCopySource(workingOutputTable);

                                        // get a list of summaries - match adds columns up to summaries by requerying for the ids and matching the rows to keep hard coded columns out of this code.

                                        if (CreateCommand("select Result_Summary_ID, Year_Nbr, Fiscal_Year_Dt from Result_Summary (nolock) where RunTime_Id = @RunTimeID order by Result_Summary_Id,Year_Nbr,Fiscal_Year_Dt",
                                            CommandType.Text))
                                        {
                                            AddCommandParameter("RunTimeID", RuntimeID);
                                            // Fill runs the prepared Cmd; the adapter and command
                                            // are disposed right after so that a fresh command can
                                            // be created for the later stages.
                                            SqlDataAdapter adp = new SqlDataAdapter();
                                            adp.SelectCommand = Cmd;
                                            DataTable dt = new DataTable();
                                            if (dt != null)
                                            {
                                                adp.Fill(dt);
                                                adp.Dispose();
                                                DisposeCommand();
                                                int cnt = dt.Rows.Count;
                                                if (cnt > 0)
                                                {
                                                    for (int idx = 0; idx < cnt; idx++)
                                                    {
                                                        DataRow dr = dt.Rows[idx];
                                                        // Year_Nbr holds the iteration index and
                                                        // Fiscal_Year_Dt the entry's key; for example, a row
                                                        // (42, 3, 2030) attaches the class totals of
                                                        // Results[3].ResultsCollection[2030] to summary id
                                                        // 42.
                                                        int iteration = Convert.ToInt32(dr["Year_Nbr"]);
                                                        int fiscalyear = Convert.ToInt32(dr["Fiscal_Year_Dt"]);
                                                        int resultSummaryID = Convert.ToInt32(dr["Result_Summary_ID"]);
                                                        ((IStatusState)StatusMonitor)["SaveState"] = iteration;
                                                        IResultsTableCollection resEntry = Context.Results[iteration];
                                                        Dictionary<int, IResultsTableEntry> bResult = resEntry.ResultsCollection;
                                                        // An iteration or year present in the table but
                                                        // absent from the results makes this indexer throw,
                                                        // which rolls back the whole save.
                                                        IResultsTableEntry ent = bResult[fiscalyear];
                                                        ProcessResultValues(resultSummaryID, ent);
                                                    }
                                                }
                                            }
                                        }
                                        // Result values for every summary are written together,
                                        // after the loop has buffered them all.
                                        BulkCopyWrite();
                                        DisposeBulkCopy();

                                        // do Events
                                        if (CreateBulkCopy("Runtime_Event"))
                                        {
                                            DataTable workingOutputTable3 = BulkCopyTables.RuntimeEventTable;
                                            SetBulkCopySource(workingOutputTable3);
                                            ((IStatusMessage)StatusMonitor)["SaveMessage"] = "Saving Events";
                                            ((IStatusState)StatusMonitor)["SaveState"] = 1;

                                            // Uses the same sorted keys as the summary pass; each
                                            // year gets a CASH event and, when it has bond rolls,
                                            // also a ROLL event, both with direction "Out".
                                            foreach (int Rindex in indexResults)
                                            {
                                                ((IStatusState)StatusMonitor)["SaveState"] = Rindex;
                                                IResultsTableCollection resEntry = MyResults[Rindex];
                                                Dictionary<int, IResultsTableEntry> bResult = resEntry.ResultsCollection;
                                                List<int> indexData = new List<int>();
                                                indexData.AddRange(bResult.Keys);
                                                indexData.Sort();
                                                foreach (int Dindex in indexData)
                                                {
                                                    // Here the dictionary key Dindex, not
                                                    // Entry.FiscalYear, is written as Fiscal_Year_Dt,
                                                    // and the series-value passes later look entries up
                                                    // by that value.
                                                    ProcessEvent(RuntimeID, Rindex, Dindex, "CASH", "Out");
                                                    if (bResult[Dindex].BondRolls.Count > 0)
                                                        ProcessEvent(RuntimeID, Rindex, Dindex, "ROLL", "Out");
                                                }
                                            }
                                            // The events must be written before the series-value
                                            // stages, because those stages query RunTime_Event to
                                            // learn each event's id.
                                            BulkCopyWrite();
                                            DisposeBulkCopy();

                                            // do series value bond payments
                                            if (CreateBulkCopy("Series_Value"))
                                            {
                                                DataTable workingOutputTable4 = BulkCopyTables.SeriesValueTable;
                                                SetBulkCopySource(workingOutputTable4);
                                                ((IStatusMessage)StatusMonitor)["SaveMessage"] = "Saving Results";
                                                ((IStatusState)StatusMonitor)["SaveState"] = 1;
                                                // Tracks the iteration whose rows are currently
                                                // buffered; starting at 1 means the first flush
                                                // comes when a row for iteration 2 or later arrives.
                                                int myYear = 1;

                                                // this query get the respective event_id so more columns don't have to be added
                                                if(CreateCommand("select Year_Nbr, Fiscal_Year_Dt, RunTime_Event_Id from RunTime_Event (nolock) where RunTime_Id = @RunTimeID and Event_Type_Cd='CASH' order by Year_Nbr,Fiscal_Year_Dt",CommandType.Text))
                                                {
                                                    AddCommandParameter("RunTimeID", RuntimeID);
                                                    SqlDataAdapter adp = new SqlDataAdapter();
                                                    adp.SelectCommand = Cmd;
                                                    DataTable dt = new DataTable();
                                                    if (dt != null)
                                                    {
                                                        adp.Fill(dt);
                                                        adp.Dispose();
                                                        DisposeCommand();
                                                        int cnt = dt.Rows.Count;
                                                        if (cnt > 0)
                                                        {
                                                            for (int idx = 0; idx < cnt; idx++)
                                                            {
                                                                DataRow dr = dt.Rows[idx];
                                                                int iteration = Convert.ToInt32(dr["Year_Nbr"]);
                                                                int fiscalyear = Convert.ToInt32(dr["Fiscal_Year_Dt"]);
                                                                int Event_Id=Convert.ToInt32(dr["RunTime_Event_Id"]);
                                                                // Flushes each time the iteration rises, so only one
                                                                // iteration's series rows are held at a time; event
                                                                // rows for iterations 1, 1, 2, 3 flush before the
                                                                // first 2 and before the 3, and the last loop's
                                                                // leftover rows are written after the loop.
                                                                if (iteration > myYear)
                                                                {
                                                                    BulkCopyWrite();
                                                                    ClearBulkCopySource();
                                                                    myYear = iteration;
                                                                }
                                                                ((IStatusState)StatusMonitor)["SaveState"] = iteration;
                                                                IResultsTableCollection resEntry = Context.Results[iteration];
                                                                // the key is the fiscal year.
                                                                IResultsTableEntry resultEntry = resEntry.ResultsCollection[fiscalyear];
                                                                IBondCashFlowsCollection cashFlows = resultEntry.DebtCashflows;
                                                                // Besides buffering nine Series_Value rows per bond,
                                                                // this call records make-whole curves in _RateSets
                                                                // for bonds with a non-zero premium/discount.
                                                                ProcessBondCashFlows(cashFlows, Event_Id);
                                                            }
                                                            // one more bulk save.
                                                            if (BulkCopySource.Rows.Count > 0)
                                                            {
                                                                // Writes the last iteration's rows, which no rise in
                                                                // Year_Nbr flushed.
                                                                BulkCopyWrite();
                                                                ClearBulkCopySource();
                                                            }
                                                            ((IStatusState)StatusMonitor)["SaveState"] = 1;
                                                            // Curves can only be linked once the LBPD
                                                            // Series_Value rows exist in the table, which is why
                                                            // this runs after the final flush above.
                                                            if (_RateSets.Count > 0)
                                                            {
                                                                foreach (string key in _RateSets.Keys)
                                                                {
                                                                    // The parts are event id, set id and bond id, in the
                                                                    // order ProcessBondCashFlows formatted them; they
                                                                    // are passed to the query as trimmed strings.
                                                                    string[] x = key.Split('|');
                                                                    if (CreateCommand("select series_value_id from series_value (nolock) where RunTime_Event_ID = @RunTime_Event_ID and Repayment_Bond_Id = @Repayment_Bond_Id and Study_Set_ID = @Study_Set_ID and Value_Type_cd=@Value_Type_cd",
                                                                        CommandType.Text))
                                                                    {
                                                                        string RunTEventid=x[0].Trim();
                                                                        string StudySetid=x[1].Trim();
                                                                        string RepaymentBondid=x[2].Trim();
                                                                        AddCommandParameter("RunTime_Event_ID", RunTEventid);
                                                                        AddCommandParameter("Repayment_Bond_Id", RepaymentBondid);
                                                                        AddCommandParameter("Study_Set_ID", StudySetid);
                                                                        // Only the bond's LBPD row is matched: the row whose
                                                                        // value is the premium/discount that caused the
                                                                        // curve to be recorded.
                                                                        AddCommandParameter("Value_Type_cd", "LBPD");
                                                                        adp = new SqlDataAdapter();
                                                                        adp.SelectCommand = Cmd;
                                                                        dt = new DataTable();
                                                                        if (dt != null)
                                                                        {
                                                                            adp.Fill(dt);
                                                                            adp.Dispose();
                                                                            DisposeCommand();
                                                                            cnt = dt.Rows.Count;
                                                                            // When no row matches, the curve is skipped without
                                                                            // error; when several match, only the first row's id
                                                                            // is used.
                                                                            if (cnt > 0)
                                                                            {
                                                                                Dictionary<int, decimal> rates = _RateSets[key];
                                                                                DataRow dr = dt.Rows[0];
                                                                                int seriesValueID=Convert.ToInt32(dr["series_value_id"]);
                                                                                // Each curve point is inserted by a separate
                                                                                // stored-procedure call rather than through the bulk
                                                                                // copy.
                                                                                ProcessBondRateCurve(seriesValueID, rates);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // one more bulk save.
                                                                if (BulkCopySource.Rows.Count > 0)
                                                                {
                                                                    BulkCopyWrite();
                                                                    ClearBulkCopySource();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The cash-flow bulk copy is disposed before a
                                                // second one on the same Series_Value table is
                                                // created for roll rows.
                                                DisposeBulkCopy();
                                                // do the roll value bond payments
                                                // save all rows from the data tables.
                                                if (CreateBulkCopy("Series_Value"))
                                                {
                                                    DataTable workingOutputTable6 = BulkCopyTables.SeriesValueTable;
                                                    SetBulkCopySource(workingOutputTable6);
                                                    ((IStatusMessage)StatusMonitor)["SaveMessage"] = "Saving Results";
                                                    ((IStatusState)StatusMonitor)["SaveState"] = 1;
                                                    // Same per-iteration flushing as the cash-flow pass,
                                                    // here over ROLL events only.
                                                    int myYear2 = 1;

                                                    // this query get the respective event_id so more columns don't have to be added
                                                    if (CreateCommand("select Year_Nbr, Fiscal_Year_Dt, RunTime_Event_Id from RunTime_Event (nolock) where RunTime_Id = @RunTimeID and Event_Type_Cd='ROLL' order by Year_Nbr,Fiscal_Year_Dt", CommandType.Text))
                                                    {
                                                        AddCommandParameter("RunTimeID", RuntimeID);
                                                        SqlDataAdapter adp = new SqlDataAdapter();
                                                        adp.SelectCommand = Cmd;
                                                        DataTable dt = new DataTable();
                                                        if (dt != null)
                                                        {
                                                            adp.Fill(dt);
                                                            adp.Dispose();
                                                            DisposeCommand();
                                                            int cnt = dt.Rows.Count;
                                                            if (cnt > 0)
                                                            {
                                                                for (int idx = 0; idx < cnt; idx++)
                                                                {
                                                                    DataRow dr = dt.Rows[idx];
                                                                    int iteration = Convert.ToInt32(dr["Year_Nbr"]);
                                                                    int fiscalyear = Convert.ToInt32(dr["Fiscal_Year_Dt"]);
                                                                    int Event_Id = Convert.ToInt32(dr["RunTime_Event_Id"]);
                                                                    if (iteration > myYear2)
                                                                    {
                                                                        BulkCopyWrite();
                                                                        ClearBulkCopySource();
                                                                        myYear2 = iteration;
                                                                    }
                                                                    ((IStatusState)StatusMonitor)["SaveState"] = iteration;
                                                                    IResultsTableCollection resEntry = Context.Results[iteration];
                                                                    // the key is the fiscal year.
                                                                    IResultsTableEntry resultEntry = resEntry.ResultsCollection[fiscalyear];
                                                                    // ROLL events were written only for entries with
                                                                    // rolls, so this check mainly guards the call for
                                                                    // entries whose roll collection has since become
                                                                    // empty.
                                                                    if (resultEntry.BondRolls.Count > 0)
                                                                    {
                                                                        IBondRollCollection bondRolls = resultEntry.BondRolls;
                                                                        // Each roll entry becomes one ROLL row under this
                                                                        // event.
                                                                        ProcessRolls(bondRolls, Event_Id);
                                                                    }
                                                                }
                                                                // one more bulk save.
                                                                if (BulkCopySource.Rows.Count > 0)
                                                                {
                                                                    BulkCopyWrite();
                                                                    ClearBulkCopySource();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // that's it...
                                                CommitTransaction();
                                                // Set only after the commit, so a true result means
                                                // all stages are in the database.
                                                rVal = true;
                                            }
                                            else
                                            {
                                                // These throws go to the catch below, which undoes
                                                // every row written so far in this transaction.
                                                throw new Exception("Series_Value bulk copy could not be created");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Runtime_Event bulk copy could not be created");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Result Value bulk copy could not be created");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Result bulk copy could not be created");
                                }
                            }
                            else
                            {
                                throw new Exception("Runtime Command could not be created");
                            }
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // Undoes the runtime, summary, value, event, series and curve rows written in
                    // this transaction together.
                    RollbackTransaction();
                    // The error is recorded rather than rethrown; callers learn of the failure
                    // only through the false return value.
                    SetErrorMessage(ex1);
                }
                finally
                {
                    // Runs on success and on failure alike once the connection was attempted.
                    Close();
                }
            }
            return rVal;
        }
        /// <summary>
        /// Writes the seven per-class total dictionaries of one entry to Result_Value, tagging each
        /// row with a short value-type code; for example, Class_CallTotals rows get "CT" and
        /// Class_MakeWholePremiums rows get "MWP".
        /// </summary>
        private void ProcessResultValues(int ResultSummaryID, IResultsTableEntry Entry)
        {
            ProcessResultValue(ResultSummaryID, Entry.Class_AmortizationTotals, "AT");
            ProcessResultValue(ResultSummaryID, Entry.Class_CallExpenseTotals, "CCT");
            ProcessResultValue(ResultSummaryID, Entry.Class_CallTotals, "CT");
            ProcessResultValue(ResultSummaryID, Entry.Class_InterestExpenseTotals, "IT");
            ProcessResultValue(ResultSummaryID, Entry.Class_PrincipalRemainingTotals, "RP");
            ProcessResultValue(ResultSummaryID, Entry.Class_MakeWholeDiscounts, "MWD");
            ProcessResultValue(ResultSummaryID, Entry.Class_MakeWholePremiums, "MWP");
        }
        /// <summary>
        /// Adds one Result_Value row per debt-class key; a dictionary {5: 100.0, 7: 250.0} with
        /// TypeCd "IT" gives two rows, with Debt_Class_Definition_Id 5 and 7. A null dictionary
        /// adds nothing.
        /// </summary>
        private void ProcessResultValue(int ResultSummaryID, Dictionary<int, decimal> Values, string TypeCd)
        {
            if (Values != null)
            {
                foreach (int i in Values.Keys)
                {
                    decimal amt = Values[i];
                    // When NewBulkCopyRow returns false, the value is dropped without error.
                    if (NewBulkCopyRow())
                    {
                        AddBulkCopyColumnValue("Result_Summary_ID", ResultSummaryID);
                        AddBulkCopyColumnValue("result_Value_Type_Cd", TypeCd);
                        AddBulkCopyColumnValue("Debt_Class_Definition_Id", i);
                        AddBulkCopyColumnValue("Result_Value_Amt", amt);
                        AddBulkCopyColumnValue("Update_User_Id", UserID);
                        AddBulkCopyColumnValue("Update_Dttm", DateTime.Now);
                        AddBulkCopyRow();
                    }
                
                }
            }
        }
        /// <summary>
        /// Saves all rows from a bond cash flow collecton
        /// </summary>
        protected void ProcessBondCashFlows(IBondCashFlowsCollection Data, int RuntimeEventID)
        {
            // Every cash-flow row, under any class key, becomes nine Series_Value rows, one per
            // value-type code, all sharing the event, set and bond ids; the key itself is not
            // written.
            foreach (string key in Data.Flows.Keys)
            {
                foreach (IBondCashflowEntry row in Data.Flows[key])
                {
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "INT", row.InterestPaymentAmount);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "AMRT", row.AmortizationAmount);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "PRNC", row.PrincipalRemaining);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "CALL", row.CallAmount);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "CPRE", row.CallCost);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "IEA", row.FractionalInterestExpense);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "RATE", row.InterestRate);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "LBER", row.NPVMakeWholeRate);
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "LBPD", row.Premium_Discount);
                    // Only bonds with a non-zero premium/discount have their make-whole curve kept
                    // for the later rate-curve pass.
                    if (row.Premium_Discount != 0.0M)
                    {
                        string key2 = string.Format("{0}|{1}|{2}", RuntimeEventID, row.SetID, row.BondID);
                        Dictionary<int, decimal> rates = row.MakeWholeRateCurve;
                        // Dictionary.Add throws on a repeated key, so two flows with the same set
                        // and bond under one event abort the save and roll it back; a null curve
                        // may be stored and is later skipped by ProcessBondRateCurve.
                        _RateSets.Add(key2, rates);
                    }
                }

            }
        }
        /// <summary>
        /// Save all rows from bond Roll Collecton
        /// </summary>
        /// <param name="Data">IBondRollCollection</param>
        /// <param name="RuntimeEventID">Runtime event Id of parent</param>
        protected void ProcessRolls(IBondRollCollection Data, int RuntimeEventID)
        {
            string key;
            BondRollEntry row;
            // Class names are only used to reach each roll list; they are not written.
            foreach (string className in Data.Rolls.Keys)
            {
                key = className;
                foreach (IBondRollEntry rollEntry in Data.Rolls[key])
                {
                    // The cast to the concrete BondRollEntry throws for any other IBondRollEntry
                    // implementation, which aborts the save.
                    row = (BondRollEntry)rollEntry;
                    // Roll rows carry an amount of 0; they record which bonds rolled at this
                    // event, not how much.
                    ProcessBondFlow(RuntimeEventID, row.SetID, row.BondID, "ROLL", 0);
                }

            }
        }

        /// <summary>
        /// Each interval number and rate pair becomes one stored-procedure insert; for example, {1:
        /// 0.031, 2: 0.033} gives two inserts for the same Series_Value_Id. A command that cannot
        /// be created throws, which aborts the save.
        /// </summary>
        private void ProcessBondRateCurve(int Series_Value_ID, Dictionary<int, Decimal> Rates)
        {
            if (Rates != null)
            {
                foreach (int i in Rates.Keys)
                {
                    decimal amt = Rates[i];
                    if (CreateCommand("dbo.up_Payment_Rate_Curve_Ins", CommandType.StoredProcedure))
                    {
                        AddCommandParameter("Series_Value_Id", Series_Value_ID);
                        AddCommandParameter("Interval_Nbr", i);
                        AddCommandParameter("Interval_Rate", amt);
                        AddCommandParameter("Update_User_Id", UserID);
                        ExecuteNonQueryCommand();
                        DisposeCommand();
                    }
                    else
                    {
                        throw new Exception("Payment Rate Curve Command could not be created");
                    }
                }
            }
        }

        /// <summary>
        /// Adds one Series_Value row to the current bulk-copy buffer; amount is typed as object so
        /// any value passes through, including the literal 0 from ProcessRolls.
        /// </summary>
        protected void ProcessBondFlow(int RuntimeEventID, int SetId, int BondId, string type, object amount)
        {
            if (NewBulkCopyRow())
            {
                AddBulkCopyColumnValue("RunTime_Event_Id", RuntimeEventID);
                AddBulkCopyColumnValue("Value_Type_Cd", type);
                AddBulkCopyColumnValue("Repayment_Bond_Id", BondId);
                AddBulkCopyColumnValue("Study_Set_Id", SetId);
                AddBulkCopyColumnValue("Value_Amt", amount);
                AddBulkCopyColumnValue("Update_User_Id", UserID);
                AddBulkCopyColumnValue("Update_Dttm", DateTime.Now);
                AddBulkCopyRow();
            }
        }

        /// <summary>
        /// Adds one Runtime_Event row; the Year_Nbr and Fiscal_Year_Dt written here are what the
        /// series-value passes later query to recover RunTime_Event_Id.
        /// </summary>
        protected void ProcessEvent(int RunTimeID, int Iteration, int FYear, string Type, string direction)
        {
            if (NewBulkCopyRow())
            {
                AddBulkCopyColumnValue("RunTime_Id", RunTimeID);
                AddBulkCopyColumnValue("Event_Type_Cd", Type);
                AddBulkCopyColumnValue("Fiscal_Year_Dt", FYear);
                AddBulkCopyColumnValue("Year_Nbr", Iteration);
                AddBulkCopyColumnValue("Direction_Cd", direction);
                AddBulkCopyColumnValue("Update_User_Id", UserID);
                AddBulkCopyColumnValue("Update_Dttm", DateTime.Now);
                AddBulkCopyRow();
            }
        }

        /// <summary>
        /// Saves the result row to the database via bulk copy
        /// </summary>
        /// <param name="RuntimeID">Runtime Id Of Parent</param>
        /// <param name="FYear">Fiscal Year of Result</param>
        /// <param name="Iteration">Year of Result</param>
        /// <param name="Entry">IResultTableEntry</param>
        protected void ProcessResult(int RuntimeID, int FYear, int Iteration, IResultsTableEntry Entry)
        {
            // Adds one Result_Summary row; Update_Dttm is read from DateTime.Now per row, so
            // timestamps within one save can differ slightly from each other and from
            // Runtime_Dttm.
            if (NewBulkCopyRow())
            {
                AddBulkCopyColumnValue("RunTime_Id", RuntimeID);
                AddBulkCopyColumnValue("Fiscal_Year_Dt", FYear);
                AddBulkCopyColumnValue("Year_Nbr", Iteration);
                AddBulkCopyColumnValue("Surplus_Amt", Entry.SurplusAmount);
                AddBulkCopyColumnValue("Yearly_Revenue_Estimate_Amt", Entry.EstimatedRevenue);
                AddBulkCopyColumnValue("Total_Debt_Service_Amt", Entry.TotalDebtService);
                AddBulkCopyColumnValue("Federal_Debt_Service_Offset_Amt", Entry.FederalDebtServiceOffsetAmt);
                AddBulkCopyColumnValue("NonFederal_Debt_Service_Offset_Amt", Entry.NonFederalDebtServiceOffsetAmt);
                AddBulkCopyColumnValue("Current_Year_Power_Obligation_Amt", Entry.PowerObligationsAmount);
                AddBulkCopyColumnValue("Floating_Rate_Related_Expense_Amt", Entry.FloatingRateRelatedExpense);
                AddBulkCopyColumnValue("Make_Whole_Discount_Amt", Entry.MakeWholeDiscount);
                AddBulkCopyColumnValue("Make_Whole_Penalty_Amt", Entry.MakeWholePenalty);
                AddBulkCopyColumnValue("Update_User_Id", UserID);
                AddBulkCopyColumnValue("Update_Dttm", DateTime.Now);
                AddBulkCopyRow();
            }
        }

        #endregion

    }
}
