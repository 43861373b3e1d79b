/*
 * Wraps one OLE DB connection and an optional transaction so callers can run SQL statements,
 * scalar queries, DataTable fills and DataAdapter updates, each described by a statement object
 * that carries SQL text and a parameter list. Callers open with DBOpen and may call
 * BeginTransaction. Each execute method then builds an OleDbCommand bound to the stored connection
 * and current transaction, turns every PBSSQLParameter into an OleDbParameter through
 * GetParameter, logs the statement text at Debug level and runs it. CommitTransaction and
 * RollbackTransaction clear the stored transaction, and Dispose rolls back one still open before
 * disposing the connection. PBSSQLParameter maps empty input to DBNull or an empty string
 * depending on type, and the two statement classes render themselves as log text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TorreVan
{
    /// <summary>
    /// データベース操作クラス
    /// </summary>
    public class PBSDatabase : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// dispose済みを表すフラグ
        /// </summary>
        private bool disposed;

        /// <summary>
        /// データベースコネクション
        /// </summary>
        private OleDbConnection myConnection;

        /// <summary>
        /// トランザクション
        /// </summary>
        private OleDbTransaction myTrans;
        #endregion

        #region Destructor
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~PBSDatabase()
        {
            // The finalizer passes false, so only the disposed flag is set. The transaction and
            // connection objects are left to their own finalization because they may already have
            // been collected.
            Dispose(false);
        }

        /// <summary>
        /// Dispose関数
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            // dispose済で無い時だけ処理する。
            if (!this.disposed)
            {
                // Only an explicit Dispose call reaches this branch, which is the only place the
                // transaction and connection objects are touched.
                if (disposing)
                {
                    // トランザクションがコミットされていない場合には、ロールバックする
                    if (myTrans != null)
                    {
                        // A transaction still stored here was neither committed nor rolled back,
                        // because CommitTransaction and RollbackTransaction clear the field. It is
                        // rolled back before the connection is disposed because the rollback needs
                        // that connection.
                        myTrans.Rollback();
                    }

                    // データベースコネクションがオブジェクトが存在する場合は破棄
                    if (myConnection != null)
                    {
                        // Disposing an OleDbConnection also closes it if it is open, so callers
                        // need not call DBClose before Dispose.
                        myConnection.Dispose();
                    }
                }
                // dispose済みを表すフラグ
                this.disposed = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // リソースの解放
            Dispose(true);
            // ファイナライザの呼び出しを抑止
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// DB接続
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        public void DBOpen(string connectionString)
        {
            // Each call replaces the stored connection with a new one built from the string. Open
            // throws if the string is invalid or the source cannot be reached.
            myConnection = new OleDbConnection(connectionString);
            myConnection.Open();
        }

        /// <summary>
        /// DB切断
        /// </summary>
        public void DBClose()
        {
            // Requires DBOpen to have run first, because otherwise the field is null. The field is
            // not cleared, so a later Dispose still disposes the same object.
            myConnection.Close();
        }

        /// <summary>
        /// トランザクション開始
        /// </summary>
        public void BeginTransaction()
        {
            FunctionLog.WriteLog(LogLevel.Debug, "トランザクションを開始");

            // Requires an open connection from DBOpen. The transaction is stored so that every
            // command built afterwards by the execute, fill and update methods joins it until it
            // is committed or rolled back.
            myTrans = myConnection.BeginTransaction();
        }

        /// <summary>
        /// トランザクション確定
        /// </summary>
        public void CommitTransaction()
        {
            FunctionLog.WriteLog(LogLevel.Debug, "トランザクションを確定");

            // Requires a prior BeginTransaction, because with no transaction stored the field is
            // null.
            myTrans.Commit();
            // Clearing the field means later commands run outside any transaction, and Dispose
            // does not try to roll back a finished transaction.
            myTrans = null;
        }

        /// <summary>
        /// トランザクションロールバック
        /// </summary>
        public void RollbackTransaction()
        {
            FunctionLog.WriteLog(LogLevel.Debug, "トランザクションをロールバック");

            myTrans.Rollback();
            // Cleared for the same reason as after a commit.
            myTrans = null;
        }

        /// <summary>
        /// SQL実行
        /// </summary>
        /// <param name="statement">実行するSQL</param>
        /// <returns>影響を受けた列数</returns>
        public int ExecuteSql(PBSSQLStatement statement)
        {
            // A new command is built on each call and bound to the stored connection and the
            // current transaction, which is null when none is open.
            OleDbCommand myCommand = new OleDbCommand(statement.Sql);
            myCommand.Connection = myConnection;
            myCommand.Transaction = myTrans;

            // Parameters are added in list order. The OLE DB provider binds them by position to
            // the ? placeholders, so the list order must match the order of the placeholders in
            // the SQL.
            foreach (PBSSQLParameter para in statement.SqlParameterList)
            {
                myCommand.Parameters.Add(para.GetParameter());
            }

            // The statement's own ToString renders the SQL followed by each parameter on a
            // numbered line.
            FunctionLog.WriteLog(LogLevel.Debug, "ExcuteSqlで以下のSQLを実行" + Environment.NewLine + statement.ToString());

            // Returns the number of rows affected by an INSERT, UPDATE or DELETE. For other
            // statements, ExecuteNonQuery returns -1.
            int retCount = myCommand.ExecuteNonQuery();

            FunctionLog.WriteLog(LogLevel.Debug, "SQLの実行終了　結果：" + retCount.ToString());

            return retCount;

        }

        /// <summary>
        /// スカラー値実行
        /// </summary>
        /// <param name="statement">実行するSQL</param>
        /// <returns>実行結果（1行1列）</returns>
        public object ExecuteScalar(PBSSQLStatement statement)
        {
            OleDbCommand myCommand = new OleDbCommand(statement.Sql);
            myCommand.Connection = myConnection;
            myCommand.Transaction = myTrans;

            foreach (PBSSQLParameter para in statement.SqlParameterList)
            {
                myCommand.Parameters.Add(para.GetParameter());
            }

            FunctionLog.WriteLog(LogLevel.Debug, "ExecuteScalarで以下のSQLを実行" + Environment.NewLine + statement.ToString());

            // Returns the first column of the first row. The result is null when the query yields
            // no rows and DBNull.Value when that cell is NULL, and the log line below prints both
            // as NULL.
            object obj = myCommand.ExecuteScalar();

            FunctionLog.WriteLog(LogLevel.Debug, "SQLの実行終了　結果：" + ((obj == null || obj == DBNull.Value) ? "NULL" : obj.ToString()));

            return obj;
        }

        /// <summary>
        /// データテーブルにSELECT結果を格納する
        /// </summary>
        /// <param name="statement">実行するSQL</param>
        /// <returns>実行結果</returns>
        public int FillDataTable(DataTable dataTable, PBSSQLStatement statement)
        {
            // This convenience overload supplies a new adapter, and the next overload supplies a
            // new command, so the caller keeps neither.
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            return FillDataTable(dataTable, statement, dataAdapter);
        }

        /// <summary>
        /// データテーブルにSELECT結果を格納する
        /// </summary>
        /// <param name="dataAdapter">使用するデータアダプタ</param>
        /// <param name="statement">実行するSQL</param>
        /// <returns>実行結果</returns>
        public int FillDataTable(DataTable dataTable, PBSSQLStatement statement, OleDbDataAdapter dataAdapter)
        {
            // Passing in an adapter, and optionally a command, lets the caller keep a reference to
            // them after the fill.
            OleDbCommand myCommand = new OleDbCommand();
            return FillDataTable(dataTable, statement, dataAdapter, myCommand);
        }

        /// <summary>
        /// データテーブルにSELECT結果を格納する
        /// </summary>
        /// <param name="dataAdapter">使用するデータアダプタ</param>
        /// <param name="statement">実行するSQL</param>
        /// <returns>実行結果</returns>
        public int FillDataTable(DataTable dataTable, PBSSQLStatement statement, OleDbDataAdapter dataAdapter, OleDbCommand myCommand)
        {

            // コマンドオブジェクトの初期化
            myCommand.CommandText = statement.Sql;
            myCommand.Connection = myConnection;
            // The transaction is attached only when one is open. Otherwise the command's
            // Transaction is left unset.
            if (myTrans != null)
            {
                myCommand.Transaction = myTrans;
            }
            // Parameters are appended to the command's collection. A command passed in by the
            // caller should therefore start with no parameters, or its earlier ones stay ahead of
            // these in positional order.
            foreach (PBSSQLParameter para in statement.SqlParameterList)
            {
                myCommand.Parameters.Add(para.GetParameter());
            }
            dataAdapter.SelectCommand = myCommand;

            FunctionLog.WriteLog(LogLevel.Debug, "FillDataTableで以下のSQLを実行" + Environment.NewLine + statement.ToString());

            // Rows are added to the given table alongside any rows it already holds. Fill returns
            // the number of rows added or refreshed, so a query with no result rows returns 0.
            int retCount = dataAdapter.Fill(dataTable);

            FunctionLog.WriteLog(LogLevel.Debug, "SQLの実行終了　結果：" + retCount.ToString());

            return retCount;
        }

        /// <summary>
        /// 指定したデータテーブルの更新を行う
        /// </summary>
        /// <param name="statement">更新したデータテーブルと、更新を行うSQL</param>
        /// <returns>実行結果</returns>
        public int UpdateDataTable(DataTable dataTable, PBSUpdateSQLStatement statement)
        {
            // This convenience overload supplies a fresh adapter, so only the commands built from
            // the statement are used.
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            return UpdateDataTable(dataTable, statement, dataAdapter);
        }

        /// <summary>
        /// 指定したデータテーブルの更新を行う
        /// </summary>
        /// <param name="dataAdapter">使用するデータアダプタ</param>
        /// <param name="statement">更新したデータテーブルと、更新を行うSQL</param>
        /// <returns>実行結果</returns>
        public int UpdateDataTable(DataTable dataTable, PBSUpdateSQLStatement statement, OleDbDataAdapter dataAdapter)
        {
            // 各コマンドオブジェクトの作成

            // データテーブルのInsert時に使用するInsert文を格納したコマンドの作成
            if (statement.InsertSql != null && statement.InsertSql != "")
            {
                // Each of the three commands is built only when its SQL text is non-empty. The
                // adapter uses it for rows in the matching state: added, modified or deleted.
                OleDbCommand insertCommand = new OleDbCommand();
                insertCommand.CommandText = statement.InsertSql;
                insertCommand.Connection = myConnection;
                if (myTrans != null)
                {
                    insertCommand.Transaction = myTrans;
                }
                foreach (PBSSQLParameter para in statement.InsertSqlParameterList)
                {
                    // A parameter created with a column name becomes a SourceColumn parameter, so
                    // Update fills it from that column of each changed row instead of using a
                    // fixed value.
                    insertCommand.Parameters.Add(para.GetParameter());
                }
                // Assigning here replaces any insert command the supplied adapter already had.
                // When the insert SQL is empty, the adapter keeps its existing command, if it has
                // one.
                dataAdapter.InsertCommand = insertCommand;
            }

            // データテーブルのUpdate時に使用するUpdate文を格納したコマンドの作成
            if (statement.UpdateSql != null && statement.UpdateSql != "")
            {
                OleDbCommand updateCommand = new OleDbCommand();
                updateCommand.CommandText = statement.UpdateSql;
                updateCommand.Connection = myConnection;
                if (myTrans != null)
                {
                    updateCommand.Transaction = myTrans;
                }
                foreach (PBSSQLParameter para in statement.UpdateSqlParameterList)
                {
                    updateCommand.Parameters.Add(para.GetParameter());
                }
                // As with the insert command, this replaces any update command on the supplied
                // adapter only when update SQL is given.
                dataAdapter.UpdateCommand = updateCommand;
            }

            // データテーブルのDelete時に使用するDelete文を格納したコマンドの作成
            if (statement.DeleteSql != null && statement.DeleteSql != "")
            {
                OleDbCommand deleteCommand = new OleDbCommand();
                deleteCommand.CommandText = statement.DeleteSql;
                deleteCommand.Connection = myConnection;
                if (myTrans != null)
                {
                    deleteCommand.Transaction = myTrans;
                }
                foreach (PBSSQLParameter para in statement.DeleteSqlParameterList)
                {
                    deleteCommand.Parameters.Add(para.GetParameter());
                }
                // Likewise, the adapter's delete command is replaced only when delete SQL is
                // given.
                dataAdapter.DeleteCommand = deleteCommand;
            }

            FunctionLog.WriteLog(LogLevel.Debug, "UpdateDataSetで以下のSQLを実行" + Environment.NewLine + statement.ToString());

            // Update runs the matching command for each changed row in the table and throws if a
            // row's state needs a command that was never set. The result counts the rows updated,
            // so two added rows and one deleted row give 3.
            int retCount = dataAdapter.Update(dataTable);

            FunctionLog.WriteLog(LogLevel.Debug, "SQLの実行終了　結果：" + retCount.ToString());

            return retCount;

        }
        #endregion

    }

    /// <summary>
    /// SQLのパラメータを格納するクラス
    /// </summary>
    public class PBSSQLParameter
    {
        public PBSSQLParameter(SQLDbType type, object value)
        {
            // The cast keeps the numeric value of the SQLDbType, so each SQLDbType member must
            // share its number with the intended System.Data.DbType member.
            this.columnType = (System.Data.DbType)type;
            this.value = value;
        }

        /// <summary>
        /// Positional parameter whose value is set later through Value.
        /// </summary>
        public PBSSQLParameter(SQLDbType type)
            : this(type, null)
        {
        }

        /// <summary>
        /// In this named form, GetParameter copies the name into ParameterName.
        /// </summary>
        public PBSSQLParameter(SQLDbType type, string param, object value)
        {
            this.columnType = (System.Data.DbType)type;
            this.value = value;
            this.paramName = param;
        }

        /// <summary>
        /// This column-bound form is used for adapter updates. No value is stored, and GetParameter
        /// sets SourceColumn so that each row's value is read from that column. Here the name comes
        /// first, unlike the other named constructor.
        /// </summary>
        public PBSSQLParameter(string param, SQLDbType type, string column)
        {
            this.columnType = (System.Data.DbType)type;
            this.value = null;
            this.paramName = param;
            this.columnName = column;

        }

        /// <summary>
        /// Stays null for the column-bound constructor, and for the value-less one until Value is
        /// set. GetParameter turns null into an empty string or DBNull, depending on the type.
        /// </summary>
        private object value;
        private System.Data.DbType columnType;
        /// <summary>
        /// Both names are optional. Null or empty leaves the OleDbParameter's ParameterName or
        /// SourceColumn unset.
        /// </summary>
        private string paramName;
        private string columnName;

        // 得られるSQLに渡す変数の値
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// 現在のプロパティの情報から、OleDbParameterを作成する
        /// </summary>
        public OleDbParameter GetParameter()
        {
            // A new OleDbParameter is built on every call, so one PBSSQLParameter can be added to
            // several commands.
            OleDbParameter param = new OleDbParameter();
            // DBNullが渡せる様に指定
            param.IsNullable = true;
            param.DbType = this.columnType;
            param.Value = this.value;
            // データ型DbType.Stringの場合のみ、Size指定が必要
            if (param.DbType == System.Data.DbType.String)
            {
                // For String, empty input stays an empty string rather than becoming DBNull: null
                // becomes "" with Size 0, and "abc" gives Size 3. The value must be a string here,
                // or the cast fails.
                if (param.Value == null) { param.Value = ""; }
                param.Size = ((string)param.Value).Length;
            }
            // データ型DbType.DateTimeの場合のみ、適切な書式設定が必要
            else if (param.DbType == System.Data.DbType.DateTime)
            {
                // Null, or a value whose text form is empty, becomes DBNull.
                if (param.Value == null || param.Value.ToString() == "")
                {
                    param.Value = DBNull.Value;
                }
                // dateTime型の場合はAccess用に秒単位へ切り捨て
                else if(param.Value is DateTime)
                {
                    // DateTime values are sent as DateTime truncated to whole seconds. For example,
                    // 2 pm on 5 March 2020 stays 2020/03/05 14:00:00. Values that are not
                    // DateTime, such as strings, pass through unchanged.
                    DateTime d = (DateTime)param.Value;
                    param.Value = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second, d.Kind);
                }
            }
            // その他の型について、null or 空白の場合は、対応したDBNull(空白(NULL))を渡して初期化
            else
            {
                // Null, or any value whose ToString is empty, becomes DBNull. A number such as 0
                // prints as "0" and is kept.
                if (param.Value == null || param.Value.ToString() == "")
                {
                    param.Value = DBNull.Value;
                }
            }

            // SQL文内のパラメータ名を指定
            if (this.paramName != "" && this.paramName != null) 
            { param.ParameterName = this.paramName; }

            // DataAdapterでUpdate時に各カラムにパラメータを渡す時のカラム名を指定
            if (this.columnName != "" && this.columnName != null) 
            { param.SourceColumn = this.columnName; }

            return param;
        }

        /// <summary>
        /// 内容を文字列で返す
        /// </summary>
        public string ToString()
        {
            // This is declared without override, so it hides object.ToString and runs only when
            // called through a PBSSQLParameter reference, as the statement classes do. A stored
            // value takes precedence, and the column name is shown only when no value is set, for
            // example [String]NAME.
            if (this.value != null)
            {
                return "[" + this.columnType.ToString() + "]" + this.value.ToString();
            }
            else if(this.columnName != null)
            {
                return "[" + this.columnType.ToString() + "]" + this.columnName;
            }
            else
            {
                return "[" + this.columnType.ToString() + "](null)";
            }
        }
    }

    /// <summary>
    /// 使用するSQLの情報を格納するクラス
    /// </summary>
    public class PBSSQLStatement
    {
        private string sql;
        /// <summary>
        /// The list starts empty rather than null, so a statement with no parameters can be
        /// executed without setting it.
        /// </summary>
        private List<PBSSQLParameter> sqlParameterList = new List<PBSSQLParameter>();

        public string Sql { get { return this.sql; } set { this.sql = value; } }
        public List<PBSSQLParameter> SqlParameterList { get { return this.sqlParameterList; } set { this.sqlParameterList = value; } }

        /// <summary>
        /// 内容を文字列で返す
        /// </summary>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[SQL]");
            // The output has the shape [SQL] followed by the text, then one line per parameter
            // numbered from 1, for example [パラメータ1][Int32]5.
            sb.AppendLine(this.sql);

            int count = 0;
            foreach (PBSSQLParameter param in this.sqlParameterList)
            {
                count++;
                sb.AppendFormat("[パラメータ{0}]", count);
                sb.AppendLine(param.ToString());

            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// 使用するSQLの情報を格納するクラス(更新用)
    /// </summary>
    public class PBSUpdateSQLStatement
    {
        private string insertSql;
        private string updateSql;
        private string deleteSql;
        /// <summary>
        /// Each list pairs with the SQL of the same kind. The lists start empty, so only the ones
        /// that are needed have to be filled.
        /// </summary>
        private List<PBSSQLParameter> insertSqlParameterList = new List<PBSSQLParameter>();
        private List<PBSSQLParameter> updateSqlParameterList = new List<PBSSQLParameter>();
        private List<PBSSQLParameter> deleteSqlParameterList = new List<PBSSQLParameter>();

        public string InsertSql { get { return this.insertSql; } set { this.insertSql = value; } }
        public string UpdateSql { get { return this.updateSql; } set { this.updateSql = value; } }
        public string DeleteSql { get { return this.deleteSql; } set { this.deleteSql = value; } }
        public List<PBSSQLParameter> InsertSqlParameterList { get { return this.insertSqlParameterList; } set { this.insertSqlParameterList = value; } }
        public List<PBSSQLParameter> UpdateSqlParameterList { get { return this.updateSqlParameterList; } set { this.updateSqlParameterList = value; } }
        public List<PBSSQLParameter> DeleteSqlParameterList { get { return this.deleteSqlParameterList; } set { this.deleteSqlParameterList = value; } }

        /// <summary>
        /// 内容を文字列で返す
        /// </summary>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[SQL]");
            // Only non-empty SQL sections are printed, each followed by its parameters numbered
            // from 1. The [SQL] tag appears once, before the first printed section.
            if (this.insertSql != null && this.insertSql != "")
            {
                sb.AppendLine(this.insertSql);
                int count = 0;
                foreach (PBSSQLParameter param in this.insertSqlParameterList)
                {
                    count++;
                    sb.AppendFormat("[パラメータ{0}]", count);
                    sb.AppendLine(param.ToString());

                }
                // AppendLine of a newline writes two line breaks, which leaves a blank line
                // between sections.
                sb.AppendLine(Environment.NewLine);
            }
            if (this.updateSql != null && this.updateSql != "")
            {
                sb.AppendLine(this.updateSql);
                int count = 0;

                foreach (PBSSQLParameter param in this.updateSqlParameterList)
                {
                    count++;
                    sb.AppendFormat("[パラメータ{0}]", count);
                    sb.AppendLine(param.ToString());

                }
                sb.AppendLine(Environment.NewLine);
            }
            if (this.deleteSql != null && this.deleteSql != "")
            {
                sb.AppendLine(this.deleteSql);
                int count = 0;

                foreach (PBSSQLParameter param in this.deleteSqlParameterList)
                {
                    count++;
                    sb.AppendFormat("[パラメータ{0}]", count);
                    sb.AppendLine(param.ToString());

                }
                sb.AppendLine(Environment.NewLine);
            }

            return sb.ToString();
        }
    }

}
