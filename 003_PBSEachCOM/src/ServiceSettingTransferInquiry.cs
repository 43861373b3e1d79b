/*
 * Collects a receipt number for a transfer inquiry service in three boxes: a 4-digit prefix, a
 * 3-digit start number and an optional 3-digit end number. InputValueCheck checks the boxes, shows
 * warning W0057 and focuses a box on the first failure. GetComExeData fills the execution data
 * with the service code, the joined receipt number and a fixed process division, and blanks every
 * other field. It does not re-check the boxes, so its output is only well formed after
 * InputValueCheck has passed. ClearControls empties all three boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;

using PBS_Message;

namespace PBS_EachCOM
{
    /// <summary>
    /// 振込問い合わせサービスに対するクラス
    /// </summary>
    internal partial class ServiceSettingTransferInquiry : ServiceSettingBase
    {
        /// <summary>
        /// 受付番号左の固定長
        /// </summary>
        private const int LEN_ACCEPT_NO_LEFT = 4;

        /// <summary>
        /// 受付番号右(開始)の固定長
        /// </summary>
        private const int LEN_ACCEPT_NO_RIGHT_FROM = 3;

        /// <summary>
        ///　該当受付番号(20110112 Add)
        /// </summary>
        protected internal override string InAcceptNo
        {
            // Plain pass-through to the inAcceptNo field; GetComExeData builds execData.InAcceptNo
            // from the text boxes, not from this property.
            get
            {
                return inAcceptNo;
            }
            set
            {
                inAcceptNo = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ServiceSettingTransferInquiry()
            : base()
        {
            // Calls this class's own InitializeComponent, which hides the base one. It adds the
            // three boxes and their labels to serviceNameGroupBox, so that group box must already
            // exist when the base constructor returns.
            this.InitializeComponent();
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// 入力値のチェック
        /// </summary>
        protected internal override bool InputValueCheck()
        {            
            //ロギング開始
            string methodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "Begin: " + methodName);

            // The finally block writes the End log whether the method returns true, returns false
            // early or throws.
            try
            {
                //必須項目[受付番号] -----------------------------
                if (this.acceptNOLeftTextBox.Text.Length < LEN_ACCEPT_NO_LEFT)
                {
                    // The prefix box allows at most 4 characters, so any length under 4 means the
                    // prefix is incomplete. For example, "123" fails and "1234" passes.
                    EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.WARN, "W0057:\n受付番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0057:\n受付番号が誤っています。");
                    this.acceptNOLeftTextBox.Focus();
                    return false;
                }
                // The length test runs first and short-circuits, so Int32.Parse only sees
                // 3-character text. A start number of "000" is rejected as zero, while "005"
                // passes.
                if (this.acceptNORightFromTextBox.Text.Length < LEN_ACCEPT_NO_RIGHT_FROM
                    || Int32.Parse(this.acceptNORightFromTextBox.Text) == 0)
                {
                    EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.WARN, "W0057:\n受付番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0057:\n受付番号が誤っています。");
                    acceptNORightFromTextBox.Focus();
                    return false;
                }

                // An empty end box is allowed and means no range. When it is filled, it must be 3
                // characters and not sort before the start value. With both values at 3
                // characters, ordinal order matches numeric order: start "005" with end "004" is
                // rejected, and end "010" passes.
                if (this.acceptNORightToTextBox.Text.Length > 0
                    && (this.acceptNORightToTextBox.Text.Length < LEN_ACCEPT_NO_RIGHT_FROM
                        || String.CompareOrdinal(this.acceptNORightToTextBox.Text, this.acceptNORightFromTextBox.Text) < 0))
                {
                    EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.WARN, "W0057:\n受付番号が誤っています。");
                    PBSMessageBox.ShowWarning("W0057:\n受付番号が誤っています。");
                    acceptNORightFromTextBox.Focus();
                    return false;
                }
                //------------------------------------------------

                return true;
            }
            finally
            {
                //ロギング終了
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "End: " + methodName);
            }
        }

        /// <summary>
        /// 業務実行データの作成
        /// </summary>
        /// <param name="execData"></param>
        protected internal override void GetComExeData(COMIF.ComExecuteData execData)
        {
            //ロギング開始
            string methodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "Begin: " + methodName);

            // Every field is written on each call, so nothing left over from another service stays
            // in execData.
            try
            {
                //ServiceCd1 (必須項目)
                execData.ServiceCd1 = this.serviceCd;

                //AccountCd (未使用項目)
                execData.AccountCd = "";

                //DesDate (未使用項目)
                execData.DesDate = "";

                //RecieverNo (未使用項目)
                execData.RecieverNo = "";

                //DepositBankCd (未使用項目)
                execData.DepositBankCd = "";

                //DepositBranchNo (未使用項目)
                execData.DepositBranchNo = "";
            
                //DepositAccountNo (未使用項目)
                execData.DepositAccountNo = "";

                //DepositYokinKind (未使用項目)
                execData.DepositYokinKind = "";

                //DepositAccountName (未使用項目)
                execData.DepositAccountName = "";

                //TransferPassword (未使用項目)
                execData.TransferPassword = "";

                //DepositNo (未使用項目)
                execData.DepositNo = "";

                //NoticeUnitCount (未使用項目)
                execData.NoticeUnitCount = "";

                //MoveMoney (未使用項目)
                execData.MoveMoney = "";

                //TradeNo (未使用項目)
                execData.TradeNo = "";

                //INAcceptNo (条件によっては必須項目)
                execData.InAcceptNo = this.acceptNOLeftTextBox.Text;
                // The parts are joined with no separator. Prefix "1234", start "005" and end "010"
                // give "1234005010", and an empty end box gives the 7-character "1234005".
                execData.InAcceptNo += this.acceptNORightFromTextBox.Text;
                execData.InAcceptNo += this.acceptNORightToTextBox.Text;

                //TransferMessage (未使用項目)
                execData.TransferMessage = "";

                //ProcessDiv (必須項目)
                execData.ProcessDiv = 7;

                //ロギング         
                StringBuilder msg = new StringBuilder();
                // Logged after every field is set, so ToLogString shows the complete data that
                // will be sent.
                msg.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, msg.ToString());

            }
            finally
            {
                //ロギング終了
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "End: " + methodName);
            }
        }

        /// <summary>
        /// 各サービスのテキストボックスの値をクリアする
        /// </summary>
        protected internal override void ClearControls()
        {
            //ロギング開始
            string methodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "Begin: " + methodName);

            // Only the three receipt-number boxes are cleared; the try/finally exists only to pair
            // the Begin and End logs.
            try
            {
                this.acceptNOLeftTextBox.Text = "";
                this.acceptNORightFromTextBox.Text = "";
                this.acceptNORightToTextBox.Text = "";
            }
            finally
            {
                //ロギング終了
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.DEBUG, "End: " + methodName);
            }
        }
    }
}
