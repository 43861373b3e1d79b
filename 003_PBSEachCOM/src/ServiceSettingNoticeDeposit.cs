/*
 * Provides the input panel for a notice-deposit transfer, built on ServiceSettingBase: transfer
 * password, receiver number, unit count, total amount, an optional designated month and day, and
 * an optional transfer message. The caller's property setters store values in fields and show or
 * hide the date and message panels. InputValueCheck validates the on-screen controls in a fixed
 * order and stops at the first failure, logging a warning, showing it and focusing the bad field.
 * GetComExeData then copies the control values into the execution data. ClearControls empties the
 * inputs but keeps the stored password, and the calendar button fills month and day from a dialog.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using PBS_UIControl;
using PBS_UIApplication;
using TorreVan;
using PBS_Message;

namespace PBS_EachCOM
{
    /// <summary>
    /// ServiceSettingNoticeDepositの概要の説明です。
    /// </summary>
    internal partial class ServiceSettingNoticeDeposit : ServiceSettingBase
    {
        #region プロパティ

        /// <summary>
        /// 先方指定日のダイアログ表示ボタンの表示／非表示を取得／設定する
        /// </summary>
        protected internal override bool CalendarOnOff
        {
            // Keeps the flag and the date panel's visibility in step; InputValueCheck reads
            // calendarOnOff to decide whether the month and day boxes are validated at all.
            set
            {
                calendarOnOff = value;
                desPanel.Visible = calendarOnOff;
            }
        }

        /// <summary>
        /// 業務種別に応じて振込メッセージの表示／非表示を設定する
        /// </summary>
        protected internal override ServiceSettingBase.COMType COMTypeOption
        {
            // HU hides the message panel and returns early; SPC shows it. Any other COMType leaves
            // both comTypeOption and the panel's visibility unchanged.
            set
            {
                if (value == ServiceSettingBase.COMType.HU)
                {
                    comTypeOption = false;
                    messagePanel.Visible = comTypeOption;
                    return;
                }
                if (value == ServiceSettingBase.COMType.SPC)
                {
                    comTypeOption = true;
                    messagePanel.Visible = comTypeOption;
                }
            }
        }

        /// <summary>
        /// 振込振替暗証番号を取得／設定する
        /// </summary>
        protected internal override string TransferPassword
        {
            get { return this.transferPassword; }
            // Also writes the value into passwordTextBox. ClearControls later restores the box
            // from this field, so a password set here survives a clear.
            set
            {
                this.transferPassword = value;
                this.passwordTextBox.Text = this.transferPassword;
            }
        }

        /// <summary>
        /// 先方指定日を取得／設定する
        /// </summary>
        protected internal override string DesDate
        {
            get { return this.desDate; }
            // Only stores the field; GetComExeData builds DesDate from the month and day boxes,
            // not from this value.
            set {
                this.desDate = value;    
            }
        }

        /// <summary>
        /// 受取人番号を取得／設定する
        /// </summary>
        protected internal override string RecieverNO
        {
            get 
            {
                return this.recieverNO;
            }
            // Only stores the field; the value reaches receiverNOTextBox when
            // recieverButton_ClickProc runs.
            set
            {
                this.recieverNO = value;
            }
        }

        /// <summary>
        /// 通知預金の口数を取得／設定する
        /// </summary>
        protected internal override string NoticeUnitCount
        {
            get { return this.noticeUnitCount; }
            // Like the other setters in this region, this only stores the field and does not touch
            // unitTextBox.
            set 
            {
                this.noticeUnitCount = value;
            }
        }

        /// <summary>
        /// 合計金額の取得／設定を行う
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
        /// 振込メッセージを取得／設定する
        /// </summary>
        protected internal override string TransferMessage
        {
            get { return this.transferMessage; }
            set 
            {
                this.transferMessage = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ServiceSettingNoticeDeposit()
        {
            //初期化
            InitializeComponent();

            // Reapplies half-width katakana input to the message box after InitializeComponent has
            // run, matching the designer setting.
            this.transferMessageTextBox.ImeMode = ImeMode.KatakanaHalf;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "【インスタンス生成】: " + this.GetType().Name);
        }
        #endregion

        #region メソッド

        #region protected internal
        /// <summary>
        /// 金額確認（各業務の入力値確認処理）
        /// </summary>
        /// <returns>true:金額一致、false:金額不一致</returns>
        protected internal override bool InputValueCheck()
        {

            //メソッド呼出用ログ引数の編集
            string param = this.GetType().Name + "." +
                           MethodInfo.GetCurrentMethod().Name;

            //メソッド開始ログ
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "Begin: " + param);

            // The finally block writes the End log on every return path, including each early
            // false.
            try
            {
                //------------------------------------------------
                //① 入力チェック
                //------------------------------------------------
                if (passwordTextBox.Text.Length < LEN_PASSWORD)
                {
                    // Fails when the password has fewer than LEN_PASSWORD (4) characters. For
                    // example, "123" has length 3 and fails, while "1234" passes; the designer
                    // caps the box at 9 characters.
                    EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                        "W0047:\n振込振替暗証番号が誤っています。");

                    //異常メッセージ表示
                    PBSMessageBox.ShowWarning(
                        "W0047:\n振込振替暗証番号が誤っています。");
                    //カーソルセット
                    passwordTextBox.Focus();
                    
                    return false;
                }

                // LEN_RECEIVER_NO is 0, so only an empty receiver number fails this check; length
                // is not otherwise checked.
                if (receiverNOTextBox.Text.Length <= LEN_RECEIVER_NO)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                        "W0052:\n受取人番号が誤っています。");

                    //異常メッセージ表示
                    PBSMessageBox.ShowWarning(
                        "W0052:\n受取人番号が誤っています。");
                    //カーソルセット
                    receiverNOTextBox.Focus();
                    
                    return false;
                }

                // The || short-circuits, so int.Parse runs only on non-empty text. For example, ""
                // fails on length, and "00" parses to 0 and also fails.
                if (unitTextBox.Text.Length <= LEN_UNIT ||
                    int.Parse(unitTextBox.Text) == 0)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                        "W0061:\n口数が誤っています。");

                    //異常メッセージ表示
                    PBSMessageBox.ShowWarning("W0061:\n口数が誤っています。");
                    //カーソルセット
                    unitTextBox.Focus();
                    
                    return false;
                }

                //カンマを取除いた値をセット
                string MoneyIngoreComma;
                // Strips the display commas before checking, so a value shown as "1,000" is tested
                // as "1000".
                MoneyIngoreComma = PBSCommon.ConvertCommaDisplayCancel(
                    moneyTextBox.Text);

                // Fails on an empty result or a zero value. For example, "0" fails, while "1000"
                // parses to 1000 and passes.
                if (MoneyIngoreComma.Length <= LEN_MONEY
                    || long.Parse(MoneyIngoreComma) == 0)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                        "W0058:\n金額が誤っています。");

                    //異常メッセージ表示
                    PBSMessageBox.ShowWarning("W0058:\n金額が誤っています。");
                    //カーソルセット
                    moneyTextBox.Focus();
                    
                    return false;
                }

                // The date checks run only while the date panel is enabled. When it is off, no
                // date is validated, and GetComExeData still builds DesDate from whatever the
                // month and day boxes hold.
                if(calendarOnOff)
                {
                    if (desMonthTextBox.Text.Length <= LEN_DES_MONTH)
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                            "W0008:\n指定日が誤っています。");

                        //異常メッセージ表示
                        PBSMessageBox.ShowWarning(
                            "W0008:\n指定日が誤っています。");
                        desMonthTextBox.Focus();
                        
                        return false;
                    }

                    // As with the month, LEN_DES_DAY is 0, so only an empty day box fails here.
                    if (desDayTextBox.Text.Length <= LEN_DES_DAY)
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                            "W0008:\n指定日が誤っています。");

                        //異常メッセージ表示
                        PBSMessageBox.ShowWarning(
                            "W0008:\n指定日が誤っています。");
                        desDayTextBox.Focus();
                        
                        return false;
                    }

                    //指定日生成
                    string tempDate;
                    // Combines the month and day text through the base-class helper. The result
                    // must then pass CheckRealDate with DateCheckType.After; otherwise validation
                    // fails.
                    tempDate = MakeMonthDay(
                        this.desMonthTextBox.Text,
                        this.desDayTextBox.Text);

                    //指定日チェック
                    if (!CheckRealDate(tempDate, DateCheckType.After))
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN,
                            "W0008:\n指定日が誤っています。");

                        //異常メッセージ表示
                        PBSMessageBox.ShowWarning(
                            "W0008:\n指定日が誤っています。");
                        // On an invalid combined date, focus returns to the month box rather than
                        // the day box.
                        desMonthTextBox.Focus();

                        return false;
                    }
                }

                // Reached only when every check above passed for the current panel settings.
                return true;
            }
            finally
            {
                //メソッド終了ログ
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "End: " + param);
            }
        }

        /// <summary>
        /// 業務実行データに画面入力値をセットする
        /// </summary>
        /// <param name="execData">業務実行データ</param>
        protected internal override void GetComExeData(
            COMIF.ComExecuteData execData)
        {
            //メソッド呼出用ログ引数の編集
            string param = this.GetType().Name + "." +
                           MethodInfo.GetCurrentMethod().Name;

            //メソッド開始ログ
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "Begin: " + param);

            try
            {
                // Copies values straight from the controls, not from the property fields. The
                // fields this screen does not use are set to empty strings, and ProcessDiv is
                // fixed at 4.
                execData.ServiceCd1 = this.serviceCd;
                //口座名
                execData.AccountCd = "";
                //先方指定日
                execData.DesDate = MakeMonthDay(
                    this.desMonthTextBox.Text, 
                    this.desDayTextBox.Text);
                //受取人番号
                execData.RecieverNo = this.receiverNOTextBox.Text;
                //預入先金融機関コード
                execData.DepositBankCd = "";
                //預入支店コード
                execData.DepositBranchNo = "";
                //預入先口座番号
                execData.DepositAccountNo = "";
                //預入先預金種目
                execData.DepositYokinKind = "";
                //預入口座名カナ
                execData.DepositAccountName = "";
                //振込振替暗証番号
                execData.TransferPassword = this.passwordTextBox.Text;
                //預入金番号
                execData.DepositNo = "";
                //口数
                execData.NoticeUnitCount = this.unitTextBox.Text;
                //合計金額
                execData.MoveMoney = PBSCommon.ConvertCommaDisplayCancel(
                    this.moneyTextBox.Text);
                //引落・引出し取引カテゴリ番号
                execData.TradeNo = "";
                //受入先取引カテゴリ番号
                execData.InAcceptNo = "";
                //振込メッセージ設定
                execData.TransferMessage = this.transferMessageTextBox.Text;
                //処理区分
                execData.ProcessDiv = 4;
                
                //コンソールウインドウにログ出力
                StringBuilder strbld = new StringBuilder();
                // Logs the finished execution data at debug level through its ToLogString output.
                strbld.AppendFormat(@"業務実行データに画面入力値を設定{0}",
                    execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, strbld.ToString());
            }
            finally
            {
                //メソッド終了ログ
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "End: " + param);
            }
        }

        /// <summary>
        /// 受取人のクリックイベント
        /// </summary>
        protected internal override void recieverButton_ClickProc()
        {
            //メソッド呼出用ログ引数の編集
            string param = this.GetType().Name + "." +
                           MethodInfo.GetCurrentMethod().Name;

            //メソッド開始ログ
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "Begin: " + param);

            try
            {
                // Fills the receiver box from the value last stored through RecieverNO.
                this.receiverNOTextBox.Text = this.recieverNO;
            }
            finally
            {
                //メソッド終了ログ
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "End: " + param);
            }
        }

        /// <summary>
        /// 入力コントロールのクリア
        /// </summary>
        protected internal override void ClearControls()
        {
            //メソッド呼出用ログ引数の編集
            string param = this.GetType().Name + "." +
                           MethodInfo.GetCurrentMethod().Name;

            //メソッド開始ログ
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "Begin: " + param);

            try
            {
                // The password box is reset to the stored transferPassword rather than emptied;
                // every other input is cleared.
                passwordTextBox.Text = transferPassword;
                receiverNOTextBox.Text = "";
                unitTextBox.Text = "";
                moneyTextBox.Text = "";

                desMonthTextBox.Text = "";
                desDayTextBox.Text = "";

                transferMessageTextBox.Text = "";
            }
            finally
            {
                //メソッド終了ログ
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "End: " + param);
            }
        }

        #endregion

        #region private
        /// <summary>
        /// 振込指定日のイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CalendarButton_Click(object sender, EventArgs e)
        {
            //メソッド呼出用ログ引数の編集
            string param = this.GetType().Name + "." +
                           MethodInfo.GetCurrentMethod().Name;

            //メソッド開始ログ
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "Begin: " + param);

            try
            {
                // Shows a wait cursor while the dialog is open; the finally block restores the
                // default cursor even if the dialog throws.
                this.Cursor = Cursors.WaitCursor;

                // The using block disposes the calendar form once the dialog closes.
                using (PBSCalendarForm form = new PBSCalendarForm(
                    PBSCalendarForm.DateLimitDiv.NONE))
                {
                    // Only an OK result copies the chosen month and day; cancelling leaves the
                    // boxes as they were.
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                         this.desMonthTextBox.Text = form.Month;
                         this.desDayTextBox.Text = form.Day;
                         // Moves focus through the month box, then the day box, and leaves it on
                         // the calendar button.
                         this.desMonthTextBox.Focus();
                         this.desDayTextBox.Focus();
                         this.CalendarButton.Focus();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;

                //メソッド終了ログ
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "End: " + param);
            }
        }
        #endregion
        #endregion
    }
}
