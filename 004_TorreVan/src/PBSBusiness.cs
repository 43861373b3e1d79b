/*
 * Centralises the PBS business helpers: it builds every folder path from the drive the application
 * started on, opens the password-protected data file through the ACE OLE DB provider, and runs
 * parameterised SQL against tables for settings, accounts, balances, operation logs and group
 * results. Each helper that takes no database object opens and disposes its own PBSDatabase, while
 * the overloads that take one expect the caller to have already called DBOpen, so several steps
 * can share one connection. Writes follow a count-then-update-or-insert pattern keyed on natural
 * columns. It also computes the payable balance from balance and withdrawable-amount divisions,
 * and creates a cross-session named mutex.
 */
namespace TorreVan
{
    // using 宣言 ( これが無いと名前が非常に長くなる )
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// PBSの定数定義およびメソッドを記述するクラス
    /// </summary>
    public static class PBSBusiness
    {
        #region 暗号メソッド

        /// <summary>
        /// 暗号化（PBS専用）
        /// </summary>
        public static string EncryptTextPBS(string data)
        {
            // EncryptTextPBS and DecryptTextPBS pass the same key literal to PBSCommon, so text
            // produced by one can only be read back by the other while both literals stay
            // identical.
            return PBSCommon.EncryptText(data, "ENCRYPTION_KEY_PLACEHOLDER");
        }
        /// <summary>
        /// 復号化（PBS専用）
        /// </summary>
        public static string DecryptTextPBS(string data)
        {
            return PBSCommon.DecryptText(data, "ENCRYPTION_KEY_PLACEHOLDER");
        }
        #endregion
        #region パスの取得
        /// <summary>
        /// Jetで接続するためのConnectionString文字列取得
        /// </summary>
        public static string GetConnectionString()
        {
            // The Data Source is the Astotal.dat file in the data folder, for example
            // D:\OBVATRO_PBS\FB\ANSER\Data\Astotal.dat when the app starts from drive D. The ACE
            // 12.0 provider and the database password are fixed here, so every connection in this
            // class goes through this string.
            return string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", GetFolderPathData(DivideMark.Add) + "Astotal.dat", "DB_PASSWORD_PLACEHOLDER");
        }
        /// <summary>
        /// PBSの共通フォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>PBSの共通フォルダのパス</returns>
        public static string GetFolderPathCommonBase(DivideMark divideMark)
        {
            // Builds the path from the root of the drive the application started from. For
            // example, an app started from D:\Apps gives D:\OBVATRO_PBS\FB\ANSER, plus a trailing
            // backslash when Add is given.
            StringBuilder TextString = new StringBuilder();
            // アプリケーションが起動しているドライブ情報を取得する
            TextString.Append(Path.GetPathRoot(Application.StartupPath));
            // 環境設定の作業用パスを設定する
            TextString.Append(@"OBVATRO_PBS\FB\ANSER");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// データフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>PBSのデータフォルダのパス</returns>
        public static string GetFolderPathData(DivideMark divideMark)
        {
            // Always starts from the base folder with its separator, so the result is for example
            // D:\OBVATRO_PBS\FB\ANSER\Data, followed by a backslash only when Add is given.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathCommonBase(DivideMark.Add));
            TextString.Append("Data");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// ログフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>PBSのログフォルダのパス</returns>
        public static string GetFolderPathLog(DivideMark divideMark)
        {
            // Gives, for example, D:\OBVATRO_PBS\FB\ANSER\Log\ with Add; GetLogObject passes this
            // folder to PBSLog.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathCommonBase(DivideMark.Add));
            TextString.Append("Log");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// グリッド情報フォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>PBSのグリッド情報フォルダのパス</returns>
        public static string GetFolderPathGridInformation(DivideMark divideMark)
        {
            // Gives, for example, D:\OBVATRO_PBS\FB\ANSER\Grid, a sibling of the Data and Log
            // folders.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathCommonBase(DivideMark.Add));
            TextString.Append("Grid");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// データフォルダの配下にあるHU用のフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>データフォルダの配下にあるHU用のフォルダのパス</returns>
        public static string GetFolderPathHUCOM(DivideMark divideMark)
        {
            // Nested under the data folder rather than the base, giving for example
            // D:\OBVATRO_PBS\FB\ANSER\Data\HU.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathData(DivideMark.Add));
            TextString.Append("HU");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// データフォルダの配下にあるSPC用のフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>データフォルダの配下にあるSPC用のフォルダのパス</returns>
        public static string GetFolderPathSPCCOM(DivideMark divideMark)
        {
            // Also nested under the data folder, giving for example
            // D:\OBVATRO_PBS\FB\ANSER\Data\SPC.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathData(DivideMark.Add));
            TextString.Append("SPC");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// データフォルダの配下にある基本情報格納用のフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        /// <returns>データフォルダの配下にあるInit用のフォルダのパス</returns>
        public static string GetFolderPathInit(DivideMark divideMark)
        {
            // Gives, for example, D:\OBVATRO_PBS\FB\ANSER\Data\Init.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathData(DivideMark.Add));
            TextString.Append("Init");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// 共通フォルダの配下にあるFileフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        public static string GetFolderPathUserFile(DivideMark divideMark)
        {
            // Sits directly under the base folder, not under Data, giving for example
            // D:\OBVATRO_PBS\FB\ANSER\File.
            StringBuilder TextString = new StringBuilder();
            TextString.Append(GetFolderPathCommonBase(DivideMark.Add));
            TextString.Append("File");
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        /// <summary>
        /// データフォルダの配下のsyscon.ini利用時に使用するメソッド
        /// </summary>
        /// <remarks> シスコンで保存されている情報を利用する場合は、DB化してないので、この
        /// パスを使用する為。
        /// </remarks>
        public static string GetIniFilePath()
        {
            // Gives, for example, D:\OBVATRO_PBS\FB\ANSER\Data\syscon.ini. It follows the drive
            // of the startup path, not the current directory.
            return GetFolderPathData(DivideMark.Add) + "syscon.ini";
        }
        /// <summary>
        /// 実行ファイルが配置されているフォルダの取得
        /// </summary>
        /// <param name="divideMark">ディレクトリ区切りマークの付加有無</param>
        public static string GetFolderPathExecutable(DivideMark divideMark)
        {
            // Unlike the other path helpers, this one uses the executable's own folder, for
            // example C:\Program Files\App, rather than a fixed folder on the startup drive.
            StringBuilder TextString = new StringBuilder();
            // アプリケーション実行中のパスを取得する
            TextString.Append(Path.GetDirectoryName(Application.ExecutablePath));
            if (divideMark == DivideMark.Add == true)
            {
                // ディレクトリ区切りを設定する
                TextString.Append(@"\");
            }
            return TextString.ToString();
        }
        #endregion
        #region ログインフォーム用関数群
        /// <summary>
        /// ログオブジェクトの取得
        /// </summary>
        public static PBSLog GetLogObject(string moduleName)
        {
            // The log level comes from the ENV section, LogLevel key of syscon.ini, and falls back
            // to "0" when the key is missing; the log is written under the Log folder and tagged
            // with moduleName.
            string LogPath = GetFolderPathLog(DivideMark.Add);
            string IniFile = GetIniFilePath();
            string LogLevel = PBSIniFileIO.ReadIniData(IniFile, "ENV", "LogLevel", "0");

            return new PBSLog(LogLevel, LogPath, moduleName);
        }
        /// <summary>
        /// シスコンのデータベース部分を書き込み
        /// </summary>
        /// <remarks> 閉じ処理を行っています。
        /// </remarks>
        public static void WriteIniTableData(string section, string key, string value)
        {
            // データベース処理
            using (PBSDatabase DatabaseObject = new PBSDatabase())
            {
                // DB接続
                DatabaseObject.DBOpen(PBSBusiness.GetConnectionString());
                // データ書込み
                WriteIniTableData(section, key, value, DatabaseObject);
            }
        }
        /// <summary>
        /// シスコンのデータベース部分を書き込み
        /// </summary>
        /// <remarks> データベースを別処理で開いている事が前提です。
        /// </remarks>
        public static void WriteIniTableData(string section, string key, string value, PBSDatabase databaseObject)
        {
            // 指定したレコードが存在するか確認
            StringBuilder SQLState = new StringBuilder();
            // Counts the rows that match section and key, so that the second step can choose
            // between UPDATE and INSERT; T_Setting_Info acts as a section/key/value store.
            SQLState.Append("SELECT");
            SQLState.Append(" COUNT(*)");
            SQLState.Append(" FROM");
            SQLState.Append(" T_Setting_Info");
            SQLState.Append(" WHERE");
            SQLState.Append(" Section_Name =?");
            SQLState.Append(" AND");
            SQLState.Append(" Key_Name =?");
            PBSSQLStatement SQLStatement = new PBSSQLStatement();
            SQLStatement.Sql = "";
            SQLStatement.Sql = SQLState.ToString();
            SQLStatement.SqlParameterList.Clear();
            SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, section));
            SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, key));
            // Convert.ToInt32 turns the scalar count into the branch value; with zero matches the
            // code goes on to the INSERT branch.
            int RecodeCount = Convert.ToInt32(databaseObject.ExecuteScalar(SQLStatement));

            // 初期化
            SQLStatement.Sql = "";
            // The same statement object is reused for the write, so its SQL and parameter list are
            // reset; without the Clear, the two lookup parameters would stay ahead of the new
            // ones.
            SQLStatement.SqlParameterList.Clear();
            SQLState = new StringBuilder();

            // 検索結果件数が0件より多い場合更新処理、0件の場合は追加処置になる
            if (RecodeCount > 0)
            {
                // 指定データの更新処理
                SQLState.Append("UPDATE");
                SQLState.Append(" T_Setting_Info");
                SQLState.Append(" SET");
                SQLState.Append(" Setting_Info = ?");
                SQLState.Append(" WHERE");
                SQLState.Append(" Section_Name =?");
                SQLState.Append(" AND");
                SQLState.Append(" Key_Name =?");
                SQLStatement.Sql = SQLState.ToString();

                // The parameters are positional "?" markers, so the order must follow the SQL
                // text: the new value first for SET, then section and key for the WHERE clause.
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, value));
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, section));
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, key));
                databaseObject.ExecuteSql(SQLStatement);
            }
            else
            {
                // データ追加処理
                SQLStatement.Sql = "INSERT INTO T_Setting_Info (Section_Name,Key_Name,Setting_Info)VALUES(?,?,?)";
                // The insert order is section, key, value, matching the column list in the SQL
                // text; it differs from the UPDATE order above.
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, section));
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, key));
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, value));
                databaseObject.ExecuteSql(SQLStatement);
            }
        }
        /// <summary>
        /// シスコンのデータベース部分を読込む
        /// </summary>
        /// <param name="section">読み込み対象セクション</param>
        /// <param name="key">ｷｰ</param>
        /// <param name="defaultValue">初期値（キーが存在しない場合）</param>
        /// <remarks> 閉じ処理を行っています。
        /// </remarks>
        public static string ReadIniTableData(string section, string key, string defaultValue)
        {

            // データベース処理
            using (PBSDatabase DatabaseObject = new PBSDatabase())
            {

                // DB接続
                DatabaseObject.DBOpen(PBSBusiness.GetConnectionString());
                // 情報読込み
                return ReadIniTableData(section, key, defaultValue, DatabaseObject);
            }
        }

        /// <summary>
        /// シスコンのデータベース部分を読込む
        /// </summary>
        /// <param name="section">読み込み対象セクション</param>
        /// <param name="key">ｷｰ</param>
        /// <param name="defaultValue">初期値（キーが存在しない場合）</param>
        /// <remarks> データベースを別処理で開いている事が前提です。
        /// </remarks>
        public static string ReadIniTableData(string section, string key, string defaultValue, PBSDatabase databaseObject)
        {
            // 存在確認用処理
            StringBuilder SQLState = new StringBuilder();
            SQLState.Append("SELECT");
            SQLState.Append(" Setting_Info");
            SQLState.Append(" FROM");
            SQLState.Append(" T_Setting_Info");
            SQLState.Append(" WHERE");
            SQLState.Append(" Section_Name =?");
            SQLState.Append(" AND");
            SQLState.Append(" Key_Name =?");
            PBSSQLStatement SQLStatement = new PBSSQLStatement();
            SQLStatement.Sql = "";
            SQLStatement.Sql = SQLState.ToString();
            SQLStatement.SqlParameterList.Clear();
            SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, section));
            SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, key));
            // ExecuteScalar yields only the first column of the first row, so if the table ever
            // held duplicates for a section and key, only one value would come back.
            using (DataSet DsResult = new DataSet())
            {
                // データ取得処理
                object TgtData = databaseObject.ExecuteScalar(SQLStatement);
                // 取得結果が取れなかった場合、指定初期値を返す
                if (TgtData == null)
                {
                    // A null scalar from the lookup, meaning no matching row, gives the caller's
                    // default; any non-null value is returned through ToString.
                    return defaultValue;
                }
                // 取得結果が取れた場合は、取れた値を返す
                return TgtData.ToString();
            }
        }
        #endregion
        /// <summary>
        /// 引数で指定された状況コードが残高照会可能な値かを判定する
        /// </summary>
        public static bool CheckCanBalanceInquiry(string statusCD)
        {
            // 残高照会可能判定
            if (statusCD == "00" || statusCD == "10")
            {
                // Only the status codes "00" and "10" allow a balance inquiry; any other value,
                // including null, gives false.
                return true;
            }
            else
            {
                return false;
            }

        }

        #region Mutex処理
        /// <summary>
        /// PBS_ANSER_COMMON共通Mutex取得
        /// </summary>
        /// <remarks> 以外から、名前付きの Mitex を作成する場合は、
        /// Local は見えない
        /// Global はすべて見える
        /// 名前付きのMutex（PBS_ANSER_COMMON）　はGlobalにして、他の領域からみ
        /// えるようにする。
        /// </remarks>
        public static System.Threading.Mutex GetGlobalPBSCommonMutex()
        {
            // MutexをANSER起動中フラグとして使用するので
            // initialOwnerはfalseで
            return GetGlobalMutex(@"Global\" + "PBS_ANSER_COMMON");
        }
        /// <summary>
        /// 名前付きMutexを作成し、アクセス権を設定して返す
        /// </summary>
        /// <param name="mutexName">Mutex名</param>
        public static System.Threading.Mutex GetGlobalMutex(string mutexName)
        {
            // initialOwner is false, so the calling thread does not hold the mutex after this
            // call; callers acquire it themselves. The Global\ prefix used by
            // GetGlobalPBSCommonMutex makes the name visible across Windows sessions.
            System.Threading.Mutex GlobalMutex = new System.Threading.Mutex(false, mutexName);

            try
            {
                // Reads the mutex's current security descriptor and adds FullControl allow rules
                // for the built-in Users group and the LocalService account, so processes running
                // under those identities can open the same named mutex.
                System.Security.AccessControl.MutexSecurity mSecurity = GlobalMutex.GetAccessControl();

                // 設定するアクセス権を作成
                System.Security.AccessControl.MutexRights fullAlbitrary = System.Security.AccessControl.MutexRights.FullControl;

                // ユーザーが指定したアクセス許可、アクセス制御の種類、および継承設定を使用して、System.Security.AccessControl.MutexSecurity オブジェクトに新しい規則を追加します。
                mSecurity.AddAccessRule(new System.Security.AccessControl.MutexAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null), fullAlbitrary, System.Security.AccessControl.AccessControlType.Allow));

                // ユーザーが指定したアクセス許可、アクセス制御の種類、および継承設定を使用して、System.Security.AccessControl.MutexSecurity オブジェクトに新しい規則を追加します。
                mSecurity.AddAccessRule(new System.Security.AccessControl.MutexAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalServiceSid, null), fullAlbitrary, System.Security.AccessControl.AccessControlType.Allow));

                // Mutexにセキュリティを設定する
                GlobalMutex.SetAccessControl(mSecurity);
            }
            catch (PlatformNotSupportedException)
            {
                // Mono has no mutex access rules; the named mutex is kept without them.
            }
            // The mutex is returned whether or not the access rules were applied; the caller owns
            // it and is responsible for disposing it.
            return GlobalMutex;
        }
        #endregion

        #region 口座情報
        /// <summary>
        /// 口座情報取得メソッド
        /// </summary>
        public static DataTable GetAccountData(int accountID)
        {
            StringBuilder Filter = new StringBuilder();

            // The filter text is placed after WHERE by the general overload, and its single "?" is
            // bound to the one parameter added below.
            Filter.Append(" Account_ID =?");

            // パラメータリストの作成
            List<PBSSQLParameter> ParameterList = new List<PBSSQLParameter>();
            ParameterList.Clear();
            // An Int parameter binds the numeric account ID; the string overload below binds
            // Account_CD instead.
            ParameterList.Add(new PBSSQLParameter(SQLDbType.Int, accountID));

            return GetAccountData(Filter.ToString(), ParameterList);
        }
        /// <summary>
        /// 口座情報取得メソッド
        /// </summary>
        public static DataTable GetAccountData(string accountCD)
        {
            StringBuilder Filter = new StringBuilder();

            Filter.Append(" Account_CD =?");

            // パラメータリストの作成
            List<PBSSQLParameter> ParameterList = new List<PBSSQLParameter>();
            ParameterList.Clear();
            ParameterList.Add(new PBSSQLParameter(SQLDbType.String, accountCD));

            return GetAccountData(Filter.ToString(), ParameterList);
        }
        /// <summary>
        /// 口座情報取得メソッド
        /// </summary>
        public static DataTable GetAccountData()
        {
            // An empty filter and an empty parameter list make the general overload omit the WHERE
            // clause, so every joined account row is returned.
            return GetAccountData("", new List<PBSSQLParameter>());
        }
        /// <summary>
        /// 口座情報取得メソッド (オーバーロード)
        /// </summary>
        /// <param name="filter">絞り込み条件の文字列</param>
        /// <param name="parameterList">絞り込み条件のパラメータリスト</param>
        /// <returns>口座情報テーブルを返す</returns>
        public static DataTable GetAccountData(string filter, List<PBSSQLParameter> parameterList)
        {
            // SQL文の作成
            StringBuilder SQLText = new StringBuilder();

            // The column list mixes account, bank, branch and deposit-kind fields, including the
            // inquiry, transfer, cancel and approval password columns, exactly as the joined
            // tables store them.
            SQLText.Append("SELECT");
            SQLText.Append(" Account_ID, Account_CD, Account_DIV,");
            SQLText.Append(" M_Account.Bank_CD, Bank_Name,M_Account.Branch_NO, Branch_Name,");
            SQLText.Append(" Account_Memo, Yokin_Kind_Account_NO, Original_Yokin_Kind_CD,");
            SQLText.Append(" M_Account.Yokin_Kind_CD, Yokin_Kind_DIV, Yokin_Kind, Method_DIV,");
            SQLText.Append(" COM_Type, Subscriber_NO, Account_Name,");
            SQLText.Append(" Inquiry_Password_DIV, Inquiry_Password, Transfer_Password_DIV, Transfer_Password,");
            SQLText.Append(" Cancel_Password_DIV, Cancel_Password, Approval_Password_DIV, Approval_Password,");
            SQLText.Append(" Connection_DIV, Access_NO");
            SQLText.Append(" FROM");
            // These are inner joins, so an account appears only if its bank, its branch (matched
            // on both branch number and bank code) and its deposit kind all exist in the master
            // tables.
            SQLText.Append(" ((M_Account INNER JOIN M_Bank ON M_Account.Bank_CD = M_Bank.Bank_CD)");
            SQLText.Append(" INNER JOIN M_Branch ON (M_Account.Branch_NO = M_Branch.Branch_NO)");
            SQLText.Append(" AND (M_Bank.Bank_CD = M_Branch.Bank_CD))");
            SQLText.Append(" INNER JOIN M_Yokin_Kind ON (M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD)");

            // 絞り込み条件がある場合、絞り込み処理
            if (filter != "")
            {
                // The filter is added as raw SQL text, so its "?" markers must appear in the same
                // order as the entries in parameterList.
                SQLText.Append(" WHERE " + filter);
            }

            // SQLStatement作成
            PBSSQLStatement SQLStatement = new PBSSQLStatement();
            SQLStatement.Sql = "";
            SQLStatement.Sql = SQLText.ToString();
            SQLStatement.SqlParameterList.Clear();
            // AddRange copies the caller's parameters into the statement in list order, which is
            // the order in which they bind to the "?" markers.
            SQLStatement.SqlParameterList.AddRange(parameterList);

            // データベース処理
            using (PBSDatabase DatabaseObject = new PBSDatabase())
            {
                // The table is created and filled inside the using block; it is a separate object
                // from the connection, so it is still usable after the database object is
                // disposed.
                DataTable OutTable = new DataTable();
                // データベース接続
                DatabaseObject.DBOpen(GetConnectionString());

                // データ取得処理
                DatabaseObject.FillDataTable(OutTable, SQLStatement);
                return OutTable;
            }
        }
        #endregion
        #region 残高
        /// <summary>
        /// 支払可能残高を算出するメソッド
        /// </summary>
        /// <param name="balanceDIV">残高区分</param>
        /// <param name="balance">残高</param>
        /// <param name="drawMoneyDIV">引出可能金額区分</param>
        /// <param name="drawMoney">引出可能金額</param>
        public static long? CalcPaidBalance(string balanceDIV, long? balance, string drawMoneyDIV, long? drawMoney)
        {
            // Writes the arguments at Debug level, with "null" written for nullable values that
            // have no value.
            FunctionLog.WriteLog(LogLevel.Debug, "☆支払可能残高算出メソッド☆");
            FunctionLog.WriteLog(LogLevel.Debug, string.Format(" [引数]balanceDIV = {0}", balanceDIV));
            FunctionLog.WriteLog(LogLevel.Debug, string.Format(" [引数]balance = {0}", (balance.HasValue == true ? balance.Value.ToString() : "null")));

            FunctionLog.WriteLog(LogLevel.Debug, string.Format(" [引数]drawMoneyDIV = {0}", drawMoneyDIV));
            FunctionLog.WriteLog(LogLevel.Debug, string.Format(" [引数]drawMoney = {0}", (drawMoney.HasValue == true ? drawMoney.Value.ToString() : "null")));

            // 変動後残高が取れない（null）時は
            if (balance.HasValue == false)
            {
                // Without a balance, no payable amount can be derived, so null is returned rather
                // than 0.
                return null;
            }
            // 引出可能金額が取れない（null）時は
            if (drawMoney.HasValue == false)
            {
                // A missing withdrawable amount is treated as 0; for division "2" with a balance
                // of 50000, this gives 50000 - 0 = 50000.
                drawMoney = 0;
            }

            // Loan and overdraft balances are returned with their sign reversed; for example,
            // -30000 becomes 30000. The withdrawable-amount division is not consulted for them.
            if (balanceDIV == "融資残高" || balanceDIV == "貸越残高")
            {
                return balance.HasValue == false ? (long?)null : balance.Value * -1;
            }
            else if (balanceDIV == "残高")
            {
                // For the plain "残高" division, a zero or negative balance is returned unchanged,
                // for example -500 gives -500. Only a positive balance goes on to the division
                // rules below.
                if (!((balance.HasValue == true ? balance.Value : 0) > 0))
                {
                    return balance;
                }
            }

            // 残高区分を確認
            if (balanceDIV == "預金残高" || balanceDIV == "残高" || balanceDIV == "貯金残高")
            {
                // 引出可能金額区分が「残高優先」の場合
                if (drawMoneyDIV == "1")
                {
                    // Division "1" returns the smaller of the two amounts: a balance of 100000
                    // with a withdrawable amount of 80000 gives 80000, and a balance of 60000
                    // gives 60000.
                    if ((balance.HasValue == true ? balance.Value : 0) < (drawMoney.HasValue == true ? drawMoney.Value : 0))
                    {
                        return balance;
                    }
                    else
                    {
                        return drawMoney;
                    }
                }
                // 「残高-引出可能金額」の場合
                else if (drawMoneyDIV == "2" || drawMoneyDIV == "3")
                {
                    // Both values have values by this point, because balance was checked for null
                    // and drawMoney was defaulted to 0, so the subtraction always runs.
                    long? tmpBalance = (balance.HasValue == true && drawMoney.HasValue == true) ? balance.Value - drawMoney.Value : (long?)null;

                    // The difference is clamped at zero: 100000 - 30000 gives 70000, while 100000
                    // - 120000 gives 0.
                    if ((tmpBalance.HasValue == true ? tmpBalance.Value : 0) > 0)
                    {
                        return tmpBalance;
                    }
                    else
                    {
                        return 0;
                    }
                }
                // 「分からない」「なし」の場合
                else if (drawMoneyDIV == "0")
                {
                    // Division "0" ignores the withdrawable amount and returns the balance as it
                    // is.
                    return balance;
                }
            }

            // Reached when the balance division is not one of the recognised values, or when the
            // withdrawable-amount division is not "0" to "3"; the payable amount is then 0.
            return 0;
        }
        /// <summary>
        /// 残高データを書き込み
        /// </summary>
        public static void SetBalanceData(PBSDatabase databaseObject, PBSBalanceData balanceData)
        {
            StringBuilder SQLtext = new StringBuilder();
            // T_Data_Balance holds one row per Account_ID and Inquiry_DIV pair; the count decides
            // whether this call updates or inserts that row. The caller must have opened
            // databaseObject.
            SQLtext.Append("SELECT");
            SQLtext.Append(" COUNT(*)");
            SQLtext.Append(" FROM");
            SQLtext.Append(" T_Data_Balance");
            SQLtext.Append(" WHERE");
            SQLtext.Append(" Account_ID =?");
            SQLtext.Append(" AND");
            SQLtext.Append(" Inquiry_DIV =?");
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "";
            sqlStatement.Sql = SQLtext.ToString();
            sqlStatement.SqlParameterList.Clear();
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, balanceData.AccountID));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.InquiryDIV));
            int count = Convert.ToInt32(databaseObject.ExecuteScalar(sqlStatement));
            // 初期化
            sqlStatement.Sql = "";
            // The statement is reused for the write, so the lookup's two parameters are removed
            // first.
            sqlStatement.SqlParameterList.Clear();

            SQLtext = new StringBuilder();
            // 検索条件が0件よりも大きい場合
            if (count > 0)
            {
                SQLtext.Append("UPDATE");
                SQLtext.Append(" T_Data_Balance");
                SQLtext.Append(" SET");
                SQLtext.Append(" Balance_REQ_Datetime = ?,");
                SQLtext.Append(" Balance = ?,");
                SQLtext.Append(" Balance_DIV = ?,");
                SQLtext.Append(" Paid_Balance = ?,");
                SQLtext.Append(" Draw_Money_DIV = ?,");
                SQLtext.Append(" Draw_Money = ?");
                SQLtext.Append(" WHERE");
                SQLtext.Append(" Account_ID =?");
                SQLtext.Append(" AND");
                SQLtext.Append(" Inquiry_DIV =?");
                sqlStatement.Sql = SQLtext.ToString();
                // The eight parameters follow the SET columns in order and are followed by the two
                // WHERE keys, Account_ID and then Inquiry_DIV.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, balanceData.BalanceREQDatetime));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int64, balanceData.Balance));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.BalanceDIV));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int64, balanceData.PaidBalance));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.DrawMoneyDIV));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int64, balanceData.DrawMoney));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, balanceData.AccountID));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.InquiryDIV));

                databaseObject.ExecuteSql(sqlStatement);
            }
            else
            {
                SQLtext.Append("INSERT INTO T_Data_Balance");
                SQLtext.Append(" (Account_ID,Inquiry_DIV,Balance_REQ_Datetime,Balance,");
                SQLtext.Append(" Balance_DIV,Paid_Balance,Draw_Money_DIV,Draw_Money)");
                SQLtext.Append(" VALUES(");
                // The eight values added below follow the column list in order, so the placeholder
                // string must produce exactly eight markers.
                SQLtext.Append(PBSCommon.GetSQLParamString(8));
                SQLtext.Append(" )");
                sqlStatement.Sql = SQLtext.ToString();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, balanceData.AccountID));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.InquiryDIV));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, balanceData.BalanceREQDatetime));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int64, balanceData.Balance));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.BalanceDIV));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int64, balanceData.PaidBalance));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.DrawMoneyDIV));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int64, balanceData.DrawMoney));
                databaseObject.ExecuteSql(sqlStatement);
            }
        }
        /// <summary>
        /// 残高データを読み込む
        /// </summary>
        public static void GetBalanceData(PBSDatabase databaseObject, PBSBalanceData balanceData)
        {
            StringBuilder SQLText = new StringBuilder();
            SQLText.Append("SELECT");
            SQLText.Append(" Account_ID,Inquiry_DIV,Balance_REQ_Datetime,Balance,");
            SQLText.Append(" Balance_DIV,Paid_Balance,Draw_Money_DIV,Draw_Money");
            SQLText.Append(" FROM");
            SQLText.Append(" T_Data_Balance");
            SQLText.Append(" WHERE");
            SQLText.Append(" Account_ID =?");
            SQLText.Append(" AND");
            SQLText.Append(" Inquiry_DIV =?");
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "";
            sqlStatement.Sql = SQLText.ToString();
            sqlStatement.SqlParameterList.Clear();
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, balanceData.AccountID));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, balanceData.InquiryDIV));
            DataTable balTbl = new DataTable();
            // The row is looked up by the same Account_ID and Inquiry_DIV pair that SetBalanceData
            // writes.
            databaseObject.FillDataTable(balTbl, sqlStatement);

            // When there is no row, balanceData is left as the caller passed it, so the caller
            // cannot tell a missing row from an unchanged object.
            if (balTbl.Rows.Count > 0)
            {
                // 対象データが存在した場合各値をプロパティにセットする
                balanceData.AccountID = Convert.ToInt32(balTbl.Rows[0]["Account_ID"]);
                balanceData.InquiryDIV = Convert.ToString(balTbl.Rows[0]["Inquiry_DIV"]);
                balanceData.BalanceREQDatetime = Convert.ToDateTime(balTbl.Rows[0]["Balance_REQ_Datetime"]);
                // Convert.ToInt64 and Convert.ToDateTime throw on DBNull, so every column read
                // here must hold a value in the stored row.
                balanceData.Balance = Convert.ToInt64(balTbl.Rows[0]["Balance"]);
                balanceData.BalanceDIV = Convert.ToString(balTbl.Rows[0]["Balance_DIV"]);
                balanceData.PaidBalance = Convert.ToInt64(balTbl.Rows[0]["Paid_Balance"]);
                balanceData.DrawMoneyDIV = Convert.ToString(balTbl.Rows[0]["Draw_Money_DIV"]);
                balanceData.DrawMoney = Convert.ToInt64(balTbl.Rows[0]["Draw_Money"]);
            }
        }
        /// <summary>
        /// 残高データを削除
        /// </summary>
        public static void DeleteBalanceData(PBSDatabase databaseObject, int accountID)
        {
            StringBuilder SQLText = new StringBuilder();
            SQLText.Append("DELETE");
            SQLText.Append(" FROM");
            SQLText.Append(" T_Data_Balance");
            SQLText.Append(" WHERE");
            SQLText.Append(" Account_ID =?");
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "";
            sqlStatement.Sql = SQLText.ToString();
            sqlStatement.SqlParameterList.Clear();
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, accountID));
            // Only Account_ID is used as the key, so the rows for every inquiry division of that
            // account are removed.
            databaseObject.ExecuteSql(sqlStatement);
        }

        #endregion
        #region 操作ログ
        /// <summary>
        /// 操作ログ書き込み・削除
        /// </summary>
        /// <param name="businessName">処理（業務）名</param>
        /// <param name="operateName">操作名</param>
        public static void WriteDeleteOperateLog(string businessName, string operateName)
        {
            // データベース処理
            using (PBSDatabase DatabaseObject = new PBSDatabase())
            {

                // DB接続
                DatabaseObject.DBOpen(PBSBusiness.GetConnectionString());
                // 操作ログ書き込み・削除
                WriteDeleteOperateLog(businessName, operateName, DatabaseObject);
            }
        }
        /// <summary>
        /// 操作ログ書き込み・削除
        /// </summary>
        /// <param name="businessName">処理（業務）名</param>
        /// <param name="operateName">操作名</param>
        public static void WriteDeleteOperateLog(string businessName, string operateName, PBSDatabase databaseObject)
        {
            // The new entry is written before trimming, so it counts toward the retained total and
            // is never the row that gets deleted.
            WriteOperateLog(businessName, operateName, databaseObject);
            DeleteOperateLog(databaseObject);
        }
        /// <summary>
        /// 操作ログの書き込み
        /// </summary>
        /// <param name="businessName">処理（業務）名</param>
        /// <param name="operateName">操作名</param>
        public static void WriteOperateLog(string businessName, string operateName, PBSDatabase databaseObject)
        {
            // SQL文作成
            StringBuilder SQLtext = new StringBuilder();
            SQLtext.Append("INSERT INTO T_Operate_Log");
            SQLtext.Append(" (User_DIV,User_ID,User_Name,Operate_Datetime,Business_Name,Operate_Name)");
            // NOW() is evaluated by the database engine, so Operate_Datetime takes the engine's
            // clock rather than a value passed from .NET.
            SQLtext.Append(" VALUES(?,?,?,NOW(),?,?)");

            // SQLStatement作成
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "";
            sqlStatement.Sql = SQLtext.ToString();
            sqlStatement.SqlParameterList.Clear();
            // User_DIV is "1" only when AdminKengen equals 1; the default of -1 set in
            // PBSUserInfo, and any other value, are stored as "0".
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, (PBSZenginFunction.LogOnUserInfo.AdminKengen == 1 ? "1" : "0")));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, PBSZenginFunction.LogOnUserInfo.UserID));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, PBSZenginFunction.LogOnUserInfo.UserName));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, businessName));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, operateName));
            databaseObject.ExecuteSql(sqlStatement);
        }
        /// <summary>
        /// 操作ログの削除
        /// </summary>
        public static void DeleteOperateLog(PBSDatabase databaseObject)
        {
            FunctionLog.WriteLog(LogLevel.Debug, "☆操作ログ削除メソッド実行☆");

            // 操作ログデータを取得
            StringBuilder SQLText = new StringBuilder();
            SQLText.Append("SELECT");
            SQLText.Append(" REC_NO ,Operate_Datetime");
            SQLText.Append(" FROM");
            SQLText.Append(" T_Operate_Log");
            // Newest first, with REC_NO breaking ties between rows that share the same
            // Operate_Datetime, so the row at index DeleteCount - 1 is the oldest one to keep.
            SQLText.Append(" ORDER BY Operate_Datetime DESC,REC_NO DESC");
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "";
            sqlStatement.Sql = SQLText.ToString();
            sqlStatement.SqlParameterList.Clear();
            DataTable hTbl = new DataTable();
            databaseObject.FillDataTable(hTbl, sqlStatement);

            // 削除対象のレコードか判定
            sqlStatement.Sql = "";
            sqlStatement.SqlParameterList.Clear();
            SQLText = new StringBuilder();
            // シスコンで指定した件数数
            int DeleteCount = Convert.ToInt32(PBSIniFileIO.ReadIniData("DataSave", "LogTbl", "5000"));
            // Trimming happens only when there are more rows than the retention count; with the
            // default of 5000 and 5000 rows, nothing is deleted.
            if (hTbl.Rows.Count > DeleteCount)
            {
                // With a count of 5000 and 5003 rows, index 4999 is the 5000th-newest row; its
                // datetime and REC_NO mark the boundary for deletion.
                int DeleteKey = Convert.ToInt32(hTbl.Rows[DeleteCount - 1]["REC_NO"]);
                DateTime DeleteDatetime = Convert.ToDateTime(hTbl.Rows[DeleteCount - 1]["Operate_Datetime"]);
                SQLText.Append("DELETE");
                SQLText.Append(" FROM");
                SQLText.Append(" T_Operate_Log");
                SQLText.Append(" WHERE");
                // Deletes rows older than the boundary, and rows with the same datetime but a
                // lower REC_NO. This matches the sort order, so the boundary row and everything
                // newer are kept.
                SQLText.Append(" (Operate_Datetime < ? )");
                SQLText.Append(" OR");
                SQLText.Append(" (Operate_Datetime = ? AND REC_NO < ? )");
                sqlStatement.Sql = SQLText.ToString();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, DeleteDatetime));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Date, DeleteDatetime));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DeleteKey));
                databaseObject.ExecuteSql(sqlStatement);

            }
        }
        #endregion

        #region 一括関数群（転送関連）
        /// <summary>
        /// 一括転送結果テーブルのデータ削除
        /// </summary>
        public static void DeleteGroupRKTransfer(int resultGroupNO, PBSDatabase databaseObject)
        {
            GetDeleteSQLStatement(resultGroupNO, "Transfer");
            // 一括転送結果管理テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Manage_Transfer"));
            // 一括転送結果明細テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Detail_Transfer"));
            // 一括転送結果残高テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Transfer_Balance"));
        }
        #endregion
        #region 集合関数群（入金関連）
        /// <summary>
        /// 集合入金結果テーブルのデータ削除
        /// </summary>
        public static void DeleteGroupRKDeposit(int resultGroupNO, PBSDatabase databaseObject)
        {
            // 一括入金結果管理テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Manage_Deposit"));
            // 一括入金結果明細テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Detail_Deposit"));
            // 一括入金結果残高テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Deposit_Balance"));
        }
        #endregion
        #region 一括関数群（出金関連）
        /// <summary>
        /// 一括出金結果テーブルのデータ削除
        /// </summary>
        public static void DeleteGroupRKPaid(int resultGroupNO, PBSDatabase databaseObject)
        {
            // 一括出金結果管理テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Manage_Paid"));
            // 一括出金結果明細テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Detail_Paid"));
            // 一括出金結果残高テーブル
            databaseObject.ExecuteSql(GetDeleteSQLStatement(resultGroupNO, "T_Group_RK_Paid_Balance"));
        }
        #endregion
        /// <summary>
        /// データ削除用SQLStatement取得メソッド
        /// </summary>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="tableName">テーブル名</param>
        /// <returns>SQLStatement</returns>
        private static PBSSQLStatement GetDeleteSQLStatement(int resultGroupNO, string tableName)
        {
            // Builds "DELETE FROM <table> WHERE Result_Group_NO =?", with the single parameter
            // bound to the result group number. The table name is inserted as text, and every
            // caller passes a fixed table name.
            StringBuilder SQLText = new StringBuilder();
            SQLText.Append("DELETE");
            SQLText.Append(" FROM");
            SQLText.Append(" " + tableName);
            SQLText.Append(" WHERE");
            SQLText.Append(" Result_Group_NO =?");

            // SQLStatement作成
            PBSSQLStatement SQLStatement = new PBSSQLStatement();
            SQLStatement.Sql = "";
            SQLStatement.Sql = SQLText.ToString();
            SQLStatement.SqlParameterList.Clear();
            // Each call returns a new statement, so the three deletes run by each caller share no
            // parameter state.
            SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, resultGroupNO));
            return SQLStatement;
        }
        /// <summary>
        /// 業務名取得処理
        /// </summary>
        public static string GetServiceName(string serviceCD)
        {
            // Stays empty when no row matches the service code, so callers receive "" rather than
            // null.
            string ServiceName = "";
            // データベース処理
            using (PBSDatabase DatabaseObject = new PBSDatabase())
            {
                // SQL文の作成
                StringBuilder SQLText = new StringBuilder();
                PBSSQLStatement SQLStatement = new PBSSQLStatement();

                SQLText.Append("SELECT");
                SQLText.Append(" Service_Name ");
                SQLText.Append("FROM");
                SQLText.Append(" M_Service_Code ");
                SQLText.Append("WHERE");

                // サービスコード
                SQLText.Append(" Service_CD = ?");
                // The parameter is added before the SQL text is assigned; only the order of
                // parameters matters for binding, not when they are added.
                SQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.String, serviceCD));

                SQLStatement.Sql = SQLText.ToString();

                // データベースを開く
                DatabaseObject.DBOpen(PBSBusiness.GetConnectionString());
                // The named table receives the query result; only the first row's Service_Name is
                // read, so any extra rows are ignored.
                System.Data.DataTable OutTable = new System.Data.DataTable("M_Service_Code");
                // データ取得処理
                DatabaseObject.FillDataTable(OutTable, SQLStatement);
                if (OutTable.Rows.Count > 0)
                {
                    ServiceName = OutTable.Rows[0]["Service_Name"].ToString();
                }
            }

            return ServiceName;
        }

    }
}
