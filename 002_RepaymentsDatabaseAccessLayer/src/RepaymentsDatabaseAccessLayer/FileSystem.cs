/*
 * Builds an XML spreadsheet workbook from the repayment data in rds and writes it as text to
 * _IOStream. WriteFile creates the root with a Header and a Data style, then calls one sheet
 * method per kind of data the context reports; the call order is the sheet order. Each sheet
 * method opens a sheet with CreateWorksheet, which points the shared worksheettable field at its
 * table, and AddTableHeader and AddDataRows append rows to that latest table. Bond and expense
 * values become cell text through the Format helpers. The stream receives the markup only once the
 * document is complete.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using PluginArchitecture;
using DynamicRepaymentsAlgorithm;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Used to perform operations on repayment files stored on a client filesystem
    /// </summary>
	[Serializable]
	public class FileSystem:File_DS
	{
		StringBuilder sb;
        /// <summary>
        /// The single document that every write method builds into. It is created once in the
        /// constructor, grows with each sheet and row, and is serialized only at the end of
        /// WriteFile.
        /// </summary>
        XmlDocument xmldoc;
        /// <summary>
        /// Root element set by CreateWorkbook. CreateWorksheet appends every new sheet to it, so
        /// CreateWorkbook must run before the first sheet, or that append throws on a null field.
        /// </summary>
        XmlElement workbook;
        /// <summary>
        /// The sheet CreateWorksheet made last; each call replaces it.
        /// </summary>
        XmlElement worksheet;
        /// <summary>
        /// Table of the current sheet. AddTableHeader and AddDataRows append to this field, so each
        /// row lands in whichever sheet was created most recently; header and data calls must
        /// follow the CreateWorksheet call they belong to.
        /// </summary>
        XmlElement worksheettable;

        /// <summary>
        /// Every workbook element and attribute is created in the spreadsheet namespace under the
        /// "ss" prefix, and the sheet options in the excel namespace.
        /// </summary>
        const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";
        const string ExcelNamespace = "urn:schemas-microsoft-com:office:excel";

        /// <summary>
        /// Instantiates a new FileSystem object
        /// </summary>
        public FileSystem()
        {
            sb = new StringBuilder();
            // The document lives as long as this instance, and every node the write methods append
            // comes from its own factory methods, since XmlDocument only accepts child nodes that
            // it created itself.
            xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
        }

        protected override void ReadFile()
        {
            StreamReader dataReader = new StreamReader(_IOStream);
            rds = new RepaymentContext();
        }

        /// <summary>
        /// Builds the whole workbook in memory and then writes its markup to _IOStream in one call.
        /// Each sheet method below is guarded by its own Contains flag, and since CreateWorksheet
        /// appends to the end of the workbook, the order of these calls is the order of the sheets
        /// in the file. A null context, or one whose ContainsData is false, throws before any
        /// markup is built or written.
        /// </summary>
        protected override void WriteFile()
        {
           StreamWriter fileWriter = new StreamWriter(_IOStream);
           // The writer is not closed in this method, so AutoFlush is what pushes the markup
           // through to _IOStream as soon as Write returns; without it the text could stay in the
           // writer's buffer.
           fileWriter.AutoFlush = true;
            
            // rds is dereferenced for every flag below, so the null test has to come first in the
            // condition; the && stops before ContainsData is read when rds is null.
            if (rds != null && rds.ContainsData)
            {
                // Must come first: it adds the XML declaration and the root element and sets the
                // workbook field that every CreateWorksheet call appends to.
                CreateWorkbook();
                
                // Study Worksheet
                if (rds.ContainsStudyParameters)
                {
                    // When present, the study sheet is the first sheet, because nothing but the
                    // styles is appended to the workbook before it.
                    CreateStudyWorksheet();
                }
                
                // Class Defaults Worksheet
                if (rds.ContainsClassDefaults)
                {
                    // Class defaults read DebtClassList; the same dictionary also drives the
                    // per-class summary sheet further down.
                    CreateClassDefaultsWorksheet();
                }
                
                // Debt Data Worksheet
                if (rds.ContainsDebtData)
                {
                    // This one call can add up to five bond sheets, one per non-empty bond
                    // collection, or none at all if every collection is null or empty.
                    CreateDebtDataWorksheet();
                }

                // Variable Debt Rates Worksheet
                if (rds.ContainsBondVariableRateInformation)
                {
                    // The variable-rate and call-premium sheets write their rows in dictionary
                    // enumeration order, unlike the results sheets, which sort their year keys.
                    CreateBondVariableRateInformationWorksheet();
                }

                // Call Premium Info Worksheet
                if (rds.ContainsBondCallPremiumInformation)
                {
                    CreateBondCallPremiumInformationWorksheet();
                }

                // Expenses Data Worksheet
                if (rds.ContainsExpenseData)
                {
                    // All five expense lists go to the single Expenses sheet.
                    CreateExpenseDataWorksheet();
                }

                // Summary Results
                if (rds.ContainsSummaryResultData)
                {
                    // Both summary sheets hang on the one ContainsSummaryResultData flag and both
                    // walk rds.Results; the totals sheet is created first, so it comes before the
                    // per-class sheet.
                    CreateSummaryResultDataWorksheet();
                    CreateSummaryClassResultDataWorksheet();
                }

                // Bond Cashflow Results Worksheet
                if (rds.ContainsBondCashflowResults)
                {
                    // The cash-flow, make-whole and roll sheets also walk rds.Results, each in the
                    // same study-year then model-year order.
                    CreateBondCashflowResultsWorksheet();
                }

                // Make Whole Rate Curve Data Worksheet
                if (rds.ContainsMakeWholeCallRateCurveInformation)
                {
                    CreateMakeWholeCallRateCurveInformationWorksheet();
                }

                // Roll Info Worksheet
                if (rds.ContainsBondRollInformation)
                {
                    CreateBondRollInformationWorksheet();
                }

                // Forward Rate Data Worksheet
                if (rds.ContainsRateForwardData)
                {
                    // Adds one sheet per forward table; an empty ForwardTables dictionary adds
                    // none even when the flag is set.
                    CreateRateForwardDataWorksheet();
                }

                // Spread Rate Data Worksheet
                if (rds.ContainsRateSpreadData)
                {
                    // Spread tables come last, so their numbered sheets follow the numbered
                    // forward-rate sheets.
                    CreateRateSpreadDataWorksheet();
                }

                // OuterXml serializes the declaration and the Workbook root as one string, so the
                // stream gets the complete document in a single Write call.
                fileWriter.Write(xmldoc.OuterXml);
            }
            else
            {
                // Thrown after the writer is created but before anything is written, so the stream
                // receives no partial workbook.
                throw (new Exception("Repayments Dataset Null or Empty; Nothing to Write"));
            }
        }

        /// <summary>
        /// Writes one row for each bond roll entry. The order is study year, then model year, both
        /// ascending, and then the class order of the Rolls dictionary.
        /// </summary>
        private void CreateBondRollInformationWorksheet()
        {
            // The sheet and its header row are added before any data is read, so the sheet appears
            // whenever the flag is set, even if no roll entries exist.
            this.CreateWorksheet("Bond Rolls");

            // The third value of each header entry is not used: AddTableHeader types every caption
            // as String. The data rows below carry their own cell types.
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("className", "Class Name", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("setid", "Set ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("bondid", "Bond ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("roll_year", "Roll Year", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            Dictionary<int, IResultsTableCollection> resultsTables = this.rds.Results;

            List<int> studyYears = new List<int>();
            // Dictionary keys are copied and sorted because a Dictionary does not promise key
            // order; keys added as 2025, 2023 are visited 2023, then 2025.
            studyYears.AddRange(resultsTables.Keys);
            studyYears.Sort();

            foreach (int studyYear in studyYears)
            {
                IResultsTableCollection resultsTableCollection = resultsTables[studyYear];

                List<int> tableYears = new List<int>();
                tableYears.AddRange(resultsTableCollection.ResultsCollection.Keys);
                tableYears.Sort();

                // Each study year holds its own set of model years, sorted the same way, so rows
                // run through all model years of one study year before the next study year starts.
                foreach (int fiscalYear in tableYears)
                {
                    IResultsTableEntry resultsTableEntry = resultsTableCollection.ResultsCollection[fiscalYear];
                    IBondRollCollection bondRolls = resultsTableEntry.BondRolls;
                    Dictionary<string, List<IBondRollEntry>> bondRollEntries = bondRolls.Rolls;

                    // Neither studyYear nor fiscalYear is written to the row; they only decide the
                    // order, so a roll entry repeated under two model years gives two identical
                    // rows.
                    foreach (string className in bondRollEntries.Keys)
                    {
                        List<IBondRollEntry> bondRollEntryList = bondRollEntries[className];

                        foreach (IBondRollEntry bondRollEntry in bondRollEntryList)
                        {
                            // Clearing and reusing one list works because AddDataRows turns each
                            // value into new XML nodes at once and keeps no reference to the list.
                            ListOfDataRows.Clear();
                            ListOfDataRows.Add(new XLSColumnValue("className", className, "String"));
                            // SetID, BondID and RollYear go into Number cells, while their header
                            // captions are strings.
                            ListOfDataRows.Add(new XLSColumnValue("setid", bondRollEntry.SetID.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("bondid", bondRollEntry.BondID.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("roll_year", bondRollEntry.RollYear.ToString(), "Number"));
                            this.AddDataRows(ListOfDataRows);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one sheet for each entry in SpreadTables, numbered 1, 2, 3 in ascending key
        /// order. The number is a position and not the key, so keys {5, 9} give "Rate Spread Table
        /// 1" and "Rate Spread Table 2".
        /// </summary>
        private void CreateRateSpreadDataWorksheet()
        {
            // One header list serves every spread sheet; AddTableHeader only reads it and builds
            // fresh cells each time it is called.
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("year", "Year", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("quarter", "Quarter", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("interval", "Interval", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("spread", "Spread", "Number"));

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            // Spread tables are stored as IForwardTable, the same type as the forward tables, and
            // are walked the same way.
            Dictionary<int, IForwardTable> forwardTables = this.rds.SpreadTables;

            List<int> tableIDs = new List<int>();
            tableIDs.AddRange(forwardTables.Keys);
            tableIDs.Sort();

            // With an empty SpreadTables dictionary the loop never runs and no spread sheet is
            // created, even though the flag asked for this section.
            int tableID = 1;
            foreach (int curTableID in tableIDs)
            {
                // Each table opens its own sheet before its header, so the rows that follow land
                // in this sheet through worksheettable.
                this.CreateWorksheet("Rate Spread Table " + tableID);
                this.AddTableHeader(ListOfHeaderColumns);

                // The cast to the concrete ForwardTable throws if an entry is another
                // IForwardTable implementation; GetQuarters, GetRow and GetRate are all called on
                // that concrete type.
                ForwardTable currentTable= (ForwardTable)forwardTables[curTableID];
                List<int> quarters = currentTable.GetQuarters();
                quarters.Sort();

                // Rows are ordered by quarter, then year, then interval. For quarters {1, 2} and
                // years {2020, 2021}, the pairs run Q1 2020, Q1 2021, Q2 2020, Q2 2021, each pair
                // giving one row per interval with intervals ascending.
                foreach (int quarter in quarters)
                {
                    List<int> years = currentTable.GetQuarterYears(quarter);
                    years.Sort();

                    foreach (int year in years)
                    {
                        // The row for (year, quarter) lists the intervals; each interval is then
                        // looked up again on the table through GetRate with the same year and
                        // quarter.
                        ForwardRow currentRow = currentTable.GetRow(year, quarter);
                        List<decimal> intervals = currentRow.GetIntervals();
                        intervals.Sort();

                        foreach (decimal interval in intervals)
                        {
                            // Rates are read with Exact for every cell.
                            decimal rate = currentTable.GetRate(year, quarter, interval, RateSelectionMethod.Exact);

                            // All four cells are Number cells, and year, quarter and interval
                            // repeat on every row, so each row can be read on its own.
                            ListOfDataRows.Clear();
                            ListOfDataRows.Add(new XLSColumnValue("year", year.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("quarter", quarter.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("interval", interval.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("spread", rate.ToString(), "Number"));
                            this.AddDataRows(ListOfDataRows);
                        }
                    }
                }

                tableID++;
            }
        }

        /// <summary>
        /// Writes one sheet per entry of ForwardTables, named "Rate Forward Table 1", "Rate Forward
        /// Table 2" and so on by position in ascending key order. The walk is the one the spread
        /// sheets use: quarter, then year, then interval, each ascending, with one row per
        /// interval.
        /// </summary>
        private void CreateRateForwardDataWorksheet()
        {
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("year", "Year", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("quarter", "Quarter", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("interval", "Interval", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("rate", "Rate", "Number"));

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            // Reads ForwardTables, not SpreadTables; the two dictionaries hold the same
            // IForwardTable type but go to differently named sheets with a differently named last
            // column.
            Dictionary<int, IForwardTable> forwardTables = this.rds.ForwardTables;

            List<int> tableIDs = new List<int>();
            tableIDs.AddRange(forwardTables.Keys);
            tableIDs.Sort();

            // The sheet number counts from 1 whatever the keys are; curTableID is used only to
            // fetch the table.
            int tableID = 1;
            foreach (int curTableID in tableIDs)
            {
                this.CreateWorksheet("Rate Forward Table " + tableID);
                this.AddTableHeader(ListOfHeaderColumns);

                // Needs the concrete ForwardTable type, like the spread sheets; another
                // IForwardTable implementation makes this cast throw.
                ForwardTable currentTable = (ForwardTable)forwardTables[curTableID];
                List<int> quarters = currentTable.GetQuarters();
                quarters.Sort();
                
                foreach (int quarter in quarters)
                {
                    List<int> years = currentTable.GetQuarterYears(quarter);
                    years.Sort();

                    foreach (int year in years)
                    {
                        ForwardRow currentRow = currentTable.GetRow(year, quarter);
                        List<decimal> intervals = currentRow.GetIntervals();
                        intervals.Sort();

                        foreach (decimal interval in intervals)
                        {
                            // The rate is read at the same year, quarter and interval that the
                            // row's interval list supplied.
                            decimal rate = currentTable.GetRate(year, quarter, interval, RateSelectionMethod.Exact);

                            ListOfDataRows.Clear();
                            ListOfDataRows.Add(new XLSColumnValue("year", year.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("quarter", quarter.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("interval", interval.ToString(), "Number"));
                            // The column is named "rate" here and "spread" on the spread sheets;
                            // otherwise the four cells match.
                            ListOfDataRows.Add(new XLSColumnValue("rate", rate.ToString(), "Number"));
                            this.AddDataRows(ListOfDataRows);
                        }
                    }
                }

                tableID++;
            }
        }

        /// <summary>
        /// Writes one row per point of each bond's make-whole rate curve. Results are walked by
        /// ascending study year and model year, then cash-flow classes and entries in dictionary
        /// and list order, and each curve by ascending rate year.
        /// </summary>
        private void CreateMakeWholeCallRateCurveInformationWorksheet()
        {
            // Created before the walk, so the sheet has its header even when no entry has a curve.
            this.CreateWorksheet("Make Whole Rate Curve");

            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("className", "Class Name", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("setid", "Set ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("bondid", "Bond ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("rate_year", "Rate Year", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("rate", "Rate", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            // Shares the results walk with the cash-flow sheet, reading DebtCashflows from each
            // entry.
            Dictionary<int, IResultsTableCollection> resultsTables = this.rds.Results;

            List<int> studyYears = new List<int>();
            studyYears.AddRange(resultsTables.Keys);
            studyYears.Sort();

            foreach (int studyYear in studyYears)
            {
                IResultsTableCollection resultsTableCollection = resultsTables[studyYear];

                List<int> tableYears = new List<int>();
                tableYears.AddRange(resultsTableCollection.ResultsCollection.Keys);
                tableYears.Sort();

                foreach (int fiscalYear in tableYears)
                {
                    IResultsTableEntry resultsTableEntry = resultsTableCollection.ResultsCollection[fiscalYear];
                    IBondCashFlowsCollection cashFlows = resultsTableEntry.DebtCashflows;
                    Dictionary<string, List<IBondCashflowEntry>> cashflowEntries = cashFlows.Flows;

                    foreach (string className in cashflowEntries.Keys)
                    {
                        List<IBondCashflowEntry> cashflowEntryList = cashflowEntries[className];

                        foreach (IBondCashflowEntry cashflowEntry in cashflowEntryList)
                        {
                            // Entries with an empty curve add no rows. An entry whose curve has
                            // rate years 2031 and 2030 adds two rows, 2030 first, both carrying
                            // the same class, set ID and bond ID.
                            if (cashflowEntry.MakeWholeRateCurve.Count > 0)
                            {
                                Dictionary<int, decimal> makeWholeRates = cashflowEntry.MakeWholeRateCurve;
                                List<int> rateYears = new List<int>();
                                rateYears.AddRange(makeWholeRates.Keys);
                                rateYears.Sort();

                                foreach (int rateYear in rateYears)
                                {
                                    decimal rate = makeWholeRates[rateYear];
                                    
                                    ListOfDataRows.Clear();
                                    ListOfDataRows.Add(new XLSColumnValue("className", className, "String"));
                                    // SetID and BondID identify the bond on each curve row; as on
                                    // the roll sheet, study and model year are not written.
                                    ListOfDataRows.Add(new XLSColumnValue("setid", cashflowEntry.SetID.ToString(), "Number"));
                                    ListOfDataRows.Add(new XLSColumnValue("bondid", cashflowEntry.BondID.ToString(), "Number"));
                                    ListOfDataRows.Add(new XLSColumnValue("rate_year", rateYear.ToString(), "Number"));
                                    ListOfDataRows.Add(new XLSColumnValue("rate", rate.ToString(), "Number"));
                                    this.AddDataRows(ListOfDataRows);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row for each cash-flow entry. The order is study year, then model year, both
        /// ascending, and then the class order of the Flows dictionary.
        /// </summary>
        private void CreateBondCashflowResultsWorksheet()
        {
            // The sheet appears with its header whenever the flag is set, even if no cash-flow
            // entries exist.
            this.CreateWorksheet("Bond Cashflow Results");

            // These thirteen captions must stay in the order of the thirteen cells added per entry
            // below, since a cell is matched to its header only by position.
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("className", "Class Name", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("setid", "Set ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("bondid", "Bond ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("serialnumber", "Serial Number", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("fiscal_year", "Fiscal Year", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("amort", "Amortization", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("call", "Call", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("call_expense", "Call Cost", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("interest_rate", "Interest Rate", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("interest_payment", "Interest Payment", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("fractional_interest_expense", "Fractional Interest Payment", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("principal_remaining", "Principal Remaining", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("premium_discount", "Premium Discount", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            Dictionary<int, IResultsTableCollection> resultsTables = this.rds.Results;

            List<int> studyYears = new List<int>();
            studyYears.AddRange(resultsTables.Keys);
            studyYears.Sort();

            foreach (int studyYear in studyYears)
            {
                IResultsTableCollection resultsTableCollection = resultsTables[studyYear];

                List<int> tableYears = new List<int>();
                tableYears.AddRange(resultsTableCollection.ResultsCollection.Keys);
                tableYears.Sort();

                foreach (int fiscalYear in tableYears)
                {
                    IResultsTableEntry resultsTableEntry = resultsTableCollection.ResultsCollection[fiscalYear];
                    IBondCashFlowsCollection cashFlows = resultsTableEntry.DebtCashflows;
                    Dictionary<string, List<IBondCashflowEntry>> cashflowEntries = cashFlows.Flows;

                    // Classes follow the enumeration order of Flows and entries follow list order;
                    // only the two year levels are sorted.
                    foreach (string className in cashflowEntries.Keys)
                    {
                        List<IBondCashflowEntry> cashflowEntryList = cashflowEntries[className];

                        foreach (IBondCashflowEntry cashflowEntry in cashflowEntryList)
                        {
                            ListOfDataRows.Clear();
                            ListOfDataRows.Add(new XLSColumnValue("className", className, "String"));
                            ListOfDataRows.Add(new XLSColumnValue("setid", cashflowEntry.SetID.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("bondid", cashflowEntry.BondID.ToString(), "Number"));
                            // SerialNumber is passed as it is and typed String, while every other
                            // value in the row goes through ToString.
                            ListOfDataRows.Add(new XLSColumnValue("serialnumber", cashflowEntry.SerialNumber, "String"));
                            // fiscal_year comes from the entry's FiscalYearDate, not from the
                            // fiscalYear loop key, and is typed Number.
                            ListOfDataRows.Add(new XLSColumnValue("fiscal_year", cashflowEntry.FiscalYearDate.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("amort", cashflowEntry.AmortizationAmount.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("call", cashflowEntry.CallAmount.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("call_expense", cashflowEntry.CallCost.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("interest_rate", cashflowEntry.InterestRate.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("interest_payment", cashflowEntry.InterestPaymentAmount.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("fractional_interest_expense", cashflowEntry.FractionalInterestExpense.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("principal_remaining", cashflowEntry.PrincipalRemaining.ToString(), "Number"));
                            ListOfDataRows.Add(new XLSColumnValue("premium_discount", cashflowEntry.Premium_Discount.ToString(), "Number"));
                            this.AddDataRows(ListOfDataRows);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row for each debt class of the study in every results entry, in the order of
        /// DebtClassList.
        /// </summary>
        private void CreateSummaryClassResultDataWorksheet()
        {
            // Created only when summary data exists, right after the Summary Results sheet.
            this.CreateWorksheet("Summary Class Results");

            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("className", "Class Name", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("study_year", "Study Year", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("model_year", "Model Year", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("total_amort", "Total Amortization", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("total_interest", "Total Interest", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("total_calls", "Total Calls", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("total_call_expense", "Total Call Cost", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("total_remaining_principal", "Total Remaining Principal", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            Dictionary<int, IResultsTableCollection> resultsTables = this.rds.Results;

            List<int> studyYears = new List<int>();
            studyYears.AddRange(resultsTables.Keys);
            studyYears.Sort();

            // The row count is study years times model years times classes: 2 study years with 3
            // model years each and 4 classes give 24 rows.
            foreach (int studyYear in studyYears)
            {
                IResultsTableCollection resultsTableCollection = resultsTables[studyYear];

                List<int> tableYears = new List<int>();
                tableYears.AddRange(resultsTableCollection.ResultsCollection.Keys);
                tableYears.Sort();

                foreach (int fiscalYear in tableYears)
                {
                    // The totals dictionaries on this entry are keyed by debt class ID, which the
                    // loop below looks up class by class.
                    IResultsTableEntry resultsTableEntry = resultsTableCollection.ResultsCollection[fiscalYear];

                    // The cast to the concrete DebtClass type needs every entry in DebtClassList
                    // to be a DebtClass.
                    foreach (DebtClass debtClass in rds.DebtClassList.Values)
                    {
                        // The five amounts restart at zero for each class, so a class missing from
                        // a totals dictionary shows 0 there rather than the previous class's
                        // amount.
                        decimal Amt_Amortization = 0.0M;
                        decimal Amt_CallAmount = 0.0M;
                        decimal Amt_Interest = 0.0M;
                        decimal Amt_CallCost = 0.0M;
                        decimal Amt_PrincipalRemaining = 0.0M;

                        // Each total is looked up on its own; an ID found only in
                        // Class_AmortizationTotals gives that amount in total_amort and 0 in the
                        // four other amount columns.
                        if (resultsTableEntry.Class_AmortizationTotals.ContainsKey(debtClass.ID))
                        {
                            Amt_Amortization = resultsTableEntry.Class_AmortizationTotals[debtClass.ID];
                        }

                        if (resultsTableEntry.Class_InterestExpenseTotals.ContainsKey(debtClass.ID))
                        {
                            Amt_Interest = resultsTableEntry.Class_InterestExpenseTotals[debtClass.ID];
                        }

                        if (resultsTableEntry.Class_CallTotals.ContainsKey(debtClass.ID))
                        {
                            Amt_CallAmount = resultsTableEntry.Class_CallTotals[debtClass.ID];
                        }

                        if (resultsTableEntry.Class_CallExpenseTotals.ContainsKey(debtClass.ID))
                        {
                            Amt_CallCost = resultsTableEntry.Class_CallExpenseTotals[debtClass.ID];
                        }

                        if (resultsTableEntry.Class_PrincipalRemainingTotals.ContainsKey(debtClass.ID))
                        {
                            Amt_PrincipalRemaining = resultsTableEntry.Class_PrincipalRemainingTotals[debtClass.ID];
                        }

                        ListOfDataRows.Clear();
                        // The class name is taken from DebtClassName, while the amounts are
                        // matched by the class ID.
                        ListOfDataRows.Add(new XLSColumnValue("className", debtClass.DebtClassName, "String"));
                        // The outer loop key (studyYear) goes into the "study_year" column and the
                        // inner key into "model_year". The summary sheet keeps the same mapping,
                        // so the two sheets line up.
                        ListOfDataRows.Add(new XLSColumnValue("study_year", studyYear.ToString(), "Number"));
                        ListOfDataRows.Add(new XLSColumnValue("model_year", fiscalYear.ToString(), "Number"));
                        // Amounts go through decimal.ToString with the current culture, so a value
                        // keeps its stored scale: 12.50M is written as 12.50 where the separator
                        // is a point.
                        ListOfDataRows.Add(new XLSColumnValue("total_amort", Amt_Amortization.ToString(), "Number"));
                        ListOfDataRows.Add(new XLSColumnValue("total_interest", Amt_Interest.ToString(), "Number"));
                        ListOfDataRows.Add(new XLSColumnValue("total_calls", Amt_CallAmount.ToString(), "Number"));
                        ListOfDataRows.Add(new XLSColumnValue("total_call_expense", Amt_CallCost.ToString(), "Number"));
                        ListOfDataRows.Add(new XLSColumnValue("total_remaining_principal", Amt_PrincipalRemaining.ToString(), "Number"));
                        this.AddDataRows(ListOfDataRows);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row for each results entry. The order is study year, then model year, both
        /// ascending.
        /// </summary>
        private void CreateSummaryResultDataWorksheet()
        {
            // Its header has eleven captions and each data row eleven cells in the same order.
            this.CreateWorksheet("Summary Results");

            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("study_year", "Study Year", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("model_year", "Model Year", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("EstimatedRevenue", "Estimated Revenue", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("TotalDebtService", "Total Debtservice", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("SurplusAmount", "Surplus Amount", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("FederalDebtServiceOffsetAmt", "Federal Debtservice Offset Amt", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("NonFederalDebtServiceOffsetAmt", "NonFederal Debtservice Offset Amt", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("PowerObligationsAmount", "Power Obligations Amount", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("FloatingRateRelatedExpense", "Floating Rate Related Expense", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("MakeWholeDiscount", "Make Whole Discount", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("MakeWholePenalty", "Make Whole Penalty", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            Dictionary<int, IResultsTableCollection> resultsTables = this.rds.Results;

            List<int> studyYears = new List<int>();
            studyYears.AddRange(resultsTables.Keys);
            studyYears.Sort();

            foreach (int studyYear in studyYears)
            {
                IResultsTableCollection resultsTableCollection = resultsTables[studyYear];

                List<int> tableYears = new List<int>();
                tableYears.AddRange(resultsTableCollection.ResultsCollection.Keys);
                tableYears.Sort();

                foreach (int fiscalYear in tableYears)
                {
                    // Every amount on the row is read straight from the entry; nothing is summed
                    // here. 2 study years with 3 model years each give 6 rows.
                    IResultsTableEntry resultsTableEntry = resultsTableCollection.ResultsCollection[fiscalYear];

                    ListOfDataRows.Clear();
                    // Study and model year are the two dictionary keys, not properties of the
                    // entry.
                    ListOfDataRows.Add(new XLSColumnValue("study_year", studyYear.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("model_year", fiscalYear.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("EstimatedRevenue", resultsTableEntry.EstimatedRevenue.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("TotalDebtService", resultsTableEntry.TotalDebtService.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("SurplusAmount", resultsTableEntry.SurplusAmount.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("FederalDebtServiceOffsetAmt", resultsTableEntry.FederalDebtServiceOffsetAmt.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("NonFederalDebtServiceOffsetAmt", resultsTableEntry.NonFederalDebtServiceOffsetAmt.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("PowerObligationsAmount", resultsTableEntry.PowerObligationsAmount.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("FloatingRateRelatedExpense", resultsTableEntry.FloatingRateRelatedExpense.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("MakeWholeDiscount", resultsTableEntry.MakeWholeDiscount.ToString(), "Number"));
                    ListOfDataRows.Add(new XLSColumnValue("MakeWholePenalty", resultsTableEntry.MakeWholePenalty.ToString(), "Number"));
                    this.AddDataRows(ListOfDataRows);
                }
            }
        }

        /// <summary>
        /// Writes every expense from five lists onto one Expenses sheet, one row each, with cells
        /// built by CreateExpenseRow.
        /// </summary>
        private void CreateExpenseDataWorksheet()
        {
            // The header order must match the fourteen columns of CreateExpenseRow, because cells
            // are placed by position.
            this.CreateWorksheet("Expenses");

            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            // Each caption is the enum name itself, so the header text and the cell's name
            // attribute are the same string.
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.ExpenseYear.ToString(), ExpensePropertyName.ExpenseYear.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.MethodologyName.ToString(), ExpensePropertyName.MethodologyName.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.Scope.ToString(), ExpensePropertyName.Scope.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.Segment.ToString(), ExpensePropertyName.Segment.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.AdjustmentName.ToString(), ExpensePropertyName.AdjustmentName.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.Category.ToString(), ExpensePropertyName.Category.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.AdjustmentAmount.ToString(), ExpensePropertyName.AdjustmentAmount.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.ScopeBeginDate.ToString(), ExpensePropertyName.ScopeBeginDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.ScopeEndDate.ToString(), ExpensePropertyName.ScopeEndDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.ApprovalDate.ToString(), ExpensePropertyName.ApprovalDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.FileImportDate.ToString(), ExpensePropertyName.FileImportDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.Indicator.ToString(), ExpensePropertyName.Indicator.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.ExpenseID.ToString(), ExpensePropertyName.ExpenseID.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(ExpensePropertyName.Feeder.ToString(), ExpensePropertyName.Feeder.ToString(), "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            // Each loop below assigns the fresh list that CreateExpenseRow returns, so nothing is
            // cleared here, unlike the other sheets.
            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            // Lists are written in a fixed order: federal historical, federal projected,
            // non-federal historical, non-federal projected, then replacement. Each list must be
            // non-null, since a foreach over null throws.
            List<IExpenseObject> Expenses = this.rds.FedHistExpenses;
            foreach (IExpenseObject Expense in Expenses)
            {
                ListOfDataRows = CreateExpenseRow(Expense);
                this.AddDataRows(ListOfDataRows);
            }

            Expenses = this.rds.FedProjExpenses;
            foreach (IExpenseObject Expense in Expenses)
            {
                ListOfDataRows = CreateExpenseRow(Expense);
                this.AddDataRows(ListOfDataRows);
            }

            Expenses = this.rds.NonFedHistExpenses;
            foreach (IExpenseObject Expense in Expenses)
            {
                ListOfDataRows = CreateExpenseRow(Expense);
                this.AddDataRows(ListOfDataRows);
            }

            Expenses = this.rds.NonFedProjExpenses;
            foreach (IExpenseObject Expense in Expenses)
            {
                ListOfDataRows = CreateExpenseRow(Expense);
                this.AddDataRows(ListOfDataRows);
            }

            // The row adds no column naming the list an expense came from; list order is the only
            // grouping in the sheet.
            Expenses = this.rds.ReplacementExpenses;
            foreach (IExpenseObject Expense in Expenses)
            {
                ListOfDataRows = CreateExpenseRow(Expense);
                this.AddDataRows(ListOfDataRows);
            }
        }
        
        /// <summary>
        /// Writes one row per bond and begin date from CallPremiumInfo. Neither dictionary level is
        /// sorted, so rows follow their enumeration order.
        /// </summary>
        private void CreateBondCallPremiumInformationWorksheet()
        {
            this.CreateWorksheet("Bond Call Premium Table");

            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("bondid", "Bond ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("begin_call_date", "Begin Call Date", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("call_price", "Call Price", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            Dictionary<string, Dictionary<DateTime, ICallPremiumInfo>> callPremiumInfo = this.rds.CallPremiumInfo;
            foreach (string bondID in callPremiumInfo.Keys)
            {
                // The inner dictionary is keyed by date, so each bond contributes one row per
                // distinct begin date.
                Dictionary<DateTime, ICallPremiumInfo> bondInfo = callPremiumInfo[bondID];
                foreach (DateTime beginDate in bondInfo.Keys)
                {
                    ICallPremiumInfo premiumInfo = bondInfo[beginDate];

                    ListOfDataRows.Clear();
                    // The bond ID is read from the info object, not from the outer key, and is
                    // written as a Number cell.
                    ListOfDataRows.Add(new XLSColumnValue("bondid", premiumInfo.BondID.ToString(), "Number"));
                    // A DateTime cell takes ISO text, whatever the current culture.
                    ListOfDataRows.Add(new XLSColumnValue("begin_call_date", premiumInfo.CallDate.ToString("s"), "DateTime"));
                    // CallPrice goes through ToString and into a Number cell.
                    ListOfDataRows.Add(new XLSColumnValue("call_price", premiumInfo.CallPrice.ToString(), "Number"));
                    this.AddDataRows(ListOfDataRows);
                }
            }
        }

        /// <summary>
        /// Writes one row per bond and begin date from VariableRateInfo, in the dictionaries'
        /// enumeration order, with the rate period's begin and end dates.
        /// </summary>
        private void CreateBondVariableRateInformationWorksheet()
        {
            this.CreateWorksheet("Bond Variable Rate Table");

            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("bondid", "Bond ID", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("begin_date", "Begin Date", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("end_date", "End Date", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("interest_rate", "Interest Rate", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            Dictionary<string, Dictionary<DateTime, IVariableRateInfo>> variableRateInfo = this.rds.VariableRateInfo;
            foreach (string bondID in variableRateInfo.Keys)
            {
                Dictionary<DateTime, IVariableRateInfo> bondInfo = variableRateInfo[bondID];
                foreach (DateTime beginDate in bondInfo.Keys)
                {
                    // BeginDate and EndDate are read from the info object; the inner key is used
                    // only for the lookup.
                    IVariableRateInfo rateInfo = bondInfo[beginDate];

                    ListOfDataRows.Clear();
                    ListOfDataRows.Add(new XLSColumnValue("bondid", rateInfo.BondID.ToString(), "Number"));
                    // The "s" format gives text such as 2024-07-01T00:00:00 for both dates.
                    ListOfDataRows.Add(new XLSColumnValue("begin_date", rateInfo.BeginDate.ToString("s"), "DateTime"));
                    ListOfDataRows.Add(new XLSColumnValue("end_date",rateInfo.EndDate.ToString("s"), "DateTime"));
                    ListOfDataRows.Add(new XLSColumnValue("interest_rate",rateInfo.InterestRate.ToString(), "Number"));
                    this.AddDataRows(ListOfDataRows);
                }
            }
        }

        /// <summary>
        /// Writes up to five bond sheets that share one header of 39 columns, each row built by
        /// CreateBondRow in the same column order.
        /// </summary>
        private void CreateDebtDataWorksheet()
        {
            // The header list is built before any sheet because all five sheets reuse it;
            // AddTableHeader only reads it.
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.Active.ToString(), DebtPropertyName.Active.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.CUSIP.ToString(), DebtPropertyName.CUSIP.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.SerialNumber.ToString(), DebtPropertyName.SerialNumber.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.BondClassification.ToString(), DebtPropertyName.BondClassification.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.Class.ToString(), DebtPropertyName.Class.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.ProgramName.ToString(), DebtPropertyName.ProgramName.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.BondID.ToString(), DebtPropertyName.BondID.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.BondType.ToString(), DebtPropertyName.BondType.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.BondYear.ToString(), DebtPropertyName.BondYear.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.IssueDate.ToString(), DebtPropertyName.IssueDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.FirstAmortizationDate.ToString(), DebtPropertyName.FirstAmortizationDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.FirstCouponDate.ToString(), DebtPropertyName.FirstCouponDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.Term.ToString(), DebtPropertyName.Term.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.AmortType.ToString(), DebtPropertyName.AmortType.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.Callability.ToString(), DebtPropertyName.Callability.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.CallRedemptionType.ToString(), DebtPropertyName.CallRedemptionType.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.CallType.ToString(), DebtPropertyName.CallType.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.CallDate.ToString(), DebtPropertyName.CallDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.FirstCallDate.ToString(), DebtPropertyName.FirstCallDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.LastCallDate.ToString(), DebtPropertyName.LastCallDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.RecordCallDate.ToString(), DebtPropertyName.RecordCallDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.DeliveryDate.ToString(), DebtPropertyName.DeliveryDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.MinimumCallAmount.ToString(), DebtPropertyName.MinimumCallAmount.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.MonthsToFirstCall.ToString(), DebtPropertyName.MonthsToFirstCall.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.PartialCallAllowed.ToString(), DebtPropertyName.PartialCallAllowed.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.InterestPaymentFrequency.ToString(), DebtPropertyName.InterestPaymentFrequency.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.RateType.ToString(), DebtPropertyName.RateType.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.SpreadTableUsageIndicator.ToString(), DebtPropertyName.SpreadTableUsageIndicator.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.RollYear.ToString(), DebtPropertyName.RollYear.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.HistApprovalDate.ToString(), DebtPropertyName.HistApprovalDate.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.Rolled.ToString(), DebtPropertyName.Rolled.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.RollClass.ToString(), DebtPropertyName.RollClass.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.DayCountMethod.ToString(), DebtPropertyName.DayCountMethod.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.Spread.ToString(), DebtPropertyName.Spread.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.InitialPrincipal.ToString(), DebtPropertyName.InitialPrincipal.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.AmortizationMethod.ToString(), DebtPropertyName.AmortizationMethod.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.IncludedInEstimating.ToString(), DebtPropertyName.IncludedInEstimating.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.InterestRateForwardTable.ToString(), DebtPropertyName.InterestRateForwardTable.ToString(), "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtPropertyName.InterestRateSpreadTable.ToString(), DebtPropertyName.InterestRateSpreadTable.ToString(), "String"));

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            // bonds is reused for the historical lists and for each study-year group of the
            // dictionaries.
            List<IDebtObject> bonds;
            // A sheet is created only when its collection is non-null and non-empty, so a section
            // with no bonds leaves no empty sheet.
            if (rds.FederalHistoricalBonds != null && rds.FederalHistoricalBonds.Count > 0)
            {
                this.CreateWorksheet("Federal Historical Bonds");
                this.AddTableHeader(ListOfHeaderColumns);
                bonds = rds.FederalHistoricalBonds;
                foreach (IDebtObject bond in bonds)
                {
                    ListOfDataRows = this.CreateBondRow(bond);
                    this.AddDataRows(ListOfDataRows);
                }
            }

            if (rds.FederalProjectedBonds != null && rds.FederalProjectedBonds.Count > 0)
            {
                this.CreateWorksheet("Federal Projected Bonds");
                this.AddTableHeader(ListOfHeaderColumns);
                // Projected bonds are grouped by study year. Sorting the keys writes the groups
                // year by year; keys {2026, 2024} put the 2024 bonds first, each group in its list
                // order.
                Dictionary<int, List<IDebtObject>> projectedBonds = rds.FederalProjectedBonds;
                List<int> studyYears = new List<int>();
                studyYears.AddRange(projectedBonds.Keys);
                studyYears.Sort();
                foreach (int studyYear in studyYears)
                {
                    bonds = projectedBonds[studyYear];
                    foreach (IDebtObject bond in bonds)
                    {
                        ListOfDataRows = this.CreateBondRow(bond);
                        this.AddDataRows(ListOfDataRows);
                    }
                }
            }

            if (rds.NonFederalHistoricalBonds != null && rds.NonFederalHistoricalBonds.Count > 0)
            {
                // Same pattern as the federal historical sheet: one row per bond in list order.
                this.CreateWorksheet("NonFederal Historical Bonds");
                this.AddTableHeader(ListOfHeaderColumns);
                bonds = rds.NonFederalHistoricalBonds;
                foreach (IDebtObject bond in bonds)
                {
                    ListOfDataRows = this.CreateBondRow(bond);
                    this.AddDataRows(ListOfDataRows);
                }
            }

            if (rds.NonFederalProjectedBonds != null && rds.NonFederalProjectedBonds.Count > 0)
            {
                this.CreateWorksheet("NonFederal Projected Bonds");
                this.AddTableHeader(ListOfHeaderColumns);
                Dictionary<int, List<IDebtObject>> projectedBonds = rds.NonFederalProjectedBonds;
                List<int> studyYears = new List<int>();
                studyYears.AddRange(projectedBonds.Keys);
                studyYears.Sort();
                foreach (int studyYear in studyYears)
                {
                    bonds = projectedBonds[studyYear];
                    foreach (IDebtObject bond in bonds)
                    {
                        ListOfDataRows = this.CreateBondRow(bond);
                        this.AddDataRows(ListOfDataRows);
                    }
                }
            }

            if (rds.ReplacementBonds != null && rds.ReplacementBonds.Count > 0)
            {
                // Replacement bonds are grouped by study year like the projected ones and written
                // in ascending key order.
                this.CreateWorksheet("Replacement Bonds");
                this.AddTableHeader(ListOfHeaderColumns);
                Dictionary<int, List<IDebtObject>> replacementBonds = rds.ReplacementBonds;
                List<int> studyYears = new List<int>();
                studyYears.AddRange(replacementBonds.Keys);
                studyYears.Sort();
                foreach (int studyYear in studyYears)
                {
                    bonds = replacementBonds[studyYear];
                    foreach (IDebtObject bond in bonds)
                    {
                        ListOfDataRows = this.CreateBondRow(bond);
                        this.AddDataRows(ListOfDataRows);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row per debt class with its name and seventeen property values, under
        /// captions that differ from the cells' name attributes.
        /// </summary>
        private void CreateClassDefaultsWorksheet()
        {
            this.CreateWorksheet("Class Defaults");

            // The first column has its own key, class_name; the other seventeen use the
            // DebtClassPropertyName names as keys and a spaced caption as text.
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("class_name", "Debt Class Name", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.AmortizationRedemptionType.ToString(), "Amortization Redemption Type", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.BondClassification.ToString(), "Bond Classification", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.Callability.ToString(), "Callability", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.CallPremiumComputationMethod.ToString(), "Call Premium Computation Method", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.CallRedemptionType.ToString(), "Call Redemption Type", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.DayCountMethod.ToString(), "Daycount Method", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.InterestPaymentCalculationMethod.ToString(), "Interest Payment Calculation Method", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.InterestPaymentFrequency.ToString(), "Interest Payment Frequency", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.InterestRateForwardTable.ToString(), "Interest Rate Forward Table", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.InterestRateSpreadTable.ToString(), "Interest Rate Spread Table", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.LegacyBondType.ToString(), "Legacy Bond Type", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.MinimumCallAmount.ToString(), "Minimum Call Amount", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.MonthsToFirstCall.ToString(), "Months To First Call", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.PartialCallAllowed.ToString(), "Partial Call Allowed", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.RecordCallDate.ToString(), "Record Call Date", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.Rollability.ToString(), "Rollability", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue(DebtClassPropertyName.RollClass.ToString(), "Roll Class", "String"));
            this.AddTableHeader(ListOfHeaderColumns);

            Dictionary<string, IDebtClass> DebtClasses = rds.DebtClassList;

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();

            // Classes come in the enumeration order of DebtClassList; the name written is
            // DebtClassName, not the dictionary key.
            foreach (string classname in DebtClasses.Keys)
            {
                // Each indexer result is cast to the type the class loader stores: enums, the day
                // count's name and the table and roll class ids. The run replaces the day count name
                // with its plugin and the roll class id with the class, whose names are written.
                // A missing value type throws and no partial file is written.
                IDebtClass debtclass = DebtClasses[classname];
                ListOfDataRows.Clear();
                ListOfDataRows.Add(new XLSColumnValue("class_name", debtclass.DebtClassName, "String"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.AmortizationRedemptionType.ToString(), ((RedemptionType)debtclass[DebtClassPropertyName.AmortizationRedemptionType]).ToString(), "String"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.BondClassification.ToString(), ((BondClassification)debtclass[DebtClassPropertyName.BondClassification]).ToString(), "String"));
                // Bools are written as "1" or "0" in Boolean cells; the unboxing needs a boxed
                // bool.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.Callability.ToString(), ((bool)debtclass[DebtClassPropertyName.Callability] ? "1" : "0"), "Boolean"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.CallPremiumComputationMethod.ToString(), ((CallPremiumComputationMethod)debtclass[DebtClassPropertyName.CallPremiumComputationMethod]).ToString(), "String"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.CallRedemptionType.ToString(), ((RedemptionType)debtclass[DebtClassPropertyName.CallRedemptionType]).ToString(), "String"));
                // A plugin gives its Name and anything else its ToString; the value must be
                // non-null, since ToString is called on it directly.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.DayCountMethod.ToString(), (debtclass[DebtClassPropertyName.DayCountMethod] is IRepaymentsPlugin ? ((IRepaymentsPlugin)debtclass[DebtClassPropertyName.DayCountMethod]).Name : debtclass[DebtClassPropertyName.DayCountMethod].ToString()), "String"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.InterestPaymentCalculationMethod.ToString(), ((InterestCalculationMethod)debtclass[DebtClassPropertyName.InterestPaymentCalculationMethod]).ToString(), "String"));
                // (int) unboxes, so the value must be a boxed int exactly; a boxed long or short
                // throws InvalidCastException even when its number would fit.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.InterestPaymentFrequency.ToString(), ((int)debtclass[DebtClassPropertyName.InterestPaymentFrequency]).ToString(), "Number"));
                // The forward table value must be non-null, since ToString is called on it
                // directly.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.InterestRateForwardTable.ToString(), debtclass[DebtClassPropertyName.InterestRateForwardTable].ToString(), "String"));
                // Convert.ToString returns an empty string for a null value, so a class with no
                // spread table gets an empty cell instead of an exception.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.InterestRateSpreadTable.ToString(), Convert.ToString(debtclass[DebtClassPropertyName.InterestRateSpreadTable]), "String"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.LegacyBondType.ToString(), ((LegacyBondType)debtclass[DebtClassPropertyName.LegacyBondType]).ToString(), "String"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.MinimumCallAmount.ToString(), ((int)debtclass[DebtClassPropertyName.MinimumCallAmount]).ToString(), "Number"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.MonthsToFirstCall.ToString(), ((int)debtclass[DebtClassPropertyName.MonthsToFirstCall]).ToString(), "Number"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.PartialCallAllowed.ToString(), ((bool)debtclass[DebtClassPropertyName.PartialCallAllowed] ? "1" : "0"), "Boolean"));
                // The record call date is written as ISO text, e.g. 2024-07-01T00:00:00, in a
                // DateTime cell.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.RecordCallDate.ToString(), ((DateTime)debtclass[DebtClassPropertyName.RecordCallDate]).ToString("s"), "DateTime"));
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.Rollability.ToString(), ((bool)debtclass[DebtClassPropertyName.Rollability] ? "1" : "0"), "Boolean"));
                // RollClass gives the class's DebtClassName when it holds an IDebtClass, and
                // otherwise the ToString of whatever it holds.
                ListOfDataRows.Add(new XLSColumnValue(DebtClassPropertyName.RollClass.ToString(), (debtclass[DebtClassPropertyName.RollClass] is IDebtClass ? ((IDebtClass)debtclass[DebtClassPropertyName.RollClass]).DebtClassName : debtclass[DebtClassPropertyName.RollClass].ToString()), "String"));
                AddDataRows(ListOfDataRows);
            }
        }

        /// <summary>
        /// Writes a single data row of study parameters under thirteen captions.
        /// </summary>
        private void CreateStudyWorksheet()
        {
            // Add Tables of Study Data
            this.CreateWorksheet("Study Parameters");

            // The Number and String types on these header entries have no effect, since
            // AddTableHeader writes every caption as String.
            List<XLSColumnValue> ListOfHeaderColumns = new List<XLSColumnValue>();
            ListOfHeaderColumns.Add(new XLSColumnValue("study_id", "Study ID", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("study_nm", "Study Name", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("study_Desc", "Study Description", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("study_Purpose_nm", "Study Purpose", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("Business_line_nm", "Business Line", "String"));
            ListOfHeaderColumns.Add(new XLSColumnValue("first_model_year_dt", "Starting Model Year", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("last_model_year_dt", "Last model Year", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("Study_years_to_run_qty", "Study Years To Run", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("federal_historical_bondset_id", "Federal Historical BondSet", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("federal_projected_bondset_id", "Federal Projected BondSet", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("nonfederal_historical_bondset_id", "NonFederal Historical BondSet", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("nonfederal_projected_bondset_id", "NonFederal Projected BondSet", "Number"));
            ListOfHeaderColumns.Add(new XLSColumnValue("replacements_bondset_id", "Replacements BondSet", "Number"));
            this.AddTableHeader(ListOfHeaderColumns);

            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();
            // StudyParams must be non-null, as every value is read from it. The three text fields
            // go in without conversion; the other ten use ToString.
            ListOfDataRows.Add(new XLSColumnValue("study_id", rds.StudyParams.StudyID.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("study_nm", rds.StudyParams.StudyName, "String"));
            ListOfDataRows.Add(new XLSColumnValue("study_Desc", rds.StudyParams.StudyDescription, "String"));
            ListOfDataRows.Add(new XLSColumnValue("study_Purpose_nm", rds.StudyParams.StudyPurpose, "String"));
            // BusinessLinesIncluded is written with ToString into a String cell.
            ListOfDataRows.Add(new XLSColumnValue("Business_line_nm", rds.StudyParams.BusinessLinesIncluded.ToString(), "String"));
            ListOfDataRows.Add(new XLSColumnValue("first_model_year_dt", rds.StudyParams.StartFiscalYear.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("last_model_year_dt", rds.StudyParams.EndFiscalYear.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("Study_years_to_run_qty", rds.StudyParams.NumberOfStudyYears.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("federal_historical_bondset_id", rds.StudyParams.FederalHistoricalBondSetID.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("federal_projected_bondset_id", rds.StudyParams.FederalProjectedBondSetID.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("nonfederal_historical_bondset_id", rds.StudyParams.NonFederalHistoricalBondSetID.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("nonfederal_projected_bondset_id", rds.StudyParams.NonFederalProjectedBondSetID.ToString(), "Number"));
            ListOfDataRows.Add(new XLSColumnValue("replacements_bondset_id", rds.StudyParams.ReplacementBondSetID.ToString(), "Number"));
            this.AddDataRows(ListOfDataRows);
        }

        /// <summary>
        /// Starts the document with an XML declaration and a Workbook root holding two styles. It
        /// must run once, before any sheet is created, since every sheet is appended to the
        /// workbook field it sets.
        /// </summary>
        private void CreateWorkbook()
        {
            // CreateNode with the declaration type makes an XML declaration; it is added first so
            // it precedes the root in the output.
            XmlNode xmlnodeDeclaration = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmldoc.AppendChild(xmlnodeDeclaration);

            // The root declares the "ss" prefix for the spreadsheet namespace; the elements and
            // attributes created in that namespace below are written under it.
            this.workbook = xmldoc.CreateElement("ss:Workbook", SpreadsheetNamespace);
            // The Styles element holds the two styles that rows refer to by ID.
            XmlElement styles = xmldoc.CreateElement("ss:Styles", SpreadsheetNamespace);
            XmlElement style = xmldoc.CreateElement("ss:Style", SpreadsheetNamespace);
            // "Header" must match the StyleID that AddTableHeader puts on header rows; renaming
            // one without the other leaves header rows pointing at a style that does not exist.
            style.SetAttribute("ID", SpreadsheetNamespace, "Header");
            XmlElement font = xmldoc.CreateElement("ss:Font", SpreadsheetNamespace);
            font.SetAttribute("Bold", SpreadsheetNamespace, "1");
            style.AppendChild(font);
            styles.AppendChild(style);

            // The style variable is reused for the second style; the first is already attached to
            // styles, so reassigning the variable does not lose it.
            style = xmldoc.CreateElement("ss:Style", SpreadsheetNamespace);
            // "Data" is the style AddDataRows sets on data rows: top vertical alignment with
            // wrapped text.
            style.SetAttribute("ID", SpreadsheetNamespace, "Data");
            XmlElement alignment = xmldoc.CreateElement("ss:Alignment", SpreadsheetNamespace);
            alignment.SetAttribute("Vertical", SpreadsheetNamespace, "Top");
            alignment.SetAttribute("WrapText", SpreadsheetNamespace, "1");
            style.AppendChild(alignment);
            styles.AppendChild(style);

            // Styles are attached before any worksheet, so in the output they come ahead of every
            // sheet that CreateWorksheet adds later.
            this.workbook.AppendChild(styles);

            // Appending the root makes it the document element, after the declaration.
            this.xmldoc.AppendChild(workbook);
        }

        /// <summary>
        /// Creates a sheet named WorksheetName, attaches it to the workbook at once and makes its
        /// table the target of later rows, so a sheet with no rows still appears. The names
        /// WriteFile produces come from fixed text or a counter, so no two sheets share a name
        /// within one write.
        /// </summary>
        private void CreateWorksheet(string WorksheetName)
        {
            this.worksheet = xmldoc.CreateElement("ss:Worksheet", SpreadsheetNamespace);
            this.worksheet.SetAttribute("Name", SpreadsheetNamespace, WorksheetName);

            // WorksheetOptions and its children are created in the excel namespace with no prefix,
            // so that namespace is declared as the default namespace on the options element when
            // written.
            XmlElement worksheetoptions = xmldoc.CreateElement("WorksheetOptions", ExcelNamespace);

            // One variable, split, holds each of the three child elements in turn; every element
            // is appended before the variable is reassigned.
            XmlElement split = xmldoc.CreateElement("Selected", ExcelNamespace);
            worksheetoptions.AppendChild(split);
            split = xmldoc.CreateElement("SplitHorizontal", ExcelNamespace);
            // SplitHorizontal and TopRowBottomPane get the same fixed values on every sheet.
            split.InnerText = "510";
            worksheetoptions.AppendChild(split);
            split = xmldoc.CreateElement("TopRowBottomPane", ExcelNamespace);
            split.InnerText = "1";
            worksheetoptions.AppendChild(split);

            // The new table replaces the previous one in worksheettable, so rows added from here
            // on go to this sheet only.
            this.worksheettable = xmldoc.CreateElement("ss:Table", SpreadsheetNamespace);
            // The table is appended before the options, so within each sheet the table comes
            // first.
            this.worksheet.AppendChild(worksheettable);
            this.worksheet.AppendChild(worksheetoptions);
            // Attaching the sheet now, before any rows exist, means rows appended to
            // worksheettable later are already part of the document.
            this.workbook.AppendChild(this.worksheet);
        }

        /// <summary>
        /// Appends one row styled "Header" to the current table, with one cell per entry of Headers
        /// in list order. An empty list gives an empty row.
        /// </summary>
        private void AddTableHeader(List<XLSColumnValue> Headers)
        {
            XmlElement xmlrow = xmldoc.CreateElement("ss:Row", SpreadsheetNamespace);
            xmlrow.SetAttribute("StyleID", SpreadsheetNamespace, "Header");

            foreach (XLSColumnValue hdr in Headers)
            {
                XmlElement xmlcell = xmldoc.CreateElement("ss:Cell", SpreadsheetNamespace);
                // The name attribute carries the column key; it is set without a namespace, so it
                // is written unprefixed, unlike StyleID and Type.
                xmlcell.SetAttribute("name", hdr.PropertyName);

                XmlElement xmldata = xmldoc.CreateElement("ss:Data", SpreadsheetNamespace);
                // The header cells hold captions, so they are typed "String" whatever type the
                // column's data has.
                xmldata.SetAttribute("Type", SpreadsheetNamespace, "String");
                // Setting InnerText stores plain text, which the serializer escapes, so a caption
                // with & or < stays valid XML.
                xmldata.InnerText = hdr.ColumnValue;
                xmlcell.AppendChild(xmldata);
                xmlrow.AppendChild(xmlcell);
            }
            // The row goes to worksheettable, so CreateWorksheet must have run for this sheet
            // first.
            this.worksheettable.AppendChild(xmlrow);
        }

        /// <summary>
        /// Appends one row styled "Data" to the current table, one cell per entry in list order. It
        /// reads the list once and keeps no reference to it.
        /// </summary>
        private void AddDataRows(List<XLSColumnValue> DataRows)
        {
            XmlElement xmlrow = xmldoc.CreateElement("ss:Row", SpreadsheetNamespace);
            xmlrow.SetAttribute("StyleID", SpreadsheetNamespace, "Data");

            foreach (XLSColumnValue XLSColValue in DataRows)
            {
                XmlElement xmlcell = xmldoc.CreateElement("ss:Cell", SpreadsheetNamespace);
                xmlcell.SetAttribute("name", XLSColValue.PropertyName);

                XmlElement xmldata = xmldoc.CreateElement("ss:Data", SpreadsheetNamespace);
                // The cell type is used as given; this file passes String, Number, DateTime and
                // Boolean.
                xmldata.SetAttribute("Type", SpreadsheetNamespace, XLSColValue.Type);
                // The text is written as given, so a null property formatted as an empty string
                // gives an empty cell even when the type is DateTime or Number.
                xmldata.InnerText = XLSColValue.ColumnValue;
                xmlcell.AppendChild(xmldata);
                xmlrow.AppendChild(xmlcell);
            }
            this.worksheettable.AppendChild(xmlrow);
        }

        /// <summary>
        /// Builds the 39 cells of one bond row. Each value goes through FormatBondProperty, and
        /// each cell carries its own type, which the header does not share.
        /// </summary>
        private List<XLSColumnValue> CreateBondRow(IDebtObject bond)
        {
            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();
            // The cell types here can differ from the header's "String". For example,
            // Active is typed Number, and FormatBondProperty writes a bool as 1 or 0.
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.Active.ToString(), this.FormatBondProperty(bond,DebtPropertyName.Active), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.CUSIP.ToString(), this.FormatBondProperty(bond, DebtPropertyName.CUSIP), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.SerialNumber.ToString(), this.FormatBondProperty(bond, DebtPropertyName.SerialNumber), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.BondClassification.ToString(), this.FormatBondProperty(bond, DebtPropertyName.BondClassification), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.Class.ToString(), this.FormatBondProperty(bond, DebtPropertyName.Class), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.ProgramName.ToString(), this.FormatBondProperty(bond, DebtPropertyName.ProgramName), "String"));
            // BondID goes into a String cell here, while the roll, cash-flow and rate sheets write
            // bond IDs as Number cells.
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.BondID.ToString(), this.FormatBondProperty(bond, DebtPropertyName.BondID), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.BondType.ToString(), this.FormatBondProperty(bond, DebtPropertyName.BondType), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.BondYear.ToString(), this.FormatBondProperty(bond, DebtPropertyName.BondYear), "String"));
            // Date properties go into DateTime cells as ISO text; a null date gives an empty
            // DateTime cell.
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.IssueDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.IssueDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.FirstAmortizationDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.FirstAmortizationDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.FirstCouponDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.FirstCouponDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.Term.ToString(), this.FormatBondProperty(bond, DebtPropertyName.Term), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.AmortType.ToString(), this.FormatBondProperty(bond, DebtPropertyName.AmortType), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.Callability.ToString(), this.FormatBondProperty(bond, DebtPropertyName.Callability), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.CallRedemptionType.ToString(), this.FormatBondProperty(bond, DebtPropertyName.CallRedemptionType), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.CallType.ToString(), this.FormatBondProperty(bond, DebtPropertyName.CallType), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.CallDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.CallDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.FirstCallDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.FirstCallDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.LastCallDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.LastCallDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.RecordCallDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.RecordCallDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.DeliveryDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.DeliveryDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.MinimumCallAmount.ToString(), this.FormatBondProperty(bond, DebtPropertyName.MinimumCallAmount), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.MonthsToFirstCall.ToString(), this.FormatBondProperty(bond, DebtPropertyName.MonthsToFirstCall), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.PartialCallAllowed.ToString(), this.FormatBondProperty(bond, DebtPropertyName.PartialCallAllowed), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.InterestPaymentFrequency.ToString(), this.FormatBondProperty(bond, DebtPropertyName.InterestPaymentFrequency), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.RateType.ToString(), this.FormatBondProperty(bond, DebtPropertyName.RateType), "Number"));
            // SpreadTableUsageIndicator, Rolled and IncludedInEstimating are Boolean cells;
            // FormatBondProperty writes a bool as 1 or 0 for them.
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.SpreadTableUsageIndicator.ToString(), this.FormatBondProperty(bond, DebtPropertyName.SpreadTableUsageIndicator), "Boolean"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.RollYear.ToString(), this.FormatBondProperty(bond, DebtPropertyName.RollYear), "String"));
            // HistApprovalDate is formatted as ISO date text but typed String, so it is stored as
            // text rather than as a date.
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.HistApprovalDate.ToString(), this.FormatBondProperty(bond, DebtPropertyName.HistApprovalDate), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.Rolled.ToString(), this.FormatBondProperty(bond, DebtPropertyName.Rolled), "Boolean"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.RollClass.ToString(), this.FormatBondProperty(bond, DebtPropertyName.RollClass), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.DayCountMethod.ToString(), this.FormatBondProperty(bond, DebtPropertyName.DayCountMethod), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.Spread.ToString(), this.FormatBondProperty(bond, DebtPropertyName.Spread), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.InitialPrincipal.ToString(), this.FormatBondProperty(bond, DebtPropertyName.InitialPrincipal), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.AmortizationMethod.ToString(), this.FormatBondProperty(bond, DebtPropertyName.AmortizationMethod), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.IncludedInEstimating.ToString(), this.FormatBondProperty(bond, DebtPropertyName.IncludedInEstimating), "Boolean"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.InterestRateForwardTable.ToString(), this.FormatBondProperty(bond, DebtPropertyName.InterestRateForwardTable), "String"));
            ListOfDataRows.Add(new XLSColumnValue(DebtPropertyName.InterestRateSpreadTable.ToString(), this.FormatBondProperty(bond, DebtPropertyName.InterestRateSpreadTable), "String"));
            // The list is new for each bond, so callers can pass it straight to AddDataRows
            // without clearing anything.
            return ListOfDataRows;
        }

        /// <summary>
        /// Turns a bond property into text. A null property gives an empty string, plugins give
        /// their Name, classes give DebtClassName, dates are ISO text, forward tables give their
        /// Name, bools give 1 or 0, and any other value uses ToString.
        /// </summary>
        private string FormatBondProperty(IDebtObject bond, DebtPropertyName propertyName)
        {
            // Starts as an empty string, which is returned unchanged when the property is null.
            string propertyValue = "";
            // Checking for null first means none of the casts below ever sees null.
            if (bond[propertyName] != null)
            {
                switch (propertyName)
                {
                    // AmortizationMethod and CallType share the day count's handling: a plugin
                    // gives its Name, anything else its ToString.
                    case DebtPropertyName.AmortizationMethod:
                    case DebtPropertyName.DayCountMethod:
                    case DebtPropertyName.CallType:
                        // A loaded bond holds the day count's name, which the run replaces with
                        // its plugin.
                        propertyValue = (bond[propertyName] is IRepaymentsPlugin ? ((IRepaymentsPlugin)bond[propertyName]).Name : bond[propertyName].ToString());
                        break;
                    // Class and RollClass are cast without a type check, so they must hold an
                    // IDebtClass whenever they are non-null; any other value throws.
                    case DebtPropertyName.Class:
                    case DebtPropertyName.RollClass:
                        propertyValue = ((IDebtClass)bond[propertyName]).DebtClassName;
                        break;
                    // Each date must be a boxed DateTime for the unboxing to work; "s" gives text
                    // such as 2024-07-01T00:00:00, the same in every culture.
                    case DebtPropertyName.IssueDate:
                    case DebtPropertyName.FirstAmortizationDate:
                    case DebtPropertyName.FirstCouponDate:
                    case DebtPropertyName.FirstCallDate:
                    case DebtPropertyName.CallDate:
                    case DebtPropertyName.RecordCallDate:
                    case DebtPropertyName.LastCallDate:
                    case DebtPropertyName.DeliveryDate:
                    case DebtPropertyName.HistApprovalDate:
                        propertyValue = ((DateTime)bond[propertyName]).ToString("s");
                        break;
                    case DebtPropertyName.InterestRateForwardTable:
                        // InterestRateForwardTable and InterestRateSpreadTable must hold the concrete ForwardTable type,
                        // or the cast throws.
                        propertyValue = ((ForwardTable)bond[propertyName]).Name;
                        break;
                    case DebtPropertyName.InterestRateSpreadTable:
                        propertyValue = ((ForwardTable)bond[propertyName]).Name;
                        break;
                    default:
                        // Bools become "1" or "0" and anything else its ToString: true gives "1",
                        // 12 gives "12", and a defined enum value its member name.
                        propertyValue = bond[propertyName] is bool ? ((bool)bond[propertyName] ? "1" : "0") : bond[propertyName].ToString();
                        break;
                }
            }
            return propertyValue;
        }

        /// <summary>
        /// Builds the fourteen cells of one expense row in the header's order; each value goes
        /// through FormatExpenseProperty.
        /// </summary>
        private List<XLSColumnValue> CreateExpenseRow(IExpenseObject expense)
        {
            List<XLSColumnValue> ListOfDataRows = new List<XLSColumnValue>();
            // ExpenseYear, AdjustmentAmount and ExpenseID are Number cells, the four dates
            // DateTime cells and the rest String cells.
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.ExpenseYear.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.ExpenseYear), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.MethodologyName.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.MethodologyName), "String"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.Scope.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.Scope), "String"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.Segment.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.Segment), "String"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.AdjustmentName.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.AdjustmentName), "String"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.Category.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.Category), "String"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.AdjustmentAmount.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.AdjustmentAmount), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.ScopeBeginDate.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.ScopeBeginDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.ScopeEndDate.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.ScopeEndDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.ApprovalDate.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.ApprovalDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.FileImportDate.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.FileImportDate), "DateTime"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.Indicator.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.Indicator), "String"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.ExpenseID.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.ExpenseID), "Number"));
            ListOfDataRows.Add(new XLSColumnValue(ExpensePropertyName.Feeder.ToString(), this.FormatExpenseProperty(expense, ExpensePropertyName.Feeder), "String"));
            // A new list is returned for each expense, which is why the expense loops assign the
            // result instead of clearing a shared list.
            return ListOfDataRows;
        }

        /// <summary>
        /// Turns an expense property into text. A null property gives an empty string, the feeder
        /// gives its plugin Name, the four dates are ISO text, and any other value uses ToString.
        /// </summary>
        private string FormatExpenseProperty(IExpenseObject expense, ExpensePropertyName propertyName)
        {
            // Returned unchanged when the property is null, which gives an empty cell.
            string propertyValue = "";
            if (expense[propertyName] != null)
            {
                switch (propertyName)
                {
                    // The feeder is cast without a type check, so a non-null Feeder must be an
                    // IRepaymentsPlugin or the cast throws.
                    case ExpensePropertyName.Feeder:
                        propertyValue = ((IRepaymentsPlugin)expense[propertyName]).Name;
                        break;
                    case ExpensePropertyName.ScopeBeginDate:
                    case ExpensePropertyName.ScopeEndDate:
                    case ExpensePropertyName.ApprovalDate:
                    case ExpensePropertyName.FileImportDate:
                        // Dates are unboxed and written as ISO text, the same format the bond and
                        // rate sheets use.
                        propertyValue = ((DateTime)expense[propertyName]).ToString("s");
                        break;
                    default:
                        // There is no bool branch here, unlike FormatBondProperty, so a bool value
                        // would come out as True or False.
                        propertyValue = expense[propertyName].ToString();
                        break;
                }
            }
            return propertyValue;
        }
	}
}
