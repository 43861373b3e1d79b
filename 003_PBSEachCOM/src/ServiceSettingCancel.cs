/*
 * Implements the transaction-cancel panel: a masked transfer password box and an acceptance number
 * split into 4-digit left and 3-digit right boxes, all inside the base class's group box.
 * InputValueCheck tests the boxes in screen order, warning about the first bad one and focusing
 * it. After a passing check, GetComExeData blanks every execution field except the service code,
 * the password and the joined acceptance number, and sets process division 6. ClearControls
 * restores the password box to the stored initial password and empties both number boxes.
 */
using System.Text;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;
using PBS_Report;
using COMIF;

namespace PBS_EachCOM
{
    /// <summary>
    /// 取引取消画面項目入力値格納クラス
    /// </summary>
    internal class ServiceSettingCancel : ServiceSettingBase
    {
        /// <summary>
        /// 暗証番号長（固定で4桁）
        /// </summary>
        private const int LEN_PASSWORD = 4;

        /// <summary>
        /// 受付番号長（左側固定で4桁）
        /// </summary>
        private const int LEN_ACCEPT_NO_LEFT = 4;

        /// <summary>
        /// 受付番号長（右側固定で3桁）
        /// </summary>
        private const int LEN_ACCEPT_NO_RIGHT = 3;



        private System.ComponentModel.IContainer components = null;


        // ==========================
        //   デザイナ生成コード
        // ==========================
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
        ///  コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.acceptNORightTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel3 = new PBS_UIControl.PBSLabel();
            this.acceptNOLeftTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.passwordTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.serviceNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.acceptNORightTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel3);
            this.serviceNameGroupBox.Controls.Add(this.acceptNOLeftTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel2);
            this.serviceNameGroupBox.Controls.Add(this.passwordTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel1);
            // 
            // acceptNORightTextBox
            // 
            this.acceptNORightTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.RightAlignment;
            this.acceptNORightTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.acceptNORightTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numbers;
            this.acceptNORightTextBox.Location = new System.Drawing.Point(164, 52);
            this.acceptNORightTextBox.MaxLength = 3;
            this.acceptNORightTextBox.Name = "acceptNORightTextBox";
            this.acceptNORightTextBox.Size = new System.Drawing.Size(28, 20);
            this.acceptNORightTextBox.TabIndex = 2;
            // 
            // pbsLabel3
            // 
            this.pbsLabel3.AutoSize = true;
            this.pbsLabel3.Location = new System.Drawing.Point(143, 55);
            this.pbsLabel3.Name = "pbsLabel3";
            this.pbsLabel3.Size = new System.Drawing.Size(14, 13);
            this.pbsLabel3.TabIndex = 60;
            this.pbsLabel3.Text = "‐";
            // 
            // acceptNOLeftTextBox
            // 
            this.acceptNOLeftTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.acceptNOLeftTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numbers;
            this.acceptNOLeftTextBox.Location = new System.Drawing.Point(100, 52);
            this.acceptNOLeftTextBox.MaxLength = 4;
            this.acceptNOLeftTextBox.Name = "acceptNOLeftTextBox";
            this.acceptNOLeftTextBox.Size = new System.Drawing.Size(35, 20);
            this.acceptNOLeftTextBox.TabIndex = 1;
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(28, 55);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel2.TabIndex = 58;
            this.pbsLabel2.Text = "受付番号：";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.InputLimitMode = PBS_UIControl.InputLimit.HalfSize;
            this.passwordTextBox.Location = new System.Drawing.Point(164, 24);
            this.passwordTextBox.MaxLength = 9;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(70, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(28, 27);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(118, 13);
            this.pbsLabel1.TabIndex = 56;
            this.pbsLabel1.Text = "振込振替暗証番号：";
            // 
            // ServiceSettingCancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingCancel";
            this.serviceNameGroupBox.ResumeLayout(false);
            this.serviceNameGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        // ============================
        //   画面項目
        // ============================
        /// <summary>
        /// 電算パスワード
        /// </summary>
        protected internal override string TransferPassword
        {
            set
            {
                this.transferPassword = value;
                // Setting the initial password also shows it in the box. The getter is inherited
                // from the base, so it returns the stored field, not what the user has since
                // typed.
                this.passwordTextBox.Text = this.transferPassword;
            }
        }


        /// <summary>
        /// 受付番号
        /// </summary>
        protected internal override string InAcceptNo
        {
            get
            {
                // Behaves the same as the base accessors and never touches the number boxes;
                // GetComExeData reads the boxes, not inAcceptNo.
                return this.inAcceptNo;
            }
            set
            {
                this.inAcceptNo = value;
            }
        }


        #region use login
        /// <summary>
        /// The base constructor has already created serviceNameGroupBox, which this
        /// InitializeComponent fills with the password and number controls.
        /// </summary>
        internal ServiceSettingCancel()
        {
            InitializeComponent();

            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }


        /// <summary>
        /// 項目毎入力値検査
        /// </summary>
        /// <returns>true：検査通過、false：検査不通過</returns>
        protected internal override bool InputValueCheck()
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            // Checks stop at the first failure, so each attempt shows at most one warning. With
            // MaxLength 9, any password of 4 to 9 characters passes the length test.
            try
            {
                // 電算パスワードの桁数が４桁未満の場合は、エラー
                if (this.passwordTextBox.Text.Length < LEN_PASSWORD)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.Error, "W0047:\n振込振替暗証番号が誤っています。");
                    PBS_Message.PBSMessageBox.ShowWarning("W0047:\n振込振替暗証番号が誤っています。");
                    this.passwordTextBox.Focus();
                    return false;
                }

                // 受付番号の左が4桁未満の場合、右が3桁未満又は右が0の場合、エラー
                if (this.acceptNOLeftTextBox.Text.Length < LEN_ACCEPT_NO_LEFT)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.Error, "W0057:\n受付番号が誤っています。");
                    PBS_Message.PBSMessageBox.ShowWarning("W0057:\n受付番号が誤っています。");
                    this.acceptNOLeftTextBox.Focus();
                    return false;
                }
                // Because || short-circuits, int.Parse only runs on a full three-character entry:
                // 000 is rejected and 007 passes.
                if (this.acceptNORightTextBox.Text.Length < LEN_ACCEPT_NO_RIGHT || (int.Parse(this.acceptNORightTextBox.Text) == 0))
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.Error, "W0057:\n受付番号が誤っています。");
                    PBS_Message.PBSMessageBox.ShowWarning("W0057:\n受付番号が誤っています。");
                    this.acceptNORightTextBox.Focus();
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
        /// 業務実行用データにセット
        /// </summary>
        /// <param name="execData">業務実行用データ</param>
        protected internal override void GetComExeData(ComExecuteData execData)
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            try
            {
                // Every field this screen does not use is set to empty, overwriting whatever
                // execData already held.
                execData.ServiceCd1 = this.serviceCd;
                execData.AccountCd = "";
                execData.DesDate = "";
                execData.RecieverNo = "";
                execData.DepositBankCd = "";
                execData.DepositBranchNo = "";
                execData.DepositAccountNo = "";
                execData.DepositYokinKind = "";
                execData.DepositAccountName = "";
                execData.TransferPassword = this.passwordTextBox.Text;
                execData.DepositNo = "";
                execData.NoticeUnitCount = "";
                execData.MoveMoney = "";
                execData.TradeNo = "";
                // The two boxes are joined without a separator, e.g. 0123 and 045 give 0123045, so
                // after a passing check the result has seven characters.
                execData.InAcceptNo = this.acceptNOLeftTextBox.Text + this.acceptNORightTextBox.Text;
                execData.TransferMessage = "";
                execData.ProcessDiv = 6;  // 固定で指示データ６

                StringBuilder work = new StringBuilder();
                work.AppendFormat("業務実行データに画面入力値を設定{0}", execData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, work.ToString());
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }


        /// <summary>
        /// クリアボタンが押下された場合の処理
        /// </summary>
        protected internal override void ClearControls()
        {
            string LogMethodName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + LogMethodName);

            try
            {
                // Restores the password last set through TransferPassword instead of emptying the
                // box.
                this.passwordTextBox.Text = this.transferPassword;
                this.acceptNOLeftTextBox.Text = "";
                this.acceptNORightTextBox.Text = "";
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + LogMethodName);
            }
        }
        #endregion


        #region golden arms

        private PBS_UIControl.PBSLabel pbsLabel3;

        private PBS_UIControl.PBSTextBox acceptNORightTextBox;

        private PBS_UIControl.PBSLabel pbsLabel2;

        private PBS_UIControl.PBSTextBox acceptNOLeftTextBox;

        private PBS_UIControl.PBSLabel pbsLabel1;

        private PBS_UIControl.PBSTextBox passwordTextBox;

        #endregion
    }
}
