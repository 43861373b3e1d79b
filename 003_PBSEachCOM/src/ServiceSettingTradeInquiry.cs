/*
 * Collects a target month and day and a range of trade numbers for a trade inquiry, checks them
 * and writes them into a ComExecuteData record. The host sets CalendarOnOff and TradeNOOnOff to
 * show or hide the date and trade-number panels, and COMTypeOption to choose 3- or 4-digit trade
 * numbers; these flags decide which checks InputValueCheck runs. GetComExeData copies the text
 * boxes without checking them, so InputValueCheck has to pass first for the record to hold checked
 * values. The calendar button fills the date boxes from a modal dialog, and ClearControls empties
 * all four boxes. Each of the four methods logs Begin and End at TRACE level around its body.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using TorreVan;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;
using PBS_UIApplication;
using COMIF;

namespace PBS_EachCOM
{
    /// <summary> 取引照会の指定条件の操作を行います </summary>
    /// <remarks> 取引照会の指定条件の操作を行います </remarks>
    /// <seealso cref="PBS_EachCOM.ServiceSettingBase">
    /// 取引照会の指定条件クラスに指定内容を返す基底クラス</seealso>
    /// <since>1.0.0</since>
    internal partial class ServiceSettingTradeInquiry : ServiceSettingBase
    {
        #region １．コントロールサイズ

        /// <summary> MDテキストボックスの桁数 </summary>
        /// <since> 1.0.0</since>
        private const int LEN_DES_MONTH = 0;
        /// <summary> ddテキストボックスの桁数 </summary>
        /// <since> 1.0.0</since>
        private const int LEN_DES_DAY = 0;

        /// <summary> テキストボックスの桁数 </summary>
        /// <since> 1.0.0</since>
        private const int LEN_TRADE_NO_FROM = 3;
        /// <summary> テキストボックスの桁数 </summary>
        /// <since> 1.0.0</since>
        private const int LEN_TRADE_NO_TO = 3;

        /// <summary> 取引番号の最大値 </summary>
        /// <since> 1.0.0</since>
        private const int MAX_TRADE_NO_HU = 3;
        /// <summary> 取引番号の最大値 </summary>
        /// <since>1.0.0</since>
        private const int MAX_TRADE_NO_SPC = 4;

        /// <summary>
        /// COMTypeオプションの設定値
        /// </summary>
        /// <value>public値[COMType]</value>
        protected internal override COMType COMTypeOption
        {
            // Any value other than HU or SPC changes nothing, so the flag keeps its previous value
            // and the boxes keep their designer MaxLength of 4.
            set
            {
                if (value == COMType.HU)
                {
                    // A false flag turns off the equal-length check in InputValueCheck; MaxLength
                    // 3 and the minimum of 3 there together force exactly 3 digits.
                    this.comTypeOption = false;
                    this.tradeNOFromTextBox.MaxLength = LEN_TRADE_NO_FROM;
                    this.tradeNOToTextBox.MaxLength = LEN_TRADE_NO_TO;
                }
                else if (value == COMType.SPC)
                {
                    // SPC allows 4 digits, so 3 or 4 digits pass the minimum-length check; the
                    // flag then makes InputValueCheck require both boxes to have the same length.
                    this.comTypeOption = true;
                    this.tradeNOFromTextBox.MaxLength = LEN_TRADE_NO_FROM + 1;
                    this.tradeNOToTextBox.MaxLength = LEN_TRADE_NO_TO + 1;
                }
            }
        }

        /// <summary>
        /// 日付設定のオンオフ設定値
        /// </summary>
        /// <value>public値[true-オン/false-オフ]</value>
        protected internal override bool CalendarOnOff
        {
            // The stored flag controls whether InputValueCheck checks the date, and it also
            // toggles the date panel, which the designer creates hidden.
            set
            {
                calendarOnOff = value;
                this.desPanel.Visible = calendarOnOff;
            }
        }

        /// <summary>
        /// 取引番号指定のオンオフ設定値
        /// </summary>
        /// <value>public値[true-オン/false-オフ]</value>
        protected internal override bool TradeNOOnOff
        {
            // The stored flag controls whether InputValueCheck checks the trade numbers, and it
            // also toggles the trade-number panel.
            set
            {
                tradeNOOnOff = value;
                this.tradeNOPanel.Visible = tradeNOOnOff;
            }
        }
        #endregion

        #region ２．プロパティ

        /// <summary>取引番号のプロパティです </summary>
        /// <value>取引番号から入力された値を格納します</value>
        protected internal override string TradeNO
        {
            get { return tradeNO; }
            set
            {
                tradeNO = value;
            }
        }

        /// <summary>日付選択のプロパティです </summary>
        /// <value>日付選択から入力された値を格納します</value>
        protected internal override string DesDate
        {
            get { return desDate; }
            set { desDate = value; }
        }

        #endregion

        #region ３．コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <remarks> デフォルトコンストラクタ </remarks>
        /// <since> 1.0.0</since>
        internal ServiceSettingTradeInquiry()
        {

            // Must run first: the property setters above use the controls it creates.
            InitializeComponent();
            // ログ出力
            EachCOMLog.LogObject.WriteLog(
                LogLevel.TRACE, "【インスタンス生成】: " + this.GetType().Name);
        }
        #endregion


        #region ４．メソッド

        #region ４－１．入力チェック
        /// <summary>入力チェック</summary>
        /// <remarks>画面入力値のチェック</remarks>
        /// <returns> 画面のチェック条件を通過した場合は[true]</returns>
        /// <since>1.0.0</since>
        protected internal override bool InputValueCheck()
        {

            string methodName = this.GetType().Name + "." +
				MethodBase.GetCurrentMethod().Name;
			// GetCurrentMethodメソッドはメソッドを抜けたら出力しないため、finallyを使う
			EachCOMLog.LogObject.WriteLog(
				LogLevel.TRACE, "Begin: " + methodName);
			// Each return inside the try still passes through finally, so the End log is written
			// on failure as well as on success.
			try
			{
                // Each failed check shows warning W0008 or W0009, puts focus on the box to correct
                // and stops at the first error.
                if (this.calendarOnOff)
                {
                    if (this.desMonthTextBox.Text.Length <= 0)
                    {
                        // W0008 : 指定日が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN, "W0008:\n指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                        this.desMonthTextBox.Focus();
                        return false;
                    }
                    if (this.desDayTextBox.Text.Length <= 0)
                    {
                        // W0008 : 指定日が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN, "W0008:\n指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                        this.desDayTextBox.Focus();
                        return false;
                    }

                    // This local hides the desDate field and is used only for the check;
                    // GetComExeData builds the date again from the text boxes.
                    string desDate = MakeMonthDay(desMonthTextBox.Text, desDayTextBox.Text);
                    // The combined month-day value is tested by the base class check with
                    // DateCheckType.Before; a date that fails it is reported and focus returns to
                    // the month box.
                    if (!CheckRealDate(desDate, DateCheckType.Before))
                    {
                        // W0008 : 指定日が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN,"W0008:\n指定日が誤っています。");
                        PBSMessageBox.ShowWarning("W0008:\n指定日が誤っています。");
                        this.desMonthTextBox.Focus();
                        return false;
                    }
                }

                // With LEN_TRADE_NO_FROM at 3, "12" is too short and "000" parses to 0, so both
                // are rejected.
                if (this.tradeNOOnOff)
                {
                    // 取引番号開始
                    if (this.tradeNOFromTextBox.Text.Length < LEN_TRADE_NO_FROM ||
                        int.Parse(this.tradeNOFromTextBox.Text) == 0)
                    {
                        // W0009 : 取引番号が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN, "W0009:\n取引番号が誤っています。");
                        PBSMessageBox.ShowWarning("W0009:\n取引番号が誤っています。");
                        this.tradeNOFromTextBox.Focus();
                        return false;
                    }
                    
                    // 取引番号終了
                    if (this.tradeNOToTextBox.Text.Length < LEN_TRADE_NO_TO ||
                        int.Parse(this.tradeNOToTextBox.Text) == 0)
                    {
                        // W0009 : 取引番号が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN, "W0009:\n取引番号が誤っています。");
                        PBSMessageBox.ShowWarning("W0009:\n取引番号が誤っています。");
                        this.tradeNOToTextBox.Focus();
                        return false;
                    }
                    
                    // 開始と終了の大小チェック
                    if (tradeNOToTextBox.Text.CompareTo(tradeNOFromTextBox.Text) < 0)
                    {
                        // W0009 : 取引番号が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN, "W0009:\n取引番号が誤っています。");
                        PBSMessageBox.ShowWarning("W0009:\n取引番号が誤っています。");
                        this.tradeNOFromTextBox.Focus();
                        return false;
                    }

                    // In SPC mode, From "100" and To "1000" pass the string comparison above but
                    // are rejected here because their lengths differ.
                    if (this.comTypeOption && 
                        this.tradeNOFromTextBox.Text.Length != this.tradeNOToTextBox.Text.Length)
                    {
                        // W0009 : 取引番号が誤っています。
                        EachCOMLog.LogObject.WriteLog(LogLevel.WARN, "W0009:\n取引番号が誤っています。");
                        PBSMessageBox.ShowWarning("W0009:\n取引番号が誤っています。");
                        this.tradeNOFromTextBox.Focus();
                        return false;
                    }

                }               
					
			}
			finally
			{
				EachCOMLog.LogObject.WriteLog(
					LogLevel.TRACE, "End: " + methodName);
			}
            // Reached only when no check failed, including when both panels are off and nothing is
            // checked.
            return true;
        }
        #endregion

        #region ４－２．サービスのフラグを設定
        /// <summary>サービスのフラグを設定</summary>
        /// <remarks>
        /// オンオフ状態での業務実行データの値を返す
        /// </remarks>
        /// <param name="execData">設定するデータクラス</param>
        /// <since>1.0.0</since>
        protected internal override void GetComExeData(ComExecuteData execData)
        {
			string methodName = this.GetType().Name + "." +
				MethodBase.GetCurrentMethod().Name;
			// GetCurrentMethodメソッドはメソッドを抜けたら出力しないため、finallyを使う
			EachCOMLog.LogObject.WriteLog(
				LogLevel.TRACE, "Begin: " + methodName);
			try
			{
				// serviceCd comes from the base class; every field this service does not use is
				// set to an empty string.
				execData.ServiceCd1 = this.serviceCd;
				execData.AccountCd = "";
				// The date is built whether or not the date panel is shown, so with the panel off
				// the value comes from whatever the boxes hold, which is empty after
				// ClearControls.
				execData.DesDate = MakeMonthDay(desMonthTextBox.Text, desDayTextBox.Text);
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
                // The range is sent as the two numbers joined with no separator, for example "012"
                // and "045" give "012045"; in SPC mode both halves have the same length, so the
                // split point is fixed.
                execData.TradeNo = this.tradeNOFromTextBox.Text + this.tradeNOToTextBox.Text;
				execData.InAcceptNo = "";
				execData.TransferMessage = "";
                execData.ProcessDiv = 3;


				// The whole record, in its ToLogString form, is logged at TRACE after all the
				// fields are set.
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
				EachCOMLog.LogObject.WriteLog(
					LogLevel.TRACE, sb.ToString());
			}
			finally
			{
				EachCOMLog.LogObject.WriteLog(
					LogLevel.TRACE, "End: " + methodName);
			}
        }
        #endregion

        #region ４－３．コントロールの初期化
        /// <summary>コントロールの初期化</summary>
        /// <remarks>コントロールの初期化</remarks>
        /// <since>1.0.0</since>
        protected internal override void ClearControls()
        {

			string methodName = this.GetType().Name + "." +
				MethodBase.GetCurrentMethod().Name;
			// GetCurrentMethodメソッドはメソッドを抜けたら出力しないため、finallyを使う
			EachCOMLog.LogObject.WriteLog(
				LogLevel.TRACE, "Begin: " + methodName);
			try
			{
                // Only the text is cleared; panel visibility, MaxLength and the mode flags keep
                // their current values.
                this.desMonthTextBox.Text = "";
                this.desDayTextBox.Text = "";
                this.tradeNOFromTextBox.Text = "";
                this.tradeNOToTextBox.Text = "";
	
			}
			finally
			{
				EachCOMLog.LogObject.WriteLog(
					LogLevel.TRACE, "End: " + methodName);
			}
        }
        #endregion
        #endregion

        #region ５．イベント

        /// <summary>
        /// カレンダーボタンイベント
        /// </summary>
        /// <remarks> カレンダーフォームを表示し、指定日をセットする </remarks>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントのパラメタクラス</param>
        /// <since> 1.0.0</since>
        private void CalendarButton_Click(object sender, EventArgs e)
        {
            string methodName = this.GetType().Name + "." +
				MethodBase.GetCurrentMethod().Name;
			// GetCurrentMethodメソッドはメソッドを抜けたら出力しないため、finallyを使う
			EachCOMLog.LogObject.WriteLog(
				LogLevel.TRACE, "Begin: " + methodName);
			try
			{
				// The finally block puts the cursor back even if the dialog throws.
				this.Cursor = Cursors.WaitCursor;

				// The using block disposes the dialog form after it closes; WithoutToday is passed
				// as its date limit.
				using (PBSCalendarForm frmCalendar = 
					new PBSCalendarForm(PBSCalendarForm.DateLimitDiv.WithoutToday))
				{
					// The boxes are filled only when the dialog returns OK, so cancelling leaves
					// any typed date unchanged.
					if (frmCalendar.ShowDialog(this) == DialogResult.OK)
					{
                        // Month and Day are copied as the dialog returns them, without going
                        // through the number-only input limit of the boxes.
                        this.desMonthTextBox.Text = frmCalendar.Month;
                        this.desDayTextBox.Text = frmCalendar.Day;

                        // Focus moves into the month box, then the day box, and ends on the
                        // button, so each date box gains and loses focus once.
                        this.desMonthTextBox.Focus();
                        this.desDayTextBox.Focus();
                        this.CalendarButton.Focus();
						
					}
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
				EachCOMLog.LogObject.WriteLog(
					LogLevel.TRACE, "End: " + methodName);
			}
		}
        #endregion
    }
}
