/*
 * Lets the user pick an account, either from the account list or by typing it in, choose the HU or
 * SPC procedure, run communication for that account and then open the service menu. On load, each
 * procedure's radio button is enabled only when its COM settings load to a non-null result, and
 * those two flags then drive the radio defaults, the SQL filter of the account list and the
 * initial focus. Picking a row from the list fills the text boxes and a buffered account record,
 * and the connection-settings dialog stores an access point number and connection type in form
 * fields. The 通信 button validates the input and copies it into eachCOMAccountData. If CompareInput
 * reports that the input matches the buffered record, that record is used instead, and the chosen
 * record is turned into ComExecuteData. One EachCOMConnection is kept across 通信 clicks and
 * released either by the menu button or by Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

using TorreVan;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;
using PBS_UIApplication;
using COMIF;

namespace PBS_EachCOM
{
    /// <summary>
    /// 取引口座選択フォームクラスです。
    /// </summary>
    internal class TradeAccountSettingForm : PBSApplicationBaseForm
    {
        #region private定数

        /// <summary>
        /// 口座情報の出力内容である「口座ID」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_ACCOUNT_ID = "Account_ID";

        /// <summary>
        /// 口座情報の出力内容である「口座コード」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_ACCOUNT_CD = "Account_CD";

        /// <summary>
        /// 口座情報の出力内容である「口座メモ」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_ACCOUNT_MEMO = "Account_Memo";

        /// <summary>
        /// 口座情報の出力内容である「ＣＯＭ種別」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_COM_TYPE = "COM_Type";

        /// <summary>
        /// 口座情報の出力内容である「銀行名」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_BANK_NAME = "Bank_Name";

        /// <summary>
        /// 口座情報の出力内容である「支店名」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_BRANCH_NAME = "Branch_Name";

        /// <summary>
        /// 口座情報の出力内容である「預金種別名称」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_YOKIN_KIND_NAME = "Yokin_Kind";

        /// <summary>
        /// 口座情報の出力内容である「預金種別口座番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_YOKIN_KIND_ACCOUNT_NO = "Yokin_Kind_Account_NO";

        /// <summary>
        /// 口座情報の出力内容である「口座番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_ACCOUNT_NO = "Account_No";

        /// <summary>
        /// 口座情報の出力内容である「加入者番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_SUBSCRIBER_NO = "Subscriber_NO";

        /// <summary>
        /// 口座情報の出力内容である「接続先区分」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_CONNECTION_DIV = "Connection_DIV";

        /// <summary>
        /// 口座情報の出力内容である「アクセスポイント番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_ACCESS_NO = "Access_NO";

        /// <summary>
        /// 口座情報の出力内容である「金融機関コード」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_BANK_CD = "Bank_CD";

        /// <summary>
        /// 口座情報の出力内容である「支店番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_BRANCH_NO = "Branch_NO";

        /// <summary>
        /// 口座情報の出力内容である「方式区分」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_METHOD_DIV = "Method_Div";

        /// <summary>
        /// 口座情報の出力内容である「照会暗証番号区分」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_INQUIRY_PASSWORD_DIV = "Inquiry_Password_DIV";

        /// <summary>
        /// 口座情報の出力内容である「照会暗証番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_INQUIRY_PASSWORD = "Inquiry_Password";

        /// <summary>
        /// 口座情報の出力内容である「振込暗証番号区分」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_TRANSFER_PASSWORD_DIV = "Transfer_Password_DIV";

        /// <summary>
        /// 口座情報の出力内容である「振込暗証番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_TRANSFER_PASSWORD = "Transfer_Password";

        /// <summary>
        /// 口座情報の出力内容である「取消暗証番号区分」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_CANCEL_PASSWORD_DIV = "Cancel_Password_DIV";

        /// <summary>
        /// 口座情報の出力内容である「取消暗証番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_CANCEL_PASSWORD = "Cancel_Password";

        /// <summary>
        /// 口座情報の出力内容である「承認暗唱番号区分」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_APPROVAL_PASSWORD_DIV = "Approval_Password_DIV";

        /// <summary>
        /// 口座情報の出力内容である「承認暗唱番号」の名称です。（DataRow参照用）
        /// </summary>
        private const string OUT_APPROVAL_PASSWORD = "Approval_Password";

        /// <summary>
        /// 支店番号が、支店番号方式であることを表す文字列です。
        /// </summary>
        private const string BRANCH_NO_DIV = "支店番号方式";

        /// <summary>
        /// 加入者番号が、加入者番号方式であることを表す文字列です。
        /// </summary>
        private const string SUBCRIBER_NO_DIV = "加入者番号方式";

        /// <summary>
        /// 支店番号、預金種別口座番号を入力可能なインデックスです。
        /// </summary>
        private const int SELIDX_BRANCH_NO = 0;

        /// <summary>
        /// 加入者番号を入力可能なインデックスです。
        /// </summary>
        private const int SELIDX_SUBCRIBER_NO = 1;

        /// <summary>
        /// 金融機関コードの入力可能な桁数です。
        /// </summary>
        private const int LEN_BANK_CD = 4;

        /// <summary>
        /// 支店番号の入力可能な桁数です。
        /// </summary>
        private const int LEN_BRANCH_NO = 3;

        /// <summary>
        /// 預金種別口座番号の入力可能な桁数です。
        /// </summary>
        private const int LEN_YOKIN_KIND_ACCOUNT_NO = 2;

        /// <summary>
        /// 加入者番号の入力可能な桁数です。
        /// </summary>
        private const int LEN_SUBSCRIBER_NO = 2;

        /// <summary>
        /// 口座の照会暗証番号の入力可能な桁数です。
        /// </summary>
        private const int LEN_ACCOUNT_PASSWORD = 4;
        #endregion

        #region private定数
        /// <summary>
        /// アクセスポイント登録種別「03：指定なし」を表す文字列です。
        /// </summary>
        private const string ACCESS_POINT_SETTING_TYPE_NOT_CHANGE = "1";
        #endregion

        #region privateメンバ変数

        /// <summary>
        /// 口座情報データクラスのインスタンスです。
        /// </summary>
        private EachCOMAccountData eachCOMAccountData; 

        /// <summary>
        /// 口座情報データクラスのインスタンスです。
        /// </summary>
        private EachCOMAccountData bufEachCOMAccountData; 

        /// <summary>
        /// 「アクセスポイント番号」を保持します。
        /// </summary>
        private string accessPointNO = "";

        /// <summary>
        /// 「接続先区分」を保持します。
        /// </summary>
        private int connectionDiv = int.Parse("1");

        /// <summary>
        /// HU方式が利用可能かどうかを保持します。
        /// </summary>
        private bool isHUEnabled = false;

        /// <summary>
        /// SPC方式が利用可能かどうかを保持します。
        /// </summary>
        private bool isSPCEnabled = false;

        /// <summary>
        /// Connection object kept across 通信 clicks so a second run can reuse the open line. It is
        /// created lazily in comButton_Click and released and set back to null in
        /// menuButton_Click or Dispose.
        /// </summary>
        private EachCOMConnection eachCOMConnection;

        /// <summary>
        /// Designer container; Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PBS_UIControl.PBSGroupBox tradeAccountGroupBox;
        private PBS_UIControl.PBSButton tradeAccountButton;
        /// <summary>
        /// Its Checked state chooses the SPC method type in comButton_Click, and its CheckedChanged
        /// handler enables settingButton.
        /// </summary>
        private PBS_UIControl.PBSRadioButton spcTypeRadioButton;
        private PBS_UIControl.PBSRadioButton huTypeRadioButton;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSLabel pbsLabel5;
        private PBS_UIControl.PBSLabel yokinKindAccountNoLabel;
        private PBS_UIControl.PBSLabel branchNOLabel;
        private PBS_UIControl.PBSLabel pbsLabel2;
        private PBS_UIControl.PBSLabel pbsLabel1;
        private PBS_UIControl.PBSButton settingButton;
        /// <summary>
        /// MaxLength is 4 and the field accepts digits only, so passing InputValueCheck means
        /// exactly 4 characters.
        /// </summary>
        private PBS_UIControl.PBSTextBox bankCDTextBox;
        /// <summary>
        /// Shares its location with subscriberNOTextBox; methodTypeComboBox_SelectedIndexChanged
        /// decides which of the two is visible.
        /// </summary>
        private PBS_UIControl.PBSTextBox branchNOTextBox;
        private PBS_UIControl.PBSButton comButton;
        private PBS_UIControl.PBSButton menuButton;
        private PBS_UIControl.PBSTextBox accountPasswordTextBox;
        private PBS_UIControl.PBSTextBox yokinKindAccountNoTextBox;
        private PBS_UIControl.PBSTextBox subscriberNOTextBox;
        private PBS_UIControl.PBSLabel subscriberNOLabel;
        private PBS_UIControl.PBSButton searchZenginBunkButton;
        /// <summary>
        /// SelectedIndex 0 or 1 (SELIDX_BRANCH_NO / SELIDX_SUBCRIBER_NO) controls which fields are
        /// shown, validated and copied into the account data; -1 matches neither branch anywhere.
        /// </summary>
        private PBS_UIControl.PBSComboBox methodTypeComboBox;

        #endregion

        /// <summary>
        /// 個別通信フォームクラスのインスタンスを初期化します。
        /// </summary>
        internal TradeAccountSettingForm()
        {
            // Must run first, because it creates every control and attaches the Load, Shown and
            // click handlers that the rest of the class relies on.
            InitializeComponent();

            // The reflected type of the currently running constructor is the class that declares
            // it, so this name is TradeAccountSettingForm even for a derived instance, unlike
            // GetType().Name used in the log lines.
            this.MyClassName = (new System.Diagnostics.StackFrame(true)).GetMethod().ReflectedType.Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }

        #region BindComExecuteData

        /// <summary>
        /// ＣＯＭ起動データクラスに設定を行います。
        /// </summary>
        /// <param name="data">プロシージャが使用するデータ</param>
        /// <returns>ＣＯＭ起動データクラス</returns>
        private ComExecuteData BindComExecuteData(EachCOMAccountData data)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Each method writes a Begin line here and an End line in its finally block, so End is
            // logged even when an exception propagates.
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            // Only copies values, so the try exists just to pair the Begin and End log lines.
            try
            {
                //業務実行データクラスのインスタンスを取得します
                ComExecuteData ced = new ComExecuteData();

                ced.SingleMultiDiv = 2;    //０：単独／１：多重／２：ＥＡＣＨ
                // Fields are copied straight from the account record. InquiryPassword becomes
                // AccountPassword and SubscriberNO becomes CustomerNo; the cancel password is not
                // copied.
                ced.MethodDiv = data.MethodDiv;
                ced.BankCd = data.BankCD;        //金融機関コード
                ced.BranchNo = data.BranchNO;     //支店番号
                ced.YokinKindName = data.YokinKindName;
                ced.YokinKindAccountNo = data.YokinKindAccountNO; //預金種別口座番号
                ced.AccountPassword = data.InquiryPassword;        //口座照会暗証番号
                ced.CustomerNo = data.SubscriberNO;       //加入者番号
                ced.AccessNo = data.AccessNo;
                // comButton_Click has already replaced AccessNo and ConnectionDiv with the stored
                // access point or the defaults by the time it calls this method.
                ced.ConnectionDiv = data.ConnectionDiv;
                ced.TransferPassword = data.TransferPassword;
                ced.ApprovalPassword = data.ApprovalPassword;
                ced.ProcessDiv = 9;      //メッセージ処理区分

                //ログ出力
                StringBuilder logMsg = new StringBuilder();
                // The whole execute data, as rendered by ToLogString, goes to the debug log.
                logMsg.AppendFormat("業務実行データ設定{0}", ced.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, logMsg.ToString());

                // A new object is made on every call; comButton_Click assigns it to the
                // connection's ComExecuteData.
                return ced;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }
        #endregion

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <returns>チェックOK：true／チェックNG：false</returns>
        private bool InputValueCheck()
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            // The checks run in a fixed order: bank code, then the fields of the selected mode,
            // then the password. The first failure logs, warns, focuses its field and returns
            // false, so the user fixes one field at a time.
            try
            {
                //金融機関コード桁数判定
                if (bankCDTextBox.Text.Length < LEN_BANK_CD)
                {
                    // Only a minimum length is checked. With MaxLength 4, a bank code such as
                    // "012" (length 3) fails here, while "0123" passes.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Warning, "W0034:\n金融機関コードが誤っています。");
                    PBSMessageBox.ShowWarning("W0034:\n金融機関コードが誤っています。"); 
                    this.bankCDTextBox.Focus();
                    return false;
                }

                //支店番号方式
                if (methodTypeComboBox.SelectedIndex == SELIDX_BRANCH_NO)
                {
                    //支店番号桁数判定
                    if (branchNOTextBox.Text.Length < LEN_BRANCH_NO)
                    {
                        // Only the selected mode's fields are checked; the hidden fields of the
                        // other mode are not looked at, even when they are short.
                        EachCOMLog.LogObject.WriteLog(LogLevel.Warning, "W0037:\n支店番号が誤っています。");
                        PBSMessageBox.ShowWarning("W0037:\n支店番号が誤っています。"); 
                        this.branchNOTextBox.Focus();
                        return false;
                    }

                    //預金種別口座番号桁数判定
                    if (yokinKindAccountNoTextBox.Text.Length < LEN_YOKIN_KIND_ACCOUNT_NO)
                    {
                        // The minimum is 2 digits while the text box allows up to 9, so any length
                        // from 2 to 9 passes.
                        EachCOMLog.LogObject.WriteLog(LogLevel.Warning, "W0042:\n預金種別口座番号が誤っています。");
                        PBSMessageBox.ShowWarning("W0042:\n預金種別口座番号が誤っています。"); 
                        this.yokinKindAccountNoTextBox.Focus();
                        return false;
                    }
                }

                //加入者番号方式
                if (methodTypeComboBox.SelectedIndex == SELIDX_SUBCRIBER_NO)
                {
                    //加入者番号桁数判定
                    if (subscriberNOTextBox.Text.Length < LEN_SUBSCRIBER_NO)
                    {
                        //加入者番号が2桁未満の場合
                        EachCOMLog.LogObject.WriteLog(LogLevel.Warning, "W0044:\n加入者番号が誤っています。");
                        // Minimum 2 digits, against a MaxLength of 12.
                        PBSMessageBox.ShowWarning("W0044:\n加入者番号が誤っています。"); 
                        this.subscriberNOTextBox.Focus();
                        return false;

                    }
                }

                //口座の照会暗証番号桁数判定
                if (accountPasswordTextBox.Text.Length < LEN_ACCOUNT_PASSWORD)
                {
                    // The password is required in both modes.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Warning, "W0046:\n暗証番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0046:\n暗証番号が誤っています。"); 
                    this.accountPasswordTextBox.Focus();
                    return false;
                }

                // Reached only when every applicable length check passed.
                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }

        #region ○イベント

        /// <summary>
        /// フォームのロードを行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void TradeAccountSettingForm_Load(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);
            // The availability flags computed here are stored in fields and read again later by
            // tradeAccountButton_Click and TradeAccountSettingForm_Shown.
            try
            {
                //通信設定ファイルより、使用可能な手順を取得
                ComSetting huComSetting = PBSCOMSettingLoader.Load(SerialCommunicationControlData.HuMethodDiv);              //COMFILE0
                // A non-null ComSetting for a method code marks that procedure as usable; null
                // marks it unavailable.
                ComSetting spcComSetting = PBSCOMSettingLoader.Load(SerialCommunicationControlData.SPCMethodDiv);            //COMFILE1

                //HU方式または、SPC方式の通信設定ファイルが存在するかを判定して、HU・SPC方式が利用可能かを判定
                this.huTypeRadioButton.Enabled = this.isHUEnabled = (huComSetting != null);
                // The chained assignment keeps each flag equal to its radio button's Enabled
                // state.
                this.spcTypeRadioButton.Enabled = this.isSPCEnabled = (spcComSetting != null);

                //どちらかの手順が利用可能かを判定
                if (!isHUEnabled && isSPCEnabled) //HUが不可でSPCが可能な場合
                {
                    // SPC is preselected only when HU is unavailable and SPC is available. Both
                    // available, HU only, and neither available all fall to the else branch and
                    // check HU.
                    this.spcTypeRadioButton.Checked = true;
                }
                else //HUが可の場合（HU可 && SPC可を含む）
                {
                    // HU is checked even when neither procedure is usable, so one radio button is
                    // always checked after load.
                    this.huTypeRadioButton.Checked = true;

                    //両方不可の場合
                    if (!isHUEnabled && !isSPCEnabled) //HUが不可 && SPCが不可
                    {
                        // With neither procedure usable, communication and the account list are
                        // blocked; the fields and the menu button stay usable.
                        this.comButton.Enabled = false;        //通信ボタンを使用不可
                        this.tradeAccountButton.Enabled = false;   //取引口座選択(口座一覧ボタン)を使用不可
                    }
                }

                //方式コンボボックスに項目を追加
                methodTypeComboBox.Items.Add(BRANCH_NO_DIV);
                // The order of the items fixes index 0 as the branch-number mode and index 1 as
                // the subscriber-number mode, which matches the SELIDX constants used throughout
                // the form.
                methodTypeComboBox.Items.Add(SUBCRIBER_NO_DIV);

                //方式コンボボックスのインデックスを「０：支店番号方式」に設定
                this.methodTypeComboBox.SelectedIndex = SELIDX_BRANCH_NO;

                //口座情報データクラスのインスタンスを取得します
                this.eachCOMAccountData = new EachCOMAccountData();
                // The two records start out empty. eachCOMAccountData collects typed input on each
                // 通信 click, and the buffer is replaced on each list selection.
                this.bufEachCOMAccountData = new EachCOMAccountData();

                //加入者番号入力欄を領域外へ
                this.subscriberNOLabel.Visible = false;
                // The subscriber fields sit at the same position as the branch fields, so hiding
                // them here leaves the branch-number layout in place for the default mode.
                this.subscriberNOTextBox.Visible = false;

                //接続設定ボタンの設定
                if (this.huTypeRadioButton.Checked)
                {
                    // The connection-settings button stays enabled only while SPC is checked. This
                    // explicitly sets the HU starting state.
                    this.settingButton.Enabled = false;
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }

        /// <summary>
        /// 取引口座選択ボタンのクリックを行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void tradeAccountButton_Click(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Every exit goes through the finally block, which restores the cursor and logs End.
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            // Created before the try so that the SQL text and parameters can be assembled inside
            // it and passed to the list dialog.
            PBSSQLStatement ss = new PBSSQLStatement();

            try
            {
                this.Cursor = Cursors.WaitCursor;   //カーソルを砂時計へ                	
                //口座一覧のSQL文を取得
                ss.Sql = "SELECT M_Account.Account_ID, M_Account.Account_CD, M_Account.Account_Memo, M_Account.COM_Type, M_Bank.Bank_Name, M_Branch.Branch_Name, M_Account.Yokin_Kind, M_Account.Yokin_Kind_Account_NO, M_Account.Account_No, M_Account.Subscriber_NO, M_Bank.Connection_DIV, M_Bank.Access_NO, M_Account.Bank_CD, M_Account.Branch_NO, M_Account.Method_Div, M_Account.Inquiry_Password_DIV, M_Account.Inquiry_Password, M_Account.Transfer_Password_DIV, M_Account.Transfer_Password, M_Account.Cancel_Password_DIV, M_Account.Cancel_Password, M_Account.Approval_Password_DIV, M_Account.Approval_Password FROM ((M_Account INNER JOIN M_Bank ON M_Account.Bank_CD=M_Bank.Bank_CD) INNER JOIN M_Branch ON M_Account.Bank_CD=M_Branch.Bank_CD AND M_Account.Branch_No=M_Branch.Branch_No) WHERE M_Account.Account_DIV=?";
                // The query joins account to bank on the bank code, and to branch on both the bank
                // code and the branch number, selecting the columns named by the OUT_ constants.
                // Parameters bind by position to the ? marks, so the list is cleared and then
                // filled in placeholder order, starting with Account_DIV = "0".
                ss.SqlParameterList.Clear();
                ss.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NChar, "0"));

                //HU・SPC方式の利用可不可の判定
                if (!isHUEnabled && isSPCEnabled) //HUが不可でSPCが可能な場合
                {
                    //SPC方式のみ表示
                    ss.Sql += " AND M_Account.COM_Type <> ?";
                    // With only SPC usable, rows whose COM_Type equals the HU code are excluded,
                    // through a second positional parameter.
                    ss.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NChar, PBSCfCaml.Value.HU_METHOD));
                }
                else if (isHUEnabled && !isSPCEnabled) //HUが可能でSPCが不可の場合
                {
                    //HU方式のみ表示
                    ss.Sql += " AND M_Account.COM_Type <> ?";
                    // The mirror case: with only HU usable, rows with the SPC code are excluded.
                    // With both usable, no extra condition is added.
                    ss.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NChar, PBSCfCaml.Value.SPC_METHOD));
                }
                //他のケースとしては、HUが可能でSPCも可能な場合は全て表示、全てが不可の場合はボタンが使用不可のため考慮しない。

                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, ss.ToString());

                //口座一覧を表示し、結果を取得します。
                using (PBSAccountListNormalForm plf 
                    = new PBSAccountListNormalForm(PBSAccountListBaseForm.ControlProcessType.Forward, "EachCOM_TradeAccountSettingForm", ss))
                {
                    // The dialog is modal and owned by this form; the using block disposes it
                    // after the selected row has been read.
                    DialogResult dr = plf.ShowDialog(this);
                    //OKボタン押下時
                    if (dr == DialogResult.OK)
                    {
                        // The COM type is compared as a string with the HU and SPC codes; any
                        // other value leaves the radio buttons unchanged.
                        string outComType = Convert.ToString(plf.SelectDataRow[OUT_COM_TYPE]);
                        if (outComType == PBSCfCaml.Value.HU_METHOD)
                        {
                            //リストから取得したＣＯＭ種別がＨＵ方式の場合
                            this.huTypeRadioButton.Checked = true;
                            // Changing Checked raises the CheckedChanged handlers, which move
                            // settingButton's Enabled state along with the selected procedure.
                            this.spcTypeRadioButton.Checked = false;
                        }
                        else if (outComType == PBSCfCaml.Value.SPC_METHOD)
                        {
                            //リストから取得したＣＯＭ種別がＳＰＣ方式の場合
                            this.huTypeRadioButton.Checked = false;
                            this.spcTypeRadioButton.Checked = true;
                        }

                        //画面項目にリストから取得した値を設定
                        //金融機関コード
                        this.bankCDTextBox.Text = Convert.ToString(plf.SelectDataRow[OUT_BANK_CD]);
                        //支店番号
                        this.branchNOTextBox.Text = Convert.ToString(plf.SelectDataRow[OUT_BRANCH_NO]);
                        //加入者番号
                        this.subscriberNOTextBox.Text = Convert.ToString(plf.SelectDataRow[OUT_SUBSCRIBER_NO]);
                        //預金種別口座番号
                        this.yokinKindAccountNoTextBox.Text = Convert.ToString(plf.SelectDataRow[OUT_YOKIN_KIND_ACCOUNT_NO]);

                        //方式コード
                        string com_type = Convert.ToString(plf.SelectDataRow[OUT_METHOD_DIV]);
                        //リストから取得した方式コードが支店番号方式の場合
                        if (com_type == PBSCfCaml.Value.BRANCH_NO_MODE)
                        {
                            // A method code that matches neither mode leaves the combo index as it
                            // was.
                            this.methodTypeComboBox.SelectedIndex = SELIDX_BRANCH_NO;
                        }
                        //リストから取得した方式コードが加入者番号方式の場合
                        else if (com_type == PBSCfCaml.Value.SUBSCRIBER_NO_MODE)
                        {
                            this.methodTypeComboBox.SelectedIndex = SELIDX_SUBCRIBER_NO;
                        }

                        // A fresh buffer is made on every selection, so optional passwords from a
                        // previously picked row do not carry over when the new row's flag is 0.
                        bufEachCOMAccountData = new EachCOMAccountData();
                        // int.Parse throws FormatException on a non-numeric COM type; the finally
                        // block still restores the cursor.
                        bufEachCOMAccountData.COMType = int.Parse(outComType);   //COMの方式コードを「０：HU / １：SPC」
                        bufEachCOMAccountData.MethodDiv = Convert.ToInt32(plf.SelectDataRow[OUT_METHOD_DIV]);//方式コードを「０：branch_no 方式 / １：cust_num方式」
                        bufEachCOMAccountData.BankCD = Convert.ToString(plf.SelectDataRow[OUT_BANK_CD]);              //金融機関コードを文字列型に変換
                        bufEachCOMAccountData.BranchNO = Convert.ToString(plf.SelectDataRow[OUT_BRANCH_NO]);   //支店番号を文字列型に変換
                        bufEachCOMAccountData.YokinKindAccountNO = Convert.ToString(plf.SelectDataRow[OUT_YOKIN_KIND_ACCOUNT_NO]);  //預金種別口座番号
                        // Any nonzero flag counts as in use, so both 1 and 2 lead to decryption
                        // below.
                        int outInquiryPasswordDiv = Convert.ToInt32(plf.SelectDataRow[OUT_INQUIRY_PASSWORD_DIV]);
                        
                        //照会暗証番号区分：「1：使用する」の場合
                        if (outInquiryPasswordDiv != 0)
                        {
                            // The decrypted value goes into both the buffer and the masked text
                            // box, so that unedited input later matches the buffer in
                            // comButton_Click.
                            bufEachCOMAccountData.InquiryPassword = PBSBusiness.DecryptTextPBS(System.Convert.ToString(plf.SelectDataRow[OUT_INQUIRY_PASSWORD]));
                            this.accountPasswordTextBox.Text = bufEachCOMAccountData.InquiryPassword;   //照会暗証番号
                        }
                        else
                        {
                            // When the flag is 0, the box is cleared and the buffer's
                            // InquiryPassword keeps the new record's default.
                            this.accountPasswordTextBox.Text = "";
                        }

                        //加入者番号
                        bufEachCOMAccountData.SubscriberNO = Convert.ToString(plf.SelectDataRow[OUT_SUBSCRIBER_NO]);
                        // The access number and connection type come from the joined bank row, not
                        // from the account.
                        bufEachCOMAccountData.AccessNo = Convert.ToString(plf.SelectDataRow[OUT_ACCESS_NO]);
                        bufEachCOMAccountData.ConnectionDiv = Convert.ToInt32(plf.SelectDataRow[OUT_CONNECTION_DIV]);

                        //振込暗証番号区分:「１：使用する」の場合
                        if (Convert.ToInt32(plf.SelectDataRow[OUT_TRANSFER_PASSWORD_DIV]) != 0)
                        {
                            // Filled only when the transfer flag is nonzero; otherwise the new
                            // record's default stays.
                            bufEachCOMAccountData.TransferPassword =
                                PBSBusiness.DecryptTextPBS(Convert.ToString(plf.SelectDataRow[OUT_TRANSFER_PASSWORD]));
                        }

                        //取消暗唱番号区分：「１：使用する」の場合
                        bufEachCOMAccountData.CancelPasswordDIV =
                            (Convert.ToInt32(plf.SelectDataRow[OUT_CANCEL_PASSWORD_DIV]) == 0 ? 0 : 1) != 0;
                        // The ?: and != 0 pair reduces to "flag is nonzero", the same rule as the
                        // inquiry password.
                        if (bufEachCOMAccountData.CancelPasswordDIV)
                        {
                            // Decrypted only when the flag just stored is true.
                            bufEachCOMAccountData.CancelPassword =
                                PBSBusiness.DecryptTextPBS(Convert.ToString(plf.SelectDataRow[OUT_CANCEL_PASSWORD]));
                        }

                        //承認暗証番号区分:「１：使用する」の場合
                        bufEachCOMAccountData.ApprovalPasswordDIV = 
                            (Convert.ToInt32(plf.SelectDataRow[OUT_APPROVAL_PASSWORD_DIV]) == 0 ? 0 : 1) != 0;
                        // Same nonzero rule for the approval password.
                        if (bufEachCOMAccountData.ApprovalPasswordDIV)
                        {
                            bufEachCOMAccountData.ApprovalPassword =
                                PBSBusiness.DecryptTextPBS(Convert.ToString(plf.SelectDataRow[OUT_APPROVAL_PASSWORD]));
                        }

                        //流用データと判定させるために、選択時にフラグをtrueにする
                        bufEachCOMAccountData.IsSystemData = true;

                        //口座情報をeachCOMAccountDataクラスに設定する
                        bufEachCOMAccountData.AccountId = Convert.ToString(plf.SelectDataRow[OUT_ACCOUNT_ID]);
                        // The account id and code identify the selected master row inside the
                        // buffered record.
                        bufEachCOMAccountData.AccountCd = Convert.ToString(plf.SelectDataRow[OUT_ACCOUNT_CD]);
                        bufEachCOMAccountData.YokinKindName = Convert.ToString(plf.SelectDataRow[OUT_YOKIN_KIND_NAME]);
                        // Copying these into the form fields means the connection-settings dialog
                        // opens prefilled with this bank's values, and comButton_Click uses them
                        // instead of the defaults.
                        accessPointNO = bufEachCOMAccountData.AccessNo;
                        connectionDiv = bufEachCOMAccountData.ConnectionDiv;

                        //ログ出力
                        StringBuilder logMsg = new StringBuilder();
                        // The buffered record, including whatever ToLogString renders, goes to the
                        // debug log.
                        logMsg.AppendFormat("取引口座一覧ボタンにより口座設定情報データ設定{0}", bufEachCOMAccountData.ToLogString());
                        EachCOMLog.LogObject.WriteLog(LogLevel.Debug, logMsg.ToString());
                    }//of if ok bottan pushed
                }//of using PBSAccountListNormalForm

            }
            finally
            {
                // Runs after both OK and cancel, and after any conversion error.
                this.Cursor = Cursors.Default;          //カーソルを元に戻す
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }//of tradeAccountButton_Click

        /// <summary>
        /// 接続設定ボタンのクリックを行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void settingButton_Click(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            try
            {
                // The wait cursor covers the dialog's lifetime and is restored in the finally
                // block.
                this.Cursor = Cursors.WaitCursor;   //カーソルを砂時計へ                	

                //アクセスポイント設定フォームクラスAPSのインスタンスを取得します。
                using (PBSAccessPointSettingForm dialog = new PBSAccessPointSettingForm())
                {
                    // SettingType is "1" in both branches; the only difference is whether the
                    // stored values prefill the dialog.
                    if (accessPointNO == "")
                    {
                        dialog.SettingType = "1";
                    }
                    else
                    {
                        dialog.SettingType = "1";
                        dialog.AccessPointNo = accessPointNO;
                        // connectionDiv is held as an int but passed to the dialog as a string,
                        // for example 1 becomes "1".
                        dialog.ConnectionDIV = Convert.ToString(connectionDiv);
                    }

                    //ダイアログを表示し「ＯＫ」ボタンが押下された場合
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        //アクセスポイントテーブルの登録内容を保持します。
                        accessPointNO = dialog.AccessPointNo;
                        // Runs only on OK. accessPointNO is assigned before the parse, and a
                        // cancel keeps both stored values.
                        connectionDiv = int.Parse(dialog.ConnectionDIV);
                    }
                }

            }
            finally
            {
                this.Cursor = Cursors.Default;          //カーソルを元に戻す
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }//of settingButton_Click

        /// <summary>
        /// 全銀検索ボタンのクリックを行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void searchZenginBunkButton_Click(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            try
            {
                // The wait cursor is restored in the finally block whatever the search returns.
                this.Cursor = Cursors.WaitCursor;   //カーソルを砂時計へ                	

                //全銀検索処理を呼び出し、結果を取得します。
                bool result = false;
                // Starts at Debug and is raised to Warning when the search reports failure.
                LogLevel lv = LogLevel.Debug;
                //支店番号方式場合
                if (methodTypeComboBox.SelectedIndex == SELIDX_BRANCH_NO)
                {
                    //金融機関情報検索
                    result = PBSZenginFunction.SerchBankBranchInfo();
                    //ログ出力
                    StringBuilder logMsg = new StringBuilder();
                    // Branch-number mode runs the bank-and-branch search.
                    logMsg.AppendFormat("PBSZenginFunction.SerchBankBranchInfo() 呼び出し結果={0}", result.ToString());
                    if (!result)
                    {
                        lv = LogLevel.Warning;
                    }
                    EachCOMLog.LogObject.WriteLog(lv, logMsg.ToString());

                    if (!result)
                    {
                        // Only this mode shows a warning; a failed bank-only search in subscriber
                        // mode is logged but not shown.
                        PBSMessageBox.ShowWarning("W0090:\n金融機関検索に失敗しました。"); 
                    }
                }
                //加入者番号方式場合
                else if (methodTypeComboBox.SelectedIndex == SELIDX_SUBCRIBER_NO)
                {
                    //金融機関情報検索
                    result = PBSZenginFunction.SerchBankInfo();
                    //ログ出力
                    StringBuilder logMsg = new StringBuilder();
                    // Subscriber-number mode runs the bank-only search.
                    logMsg.AppendFormat("PBSZenginFunction.SerchBankInfo() 呼び出し結果={0}", result.ToString());
                    if (!result)
                    {
                        lv = LogLevel.Warning;
                    }
                    // With the combo index at -1, neither search runs and result stays false, so
                    // no field changes.
                    EachCOMLog.LogObject.WriteLog(lv, logMsg.ToString());
                }

                //金融機関情報が呼び出し、結果として返されている場合
                if (result == true && PBSZenginFunction.SerchedBankInfo != null)
                {
                    //取得した金融機関情報をコントロールに設定します。
                    this.bankCDTextBox.Text = PBSZenginFunction.SerchedBankInfo.BankCD;   //金融機関コード

                    //支店番号方式の場合
                    if (methodTypeComboBox.SelectedIndex == SELIDX_BRANCH_NO)
                    {
                        // The bank code is copied after any successful search; the branch number
                        // only in branch-number mode.
                        this.branchNOTextBox.Text = PBSZenginFunction.SerchedBankInfo.BranchNO; //支店番号
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;          //カーソルを元に戻す
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }
        #endregion

        #region ○コントロールイベント
        #region radioButton

        /// <summary>
        /// ラジオボタンのチェック変更を行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void huTypeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            try
            {
                // Disables the button whenever HU's Checked changes, in either direction, without
                // reading the new state.
                this.settingButton.Enabled = false;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }

        }

        /// <summary>
        /// ラジオボタンのチェック変更を行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void spcTypeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            try
            {
                // Enables the button whenever SPC's Checked changes, in either direction, without
                // reading the new state.
                this.settingButton.Enabled = true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }

        }
        #endregion


        #region comboBox

        /// <summary>
        /// 方式コンボボックスの変更を行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void methodTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            try
            {
                //支店番号方式の場合
                if (methodTypeComboBox.SelectedIndex == SELIDX_BRANCH_NO)
                {
                    //加入者番号入力欄を領域外へ
                    //支店番号、預金種別口座番号入力欄を通常
                    this.subscriberNOLabel.Visible = false;
                    // The subscriber pair and the branch pair share a location, so switching
                    // Visible swaps which pair fills that spot. Text typed into a hidden box is
                    // kept.
                    this.subscriberNOTextBox.Visible = false;
                    this.branchNOLabel.Visible = true;
                    this.branchNOTextBox.Visible = true;
                    this.yokinKindAccountNoLabel.Visible = true;
                    this.yokinKindAccountNoTextBox.Visible = true;
                }
                //加入者番号方式の場合
                else if (methodTypeComboBox.SelectedIndex == SELIDX_SUBCRIBER_NO)
                {
                    //加入者番号入力欄を通常
                    //支店番号、預金種別口座番号入力欄を領域外へ
                    this.subscriberNOLabel.Visible = true;
                    // The reverse swap for subscriber-number mode; the deposit-type account number
                    // row is hidden too.
                    this.subscriberNOTextBox.Visible = true;
                    this.branchNOLabel.Visible = false;
                    this.branchNOTextBox.Visible = false;
                    this.yokinKindAccountNoLabel.Visible = false;
                    this.yokinKindAccountNoTextBox.Visible = false;
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }
        #endregion

        #region button
        /// <summary>
        /// メニューボタンのクリックを行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void menuButton_Click(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            //すべてのコントロールの編集を不可にする
            this.Enabled = false;

            // The form is disabled just before this and is not re-enabled here.
            try
            {
                this.Cursor = Cursors.WaitCursor;   //カーソルを砂時計へ                	

                if (eachCOMConnection != null)
                {
                    // Runs only if an earlier 通信 click created a connection.
                    eachCOMConnection.EachCOMFinish(this);
                }

                //ＥＡＳＹメニューフォームを表示し、当フォームを閉じます。
                base.ReturnToMenu();
            }
            finally
            {
                // Runs even if EachCOMFinish or ReturnToMenu throws. Setting the field to null
                // afterwards keeps Dispose from finishing and disposing the same object again.
                if (eachCOMConnection != null)
                {
                    eachCOMConnection.FinishEachCOMObject();
                    eachCOMConnection.Dispose();
                    eachCOMConnection = null;
                }

                this.Cursor = Cursors.Default;          //カーソルを元に戻す
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }

        /// <summary>
        /// 通信ボタンのクリックを行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void comButton_Click(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);
            try
            {
                // Failed validation returns early, and the finally block still re-enables the form
                // and restores the cursor.
                this.Cursor = Cursors.WaitCursor;   //カーソルを砂時計へ                	
                //入力値チェック
                if (!this.InputValueCheck()) return;
                
                //ラジオボタンのどちらがチェックされているかで、ＨＵ／ＳＰＣを判定
                EachCOMConnection.COMMethodType methodType = EachCOMConnection.COMMethodType.HU;
                // methodType starts as HU; if neither button were checked, it would stay HU and
                // COMType would keep its earlier value.
                if (this.huTypeRadioButton.Checked)
                {
                    //ＣＯＭ種別をデータクラスに設定
                    eachCOMAccountData.COMType = int.Parse(PBSCfCaml.Value.HU_METHOD); //COMの方式コードを「０：HU」
                    methodType = EachCOMConnection.COMMethodType.HU;
                }
                else if (this.spcTypeRadioButton.Checked)
                {
                    //ＣＯＭ種別をデータクラスに設定
                    eachCOMAccountData.COMType = int.Parse(PBSCfCaml.Value.SPC_METHOD); //COMの方式コードを「１：SPC」
                    methodType = EachCOMConnection.COMMethodType.SPC;
                }

                //支店番号方式
                if (methodTypeComboBox.SelectedIndex == SELIDX_BRANCH_NO)
                {
                    // Only the selected mode's fields are written. Values written by earlier
                    // clicks in the other mode stay in eachCOMAccountData.
                    eachCOMAccountData.MethodDiv = int.Parse(PBSCfCaml.Value.BRANCH_NO_MODE);
                    eachCOMAccountData.BranchNO = this.branchNOTextBox.Text;                  //支店番号
                    eachCOMAccountData.YokinKindAccountNO = this.yokinKindAccountNoTextBox.Text;  //預金種別口座番号
                }
                //加入者番号方式
                else if (methodTypeComboBox.SelectedIndex == SELIDX_SUBCRIBER_NO)
                {
                    eachCOMAccountData.MethodDiv = int.Parse(PBSCfCaml.Value.SUBSCRIBER_NO_MODE);
                    eachCOMAccountData.SubscriberNO = this.subscriberNOTextBox.Text;  //加入者番号
                }

                // The bank code and password are copied in both modes.
                eachCOMAccountData.BankCD = this.bankCDTextBox.Text;//金融機関コード
                eachCOMAccountData.InquiryPassword = this.accountPasswordTextBox.Text;//口座照会番号
                //入力データを使用データとし、流用データかどうかを判定
                EachCOMAccountData bufEachCOMAccountData = this.eachCOMAccountData;
                // This local shadows the field of the same name and starts as the typed-input
                // record, so this marks the input as not taken from the list.
                bufEachCOMAccountData.IsSystemData = false;

                //入力値が流用データと一致する場合
                if (this.eachCOMAccountData.CompareInput(this.bufEachCOMAccountData))
                {
                    //流用データを使用
                    bufEachCOMAccountData = this.bufEachCOMAccountData;
                    // When CompareInput reports a match against the list-selected buffer, the
                    // buffer is used instead. It carries the decrypted transfer, cancel and
                    // approval passwords and the account ids, and is flagged as list data.
                    bufEachCOMAccountData.IsSystemData = true;
                }

                //アクセスポイント番号が設定されていた場合は、その値を使用する。
                if (accessPointNO != "")
                {
                    // An access point stored from the list or from the settings dialog takes
                    // priority.
                    bufEachCOMAccountData.AccessNo = accessPointNO;
                    bufEachCOMAccountData.ConnectionDiv = connectionDiv;
                }
                //未設定の場合は規定値を設定
                else
                {
                    // Without a stored access point, fixed defaults are used: access number "01"
                    // and connection type 1.
                    bufEachCOMAccountData.AccessNo = "01";
                    bufEachCOMAccountData.ConnectionDiv = int.Parse("1");
                }


                //ログ出力
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("口座設定情報データの設定(引用確認){0}", bufEachCOMAccountData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, logMsg.ToString());

                ComExecuteData ced = null;
                // Bound only after AccessNo and ConnectionDiv are settled, so the execute data
                // carries the final values.
                ced = this.BindComExecuteData(bufEachCOMAccountData);

                // The connection is created on the first click and reused afterwards; later clicks
                // only swap in the chosen record.
                if (this.eachCOMConnection == null)
                {
                    this.eachCOMConnection = new EachCOMConnection(bufEachCOMAccountData);
                    EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "個別通信中間部を生成した");
                }
                else
                {
                    this.eachCOMConnection.EachCOMAccountData = bufEachCOMAccountData;
                }

                // The owner and the execute data are refreshed on every click, before
                // CreateConnection.
                this.eachCOMConnection.OwnerForm = this;
                this.eachCOMConnection.ComExecuteData = ced;

                // The result decides which execute overload runs next.
                EachCOMConnection.CreateResultType crt = eachCOMConnection.CreateConnection(methodType);

                // The form is disabled while the process runs and is enabled again both after it
                // and in the finally block, so an exception cannot leave it disabled.
                this.Enabled = false;

                bool ret = true;

                if (crt == EachCOMConnection.CreateResultType.Change)
                {
                    // On Change, the method type is passed along with the form; otherwise only the
                    // form is passed.
                    ret = this.eachCOMConnection.EachCOMExecuteProcess(methodType, this);
                }
                else
                {
                    ret = this.eachCOMConnection.EachCOMExecuteProcess(this);
                }

                // When ret is false, the next line returns before the service menu opens.
                this.Enabled = true;

                //EachCOMの初期化に失敗していたらサービスを呼ばない
                if (!ret) return;

                //サービスメニュー呼び出し
                List<string> serviceMenuList = this.eachCOMConnection.ServiceMenuList;

                // The service menu receives the same record that fed the execute data, the menu
                // list read from the connection, and the shared connection object.
                using (ServiceMenuForm frm = new ServiceMenuForm(bufEachCOMAccountData, serviceMenuList))
                {
                    frm.EachCOMConnection = this.eachCOMConnection;

                    frm.ShowDialog(this);
                }
            }
            finally
            {
                this.Enabled = true;
                this.Cursor = Cursors.Default;          //カーソルを元に戻す
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }
        }
        #endregion

        #region TradeAccountSettingForm
        /// <summary>
        /// フォームの表示処理を行います。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void TradeAccountSettingForm_Shown(object sender, System.EventArgs e)
        {
            //ログ出力
            string method = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + method);

            try
            {
                //利用可能な手順のラジオボタンにフォーカスを設定
                if (!isHUEnabled && isSPCEnabled)
                {
                    // Focus follows the same rule Load used to choose the checked radio button, so
                    // it lands on the selected procedure.
                    this.spcTypeRadioButton.Focus();
                }
                else
                {
                    this.huTypeRadioButton.Focus();
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + method);
            }

        }//of TradeAccountSettingForm_Shown
        #endregion
        #endregion

        #region ○Disposeメソッド

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed here, along with eachCOMConnection if
            // menuButton_Click has not already released it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs only when disposing is true.
            if (disposing && (eachCOMConnection != null))
            {
                eachCOMConnection.FinishEachCOMObject();
                eachCOMConnection.Dispose();
                eachCOMConnection = null;
            }
            // The base form is disposed last, after the connection that was given this form as its
            // owner.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeAccountSettingForm));
            this.tradeAccountGroupBox = new PBS_UIControl.PBSGroupBox();
            this.subscriberNOTextBox = new PBS_UIControl.PBSTextBox();
            this.subscriberNOLabel = new PBS_UIControl.PBSLabel();
            this.methodTypeComboBox = new PBS_UIControl.PBSComboBox();
            this.searchZenginBunkButton = new PBS_UIControl.PBSButton();
            this.accountPasswordTextBox = new PBS_UIControl.PBSTextBox();
            this.yokinKindAccountNoTextBox = new PBS_UIControl.PBSTextBox();
            this.branchNOTextBox = new PBS_UIControl.PBSTextBox();
            this.bankCDTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.pbsLabel5 = new PBS_UIControl.PBSLabel();
            this.yokinKindAccountNoLabel = new PBS_UIControl.PBSLabel();
            this.branchNOLabel = new PBS_UIControl.PBSLabel();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.settingButton = new PBS_UIControl.PBSButton();
            this.spcTypeRadioButton = new PBS_UIControl.PBSRadioButton();
            this.huTypeRadioButton = new PBS_UIControl.PBSRadioButton();
            this.tradeAccountButton = new PBS_UIControl.PBSButton();
            this.comButton = new PBS_UIControl.PBSButton();
            this.menuButton = new PBS_UIControl.PBSButton();
            this.tradeAccountGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tradeAccountGroupBox
            // 
            this.tradeAccountGroupBox.Controls.Add(this.subscriberNOTextBox);
            this.tradeAccountGroupBox.Controls.Add(this.subscriberNOLabel);
            this.tradeAccountGroupBox.Controls.Add(this.methodTypeComboBox);
            this.tradeAccountGroupBox.Controls.Add(this.searchZenginBunkButton);
            this.tradeAccountGroupBox.Controls.Add(this.accountPasswordTextBox);
            this.tradeAccountGroupBox.Controls.Add(this.yokinKindAccountNoTextBox);
            this.tradeAccountGroupBox.Controls.Add(this.branchNOTextBox);
            this.tradeAccountGroupBox.Controls.Add(this.bankCDTextBox);
            this.tradeAccountGroupBox.Controls.Add(this.pbsLabel6);
            this.tradeAccountGroupBox.Controls.Add(this.pbsLabel5);
            this.tradeAccountGroupBox.Controls.Add(this.yokinKindAccountNoLabel);
            this.tradeAccountGroupBox.Controls.Add(this.branchNOLabel);
            this.tradeAccountGroupBox.Controls.Add(this.pbsLabel2);
            this.tradeAccountGroupBox.Controls.Add(this.pbsLabel1);
            this.tradeAccountGroupBox.Controls.Add(this.settingButton);
            this.tradeAccountGroupBox.Controls.Add(this.spcTypeRadioButton);
            this.tradeAccountGroupBox.Controls.Add(this.huTypeRadioButton);
            this.tradeAccountGroupBox.Controls.Add(this.tradeAccountButton);
            this.tradeAccountGroupBox.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tradeAccountGroupBox.Location = new System.Drawing.Point(14, 12);
            this.tradeAccountGroupBox.Name = "tradeAccountGroupBox";
            this.tradeAccountGroupBox.Size = new System.Drawing.Size(317, 275);
            this.tradeAccountGroupBox.TabIndex = 0;
            this.tradeAccountGroupBox.TabStop = false;
            this.tradeAccountGroupBox.Text = "取引口座";
            // 
            // subscriberNOTextBox
            // 
            this.subscriberNOTextBox.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.subscriberNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.subscriberNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.OnlyNumeric;
            this.subscriberNOTextBox.Location = new System.Drawing.Point(158, 187);
            this.subscriberNOTextBox.MaxLength = 12;
            this.subscriberNOTextBox.Name = "subscriberNOTextBox";
            this.subscriberNOTextBox.Size = new System.Drawing.Size(93, 20);
            this.subscriberNOTextBox.TabIndex = 9;
            // 
            // subscriberNOLabel
            // 
            this.subscriberNOLabel.AutoSize = true;
            this.subscriberNOLabel.Location = new System.Drawing.Point(34, 190);
            this.subscriberNOLabel.Name = "subscriberNOLabel";
            this.subscriberNOLabel.Size = new System.Drawing.Size(79, 13);
            this.subscriberNOLabel.TabIndex = 99;
            this.subscriberNOLabel.Text = "加入者番号：";
            // 
            // methodTypeComboBox
            // 
            this.methodTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.methodTypeComboBox.FormattingEnabled = true;
            this.methodTypeComboBox.Location = new System.Drawing.Point(121, 130);
            this.methodTypeComboBox.Name = "methodTypeComboBox";
            this.methodTypeComboBox.Size = new System.Drawing.Size(162, 21);
            this.methodTypeComboBox.TabIndex = 4;
            this.methodTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.methodTypeComboBox_SelectedIndexChanged);
            // 
            // searchZenginBunkButton
            // 
            this.searchZenginBunkButton.ButtonIconTypeSetting = PBS_UIControl.ButtonIconType.Search;
            this.searchZenginBunkButton.Image = ((System.Drawing.Image)(resources.GetObject("searchZenginBunkButton.Image")));
            this.searchZenginBunkButton.Location = new System.Drawing.Point(260, 164);
            this.searchZenginBunkButton.Name = "searchZenginBunkButton";
            this.searchZenginBunkButton.Size = new System.Drawing.Size(40, 40);
            this.searchZenginBunkButton.TabIndex = 5;
            this.searchZenginBunkButton.ToolTipTypeSetting = PBS_UIControl.ToolTipType.Search;
            this.searchZenginBunkButton.UseVisualStyleBackColor = true;
            this.searchZenginBunkButton.Click += new System.EventHandler(this.searchZenginBunkButton_Click);
            // 
            // accountPasswordTextBox
            // 
            this.accountPasswordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.accountPasswordTextBox.InputLimitMode = PBS_UIControl.InputLimit.OnlyNumeric;
            this.accountPasswordTextBox.Location = new System.Drawing.Point(158, 239);
            this.accountPasswordTextBox.MaxLength = 4;
            this.accountPasswordTextBox.Name = "accountPasswordTextBox";
            this.accountPasswordTextBox.PasswordChar = '*';
            this.accountPasswordTextBox.ShortcutsEnabled = false;
            this.accountPasswordTextBox.Size = new System.Drawing.Size(35, 20);
            this.accountPasswordTextBox.TabIndex = 10;
            // 
            // yokinKindAccountNoTextBox
            // 
            this.yokinKindAccountNoTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.yokinKindAccountNoTextBox.InputLimitMode = PBS_UIControl.InputLimit.OnlyNumeric;
            this.yokinKindAccountNoTextBox.Location = new System.Drawing.Point(158, 213);
            this.yokinKindAccountNoTextBox.MaxLength = 9;
            this.yokinKindAccountNoTextBox.Name = "yokinKindAccountNoTextBox";
            this.yokinKindAccountNoTextBox.Size = new System.Drawing.Size(77, 20);
            this.yokinKindAccountNoTextBox.TabIndex = 8;
            // 
            // branchNOTextBox
            // 
            this.branchNOTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.branchNOTextBox.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.branchNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.branchNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.OnlyNumeric;
            this.branchNOTextBox.Location = new System.Drawing.Point(158, 187);
            this.branchNOTextBox.MaxLength = 3;
            this.branchNOTextBox.Name = "branchNOTextBox";
            this.branchNOTextBox.Size = new System.Drawing.Size(28, 20);
            this.branchNOTextBox.TabIndex = 7;
            // 
            // bankCDTextBox
            // 
            this.bankCDTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.bankCDTextBox.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bankCDTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.bankCDTextBox.InputLimitMode = PBS_UIControl.InputLimit.OnlyNumeric;
            this.bankCDTextBox.Location = new System.Drawing.Point(158, 161);
            this.bankCDTextBox.MaxLength = 4;
            this.bankCDTextBox.Name = "bankCDTextBox";
            this.bankCDTextBox.Size = new System.Drawing.Size(35, 20);
            this.bankCDTextBox.TabIndex = 6;
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(34, 68);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel6.TabIndex = 99;
            this.pbsLabel6.Text = "通信手順：";
            // 
            // pbsLabel5
            // 
            this.pbsLabel5.AutoSize = true;
            this.pbsLabel5.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsLabel5.Location = new System.Drawing.Point(34, 242);
            this.pbsLabel5.Name = "pbsLabel5";
            this.pbsLabel5.Size = new System.Drawing.Size(92, 13);
            this.pbsLabel5.TabIndex = 99;
            this.pbsLabel5.Text = "照会暗証番号：";
            // 
            // yokinKindAccountNoLabel
            // 
            this.yokinKindAccountNoLabel.AutoSize = true;
            this.yokinKindAccountNoLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yokinKindAccountNoLabel.Location = new System.Drawing.Point(34, 216);
            this.yokinKindAccountNoLabel.Name = "yokinKindAccountNoLabel";
            this.yokinKindAccountNoLabel.Size = new System.Drawing.Size(118, 13);
            this.yokinKindAccountNoLabel.TabIndex = 99;
            this.yokinKindAccountNoLabel.Text = "預金種別口座番号：";
            // 
            // branchNOLabel
            // 
            this.branchNOLabel.AutoSize = true;
            this.branchNOLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.branchNOLabel.Location = new System.Drawing.Point(34, 190);
            this.branchNOLabel.Name = "branchNOLabel";
            this.branchNOLabel.Size = new System.Drawing.Size(66, 13);
            this.branchNOLabel.TabIndex = 99;
            this.branchNOLabel.Text = "支店番号：";
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsLabel2.Location = new System.Drawing.Point(34, 164);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(97, 13);
            this.pbsLabel2.TabIndex = 99;
            this.pbsLabel2.Text = "金融機関コード：";
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsLabel1.Location = new System.Drawing.Point(34, 133);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel1.TabIndex = 99;
            this.pbsLabel1.Text = "方式区分：";
            // 
            // settingButton
            // 
            this.settingButton.Location = new System.Drawing.Point(207, 89);
            this.settingButton.Name = "settingButton";
            this.settingButton.Size = new System.Drawing.Size(76, 35);
            this.settingButton.TabIndex = 1;
            this.settingButton.Text = "接続設定";
            this.settingButton.UseVisualStyleBackColor = true;
            this.settingButton.Click += new System.EventHandler(this.settingButton_Click);
            // 
            // spcTypeRadioButton
            // 
            this.spcTypeRadioButton.AutoSize = true;
            this.spcTypeRadioButton.Location = new System.Drawing.Point(207, 66);
            this.spcTypeRadioButton.Name = "spcTypeRadioButton";
            this.spcTypeRadioButton.Size = new System.Drawing.Size(76, 17);
            this.spcTypeRadioButton.TabIndex = 3;
            this.spcTypeRadioButton.TabStop = true;
            this.spcTypeRadioButton.Text = "SPC手順";
            this.spcTypeRadioButton.UseVisualStyleBackColor = true;
            this.spcTypeRadioButton.CheckedChanged += new System.EventHandler(this.spcTypeRadioButton_CheckedChanged);
            // 
            // huTypeRadioButton
            // 
            this.huTypeRadioButton.AutoSize = true;
            this.huTypeRadioButton.Location = new System.Drawing.Point(121, 66);
            this.huTypeRadioButton.Name = "huTypeRadioButton";
            this.huTypeRadioButton.Size = new System.Drawing.Size(67, 17);
            this.huTypeRadioButton.TabIndex = 2;
            this.huTypeRadioButton.TabStop = true;
            this.huTypeRadioButton.Text = "HU手順";
            this.huTypeRadioButton.UseVisualStyleBackColor = true;
            this.huTypeRadioButton.CheckedChanged += new System.EventHandler(this.huTypeRadioButton_CheckedChanged);
            // 
            // tradeAccountButton
            // 
            this.tradeAccountButton.Location = new System.Drawing.Point(188, 19);
            this.tradeAccountButton.Name = "tradeAccountButton";
            this.tradeAccountButton.Size = new System.Drawing.Size(95, 35);
            this.tradeAccountButton.TabIndex = 0;
            this.tradeAccountButton.Text = "取引口座一覧";
            this.tradeAccountButton.UseVisualStyleBackColor = true;
            this.tradeAccountButton.Click += new System.EventHandler(this.tradeAccountButton_Click);
            // 
            // comButton
            // 
            this.comButton.Location = new System.Drawing.Point(91, 307);
            this.comButton.Name = "comButton";
            this.comButton.Size = new System.Drawing.Size(76, 35);
            this.comButton.TabIndex = 1;
            this.comButton.Text = "通信";
            this.comButton.UseVisualStyleBackColor = true;
            this.comButton.Click += new System.EventHandler(this.comButton_Click);
            // 
            // menuButton
            // 
            this.menuButton.Location = new System.Drawing.Point(173, 307);
            this.menuButton.Name = "menuButton";
            this.menuButton.Size = new System.Drawing.Size(76, 35);
            this.menuButton.TabIndex = 2;
            this.menuButton.Text = "メニュー";
            this.menuButton.UseVisualStyleBackColor = true;
            this.menuButton.Click += new System.EventHandler(this.menuButton_Click);
            // 
            // TradeAccountSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 358);
            this.Controls.Add(this.menuButton);
            this.Controls.Add(this.comButton);
            this.Controls.Add(this.tradeAccountGroupBox);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "TradeAccountSettingForm";
            this.Text = "個別通信";
            this.Load += new System.EventHandler(this.TradeAccountSettingForm_Load);
            this.Shown += new System.EventHandler(this.TradeAccountSettingForm_Shown);
            this.tradeAccountGroupBox.ResumeLayout(false);
            this.tradeAccountGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
