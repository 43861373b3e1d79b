/*
 * Provides the base UserControl for one business item's input panel: a titled group box, plus
 * string fields holding each item's initial values behind virtual properties that item screens
 * override. Callers set ServiceCd, ComExecuteData, EachCOMConnection and the option flags. They
 * then call InputValueCheck, and when it returns true, GetComExeData to copy the input into the
 * execution data. The base versions of these methods and of the button and clear handlers only
 * log, and the base check always passes. CheckRealDate and MakeMonthDay give item screens a shared
 * way to build an MMDD string and test it as a calendar date.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TorreVan;
using COMIF;

namespace PBS_EachCOM
{
    // ==============================
    //   業務項目入力値格納クラス
    // ==============================
    /// <summary>
    /// 業務項目の入力値を１件格納するクラススーパークラス
    /// </summary>
    internal class ServiceSettingBase : UserControl
    {
        #region use login
        // ----------　　項目毎ファンクション固定値　-------
        /// <summary>
        /// 項目毎ファンクション固定値
        /// </summary>
        internal enum COMType : int
        {
            /// <summary>
            /// HU is 0 and SPC is 1. BNK, EACH and ETC share HU's value, so any comparison against
            /// HU also matches them, and COMTypeOption maps all four to false.
            /// </summary>
            HU,     // 0
            SPC,    // 1
            BNK = HU, EACH = HU, ETC = HU    // HU の別名（振込振替・都度指定・通知支払の各画面での呼び名）
        }


        // ----------　　日付を今日以降か明日以降か決めるフラグ　-------
        /// <summary>
        /// 今日以降か明日以降か決めるフラグ
        /// </summary>
        internal enum DateCheckType : int
        {
            /// <summary>
            /// In CheckRealDate, Before puts a month-day later than today's into last year and
            /// anything else into the current year, so today's own month-day counts as this year.
            /// </summary>
            Before,     // 今日
            /// <summary>
            /// In CheckRealDate, After puts a month-day earlier than today's into next year and
            /// anything else into the current year, so today's own month-day is also accepted as
            /// this year.
            /// </summary>
            After       // 明日
        }


        // ----------　　入力欄初期値　-------
        /// <summary>
        /// 電算パスワード
        /// </summary>
        protected string transferPassword = "";
        /// <summary>
        /// 振込指定日
        /// </summary>
        protected string desDate = "";
        /// <summary>
        /// 受取人口座番号
        /// </summary>
        protected string recieverNO = "";
        /// <summary>
        /// 振込金額
        /// </summary>
        protected string moveMoney = "";
        /// <summary>
        /// 振込メッセージ
        /// </summary>
        protected string transferMessage = "";
        /// <summary>
        /// 通知希望回数
        /// </summary>
        protected string noticeUnitCount = "";
        /// <summary>
        /// 預金番号
        /// </summary>
        protected string depositNo = "";
        /// <summary>
        /// 払出銀行コード
        /// </summary>
        protected string depositBankCD = "";
        /// <summary>
        /// 払出支店番号
        /// </summary>
        protected string depositBranchNO = "";
        /// <summary>
        /// 預金口座番号
        /// </summary>
        protected string depositAccountNO = "";
        /// <summary>
        /// 預金種別
        /// </summary>
        protected string depositYokinKind = "";
        /// <summary>
        /// 預金口座名
        /// </summary>
        protected string depositAccountName = "";
        /// <summary>
        /// 受付番号
        /// </summary>
        protected string inAcceptNo = "";
        /// <summary>
        /// 取引番号
        /// </summary>
        protected string tradeNO = "";
        /// <summary>
        /// 業務コード
        /// </summary>
        protected string serviceCd = "";


        // ----------　　項目可変ファンクション　-------
        /// <summary>
        /// 項目毎入力値検査
        /// </summary>
        /// <returns>true：検査通過、false：検査不通過</returns>
        protected internal virtual bool InputValueCheck()
        {
            // The label is built from the runtime type, so log entries from base code still carry
            // the subclass name, e.g. ServiceSettingCancel.InputValueCheck.
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            // The try/finally pattern used in every logged method writes the End entry on every
            // exit path, including early returns and exceptions.
            try
            {
                // The base check accepts any input, so a screen that does not override this method
                // never blocks execution.
                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }


        /// <summary>
        /// 業務実行用データにセット
        /// </summary>
        /// <param name="execData">業務実行用データ</param>
        protected internal virtual void GetComExeData(ComExecuteData execData)
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            // The base version copies nothing, so without an override execData is left exactly as
            // the caller passed it.
            try
            {

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }

        }
        #endregion


        #region common control


        // ==============================
        //   画面項目
        // ==============================
        /// <summary>
        /// 画面タイトル
        /// </summary>
        /// <returns>string</returns>
        [System.ComponentModel.DefaultValue("")]
        internal string ServiceTitle
        {
            // The title is kept only in the group box's Text, with no backing field; ToLogString
            // reads it from the same place.
            get { return serviceNameGroupBox.Text; }
            set { serviceNameGroupBox.Text = value; }
        }


        /// <summary>
        /// カレンダーボタン制御
        /// </summary>
        protected internal virtual bool CalendarOnOff
        {
            // Setter-only; the value is read through the protected field calendarOnOff.
            set { calendarOnOff = value; }
        }


        /// <summary>
        /// 項目毎可変ファンクション
        /// </summary>
        /// <remarks>
        /// false：HU、true：SPC
        /// </remarks>
        protected internal virtual COMType COMTypeOption
        {
            set
            {
                // HU and its aliases BNK, EACH and ETC all land here because they share value 0.
                // An enum value other than 0 or 1 matches neither branch and leaves comTypeOption
                // unchanged.
                if (value == ServiceSettingBase.COMType.HU)
                {
                    comTypeOption = false;
                }
                else if (value == ServiceSettingBase.COMType.SPC)
                {
                    comTypeOption = true;
                }
            }
        }


        /// <summary>
        /// 電算パスワード
        /// </summary>
        protected internal virtual string TransferPassword
        {
            get
            {
                // The base accessors only read and write the backing field. Subclasses override
                // them to mirror the value into their own controls, as the cancel screen does for
                // the password.
                return this.transferPassword;
            }
            set
            {
                this.transferPassword = value;
            }
        }


        /// <summary>
        /// 日付
        /// </summary>
        protected internal virtual string DesDate
        {
            get
            {
                return this.desDate;
            }
            set
            {
                this.desDate = value;
            }
        }


        /// <summary>
        /// 受取人口座番号
        /// </summary>
        protected internal virtual string RecieverNO
        {
            get
            {
                return this.recieverNO;
            }
            set
            {
                this.recieverNO = value;
            }
        }


        /// <summary>
        /// 送金額
        /// </summary>
        protected internal virtual string MoveMoney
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
        /// 受取人経由メッセージ
        /// </summary>
        protected internal virtual string TransferMessage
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
        /// 通知希望回数
        /// </summary>
        protected internal virtual string NoticeUnitCount
        {
            get
            {
                return this.noticeUnitCount;
            }
            set
            {
                this.noticeUnitCount = value;
            }
        }


        /// <summary>
        /// 預金番号
        /// </summary>
        protected internal virtual string DepositNo
        {
            get
            {
                return this.depositNo;
            }
            set
            {
                this.depositNo = value;
            }
        }


        /// <summary>
        /// 払出銀行コード
        /// </summary>
        protected internal virtual string DepositBankCD
        {
            get
            {
                return this.depositBankCD;
            }
            set
            {
                this.depositBankCD = value;
            }
        }


        /// <summary>
        /// 払出支店番号
        /// </summary>
        protected internal virtual string DepositBranchNO
        {
            get
            {
                return this.depositBranchNO;
            }
            set
            {
                this.depositBranchNO = value;
            }
        }


        /// <summary>
        /// 預金口座番号
        /// </summary>
        protected internal virtual string DepositAccountNO
        {
            get
            {
                return this.depositAccountNO;
            }
            set
            {
                this.depositAccountNO = value;
            }
        }


        /// <summary>
        /// 預金種別
        /// </summary>
        protected internal virtual string DepositYokinKind
        {
            get
            {
                return this.depositYokinKind;
            }
            set
            {
                this.depositYokinKind = value;
            }
        }


        /// <summary>
        /// 預金口座名
        /// </summary>
        protected internal virtual string DepositAccountName
        {
            get
            {
                return this.depositAccountName;
            }
            set
            {
                this.depositAccountName = value;
            }
        }


        /// <summary>
        /// 受付番号
        /// </summary>
        protected internal virtual string InAcceptNo
        {
            get
            {
                return this.inAcceptNo;
            }
            set
            {
                this.inAcceptNo = value;
            }
        }



        /// <summary>
        /// 取扱番号表示制御
        /// </summary>
        protected internal virtual bool TradeNOOnOff
        {
            // Setter-only; the value is read through the protected field tradeNOOnOff.
            set
            {
                this.tradeNOOnOff = value;
            }
        }


        /// <summary>
        /// 取扱番号
        /// </summary>
        protected internal virtual string TradeNO
        {
            get
            {
                return this.tradeNO;
            }
            set
            {
                this.tradeNO = value;
            }
        }


        // ==============================
        //   稼働時設定値
        // ==============================
        /// <summary>
        /// 接続条件接頭文字列
        /// </summary>
        /// <returns>EachCOMConnection</returns>
        internal EachCOMConnection EachCOMConnection
        {
            get
            {
                // The connection is only stored here; within this class it is used only when
                // ToLogString formats it.
                return eachCOMConnection;
            }
            set
            {
                eachCOMConnection = value;
            }
        }


        /// <summary>
        /// 業務コード
        /// </summary>
        internal string ServiceCd
        {
            set
            {
                // Setter-only; the cancel screen's GetComExeData copies serviceCd into ServiceCd1
                // of the execution data.
                this.serviceCd = value;
            }
        }


        /// <summary>
        /// 電文実行データ
        /// </summary>
        internal ComExecuteData ComExecuteData
        {
            set
            {
                this.comExecuteData = value;
            }
        }


        // -------　　カレンダーON／OFF、トレラント／電算区分、各項目入力制御フラグ、入力必須／不要フラグ　------------
        /// <summary>
        /// カレンダーON／OFF
        /// </summary>
        protected bool calendarOnOff = false;
        /// <summary>
        /// トレラント／電算区分
        /// </summary>
        /// <remarks>
        /// false：HU、true：SPC
        /// </remarks>
        protected bool comTypeOption = false;
        /// <summary>
        /// 前取引番号ON／OFF
        /// </summary>
        protected bool tradeNOOnOff = false;
        /// <summary>
        /// 接続接頭文字列
        /// </summary>
        protected EachCOMConnection eachCOMConnection;
        /// <summary>
        /// 業務実行用データ
        /// </summary>
        protected ComExecuteData comExecuteData;
        #endregion


        /// <summary>
        /// InitializeComponent runs first, so serviceNameGroupBox exists before a derived
        /// constructor body runs and adds its own controls into that box.
        /// </summary>
        internal ServiceSettingBase()
        {
            //
            // この呼び出しは、Windows フォーム デザイナで必要です。
            //
            InitializeComponent();

            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name + "(Base)");
        }


        #region protected common function


        // ==========================
        //   保護共通メソッド
        // ==========================
        /// <summary>
        /// 入力された月日が実在するかチェック
        /// </summary>
        /// <param name="checkDate">[MM, dd]解析する月日(例1299、0101、0131、0229、0230、0431、1131、1232)</param>
        /// <returns>月日が存在する場合、trueを返す。</returns>
        /// <remarks>Convert.ToDateTimeは妥当な日付でなければ例外を発生させるため、
        /// 例外を回避した後、Convert.ToDateTimeを実行する</remarks>
        protected internal bool CheckRealDate(string checkDate, DateCheckType Mode)
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            try
            {
                // Fewer than four characters cannot hold both MM and dd, so the method fails
                // without parsing. A longer string is parsed from its first four characters only,
                // while the year choice compares the whole string. checkDate must not be null,
                // since Length is read first.
                if (checkDate.Length < 4)
                {
                    return false;
                }

                int intYear = -1;
                StringBuilder TargetDate = new StringBuilder();

                // 今日以降か明日以降かで年度決定するけど、２月２９日だった場合はうるう年か確認する
                TargetDate.AppendFormat("{0:00}{1:00}", DateTime.Today.Month, DateTime.Today.Day);
                // nowDate is today's month and day as four digits, e.g. 0315, in the same form as
                // checkDate so the two can be compared as strings.
                string nowDate = TargetDate.ToString();

                if (Mode == DateCheckType.Before)
                {
                    // Example with today at 0315: checkDate 1225 compares greater, so Before picks
                    // last year and tests that year's 12/25. A checkDate of 0315 or 0101 keeps the
                    // current year.
                    if (checkDate.CompareTo(nowDate) > 0)
                    {
                        intYear = (DateTime.Today.Year - 1);
                    }
                    else
                    {
                        intYear = DateTime.Today.Year;
                    }
                }
                else if (Mode == DateCheckType.After)
                {
                    // Example with today at 1220: checkDate 0105 compares smaller, so After picks
                    // next year, while 1225 or 1220 keeps the current year. The chosen year
                    // decides 0229, which only parses when that year is a leap year.
                    if (checkDate.CompareTo(nowDate) < 0)
                    {
                        intYear = (DateTime.Today.Year + 1);
                    }
                    else
                    {
                        intYear = DateTime.Today.Year;
                    }
                }

                // 年度決定
                TargetDate = new StringBuilder();
                // Builds year/MM/dd from the first four characters, e.g. year/02/30 from 0230.
                TargetDate.AppendFormat("{0}/{1}/{2}", intYear, checkDate.Substring(0, 2), checkDate.Substring(2, 2));
                string strTargetDate = TargetDate.ToString(); // 年月日
                try
                {
                    // Only the parse matters and its result is discarded. Convert.ToDateTime
                    // parses with the current culture and throws FormatException for impossible
                    // dates such as 0230 or 0431, or for non-digit text.
                    Convert.ToDateTime(strTargetDate);
                }
                catch (FormatException)
                {
                    // Only FormatException becomes false; any other exception reaches the caller
                    // after the finally block logs End.
                    return false;
                }

                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }


        /// <summary>
        /// 月日文字列を作る
        /// </summary>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <returns>月日文字列(MMDD)</returns>
        protected string MakeMonthDay(string month, string day)
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            try
            {
                StringBuilder dest = new StringBuilder();
                // Month and day are strings, and the 00 format is applied only to numbers, so each
                // is padded to two digits with leading zeros and "1" and "5" produce "0105". With
                // no date typed, both stay empty.
                if (month.Length > 0 || day.Length > 0)
                {
                    // If only one part is typed, the other becomes 00, e.g. month 3 with an empty
                    // day gives 0300, whose day 00 fails CheckRealDate. Parts longer than two
                    // characters are not shortened.
                    dest.AppendFormat("{0}{1}", month.PadLeft(2, '0'), day.PadLeft(2, '0'));
                }

                // Returns an empty string when both parts are empty, which CheckRealDate rejects
                // by length. A null month or day is not accepted, since Length is read.
                return dest.ToString();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }


        /// <summary>
        /// ログ出力文字取得
        /// </summary>
        internal string ToLogString()
        {
            // Builds one tab-indented name=value line per item for debug logs. transferPassword,
            // serviceCd and comExecuteData are not written.
            StringBuilder log = new StringBuilder();

            log.AppendFormat("\r\n\t\t ServiceTitle={0}\r\n", this.serviceNameGroupBox.Text);
            log.AppendFormat("\t\t CalendarOnOff={0}\r\n", this.calendarOnOff);
            log.AppendFormat("\t\t COMTypeOption={0}\r\n", this.comTypeOption);
            log.AppendFormat("\t\t DesDate={0}\r\n", this.desDate);
            log.AppendFormat("\t\t RecieverNO={0}\r\n", this.recieverNO);
            log.AppendFormat("\t\t MoveMoney={0}\r\n", this.moveMoney);
            log.AppendFormat("\t\t TransferMessage={0}\r\n", this.transferMessage);
            log.AppendFormat("\t\t NoticeUnitCount={0}\r\n", this.noticeUnitCount);
            log.AppendFormat("\t\t DepositNo={0}\r\n", this.depositNo);
            log.AppendFormat("\t\t DepositBankCD={0}\r\n", this.depositBankCD);
            log.AppendFormat("\t\t DepositBranchNO={0}\r\n", this.depositBranchNO);
            log.AppendFormat("\t\t DepositAccountNO={0}\r\n", this.depositAccountNO);
            log.AppendFormat("\t\t DepositYokinKind={0}\r\n", this.depositYokinKind);
            log.AppendFormat("\t\t DepositAccountName={0}\r\n", this.depositAccountName);
            log.AppendFormat("\t\t InAcceptNo={0}\r\n", this.inAcceptNo);
            log.AppendFormat("\t\t TradeNOOnOff={0}\r\n", this.tradeNOOnOff);
            log.AppendFormat("\t\t TradeNO={0}\r\n", this.tradeNO);
            // AppendFormat writes an unset (null) connection as an empty value and any other
            // connection through its ToString.
            log.AppendFormat("\t\t EachCOMConnection={0}\r\n", this.eachCOMConnection);

            return log.ToString();
        }
        #endregion


        #region click function


        /// <summary>
        /// 取引先マスタ呼出ボタン押下
        /// </summary>
        protected internal virtual void depositButton_ClickProc()
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            // Empty in the base; an overriding screen supplies what the button does.
            try
            {

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }


        /// <summary>
        /// 受取人口座番号帳呼出ボタン押下
        /// </summary>
        protected internal virtual void recieverButton_ClickProc()
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            // Empty in the base; an overriding screen supplies what the button does.
            try
            {

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }


        /// <summary>
        /// クリアボタンが押下された場合の処理
        /// </summary>
        protected internal virtual void ClearControls()
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            // Empty in the base; the cancel screen's override resets its own boxes.
            try
            {

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }
        #endregion


        #region Windows フォーム デザイナで生成されたコード

        // ==========================
        //   デザイナ生成コード
        // ==========================
        /// <summary>
        ///  必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This InitializeComponent never creates components, so here the check normally skips,
            // and base.Dispose still disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
        ///  コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceNameGroupBox = new PBS_UIControl.PBSGroupBox();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Location = new System.Drawing.Point(20, 21);
            this.serviceNameGroupBox.Name = "serviceNameGroupBox";
            this.serviceNameGroupBox.Size = new System.Drawing.Size(337, 285);
            this.serviceNameGroupBox.TabIndex = 0;
            this.serviceNameGroupBox.TabStop = false;
            // 
            // ServiceSettingBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.serviceNameGroupBox);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ServiceSettingBase";
            this.Size = new System.Drawing.Size(375, 330);
            this.ResumeLayout(false);

        }

        #endregion


        #endregion


        #region golden arms

        /// <summary>
        /// Public so derived designer code can add its controls into this group box, as
        /// ServiceSettingCancel does in its InitializeComponent.
        /// </summary>
        public PBS_UIControl.PBSGroupBox serviceNameGroupBox;

        #endregion
    }
}
