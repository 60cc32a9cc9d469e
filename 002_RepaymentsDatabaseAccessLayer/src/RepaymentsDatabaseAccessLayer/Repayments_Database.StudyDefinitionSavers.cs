/*
 * Writes the study definition held in Context (debt classes, issuer/series mappings, series,
 * issuers and projects) to the database, and chooses what a read or write action does. Each saver
 * uses a typed table adapter bound to the shared Conn and Trans and loads the current rows. It
 * turns each entity's New, Changed and Delete flags into added, edited or deleted rows and sends
 * them in one Update. It then reloads the table to learn the database IDs, and re-keys the
 * matching Context dictionary so each surviving entity carries that ID. PerformWriteAction picks a
 * global update, a study creation or a study update, and PerformReadAction sets StudyID and the
 * global flag before loading the context.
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
        /// <summary>
        /// Doubles each single quote so a name can sit inside a quoted DataTable.Select literal;
        /// for example O'Neil becomes O''Neil. Null stays null, and string.Format renders it as an
        /// empty string, so the filter becomes a match on ''.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Debt class names must be unique within a study, because saved rows are matched back to
        /// Context entries by name. A second pass rewrites roll-class references from old IDs to
        /// the database IDs.
        /// </summary>
        private void SaveDebtClasses()
        {
            DebtRepayments_DynamicDataSetTableAdapters.Debt_Class_DefinitionTableAdapter tableAdapter = new DebtRepayments_DynamicDataSetTableAdapters.Debt_Class_DefinitionTableAdapter();
            // With UpdatedRowSource set to None, the adapter reads no generated keys back into the
            // rows. Batched updates also need None or OutputParameters. That is why the method
            // reloads the table after Update to learn the new IDs.
            tableAdapter.Adapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
            // A batch size of 0 lets the adapter send as many commands per batch as the server
            // allows.
            tableAdapter.Adapter.UpdateBatchSize = 0;
            // Sharing Conn and Trans puts these writes in the same transaction as the other
            // savers.
            tableAdapter.Connection=Conn;
            tableAdapter.Transaction = Trans;
            // Edited and deleted classes must have their ID among these study rows, or
            // FindByDebt_Class_Definition_Id finds no row to change.
            DebtRepayments_DynamicDataSet.Debt_Class_DefinitionDataTable data = tableAdapter.GetData(StudyID);
            
            
            int updates = 0;
            foreach (IDebtClass debtClass in Context.DebtClassList.Values)
            {
                // With CopyStudy set, every class with a non-empty name is inserted as a new row,
                // whatever its New, Changed or Delete flags. Otherwise only new classes that are
                // not deleted are inserted. An entry with an empty name can still reach the edit
                // or delete branches.
                if ((CopyStudy ||(debtClass.New && !debtClass.Delete)) && !string.IsNullOrEmpty(debtClass.DebtClassName))
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow defClass = data.NewDebt_Class_DefinitionRow();
                    defClass = helper.SetDebtClassProperties(defClass, debtClass);
                    data.AddDebt_Class_DefinitionRow(defClass);
                }
                else if (!debtClass.New && debtClass.Changed && !debtClass.Delete && debtClass.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow defClass = data.FindByDebt_Class_Definition_Id(debtClass.ID);
                    defClass = helper.SetDebtClassProperties(defClass, debtClass);
                }
                else if (debtClass.Delete && debtClass.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow defClass = data.FindByDebt_Class_Definition_Id(debtClass.ID);
                    defClass.Delete();
                }
            }

            // The counter skips the database round trips and the re-keying when no entity matched
            // any branch.
            if (updates > 0)
            {
                tableAdapter.Adapter.Update(data);
                // The reload picks up the IDs the server assigned to inserted rows. Deleted rows
                // are absent, so deleted classes find no match below and keep their old ID.
                data = tableAdapter.GetData(StudyID);
                // Maps each class's ID before saving to the ID found for its name. The indexer
                // overwrites, so if two classes share an old ID, the last match wins.
                Dictionary<int, int> idMapping = new Dictionary<int, int>();
                List<string> keys = new List<string>();
                // The keys are copied into a list first because the loop removes and re-adds
                // entries, and changing a Dictionary during its own enumeration throws.
                keys.AddRange(Context.DebtClassList.Keys);
                foreach (string key in keys)
                {
                    IDebtClass debtClass = Context.DebtClassList[key];
                    // Only the first row with that name is used.
                    DataRow[] rows = data.Select(string.Format("Debt_Class_Nm = '{0}'", EscapeFilterValue(debtClass.DebtClassName)));
                    if (rows != null && rows.GetLength(0) > 0)
                    {
                        idMapping[debtClass.ID] = Convert.ToInt32(rows[0]["Debt_Class_Definition_ID"]);
                        // The stale ID-to-name entry is removed before the ID changes, so
                        // DebtClassIDMap never keeps both the old and the new ID.
                        Context.DebtClassIDMap.Remove(debtClass.ID.ToString());
                        debtClass.ID = idMapping[debtClass.ID];
                    }
                    // Every entry is removed and, unless deleted, re-added under its
                    // DebtClassName. Whatever key it had before, a surviving class ends up keyed
                    // by name, and deleted classes leave the dictionary.
                    Context.DebtClassList.Remove(key);
                    debtClass.SetInitialized();
                    if (!debtClass.Delete)
                    {
                        Context.DebtClassIDMap[debtClass.ID.ToString()] = debtClass.DebtClassName;
                        Context.DebtClassList[debtClass.DebtClassName] = debtClass;
                    }
                }
                // Rows whose Roll_Class_ID still holds an old ID are pointed at the new one. For
                // example, if a class moved from ID 3 to 57, each row with Roll_Class_ID = 3 gets
                // 57. A class whose ID did not change rewrites the same value.
                foreach (int oldID in idMapping.Keys)
                {
                    int newID = idMapping[oldID];
                    DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow[] definitionRows = (DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow[])data.Select(string.Format("Roll_Class_ID = {0}",oldID));
                    if (definitionRows != null && definitionRows.GetLength(0) > 0)
                    {
                        int idCount = definitionRows.GetLength(0);
                        for (int i =0; i< idCount; i++)
                        {
                            DebtRepayments_DynamicDataSet.Debt_Class_DefinitionRow row = definitionRows[i];
                            row.Roll_Class_Id = newID;
                            // The in-memory RollClass property is updated only when both the row's
                            // own class and the new roll class are in DebtClassIDMap. This keeps
                            // the Context objects in step with the rewritten rows.
                            if (Context.DebtClassIDMap.ContainsKey(row.Debt_Class_Definition_Id.ToString()) && Context.DebtClassIDMap.ContainsKey(newID.ToString()))
                            {
                                string debtClassName = Context.DebtClassIDMap[row.Debt_Class_Definition_Id.ToString()];
                                Context.DebtClassList[debtClassName][DebtClassPropertyName.RollClass] = newID;
                            }
                        }
                    }
                }
                // A second Update writes the rewritten Roll_Class_Id values, still inside Trans.
                tableAdapter.Adapter.Update(data);
            }
        }

        /// <summary>
        /// A mapping row is keyed by the pair of issuer ID and series ID. Every branch needs both
        /// objects present with positive IDs, so a mapping whose issuer or series has no database
        /// ID yet is skipped.
        /// </summary>
        private void SaveIssuerSeriesMappings()
        {
            DebtRepayments_DynamicDataSetTableAdapters.Project_Class_Bond_Type_MappingTableAdapter tableAdapter = new DebtRepayments_DynamicDataSetTableAdapters.Project_Class_Bond_Type_MappingTableAdapter();
            tableAdapter.Adapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.UpdateBatchSize = 0;
            tableAdapter.Connection = Conn;
            tableAdapter.Transaction = Trans;
            // Unlike the other savers, this loads the whole mapping table with no StudyID filter.
            DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingDataTable data = tableAdapter.GetData();


            int updates = 0;

            foreach (IIssuerSeriesMapInfo issuerSeriesMap in Context.IssuerSeriesNameMap.Values)
            {
                if ((CopyStudy || (issuerSeriesMap.New && !issuerSeriesMap.Delete)) && issuerSeriesMap.Issuer != null && issuerSeriesMap.Series != null && issuerSeriesMap.Issuer.ID > 0 && issuerSeriesMap.Series.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingRow mappingRow = data.NewProject_Class_Bond_Type_MappingRow();
                    mappingRow = helper.SetIssuerSeriesMappingProperties(mappingRow, issuerSeriesMap);
                    data.AddProject_Class_Bond_Type_MappingRow(mappingRow);
                }
                else if (!issuerSeriesMap.New && issuerSeriesMap.Changed && !issuerSeriesMap.Delete && issuerSeriesMap.Issuer != null && issuerSeriesMap.Series != null && issuerSeriesMap.Issuer.ID > 0 && issuerSeriesMap.Series.ID > 0)
                {
                    updates++;
                    // FindByIssuer_Name_IdSeries_Name_Id looks the row up by the issuer and series
                    // ID pair, so an edit cannot move a mapping to a different pair.
                    DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingRow mappingRow = data.FindByIssuer_Name_IdSeries_Name_Id(issuerSeriesMap.Issuer.ID, issuerSeriesMap.Series.ID);
                    mappingRow = helper.SetIssuerSeriesMappingProperties(mappingRow, issuerSeriesMap);

                }
                else if (issuerSeriesMap.Delete && issuerSeriesMap.Issuer != null && issuerSeriesMap.Series != null && issuerSeriesMap.Issuer.ID > 0 && issuerSeriesMap.Series.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingRow mappingRow = data.FindByIssuer_Name_IdSeries_Name_Id(issuerSeriesMap.Issuer.ID, issuerSeriesMap.Series.ID);
                    mappingRow.Delete();

                }
            }

            if (updates > 0)
            {
                tableAdapter.Adapter.Update(data);
                data = tableAdapter.GetData();
                List<string> keys = new List<string>();
                keys.AddRange(Context.IssuerSeriesNameMap.Keys);
                foreach (string key in keys)
                {
                    IIssuerSeriesMapInfo issuerSeriesMap = Context.IssuerSeriesNameMap[key];
                    // Entries with no issuer or series stay under their existing key untouched.
                    if (issuerSeriesMap.Issuer == null || issuerSeriesMap.Series == null)
                    {
                        continue;
                    }
                    
                   
                    DataRow[] rows = data.Select(string.Format("Issuer_Name_Id ={0} and Series_Name_Id = {1}", issuerSeriesMap.Issuer.ID,issuerSeriesMap.Series.ID));
                    // Only entries whose ID pair exists after saving are re-keyed and marked
                    // initialized. Deleted mappings are gone from the reload, so their entries
                    // remain under the old key.
                    if (rows != null && rows.GetLength(0) > 0)
                    {
                        Context.IssuerSeriesNameMap.Remove(key);
                        // The new key joins the two names with a colon; issuer "North" with series
                        // "A" gives "North:A". Two mappings that produce the same key collide, and
                        // the later one wins.
                        string newKey = string.Format("{0}:{1}", issuerSeriesMap.Issuer.IssuerName, issuerSeriesMap.Series.SeriesName);
                        issuerSeriesMap.SetInitialized();
                        if (!issuerSeriesMap.Delete)
                        {
                            Context.IssuerSeriesNameMap[newKey] = issuerSeriesMap;
                        }
                    }
                }
            }
          
        }

        /// <summary>
        /// Series are matched back by Series_Nm after saving, so series names must be unique within
        /// the study. Surviving series are re-keyed by their ID as a string.
        /// </summary>
        private void SaveSeries()
        {
            DebtRepayments_DynamicDataSetTableAdapters.Series_NameTableAdapter tableAdapter = new DebtRepayments_DynamicDataSetTableAdapters.Series_NameTableAdapter();
            tableAdapter.Adapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.UpdateBatchSize = 0;
            tableAdapter.Connection = Conn;
            tableAdapter.Transaction = Trans;
            DebtRepayments_DynamicDataSet.Series_NameDataTable data = tableAdapter.GetData(StudyID);


            int updates = 0;
            foreach (ISeriesInfo series in Context.Series.Values)
            {
                if ((CopyStudy || (series.New && !series.Delete)) && !string.IsNullOrEmpty(series.SeriesName))
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Series_NameRow seriesRow = data.NewSeries_NameRow();
                    seriesRow = helper.SetSeriesProperties(seriesRow, series);
                    data.AddSeries_NameRow(seriesRow);
                }
                else if (!series.New && series.Changed && !series.Delete && series.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Series_NameRow seriesRow = data.FindBySeries_Name_Id(series.ID);
                    seriesRow = helper.SetSeriesProperties(seriesRow, series);
                }
                else if (series.Delete && series.ID > 0 )
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Series_NameRow seriesRow = data.FindBySeries_Name_Id(series.ID);
                    seriesRow.Delete();
                }

            }

            if (updates > 0)
            {
                tableAdapter.Adapter.Update(data);
                data = tableAdapter.GetData(StudyID);
                List<string> keys = new List<string>();
                keys.AddRange(Context.Series.Keys);
                foreach (string key in keys)
                {
                    ISeriesInfo series = Context.Series[key];
                    // The first row with this name supplies the database ID.
                    DataRow[] rows = data.Select(string.Format("Series_Nm = '{0}'", EscapeFilterValue(series.SeriesName)));
                    if (rows != null && rows.GetLength(0) > 0)
                    {
                        series.ID = Convert.ToInt32(rows[0]["Series_Name_ID"]);
                    }
                    // Every entry is removed. A surviving series returns under its ID string, so a
                    // series saved as ID 42 ends up under key "42", while a deleted series leaves
                    // the dictionary.
                    Context.Series.Remove(key);
                    series.SetInitialized();
                    if (!series.Delete)
                    {
                        Context.Series[series.ID.ToString()] = series;
                    }
                       
                }
            }
        }

        /// <summary>
        /// Issuers follow the same pattern as series: the flags pick insert, edit or delete,
        /// issuers are matched back by Issuer_Nm, and surviving issuers are re-keyed by their ID as
        /// a string.
        /// </summary>
        private void SaveIssuers()
        {
            DebtRepayments_DynamicDataSetTableAdapters.Issuer_NameTableAdapter tableAdapter = new DebtRepayments_DynamicDataSetTableAdapters.Issuer_NameTableAdapter();
            tableAdapter.Adapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.UpdateBatchSize = 0;
            tableAdapter.Connection = Conn;
            tableAdapter.Transaction = Trans;
            DebtRepayments_DynamicDataSet.Issuer_NameDataTable data = tableAdapter.GetData(StudyID);


            int updates = 0;
            foreach (IIssuerInfo issuer in Context.Issuers.Values)
            {
                if ((CopyStudy || (issuer.New && !issuer.Delete)) && !string.IsNullOrEmpty(issuer.IssuerName))
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Issuer_NameRow issuerRow = data.NewIssuer_NameRow();
                    issuerRow = helper.SetIssuerProperties(issuerRow, issuer);
                    data.AddIssuer_NameRow(issuerRow);
                }
                else if (!issuer.New && issuer.Changed && !issuer.Delete && issuer.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Issuer_NameRow issuerRow = data.FindByIssuer_Name_Id(issuer.ID);
                    issuerRow = helper.SetIssuerProperties(issuerRow, issuer);
                }
                else if (issuer.Delete && issuer.ID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.Issuer_NameRow issuerRow = data.FindByIssuer_Name_Id(issuer.ID);
                    issuerRow.Delete();
                }

            }

            if (updates > 0)
            {
                tableAdapter.Adapter.Update(data);
                data = tableAdapter.GetData(StudyID);
                List<string> keys = new List<string>();
                keys.AddRange(Context.Issuers.Keys);
                foreach (string key in keys)
                {
                    IIssuerInfo issuer = Context.Issuers[key];
                    // The first row with this issuer name supplies the ID. An unmatched or deleted
                    // issuer keeps its current ID.
                    DataRow[] rows = data.Select(string.Format("Issuer_Nm = '{0}'", EscapeFilterValue(issuer.IssuerName)));
                    if (rows != null && rows.GetLength(0) > 0)
                    {
                        issuer.ID = Convert.ToInt32(rows[0]["Issuer_Name_ID"]);
                    }
                    Context.Issuers.Remove(key);
                    issuer.SetInitialized();
                    if (!issuer.Delete)
                    {
                        Context.Issuers[issuer.ID.ToString()] = issuer;
                    }
                       
                }
            }
        }

        /// <summary>
        /// Projects follow the same save-reload-rekey pattern, keyed afterwards by ProjectID.
        /// </summary>
        private void SaveProjects()
        {
            DebtRepayments_DynamicDataSetTableAdapters.ProjectTableAdapter tableAdapter = new DebtRepayments_DynamicDataSetTableAdapters.ProjectTableAdapter();
            tableAdapter.Adapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
            tableAdapter.Adapter.UpdateBatchSize = 0;
            tableAdapter.Connection = Conn;
            tableAdapter.Transaction = Trans;
            DebtRepayments_DynamicDataSet.ProjectDataTable data = tableAdapter.GetData(StudyID);


            int updates = 0;
            foreach (IProject project in Context.ProjectMapping.Values)
            {
                // An insert requires a non-empty GenericProjectName, but the match after reloading
                // uses SpecificProjectName instead.
                if ((CopyStudy || (project.New && !project.Delete)) && !string.IsNullOrEmpty(project.GenericProjectName))
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.ProjectRow projectRow = data.NewProjectRow();
                    projectRow = helper.SetProjectProperties(projectRow, project);
                    data.AddProjectRow(projectRow);
                }
                else if (!project.New && project.Changed && !project.Delete && project.ProjectID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.ProjectRow projectRow = data.FindByProject_Id(project.ProjectID);
                    // The returned row is not kept; the call is made only for its effect on
                    // projectRow.
                    helper.SetProjectProperties(projectRow, project);
                }
                else if (project.Delete && project.ProjectID > 0)
                {
                    updates++;
                    DebtRepayments_DynamicDataSet.ProjectRow projectRow = data.FindByProject_Id(project.ProjectID);
                    projectRow.Delete();
                }

            }

            if (updates > 0)
            {
                tableAdapter.Adapter.Update(data);
                data = tableAdapter.GetData(StudyID);
                List<string> keys = new List<string>();
                keys.AddRange(Context.ProjectMapping.Keys);
                foreach (string key in keys)
                {
                    IProject project = Context.ProjectMapping[key];
                    // The first row with this specific project name supplies Project_ID. Specific
                    // names must be unique within the study for each project to get its own ID.
                    DataRow[] rows = data.Select(string.Format("Specific_Project_Name = '{0}'", EscapeFilterValue(project.SpecificProjectName)));
                    if (rows != null && rows.GetLength(0) > 0)
                    {
                        project.ProjectID = Convert.ToInt32(rows[0]["Project_ID"]);
                    }
                    Context.ProjectMapping.Remove(key);
                    project.SetInitialized();
                    if (!project.Delete)
                    {
                        Context.ProjectMapping[project.ProjectID.ToString()] = project;
                    }
                   
                }
            }

        }

        /// <summary>
        /// ForceGlobal takes precedence over any StudyID. A StudyID of zero or less creates a
        /// study, and a positive StudyID with CopyStudy creates a copy. A positive StudyID without
        /// CopyStudy is updated only if the study has not been run. For example, StudyID 12 with
        /// CopyStudy false on a study that has already run writes nothing.
        /// </summary>
        protected override void PerformWriteAction()
        {
            if (ForceGlobal)
            {
                UpdateGlobal();
            }
            else
            {
                if (StudyID <= 0 || (StudyID > 0 && CopyStudy))
                {
                    CreateStudy();
                }
                else if (StudyID > 0 && !GetStudyHasBeenRun())
                {
                    UpdateStudy();
                }
            }
        }

        /// <summary>
        /// A negative StudyID asks for global data: it becomes 0 and _ForceGlobal is set. A StudyID
        /// of 0 or above is kept and clears the flag. Either way GetStudyContext runs afterwards,
        /// so it sees the adjusted StudyID.
        /// </summary>
        protected override void PerformReadAction()
        {
            if (StudyID < 0)
            {
                StudyID = 0;
                _ForceGlobal = true;
            }
            else
            {
                _ForceGlobal = false;
            }
            GetStudyContext();
        }
    }

   
}
