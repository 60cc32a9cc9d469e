#pragma warning disable 1591

namespace RepaymentsDatabaseAccessLayer.DebtRepayments_DynamicDataSetTableAdapters {
    
    
    /// <summary>
    ///Connection and commands shared by the table adapters below. The SQL is built from a blank
    ///typed table: its name, its columns and its primary key. An identity key (an AutoIncrement
    ///column) is left out of the INSERT and read back with SCOPE_IDENTITY(). The caller sets
    ///Connection and Transaction after the commands exist.
    ///</summary>
    public abstract class DynamicTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.DataTable _table;
        
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        protected DynamicTableAdapter(global::System.Data.DataTable table) {
            this._table = table;
        }
        
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        internal global::System.Data.SqlClient.SqlConnection Connection {
            get {
                return this._connection;
            }
            set {
                this._connection = value;
                this.Adapter.InsertCommand.Connection = value;
                this.Adapter.UpdateCommand.Connection = value;
                this.Adapter.DeleteCommand.Connection = value;
            }
        }
        
        internal global::System.Data.SqlClient.SqlTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                this.Adapter.InsertCommand.Transaction = value;
                this.Adapter.UpdateCommand.Transaction = value;
                this.Adapter.DeleteCommand.Transaction = value;
            }
        }
        
        private string SelectText {
            get {
                string[] names = new string[this._table.Columns.Count];
                for (int i = 0; (i < names.Length); i = (i + 1)) {
                    names[i] = this._table.Columns[i].ColumnName;
                }
                return ("SELECT " + string.Join(", ", names) + " FROM dbo." + this._table.TableName);
            }
        }
        
        private void InitAdapter() {
            this._adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            this._adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            this._adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            this._adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // The DELETE returns no rows; None also lets the callers' batched Update (UpdateBatchSize 0) run it.
            this._adapter.DeleteCommand.UpdatedRowSource = global::System.Data.UpdateRowSource.None;
            global::System.Collections.Generic.List<string> names = new global::System.Collections.Generic.List<string>();
            global::System.Collections.Generic.List<string> sets = new global::System.Collections.Generic.List<string>();
            global::System.Collections.Generic.List<string> keys = new global::System.Collections.Generic.List<string>();
            foreach (global::System.Data.DataColumn column in this._table.Columns) {
                if ((column.AutoIncrement == false)) {
                    names.Add(column.ColumnName);
                    sets.Add((column.ColumnName + " = @" + column.ColumnName));
                    this.AddParameter(this._adapter.InsertCommand, column.ColumnName, column.ColumnName, global::System.Data.DataRowVersion.Current);
                    this.AddParameter(this._adapter.UpdateCommand, column.ColumnName, column.ColumnName, global::System.Data.DataRowVersion.Current);
                }
            }
            foreach (global::System.Data.DataColumn column in this._table.PrimaryKey) {
                keys.Add((column.ColumnName + " = @Original_" + column.ColumnName));
                this.AddParameter(this._adapter.UpdateCommand, ("Original_" + column.ColumnName), column.ColumnName, global::System.Data.DataRowVersion.Original);
                this.AddParameter(this._adapter.DeleteCommand, ("Original_" + column.ColumnName), column.ColumnName, global::System.Data.DataRowVersion.Original);
            }
            string where = (" WHERE " + string.Join(" AND ", keys));
            this._adapter.InsertCommand.CommandText = ("INSERT INTO dbo." + this._table.TableName + " (" + string.Join(", ", names) + ") VALUES (@" + string.Join(", @", names) + ")");
            if (this._table.PrimaryKey[0].AutoIncrement) {
                this._adapter.InsertCommand.CommandText += ("; " + this.SelectText + " WHERE " + this._table.PrimaryKey[0].ColumnName + " = SCOPE_IDENTITY()");
            }
            this._adapter.UpdateCommand.CommandText = ("UPDATE dbo." + this._table.TableName + " SET " + string.Join(", ", sets) + where);
            this._adapter.DeleteCommand.CommandText = ("DELETE FROM dbo." + this._table.TableName + where);
        }
        
        private void AddParameter(global::System.Data.SqlClient.SqlCommand command, string name, string sourceColumn, global::System.Data.DataRowVersion version) {
            global::System.Data.SqlClient.SqlParameter parameter = new global::System.Data.SqlClient.SqlParameter();
            parameter.ParameterName = ("@" + name);
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = version;
            command.Parameters.Add(parameter);
        }
        
        /// <summary>
        ///Fills the table with every row, or, given a StudyID, with that study's rows; a StudyID of 0
        ///or less gives the global rows (Study_Id NULL).
        ///</summary>
        protected TTable Fill<TTable>(TTable table, global::System.Nullable<int> StudyID) where TTable : global::System.Data.DataTable {
            global::System.Data.SqlClient.SqlCommand command = new global::System.Data.SqlClient.SqlCommand(this.SelectText, this._connection, this._transaction);
            if ((StudyID > 0)) {
                command.CommandText += " WHERE Study_Id = @Study_Id";
                command.Parameters.AddWithValue("@Study_Id", StudyID.Value);
            }
            else if (StudyID.HasValue) {
                command.CommandText += " WHERE Study_Id IS NULL";
            }
            this.Adapter.SelectCommand = command;
            this.Adapter.Fill(table);
            return table;
        }
    }
    
    public class Debt_Class_DefinitionTableAdapter : DynamicTableAdapter {
        public Debt_Class_DefinitionTableAdapter() : base(new DebtRepayments_DynamicDataSet.Debt_Class_DefinitionDataTable()) { }
        public virtual DebtRepayments_DynamicDataSet.Debt_Class_DefinitionDataTable GetData(int StudyID) {
            return this.Fill(new DebtRepayments_DynamicDataSet.Debt_Class_DefinitionDataTable(), StudyID);
        }
    }
    
    public class ProjectTableAdapter : DynamicTableAdapter {
        public ProjectTableAdapter() : base(new DebtRepayments_DynamicDataSet.ProjectDataTable()) { }
        public virtual DebtRepayments_DynamicDataSet.ProjectDataTable GetData(int StudyID) {
            return this.Fill(new DebtRepayments_DynamicDataSet.ProjectDataTable(), StudyID);
        }
    }
    
    public class Issuer_NameTableAdapter : DynamicTableAdapter {
        public Issuer_NameTableAdapter() : base(new DebtRepayments_DynamicDataSet.Issuer_NameDataTable()) { }
        public virtual DebtRepayments_DynamicDataSet.Issuer_NameDataTable GetData(int StudyID) {
            return this.Fill(new DebtRepayments_DynamicDataSet.Issuer_NameDataTable(), StudyID);
        }
    }
    
    public class Series_NameTableAdapter : DynamicTableAdapter {
        public Series_NameTableAdapter() : base(new DebtRepayments_DynamicDataSet.Series_NameDataTable()) { }
        public virtual DebtRepayments_DynamicDataSet.Series_NameDataTable GetData(int StudyID) {
            return this.Fill(new DebtRepayments_DynamicDataSet.Series_NameDataTable(), StudyID);
        }
    }
    
    /// <summary>
    ///The mapping table has no study column: GetData reads all of it.
    ///</summary>
    public class Project_Class_Bond_Type_MappingTableAdapter : DynamicTableAdapter {
        public Project_Class_Bond_Type_MappingTableAdapter() : base(new DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingDataTable()) { }
        public virtual DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingDataTable GetData() {
            return this.Fill(new DebtRepayments_DynamicDataSet.Project_Class_Bond_Type_MappingDataTable(), null);
        }
    }
    
    /// <summary>
    ///The core the Insert and Update parts use. Nothing calls this adapter, so its commands are
    ///not built: Adapter starts with no commands.
    ///</summary>
    public partial class Repayment_BondTableAdapter {
        
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this._adapter = new global::System.Data.SqlClient.SqlDataAdapter();
                }
                return this._adapter;
            }
        }
    }
}

#pragma warning restore 1591
