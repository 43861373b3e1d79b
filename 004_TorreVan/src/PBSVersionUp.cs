/*
 * Brings a target database forward to the schema of an initial-data database. CheckVersion reads
 * the target's SchemaVersion row from T_Setting_Info and reports whether it is exactly 7.00.
 * VersionUpData then replaces the target's M_Modem rows with those of the initial database before
 * copying the initial SchemaVersion value into the target. Both connection strings are fixed at
 * construction, and each step opens its own PBSDatabase in a using block, so no PBSDatabase object
 * is shared between steps. The version-up steps write Start/End Info entries and a Debug entry for
 * each statement to the caller's log.
 */
using System;
using System.Text;
using System.Data;

/* 
 * PBSVersionUp.cs
 */

namespace TorreVan
{
    /// <summary>
    /// バージョンアップ処理を行うクラス
    /// </summary>
    public class PBSVersionUp
    {
        /// <summary>バージョン(なし)</summary>
        private const float VERSION_NONE = 0.00F;

        /// <summary>バージョン7</summary>
        private const float VERSION_7 = 7.00F;
        /// <summary>バージョン7.06</summary>
        private const float VERSION_7_06 = 7.06F;

        #region メンバ
        /// <summary>引き継いだスキーマのバージョン</summary>
        public float version = PBSVersionUp.VERSION_NONE;
        #endregion

        #region プロパティ

        /// <summary>引き継いだスキーマのバージョンを設定</summary>
        internal float Version
        {
            // Write-only. The value set here is overwritten the next time CheckVersion runs, since
            // that method always assigns the field.
            set { this.version = value; }
        }

        #endregion
        
        #region フィールド

        /// <summary>呼び出し元のログ処理</summary>
        private PBSLog callerLog = null;
        /// <summary>バージョンアップ後のDB接続文字列</summary>
        private string targetCnnectionString = "";
        /// <summary>初期DB取得用の接続文字列</summary> 
        private string initCnnectionString = "";

        #endregion
        #region コンストラクタ
        /// <summary>
        /// PBSVersionUpクラスのインスタンスを初期化
        /// </summary>
        /// <param name="log">FBSのログクラスを</param>
        /// <param name="targetDBCnnectionString">バージョンアップ後のDB接続文字列</param>
        /// <param name="initDBConnectionString">初期DB取得用の接続文字列</param> 
        public PBSVersionUp(PBSLog log, string targetDBCnnectionString, string initDBConnectionString)
        {
            // A null log is stored as is; VersionUpMModem and VersionUpTInfo call it directly.
            this.callerLog = log;
            this.targetCnnectionString = targetDBCnnectionString;
            this.initCnnectionString = initDBConnectionString;
        }

        #endregion
        #region メソッド

        /// <summary>
        /// 引き継いだスキーマのバージョンを確認する
        /// </summary>
        public bool CheckVersion()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT");
            sb.Append(" Setting_Info");
            sb.Append(" FROM");
            sb.Append(" T_Setting_Info");
            sb.Append(" WHERE");
            // The ? markers are positional, so the two parameters added below must stay in the
            // order Section_Name then Key_Name.
            sb.Append(" Section_Name =?");
            sb.Append(" AND");
            sb.Append(" Key_Name =?");

            PBSSQLStatement sqlstate = new PBSSQLStatement();
            sqlstate.Sql = "";
            sqlstate.Sql = sb.ToString();
            sqlstate.SqlParameterList.Clear();
            // WHERE句の指定
            sqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, "DataBase"));
            sqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, "SchemaVersion"));
            using (PBSDatabase pbsdb = new PBSDatabase())
            {
                // Reads from the target database, not the initial one, so the result describes the
                // schema being upgraded.
                pbsdb.DBOpen(this.targetCnnectionString);
                // スキーマバージョンの取得
                object ret = pbsdb.ExecuteScalar(sqlstate);
                // No matching row gives null and falls back to VERSION_NONE. The stored text is
                // parsed with the current culture, and a text that is not a number makes
                // Convert.ToSingle throw.
                if(ret != null)
                {
                    this.version = Convert.ToSingle(ret.ToString());
                }
                else
                {
                    this.version = VERSION_NONE;
                }
            }

            // バージョン7の場合のみtrue
            if (this.version == VERSION_7)
            {
                // Only an exact 7.00 passes. A stored 7 or 7.00 parses to 7F and returns true,
                // while 7.06 or a missing row returns false.
                return true;
            }

            return false;
        }


        /// <summary>
        /// バージョンアップ
        /// </summary>
        public bool VersionUpData()
        {
            // モデムマスタテーブルをバージョンアップ
            if (!this.VersionUpMModem())
            {
                // The settings step runs only after the modem step returns true. If the modem step
                // fails or throws, the target's SchemaVersion row is left unchanged.
                return false;
            }
            // 設定情報テーブルをバージョンアップ
            if (!this.VersionUpTInfo())
            {
                return false;
            }    
       
            // Returns true only when both steps returned true; exceptions from either step are not
            // caught here.
            return true;
        }

        #region バージョンアップ処理

        /// <summary>
        /// モデムマスタを初期データの内容でバージョンアップ
        /// </summary>
        /// <returns></returns>
        public bool VersionUpMModem()
        {
            this.callerLog.WriteLog(LogLevel.Info, "【Start】モデムマスタのバージョンアップ");

            using (PBSDatabase pbsdb = new PBSDatabase())
            {
                System.Text.StringBuilder insSb = new System.Text.StringBuilder();

                PBSSQLStatement insSqlstate = new PBSSQLStatement();

                this.callerLog.WriteLog(LogLevel.Debug, "モデムマスタの削除");
                // モデムマスタ内容削除
                insSb.Append("DELETE");
                insSb.Append(" FROM");
                insSb.Append(" M_Modem");

                insSqlstate.Sql = Convert.ToString(insSb);

                pbsdb.DBOpen(this.targetCnnectionString);
                insSqlstate.Sql = "";
                insSqlstate.Sql = insSb.ToString();
                // Executed on the target connection. With no WHERE clause, every row of M_Modem
                // there is deleted before the copy begins.
                pbsdb.ExecuteSql(insSqlstate);
            }

            // A second PBSDatabase reads the initial rows and then writes them to the target. The
            // delete above has already run, so a failure from here on leaves the target M_Modem
            // holding only the rows inserted so far.
            using (PBSDatabase pbsdb = new PBSDatabase())
            {
                System.Text.StringBuilder selSb = new System.Text.StringBuilder();
                System.Text.StringBuilder insSb = new System.Text.StringBuilder();

                PBSSQLStatement selSqlstate = new PBSSQLStatement();
                PBSSQLStatement insSqlstate = new PBSSQLStatement();

                this.callerLog.WriteLog(LogLevel.Debug, "初期データのモデムマスタの取得");
                // 初期データのモデムマスタを取得
                selSb.Append("SELECT");
                selSb.Append(" Modem_NO,");
                selSb.Append(" Modem_Name,");
                selSb.Append(" AT_Command");
                selSb.Append(" FROM");
                selSb.Append(" M_Modem");

                pbsdb.DBOpen(this.initCnnectionString);
                selSqlstate.Sql = selSb.ToString();
                DataTable tmpData = new DataTable("M_Modem");
                // Loads the entire initial M_Modem into memory, so the rows remain available after
                // the connection is switched below.
                pbsdb.FillDataTable(tmpData, selSqlstate);

                // Reopens this same object on the target, so the inserts below go to the target
                // database.
                pbsdb.DBOpen(this.targetCnnectionString);
                insSb = new StringBuilder();
                insSqlstate = new PBSSQLStatement();

                this.callerLog.WriteLog(LogLevel.Debug, "モデムマスタの挿入");
                // モデムマスタの作成
                insSb.Append("INSERT INTO");
                insSb.Append(" M_Modem(");
                insSb.Append(" Modem_NO,");
                insSb.Append(" Modem_Name,");
                insSb.Append(" AT_Command)");
                insSb.Append(" VALUES(");
                insSb.Append(" ?,");
                insSb.Append(" ?,");
                insSb.Append(" ?)");
                insSqlstate.Sql = insSb.ToString();

                // Runs one INSERT per row. An empty initial table inserts nothing and leaves the
                // target M_Modem empty.
                for (int cnt = 0; cnt < tmpData.Rows.Count; cnt++)
                {
                    // Cleared on each pass so the statement carries exactly three positional
                    // values, in Modem_NO, Modem_Name, AT_Command order, to match the ? markers.
                    insSqlstate.SqlParameterList.Clear();
                    // Convert.ToString turns DBNull into an empty string, so a null column in the
                    // initial data is written as an empty string. Every value, Modem_NO included,
                    // is passed as SQLDbType.String.
                    insSqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, Convert.ToString(tmpData.Rows[cnt]["Modem_NO"])));
                    insSqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, Convert.ToString(tmpData.Rows[cnt]["Modem_Name"])));
                    insSqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, Convert.ToString(tmpData.Rows[cnt]["AT_Command"])));
                    pbsdb.ExecuteSql(insSqlstate);
                }
            }

            this.callerLog.WriteLog(LogLevel.Info, "【End】モデムマスタのバージョンアップ");
            // Returns true whenever no exception occurs; the outcome of ExecuteSql is not
            // examined.
            return true;
        }

        /// <summary>
        /// 設定情報テーブルのスキーマバージョンを初期データの値へ更新
        /// </summary>
        /// <returns></returns>
        public bool VersionUpTInfo()
        {
            this.callerLog.WriteLog(LogLevel.Info, "【Start】設定情報テーブルのバージョンアップ");
            
            // Holds the initial database's SchemaVersion between the two using blocks, since the
            // read and the update use different connections.
            float initialVersion;
            // 初期データのバージョン情報を取得
            using (PBSDatabase pbsdb = new PBSDatabase())
            {
                this.callerLog.WriteLog(LogLevel.Debug, "初期データの設定情報テーブル(SchemaVersion)の取得");

                System.Text.StringBuilder initialSb = new System.Text.StringBuilder();

                initialSb.Append("SELECT");
                initialSb.Append(" Setting_Info");
                initialSb.Append(" FROM");
                initialSb.Append(" T_Setting_Info");
                initialSb.Append(" WHERE");
                initialSb.Append(" Section_Name =?");
                initialSb.Append(" AND");
                initialSb.Append(" Key_Name =?");

                PBSSQLStatement initialSqlstate = new PBSSQLStatement();

                initialSqlstate.Sql = "";
                initialSqlstate.Sql = initialSb.ToString();
                initialSqlstate.SqlParameterList.Clear();
                // WHERE句の指定
                initialSqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, "DataBase"));
                initialSqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, "SchemaVersion"));
                pbsdb.DBOpen(this.initCnnectionString);

                object initialRet = pbsdb.ExecuteScalar(initialSqlstate);
                // A missing row makes initialRet null, and the ToString call then throws. For
                // example, a stored 7.06 parses to 7.06F here.
                initialVersion = Convert.ToSingle(initialRet.ToString());
            }
           

            // 設定情報テーブルのスキーマバージョンを初期値に更新
            using (PBSDatabase pbsdb = new PBSDatabase())
            {
                // Targetスキーマに接続
                pbsdb.DBOpen(this.targetCnnectionString);

                PBSSQLStatement sqlstate = new PBSSQLStatement();
                System.Text.StringBuilder pbsSb = new System.Text.StringBuilder();

                pbsSb.Append("UPDATE");
                pbsSb.Append(" T_Setting_Info");
                pbsSb.Append(" SET");
                pbsSb.Append(" Setting_Info = ?");
                pbsSb.Append(" WHERE");
                pbsSb.Append(" Section_Name =?");
                pbsSb.Append(" AND");
                pbsSb.Append(" Key_Name =?");

                // SET句・WHERE句の指定
                sqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, Convert.ToString(initialVersion)));
                // Parameters follow the order of the ? markers: the new Setting_Info value first,
                // then Section_Name and Key_Name. The value comes from
                // Convert.ToString(initialVersion) under the current culture, so 7.06F is written
                // back as the text 7.06, which CheckVersion can parse again.
                sqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, "DataBase"));
                sqlstate.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, "SchemaVersion"));

                sqlstate.Sql = Convert.ToString(pbsSb);
                // If the target has no DataBase/SchemaVersion row, the UPDATE changes nothing and
                // nothing is inserted; the method still returns true.
                pbsdb.ExecuteSql(sqlstate);

                this.callerLog.WriteLog(LogLevel.Debug, "設定情報テーブル(SchemaVersion)の更新");
            }

            this.callerLog.WriteLog(LogLevel.Info, "【End】設定情報テーブルのバージョンアップ");
            return true;
        }
        #endregion

        #region private メソッド

        /// <summary>
        /// ログ出力を行います。
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="logContent">出力するメッセージ</param>
        private void WriteLog(LogLevel level, string logContent)
        {
            // Forwards to the log passed to the constructor.
            this.callerLog.WriteLog(level, logContent);
        }

        /// <summary>
        /// ログ出力を行います。
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="logContent">出力するメッセージ</param>
        /// <param name="ex">例外</param>
        private void WriteLog(LogLevel level, string logContent, Exception ex)
        {
            // Same forwarding, passing the exception on together with the message.
            this.callerLog.WriteLog(level, logContent, ex);
        }
        #endregion

        #endregion
    }
}
