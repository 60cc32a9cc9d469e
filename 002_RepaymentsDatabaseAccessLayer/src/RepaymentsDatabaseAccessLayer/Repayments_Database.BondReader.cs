/*
 * Loads the bonds of a study set from the database and turns each result row into a debt object.
 * GetBondSet fills the context's LoadedBondSet, and GetBonds returns a list; both run the same
 * steps on one transaction: open, begin, create the command, bind Study_Set_ID, read, close,
 * dispose, commit. Any exception rolls the transaction back and is rethrown, and the connection is
 * closed on every path. Each kept row gets a StudySetBondID numbered per legacy type within a
 * year. ProcessBondReader builds the object from lookup maps on the class-level Context. The two
 * protected helpers queue rate-forward rows for bulk copy.
 */
namespace RepaymentsDatabaseAccessLayer
{
    using DynamicRepaymentsAlgorithm;
    using PluginArchitecture;
    using System;
    using System.Collections.Generic;

    public partial class Repayments_Database : DB_DS
    {
        #region Core Function

            /// <summary>
            /// Filters rows with the maps of the Context argument, but ProcessBondReader reads its
            /// maps from the class-level Context. The same Context instance is returned, with its
            /// LoadedBondSet replaced.
            /// </summary>
            private IRepaymentContext GetBondSet(IRepaymentContext Context,int BondSetID)
            {
                // Clearing comes first, so every early return below still leaves an empty set
                // rather than bonds from an earlier call.
                Context.LoadedBondSet.Clear();
                // These four counters number bonds of each legacy type within the current year.
                // LastYear holds the year of the previous kept row, starting at 0.
                int LastYear = 0;
                int RefundCounter = 0;
                int RefundRefinCounter = 0;
                int NewMoneyCounter = 0;
                int RefinCounter = 0;
                
                // A return inside this try still runs the finally block, so Close is called even
                // when Open or CreateTransaction fails.
                try
                {
                    if (BondSetID <= 0)
                        return Context;

                    if (!Open())
                        return Context;

                    if (!CreateTransaction())
                        return Context;

                    string Query = GetAllBondsQuery();
                    // When the command cannot be built, the open transaction is committed rather
                    // than rolled back, and the context comes back with an empty set.
                    if (!CreateCommand(Query, System.Data.CommandType.Text))                        
                    {
                        CommitTransaction();
                        return Context;
                    }

                    
                    // Binds the set ID to the Study_Set_ID parameter name on the command just
                    // created. This must follow CreateCommand.
                    this.AddCommandParameter("Study_Set_ID", BondSetID);

                    var Reader = ExecuteDataReaderCommand();
                    // A null reader is turned into an exception, which the catch below answers
                    // with a rollback and a rethrow.
                    if (Reader == null)
                    {
                        Exception Issue = new Exception("Could Read the study!");
                        throw Issue;
                    }
                    if (Reader.HasRows)
                    {
                        while (Reader.Read())
                        {
                            
                            string IssuerName = Convert.ToString(Reader["IssuerName"]);
                            string SeriesName = Convert.ToString(Reader["SeriesName"]);
                            string IssuerSeriesName = String.Format("{0}:{1}", IssuerName, SeriesName);
                            // A row is kept when the study ID is zero or less, when the issuer
                            // maps to the included business line, or when the mapping has entries
                            // and all lines (GenerationAndTransmission) are included. An issuer missing from the mapping is
                            // dropped only for a positive study ID.
                            if (!(Context.StudyParams.StudyID > 0 && (!Context.BusinessLineMapping.ContainsKey(IssuerName) || Context.BusinessLineMapping[IssuerName] != Context.StudyParams.BusinessLinesIncluded) && !(Context.BusinessLineMapping.Count > 0 && Context.StudyParams.BusinessLinesIncluded == BusinessLine.GenerationAndTransmission)))
                            {
                                int YearNbr = 0;
                                // A null YearNbr counts as year 0. For the first row this matches
                                // LastYear's start value, so the counters are not reset.
                                if (!Convert.IsDBNull(Reader["YearNbr"]))
                                {
                                    YearNbr = Convert.ToInt32(Reader["YearNbr"]);
                                }
                                // Counters restart whenever the year differs from the previous
                                // kept row, so numbering runs per block of consecutive same-year
                                // rows. For example, three Refund rows with years 2020, 2020 and
                                // 2021 get 100000, 100001 and 100000.
                                if (YearNbr != LastYear)
                                {
                                    RefundCounter = 0;
                                    RefundRefinCounter = 0;
                                    NewMoneyCounter = 0;
                                    RefinCounter = 0;
                                    LastYear = YearNbr;
                                }
                                IDebtObject Bond = ProcessBondReader(Reader, BondSetID);
                                // ProcessBondReader sets LegacyBondType only when the mapping
                                // has the row's type. A bond without one, like types not listed
                                // in the switch, keeps its StudySetBondID unset.
                                switch ((LegacyBondType?)Bond[DebtPropertyName.LegacyBondType])
                                {
                                    case LegacyBondType.Refund:
                                        // The post-increment uses the counter's value before
                                        // adding one. The first Refund of a year gets 100000, and
                                        // the second gets 100001.
                                        Bond[DebtPropertyName.StudySetBondID] = (100000 + RefundCounter++);
                                        break;
                                    case LegacyBondType.Refin:
                                        Bond[DebtPropertyName.StudySetBondID] = (200000 + RefinCounter++);
                                        break;
                                    case LegacyBondType.NewMoney:
                                        Bond[DebtPropertyName.StudySetBondID] = (300000 + NewMoneyCounter++);
                                        break;
                                    case LegacyBondType.RefundRefin:
                                        Bond[DebtPropertyName.StudySetBondID] = (400000 + RefundRefinCounter++);
                                        break;

                                }
                                // Bonds are keyed by their unique ID string rather than by
                                // StudySetBondID, so the numbering above can repeat across years
                                // without clashing here.
                                Context.LoadedBondSet.Add(Bond.GetUniqueIDString, Bond);
                            }
                        }
                    }
                    // The reader is closed before the command is disposed and the commit runs,
                    // because SqlClient will not commit while a reader is still open on the
                    // connection.
                    Reader.Close();

                    DisposeCommand();

                    CommitTransaction();
                }
                catch (Exception Ex)
                {
                    // Undoes the transaction and rethrows. The finally block still closes the
                    // connection.
                    RollbackTransaction();
                    throw Ex;
                }
                finally
                {
                    // Runs after every return and every exception in the try block.
                    Close();
                }
                return Context;
            }



            /// <summary>
            /// Returns a new list of bonds whose issuer matches both the business line BLine and
            /// the timeline type. StartYear and EndYear only go into the query text built by
            /// GetBondQuery; rows are not filtered by year here. The filter reads the class-level
            /// Context.
            /// </summary>
            public List<IDebtObject> GetBonds(int Study_Set_ID, BondTimeline type, BusinessLine BLine, int StartYear, int EndYear)
            {
                List<IDebtObject> ReturnList = new List<IDebtObject>();
                int LastYear = 0;
                int RefundCounter = 0;
                int RefundRefinCounter = 0;
                int NewMoneyCounter = 0;
                int RefinCounter = 0;
                try
                {
                    // Invalid IDs and connection failures give an empty list, not null.
                    if (Study_Set_ID <= 0)
                        return ReturnList;

                    if (!Open())
                        return ReturnList;

                    if (!CreateTransaction())
                        return ReturnList;

                    string Query = GetBondQuery(StartYear, EndYear);
                    // As in GetBondSet, a failed command commits the transaction and returns the
                    // still-empty list.
                    if (!CreateCommand(Query, System.Data.CommandType.Text))
                    {
                        CommitTransaction();
                        return ReturnList;
                    }


                    // Binds the set ID to the same Study_Set_ID parameter name GetBondSet uses.
                    this.AddCommandParameter("Study_Set_ID", Study_Set_ID);

                    var Reader = ExecuteDataReaderCommand();
                    if (Reader == null)
                    {
                        Exception Issue = new Exception("Could Read the study!");
                        throw Issue;
                    }
                    if (Reader.HasRows)
                    {
                        while (Reader.Read())
                        {

                            string IssuerName = Convert.ToString(Reader["IssuerName"]);
                            string SeriesName = Convert.ToString(Reader["SeriesName"]);
                            string IssuerSeriesName = String.Format("{0}:{1}", IssuerName, SeriesName);
                            // Unlike GetBondSet, there is no study-ID bypass. When the mapping is
                            // empty, no row passes, even with BusinessLine.GenerationAndTransmission.
                            // The issuer must also be mapped to the requested timeline.
                            if (((Context.BusinessLineMapping.ContainsKey(IssuerName) && Context.BusinessLineMapping[IssuerName] == BLine) || (Context.BusinessLineMapping.Count > 0 && BLine == BusinessLine.GenerationAndTransmission))
                                && Context.BondTimelineMapping.ContainsKey(IssuerName) && Context.BondTimelineMapping[IssuerName] == type)
                            {
                                int YearNbr = 0;
                                if (!Convert.IsDBNull(Reader["YearNbr"]))
                                {
                                    YearNbr = Convert.ToInt32(Reader["YearNbr"]);
                                }
                                // Same per-year reset as in GetBondSet. Only rows that pass the
                                // filter affect LastYear and the counters.
                                if (YearNbr != LastYear)
                                {
                                    RefundCounter = 0;
                                    RefundRefinCounter = 0;
                                    NewMoneyCounter = 0;
                                    RefinCounter = 0;
                                    LastYear = YearNbr;
                                }
                                IDebtObject Bond = ProcessBondReader(Reader, Study_Set_ID);
                                // A bond with no mapped legacy type, or with a type not listed
                                // here, has no StudySetBondID set.
                                switch ((LegacyBondType?)Bond[DebtPropertyName.LegacyBondType])
                                {
                                    case LegacyBondType.Refund:
                                        Bond[DebtPropertyName.StudySetBondID] = (100000 + RefundCounter++);
                                        break;
                                    case LegacyBondType.Refin:
                                        Bond[DebtPropertyName.StudySetBondID] = (200000 + RefinCounter++);
                                        break;
                                    case LegacyBondType.NewMoney:
                                        Bond[DebtPropertyName.StudySetBondID] = (300000 + NewMoneyCounter++);
                                        break;
                                    case LegacyBondType.RefundRefin:
                                        Bond[DebtPropertyName.StudySetBondID] = (400000 + RefundRefinCounter++);
                                        break;

                                }
                                // No key is used, so the list can hold two bonds with the same
                                // unique ID.
                                ReturnList.Add(Bond);
                            }
                        }
                    }
                    Reader.Close();

                    DisposeCommand();

                    CommitTransaction();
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
                return ReturnList;
            }

        #endregion

        #region Retrieve Helpers

            /// <summary>
            /// Builds one DebtObject from the reader's current row. The caller must already have
            /// called Read. Columns are read by name, and most are written only when not DBNull, so
            /// absent values stay unset on the bond. The class-level Context supplies every lookup:
            /// class, project, business line, timeline, variable rates, call premiums and legacy
            /// type.
            /// </summary>
            private IDebtObject ProcessBondReader(System.Data.SqlClient.SqlDataReader Reader, int Study_Set_ID)
            {

                // BondID is read without a null check. Convert.ToInt32 throws on DBNull, so this
                // column must be present.
                int BondID = Convert.ToInt32(Reader["BondID"]);
                string IssuerName = Convert.ToString(Reader["IssuerName"]);
                string SeriesName = Convert.ToString(Reader["SeriesName"]);
                string IssuerSeriesName = String.Format("{0}:{1}", IssuerName, SeriesName);
                DebtObject Bond = new DebtObject();
    #region Read Bond data Portion
                Bond[DebtPropertyName.BondID] = BondID;
                Bond[DebtPropertyName.SetID] = Study_Set_ID;
                Bond[DebtPropertyName.IssuerName] = IssuerName;
                Bond[DebtPropertyName.SeriesName] = SeriesName;
                Bond[DebtPropertyName.ComponentName] = Convert.ToString(Reader["ComponentName"]);

                // The key joins issuer and series with a colon, the same way the callers build
                // IssuerSeriesName. Class, project and BondType come only from a matching entry.
                if (Context.IssuerSeriesNameMap.ContainsKey(IssuerSeriesName))
                {
                    var Map = Context.IssuerSeriesNameMap[IssuerSeriesName];
                    string DebtClassName = Map.DebtClassName;
                    if (Context.DebtClassList.ContainsKey(DebtClassName))
                    {
                        Bond[DebtPropertyName.Class] = Context.DebtClassList[DebtClassName];
                        // The aggregator is found in two hops: the ID of the bond's parent debt
                        // class is turned into a name through DebtClassIDMap, then that name is
                        // looked up in DebtClassList.
                        int DebtClassID = (int)Context.DebtClassList[DebtClassName][DebtClassPropertyName.DebtClassID];
                        // DebtClassIDMap is keyed by the ID as a string, so the int is converted
                        // before the lookup.
                        if (Context.DebtClassIDMap.ContainsKey(DebtClassID.ToString()))
                        {
                            string ParentDebtClassName = Context.DebtClassIDMap[DebtClassID.ToString()];
                            if (Context.DebtClassList.ContainsKey(ParentDebtClassName))
                            {
                                Bond[DebtPropertyName.ParentDebtClassAggregator] = Context.DebtClassList[ParentDebtClassName];
                            }
                        }
                    }
                    // Project data is set only when the map has a project and ProjectMapping has
                    // its ID as a string. Both ProjectName and Project then come from the same
                    // entry.
                    if (Map.Project != null)
                    {
                        int ProjectID = Map.Project.ProjectID;
                        string SID = ProjectID.ToString();
                        if (Context.ProjectMapping.ContainsKey(SID))
                        {
                            Bond[DebtPropertyName.ProjectName] = Context.ProjectMapping[SID].SpecificProjectReportName;
                            Bond[DebtPropertyName.Project] = Context.ProjectMapping[SID];
                        }
                    }
                    // BondType.None leaves BondType unset, and the Note/Law override at
                    // the end of this method then does not apply.
                    if (Map.BondType != BondType.None)
                    {
                        Bond[DebtPropertyName.BondType] = Map.BondType;
                    }
                }

                // BusinessLine and BondTimeline are set only when the issuer has a mapping, and
                // each is checked on its own.
                if (Context.BusinessLineMapping.ContainsKey(IssuerName))
                {
                    Bond[DebtPropertyName.BusinessLine] = Context.BusinessLineMapping[IssuerName];
                }
                if (Context.BondTimelineMapping.ContainsKey(IssuerName))
                {
                    Bond[DebtPropertyName.BondTimeline] = Context.BondTimelineMapping[IssuerName];
                }
               
                // Both amounts default to 0 and take the current principal when it is present.
                // InitialPrincipal then overrides only the initial amount. For example, current
                // 800 and initial 1000 give initial 1000 and current 800.
                Bond[DebtPropertyName.InitialPrincipal] = Bond[DebtPropertyName.CurrentPrincipal] = 0.0M;
                if (!Convert.IsDBNull(Reader["CurrentPrincipal"]))
                {
                    Bond[DebtPropertyName.InitialPrincipal] = Bond[DebtPropertyName.CurrentPrincipal] = Convert.ToDecimal(Reader["CurrentPrincipal"]);
                }
                if (!Convert.IsDBNull(Reader["InitialPrincipal"]))
                {
                    Bond[DebtPropertyName.InitialPrincipal] = Convert.ToDecimal(Reader["InitialPrincipal"]);
                }
                // FirstCallDate and IssueDate default to DateTime.MinValue. The other date fields
                // stay unset unless a column supplies them.
                Bond[DebtPropertyName.FirstCallDate] = Bond[DebtPropertyName.IssueDate] = DateTime.MinValue;
                if (!Convert.IsDBNull(Reader["IssueDate"]))
                {
                    // IssueDate seeds six date fields at once, and later columns override some of
                    // them. MaturityDate replaces the maturity, final maturity and end dates.
                    // FirstInterestPayDate replaces the first coupon date, and FinalMaturityDate
                    // replaces the final maturity. A bond with only an issue date keeps it in all
                    // six.
                    Bond[DebtPropertyName.InterestCalculationEndDate] = Bond[DebtPropertyName.FirstCouponDate] = Bond[DebtPropertyName.FinalMaturityDate] = Bond[DebtPropertyName.MaturityDate] = Bond[DebtPropertyName.InterestCalculationStartDate] = Bond[DebtPropertyName.IssueDate] = Convert.ToDateTime(Reader["IssueDate"]);
                }

                if (!Convert.IsDBNull(Reader["MaturityDate"]))
                {
                    // This step sets FinalMaturityDate from MaturityDate. A non-null
                    // FinalMaturityDate column read later overrides it.
                    Bond[DebtPropertyName.InterestCalculationEndDate] = Bond[DebtPropertyName.FinalMaturityDate] = Bond[DebtPropertyName.MaturityDate] = Convert.ToDateTime(Reader["MaturityDate"]);
                }
                if (!Convert.IsDBNull(Reader["FirstCallDate"]))
                {
                    Bond[DebtPropertyName.FirstCallDate] = Convert.ToDateTime(Reader["FirstCallDate"]);
                }

                if (!Convert.IsDBNull(Reader["lastCallDate"]))
                {
                    Bond[DebtPropertyName.LastCallDate] = Convert.ToDateTime(Reader["lastCallDate"]);
                }
                if (!Convert.IsDBNull(Reader["ConversionDate"]))
                {
                    Bond[DebtPropertyName.RefinanceConversionDate] = Convert.ToDateTime(Reader["ConversionDate"]);
                }
                if (!Convert.IsDBNull(Reader["FirstInterestPayDate"]))
                {
                    Bond[DebtPropertyName.FirstCouponDate] = Convert.ToDateTime(Reader["FirstInterestPayDate"]);
                }
                if (!Convert.IsDBNull(Reader["MinimumCallAmount"]))
                {
                    Bond[DebtPropertyName.MinimumCallAmount] = Convert.ToDecimal(Reader["MinimumCallAmount"]);
                }
                if (!Convert.IsDBNull(Reader["CallPremiumAmount"]))
                {
                    Bond[DebtPropertyName.CallPremiumAmount] = Convert.ToDecimal(Reader["CallPremiumAmount"]);
                }
                if (!Convert.IsDBNull(Reader["FinalMaturityDate"]))
                {
                    Bond[DebtPropertyName.FinalMaturityDate] = Convert.ToDateTime(Reader["FinalMaturityDate"]);
                }


                if (!Convert.IsDBNull(Reader["FinalMaturityDate"]))
                {
                    Bond[DebtPropertyName.FinalMaturityDate] = Convert.ToDateTime(Reader["FinalMaturityDate"]);
                }


                if (!Convert.IsDBNull(Reader["FirstInterestRateResetDate"]))
                {
                    Bond[DebtPropertyName.FirstResetDate] = Convert.ToDateTime(Reader["FirstInterestRateResetDate"]);
                }

                if (!Convert.IsDBNull(Reader["LastInterestRateResetDate"]))
                {
                    Bond[DebtPropertyName.LastResetDate] = Convert.ToDateTime(Reader["LastInterestRateResetDate"]);
                }
                // The reset frequency and all date fields are set before GeneratePaymentDates
                // runs. The call-premium table further down iterates the PaymentDates it produces.
                if (!Convert.IsDBNull(Reader["InterestRateResetFrequency"]))
                {
                    Bond[DebtPropertyName.InterestRateResetFrequency] = Convert.ToInt32(Reader["InterestRateResetFrequency"]);
                }
                // PaymentDates must exist before the TableLookup branch below, which builds one
                // premium entry per payment date.
                Bond.GeneratePaymentDates();
                if (!Convert.IsDBNull(Reader["InterestRate"]))
                {
                    Bond[DebtPropertyName.InterestRate] = Convert.ToDecimal(Reader["InterestRate"]);
                }
                if (!Convert.IsDBNull(Reader["Denomination"]))
                {
                    Bond[DebtPropertyName.Denomination] = Convert.ToDecimal(Reader["Denomination"]);
                }
                if (!Convert.IsDBNull(Reader["MaturityDenomination"]))
                {
                    Bond[DebtPropertyName.MaturityDenomination] = Convert.ToDecimal(Reader["MaturityDenomination"]);
                }
                if (!Convert.IsDBNull(Reader["InterestCompoundingFrequency"]))
                {
                    Bond[DebtPropertyName.InterestCompoundingFrequency] = Convert.ToInt32(Reader["InterestCompoundingFrequency"]);
                }
                if (!Convert.IsDBNull(Reader["InterestPaymentFrequency"]))
                {
                    Bond[DebtPropertyName.InterestPaymentFrequency] = Convert.ToInt32(Reader["InterestPaymentFrequency"]);
                }
                if (!Convert.IsDBNull(Reader["DayCountMethod"]))
                {
                    Bond[DebtPropertyName.DayCountMethod] = Reader["DayCountMethod"].ToString();
                }


                if (!Convert.IsDBNull(Reader["InterestPayOption"]))
                {
                    // Empty strings are skipped, so InterestPayOption stays unset for a blank
                    // column. The value is stored as returned by EnumUtils, without a cast.
                    string IntOpInstring = Reader["InterestPayOption"].ToString();
                    if (!string.IsNullOrEmpty(IntOpInstring))
                    {
                        Bond[DebtPropertyName.InterestPayOption] = EnumUtils.enumValueOf(IntOpInstring, typeof(InterestPaymentOption));
                    }
                }
               
                if (!Convert.IsDBNull(Reader["InterestCalculationMethod"]))
                {
                    string IntCalcMethodCd = Reader["InterestCalculationMethod"].ToString();
                    if (!string.IsNullOrEmpty(IntCalcMethodCd))
                    {
                        InterestCalculationMethod IntCalcMethod = (InterestCalculationMethod)EnumUtils.enumValueOf(IntCalcMethodCd, typeof(InterestCalculationMethod));
                        Bond[DebtPropertyName.InterestPaymentCalculationMethod] = IntCalcMethod;
                        // A variable-rate schedule is attached only when the method is Variable
                        // and VariableRateInfo has an entry for this bond's ID as a string.
                        if (IntCalcMethod == InterestCalculationMethod.Variable && Context.VariableRateInfo.ContainsKey(BondID.ToString()))
                        {
                            var RateMap = Context.VariableRateInfo[BondID.ToString()];
                            Bond[DebtPropertyName.VariableRateSchedule] = RateMap; 
                        }
                    }
                }
                if (!Convert.IsDBNull(Reader["CallPremCompMethod"]))
                {
                    string CPCMethod = Reader["CallPremCompMethod"].ToString();
                    if (!string.IsNullOrEmpty(CPCMethod))
                    {
                        CallPremiumComputationMethod CallPremCompMethod = (CallPremiumComputationMethod)EnumUtils.enumValueOf(CPCMethod, typeof(CallPremiumComputationMethod));
                        Bond[DebtPropertyName.CallPremiumComputationMethod] = CallPremCompMethod;
                        // Only TableLookup bonds with entries in CallPremiumInfo get a
                        // per-payment-date call price table.
                        if (CallPremCompMethod == CallPremiumComputationMethod.TableLookup)
                        {
                            if (Context.CallPremiumInfo.ContainsKey(BondID.ToString()))
                            {
                                // Any existing table entries are cleared before the table is
                                // rebuilt for the new payment dates.
                                Bond.CallPremiumTable.Clear();
                                decimal LastPrice = 0.0M;
                                // The carried price starts at CallPremiumAmount when that column
                                // was present, otherwise at 0. Payment dates before the first
                                // table entry use it.
                                if (Bond[DebtPropertyName.CallPremiumAmount] != null)
                                {
                                    LastPrice = ((decimal)Bond[DebtPropertyName.CallPremiumAmount]);
                                }
                                // Each payment date gets the price of the exact-date record, or
                                // else the latest record on or before it. With no such record, it
                                // keeps the price carried from the previous date. For example,
                                // with a starting amount of 103, records of 102 at date B and 101
                                // at date D, and payment dates A through E, the prices are 103,
                                // 102, 102, 101, 101.
                                foreach (DateTime PaymentDate in Bond.PaymentDates)
                                {
                                    if (Context.CallPremiumInfo[BondID.ToString()].ContainsKey(PaymentDate))
                                    {
                                        var CallPriceRecord = Context.CallPremiumInfo[BondID.ToString()][PaymentDate];
                                        LastPrice = CallPriceRecord.CallPrice;
                                    }
                                    else
                                    {
                                        List<DateTime> KeyList = new List<DateTime>();
                                        KeyList.AddRange(Context.CallPremiumInfo[BondID.ToString()].Keys);
                                        // Sorting lets the scan stop at the first key after the
                                        // payment date. The last key it assigns is therefore the
                                        // latest one not later than that date.
                                        KeyList.Sort();
                                        foreach (var Key in KeyList)
                                        {
                                            if (Key <= PaymentDate)
                                            {
                                                var CallPriceRecord = Context.CallPremiumInfo[BondID.ToString()][Key];
                                                LastPrice = CallPriceRecord.CallPrice;
                                            }
                                            else if (Key > PaymentDate)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    Bond.CallPremiumTable[PaymentDate] = LastPrice;
                                }
                            }
                        }
                    }
                }
                // An ID missing from LegacyBondTypeMapping leaves LegacyBondType unset.
                if (!Convert.IsDBNull(Reader["LegacyBondTypeID"]))
                {
                    int LegacyBondTypeID = Convert.ToInt32(Reader["LegacyBondTypeID"]);
                    if (Context.LegacyBondTypeMapping.ContainsKey(LegacyBondTypeID))
                    {
                        Bond[DebtPropertyName.LegacyBondType] = Context.LegacyBondTypeMapping[LegacyBondTypeID];
                    }
                }
                if (!Convert.IsDBNull(Reader["AmortizationRedemptionTypeCd"]))
                {
                    // The code is trimmed before the enum lookup. Unlike the interest fields, an
                    // empty code is not skipped here.
                    string RedemptionTypeCode = Reader["AmortizationRedemptionTypeCd"].ToString().Trim();
                    RedemptionType redemType = (RedemptionType)EnumUtils.enumValueOf(RedemptionTypeCode, typeof(RedemptionType));
                    Bond[DebtPropertyName.AmortizationRedemptionType] = redemType;
                }
                if (!Convert.IsDBNull(Reader["CallRedemptionTypeCd"]))
                {
                    string RedemptionTypeCode = Reader["CallRedemptionTypeCd"].ToString().Trim();
                    RedemptionType redemType = (RedemptionType)EnumUtils.enumValueOf(RedemptionTypeCode, typeof(RedemptionType));
                    Bond[DebtPropertyName.CallRedemptionType] = redemType;

                }

                // These flags are read straight from the columns. Callability and Rollability can
                // still be cleared by the Note/Law rule at the end.
                if (!Convert.IsDBNull(Reader["Callability"]))
                {
                    Bond[DebtPropertyName.Callability] = Convert.ToBoolean(Reader["Callability"]);
                }

                if (!Convert.IsDBNull(Reader["Rollability"]))
                {
                    Bond[DebtPropertyName.Rollability] = Convert.ToBoolean(Reader["Rollability"]);
                }

                if (!Convert.IsDBNull(Reader["Taxable"]))
                {
                    Bond[DebtPropertyName.Taxable] = Convert.ToBoolean(Reader["Taxable"]);
                }

                if (!Convert.IsDBNull(Reader["PartialCallAllowed"]))
                {
                    Bond[DebtPropertyName.PartialCallAllowed] = Convert.ToBoolean(Reader["PartialCallAllowed"]);
                }
                if (!Convert.IsDBNull(Reader["PaymentPlanIndicator"]))
                {
                    Bond[DebtPropertyName.PaymentPlanInd] = Convert.ToBoolean(Reader["PaymentPlanIndicator"]);
                }

                if (!Convert.IsDBNull(Reader["RateForwardID"]))
                {
                    Bond[DebtPropertyName.RateForwardID] = Convert.ToInt32(Reader["RateForwardID"]);
                }

                if (!Convert.IsDBNull(Reader["RateSpreadID"]))
                {
                    Bond[DebtPropertyName.RateSpreadID] = Convert.ToInt32(Reader["RateSpreadID"]);
                }
                if (!Convert.IsDBNull(Reader["RequiredForwardCd"]))
                {
                    // RequiredForward keeps the trimmed code as a string and is not mapped to an
                    // enum.
                    Bond[DebtPropertyName.RequiredForward] = Reader["RequiredForwardCd"].ToString().Trim();
                }


                // This runs last so that it wins over the Callability and Rollability columns.
                // Note and Law bonds are never callable or rollable, whatever the row says.
                if (Bond[DebtPropertyName.BondType] != null)
                {
                    BondType type = (BondType)Bond[DebtPropertyName.BondType];
                    if (type == BondType.Note || type == BondType.Law)
                    {
                        Bond[DebtPropertyName.Callability] = false;
                        Bond[DebtPropertyName.Rollability] = false;
                    }
                }
    #endregion
                return Bond;
            }


        #endregion

    #region Bulk Copy

            /// <summary>
            /// Queues one bulk-copy row for a rate-forward period, stamped with UserID and the
            /// local time. Nothing is queued when NewBulkCopyRow returns false. Columns are filled
            /// between NewBulkCopyRow and AddBulkCopyRow, which commits the row.
            /// </summary>
            protected void ProcessRateForwardPeriod(int RateForwardID, int Year, int Quarter)
            {            
                if (NewBulkCopyRow())
                {
                    AddBulkCopyColumnValue("Rate_Forward_Id", RateForwardID);
                    AddBulkCopyColumnValue("Rating_Year_Dt", Year);
                    AddBulkCopyColumnValue("Rating_Quarterly_Nbr", Quarter);
                    AddBulkCopyColumnValue("Update_User_Id", UserID);
                    AddBulkCopyColumnValue("Update_Dttm", DateTime.Now);
                    AddBulkCopyRow();
                }
            }

            /// <summary>
            /// Queues one forward-rate row tied to a forward and its period, using the same begin,
            /// fill and commit sequence. RT, Interval and PC fill the series type, period number
            /// and period code columns, and rate fills Return_Rate.
            /// </summary>
            protected void ProcessForwardRates(int RateForwardID, int RateForwardPeriodID, string RT, int Interval, string PC, decimal rate)
            {
                if (NewBulkCopyRow())
                {
                    AddBulkCopyColumnValue("Rate_Forward_Id", RateForwardID);
                    AddBulkCopyColumnValue("Rate_Forward_Period_Id", RateForwardPeriodID);
                    AddBulkCopyColumnValue("Series_Type_Nm", RT);
                    AddBulkCopyColumnValue("Out_Time_Period_Nbr", Interval);
                    AddBulkCopyColumnValue("Out_Time_Period_Cd", PC);
                    AddBulkCopyColumnValue("Return_Rate", rate);
                    AddBulkCopyColumnValue("Update_User_Id", UserID);
                    AddBulkCopyColumnValue("Update_Dttm", DateTime.Now);
                    AddBulkCopyRow();
                }
            }
    #endregion

    }
}
