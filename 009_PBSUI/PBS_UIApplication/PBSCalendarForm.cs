using System;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// カレンダーから日付（月・日）を選ぶ画面です。
    /// </summary>
    /// <remarks>
    /// 選べる日付は DateLimitDiv で決まり、どれも今日から1年以内です（呼出し元は月日から年を決めるため）。
    /// OK で閉じたとき、Month と Day に2桁の月と日（"03"、"05"）が入ります。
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

        #region フィールド

        private MonthCalendar calendar;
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
            this.InitializeComponent();

            DateTime today = DateTime.Today;
            DateTime minDate = today.AddYears(-1).AddDays(1);
            DateTime maxDate = today.AddYears(1).AddDays(-1);
            switch (dateLimitDiv)
            {
                case DateLimitDiv.WithoutToday:
                    maxDate = today.AddDays(-1);
                    break;
                case DateLimitDiv.Today:
                    minDate = today;
                    break;
                case DateLimitDiv.AfterYesterday:
                    minDate = today.AddDays(-1);
                    break;
            }
            this.calendar.MinDate = minDate;
            this.calendar.MaxDate = maxDate;
            this.calendar.SetDate(today < minDate ? minDate : today > maxDate ? maxDate : today);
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
                return this.calendar.SelectionStart.ToString("MM");
            }
        }

        /// <summary>
        /// 選ばれた日付の日（2桁）を取得します。
        /// </summary>
        public string Day
        {
            get
            {
                return this.calendar.SelectionStart.ToString("dd");
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.calendar = new System.Windows.Forms.MonthCalendar();
            this.okButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // calendar
            // 
            this.calendar.Location = new System.Drawing.Point(12, 12);
            this.calendar.MaxSelectionCount = 1;
            this.calendar.Name = "calendar";
            this.calendar.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(40, 190);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 30);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "ＯＫ";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(124, 190);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 30);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PBSCalendarForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(240, 232);
            this.Controls.Add(this.calendar);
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
