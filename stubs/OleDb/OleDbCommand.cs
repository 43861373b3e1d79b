// Stand-in for the Access engine (ACE 12.0 / Jet 4.0 OLE DB provider) behind System.Data.OleDb:
// command, parameters and data adapter, handing Access SQL on to SQLite (see README.md, "Stand-ins").
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Access SQL のコマンド。The text is rewritten for SQLite (AccessSql) and the '?' marks are
    /// bound in text order from Parameters, as OLE DB does; parameter names are ignored.
    /// </summary>
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        /// <summary>空のコマンドを作成する。</summary>
        public OleDbCommand()
        {
            CommandTimeout = 30;
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.None;
        }

        /// <summary>SQL を指定して作成する。</summary>
        public OleDbCommand(string commandText) : this()
        {
            CommandText = commandText;
        }

        /// <summary>Access SQL の文。</summary>
        public override string CommandText { get; set; }

        /// <summary>How long a locked file is waited for, in seconds.</summary>
        public override int CommandTimeout { get; set; }

        /// <summary>Text only.</summary>
        public override CommandType CommandType { get; set; }

        /// <summary>
        /// None: an UPDATE returns no row to copy back, and DbDataAdapter.Update then counts the
        /// affected rows from ExecuteNonQuery.
        /// </summary>
        public override UpdateRowSource UpdatedRowSource { get; set; }

        /// <summary>Not used.</summary>
        public override bool DesignTimeVisible { get; set; }

        /// <summary>実行する接続。</summary>
        public new OleDbConnection Connection { get; set; }

        /// <summary>参加するトランザクション（null なら自動確定）。</summary>
        public new OleDbTransaction Transaction { get; set; }

        /// <summary>'?' に順に結び付けるパラメータ。</summary>
        public new OleDbParameterCollection Parameters { get { return parameters; } }

        /// <summary>実行する接続。</summary>
        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        /// <summary>参加するトランザクション。</summary>
        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OleDbTransaction)value; }
        }

        /// <summary>'?' に順に結び付けるパラメータ。</summary>
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        /// <summary>Statements run to the end; nothing to cancel.</summary>
        public override void Cancel()
        {
        }

        /// <summary>Nothing to prepare.</summary>
        public override void Prepare()
        {
        }

        /// <summary>パラメータを作成する。</summary>
        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        /// <summary>実行して影響を受けた行数を返す。</summary>
        public override int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// 先頭行の先頭列を返す: null when there is no row, DBNull.Value when the value is NULL.
        /// </summary>
        public override object ExecuteScalar()
        {
            DataTable result = Query();
            return result.Rows.Count == 0 || result.Columns.Count == 0 ? null : result.Rows[0][0];
        }

        /// <summary>Reads the whole result with ACE's column types (see AccessSql.ReadTable).</summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Query().CreateDataReader();
        }

        private DataTable Query()
        {
            return Run(command =>
            {
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    return AccessSql.ReadTable(reader);
                }
            });
        }

        /// <summary>
        /// Builds the SQLite command (rewritten text, the first N parameters for N marks; extra
        /// parameters are ignored) and runs it, turning SQLite errors into OleDbException.
        /// </summary>
        private T Run<T>(Func<SqliteCommand, T> action)
        {
            int marks;
            string sql = AccessSql.Rewrite(CommandText, out marks);
            if (parameters.Count < marks)
            {
                throw new OleDbException("No value given for one or more required parameters.", OleDbException.ParamNotOptional, null);
            }
            using (SqliteCommand command = new SqliteCommand(sql, Connection.Sqlite))
            {
                if (Transaction != null) { command.Transaction = Transaction.Sqlite; }
                command.CommandTimeout = CommandTimeout;
                for (int i = 0; i < marks; i++)
                {
                    SqliteParameter bound = new SqliteParameter();
                    bound.Value = AccessSql.ToStored(parameters[i]);
                    command.Parameters.Add(bound);
                }
                try
                {
                    return action(command);
                }
                catch (SqliteException ex)
                {
                    throw OleDbException.From(ex);
                }
            }
        }
    }

    /// <summary>
    /// コマンドのパラメータ。DbType decides how the value is stored (see AccessSql.ToStored).
    /// </summary>
    public sealed class OleDbParameter : DbParameter
    {
        private string parameterName = "";
        private string sourceColumn = "";

        /// <summary>空のパラメータを作成する。</summary>
        public OleDbParameter()
        {
            ResetDbType();
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        /// <summary>値の型。</summary>
        public override DbType DbType { get; set; }

        /// <summary>Input only.</summary>
        public override ParameterDirection Direction { get; set; }

        /// <summary>Not checked; NULL is always accepted.</summary>
        public override bool IsNullable { get; set; }

        /// <summary>名前（OLE DB と同じく結び付けには使われない）。</summary>
        public override string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? ""; }
        }

        /// <summary>Not checked.</summary>
        public override int Size { get; set; }

        /// <summary>DataAdapter.Update が値を取る列名。</summary>
        public override string SourceColumn
        {
            get { return sourceColumn; }
            set { sourceColumn = value ?? ""; }
        }

        /// <summary>Used by DbDataAdapter only.</summary>
        public override bool SourceColumnNullMapping { get; set; }

        /// <summary>DataAdapter.Update が値を取る行の版。</summary>
        public override DataRowVersion SourceVersion { get; set; }

        /// <summary>値。</summary>
        public override object Value { get; set; }

        /// <summary>Back to DbType.String.</summary>
        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    /// <summary>
    /// コマンドのパラメータの並び。Order is binding order.
    /// </summary>
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        /// <summary>末尾に追加する。</summary>
        public OleDbParameter Add(OleDbParameter value)
        {
            items.Add(value);
            return value;
        }

        /// <summary>位置で取り出す。</summary>
        public new OleDbParameter this[int index] { get { return items[index]; } }

        /// <summary>数。</summary>
        public override int Count { get { return items.Count; } }

        /// <summary>同期用オブジェクト。</summary>
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }

        /// <summary>Not fixed.</summary>
        public override bool IsFixedSize { get { return false; } }

        /// <summary>Not read-only.</summary>
        public override bool IsReadOnly { get { return false; } }

        /// <summary>Not synchronized.</summary>
        public override bool IsSynchronized { get { return false; } }

        /// <summary>末尾に追加する。</summary>
        public override int Add(object value)
        {
            items.Add((OleDbParameter)value);
            return items.Count - 1;
        }

        /// <summary>順に追加する。</summary>
        public override void AddRange(Array values)
        {
            foreach (object value in values) { Add(value); }
        }

        /// <summary>全部取り除く。</summary>
        public override void Clear()
        {
            items.Clear();
        }

        /// <summary>含まれるか。</summary>
        public override bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        /// <summary>その名前のものが含まれるか。</summary>
        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        /// <summary>配列に写す。</summary>
        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        /// <summary>順に列挙する。</summary>
        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>位置。</summary>
        public override int IndexOf(object value)
        {
            return items.IndexOf(value as OleDbParameter);
        }

        /// <summary>名前の位置。</summary>
        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => p.ParameterName == parameterName);
        }

        /// <summary>位置に挿入する。</summary>
        public override void Insert(int index, object value)
        {
            items.Insert(index, (OleDbParameter)value);
        }

        /// <summary>取り除く。</summary>
        public override void Remove(object value)
        {
            items.Remove((OleDbParameter)value);
        }

        /// <summary>位置のものを取り除く。</summary>
        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        /// <summary>名前のものを取り除く。</summary>
        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOf(parameterName));
        }

        /// <summary>位置で取り出す。</summary>
        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        /// <summary>名前で取り出す。</summary>
        protected override DbParameter GetParameter(string parameterName)
        {
            return items[IndexOf(parameterName)];
        }

        /// <summary>位置のものを置き換える。</summary>
        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (OleDbParameter)value;
        }

        /// <summary>名前のものを置き換える。</summary>
        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (OleDbParameter)value;
        }
    }

    /// <summary>
    /// データアダプタ。Fill and Update are DbDataAdapter's own; for Update each changed row's
    /// SourceColumn values are put into the parameters, which bind by position.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        /// <summary>Fill で実行する SELECT。</summary>
        public new OleDbCommand SelectCommand
        {
            get { return (OleDbCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }

        /// <summary>追加された行に実行する文。</summary>
        public new OleDbCommand InsertCommand
        {
            get { return (OleDbCommand)base.InsertCommand; }
            set { base.InsertCommand = value; }
        }

        /// <summary>変更された行に実行する文。</summary>
        public new OleDbCommand UpdateCommand
        {
            get { return (OleDbCommand)base.UpdateCommand; }
            set { base.UpdateCommand = value; }
        }

        /// <summary>削除された行に実行する文。</summary>
        public new OleDbCommand DeleteCommand
        {
            get { return (OleDbCommand)base.DeleteCommand; }
            set { base.DeleteCommand = value; }
        }
    }
}
