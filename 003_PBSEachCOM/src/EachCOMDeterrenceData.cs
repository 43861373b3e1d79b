/*
 * Holds the data for suppressing dial-in COM processing: a list of screens, an auto-transfer flag,
 * account data, a password-failure flag, and an error code with its detail text. Each property is
 * a plain get/set over a private field, with no validation. Creating an instance writes a TRACE
 * entry through EachCOMLog.
 */
using System.Collections.Generic;
using COMIF;

namespace PBS_EachCOM
{
    /// <summary>
    /// ダイヤルインCOM抑止用データ格納クラス
    /// </summary>
    internal class EachCOMDeterrenceData
    {
        /// <summary>パスワード入力失敗フラグ</summary>
        private bool passwordError = false;
        /// <summary>エラーCD</summary>
        private string errorCD = "";
        /// <summary>エラー詳細情報</summary>
        private string errorMessage = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal EachCOMDeterrenceData()
        {
            // GetType().Name gives the runtime class name, so the entry reads 【インスタンス生成】:
            // EachCOMDeterrenceData.
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.TRACE, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// COM抑止画面リストプロパティ
        /// </summary>
        internal List<string> DeterrenceScreenList
        {
            // Returns the stored list itself, which stays null until a caller assigns one, so
            // readers must check for null.
            get { return this.deterrenceScreenList; }
            set { this.deterrenceScreenList = value; }
        }
        /// <summary>COM抑止画面リスト</summary>
        private List<string> deterrenceScreenList = null;

        /// <summary>
        /// 自動送金実行フラグプロパティ
        /// </summary>
        internal bool DoAutoTransferFlag
        {
            get { return this.doAutoTransferFlag; }
            set { this.doAutoTransferFlag = value; }
        }
        /// <summary>自動送金実行フラグ</summary>
        private bool doAutoTransferFlag = false;

        /// <summary>
        /// 強制送金ファイル取得用口座データプロパティ
        /// </summary>
        internal AutoTransferCheckData AccountData
        {
            // Null until assigned, like the screen list.
            get { return this.accountData; }
            set { this.accountData = value; }
        }
        /// <summary>強制送金ファイル取得用口座データ</summary>
        private AutoTransferCheckData accountData = null;

        /// <summary>
        /// パスワード入力失敗フラグプロパティ
        /// </summary>
        internal bool PasswordError
        {
            // Starts false, so an instance reports no password failure until a caller sets it.
            get { return this.passwordError; }
            set { this.passwordError = value; }
        }

        /// <summary>
        /// エラーCDプロパティ
        /// </summary>
        internal string ErrorCD
        {
            // ErrorCD and ErrorMessage start as empty strings rather than null, so reading them
            // before any error is recorded does not give null.
            get { return this.errorCD; }
            set { this.errorCD = value; }
        }

        /// <summary>
        /// エラー詳細情報プロパティ
        /// </summary>
        internal string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
    }
}
