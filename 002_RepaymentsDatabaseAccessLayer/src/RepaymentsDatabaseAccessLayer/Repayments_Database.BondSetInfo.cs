/*
 * Loads bond-set data for repayment studies from the database into the caller's repayment context,
 * and evaluates the context's constraint sets against the loaded bonds. Every loader follows the
 * same sequence: Open, CreateTransaction, CreateCommand, bind parameters, read with a
 * SqlDataReader, close the reader, dispose the command, then commit. Any exception rolls the
 * transaction back and is rethrown, and the connection is closed in a finally block.
 * GetBondSetInfo chains the per-set loaders in a fixed order, and each one writes its results into
 * a separate collection on the context. EvaluateContextConstraints loads every configured bond set
 * and records, per constraint key, which bonds each constraint included or excluded.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PluginArchitecture;
using System.Collections.Generic;
using DynamicRepaymentsObjectModel;

namespace RepaymentsDatabaseAccessLayer
{
    public partial class Repayments_Database : DB_DS
    {

        # region IRepaymentDatabase Members
        /// <summary>
        /// Reads the projected bonds of one study set and groups them by the model year of their
        /// final maturity date. It returns an empty dictionary when Study_Set_ID is zero or
        /// negative, or when Open, CreateTransaction or CreateCommand reports failure. Rows are
        /// filtered against the instance's Context business-line mapping, not against anything
        /// stored in the database.
        /// </summary>
        public Dictionary<int, List<IDebtObject>> GetProjectedBonds(int Study_Set_ID, BusinessLine BLine, int StartYear, int EndYear)
        {
            // Maps a model year to the bonds that mature in that year; a year has a key only if at
            // least one kept bond maps to it.
            Dictionary<int, List<IDebtObject>> retVal = new Dictionary<int, List<IDebtObject>>();

            int lastModelYear = 0;

            // One running counter per legacy bond type, so bonds of different types are numbered
            // independently within their own RunID ranges.
            int fNumObligations = 0;

            int mNumObligations = 0;

            int oNumObligations = 0;

            int dNumObligations = 0;

            // Any exception raised inside this block, including the null-reader exception below,
            // goes to the catch block, which rolls back and rethrows.
            try
            {
                // A study set ID of zero or less skips all database work, and the empty dictionary
                // is returned.
                if (Study_Set_ID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            // The SQL text depends on the year range; the study set (and, when
                            // needed, the business line) are bound as parameters after the command
                            // is created.
                            string sSQL = GetBondQuery(StartYear, EndYear);

                            if (CreateCommand(sSQL, CommandType.Text))
                            {
                                AddCommandParameter("Study_Set_ID", Study_Set_ID);

                                // The business line parameter is only bound when a single line is
                                // requested. For GenerationAndTransmission, the query is run with the study set
                                // parameter alone.
                                if (!(BLine == BusinessLine.GenerationAndTransmission))
                                {
                                    AddCommandParameter("BusinessLineIncluded", BLine.ToString());
                                }

                                // A null reader is treated as a failed read and turned into an
                                // exception, so the caller never receives a partial result without
                                // knowing it.
                                SqlDataReader rdr = ExecuteDataReaderCommand();

                                if (rdr == null)
                                {
                                    Exception X = new System.Exception("Could Read the study!");
                                    throw X;
                                }

                                if (rdr.HasRows)
                                {
                                    while (rdr.Read())
                                    {
                                        // A row is kept if its issuer maps to the requested line.
                                        // When GenerationAndTransmission is requested, any row is kept as long as the
                                        // mapping has at least one entry. With an empty mapping,
                                        // no bond is loaded at all.
                                        string sIssuerName = Convert.ToString(rdr["IssuerName"]);
                                        string sSeriesName = Convert.ToString(rdr["SeriesName"]);
                                        string sIssuerSeriesKey = string.Format("{0}:{1}", sIssuerName, sSeriesName);

                                        //check if we have this classification type or not
                                        if (((Context.BusinessLineMapping.ContainsKey(sIssuerName)) &&
                                              (Context.BusinessLineMapping[sIssuerName] == BLine)) ||
                                             ((Context.BusinessLineMapping.Count > 0) &&
                                              ((BLine == BusinessLine.GenerationAndTransmission))))
                                        {
                                            int modelYear = 0;

                                            if (modelYear != lastModelYear)
                                            {
                                                fNumObligations = 0;
                                                mNumObligations = 0;
                                                dNumObligations = 0;
                                                oNumObligations = 0;
                                                lastModelYear = modelYear;
                                            }

                                            // ProcessBondReader turns the current reader row into
                                            // a debt object tagged with the study set ID; RunID is
                                            // assigned to it afterwards, below.
                                            IDebtObject bond = ProcessBondReader(rdr, Study_Set_ID);

                                            //Add a different key to each bond for each model
                                            //use defines this
                                            switch (((LegacyBondType)bond[DebtPropertyName.LegacyBondType]))
                                            {
                                                case LegacyBondType.Federal: { bond[DebtPropertyName.RunID] = 100000 + fNumObligations; fNumObligations++; }
                                                    break;
                                                case LegacyBondType.Municipal: { bond[DebtPropertyName.RunID] = 200000 + mNumObligations; mNumObligations++; }
                                                    break;
                                                case LegacyBondType.NonFederal: { bond[DebtPropertyName.RunID] = 300000 + dNumObligations; dNumObligations++; }
                                                    break;
                                                case LegacyBondType.Other: { bond[DebtPropertyName.RunID] = 400000 + oNumObligations; oNumObligations++; }
                                                    break;
                                            }

                                            // The grouping key is the model year derived from the
                                            // bond's FinalMaturityDate under the study's
                                            // fiscal-year model. The cast requires that property
                                            // to hold a DateTime; any other value throws, and the
                                            // transaction is rolled back.
                                            int yearKey = Utils.MapDateTimeToModelYear(((DateTime)bond[DebtPropertyName.FinalMaturityDate]), Context.StudyParams.FiscalYearModel);

                                            // A list is created the first time a year appears, so
                                            // a year's bonds stay in the order the reader returned
                                            // them.
                                            if (!retVal.ContainsKey(yearKey))
                                            {
                                                retVal[yearKey] = new List<IDebtObject>();
                                            }

                                            retVal[yearKey].Add(bond);
                                        }
                                    }
                                }
                                // The reader is closed and the command disposed before the commit,
                                // so the transaction has no open reader when it is committed.
                                rdr.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception X)
            {
                // Rolls back whatever transaction is active and rethrows, so a failed read never
                // returns a dictionary with only some of its rows.
                RollbackTransaction();
                throw X;
            }
            finally
            {
                // The connection is closed on both the success path and the failure path.
                Close();
            }
            return retVal;

        }
        /// <summary>
        /// Loads every bond set named in the study parameters, passes each bond through all
        /// constraint sets, and stores the collected results in Context.ConstraintEvaluation. If
        /// the context has no study ID or no constraint kind is flagged, an empty evaluation is
        /// stored instead. The same context object is returned.
        /// </summary>
        public IRepaymentContext EvaluateContextConstraints(IRepaymentContext Context)
        {
            // This empty evaluation is the one stored when the guard below fails, so callers
            // always find a non-null ConstraintEvaluation after a successful call.
            IConstraintEvaluation CE = new ConstraintEvaluation();

            // Evaluation runs only when at least one constraint kind is flagged. Call_Priority has
            // no flag here, but it is still evaluated whenever any other kind is flagged.
            if (Context != null && Context.StudyParams.StudyID > 0 &&
               (Context.Constraints.HasAdjustmentConstraints || Context.Constraints.HasAssignmentConstraints ||
                Context.Constraints.HasCallFilteringConstraints || Context.Constraints.HasCallRankingConstraints ||
                Context.Constraints.HasExceptionConstraints || Context.Constraints.HasLimitConstraints ||
                Context.Constraints.HasTimeframeConstraints))
            {
                // Collects bonds from up to five bond sets, in this order: federal historical,
                // federal projected, non-federal historical, non-federal projected, replacement. A
                // set ID of zero or less is skipped.
                List<IDebtObject> bondSets = new List<IDebtObject>();

                if (Context.StudyParams.FederalHistoricalBondSetID > 0)
                {
                    // GetBondSet fills Context.LoadedBondSet, and its values are copied out right
                    // after each call, before the next set is loaded.
                    GetBondSet(Context, Context.StudyParams.FederalHistoricalBondSetID);

                    bondSets.AddRange(Context.LoadedBondSet.Values);
                }

                if (Context.StudyParams.FederalProjectedBondSetID > 0)
                {
                    GetBondSet(Context, Context.StudyParams.FederalProjectedBondSetID);

                    bondSets.AddRange(Context.LoadedBondSet.Values);
                }

                if (Context.StudyParams.NonFederalHistoricalBondSetID > 0)
                {
                    GetBondSet(Context, Context.StudyParams.NonFederalHistoricalBondSetID);

                    bondSets.AddRange(Context.LoadedBondSet.Values);
                }

                if (Context.StudyParams.NonFederalProjectedBondSetID > 0)
                {
                    GetBondSet(Context, Context.StudyParams.NonFederalProjectedBondSetID);

                    bondSets.AddRange(Context.LoadedBondSet.Values);
                }

                if (Context.StudyParams.ReplacementBondSetID > 0)
                {
                    GetBondSet(Context, Context.StudyParams.ReplacementBondSetID);

                    bondSets.AddRange(Context.LoadedBondSet.Values);
                }

                // Evaluation restarts from a new, empty result, so the included and excluded lists
                // cover only the bonds gathered above.
                CE = new ConstraintEvaluation();

                // Each bond is checked against the sets in a fixed order, and every set writes
                // into the same evaluation. A bond can therefore appear under the keys of several
                // constraints at once.
                foreach (IDebtObject bond in bondSets)
                {
                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Exceptions]);

                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Adjustments]);

                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Timeframe]);

                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Limit_Processing]);

                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Call_Ranking]);

                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Call_Filtering]);
  
                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Assignments]);

                    CE = EvaluateConstraints(CE, bond, Context.Constraints[ConstraintSetType.Call_Priority]);
                }
            }

            Context.ConstraintEvaluation = CE;

            return Context;
        }
        /// <summary>
        /// Applies each constraint in one set to a single bond and returns the same evaluation
        /// object with the bond added to the lists. A bond is listed as included under a
        /// constraint's key when ApplyConstraint accepts it. It is listed as excluded only when
        /// ApplyConstraint rejects it and the bond's debt class is one that the constraint names.
        /// </summary>
        private IConstraintEvaluation EvaluateConstraints(IConstraintEvaluation ice, IDebtObject bond,
            Dictionary<string, IConstraintInfo> constraints)
        {
            // A null evaluation, bond or constraint set, or an empty set, leaves the evaluation
            // unchanged; this covers constraint types that the context does not define.
            if (ice != null && bond != null && constraints != null && constraints.Count > 0)
            {
                foreach (string key in constraints.Keys)
                {
                    IConstraintInfo ci = constraints[key];

                    if (ci.ApplyConstraint(bond))
                    {
                        // NumAffected lives on the constraint object, not on the evaluation. It
                        // keeps adding up across every bond and every call, and it is not reset
                        // here.
                        ci.NumAffected++;

                        if (!ice.IncludedObligations.ContainsKey(key))
                        {
                            // The list for a key is created on first use, so IncludedObligations
                            // holds keys only for constraints that accepted at least one bond.
                            ice.IncludedObligations[key] = new List<IDebtObject>();
                        }
                        ice.IncludedObligations[key].Add(bond);
                    }
                    else
                    {
                        // A bond whose Class property is not an IDebtClass keeps an empty class
                        // name here, so it is never recorded as excluded.
                        string str = "";

                        if (bond[DebtPropertyName.Class] is IDebtClass)
                        {
                            str = ((IDebtClass)bond[DebtPropertyName.Class]).DebtClassName;
                        }

                        if (str.Length > 0)
                        {
                            // A rejection counts as an exclusion only when the constraint names
                            // the bond's class. Rejected bonds of other classes are simply left
                            // out of both lists.
                            if (ci.DebtClassNames.Contains(str))
                            {
                                if (!ice.ExcludedObligations.ContainsKey(key))
                                {
                                    ice.ExcludedObligations[key] = new List<IDebtObject>();
                                }
                                ice.ExcludedObligations[key].Add(bond);
                            }
                        }
                    }
                }
            }

            return ice;
        }
        /// <summary>
        /// Fills the context with everything for one bond set, in this order: payment plans, call
        /// premiums, variable rates, expenses, then the bonds. Each loader opens and closes its own
        /// connection and transaction, so a failure in a later step leaves the earlier steps
        /// already loaded in the context. A set ID of zero or less leaves the context untouched.
        /// </summary>
        public IRepaymentContext GetBondSetInfo(IRepaymentContext Context, int BondSetID)
        {
            if (BondSetID > 0)
            {
                Context = GetPaymentPlanInfo(Context, BondSetID);

                Context = GetCallPremiumInfo(Context, BondSetID);

                Context = GetVariableRateInfo(Context, BondSetID);

                Context = GetExpenseSet(Context, BondSetID);

                // The bonds are loaded last, after the per-bond schedules and the expenses for the
                // same set are already in the context.
                Context = GetBondSet(Context, BondSetID);
            }
            return Context;
        }
        /// <summary>
        /// Replaces Context.LoadedExpenseSet with the expense rows of one study set, keeping only
        /// rows whose issuer passes the same business-line test used for bonds. Nullable columns
        /// fall back to 0, an empty string or DateTime.MinValue.
        /// </summary>
        private IRepaymentContext GetExpenseSet(IRepaymentContext Context, int BondSetID)
        {
            // The set is cleared even when BondSetID is zero or less, so in that case the call
            // leaves no expenses loaded.
            Context.LoadedExpenseSet.Clear();

            try
            {
                if (BondSetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            // Columns are aliased so the reader below can use names that match the
                            // expense properties; rows are ordered by issue, first interest,
                            // maturity and payment dates.
                            string sSQL = "SELECT Expense_Id as ExpenseID, Issuer_Nm, Series_Nm, Component_Nm, Issue_Dttm as IssueDate, First_Int_Pay_Dttm as FirstInterestDate,";

                            sSQL += " Int_Pay_Frequency_Qty as InterestPaymentFrequency, Maturity_Dttm as MaturityDate, Payment_Dttm as PaymentDate, ";
                            sSQL += " Adjustment_Amt as AdjAmount, Adjustment_Nm as AdjName  ";
                            sSQL += " FROM Expense (nolock)";
                            sSQL += " WHERE Study_Set_Id = @StudySetID ";
                            sSQL += " order by Issue_Dttm,First_Int_Pay_Dttm,Maturity_Dttm,Payment_Dttm";

                            if (CreateCommand(sSQL, CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", BondSetID);
                                SqlDataReader rdr = ExecuteDataReaderCommand();

                                if (rdr == null)
                                {
                                    Exception X = new System.Exception("Could Read the Call_Information!");
                                    throw X;
                                }

                                if (rdr.HasRows)
                                {
                                    ForwardRow obj = new ForwardRow();

                                    while (rdr.Read())
                                    {
                                        // A null issuer or series becomes an empty string, so the
                                        // lookup key below still forms, for example ":SeriesA"
                                        // when the issuer is null.
                                        string sIssuerName = "";

                                        if (!Convert.IsDBNull(rdr["Issuer_Nm"]))
                                        {
                                            sIssuerName = Convert.ToString(rdr["Issuer_Nm"]);
                                        }

                                        string sSeriesName = "";
                                        if (!Convert.IsDBNull(rdr["Series_Nm"]))
                                        {
                                            sSeriesName = Convert.ToString(rdr["Series_Nm"]);
                                        }

                                        // The "Issuer:Series" key is used only for the
                                        // IssuerSeriesNameMap lookup that finds the debt class.
                                        string key = string.Format("{0}:{1}", sIssuerName, sSeriesName);

                                        // When the study ID is positive, the row is kept if its
                                        // issuer maps to StudyParams.BusinessLinesIncluded, or if
                                        // GenerationAndTransmission is included and the mapping is
                                        // not empty. When the study ID is zero or less, every row
                                        // is kept.
                                        if (((Context.StudyParams.StudyID > 0) &&
                                            (((Context.BusinessLineMapping.ContainsKey(sIssuerName)) &&
                                               (Context.BusinessLineMapping[sIssuerName] ==
                                                 Context.StudyParams.BusinessLinesIncluded)) ||
                                              ((Context.BusinessLineMapping.Count > 0) &&
                                               ((Context.StudyParams.BusinessLinesIncluded == BusinessLine.GenerationAndTransmission))))) ||
                                              (Context.StudyParams.StudyID <= 0))
                                        {
                                            int ExpenseID = 0;
                                            if (!Convert.IsDBNull(rdr["ExpenseID"]))
                                            {
                                                ExpenseID = Convert.ToInt32(rdr["ExpenseID"]);
                                            }

                                            string sComponentName = "";
                                            if (!Convert.IsDBNull(rdr["Component_Nm"]))
                                            {
                                                sComponentName = Convert.ToString(rdr["Component_Nm"]);
                                            }

                                            DateTime dtIssueDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(rdr["IssueDate"]))
                                            {
                                                dtIssueDate = Convert.ToDateTime(rdr["IssueDate"]);
                                            }

                                            DateTime dtFirstInterestDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(rdr["FirstInterestDate"]))
                                            {
                                                dtFirstInterestDate = Convert.ToDateTime(rdr["FirstInterestDate"]);
                                            }

                                            DateTime dtMaturityDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(rdr["MaturityDate"]))
                                            {
                                                dtMaturityDate = Convert.ToDateTime(rdr["MaturityDate"]);
                                            }

                                            DateTime dtPaymentDate = DateTime.MinValue;
                                            if (!Convert.IsDBNull(rdr["PaymentDate"]))
                                            {
                                                dtPaymentDate = Convert.ToDateTime(rdr["PaymentDate"]);
                                            }

                                            int nInterestPayFrequency = 0;
                                            if (!Convert.IsDBNull(rdr["InterestPaymentFrequency"]))
                                            {
                                                nInterestPayFrequency = Convert.ToInt32(rdr["InterestPaymentFrequency"]);
                                            }

                                            // A missing maturity date takes the payment date, and
                                            // a missing payment date takes the maturity date. For
                                            // example, a row with only a payment date gets that
                                            // date as both; a row with neither keeps
                                            // DateTime.MinValue in both.
                                            if (dtMaturityDate == DateTime.MinValue)
                                            {
                                                dtMaturityDate = dtPaymentDate;
                                            }
                                            else if (dtPaymentDate == DateTime.MinValue)
                                            {
                                                dtPaymentDate = dtMaturityDate;
                                            }

                                            decimal dAdjustAmt = 0.0M;
                                            if (!Convert.IsDBNull(rdr["AdjAmount"]))
                                            {
                                                dAdjustAmt = Convert.ToDecimal(rdr["AdjAmount"]);
                                            }

                                            string sAdjName = "";
                                            if (!Convert.IsDBNull(rdr["AdjName"]))
                                            {
                                                sAdjName = (string)rdr["AdjName"];
                                            }

                                            // The debt class name comes from the issuer/series
                                            // map; without an entry, the classification and legacy
                                            // factor below are not set at all.
                                            string sDebtClassName = "";

                                            if (Context.IssuerSeriesNameMap.ContainsKey(key))
                                            {
                                                IIssuerSeriesMapInfo iisInfo = Context.IssuerSeriesNameMap[key];

                                                sDebtClassName = iisInfo.DebtClassName;
                                            }
                                            IExpenseObject expense =
                                                new DynamicRepaymentsAlgorithm.ExpenseObject();

                                            expense[ExpensePropertyName.ExpenseID] = ExpenseID;

                                            expense[ExpensePropertyName.StudySetID] = BondSetID;

                                            expense[ExpensePropertyName.IssuerName] = sIssuerName;

                                            expense[ExpensePropertyName.SeriesName] = sSeriesName;

                                            expense[ExpensePropertyName.ComponentName] = sComponentName;

                                            // An issuer missing from the business-line mapping
                                            // keeps BusinessLine.None; such rows can be present
                                            // only when the study ID is zero or less.
                                            expense[ExpensePropertyName.BusinessLine] = BusinessLine.None;

                                            if (Context.BusinessLineMapping.ContainsKey(sIssuerName))
                                            {
                                                expense[ExpensePropertyName.BusinessLine] = Context.BusinessLineMapping[sIssuerName];
                                            }

                                            // Both the classification and the legacy factor come
                                            // from the context's debt class list, and only when
                                            // the class name is non-empty and present in that
                                            // list.
                                            if (!string.IsNullOrEmpty(sDebtClassName) && Context.DebtClassList.ContainsKey(sDebtClassName))
                                            {
                                                expense[ExpensePropertyName.ExpenseClassification] =
                                                    (BondClassification)Context.DebtClassList[sDebtClassName][DebtClassPropertyName.BondClassification];

                                                expense[ExpensePropertyName.LegacyFactor] =
                                                    Context.DebtClassList[sDebtClassName][DebtClassPropertyName.LegacyFactor];
                                            }

                                            expense[ExpensePropertyName.IssueDate] = dtIssueDate;

                                            expense[ExpensePropertyName.FirstCouponDate] = dtFirstInterestDate;

                                            expense[ExpensePropertyName.PaymentDate] = dtPaymentDate;

                                            expense[ExpensePropertyName.MaturityDate] = dtMaturityDate;

                                            expense[ExpensePropertyName.InterestPaymentFrequency] = nInterestPayFrequency;

                                            expense[ExpensePropertyName.AdjustmentName] = sAdjName;

                                            expense[ExpensePropertyName.AdjustmentAmount] = dAdjustAmt;

                                            // Expenses are keyed by their ID as a string; an
                                            // expense with a null ID is stored under "0".
                                            Context.LoadedExpenseSet.Add(ExpenseID.ToString(), expense);
                                        }
                                    }
                                }
                                rdr.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception X)
            {
                RollbackTransaction();
                throw X;
            }
            finally
            {
                Close();
            }
            return Context;
        }
        /// <summary>
        /// Replaces Context.VariableRateInfo with the rate periods of one bond set. The result is a
        /// map from bond ID string to a map from period begin date to rate info.
        /// </summary>
        private IRepaymentContext GetVariableRateInfo(IRepaymentContext Context, int BondSetID)
        {
            Context.VariableRateInfo.Clear();
            try
            {
                if (BondSetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            // Joins bonds to the study set through bond_set, so only bonds that
                            // belong to the set and have rate rows are returned, ordered by bond
                            // and begin date.
                            string sSQL = "select vr.repayment_bond_id as BondID,vr.begin_dttm as BeginDate,vr.end_dttm as EndDate,vr.interest_rate as Rate  ";
                            sSQL += " FROM repayment_bond r (nolock), bond_set b (nolock), variable_rate vr (nolock) ";
                            sSQL += " WHERE r.Repayment_Bond_Id = b.Repayment_Bond_Id ";
                            sSQL += " AND vr.repayment_bond_id = r.Repayment_Bond_Id ";
                            sSQL += " AND b.Study_Set_Id = @StudySetID ";
                            sSQL += " order by vr.Repayment_Bond_Id, vr.Begin_dttm";

                            if (CreateCommand(sSQL, CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", BondSetID);
                                SqlDataReader rdr = ExecuteDataReaderCommand();

                                if (rdr == null)
                                {
                                    Exception X = new System.Exception("Could Read the Call_Information!");
                                    throw X;
                                }

                                if (rdr.HasRows)
                                {
                                    while (rdr.Read())
                                    {
                                        int bondID = 0;

                                        // A null bond ID becomes 0, so all such rows are grouped
                                        // under the key "0".
                                        if (!Convert.IsDBNull(rdr["BondID"]))
                                        {
                                            bondID = Convert.ToInt32(rdr["BondID"]);
                                        }

                                        // Begin and end dates are converted without a DBNull
                                        // check, so both columns must be non-null for the read to
                                        // succeed.
                                        DateTime dtStart = Convert.ToDateTime(rdr["BeginDate"]);

                                        DateTime dtEnd = Convert.ToDateTime(rdr["EndDate"]);

                                        decimal rate = 0.0M;

                                        if (!Convert.IsDBNull(rdr["Rate"]))
                                        {
                                            rate = Convert.ToDecimal(rdr["Rate"]);
                                        }

                                        Dictionary<DateTime, IVariableRateInfo> rateList;

                                        // A bond's inner map is created on its first row and
                                        // reused for its later rows; storing it back under the
                                        // same key covers both cases.
                                        if (!Context.VariableRateInfo.ContainsKey(bondID.ToString()))
                                        {
                                            rateList = new Dictionary<DateTime, IVariableRateInfo>();
                                        }
                                        else
                                        {
                                            rateList = Context.VariableRateInfo[bondID.ToString()];
                                        }

                                        // Periods are keyed by begin date, so if a bond has two
                                        // rows with the same begin date, the one read later
                                        // replaces the earlier one.
                                        rateList[dtStart] = new VariableRateInfo(bondID, dtStart, dtEnd, rate);

                                        Context.VariableRateInfo[bondID.ToString()] = rateList;
                                    }
                                }
                                rdr.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception X)
            {
                RollbackTransaction();
                throw X;
            }
            finally
            {
                Close();
            }
            return Context;
        }
        /// <summary>
        /// Replaces Context.CallPremiumInfo with the call schedule of one bond set. The result is a
        /// map from bond ID string to a map from call date to call price.
        /// </summary>
        private IRepaymentContext GetCallPremiumInfo(IRepaymentContext Context, int BondSetID)
        {
            Context.CallPremiumInfo.Clear();

            try
            {
                if (BondSetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            string sSQL = "SELECT r.Repayment_Bond_Id as BondID, c.Call_Dttm as CallDate, c.Call_Price_Amt as CallPremium ";
                            sSQL += " FROM repayment_bond r (nolock), bond_set b (nolock), Call_Information c (nolock)";
                            sSQL += " WHERE r.Repayment_Bond_Id = b.Repayment_Bond_Id ";
                            sSQL += " AND c.Repayment_Bond_Id = r.Repayment_Bond_Id ";
                            sSQL += " AND b.Study_Set_Id = @StudySetID ";
                            sSQL += " order by r.Repayment_Bond_Id,c.Call_Dttm";

                            if (CreateCommand(sSQL, CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", BondSetID);
                                SqlDataReader rdr = ExecuteDataReaderCommand();

                                if (rdr == null)
                                {
                                    Exception X = new System.Exception("Could Read the Call_Information!");
                                    throw X;
                                }

                                if (rdr.HasRows)
                                {
                                    while (rdr.Read())
                                    {
                                        int bondID = 0;

                                        if (!Convert.IsDBNull(rdr["BondID"]))
                                        {
                                            bondID = Convert.ToInt32(rdr["BondID"]);
                                        }

                                        // The call date is converted without a DBNull check, so it
                                        // must be non-null; a null call price becomes 0.
                                        DateTime dtCall = Convert.ToDateTime(rdr["CallDate"]);

                                        decimal callPrice = 0.0M;

                                        if (!Convert.IsDBNull(rdr["CallPremium"]))
                                        {
                                            callPrice = Convert.ToDecimal(rdr["CallPremium"]);
                                        }

                                        Dictionary<DateTime, ICallPremiumInfo> callList;

                                        if (!Context.CallPremiumInfo.ContainsKey(bondID.ToString()))
                                        {
                                            callList = new Dictionary<DateTime, ICallPremiumInfo>();
                                        }
                                        else
                                        {
                                            callList = Context.CallPremiumInfo[bondID.ToString()];
                                        }

                                        // Calls are keyed by date, so a later row for the same
                                        // bond and date replaces the earlier one.
                                        callList[dtCall] = new CallPremiumInfo(bondID, dtCall, callPrice);

                                        Context.CallPremiumInfo[bondID.ToString()] = callList;
                                    }
                                }
                                rdr.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception X)
            {
                RollbackTransaction();
                throw X;
            }
            finally
            {
                Close();
            }
            return Context;
        }
        /// <summary>
        /// Builds the payment plans of one bond set as a map from bond ID string to a map from
        /// payment date to amount. The built map is assigned to Context.PaymentPlanInfo only when
        /// the query returns rows.
        /// </summary>
        private IRepaymentContext GetPaymentPlanInfo(IRepaymentContext Context, int BondSetID)
        {
            Context.PaymentPlanInfo.Clear();

            try
            {
                if (BondSetID > 0)
                {
                    if (Open())
                    {
                        if (CreateTransaction())
                        {
                            string sSQL = "SELECT r.Repayment_Bond_Id as BondID, c.Payment_Dttm as PaymentDttm, c.Payment_Amt as PaymentAmt ";
                            sSQL += " FROM repayment_bond r (nolock), bond_set b (nolock), payment_plan c (nolock)";
                            sSQL += " WHERE r.Repayment_Bond_Id = b.Repayment_Bond_Id ";
                            sSQL += " AND c.Repayment_Bond_Id = r.Repayment_Bond_Id ";
                            sSQL += " AND b.Study_Set_Id = @StudySetID ";
                            // Rows are ordered by bond and then by payment amount rather than by
                            // date, which decides which row is kept when two rows share a date.
                            sSQL += " order by r.Repayment_Bond_Id,c.Payment_Amt";

                            if (CreateCommand(sSQL, CommandType.Text))
                            {
                                AddCommandParameter("StudySetID", BondSetID);
                                SqlDataReader rdr = ExecuteDataReaderCommand();

                                if (rdr == null)
                                {
                                    Exception X = new System.Exception("Could Read the Payment Plan Information!");
                                    throw X;
                                }

                                if (rdr.HasRows)
                                {
                                    // The plans are gathered in a local map and assigned as a
                                    // whole once the read is done. With no rows, the context keeps
                                    // the collection that was cleared at the start.
                                    Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>> BondPaymentPlanSets =
                                        new Dictionary<string, Dictionary<DateTime, IPaymentPlanInfo>>();

                                    while (rdr.Read())
                                    {
                                        int bondID = 0;

                                        if (!Convert.IsDBNull(rdr["BondID"]))
                                        {
                                            bondID = Convert.ToInt32(rdr["BondID"]);
                                        }

                                        // The payment date is converted without a DBNull check, so
                                        // it must be non-null; a null amount becomes 0.
                                        DateTime dttm = Convert.ToDateTime(rdr["PaymentDttm"]);

                                        decimal paymentAmount = 0.0M;

                                        if (!Convert.IsDBNull(rdr["PaymentAmt"]))
                                        {
                                            paymentAmount = Convert.ToDecimal(rdr["PaymentAmt"]);
                                        }

                                        Dictionary<DateTime, IPaymentPlanInfo> payList;

                                        if (!BondPaymentPlanSets.ContainsKey(bondID.ToString()))
                                        {
                                            payList = new Dictionary<DateTime, IPaymentPlanInfo>();
                                        }
                                        else
                                        {
                                            payList = BondPaymentPlanSets[bondID.ToString()];
                                        }

                                        // With the amount ordering, a repeated date keeps the row
                                        // read last. For example, rows of 100 and 250 for the same
                                        // bond and date leave 250 in the plan.
                                        payList[dttm] = new PaymentPlanInfo(bondID, dttm, paymentAmount);

                                        BondPaymentPlanSets[bondID.ToString()] = payList;
                                    }
                                    Context.PaymentPlanInfo = BondPaymentPlanSets;
                                }
                                rdr.Close();
                                DisposeCommand();
                            }
                            CommitTransaction();
                        }
                    }
                }
            }
            catch (Exception X)
            {
                RollbackTransaction();
                throw X;
            }
            finally
            {
                Close();
            }
            return Context;
        }
    
        #endregion
    }
}
