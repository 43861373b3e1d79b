/*
 * Provides the panel for standard services, which has no input controls of its own. Its
 * GetComExeData fills the execution data with the base serviceCd, an empty string for every other
 * field it sets including DesDate, and processing division 1, then logs the result.
 * InitializeComponent only sets scaling, font and name, and Dispose releases the container before
 * the base class.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using TorreVan;

namespace PBS_EachCOM
{
    /// <summary>
    ///  標準業務用のサービス共通情報を設定するためのコントロール
    ///
    /// </summary>
    internal class ServiceSettingNormal : ServiceSettingBase
    {
        private IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ServiceSettingNormal()
        {
            InitializeComponent();

            // ログ：クラス生成
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "【インスタンス生成】: " + this.GetType().Name);
        }


        /// <summary>
        /// 業務ごとの画面入力値の、業務実行データへ格納処理を行う（標準業務）。
        /// </summary>
        /// <param name="execData">業務実行用データ</param>
        protected internal override void GetComExeData(COMIF.ComExecuteData execData)
        {
            // Begin and End log lines share the captured method name; End is written in finally,
            // so it is logged even if a setter throws.
            string strMethodName =
                this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG,
                "Begin: " + strMethodName);

            try
            {
                execData.ServiceCd1 = serviceCd;

                // No account, date, deposit or transfer values are collected on this panel, so
                // each of these fields is set to an empty string.
                execData.AccountCd = "";
                execData.DesDate = "";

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

                // 処理区分：1
                execData.ProcessDiv = 1;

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
        /// 使用されているすべてのリソースに対し、クリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit dispose, then lets the base class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コントロール初期化処理
        /// <summary>
        /// Sets only auto scaling, the panel font and the name; there are no child controls to
        /// create or lay out.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ServiceSettingNormal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ServiceSettingNormal";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
