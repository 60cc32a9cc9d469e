/*
 * Wraps one SQL Server connection behind a nesting open counter, with an optional snapshot
 * transaction, one current command, one current data reader and one bulk copy whose rows can be
 * staged in a DataTable. Open and Close from RepaymentsDataSource reach PerformOpenAction and
 * PerformCloseAction, and only the outermost Close tears down the command, bulk copy, transaction
 * and connection. Methods report failure by returning false, -1 or null, and by setting Status to
 * Error with a StatusMessage. Exceptions go through SetErrorMessage, which rethrows unless
 * CatchExceptions is true. Once Status is Error, the methods that check for Open refuse to work
 * until the counter is closed to zero and the connection is reopened.
 */
using System;

using System.Data;
using System.Data.SqlClient;


namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Provides access methods to a database.
    /// </summary>
    [Serializable]
    public abstract class DB_DS : RepaymentsDataSource
    {
        #region Public Static Variables
        /// <summary>
        /// ExecutingCMD is set only while ExecuteNonQuery or ExecuteReader runs. A successful call
        /// returns the status to Open, and a thrown exception leaves it at Error.
        /// </summary>
        public enum Status_Type
        {
            Closed,
            Open,
            ExecutingCMD,
            Error
        }

        #endregion

        #region Protected Variables
        /// <summary>
        /// Only one of each is held at a time. Creating a new command or reader replaces the field,
        /// and the methods below act on whatever these fields currently reference.
        /// </summary>
        protected SqlConnection Conn;
        protected SqlCommand Cmd;
        protected SqlTransaction Trans;
        protected SqlBulkCopy BulkCopy;
        /// <summary>
        /// BulkCopySource stages rows for the parameterless BulkCopyWrite. CurrentBulkRow is the
        /// detached row being filled before AddBulkCopyRow puts it into that table.
        /// </summary>
        protected DataTable BulkCopySource;
        protected DataRow CurrentBulkRow;
        protected SqlDataReader Reader;
        protected bool _CatchExceptions;
        protected string _StatusMessage;
        protected Status_Type _Status;
        private string _DSN;//Data Source Name
        /// <summary>
        /// Counts Open calls not yet matched by Close. For example, Open, Open, Close leaves it at
        /// 1 with the connection still open, and the next Close takes it to 0 and disposes
        /// everything.
        /// </summary>
        private int _OpenCounter;

        protected int OpenCounter
        {
            get
            {
                return _OpenCounter;
            }
            set
            {
                _OpenCounter = value;
            }
        }
        #endregion

        #region Public Variables
        /// <summary>
        /// Bool that indicates whether or not to catch errors, otherwise, they are thrown
        /// </summary>
        public bool CatchExceptions
        {
            get
            {
                return _CatchExceptions;
            }
            set
            {
                _CatchExceptions = value;
            }
        }

        /// <summary>
        /// Status Message indicating current state of object
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return _StatusMessage;
            }
        }


        /// <summary>
        /// Status state of the object
        /// </summary>
        public Status_Type Status
        {
            get
            {
                return _Status;
            }
        }
        
        /// <summary>
        /// Data Source Name for the database connection
        /// </summary>
        public string DSN
        {
            get
            {
                return _DSN;
            }
            set
            {
                _DSN = value;
            }
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// CatchExceptions starts false, so by default every exception caught in these methods is
        /// rethrown by SetErrorMessage after Status and StatusMessage are set.
        /// </summary>
        public DB_DS()
        {
            BulkCopy = null;
            Conn = null;
            Cmd = null;
            Trans = null;
            CatchExceptions = false;
            _Status = Status_Type.Closed;
            _StatusMessage = "";
            _DSN = "";
            _OpenCounter = 0;
            Reader = null;
        }
        #endregion
        
        #region Connection Methods

        /// <summary>
        /// The first call with no connection builds one from DSN, opens it and sets the counter to
        /// 1. Later calls while Status is Open only increment the counter and share the same
        /// connection. A connection that exists while Status is anything else, such as Error after
        /// a failed command, is refused until the counter is closed back to zero.
        /// </summary>
        protected override bool PerformOpenAction()
        {
            bool Ret = false;
            try
            {

                if (Conn == null)
                {
                    // An empty DSN fails without creating a connection. If the SqlConnection
                    // constructor or Open throws, the exception goes to SetErrorMessage. When Open
                    // is the call that throws, Conn stays assigned with Status at Error, so a
                    // Close is needed before retrying.
                    if (_DSN.Length > 0)
                    {
                        Conn = new SqlConnection(_DSN);
                        if (Conn != null)
                        {
                            Conn.Open();
                            _OpenCounter++;
                            _Status = Status_Type.Open;
                            Ret = true;
                        }
                        else
                        {
                            _Status = Status_Type.Error;
                            _StatusMessage = "Connection could not be opened with the DSN provided.";
                        }
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "You must set the DSN before attempting to open a connection.";
                    }
                }
                else if (Conn != null && _Status == Status_Type.Open)
                {
                    _OpenCounter++;
                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Inconsistent State. Close Previous Connection Before Attempting to open a new one.";
                }
                    
            }
            catch(Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Each call undoes one Open. Only the call that brings the counter to zero disposes
        /// anything and returns true, so an inner Close returns false and leaves the connection
        /// open. A call made with the counter already at zero also runs the teardown and returns
        /// true.
        /// </summary>
        protected override bool PerformCloseAction()
        {
            bool Ret = false;

            try
            {
                if (_OpenCounter > 0)
                {
                    _OpenCounter--;
                }


                if (_OpenCounter == 0)
                {
                    if (Cmd != null)
                    {
                        Cmd.Dispose();
                    }
                    Cmd = null;

                    // DisposeBulkCopy also disposes the staged BulkCopySource table and drops
                    // CurrentBulkRow.
                    if (BulkCopy != null)
                    {
                        DisposeBulkCopy();
                    }

                    // Disposing a transaction that was neither committed nor rolled back rolls it
                    // back on the server, so pending work is lost if the last Close comes before
                    // CommitTransaction.
                    if (Trans != null)
                    {
                        Trans.Dispose();
                    }
                    Trans = null;

                    if (Conn != null)
                    {
                        Conn.Close();
                        Conn.Dispose();
                    }
                    Conn = null;

                    _Status = Status_Type.Closed;
                    _StatusMessage = "Connection Closed";

                    Ret = true;
                }
            }
            catch(Exception ex)
            {
                SetErrorMessage(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Must follow a successful Open. A second call while a transaction exists reuses it and
        /// returns true, so nested callers share one transaction. The transaction is begun at
        /// snapshot isolation level.
        /// </summary>
        public bool CreateTransaction()
        {
            bool Ret = false;

            try
            {
                if (Conn != null && _Status == Status_Type.Open)
                {
                    if (Trans == null)
                    {
                        Trans = Conn.BeginTransaction(IsolationLevel.Snapshot);

                        if (Trans != null)
                        {
                            Ret = true;
                        }
                        else
                        {
                            _Status = Status_Type.Error;
                            _StatusMessage = "Transaction could not be created with current connection.";
                        }
                    }
                    else
                    {
                        Ret = true;//Transaction exists, no need to create a new transaction
                    }
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Connection must be Valid and Open before a Transaction can be created.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// The savepoint name is passed to SqlTransaction.Save. This class has no method that rolls
        /// back to a savepoint; RollbackTransaction rolls back the whole transaction.
        /// </summary>
        public bool CreateTransactionSavePoint(string name)
        {
            bool Ret = false;
            try
            {
                if (Trans != null && Conn != null && _Status == Status_Type.Open)
                {
                    Trans.Save(name);
                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Transaction/Connection does not exist or the connection is not open.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Any open reader is closed first, because SqlClient refuses other work on a connection
        /// while a data reader is open on it unless multiple active result sets are enabled.
        /// </summary>
        public bool RollbackTransaction()
        {
            bool Ret = false;

            try
            {
                CloseReader();
                // With the counter at zero nothing happens, and false is returned without setting
                // an error.
                if (_OpenCounter >= 1)
                {
                    if (Trans != null && Conn != null && _Status == Status_Type.Open)
                    {
                        Trans.Rollback();
                        Trans.Dispose();
                        Trans = null;
                        // Example: after three Opens (counter 3) and a rollback, the counter is 1,
                        // so one Close instead of three tears everything down.
                        _OpenCounter = 1;//if you rollback, then all open trans should be closed, so reduce to 1
                        Ret = true;
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "Transaction/Connection does not exist or Connection is not open.\nPlease correct and try again.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }
        
        /// <summary>
        /// Only the outermost level commits. With the counter at 0, or at 2 or more, the call
        /// returns false without an error and the transaction stays open. For example, Open, Open,
        /// CreateTransaction, then Commit returns false; after one Close (counter 1), Commit
        /// succeeds.
        /// </summary>
        public bool CommitTransaction()
        {
            bool Ret = false;

            try
            {
                if (_OpenCounter == 1)
                {
                    if (Trans != null && Conn != null && _Status == Status_Type.Open)
                    {
                        Trans.Commit();
                        Trans.Dispose();
                        Trans = null;
                        Ret = true;
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "Transaction/Connection does not exist or Connection is not open.\nPlease correct and try again.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// The command is enlisted in Trans only if a transaction already exists, so
        /// CreateTransaction must come before CreateCommand for the command to run inside it. The
        /// new command replaces Cmd and starts with no parameters.
        /// </summary>
        public bool CreateCommand(string CommandText, CommandType CType)
        {
            bool Ret = false;
            try
            {
                if (Conn != null && _Status == Status_Type.Open)
                {
                    Cmd = new SqlCommand(CommandText, Conn);
                    Cmd.CommandType = CType;
                    if (Trans != null)
                    {
                        Cmd.Transaction = Trans;
                    }

                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Connection does not exist or Connection is not open.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Requires the connection to be Open, not only a command to exist.
        /// </summary>
        public bool DisposeCommand()
        {
            bool Ret = false;

            try
            {
                if (Conn != null && _Status == Status_Type.Open)
                {
                    Cmd.Dispose();
                    Cmd = null;
                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Connection does not exist or Connection is not open.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Adds a typed parameter with no value, for output parameters or for values set later
        /// through SetCommandParameter.
        /// </summary>
        public bool AddCommandParameter(string ParameterName, SqlDbType DType, ParameterDirection PDir)
        {
            bool Ret = false;
            try
            {
                SqlParameter P;
                if (Cmd != null)
                {
                    P = new SqlParameter(ParameterName, DType);
                    if (P != null)
                    {
                        P.Direction = PDir;
                        Cmd.Parameters.Add(P);
                        Ret = true;
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "Parameter could not be created.";
                    }
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }


            return Ret;
        }

        /// <summary>
        /// Builds the parameter through the typed overload, then assigns the value through
        /// SetCommandParameter. If the add fails, false is returned with that overload's status
        /// message.
        /// </summary>
        public bool AddCommandParameter(string ParameterName, object value, SqlDbType DType, ParameterDirection PDir)
        {
            bool Ret = false;

            try
            {
                if (Cmd != null)
                {
                    if (AddCommandParameter(ParameterName, DType, PDir))
                    {
                        if (SetCommandParameter(ParameterName, value))
                        {
                            Ret = true;
                        }
                        else
                        {
                            _Status = Status_Type.Error;
                            _StatusMessage = "Parameter was created but the value could not be set.";
                        }
                    }
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// SqlClient infers the parameter type from the value. Both null and DBNull are sent as
        /// DBNull.
        /// </summary>
        public bool AddCommandParameter(string ParameterName, object value)
        {
            bool Ret = false;
            try
            {
                if (Cmd != null)
                {
                    if (value == null || System.Convert.IsDBNull(value))
                    {
                        value = System.Convert.DBNull;
                    }
                    Cmd.Parameters.AddWithValue(ParameterName, value);
                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;

        }
        /// <summary>
        /// Keeps the command and its text and removes only the parameters, so the same Cmd can be
        /// reused with new values. Returns true even when there were no parameters.
        /// </summary>
        public bool ClearCommandParameters()
        {
            bool Ret = false;

            try
            {
                if (Cmd != null)
                {
                    if (Cmd.Parameters.Count > 0)
                    {
                        Cmd.Parameters.Clear();
                    }
                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// The named parameter must already be on Cmd. With no parameters at all, the method
        /// returns false without setting an error.
        /// </summary>
        public bool SetCommandParameter(string ParameterName, object value)
        {
            bool Ret = false;

            try
            {
                if (Cmd != null)
                {
                    if (Cmd.Parameters.Count > 0 && Cmd.Parameters[ParameterName] != null)
                    {
                        
                        // A null value is not DBNull here, so it is assigned as is rather than
                        // converted as in the AddWithValue overload. SqlParameter.IsNullable is
                        // false unless set, and nothing in this class sets it, so a DBNull value
                        // is refused on parameters created here.
                        if (System.Convert.IsDBNull(value))
                        {
                            // A DBNull value is rejected when the parameter is not nullable; the
                            // method then returns false and leaves the status at Error.
                            if (Cmd.Parameters[ParameterName].IsNullable)
                            {
                                Cmd.Parameters[ParameterName].Value = System.Convert.DBNull;
                            }
                            else
                            {
                                _Status = Status_Type.Error;
                                _StatusMessage = "Parameter object does not allow null values.\nPlease correct and try again.";
                                return Ret;
                            }
                        }
                        else
                        {
                            Cmd.Parameters[ParameterName].Value = value;
                        }
                        
                        Ret = true;
                    }
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }

            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Read after execution to get output or return values. Returns null when Cmd is missing or
        /// has no parameters, and DBNull when the database returned NULL.
        /// </summary>
        public object GetCommandParameter(string ParameterName)
        {
            object value = null;
            try
            {
                if (Cmd != null)
                {
                    if (Cmd.Parameters.Count > 0 && Cmd.Parameters[ParameterName] != null)
                    {
                        value = Cmd.Parameters[ParameterName].Value;
                        if (System.Convert.IsDBNull(value))
                        {
                            value = System.Convert.DBNull;
                        }
                    }
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return value;
        }

        /// <summary>
        /// Returns -1 when no command exists, or when an error is caught with CatchExceptions true.
        /// ExecuteNonQuery itself also returns -1 for statements with no row count, such as a
        /// SELECT, so -1 alone does not mean failure. Status is not checked here, so a successful
        /// run sets it back to Open even after an earlier error.
        /// </summary>
        public int ExecuteNonQueryCommand()
        {
            int Ret = -1;
            try
            {
                

                if (Cmd != null)
                {
                    _Status = Status_Type.ExecutingCMD;
                    Ret = Cmd.ExecuteNonQuery();
                    _Status = Status_Type.Open;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }
            return Ret;
        }

        /// <summary>
        /// The previous reader is closed before running, so a reader returned earlier becomes
        /// unusable. The reader stays held by this object until the next call, RollbackTransaction
        /// or CloseReader. Null is returned when the command is missing or fails.
        /// </summary>
        public SqlDataReader ExecuteDataReaderCommand()
        {
            CloseReader();
            try
            {
                

                if (Cmd != null)
                {
                    _Status = Status_Type.ExecutingCMD;
                    Reader = Cmd.ExecuteReader();
                    _Status = Status_Type.Open;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Command object does not exist.\nPlease correct and try again.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }
            return Reader;
        }

        protected void CloseReader()
        {
            if (Reader != null)
            {
                Reader.Close();
                Reader.Dispose();
                Reader = null;
            }
        }

        /// <summary>
        /// Only one bulk copy may exist at a time. It always runs inside Trans, creating the
        /// transaction when none exists, so the copied rows are kept only after CommitTransaction.
        /// BulkCopyTimeout is in seconds, which gives each write up to four minutes.
        /// </summary>
        protected bool CreateBulkCopy(string DestinationTableName)
        {
            bool Ret = false;
            try
            {
                if (Conn != null && _Status == Status_Type.Open)
                {
                    if (BulkCopy == null)
                    {
                        if(Trans != null || CreateTransaction())
                        {
                            BulkCopy = new SqlBulkCopy(Conn, SqlBulkCopyOptions.Default, Trans);
                            BulkCopy.DestinationTableName = DestinationTableName;
                            BulkCopy.BulkCopyTimeout = 240;
                            Ret = true;
                        }
                        else
                        {
                            _Status = Status_Type.Error;
                            _StatusMessage = "Could not create BulkCopy transaction.";
                        }
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "Only one BulkCopy can be attempted at a time. Close previous BulkCopy first.";
                    }
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "Connection must be valid and open to BulkCopy.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }
        /// <summary>
        /// Also disposes the staged source table and drops the current row, so SetBulkCopySource
        /// must be called again before staging more rows. When there is no bulk copy, it returns
        /// false and leaves BulkCopySource as it was.
        /// </summary>
        protected bool DisposeBulkCopy()
        {
            bool Ret = false;
            try
            {
                if (BulkCopy != null)
                {
                    BulkCopy.Close();
                    BulkCopy = null;

                    if (BulkCopySource != null)
                    {
                        BulkCopySource.Dispose();
                        BulkCopySource = null;
                    }

                    if (CurrentBulkRow != null)
                    {
                        CurrentBulkRow = null;
                    }
                    
                    Ret = true;
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;            
        }

        /// <summary>
        /// The batch size is set to the row count, so the whole table is sent as one batch. A table
        /// with zero rows sets 0, which SqlBulkCopy also treats as a single batch.
        /// </summary>
        protected bool BulkCopyWrite(DataTable table)
        {
            bool Ret = false;

            try
            {
                if (BulkCopy != null && table != null)
                {
                    BulkCopy.BatchSize = table.Rows.Count;
                    BulkCopy.WriteToServer(table);
                    Ret = true;
                }
                else
                {
                    if (BulkCopy == null)
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "BulkCopy must be initialized to Write Data.";
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "The DataTable must not be null to Write Data.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Streams from the reader in batches of the given size. For example, 10,000 rows with
        /// BatchSize 1000 are sent as ten batches, all within the same transaction.
        /// </summary>
        protected bool BulkCopyWrite(IDataReader reader,int BatchSize)
        {
            bool Ret = false;

            try
            {
                if (BulkCopy != null && reader != null)
                {
                    BulkCopy.BatchSize = BatchSize;
                    BulkCopy.WriteToServer(reader);
                    Ret = true;
                }
                else
                {
                    if (BulkCopy == null)
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "BulkCopy must be initialized to Write Data.";
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "The IDataReader must not be null to Write Data.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Writes the rows staged through SetBulkCopySource, NewBulkCopyRow, AddBulkCopyColumnValue
        /// and AddBulkCopyRow. The rows stay in the table afterwards, so ClearBulkCopySource is
        /// needed before staging the next set, or those rows are written again.
        /// </summary>
        protected bool BulkCopyWrite()
        {
            bool Ret = false;
            try
            {
                if (BulkCopy != null && BulkCopySource != null)
                {
                    BulkCopy.BatchSize = BulkCopySource.Rows.Count;
                    BulkCopy.WriteToServer(BulkCopySource);
                    Ret = true;
                }
                else
                {
                    if (BulkCopy == null)
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "BulkCopy must be initialized to Write Data.";
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "The DataTable must not be null to Write Data.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Creates a detached row with the source table's columns; it is not part of the table
        /// until AddBulkCopyRow. Calling this again before adding discards the previous row that
        /// was never added.
        /// </summary>
        protected bool NewBulkCopyRow()
        {
            bool Ret = false;

            try
            {
                if (BulkCopySource != null)
                {
                    CurrentBulkRow = BulkCopySource.NewRow();
                    Ret = true;
                }
                else
                {
                    _Status = Status_Type.Error;
                    _StatusMessage = "You must set the BulkCopySource before you can create new Rows.";
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Call NewBulkCopyRow before each add. The same DataRow cannot be added to a table twice,
        /// so re-adding CurrentBulkRow throws, and the exception goes to SetErrorMessage.
        /// </summary>
        protected bool AddBulkCopyRow()
        {
            bool Ret = false;
            try
            {
                if (BulkCopySource != null && CurrentBulkRow != null)
                {
                    BulkCopySource.Rows.Add(CurrentBulkRow);
                    Ret = true;

                }
                else
                {
                    if (BulkCopySource == null)
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "You must set the BulkCopySource before you can add new Rows.";
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "You must create a NewBulkCopyRow before you can add new Rows to the Source.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// ColumnName must match a column of the source table, otherwise the DataRow indexer
        /// throws. Null values are stored as DBNull.
        /// </summary>
        protected bool AddBulkCopyColumnValue(string ColumnName, object ColumnValue)
        {
            bool Ret = false;

            try
            {
                if (BulkCopySource != null && CurrentBulkRow != null && ColumnName != null)
                {
                    if (ColumnValue == null || System.Convert.IsDBNull(ColumnValue))
                    {
                        ColumnValue = System.Convert.DBNull;
                    }

                    CurrentBulkRow[ColumnName] = ColumnValue;
                    Ret = true;
                }
                else
                {
                    if (BulkCopySource == null)
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "You must set the BulkCopySource before you can add new Rows.";
                    }

                    if (ColumnName == null)
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "ColumnName cannot be null.";
                    }
                    else
                    {
                        _Status = Status_Type.Error;
                        _StatusMessage = "You must create a NewBulkCopyRow before you can add Values to the Row.";
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Disposes the previously set table and takes the new one, which DisposeBulkCopy will
        /// later dispose. The table's columns define the rows NewBulkCopyRow produces; a null table
        /// is accepted.
        /// </summary>
        protected bool SetBulkCopySource(DataTable table)
        {
            bool Ret = false;

            try
            {
                if (BulkCopySource != null)
                {
                    BulkCopySource.Dispose();
                    BulkCopySource = null;
                }

                BulkCopySource = table;
                Ret = true;
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// DataTable.Clear removes the rows but keeps the columns, so staging can continue with
        /// NewBulkCopyRow. Returns false when no source is set.
        /// </summary>
        protected bool ClearBulkCopySource()
        {
            bool Ret = false;
            try
            {
                if (BulkCopySource != null)
                {
                    BulkCopySource.Clear();
                    Ret = true;
                }
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }

            return Ret;
        }

        /// <summary>
        /// Stores the stack trace, not the exception message, in StatusMessage, then rethrows when
        /// CatchExceptions is false. Every catch block in this class therefore either propagates
        /// the exception or falls through to its failure return value.
        /// </summary>
        protected void SetErrorMessage(Exception ex)
        {
            _Status = Status_Type.Error;
            _StatusMessage = "Error Occurred:" + Environment.NewLine + ex.StackTrace;

            if (!_CatchExceptions)
            {
                throw ex;
            }
        }

        #endregion

    }
}
