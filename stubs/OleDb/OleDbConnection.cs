// Stand-in for the Access engine (ACE 12.0 / Jet 4.0 OLE DB provider) behind System.Data.OleDb:
// connection, transaction and exception, over a SQLite file through Mono.Data.Sqlite (see README.md, "Stand-ins").
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Access データベースへの接続。接続文字列の Data Source が SQLite のファイルを指す。
    /// Provider, password and any other keys are accepted and ignored.
    /// </summary>
    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        private string dataSource = "";
        private SqliteConnection sqlite;

        /// <summary>接続文字列なしで作成する。</summary>
        public OleDbConnection()
        {
        }

        /// <summary>接続文字列を指定して作成する（まだ開かない）。</summary>
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>接続文字列。Data Source だけが使われる。</summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = connectionString;
                object file;
                dataSource = builder.TryGetValue("Data Source", out file) ? Convert.ToString(file) : "";
            }
        }

        /// <summary>データベースファイルのパス（接続文字列のまま）。</summary>
        public override string DataSource { get { return dataSource; } }

        /// <summary>Access has no database name inside a file.</summary>
        public override string Database { get { return ""; } }

        /// <summary>エンジンの版（SQLite の版）。</summary>
        public override string ServerVersion { get { return Sqlite.ServerVersion; } }

        /// <summary>開いていれば Open。</summary>
        public override ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : sqlite.State; }
        }

        /// <summary>下にある SQLite の接続。開いていなければ例外。</summary>
        internal SqliteConnection Sqlite
        {
            get
            {
                if (sqlite == null) { throw new InvalidOperationException("The connection is not open."); }
                return sqlite;
            }
        }

        /// <summary>
        /// ファイルを開く。Like Access, a missing file is an error; no empty database is created.
        /// Backslashes in the path are turned into '/' where that is the directory separator.
        /// </summary>
        public override void Open()
        {
            string file = dataSource;
            if (Path.DirectorySeparatorChar != '\\') { file = file.Replace('\\', '/'); }
            if (!File.Exists(file))
            {
                throw new OleDbException(string.Format("Could not find file '{0}'.", dataSource), OleDbException.Fail, null);
            }
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            SqliteConnection opened = new SqliteConnection(builder.ToString());
            try
            {
                opened.Open();
            }
            catch (SqliteException ex)
            {
                opened.Dispose();
                throw OleDbException.From(ex);
            }
            sqlite = opened;
        }

        /// <summary>ファイルを閉じる（未確定のトランザクションはロールバックされる）。</summary>
        public override void Close()
        {
            if (sqlite != null)
            {
                sqlite.Dispose();
                sqlite = null;
            }
        }

        /// <summary>トランザクションを開始する。</summary>
        public new OleDbTransaction BeginTransaction()
        {
            return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        /// <summary>
        /// A deferred SQLite transaction: the file is locked for writing only from the first write
        /// on, so another connection may still write before that (as other Jet sessions could).
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            try
            {
                return new OleDbTransaction(this, Sqlite.BeginTransaction(IsolationLevel.ReadCommitted));
            }
            catch (SqliteException ex)
            {
                throw OleDbException.From(ex);
            }
        }

        /// <summary>Not supported by Access.</summary>
        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        /// <summary>この接続のコマンドを作成する。</summary>
        protected override DbCommand CreateDbCommand()
        {
            OleDbCommand command = new OleDbCommand();
            command.Connection = this;
            return command;
        }

        /// <summary>Dispose は Close と同じ。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) { Close(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// 接続上のトランザクション。
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction sqlite)
        {
            this.connection = connection;
            Sqlite = sqlite;
        }

        /// <summary>下にある SQLite のトランザクション。</summary>
        internal SqliteTransaction Sqlite { get; private set; }

        /// <summary>このトランザクションの接続。</summary>
        public new OleDbConnection Connection { get { return connection; } }

        /// <summary>このトランザクションの接続。</summary>
        protected override DbConnection DbConnection { get { return connection; } }

        /// <summary>Jet sessions read committed data.</summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        /// <summary>確定する。</summary>
        public override void Commit()
        {
            try
            {
                Sqlite.Commit();
            }
            catch (SqliteException ex)
            {
                throw OleDbException.From(ex);
            }
        }

        /// <summary>取り消す。</summary>
        public override void Rollback()
        {
            try
            {
                Sqlite.Rollback();
            }
            catch (SqliteException ex)
            {
                throw OleDbException.From(ex);
            }
        }
    }

    /// <summary>
    /// エンジンのエラー。ErrorCode carries ACE's HRESULT for the cases the code tells apart.
    /// </summary>
    public sealed class OleDbException : DbException
    {
        /// <summary>DB_E_NOTABLE: the table does not exist.</summary>
        internal const int NoTable = -2147217865;

        /// <summary>DB_E_PARAMNOTOPTIONAL: a parameter has no value; Access reports an unknown field this way.</summary>
        internal const int ParamNotOptional = -2147217904;

        /// <summary>DB_E_CANTCONVERTVALUE: data type mismatch.</summary>
        internal const int CantConvertValue = -2147217913;

        /// <summary>E_FAIL: any other error.</summary>
        internal const int Fail = -2147467259;

        internal OleDbException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            HResult = errorCode;
        }

        /// <summary>SQLite のエラーを ACE のエラーコードに置き換える。</summary>
        internal static OleDbException From(SqliteException ex)
        {
            string message = ex.Message;
            int code = Fail;
            if (message.IndexOf("no such table", StringComparison.OrdinalIgnoreCase) >= 0) { code = NoTable; }
            else if (message.IndexOf("no such column", StringComparison.OrdinalIgnoreCase) >= 0) { code = ParamNotOptional; }
            return new OleDbException(message, code, ex);
        }
    }
}
