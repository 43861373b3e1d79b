/*
 * Collects and validates the inputs for a transfer request (transfer password, receiver number,
 * amount, an optional designated month and day, and an optional transfer message) and copies them
 * into a ComExecuteData. The host sets CalendarOnOff and COMTypeOption to show or hide the date
 * and message panels, and can preset TransferPassword and RecieverNO. GetComExeData does no
 * checking of its own, so InputValueCheck holds every rule the inputs must meet before they are
 * sent. ClearControls blanks the inputs but restores the preset password. The calendar dialog
 * fills the month and day boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using PBS_UIApplication;
using TorreVan;
using PBS_Message;
using COMIF;
using System.Reflection;

namespace PBS_EachCOM
{
    /// <summary>
    /// Each override below either records a value given by the host screen, or moves values between
    /// the text boxes and ComExecuteData.
    /// </summary>
    internal class ServiceSettingTransfer : ServiceSettingBase
    {
        #region 定数

        /// <summary>振込振替暗証番号長さ定数</summary>
        private const int LEN_PASSWORD = 4;
        /// <summary>受取人番号長さ定数</summary>
        private const int LEN_RECEIVER_NO = 0;
        /// <summary>金額長さ定数</summary>
        private const int LEN_MONEY = 0;
        /// <summary>指定月長さ定数</summary>
        private const int LEN_DES_MONTH = 0;
        /// <summary>指定日長さ定数</summary>
        private const int LEN_DES_DAY = 0;

        #endregion
        
        
        #region プロパティ


        /// <summary>
        /// カレンダー選択可否処理
        /// </summary>
        protected internal override bool CalendarOnOff
        {
            set
            {
                // The stored flag, not the panel's visibility, decides whether InputValueCheck
                // validates the month and day.
                calendarOnOff = value;

                desPanel.Visible = calendarOnOff;
            }
        }

        /// <summary>
        /// COM種別処理
        /// </summary>
        protected internal override COMType COMTypeOption
        {
            set
            {
                // BNK hides the message panel and SPC shows it. Any other COMType leaves both
                // comTypeOption and the panel as they were.
                switch (value)
                {
                    case COMType.BNK:
                        comTypeOption = false;
                        messagePanel.Visible = comTypeOption;
                        break;
                    case COMType.SPC:
                        comTypeOption = true;
                        messagePanel.Visible = comTypeOption;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 振込振替暗証番号プロパティ
        /// </summary>
        protected internal override string TransferPassword
        {
            get
            {
                return transferPassword;
            }
            set
            {
                // The value is also pushed into the password box. ClearControls later restores the
                // box from this field, so a preset password survives a clear.
                this.transferPassword = value;
                passwordTextBox.Text = this.transferPassword;
            }
        }

        /// <summary>
        /// 指定日プロパティ
        /// </summary>
        protected internal override string DesDate
        {
            get
            {
                return desDate;
            }
            set
            {
                // The DesDate, MoveMoney and TransferMessage setters only store their field.
                // GetComExeData reads the text boxes, not these fields.
                desDate = value;
            }
        }

        /// <summary>
        /// 受取人番号プロパティ
        /// </summary>
        protected internal override string RecieverNO
        {
            get
            {
                return recieverNO;
            }
            set
            {
                // Only stored here. recieverButton_ClickProc is what copies this value into
                // receiverNOTextBox, so it must be set before that call.
                recieverNO = value;
            }
        }

        /// <summary>
        /// 金額プロパティ
        /// </summary>
        protected internal override string MoveMoney
        {
            get
            {
                return moveMoney;
            }
            set
            {
                moveMoney = value;
            }
        }

        /// <summary>
        /// 振込メッセージプロパティ
        /// </summary>
        protected internal override string TransferMessage
        {
            get
            {
                return transferMessage;
            }
            set
            {
                transferMessage = value;
            }
        }


        #endregion

        #region  コンストラクタ

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        internal ServiceSettingTransfer()
            : base()
        {
            //InitializeComponentメソッド呼出
            InitializeComponent();

            //フォーカスが当たったTextBoxの漢字入力モードを半角カナにする
            transferMessageTextBox.ImeMode = ImeMode.KatakanaHalf;

            //インスタンス生成ログ
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "【インスタンス生成】: " + this.GetType().Name);
        }

        #endregion

        #region  イベントメソッド

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <returns>true :入力値OK
        ///          false:入力値NG</returns>
        protected internal override bool InputValueCheck()
        {
            #region Log
            // Begin/End trace pair. The End line sits in finally, so it is written on every early
            // return false as well as on the final true.
            string strLogCmn = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + strLogCmn);
            #endregion

            // Checks run in screen order and stop at the first failure. That failure shows its
            // warning, focuses the offending box and returns false.
            try
            {
                //入力チェック
                //暗証番号チェック
                //入力桁数＜引数渡ししたパスワードの桁数の場合
                //エラーメッセージ表示:W0047「振込振替暗証番号が誤っています。」
                if (passwordTextBox.Text.Length < LEN_PASSWORD)
                {
                    // Reached when fewer than LEN_PASSWORD characters are typed. For example,
                    // '123' fails and '1234' passes. MaxLength 9 on the box caps the other end.
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "W0047:\n" + "振込振替暗証番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0047:\n振込振替暗証番号が誤っています。");

                    passwordTextBox.Focus();
                    return false;
                }

                //受取人番号チェック
                //長さ>0の場合
                //エラーメッセージ表示:W0052「受取人番号が誤っています。」
                if (receiverNOTextBox.Text.Length <= LEN_RECEIVER_NO)
                {
                    // LEN_RECEIVER_NO is 0, so this fires only when the box is empty.
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "W0052:\n" + "受取人番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0052:\n受取人番号が誤っています。");

                    receiverNOTextBox.Focus();
                    return false;
                }
                
                //金額チェック
                string displayValue = PBSCommon.ConvertCommaDisplayCancel(moneyTextBox.Text);
                //入力長＜＝０ or 値0の場合
                //エラーメッセージ表示:W0058「金額が誤っています。」
                if (displayValue.Length <= LEN_MONEY || long.Parse(displayValue) == 0)
                {
                    // Reached for an empty box, where the || short-circuits so long.Parse is never
                    // called. Also reached for text such as '0' or '000', which parses to zero.
                    // The text goes through ConvertCommaDisplayCancel first because the box uses
                    // comma display.
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "W0058:\n" + "金額が誤っています。");
                    PBSMessageBox.ShowWarning("W0058:\n金額が誤っています。");

                    moneyTextBox.Focus();
                    return false;
                }


                #region カレンダーオン

                //カレンダーオンの時
                if (this.calendarOnOff)
                {
                    //指定日長さ＞0場合
                    //エラーメッセージ表示:W0008「指定日が誤っています。」
                    if (desMonthTextBox.Text.Length <= LEN_DES_MONTH)
                    {
                        // Month and day are each required only when the calendar is on. Because
                        // both length constants are zero, only an empty box fails.
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "W0008:\n" + "指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");

                        desMonthTextBox.Focus();
                        return false;
                    }

                    //指定日長さ＞0場合
                    //エラーメッセージ表示:W0008「指定日が誤っています。」
                    if (desDayTextBox.Text.Length <= LEN_DES_DAY)
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "W0008:\n" + "指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");

                        desDayTextBox.Focus();
                        return false;
                    }

                    //指定日の日付取出
                    string date = MakeMonthDay(desMonthTextBox.Text, desDayTextBox.Text);

                    //日付の正当性NGの場合
                    //エラーメッセージ表示:W0008「指定日が誤っています。」
                    if (CheckRealDate(date, DateCheckType.After) == false)
                    {
                        // Month and day are combined by MakeMonthDay and judged by CheckRealDate
                        // with DateCheckType.After. On failure, focus returns to the month box,
                        // not the day box.
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "W0008:\n" + "指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");

                        desMonthTextBox.Focus();
                        return false;
                    }
                }
                #endregion

                // Also reached with the date boxes unchecked when calendarOnOff is false.
                return true;
            }
            finally
            {
                #region Log
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + strLogCmn);
                #endregion
            }
        }

        /// <summary>
        /// 業務実行データ取得処理
        /// </summary>
        protected internal override void GetComExeData(ComExecuteData execData)
        {
            #region Log
            string strLogCmn = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + strLogCmn);
            #endregion
            try
            {
                // Writes screen values into the caller's execData without validating them. DesDate
                // is built from the month and day boxes whether or not the calendar is on.
                execData.ServiceCd1 = serviceCd;
                // Fields this screen does not collect, such as AccountCd and the deposit-account
                // fields below, are set to empty strings.
                execData.AccountCd = "";
                //画面入力値を変数へ格納
                //指定日
                execData.DesDate = MakeMonthDay(desMonthTextBox.Text,
                                                desDayTextBox.Text);
                //受取人番号
                execData.RecieverNo = receiverNOTextBox.Text;
                //受取人預金口座
                //受取人銀行コード
                execData.DepositBankCd = "";
                //受取人支店コード
                execData.DepositBranchNo = "";
                //受取人預金口座番号
                execData.DepositAccountNo = "";
                //預金種目
                execData.DepositYokinKind = "";
                //預金者名
                execData.DepositAccountName = "";
                //振込振替暗証番号
                execData.TransferPassword = passwordTextBox.Text;
                //預金者番号
                execData.DepositNo = "";
                //通知口座単位数
                execData.NoticeUnitCount = "";
                //金額
                execData.MoveMoney = PBSCommon.ConvertCommaDisplayCancel(moneyTextBox.Text);
                //取扱番号
                execData.TradeNo = "";
                //合い言葉２
                execData.InAcceptNo = "";
                //振込メッセージ
                execData.TransferMessage = transferMessageTextBox.Text;

                execData.ProcessDiv = 2;

                //業務実行データログ
                StringBuilder buffer = new StringBuilder();
                // Logs the whole request through ToLogString, only after every field is set.
                buffer.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, buffer.ToString());
            }
            finally
            {
                #region Log
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + strLogCmn);
                #endregion
            }
        }

        /// <summary>
        /// 受取人キー押下入力後処理
        /// </summary>
        protected internal override void recieverButton_ClickProc()
        {
            #region Log
            string strLogCmn = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + strLogCmn);
            #endregion
            try
            {
                // Copies the receiver number stored through RecieverNO into the box. The user can
                // still edit it before GetComExeData reads the box.
                receiverNOTextBox.Text = recieverNO;
            }
            finally
            {
                #region Log
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + strLogCmn);
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// 画面クリア処理（受取人，預金者は更新しない）
        /// </summary>
        protected internal override void ClearControls()
        {
            #region Log
            string strLogCmn = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + strLogCmn);
            #endregion
            try
            {
                // The password box is reset to the stored transferPassword rather than emptied,
                // while each of the other inputs is blanked.
                passwordTextBox.Text = this.transferPassword;
                receiverNOTextBox.Text = "";
                moneyTextBox.Text = "";
                desMonthTextBox.Text = "";
                desDayTextBox.Text = "";
                transferMessageTextBox.Text = "";
            }
            finally
            {
                #region Log
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + strLogCmn);
                #endregion
            }
        }

        /// <summary>
        /// カレンダーボタン処理
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント参照データ</param> 
        private void CalendarButton_Click(object sender, EventArgs e)
        {
            #region Log
            string strLogCmn = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + strLogCmn);
            #endregion

            try
            {
                // Shows a wait cursor while the calendar form is built and shown. The finally
                // block restores Default on every exit, including an exception.
                this.Cursor = Cursors.WaitCursor;

                // The using block disposes the modal calendar form after ShowDialog returns. The
                // form is created with DateLimitDiv.Today.
                using (PBSCalendarForm cfrm = new PBSCalendarForm(PBSCalendarForm.DateLimitDiv.Today))
                {
                    if (cfrm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Only an OK result copies Month and Day. Cancelling or closing the dialog
                        // leaves the date boxes untouched.
                        this.desMonthTextBox.Text = cfrm.Month;
                        this.desDayTextBox.Text = cfrm.Day;
                        // Focus passes through the month box, then the day box, and ends on
                        // CalendarButton.
                        this.desMonthTextBox.Focus();
                        this.desDayTextBox.Focus();
                        this.CalendarButton.Focus();
                    }
                }

                return;

            }
            finally
            {
                this.Cursor = Cursors.Default;

                #region Log
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + strLogCmn);
                #endregion
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, if one was created, before the base class
            // disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private PBS_UIControl.PBSLabel pbsLabel7;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSLabel pbsLabel5;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSLabel pbsLabel3;
        private PBS_UIControl.PBSLabel pbsLabel2;
        private PBS_UIControl.PBSLabel pbsLabel1;
        /// <summary>
        /// desPanel groups the date label, the month and day boxes and CalendarButton, so
        /// CalendarOnOff hides them together.
        /// </summary>
        private PBS_UIControl.PBSPanel desPanel;
        private PBS_UIControl.PBSButton CalendarButton;
        private PBS_UIControl.PBSTextBox transferMessageTextBox;
        private PBS_UIControl.PBSTextBox desDayTextBox;
        private PBS_UIControl.PBSTextBox desMonthTextBox;
        private PBS_UIControl.PBSTextBox moneyTextBox;
        private PBS_UIControl.PBSTextBox receiverNOTextBox;
        private PBS_UIControl.PBSTextBox passwordTextBox;
        /// <summary>
        /// messagePanel holds the transfer message label and box, so COMTypeOption shows or hides
        /// them as one unit.
        /// </summary>
        private PBS_UIControl.PBSPanel messagePanel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.transferMessageTextBox = new PBS_UIControl.PBSTextBox();
            this.desDayTextBox = new PBS_UIControl.PBSTextBox();
            this.desMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.moneyTextBox = new PBS_UIControl.PBSTextBox();
            this.receiverNOTextBox = new PBS_UIControl.PBSTextBox();
            this.passwordTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel5 = new PBS_UIControl.PBSLabel();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.pbsLabel3 = new PBS_UIControl.PBSLabel();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.desPanel = new PBS_UIControl.PBSPanel();
            this.messagePanel = new PBS_UIControl.PBSPanel();

            this.serviceNameGroupBox.SuspendLayout();
            this.desPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.messagePanel);
            this.serviceNameGroupBox.Controls.Add(this.moneyTextBox);
            this.serviceNameGroupBox.Controls.Add(this.receiverNOTextBox);
            this.serviceNameGroupBox.Controls.Add(this.passwordTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel3);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel2);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel1);
            this.serviceNameGroupBox.Controls.Add(this.desPanel);
            // 
            // CalendarButton
            // 
            this.CalendarButton.Location = new System.Drawing.Point(227, 2);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(76, 35);
            this.CalendarButton.TabIndex = 5;
            this.CalendarButton.Text = "カレンダー";
            this.CalendarButton.UseVisualStyleBackColor = true;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(201, 13);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel7.TabIndex = 40;
            this.pbsLabel7.Text = "日";
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(148, 13);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel6.TabIndex = 39;
            this.pbsLabel6.Text = "月";
            // 
            // transferMessageTextBox
            // 
            this.transferMessageTextBox.AcceptsReturn = true;
            this.transferMessageTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.transferMessageTextBox.InputLimitMode = PBS_UIControl.InputLimit.ALL;
            this.transferMessageTextBox.Location = new System.Drawing.Point(107, 5);
            this.transferMessageTextBox.MaxLength = 20;
            this.transferMessageTextBox.Name = "transferMessageTextBox";
            this.transferMessageTextBox.Size = new System.Drawing.Size(207, 20);
            this.transferMessageTextBox.TabIndex = 6;
            // 
            // desDayTextBox
            // 
            this.desDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.desDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.desDayTextBox.Location = new System.Drawing.Point(174, 10);
            this.desDayTextBox.MaxLength = 2;
            this.desDayTextBox.Name = "desDayTextBox";
            this.desDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desDayTextBox.TabIndex = 4;
            // 
            // desMonthTextBox
            // 
            this.desMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.desMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.desMonthTextBox.Location = new System.Drawing.Point(121, 10);
            this.desMonthTextBox.MaxLength = 2;
            this.desMonthTextBox.Name = "desMonthTextBox";
            this.desMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desMonthTextBox.TabIndex = 3;
            // 
            // moneyTextBox
            // 
            this.moneyTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Comma;
            this.moneyTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.moneyTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.moneyTextBox.Location = new System.Drawing.Point(94, 80);
            this.moneyTextBox.MaxLength = 11;
            this.moneyTextBox.Name = "moneyTextBox";
            this.moneyTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.moneyTextBox.Size = new System.Drawing.Size(98, 20);
            this.moneyTextBox.TabIndex = 2;
            this.moneyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // receiverNOTextBox
            // 
            this.receiverNOTextBox.AcceptsReturn = true;
            this.receiverNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.receiverNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.receiverNOTextBox.Location = new System.Drawing.Point(115, 54);
            this.receiverNOTextBox.MaxLength = 12;
            this.receiverNOTextBox.Name = "receiverNOTextBox";
            this.receiverNOTextBox.Size = new System.Drawing.Size(91, 20);
            this.receiverNOTextBox.TabIndex = 1;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.InputLimitMode = PBS_UIControl.InputLimit.ALNUM;
            this.passwordTextBox.Location = new System.Drawing.Point(144, 25);
            this.passwordTextBox.MaxLength = 9;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(70, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // pbsLabel5
            // 
            this.pbsLabel5.AutoSize = true;
            this.pbsLabel5.Location = new System.Drawing.Point(6, 8);
            this.pbsLabel5.Name = "pbsLabel5";
            this.pbsLabel5.Size = new System.Drawing.Size(95, 13);
            this.pbsLabel5.TabIndex = 32;
            this.pbsLabel5.Text = "振込メッセージ：";
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(9, 13);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(105, 13);
            this.pbsLabel4.TabIndex = 31;
            this.pbsLabel4.Text = "振込振替指定日：";
            // 
            // pbsLabel3
            // 
            this.pbsLabel3.AutoSize = true;
            this.pbsLabel3.Location = new System.Drawing.Point(20, 84);
            this.pbsLabel3.Name = "pbsLabel3";
            this.pbsLabel3.Size = new System.Drawing.Size(40, 13);
            this.pbsLabel3.TabIndex = 30;
            this.pbsLabel3.Text = "金額：";
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(20, 57);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(79, 13);
            this.pbsLabel2.TabIndex = 29;
            this.pbsLabel2.Text = "受取人番号：";
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(20, 28);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(118, 13);
            this.pbsLabel1.TabIndex = 28;
            this.pbsLabel1.Text = "振込振替暗証番号：";
            // 
            // desPanel
            // 
            this.desPanel.Controls.Add(this.CalendarButton);
            this.desPanel.Controls.Add(this.pbsLabel4);
            this.desPanel.Controls.Add(this.pbsLabel7);
            this.desPanel.Controls.Add(this.desMonthTextBox);
            this.desPanel.Controls.Add(this.pbsLabel6);
            this.desPanel.Controls.Add(this.desDayTextBox);
            this.desPanel.Location = new System.Drawing.Point(11, 106);
            this.desPanel.Name = "desPanel";
            this.desPanel.Size = new System.Drawing.Size(320, 39);
            this.desPanel.TabIndex = 42;
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.pbsLabel5);
            this.messagePanel.Controls.Add(this.transferMessageTextBox);
            this.messagePanel.Location = new System.Drawing.Point(14, 146);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(317, 32);
            this.messagePanel.TabIndex = 43;

            // 
            // ServiceSettingTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingTransfer";

            this.serviceNameGroupBox.ResumeLayout(false);
            this.serviceNameGroupBox.PerformLayout();
            this.desPanel.ResumeLayout(false);
            this.desPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
