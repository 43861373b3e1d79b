/*
 * Lets the user pick a month and day from a one-month grid, limited to a date range that the
 * constructor computes once. The constructor builds the weekday header and 42 day buttons, derives
 * minDate and maxDate from today and the DateLimitDiv value, clamps the starting selection into
 * that range and calls ShowMonth. ShowMonth is the single place that repaints: it relabels every
 * cell, stores each cell's date in Tag and enables only dates in range. Day clicks copy Tag into
 * selectedDate and repaint, and the arrow buttons repaint a neighbouring month.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// カレンダーから日付（月・日）を選ぶ画面です。
    /// </summary>
    /// <remarks>
    /// 1か月分の日のボタンから日付を選び、「＜」「＞」で前後の月に移ります。選べる日付は DateLimitDiv で
    /// 決まり、どれも今日から1年以内です（呼出し元は月日から年を決めるため）。OK で閉じたとき、Month と Day に
    /// 2桁の月と日（"03"、"05"）が入ります。
    /// </remarks>
    public class PBSCalendarForm : PBSBaseForm
    {
        #region 列挙型

        /// <summary>
        /// 選べる日付の範囲です。
        /// </summary>
        public enum DateLimitDiv
        {
            /// <summary>制限なし（前後1年以内）</summary>
            NONE = 0,
            /// <summary>制限なし（NONE の別名）</summary>
            Normal = NONE,

            /// <summary>今日より前（1年以内）</summary>
            WithoutToday = 1,

            /// <summary>今日以降（1年以内）</summary>
            Today = 2,
            /// <summary>今日以降（Today の別名。業務の指定日）</summary>
            ServiceSetting = Today,

            /// <summary>昨日以降（1年以内）</summary>
            AfterYesterday = 3,
        }

        #endregion

        #region 定数宣言

        /// <summary>曜日の見出し（日曜から）</summary>
        private static readonly string[] WeekdayNames = { "日", "月", "火", "水", "木", "金", "土" };

        /// <summary>日のボタンの大きさ</summary>
        private static readonly Size DayButtonSize = new Size(32, 26);

        /// <summary>日のボタンを並べる左上の位置</summary>
        private static readonly Point DayButtonOrigin = new Point(12, 64);

        #endregion

        #region フィールド

        /// <summary>選べる最初の日</summary>
        private readonly DateTime minDate;

        /// <summary>選べる最後の日</summary>
        private readonly DateTime maxDate;

        /// <summary>選ばれている日</summary>
        private DateTime selectedDate;

        /// <summary>表示している月の1日</summary>
        private DateTime shownMonth;

        /// <summary>日のボタン（6週×7日）</summary>
        private readonly PBSButton[] dayButtons = new PBSButton[42];

        private PBSButton previousMonthButton;
        private PBSLabel monthLabel;
        private PBSButton nextMonthButton;
        private PBSButton okButton;
        private PBSButton cancelButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 日付の範囲を指定してカレンダー画面を生成します。
        /// </summary>
        /// <param name="dateLimitDiv">選べる日付の範囲</param>
        public PBSCalendarForm(DateLimitDiv dateLimitDiv)
        {
            // CreateDayButtons has to follow InitializeComponent and precede ShowMonth, which
            // writes into monthLabel, both arrow buttons and every dayButtons entry.
            this.InitializeComponent();
            this.CreateDayButtons();

            // DateTime.Today has no time part, and neither does any cell date built from the first
            // of a month, so the range and equality checks compare whole days. By default the
            // range runs from the day after the same date a year ago to the day before the same
            // date a year ahead.
            DateTime today = DateTime.Today;
            this.minDate = today.AddYears(-1).AddDays(1);
            this.maxDate = today.AddYears(1).AddDays(-1);
            // NONE keeps the default range; each other value replaces one end: WithoutToday ends
            // yesterday, Today starts today, AfterYesterday starts yesterday.
            switch (dateLimitDiv)
            {
                case DateLimitDiv.WithoutToday:
                    this.maxDate = today.AddDays(-1);
                    break;
                case DateLimitDiv.Today:
                    this.minDate = today;
                    break;
                case DateLimitDiv.AfterYesterday:
                    this.minDate = today.AddDays(-1);
                    break;
            }
            // Clamps today into the range; only WithoutToday moves it, to yesterday, because today
            // then lies after maxDate.
            this.selectedDate = today < this.minDate ? this.minDate : today > this.maxDate ? this.maxDate : today;
            this.ShowMonth(new DateTime(this.selectedDate.Year, this.selectedDate.Month, 1));
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 選ばれた日付の月（2桁）を取得します。
        /// </summary>
        public string Month
        {
            get
            {
                return this.selectedDate.ToString("MM");
            }
        }

        /// <summary>
        /// 選ばれた日付の日（2桁）を取得します。
        /// </summary>
        public string Day
        {
            get
            {
                return this.selectedDate.ToString("dd");
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 押された日を選びます。
        /// </summary>
        /// <param name="sender">日のボタン</param>
        /// <param name="e">イベント引数</param>
        private void dayButton_Click(object sender, EventArgs e)
        {
            // Tag holds a DateTime here because ShowMonth already ran in the constructor; disabled
            // and hidden cells can't be clicked, so the selection stays in range. Repainting the
            // same month moves the highlight.
            this.selectedDate = (DateTime)((Control)sender).Tag;
            this.ShowMonth(this.shownMonth);
        }

        /// <summary>
        /// 前の月を表示します。
        /// </summary>
        /// <param name="sender">前月ボタン</param>
        /// <param name="e">イベント引数</param>
        private void previousMonthButton_Click(object sender, EventArgs e)
        {
            // shownMonth is always the first of a month, so AddMonths(-1) lands on the previous
            // first with no day clipping.
            this.ShowMonth(this.shownMonth.AddMonths(-1));
        }

        /// <summary>
        /// 次の月を表示します。
        /// </summary>
        /// <param name="sender">翌月ボタン</param>
        /// <param name="e">イベント引数</param>
        private void nextMonthButton_Click(object sender, EventArgs e)
        {
            this.ShowMonth(this.shownMonth.AddMonths(1));
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 曜日の見出しと、6週×7日の日のボタンを作ります。
        /// </summary>
        private void CreateDayButtons()
        {
            for (int weekday = 0; weekday < 7; weekday++)
            {
                PBSLabel weekdayLabel = new PBSLabel();
                weekdayLabel.Location = new Point(DayButtonOrigin.X + weekday * DayButtonSize.Width, DayButtonOrigin.Y - 20);
                weekdayLabel.Size = new Size(DayButtonSize.Width, 18);
                weekdayLabel.Text = WeekdayNames[weekday];
                weekdayLabel.TextAlign = ContentAlignment.MiddleCenter;
                // Sunday's header is red and Saturday's blue, placed 20 pixels above the first row
                // of buttons.
                weekdayLabel.ForeColor = weekday == 0 ? Color.Red : weekday == 6 ? Color.Blue : SystemColors.ControlText;
                this.Controls.Add(weekdayLabel);
            }
            for (int i = 0; i < this.dayButtons.Length; i++)
            {
                PBSButton dayButton = new PBSButton();
                // Index i goes to row i / 7 and column i % 7; for i = 9 that is row 1, column 2,
                // at x = 12 + 2 × 32 = 76 and y = 64 + 26 = 90.
                dayButton.Location = new Point(DayButtonOrigin.X + (i % 7) * DayButtonSize.Width, DayButtonOrigin.Y + (i / 7) * DayButtonSize.Height);
                dayButton.Size = DayButtonSize;
                dayButton.Name = "dayButton" + i;
                dayButton.TabStop = false;
                dayButton.Click += new EventHandler(this.dayButton_Click);
                this.dayButtons[i] = dayButton;
                this.Controls.Add(dayButton);
            }
        }

        /// <summary>
        /// 月を表示します。選べない日のボタンは使用不可、選ばれている日は強調します。
        /// </summary>
        /// <param name="month">表示する月の1日</param>
        private void ShowMonth(DateTime month)
        {
            this.shownMonth = month;
            this.monthLabel.Text = month.ToString("yyyy年M月");
            // Back is enabled only while this month's first day is after minDate, so the previous
            // month's last day is still in range; forward only while next month's first day is not
            // after maxDate.
            this.previousMonthButton.Enabled = month > this.minDate;
            this.nextMonthButton.Enabled = month.AddMonths(1) <= this.maxDate;

            // Steps back to the Sunday of the first week: a month starting on Wednesday has
            // DayOfWeek 3, so cells 0 to 2 hold the last three days of the previous month. A
            // 31-day month starting on Saturday needs 6 + 31 = 37 cells, which still fits in six
            // rows of seven.
            DateTime first = month.AddDays(-(int)month.DayOfWeek);
            for (int i = 0; i < this.dayButtons.Length; i++)
            {
                DateTime day = first.AddDays(i);
                PBSButton dayButton = this.dayButtons[i];
                dayButton.Tag = day;
                dayButton.Visible = day.Month == month.Month;
                dayButton.Text = day.Day.ToString();
                dayButton.Enabled = day >= this.minDate && day <= this.maxDate;
                // Only the cell equal to selectedDate is highlighted; when the selection lies in
                // another month, no visible cell is.
                bool selected = day == this.selectedDate;
                dayButton.BackColor = selected ? SystemColors.Highlight : SystemColors.Control;
                dayButton.ForeColor = selected ? SystemColors.HighlightText : SystemColors.ControlText;
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.previousMonthButton = new PBS_UIControl.PBSButton();
            this.monthLabel = new PBS_UIControl.PBSLabel();
            this.nextMonthButton = new PBS_UIControl.PBSButton();
            this.okButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // previousMonthButton
            // 
            this.previousMonthButton.Location = new System.Drawing.Point(12, 10);
            this.previousMonthButton.Name = "previousMonthButton";
            this.previousMonthButton.Size = new System.Drawing.Size(36, 26);
            this.previousMonthButton.TabIndex = 1;
            this.previousMonthButton.Text = "＜";
            this.previousMonthButton.UseVisualStyleBackColor = true;
            this.previousMonthButton.Click += new System.EventHandler(this.previousMonthButton_Click);
            // 
            // monthLabel
            // 
            this.monthLabel.Location = new System.Drawing.Point(52, 10);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.Size = new System.Drawing.Size(132, 26);
            this.monthLabel.TabIndex = 5;
            this.monthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nextMonthButton
            // 
            this.nextMonthButton.Location = new System.Drawing.Point(188, 10);
            this.nextMonthButton.Name = "nextMonthButton";
            this.nextMonthButton.Size = new System.Drawing.Size(36, 26);
            this.nextMonthButton.TabIndex = 2;
            this.nextMonthButton.Text = "＞";
            this.nextMonthButton.UseVisualStyleBackColor = true;
            this.nextMonthButton.Click += new System.EventHandler(this.nextMonthButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(64, 230);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 30);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "ＯＫ";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(148, 230);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 30);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PBSCalendarForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(236, 272);
            this.Controls.Add(this.previousMonthButton);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.nextMonthButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSCalendarForm";
            this.ShowInTaskbar = false;
            this.Text = "カレンダー";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
