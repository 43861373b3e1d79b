/*
 * Provides the detail panel for a transfer-request service: a password, a receiver number, an
 * amount, a deposit number, an optional designated month and day, and an optional transfer
 * message. The parent screen pushes values in through the overridden properties. CalendarOnOff
 * shows or hides the date panel, COMTypeOption shows or hides the message panel, and
 * TransferPassword pre-fills the password box. InputValueCheck validates the boxes in a fixed
 * order and stops at the first failure. GetComExeData then copies the boxes into a ComExecuteData.
 * ClearControls blanks the inputs but restores the inherited password, and each overridden method
 * writes Begin/End trace logs in a finally block.
 */
using TorreVan;
using PBS_Message;
using PBS_UIApplication;
using PBS_UIBase;
using PBS_UIControl;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PBS_EachCOM
{
    /// <summary>
    /// 振込依頼発行業務設定画面を表す機能コンポーネントです。
    /// </summary>
    internal class ServiceSettingNoticePaid : ServiceSettingBase
    {
        // コントロールのサイズ定数
        //****共通****
        private const int LEN_PASSWORD = 4;

        //****個別****
        //受取人番号
        private const int LEN_RECEIVER_NO = 0;

        //金額
        private const int LEN_MONEY = 0;

        //預入番号
        private const int LEN_DEPOSIT_NO = 0;

        //指定日（月）
        private const int LEN_DES_MONTH = 0;

        //指定日（日）
        private const int LEN_DES_DAY = 0;

        /// <summary>
        /// Component container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private PBSTextBox receiverNOTextBox;
        private PBSLabel pbsLabel2;
        private PBSTextBox transferMessageTextBox;
        private PBSTextBox moneyTextBox;
        private PBSTextBox depositNOTextBox;
        private PBSTextBox passwordTextBox;
        private PBSLabel pbsLabel11;
        private PBSLabel pbsLabel13;
        private PBSLabel pbsLabel14;
        private PBSLabel pbsLabel15;
        /// <summary>
        /// Holds the month and day boxes and the calendar button; its Visible state follows
        /// CalendarOnOff.
        /// </summary>
        private PBSPanel desPanel;
        private PBSButton CalendarButton;
        private PBSLabel pbsLabel4;
        private PBSLabel pbsLabel7;
        /// <summary>
        /// Month and day boxes each accept at most 2 characters; MakeMonthDay combines them for
        /// both validation and the execution data.
        /// </summary>
        private PBSTextBox desMonthTextBox;
        private PBSLabel pbsLabel6;
        private PBSTextBox desDayTextBox;
        /// <summary>
        /// Holds the transfer message label and box; its Visible state is driven by COMTypeOption.
        /// </summary>
        private PBSPanel messagePanel;

        /// <summary>
        /// カレンダー表示区分のプロパティです。
        /// 上位（サービス指定）から下位（個別設定）への引継ぎで使用する項目です。
        /// </summary>
        protected internal override bool CalendarOnOff
        {
            set
            {
                // The stored flag, not the panel's visibility, decides whether InputValueCheck
                // validates the designated date.
                this.calendarOnOff = value;
                this.desPanel.Visible = this.calendarOnOff;
            }
        }

        /// <summary>
        /// 振替発行区分のプロパティです。
        /// 上位（サービス指定）から下位（個別設定）への引継ぎで使用する項目です。
        /// </summary>
        protected internal override COMType COMTypeOption
        {
            // Only ETC and SPC change anything; any other COMType value leaves comTypeOption and
            // the message panel as they were.
            set
            {
                // 預金口座振替以外
                if (value == COMType.ETC)
                {
                    // Hiding the panel does not clear the message box, and GetComExeData copies
                    // its text whether or not the panel is shown.
                    this.comTypeOption = false;
                    this.messagePanel.Visible = this.comTypeOption;
                }
                else if (value == COMType.SPC)
                {
                    this.comTypeOption = true;
                    this.messagePanel.Visible = this.comTypeOption;
                }
            }
        }

        /// <summary>
        /// 振込振替パスワードのプロパティです。
        /// 上位（サービス指定）から下位（個別設定）への引継ぎで使用する項目です。
        /// </summary>
        protected internal override string TransferPassword
        {
            get
            {
                return this.transferPassword;
            }
            set
            {
                this.transferPassword = value;
                // The value is kept in the field as well as shown in the box, so ClearControls can
                // put the same password back after a reset.
                this.passwordTextBox.Text = this.transferPassword;
            }
        }

        /// <summary>
        /// 指定日のプロパティです。
        /// </summary>
        protected internal override string DesDate
        {
            get
            {
                // Returns only the stored field; GetComExeData reads the date from the text boxes,
                // not from this property.
                return this.desDate;
            }
            set
            {
                this.desDate = value;
            }
        }

        /// <summary>
        /// 受取人番号のプロパティです。
        /// </summary>
        protected internal override string RecieverNO
        {
            get
            {
                return this.recieverNO;
            }
            set
            {
                // This stored value is what recieverButton_ClickProc copies into the receiver
                // number box.
                this.recieverNO = value;
            }
        }

        /// <summary>
        /// 預入番号のプロパティです。
        /// </summary>
        protected internal override string DepositNo
        {
            get
            {
                // Like the other pass-through properties here, the field is not kept in sync with
                // what the user types.
                return this.depositNo;
            }
            set
            {
                this.depositNo = value;
            }
        }

        /// <summary>
        /// 金額のプロパティです。
        /// </summary>
        protected internal override string MoveMoney
        {
            get
            {
                return this.moveMoney;
            }
            set
            {
                this.moveMoney = value;
            }
        }

        /// <summary>
        /// 振込メッセージのプロパティです。
        /// </summary>
        protected internal override string TransferMessage
        {
            get
            {
                return this.transferMessage;
            }
            set
            {
                this.transferMessage = value;
            }
        }

        /// <summary>
        /// <see cref="ServiceSettingNoticePaid"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        internal ServiceSettingNoticePaid()
        {
            InitializeComponent();

            // Reapplies the half-width katakana IME mode to the message box after the designer
            // setup has run.
            this.transferMessageTextBox.ImeMode = ImeMode.KatakanaHalf;

            // Logs the runtime type name, so a subclass instance is logged under its own name.
            EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// 個別設定で入力された値のチェックを行います。
        /// </summary>
        /// <returns>メソッドが成功したら、<c>true</c>。失敗したら、<c>false</c></returns>
        protected internal override bool InputValueCheck()
        {
            // Builds "Type.Method" once for the matching Begin and End trace entries.
            string methodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "Begin: " + methodName);

            // The finally block writes the End trace on every early return and also when an
            // exception escapes.
            try
            {
                //パスワード
                if (this.passwordTextBox.Text.Length < LEN_PASSWORD)
                {
                    // エラーメッセージ表示
                    EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0047:\n振込振替暗証番号が誤っています。");
                    // The password must have at least 4 characters; with MaxLength 9, lengths 4 to
                    // 9 pass. For example, "123" fails here.
                    PBSMessageBox.ShowWarning("W0047:\n振込振替暗証番号が誤っています。");

                    // 最大桁数分埋まっていない場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                    this.passwordTextBox.Focus();
                    // Returning at the first failure means the user sees one warning at a time,
                    // with focus on the offending box.
                    return false;
                }

                //受取人番号
                if (this.receiverNOTextBox.Text.Length <= 0)
                {
                    // エラーメッセージ表示
                    EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0052:\n受取人番号が誤っています。");
                    // The receiver number only has to be non-empty; its length is otherwise
                    // bounded by MaxLength 12.
                    PBSMessageBox.ShowWarning("W0052:\n受取人番号が誤っています。");

                    // 未入力の場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                    this.receiverNOTextBox.Focus();
                    return false;
                }

                // 入力値の取得
                string moneyStr = PBSCommon.ConvertCommaDisplayCancel(this.moneyTextBox.Text);

                //金額
                if (moneyStr.Length <= 0 || long.Parse(moneyStr) == 0)
                {
                    // エラーメッセージ表示
                    EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0058:\n金額が誤っています。");
                    // The amount is passed through ConvertCommaDisplayCancel, then rejected if it
                    // is empty or parses to zero. If the converted text is not a valid long,
                    // long.Parse throws out of this method.
                    PBSMessageBox.ShowWarning("W0058:\n金額が誤っています。");

                    // 未入力または0の場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                    this.moneyTextBox.Focus();
                    return false;
                }

                //預入番号
                if (this.depositNOTextBox.Text.Length <= 0)
                {
                    // エラーメッセージ表示
                    EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0059:\n預入番号が誤っています。");
                    // The deposit number is checked only for being non-empty.
                    PBSMessageBox.ShowWarning("W0059:\n預入番号が誤っています。");

                    // 未入力の場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                    this.depositNOTextBox.Focus();
                    return false;
                }

                // カレンダーチェック
                if (this.calendarOnOff)
                {
                    //指定日（月）
                    if (this.desMonthTextBox.Text.Length <= 0)
                    {
                        // エラーメッセージ表示
                        EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0008:\n指定日が誤っています。");
                        // Date checks run only while calendarOnOff is true. An empty month fails
                        // first, and every date failure shares warning W0008.
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");

                        // 未入力の場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                        this.desMonthTextBox.Focus();
                        return false;
                    }

                    //指定日（日）
                    if (this.desDayTextBox.Text.Length <= 0)
                    {
                        // エラーメッセージ表示
                        EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0008:\n指定日が誤っています。");
                        // An empty day is rejected with the same message as an empty month.
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");

                        // 未入力の場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                        this.desDayTextBox.Focus();
                        return false;
                    }

                    // The combined month-day string is tested by CheckRealDate with
                    // DateCheckType.After, so a date that parses can still be rejected.
                    string date = this.MakeMonthDay(this.desMonthTextBox.Text, this.desDayTextBox.Text);

                    // 指定日は前日以降チェック
                    if (!this.CheckRealDate(date, DateCheckType.After))
                    {
                        // エラーメッセージ表示
                        EachCOMLog.LogObject.WriteLog(LogLevel.Warn, "W0008:\n指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");

                        // 日付が不正な場合はエラーメッセージ表示でフォーカスを設定しメソッドを抜ける
                        this.desMonthTextBox.Focus();
                        // When the date as a whole fails, focus goes to the month box rather than
                        // the day box.
                        return false;
                    }
                }

                // Reached only after every applicable check has passed.
                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "End: " + methodName);
            }
        }

        /// <summary>
        /// 画面に入力された値を、業務実施で使用する値に順次格納していきます。
        /// </summary>
        /// <param name="execData">ComExecuteDataクラスのインスタンス</param>
        protected internal override void GetComExeData(COMIF.ComExecuteData execData)
        {
            string methodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "Begin: " + methodName);

            try
            {
                // Fields this panel has no input for are set to empty strings. DesDate is built
                // from the month and day boxes even when the date panel is hidden. MoveMoney is
                // the amount after ConvertCommaDisplayCancel.
                execData.ServiceCd1 = this.serviceCd;

                //振込依頼人給付金口座番号
                execData.AccountCd = "";

                //送信日付
                execData.DesDate = this.MakeMonthDay(this.desMonthTextBox.Text, this.desDayTextBox.Text);

                //受取人番号
                execData.RecieverNo = this.receiverNOTextBox.Text;

                //預入銀行コード
                execData.DepositBankCd = "";

                //預入支店番号
                execData.DepositBranchNo = "";

                //預入口座番号
                execData.DepositAccountNo = "";

                //預金種目
                execData.DepositYokinKind = "";

                //預入口座名
                execData.DepositAccountName = "";

                //振込振替パスワード
                execData.TransferPassword = this.passwordTextBox.Text;

                //預入番号
                execData.DepositNo = this.depositNOTextBox.Text;

                //通知単位個数
                execData.NoticeUnitCount = "";

                //給付金支払金額
                execData.MoveMoney = PBSCommon.ConvertCommaDisplayCancel(this.moneyTextBox.Text);

                //取引番号
                execData.TradeNo = "";

                //預入受付番号
                execData.InAcceptNo = "";

                //振込メッセージ
                execData.TransferMessage = this.transferMessageTextBox.Text;

                //処理区分
                execData.ProcessDiv = (int)BusinessDiv.ServiceSetting;

                StringBuilder sb = new StringBuilder();
                // Logged after all assignments, so the trace shows the final contents of execData.
                sb.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.Trace, sb.ToString());
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "End: " + methodName);
            }
        }

        /// <summary>
        /// [受取人]ボタンの押下処理を実行します。
        /// </summary>
        protected internal override void recieverButton_ClickProc()
        {
            string methodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "Begin: " + methodName);

            // Copies whatever was last stored through RecieverNO into the receiver number box,
            // replacing the current text.
            try
            {
                // 受取人番号
                this.receiverNOTextBox.Text = this.recieverNO;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "End: " + methodName);
            }
        }

        /// <summary>
        /// 個別設定で入力されたすべてのデータを削除し、初期表示に戻します。
        /// </summary>
        protected internal override void ClearControls()
        {
            string methodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "Begin: " + methodName);

            try
            {
                // The password goes back to the value inherited through TransferPassword instead
                // of being emptied.
                this.passwordTextBox.Text = this.transferPassword;                    //振込振替パスワード
                this.receiverNOTextBox.Text = "";                                   // 受取人番号
                this.moneyTextBox.Text = "";                                        // 金額
                this.depositNOTextBox.Text = "";                                    // 預入番号

                // The date boxes are cleared even when the date panel is hidden.
                this.desMonthTextBox.Text = "";                                     // 指定日
                this.desDayTextBox.Text = "";                                       // 指定日
                this.transferMessageTextBox.Text = "";                              // 振込メッセージ
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "End: " + methodName);
            }
        }

        /// <summary>
        /// [カレンダー]ボタンの押下処理を行います。
        /// </summary>
        /// <param name="sender">イベント ハンドラーであるオブジェクト</param>
        /// <param name="e">イベントを格納しているイベント データ</param>
        private void CalendarButton_Click(object sender, EventArgs e)
        {
            string methodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "Begin: " + methodName);

            // The finally block restores the default cursor even if the calendar dialog throws.
            try
            {
                // カーソルを砂時計にする
                this.Cursor = Cursors.WaitCursor;

                // カレンダー画面表示
                using (PBSCalendarForm dlg = new PBSCalendarForm(PBSCalendarForm.DateLimitDiv.AfterYesterday))
                {
                    // The dialog is opened with the AfterYesterday limit. The boxes change only
                    // when the user confirms with OK; cancelling leaves them as they were.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        this.desMonthTextBox.Text = dlg.Month;
                        this.desDayTextBox.Text = dlg.Day;
                        // Each date box gains and then loses focus before focus settles on the
                        // calendar button.
                        this.desMonthTextBox.Focus();
                        this.desDayTextBox.Focus();
                        this.CalendarButton.Focus();
                    }
                }
            }
            finally
            {
                // カーソルを元に戻す
                this.Cursor = Cursors.Default;

                EachCOMLog.LogObject.WriteLog(LogLevel.Trace, "End: " + methodName);
            }
        }

        /// <summary>
        /// Component で使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ/アンマネージの両方のリソースを破棄する場合は true。それ以外の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, while base.Dispose always
            // runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.receiverNOTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.transferMessageTextBox = new PBS_UIControl.PBSTextBox();
            this.moneyTextBox = new PBS_UIControl.PBSTextBox();
            this.depositNOTextBox = new PBS_UIControl.PBSTextBox();
            this.passwordTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel11 = new PBS_UIControl.PBSLabel();
            this.pbsLabel13 = new PBS_UIControl.PBSLabel();
            this.pbsLabel14 = new PBS_UIControl.PBSLabel();
            this.pbsLabel15 = new PBS_UIControl.PBSLabel();
            this.desPanel = new PBS_UIControl.PBSPanel();
            this.CalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.desMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.desDayTextBox = new PBS_UIControl.PBSTextBox();
            this.messagePanel = new PBS_UIControl.PBSPanel();
            this.serviceNameGroupBox.SuspendLayout();
            this.desPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.messagePanel);
            this.serviceNameGroupBox.Controls.Add(this.desPanel);
            this.serviceNameGroupBox.Controls.Add(this.receiverNOTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel2);
            this.serviceNameGroupBox.Controls.Add(this.moneyTextBox);
            this.serviceNameGroupBox.Controls.Add(this.depositNOTextBox);
            this.serviceNameGroupBox.Controls.Add(this.passwordTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel13);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel14);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel15);
            // 
            // receiverNOTextBox
            // 
            this.receiverNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.receiverNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumericFull;
            this.receiverNOTextBox.Location = new System.Drawing.Point(107, 54);
            this.receiverNOTextBox.MaxLength = 12;
            this.receiverNOTextBox.Name = "receiverNOTextBox";
            this.receiverNOTextBox.Size = new System.Drawing.Size(91, 20);
            this.receiverNOTextBox.TabIndex = 1;
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(17, 57);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(79, 13);
            this.pbsLabel2.TabIndex = 60;
            this.pbsLabel2.Text = "受取人番号：";
            // 
            // transferMessageTextBox
            // 
            this.transferMessageTextBox.AcceptsReturn = true;
            this.transferMessageTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.transferMessageTextBox.InputLimitMode = PBS_UIControl.InputLimit.AlphaKanaNumericFull;
            this.transferMessageTextBox.Location = new System.Drawing.Point(110, 6);
            this.transferMessageTextBox.MaxLength = 20;
            this.transferMessageTextBox.Name = "transferMessageTextBox";
            this.transferMessageTextBox.Size = new System.Drawing.Size(207, 20);
            this.transferMessageTextBox.TabIndex = 7;
            // 
            // moneyTextBox
            // 
            this.moneyTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Money;
            this.moneyTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.moneyTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumericFull;
            this.moneyTextBox.Location = new System.Drawing.Point(70, 81);
            this.moneyTextBox.MaxLength = 11;
            this.moneyTextBox.Name = "moneyTextBox";
            this.moneyTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.moneyTextBox.Size = new System.Drawing.Size(98, 20);
            this.moneyTextBox.TabIndex = 2;
            this.moneyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // depositNOTextBox
            // 
            this.depositNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.depositNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumericFull;
            this.depositNOTextBox.Location = new System.Drawing.Point(101, 111);
            this.depositNOTextBox.MaxLength = 12;
            this.depositNOTextBox.Name = "depositNOTextBox";
            this.depositNOTextBox.Size = new System.Drawing.Size(91, 20);
            this.depositNOTextBox.TabIndex = 3;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumericHalf;
            this.passwordTextBox.Location = new System.Drawing.Point(141, 26);
            this.passwordTextBox.MaxLength = 9;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(70, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // pbsLabel11
            // 
            this.pbsLabel11.AutoSize = true;
            this.pbsLabel11.Location = new System.Drawing.Point(9, 9);
            this.pbsLabel11.Name = "pbsLabel11";
            this.pbsLabel11.Size = new System.Drawing.Size(95, 13);
            this.pbsLabel11.TabIndex = 49;
            this.pbsLabel11.Text = "振込メッセージ：";
            // 
            // pbsLabel13
            // 
            this.pbsLabel13.AutoSize = true;
            this.pbsLabel13.Location = new System.Drawing.Point(17, 85);
            this.pbsLabel13.Name = "pbsLabel13";
            this.pbsLabel13.Size = new System.Drawing.Size(40, 13);
            this.pbsLabel13.TabIndex = 47;
            this.pbsLabel13.Text = "金額：";
            // 
            // pbsLabel14
            // 
            this.pbsLabel14.AutoSize = true;
            this.pbsLabel14.Location = new System.Drawing.Point(17, 114);
            this.pbsLabel14.Name = "pbsLabel14";
            this.pbsLabel14.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel14.TabIndex = 46;
            this.pbsLabel14.Text = "預入番号：";
            // 
            // pbsLabel15
            // 
            this.pbsLabel15.AutoSize = true;
            this.pbsLabel15.Location = new System.Drawing.Point(17, 29);
            this.pbsLabel15.Name = "pbsLabel15";
            this.pbsLabel15.Size = new System.Drawing.Size(118, 13);
            this.pbsLabel15.TabIndex = 45;
            this.pbsLabel15.Text = "振込振替暗証番号：";
            // 
            // desPanel
            // 
            this.desPanel.Controls.Add(this.CalendarButton);
            this.desPanel.Controls.Add(this.pbsLabel4);
            this.desPanel.Controls.Add(this.pbsLabel7);
            this.desPanel.Controls.Add(this.desMonthTextBox);
            this.desPanel.Controls.Add(this.pbsLabel6);
            this.desPanel.Controls.Add(this.desDayTextBox);
            this.desPanel.Location = new System.Drawing.Point(7, 133);
            this.desPanel.Name = "desPanel";
            this.desPanel.Size = new System.Drawing.Size(320, 40);
            this.desPanel.TabIndex = 62;
            // 
            // CalendarButton
            // 
            this.CalendarButton.Location = new System.Drawing.Point(227, 1);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(76, 35);
            this.CalendarButton.TabIndex = 6;
            this.CalendarButton.Text = "カレンダー";
            this.CalendarButton.UseVisualStyleBackColor = true;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(10, 13);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(105, 13);
            this.pbsLabel4.TabIndex = 31;
            this.pbsLabel4.Text = "振込振替指定日：";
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
            // desMonthTextBox
            // 
            this.desMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Month;
            this.desMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumericFull;
            this.desMonthTextBox.Location = new System.Drawing.Point(120, 10);
            this.desMonthTextBox.MaxLength = 2;
            this.desMonthTextBox.Name = "desMonthTextBox";
            this.desMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desMonthTextBox.TabIndex = 4;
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
            // desDayTextBox
            // 
            this.desDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Month;
            this.desDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumericFull;
            this.desDayTextBox.Location = new System.Drawing.Point(174, 10);
            this.desDayTextBox.MaxLength = 2;
            this.desDayTextBox.Name = "desDayTextBox";
            this.desDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desDayTextBox.TabIndex = 5;
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.pbsLabel11);
            this.messagePanel.Controls.Add(this.transferMessageTextBox);
            this.messagePanel.Location = new System.Drawing.Point(8, 173);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(320, 33);
            this.messagePanel.TabIndex = 63;
            // 
            // ServiceSettingNoticePaid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingNoticePaid";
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
