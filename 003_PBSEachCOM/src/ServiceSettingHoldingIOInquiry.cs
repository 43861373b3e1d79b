/*
 * Provides the input panel for an inquiry with a start date and an end date, each typed as a month
 * box and a day box or picked from a calendar dialog. InputValueCheck validates the four boxes,
 * GetComExeData copies them into the execution data, and ClearControls empties them, while the two
 * calendar handlers only fill one pair each. GetComExeData tests only the month box of each pair,
 * so it depends on InputValueCheck having returned true first. The start and end dates are joined
 * into execData.DesDate and the processing division is set to 3.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorreVan;
using PBS_UIApplication;

namespace PBS_EachCOM
{
    /// <summary>
    /// 取引中資金照会(ダイレクト指示単位)
    /// </summary>
    internal class ServiceSettingHoldingIOInquiry : ServiceSettingBase
    {
        /// <summary>桁数 : 開始月(取引中資金照会)</summary>
        private const int LEN_DES_START_MONTH = 0;

        /// <summary>桁数 : 開始日(取引中資金照会)</summary>
        private const int LEN_DES_START_DAY = 0;

        /// <summary>桁数 : 終了月(取引中資金照会)</summary>
        private const int LEN_DES_END_MONTH = 0;

        /// <summary>桁数 : 終了日(取引中資金照会)</summary>
        private const int LEN_DES_END_DAY = 0;
        private System.ComponentModel.IContainer components;
        private PBS_UIControl.PBSButton startCalendarButton;
        private PBS_UIControl.PBSLabel pbsLabel7;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSTextBox desStartDayTextBox;
        private PBS_UIControl.PBSTextBox desStartMonthTextBox;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSButton endCalendarButton;
        private PBS_UIControl.PBSLabel pbsLabel1;
        private PBS_UIControl.PBSLabel pbsLabel2;
        private PBS_UIControl.PBSTextBox desEndDayTextBox;
        private PBS_UIControl.PBSTextBox desEndMonthTextBox;
        private PBS_UIControl.PBSLabel pbsLabel3;

        /// <summary>
        /// 引用時日付
        /// </summary>
        protected internal override string DesDate
        {
            // Reads and writes the base class field desDate directly, with no conversion.
            get { return base.desDate; }
            set { base.desDate = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ServiceSettingHoldingIOInquiry()
        {
            // Builds the child controls and hooks the calendar button click handlers before
            // creation is logged.
            InitializeComponent();

            // ログ：クラス生成
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "【インスタンス生成】: " + this.GetType().Name);
        }


        /// <summary>
        /// 業務ごと入力値チェック処理
        /// </summary>
        /// <returns>チェック結果
        ///         True : チェックOK
        ///         False: チェックNG</returns>
        protected internal override bool InputValueCheck()
        {
            // The method name is captured once so the Begin and End lines match; End is written in
            // finally, so it is logged on every return path, including each early false.
            string strMethodName =
                this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                "Begin: " + strMethodName);

            try
            {
                // 開始日入力チェック
                if ((desStartMonthTextBox.Text.Length > 0 && desStartDayTextBox.Text.Length <= 0)
                    || (desStartMonthTextBox.Text.Length <= 0 && desStartDayTextBox.Text.Length > 0))
                {
                    // 開始日の月日の片方のみ入力されている場合
                    EachCOMLog.LogObject.WriteLog(
                        LogLevel.WARN, "W0060:\n開始日付・終了日付が誤っています。");
                    // Reached when exactly one of the start month and start day boxes holds text,
                    // e.g. month 4 with day empty; both empty is not an error here and is left to
                    // the final check.
                    PBS_Message.PBSMessageBox.ShowWarning(
                        "W0060:\n開始日付・終了日付が誤っています。");
                    // Focus goes to the start month box whichever of the two was missing, and
                    // returning false skips the remaining checks, so only the first problem is
                    // reported.
                    desStartMonthTextBox.Focus();
                    return false;
                }
                else if(desStartMonthTextBox.Text.Length > 0 && desStartDayTextBox.Text.Length > 0)
                {
                    // Both start boxes are filled here; their text is combined by MakeMonthDay and
                    // must pass CheckRealDate with DateCheckType.Before, otherwise the same W0060
                    // warning is shown.
                    string strNengapi = MakeMonthDay(
                        desStartMonthTextBox.Text, desStartDayTextBox.Text);
                    if (!CheckRealDate(strNengapi, ServiceSettingBase.DateCheckType.Before))
                    {
                        // 入力した値のうち年月日が実在しない場合
                        EachCOMLog.LogObject.WriteLog(
                            LogLevel.WARN, "W0060:\n開始日付・終了日付が誤っています。");
                        PBS_Message.PBSMessageBox.ShowWarning(
                            "W0060:\n開始日付・終了日付が誤っています。");
                        desStartMonthTextBox.Focus();
                        return false;

                    }
                }

                // 終了日入力チェック
                if ((desEndMonthTextBox.Text.Length > 0 && desEndDayTextBox.Text.Length <= 0)
                    || (desEndMonthTextBox.Text.Length <= 0 && desEndDayTextBox.Text.Length > 0))
                {
                    // 終了日の月日の片方のみ入力されている場合
                    EachCOMLog.LogObject.WriteLog(
                        LogLevel.WARN, "W0060:\n開始日付・終了日付が誤っています。");
                    // Same one-of-pair rule as the start date, applied to the end month and day;
                    // focus goes to the end month box.
                    PBS_Message.PBSMessageBox.ShowWarning(
                        "W0060:\n開始日付・終了日付が誤っています。");
                    desEndMonthTextBox.Focus();
                    return false;
                }
                else if(desEndMonthTextBox.Text.Length > 0 && desEndDayTextBox.Text.Length > 0)
                {
                    // The end date goes through the same MakeMonthDay and CheckRealDate(Before)
                    // test as the start date.
                    string strNengapi = MakeMonthDay(
                        desEndMonthTextBox.Text, desEndDayTextBox.Text);
                    if (!CheckRealDate(strNengapi, ServiceSettingBase.DateCheckType.Before))
                    {
                        // 入力した値のうち年月日が実在しない場合
                        EachCOMLog.LogObject.WriteLog(
                            LogLevel.WARN, "W0060:\n開始日付・終了日付が誤っています。");
                        PBS_Message.PBSMessageBox.ShowWarning(
                            "W0060:\n開始日付・終了日付が誤っています。");
                        desEndMonthTextBox.Focus();
                        return false;

                    }
                }

                // 開始日・終了日入力チェック
                if (desStartMonthTextBox.Text.Length <= 0 && desEndMonthTextBox.Text.Length <= 0)
                {
                    // 開始日・終了日とも未入力の場合
                    EachCOMLog.LogObject.WriteLog(
                        LogLevel.WARN, "W0060:\n開始日付・終了日付が誤っています。");
                    // Testing only the month boxes is enough because the pair checks above ensure
                    // each month box is filled exactly when its day box is; this rejects only the
                    // case where both dates are blank, e.g. start 4/1 with an empty end passes.
                    PBS_Message.PBSMessageBox.ShowWarning(
                        "W0060:\n開始日付・終了日付が誤っています。");
                    desStartMonthTextBox.Focus();
                    return false;
                }

                // At least one complete pair is filled and each filled pair passed CheckRealDate.
                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                    "End: " + strMethodName);
            }
        }


        /// <summary>
        /// 業務ごとの画面入力値の、業務実行データへ
        /// 格納処理を行う。
        /// </summary>
        /// <param name="execData">業務実行用データ</param>
        protected internal override void GetComExeData(COMIF.ComExecuteData execData)
        {
            string strMethodName =
                this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                "Begin: " + strMethodName);

            try
            {
                // serviceCd comes from the base class; the account code is left empty for this
                // inquiry.
                execData.ServiceCd1 = serviceCd;
                execData.AccountCd = "";
                
                // 引用時日付(開始日付、終了日付)
                StringBuilder sbDesDate = new StringBuilder();
                // Only the month box is tested; once InputValueCheck has passed, a filled month
                // implies a filled day.
                if (desStartMonthTextBox.Text.Length > 0)
                {
                    sbDesDate.Append(MakeMonthDay(
                        desStartMonthTextBox.Text, desStartDayTextBox.Text));
                }
                else
                {
                    // Four spaces are appended in place of a missing start date, so the end part
                    // still follows a start part; e.g. an empty start with end 5/31 gives four
                    // spaces followed by the MakeMonthDay result for the end date.
                    sbDesDate.Append("    ");
                }

                if (desEndMonthTextBox.Text.Length > 0)
                {
                    sbDesDate.Append(MakeMonthDay(
                        desEndMonthTextBox.Text, desEndDayTextBox.Text));
                }
                else
                {
                    sbDesDate.Append("    ");
                }
                // DesDate holds the start part directly followed by the end part, with no
                // separator.
                execData.DesDate = sbDesDate.ToString();

                // The deposit and transfer fields do not apply to this inquiry and are each set to
                // an empty string.
                execData.RecieverNo = "";
                execData.DepositBankCd = "";
                execData.DepositBranchNo = "";
                execData.DepositAccountNo = "";
                execData.DepositYokinKind = "";
                execData.DepositAccountName = "";
                execData.TransferPassword = "";
                execData.DepositNo = "";
                execData.NoticeUnitCount = "";
                execData.MoveMoney = "";
                execData.TradeNo = "";
                execData.InAcceptNo = "";
                execData.TransferMessage = "";

                // 処理区分：3
                execData.ProcessDiv = 3;

                // The log line appends ToLogString output so the values placed in the execution
                // data can be checked in DEBUG logs.
                StringBuilder logSb1 = new StringBuilder();
                logSb1.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logSb1.ToString());
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                    "End: " + strMethodName);
            }
        }

        /// <summary>
        /// 画面クリア処理（各業務のみ）
        /// </summary>
        protected internal override void ClearControls()
        {
            string strMethodName =
                this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                "Begin: " + strMethodName);

            try
            {
                // Empties all four date boxes; after this InputValueCheck fails until at least one
                // complete date is entered again.
                desStartMonthTextBox.Text = "";
                desStartDayTextBox.Text = "";
                
                desEndMonthTextBox.Text = "";
                desEndDayTextBox.Text = "";
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                    "End: " + strMethodName);
            }
        }

        private void startCalendarButton_Click(object sender, EventArgs e)
        {
            string strMethodName =
                this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                "Begin: " + strMethodName);

            try
            {
                // The wait cursor covers creating and opening the dialog; finally restores the
                // default cursor even if the dialog throws.
                this.Cursor = Cursors.WaitCursor;
                // using disposes the modal calendar form after it closes; cancelling the dialog
                // leaves both start boxes unchanged.
                using (PBS_UIApplication.PBSCalendarForm calendarForm =
                    new PBS_UIApplication.PBSCalendarForm(
                        PBS_UIApplication.PBSCalendarForm.DateLimitDiv.Normal))
                {
                    if (calendarForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen month and day overwrite both start boxes together, so the
                        // calendar never leaves the pair half filled.
                        desStartMonthTextBox.Text = calendarForm.Month;
                        desStartDayTextBox.Text = calendarForm.Day;
                        desStartMonthTextBox.Focus();
                        desStartDayTextBox.Focus();
                        startCalendarButton.Focus();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                    "End: " + strMethodName);
            }
        }

        private void endCalendarButton_Click(object sender, EventArgs e)
        {
            string strMethodName =
                this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                "Begin: " + strMethodName);

            try
            {
                // Mirrors the start calendar handler but writes the chosen month and day into the
                // end boxes.
                this.Cursor = Cursors.WaitCursor;
                using (PBS_UIApplication.PBSCalendarForm calendarForm =
                    new PBS_UIApplication.PBSCalendarForm(
                        PBS_UIApplication.PBSCalendarForm.DateLimitDiv.Normal))
                {
                    if (calendarForm.ShowDialog(this) == DialogResult.OK)
                    {
                        desEndMonthTextBox.Text = calendarForm.Month;
                        desEndDayTextBox.Text = calendarForm.Day;
                        desEndMonthTextBox.Focus();
                        desEndDayTextBox.Focus();
                        endCalendarButton.Focus();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                    "End: " + strMethodName);
            }
        }

        /// <summary>
        /// 使用されているすべてのリソースに対し、クリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit dispose, then lets the base class release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates two month and day pairs limited to two numeric characters each with the IME off,
        /// places them and their labels in the inherited serviceNameGroupBox, and hooks the
        /// calendar buttons; tab order runs start month, start day, start calendar, end month, end
        /// day, end calendar.
        /// </summary>
        private void InitializeComponent()
        {
            this.startCalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.desStartDayTextBox = new PBS_UIControl.PBSTextBox();
            this.desStartMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.endCalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.desEndDayTextBox = new PBS_UIControl.PBSTextBox();
            this.desEndMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel3 = new PBS_UIControl.PBSLabel();
            this.serviceNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.endCalendarButton);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel1);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel2);
            this.serviceNameGroupBox.Controls.Add(this.desEndDayTextBox);
            this.serviceNameGroupBox.Controls.Add(this.desEndMonthTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel3);
            this.serviceNameGroupBox.Controls.Add(this.startCalendarButton);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel7);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel6);
            this.serviceNameGroupBox.Controls.Add(this.desStartDayTextBox);
            this.serviceNameGroupBox.Controls.Add(this.desStartMonthTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel4);
            // 
            // startCalendarButton
            // 
            this.startCalendarButton.Location = new System.Drawing.Point(197, 22);
            this.startCalendarButton.Name = "startCalendarButton";
            this.startCalendarButton.Size = new System.Drawing.Size(76, 35);
            this.startCalendarButton.TabIndex = 2;
            this.startCalendarButton.Text = "カレンダー";
            this.startCalendarButton.UseVisualStyleBackColor = true;
            this.startCalendarButton.Click += new System.EventHandler(this.startCalendarButton_Click);
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(171, 39);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel7.TabIndex = 46;
            this.pbsLabel7.Text = "日";
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(118, 40);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel6.TabIndex = 45;
            this.pbsLabel6.Text = "月";
            // 
            // desStartDayTextBox
            // 
            this.desStartDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.desStartDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desStartDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumberOnly;
            this.desStartDayTextBox.Location = new System.Drawing.Point(144, 36);
            this.desStartDayTextBox.MaxLength = 2;
            this.desStartDayTextBox.Name = "desStartDayTextBox";
            this.desStartDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desStartDayTextBox.TabIndex = 1;
            // 
            // desStartMonthTextBox
            // 
            this.desStartMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.desStartMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desStartMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumberOnly;
            this.desStartMonthTextBox.Location = new System.Drawing.Point(90, 37);
            this.desStartMonthTextBox.MaxLength = 2;
            this.desStartMonthTextBox.Name = "desStartMonthTextBox";
            this.desStartMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desStartMonthTextBox.TabIndex = 0;
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(18, 40);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel4.TabIndex = 42;
            this.pbsLabel4.Text = "開始日付：";
            // 
            // endCalendarButton
            // 
            this.endCalendarButton.Location = new System.Drawing.Point(197, 65);
            this.endCalendarButton.Name = "endCalendarButton";
            this.endCalendarButton.Size = new System.Drawing.Size(76, 35);
            this.endCalendarButton.TabIndex = 5;
            this.endCalendarButton.Text = "カレンダー";
            this.endCalendarButton.UseVisualStyleBackColor = true;
            this.endCalendarButton.Click += new System.EventHandler(this.endCalendarButton_Click);
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(171, 82);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel1.TabIndex = 52;
            this.pbsLabel1.Text = "日";
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(118, 83);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel2.TabIndex = 51;
            this.pbsLabel2.Text = "月";
            // 
            // desEndDayTextBox
            // 
            this.desEndDayTextBox.AcceptsReturn = true;
            this.desEndDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.desEndDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desEndDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumberOnly;
            this.desEndDayTextBox.Location = new System.Drawing.Point(144, 79);
            this.desEndDayTextBox.MaxLength = 2;
            this.desEndDayTextBox.Name = "desEndDayTextBox";
            this.desEndDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desEndDayTextBox.TabIndex = 4;
            // 
            // desEndMonthTextBox
            // 
            this.desEndMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Number;
            this.desEndMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desEndMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.NumberOnly;
            this.desEndMonthTextBox.Location = new System.Drawing.Point(90, 80);
            this.desEndMonthTextBox.MaxLength = 2;
            this.desEndMonthTextBox.Name = "desEndMonthTextBox";
            this.desEndMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desEndMonthTextBox.TabIndex = 3;
            // 
            // pbsLabel3
            // 
            this.pbsLabel3.AutoSize = true;
            this.pbsLabel3.Location = new System.Drawing.Point(18, 83);
            this.pbsLabel3.Name = "pbsLabel3";
            this.pbsLabel3.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel3.TabIndex = 48;
            this.pbsLabel3.Text = "終了日付：";
            // 
            // ServiceSettingHoldingIOInquiry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingHoldingIOInquiry";
            this.serviceNameGroupBox.ResumeLayout(false);
            this.serviceNameGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
