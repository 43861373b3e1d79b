/*
 * A data-entry panel for one transfer: a transfer password, the receiving bank code, branch
 * number, account kind, account number and account name, an amount, a designated month and day,
 * and a message box that COMTypeOption shows or hides. The override properties only store values
 * in backing fields, except TransferPassword, which also writes the password box.
 * depositButton_ClickProc copies the stored receiving-account values into the boxes, and
 * ClearControls empties every box except the password box, which it resets to the stored password.
 * InputValueCheck checks the boxes in screen order and stops at the first failure. GetComExeData
 * copies the box contents into a ComExecuteData for execution. Two buttons open modal dialogs that
 * fill the bank, branch and date boxes.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Reflection;

using TorreVan;
using PBS_UIBase;
using PBS_UIControl;
using PBS_UIApplication;
using PBS_Message;
using COMIF;

namespace PBS_EachCOM
{
    internal partial class ServiceSettingEachTransfer : ServiceSettingBase
    {
        /// <summary>
        /// 振込振替暗証番号（振込振替・振込通知メール照会で組立てる場合のみ使用する）
        /// </summary>
        protected internal override string TransferPassword
        {
            get { return transferPassword; }
            set
            {
                // The value is kept in the field as well as shown in the box, because
                // ClearControls later puts the stored value back in the password box instead of
                // blanking it.
                transferPassword = value;
                this.passwordTextBox.Text = transferPassword;
            }
        }

        // メンバー定義
        /// <summary>
        /// 振込振替暗証番号の桁数
        /// </summary>
        private const int LEN_PASSWORD = 4;
        /// <summary>
        /// 金融機関コードの桁数
        /// </summary>
        private const int LEN_BANK_CD = 4;
        /// <summary>
        /// 支店番号の桁数
        /// </summary>
        private const int LEN_BRANCH_NO = 3;
        /// <summary>
        /// 預金種別番号の桁数
        /// </summary>
        private const int LEN_ACCOUNT_KIND = 0;
        /// <summary>
        /// 口座番号の桁数
        /// </summary>
        private const int LEN_ACCOUNT_NO = 2;
        /// <summary>
        /// 金額の桁数
        /// </summary>
        private const int LEN_MONEY = 0;
        /// <summary>
        /// 月の桁数
        /// </summary>
        private const int LEN_DES_MONTH = 0;
        /// <summary>
        /// 日の桁数
        /// </summary>
        private const int LEN_DES_DAY = 0;

        #region 入金先に表示されている銀行情報等の保持プロパティ
        /// <summary>
        /// 金融機関コード
        /// </summary>
        protected internal override string DepositBankCD
        {
            // The five receiving-account properties only hold values. depositButton_ClickProc
            // later copies them into the text boxes.
            get { return depositBankCD; }
            set { depositBankCD = value; }
        }
        /// <summary>
        /// 支店番号
        /// </summary>
        protected internal override string DepositBranchNO
        {
            get { return depositBranchNO; }
            set { depositBranchNO = value; }
        }
        /// <summary>
        /// 口座番号
        /// </summary>
        protected internal override string DepositAccountNO
        {
            get { return depositAccountNO; }
            set { depositAccountNO = value; }
        }
        /// <summary>
        /// 預金種別
        /// </summary>
        protected internal override string DepositYokinKind
        {
            get { return depositYokinKind; }
            set { depositYokinKind = value; }
        }
        /// <summary>
        /// 預金口座名
        /// </summary>
        protected internal override string DepositAccountName
        {
            get { return depositAccountName; }
            set { depositAccountName = value; }
        }
        #endregion

        #region 振込・振込通知と振替・請求・納付の処理を分離する為の各プロパティの振分け定義
        /// <summary>
        /// 振込・振込通知は指定日、振替・請求・納付は引落日
        /// </summary>
        protected internal override string DesDate
        {
            // These three properties only store the value. None of them reads from or writes to
            // the on-screen boxes.
            get { return desDate; }
            set { desDate = value;}
        }
        /// <summary>
        /// 振込・振込通知は振込金額、振替・請求・納付は引落金額
        /// </summary>
        protected internal override string MoveMoney
        {
            get { return moveMoney; }
            set { moveMoney = value; }
        }
        /// <summary>
        ///  振込・振込通知は振込メッセージ、振替・請求・納付は引落メッセージ
        /// </summary>
        protected internal override string TransferMessage
        {
            get { return transferMessage; }
            set { transferMessage = value; }
        }
        #endregion

        #region 業務の変更箇所定義
        /// <summary>
        /// 引数のCOM区分に応じて画面レイアウトを変更する
        /// </summary>
        protected internal override COMType COMTypeOption
        {
            set
            {
                //今後のために、switch文を使用
                switch (value)
                {
                    // Only EACH and SPC are handled. EACH hides the message label and box and SPC
                    // shows them. Any other value leaves comTypeOption and the visibility as they
                    // were.
                    case COMType.EACH:
                        comTypeOption = false;
                        this.transferMessageLabel.Visible = comTypeOption;
                        this.transferMessageTextBox.Visible = comTypeOption;
                        break;
                    case COMType.SPC:
                        comTypeOption = true;
                        this.transferMessageLabel.Visible = comTypeOption;
                        this.transferMessageTextBox.Visible = comTypeOption;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ServiceSettingEachTransfer()
        {
            // This must run first, because the text boxes configured below are created inside
            // InitializeComponent.
            InitializeComponent();

            //各入力コンポーネントに日本語入力制御を行う
            this.depositNameTextBox.ImeMode = ImeMode.KatakanaHalf;
            // The account name box and the message box both take half-width katakana input,
            // matching their HalfKanaName and HalfKana input limits.
            this.transferMessageTextBox.ImeMode = ImeMode.KatakanaHalf;

            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }

        #region 入力チェック・COMIFへのデータ詰め直し
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>入力OK:true 入力NG;false</returns>
        protected internal override bool InputValueCheck()
        {
            // The method name is built from the runtime type name and reflection and used for the
            // Begin/End log pair. The finally block writes End whether the method returns true,
            // returns false or throws.
            string strMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + strMethodName);

            try
            {
                //振込振替暗証番号
                if (this.passwordTextBox.Text.Length < LEN_PASSWORD)
                {
                    // The password must have at least LEN_PASSWORD (4) characters. For example,
                    // "123" fails because 3 < 4, while "12345" passes, since the box allows up to
                    // 9. Each failed check logs the warning at Info level, shows the same text,
                    // focuses the offending box and returns false, so later checks are skipped.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0047:\n振込振替暗証番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0047:\n振込振替暗証番号が誤っています。");
                    this.passwordTextBox.Focus();
                    return false;
                }
                //金融機関コード
                if (this.bankCDTextBox.Text.Length < LEN_BANK_CD)
                {
                    // The box allows at most 4 characters and the minimum is LEN_BANK_CD (4), so
                    // the bank code must be exactly 4 characters long.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0034:\n金融機関コードが誤っています。");
                    PBSMessageBox.ShowWarning("W0034:\n金融機関コードが誤っています。");
                    this.bankCDTextBox.Focus();
                    return false;
                }
                //支店番号
                if (this.branchNOTextBox.Text.Length < LEN_BRANCH_NO)
                {
                    // Likewise, the branch number must be exactly 3 characters, since both
                    // MaxLength and LEN_BRANCH_NO are 3.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0037:\n支店番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0037:\n支店番号が誤っています。");
                    this.branchNOTextBox.Focus();
                    return false;
                }
                //預金種別
                if (this.accountKindTextBox.Text.Length <= LEN_ACCOUNT_KIND)
                {
                    // LEN_ACCOUNT_KIND is 0 and the test is <=, so this fails only when the box is
                    // empty. With MaxLength 1, exactly one character is accepted.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0040:\n預金種別コードが誤っています。");
                    PBSMessageBox.ShowWarning("W0040:\n預金種別コードが誤っています。");
                    this.accountKindTextBox.Focus();
                    return false;
                }
                //口座番号
                if (this.accountNOTextBox.Text.Length < LEN_ACCOUNT_NO)
                {
                    // The account number needs at least LEN_ACCOUNT_NO (2) characters, out of a
                    // maximum of 7. For example, "5" fails and "12" passes.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0043:\n口座番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0043:\n口座番号が誤っています。");
                    this.accountNOTextBox.Focus();
                    return false;
                }
                //金額
                string moneyExchange = PBSCommon.ConvertCommaDisplayCancel(this.moneyTextBox.Text);
                // An empty converted string fails on the length test, and the || short-circuit
                // keeps Int64.Parse from seeing it. A value that parses to zero, such as "0" or
                // "00", also fails. The box allows 11 digits, which fits in Int64.
                if (moneyExchange.Length <= LEN_MONEY || Int64.Parse(moneyExchange).Equals(0))
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0058:\n金額が誤っています。");
                    PBSMessageBox.ShowWarning("W0058:\n金額が誤っています。");
                    this.moneyTextBox.Focus();
                    return false;
                }
                //指定日（月）
                if (this.desMonthTextBox.Text.Length <= LEN_DES_MONTH)
                {
                    // The month and day checks only reject empty boxes, since both limits are 0
                    // and the tests are <=. Whether the month and day make a valid date is left to
                    // the combined check below.
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0008:\n指定日が誤っています。");
                    PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                    this.desMonthTextBox.Focus();
                    return false;
                }
                //指定日（日）
                if (this.desDayTextBox.Text.Length <= LEN_DES_DAY)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0008:\n指定日が誤っています。");
                    PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                    this.desDayTextBox.Focus();
                    return false;
                }

                //年月分のDate値を実在チェック
                string desDate = MakeMonthDay(this.desMonthTextBox.Text,this.desDayTextBox.Text);
                // The month and day are joined by MakeMonthDay and judged by CheckRealDate with
                // DateCheckType.After. On rejection, focus goes to the month box, even when the
                // day value is the cause.
                if (!CheckRealDate(desDate, DateCheckType.After))
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.Info, "W0008:\n指定日が誤っています。");
                    PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                    this.desMonthTextBox.Focus();
                    return false;
                }

                //全ての条件が正常だった場合
                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + strMethodName);
            }
        }

        /// <summary>
        /// COMIFへデータ詰め直し
        /// </summary>
        /// <param name="execData">業務実行データ</param>
        protected internal override void GetComExeData(ComExecuteData execData)
        {
            // The method does not check its input. Values are copied as the boxes hold them, so
            // the length and amount rules are met only if InputValueCheck has passed beforehand.
            string strMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + strMethodName);

            try
            {
                // serviceCd is copied as stored. The fields below that are set to "" overwrite
                // whatever the passed execData already held for them.
                execData.ServiceCd1 = serviceCd;
                //科目はこの画面にないので初期化
                execData.AccountCd = "";
                //期日（MMDD→YYYYMMDD）
                execData.DesDate = MakeMonthDay(this.desMonthTextBox.Text, this.desDayTextBox.Text);
                //顧客番号は使用しないため、初期化しておく
                execData.RecieverNo = "";
                //金融機関コード
                execData.DepositBankCd = this.bankCDTextBox.Text;
                //支店番号
                execData.DepositBranchNo = this.branchNOTextBox.Text;
                //口座番号
                execData.DepositAccountNo = this.accountNOTextBox.Text;
                //預金種別
                execData.DepositYokinKind = this.accountKindTextBox.Text;
                //入金先口座に紐付く口座名
                execData.DepositAccountName = this.depositNameTextBox.Text;
                //振込振替暗証番号
                execData.TransferPassword = this.passwordTextBox.Text;
                //預金者番号
                execData.DepositNo = "";
                //件数はファイルダウンロードであるのでここでは初期化
                execData.NoticeUnitCount = "";
                //手数料対象金額（振込金額）
                execData.MoveMoney = PBSCommon.ConvertCommaDisplayCancel(this.moneyTextBox.Text);
                //取引番号は取引照会にて補足されている為、初期化
                execData.TradeNo = "";
                //受付番号は、取引状態/完了状態照会で補足するため、初期化
                execData.InAcceptNo = "";
                // The message is copied even when COMTypeOption has hidden the box. In the EACH
                // layout it carries whatever text the hidden box holds, which is "" after
                // ClearControls.
                execData.TransferMessage = this.transferMessageTextBox.Text;
                // 処理区分
                execData.ProcessDiv = 2;  //業務実行
                
                // 業務実行データログの出力
                StringBuilder sb = new StringBuilder();
                // The log line ends with execData.ToLogString(), so it shows the data after every
                // assignment above.
                sb.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, sb.ToString());
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + strMethodName);
            }
        }
        #endregion

        #region クリア・初期表示処理
        /// <summary>
        /// 貸出・返済入力で入金先参照ボタンが押下されたときの処理
        /// </summary>
        protected internal override void depositButton_ClickProc()
        {
            // Only the five receiving-account boxes are filled. The password, amount, date and
            // message boxes are left as they are. The name comes through the DepositAccountName
            // getter, which returns the same field as the others.
            string strMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + strMethodName);

            try
            {

                //金融機関コード
                this.bankCDTextBox.Text = depositBankCD;
                //支店番号
                this.branchNOTextBox.Text = depositBranchNO;
                //預金種別
                this.accountKindTextBox.Text = depositYokinKind;
                //口座番号
                this.accountNOTextBox.Text = depositAccountNO;
                //入金先口座に紐付く口座名
                this.depositNameTextBox.Text = DepositAccountName;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + strMethodName);
            }
        }

        /// <summary>
        /// クリア処理
        /// </summary>
        protected internal override void ClearControls()
        {
            // The password box is reset to the value last given to TransferPassword, not emptied,
            // so a password supplied by the caller survives a clear.
            string strMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + strMethodName);

            try
            {
                //振込振替暗証番号
                this.passwordTextBox.Text = transferPassword;
                //金融機関コード
                this.bankCDTextBox.Text = "";
                //支店番号
                this.branchNOTextBox.Text = "";
                //預金種別
                this.accountKindTextBox.Text = "";
                //口座番号
                this.accountNOTextBox.Text = "";
                //入金先口座名
                this.depositNameTextBox.Text = "";
                //振込金額
                this.moneyTextBox.Text = "";
                //指定日（月）
                this.desMonthTextBox.Text = "";
                //指定日（日）
                this.desDayTextBox.Text = "";
                //振込メッセージ
                this.transferMessageTextBox.Text = "";
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + strMethodName);
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// 銀行情報ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bankInformationButton_Click(object sender, EventArgs e)
        {
            string strMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + strMethodName);

            try
            {
                //処理中カーソルを表示
                this.Cursor = Cursors.WaitCursor;

                //銀行情報照会画面を表示
                using (BankInformationForm childForm = new BankInformationForm())
                {
                    //銀行情報照会で画面の初期表示を行うのに必要なデータを渡す
                    childForm.EachCOMConnection = this.eachCOMConnection;
                    // The dialog receives the current connection and execution data so it can load
                    // its first display. Only a DialogResult.OK result copies the chosen bank code
                    // and branch back. The account kind, number and name are not touched.
                    childForm.ComExecuteData = this.comExecuteData;

                    //DialogResult.OK：銀行情報照会の結果 取り込みボタンが押下された
                    if (childForm.ShowDialog(this) == DialogResult.OK)
                    {
                        //金融機関コード
                        this.bankCDTextBox.Text = childForm.BankCD;
                        //支店番号
                        this.branchNOTextBox.Text = childForm.BranchCD;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + strMethodName);
            }
        }
        /// <summary>
        /// カレンダー呼出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarButton_Click(object sender, EventArgs e)
        {
            string strMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + strMethodName);

            try
            {
                //処理中カーソルを表示
                this.Cursor = Cursors.WaitCursor;

                // The calendar is opened with the ServiceSetting date limit. Its Month and Day
                // values are written into the boxes only when it closes with OK.
                using (PBSCalendarForm childForm = new PBSCalendarForm(PBSCalendarForm.DateLimitDiv.ServiceSetting))
                {
                    // 子画面を表示
                    if (childForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // 月
                        this.desMonthTextBox.Text = childForm.Month;

                        // 日
                        this.desDayTextBox.Text = childForm.Day;

                        // Focus moves into the month box, then the day box, and finally rests on
                        // the calendar button. Each box therefore gets the Enter and Leave events
                        // a user would trigger by tabbing through it.
                        this.desMonthTextBox.Focus();
                        this.desDayTextBox.Focus();
                        this.CalendarButton.Focus();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + strMethodName);
            }
        }
        /// <summary>
        /// 預金種別の上書き
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void accountKindTextBox_Leave(object sender, EventArgs e)
        {
            base.OnLeave(e);
            // The account kind is upper-cased when focus leaves, so a letter typed as "a" is
            // stored as "A". With MaxLength 1, this is the whole value.
            this.accountKindTextBox.Text = this.accountKindTextBox.Text.ToUpper();
        }
        #endregion
    }
}
