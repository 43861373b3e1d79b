/*
 * Lets the user choose between same-day handling and a designated (reserved) date, and enter that
 * date's month and day. The constructor fills the boxes from the caller's current values, picks
 * the radio button from whether the month is empty, and sets which inputs are enabled. Typed or
 * calendar-chosen values are checked only when OK is pressed. When the check passes, the dialog
 * closes with OK and the caller reads Service, Month and Day.
 */
using System;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// 資金移動の業務を当日扱いにするか指定日扱い（予約）にするかを選び、指定日を入力する画面です。
    /// </summary>
    /// <remarks>
    /// OK で閉じたとき、Service が true なら指定日扱いで、Month と Day に2桁の月と日が入ります。
    /// 当日扱いの場合、Month と Day は "" です。指定日は今日から1年以内の実在する日付でなければなりません。
    /// </remarks>
    public class PBSServiceSelectNormalForm : PBSBaseForm
    {
        #region フィールド

        private PBSLabel guideLabel;
        private PBSRadioButton normalRadioButton;
        private PBSRadioButton desDateRadioButton;
        private PBSTextBox monthTextBox;
        private PBSLabel monthLabel;
        private PBSTextBox dayTextBox;
        private PBSLabel dayLabel;
        private PBSButton calendarButton;
        private PBSButton okButton;
        private PBSButton cancelButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 今の指定日を指定して業務選択画面を生成します。
        /// </summary>
        /// <param name="desMonth">今の指定日の月（指定日が無い場合は ""）</param>
        /// <param name="desDay">今の指定日の日（指定日が無い場合は ""）</param>
        public PBSServiceSelectNormalForm(string desMonth, string desDay)
        {
            this.InitializeComponent();

            this.monthTextBox.Text = desMonth;
            this.dayTextBox.Text = desDay;
            // Only an empty month selects same-day handling; any other value starts in designated
            // mode, even if the day is empty.
            this.desDateRadioButton.Checked = desMonth != "";
            this.normalRadioButton.Checked = desMonth == "";
            // Sets the enabled state directly, so it matches the starting choice whether or not
            // assigning Checked above raised CheckedChanged.
            this.radioButton_CheckedChanged(this, EventArgs.Empty);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 指定日扱いが選ばれたかどうかを取得します。
        /// </summary>
        public bool Service
        {
            get
            {
                return this.desDateRadioButton.Checked;
            }
        }

        /// <summary>
        /// 指定日の月（2桁。当日扱いの場合は ""）を取得します。
        /// </summary>
        public string Month
        {
            get
            {
                // Pads one digit to two, so "3" gives "03"; the text has passed IsValidDesDate
                // only if the dialog closed with OK, so read it after that.
                return this.Service ? this.monthTextBox.Text.PadLeft(2, '0') : "";
            }
        }

        /// <summary>
        /// 指定日の日（2桁。当日扱いの場合は ""）を取得します。
        /// </summary>
        public string Day
        {
            get
            {
                return this.Service ? this.dayTextBox.Text.PadLeft(2, '0') : "";
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 指定日扱いのときだけ指定日を入力できるようにします。
        /// </summary>
        /// <param name="sender">ラジオボタン</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            bool desDate = this.desDateRadioButton.Checked;
            // Both radio buttons share this handler, so it reads the checked state rather than the
            // sender; the boxes keep their text while disabled, but Month and Day return "" then.
            this.monthTextBox.Enabled = desDate;
            this.dayTextBox.Enabled = desDate;
            this.calendarButton.Enabled = desDate;
        }

        /// <summary>
        /// カレンダーで選んだ日付を指定日にします。
        /// </summary>
        /// <param name="sender">カレンダーボタン</param>
        /// <param name="e">イベント引数</param>
        private void calendarButton_Click(object sender, EventArgs e)
        {
            using (PBSCalendarForm calendarForm = new PBSCalendarForm(PBSCalendarForm.DateLimitDiv.Today))
            {
                if (calendarForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The calendar's values go into the boxes like typed input and are checked
                    // again by okButton_Click.
                    this.monthTextBox.Text = calendarForm.Month;
                    this.dayTextBox.Text = calendarForm.Day;
                }
            }
        }

        /// <summary>
        /// 指定日扱いなら指定日を確かめてから閉じます。
        /// </summary>
        /// <param name="sender">OK ボタン</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Same-day handling skips the check, since Month and Day return "" in that case.
            if (this.Service && !IsValidDesDate(this.monthTextBox.Text, this.dayTextBox.Text))
            {
                PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                // The dialog stays open because DialogResult is not set, and focus returns to the
                // month box for correction.
                this.monthTextBox.Focus();
                return;
            }
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 月日が、今日から1年以内（今日を含む）の実在する日付かどうかを判定します。
        /// </summary>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <returns>実在する日付の場合は true</returns>
        private static bool IsValidDesDate(string month, string day)
        {
            int monthValue;
            int dayValue;
            // Rejects empty or non-numeric text and months outside 1 to 12 before the month
            // reaches DateTime.DaysInMonth, which throws for such months.
            if (!int.TryParse(month, out monthValue) || !int.TryParse(day, out dayValue) || monthValue < 1 || monthValue > 12)
            {
                return false;
            }
            DateTime today = DateTime.Today;
            // The date is the next one with this month and day: this year, or next year once it has passed.
            int year = monthValue < today.Month || (monthValue == today.Month && dayValue < today.Day) ? today.Year + 1 : today.Year;
            // The day is checked against the chosen year, so month 2 day 29 passes only when that
            // year is a leap year; day 0 and day 32 always fail.
            return dayValue >= 1 && dayValue <= DateTime.DaysInMonth(year, monthValue);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.guideLabel = new PBS_UIControl.PBSLabel();
            this.normalRadioButton = new PBS_UIControl.PBSRadioButton();
            this.desDateRadioButton = new PBS_UIControl.PBSRadioButton();
            this.monthTextBox = new PBS_UIControl.PBSTextBox();
            this.monthLabel = new PBS_UIControl.PBSLabel();
            this.dayTextBox = new PBS_UIControl.PBSTextBox();
            this.dayLabel = new PBS_UIControl.PBSLabel();
            this.calendarButton = new PBS_UIControl.PBSButton();
            this.okButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // guideLabel
            // 
            this.guideLabel.AutoSize = true;
            this.guideLabel.Location = new System.Drawing.Point(16, 14);
            this.guideLabel.Name = "guideLabel";
            this.guideLabel.TabIndex = 10;
            this.guideLabel.Text = "実行する日を選んでください。";
            // 
            // normalRadioButton
            // 
            this.normalRadioButton.AutoSize = true;
            this.normalRadioButton.Location = new System.Drawing.Point(24, 42);
            this.normalRadioButton.Name = "normalRadioButton";
            this.normalRadioButton.TabIndex = 0;
            this.normalRadioButton.TabStop = true;
            this.normalRadioButton.Text = "当日扱い";
            this.normalRadioButton.UseVisualStyleBackColor = true;
            this.normalRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // desDateRadioButton
            // 
            this.desDateRadioButton.AutoSize = true;
            this.desDateRadioButton.Location = new System.Drawing.Point(24, 72);
            this.desDateRadioButton.Name = "desDateRadioButton";
            this.desDateRadioButton.TabIndex = 1;
            this.desDateRadioButton.Text = "指定日扱い（予約）";
            this.desDateRadioButton.UseVisualStyleBackColor = true;
            this.desDateRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // monthTextBox
            // 
            this.monthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.monthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.monthTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.monthTextBox.Location = new System.Drawing.Point(48, 102);
            this.monthTextBox.MaxLength = 2;
            this.monthTextBox.Name = "monthTextBox";
            this.monthTextBox.Size = new System.Drawing.Size(32, 20);
            this.monthTextBox.TabIndex = 2;
            this.monthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // monthLabel
            // 
            this.monthLabel.AutoSize = true;
            this.monthLabel.Location = new System.Drawing.Point(84, 106);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.TabIndex = 11;
            this.monthLabel.Text = "月";
            // 
            // dayTextBox
            // 
            this.dayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.dayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dayTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.dayTextBox.Location = new System.Drawing.Point(108, 102);
            this.dayTextBox.MaxLength = 2;
            this.dayTextBox.Name = "dayTextBox";
            this.dayTextBox.Size = new System.Drawing.Size(32, 20);
            this.dayTextBox.TabIndex = 3;
            this.dayTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dayLabel
            // 
            this.dayLabel.AutoSize = true;
            this.dayLabel.Location = new System.Drawing.Point(144, 106);
            this.dayLabel.Name = "dayLabel";
            this.dayLabel.TabIndex = 12;
            this.dayLabel.Text = "日";
            // 
            // calendarButton
            // 
            this.calendarButton.Location = new System.Drawing.Point(176, 99);
            this.calendarButton.Name = "calendarButton";
            this.calendarButton.Size = new System.Drawing.Size(84, 27);
            this.calendarButton.TabIndex = 4;
            this.calendarButton.Text = "カレンダー";
            this.calendarButton.UseVisualStyleBackColor = true;
            this.calendarButton.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(110, 144);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 32);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "ＯＫ";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(192, 144);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 32);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PBSServiceSelectNormalForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 190);
            this.Controls.Add(this.guideLabel);
            this.Controls.Add(this.normalRadioButton);
            this.Controls.Add(this.desDateRadioButton);
            this.Controls.Add(this.monthTextBox);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.dayTextBox);
            this.Controls.Add(this.dayLabel);
            this.Controls.Add(this.calendarButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSServiceSelectNormalForm";
            this.ShowInTaskbar = false;
            this.Text = "業務選択";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
