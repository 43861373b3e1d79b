/*
 * Shows a small dialog that builds one report for the chosen report kind from the given data pool,
 * shows its title and detail count, and offers preview and printing. The constructor picks the
 * layout; when the report ends up null, both action buttons are disabled, so the click handlers
 * can use the report without a null check. Preview renders the pages to bitmaps for
 * PBSReportPreviewForm, while printing hands the report itself to the standard print dialog. The
 * form owns the report and disposes it along with itself.
 */
using System;
using System.Windows.Forms;
using PBS_Message;
using PBS_Report;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// 帳票の印刷画面です。帳票を印刷プレビューで表示し、システムのプリンタに印刷します。
    /// </summary>
    /// <remarks>
    /// 帳票の種類（ControlProcessType）ごとのレイアウトが、PBSReportDataPool の条件で明細を読み込んで帳票を
    /// 作ります。レイアウトがまだ無い種類の場合は、その旨を表示して印刷できないようにします。
    /// </remarks>
    public class PBSPrintDialogForm : PBSBaseForm
    {
        #region 列挙型

        /// <summary>
        /// 帳票の種類です。
        /// </summary>
        public enum ControlProcessType
        {
            /// <summary>通知入金の送信画面</summary>
            Deposit,
            /// <summary>通知入金の取引結果</summary>
            TradeResultNoticeDeposit,
            /// <summary>振込振替の送信画面</summary>
            Transfer,
            /// <summary>振込振替の取引結果</summary>
            TransferDetail,
            /// <summary>通知支払の取引結果</summary>
            NOTICEPAID,
            /// <summary>通知支払の送信画面</summary>
            NOTICEPAID_COM_SETTING,
            /// <summary>個別通信の結果</summary>
            EachCOMSessionResultList,
        }

        #endregion

        #region フィールド

        /// <summary>帳票（レイアウトが無い種類の場合は null）</summary>
        private readonly PBSReport report;

        private PBSLabel titleLabel;
        private PBSLabel countLabel;
        private PBSButton previewButton;
        private PBSButton printButton;
        private PBSButton closeButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 帳票の種類と条件を指定して印刷画面を生成します。
        /// </summary>
        /// <param name="processType">帳票の種類</param>
        /// <param name="dataPool">帳票の見出しとデータの条件</param>
        public PBSPrintDialogForm(ControlProcessType processType, PBSReportDataPool dataPool)
        {
            // The controls must exist before the switch, because the null branch below writes to
            // the labels and buttons.
            this.InitializeComponent();

            // Each of the seven kinds has a case, so report stays null only if a layout call
            // returns null or processType holds a value outside the enum. The notice-paid pair
            // maps crosswise: NOTICEPAID_COM_SETTING, the send screen, uses NoticePaid, and
            // NOTICEPAID, the trade result, uses TradeResultNoticePaid.
            switch (processType)
            {
                case ControlProcessType.Deposit:
                    this.report = PBSReportLayouts.NoticeDeposit(dataPool);
                    break;
                case ControlProcessType.TradeResultNoticeDeposit:
                    this.report = PBSReportLayouts.TradeResultNoticeDeposit(dataPool);
                    break;
                case ControlProcessType.NOTICEPAID_COM_SETTING:
                    this.report = PBSReportLayouts.NoticePaid(dataPool);
                    break;
                case ControlProcessType.NOTICEPAID:
                    this.report = PBSReportLayouts.TradeResultNoticePaid(dataPool);
                    break;
                case ControlProcessType.Transfer:
                    this.report = PBSReportLayouts.Transfer(dataPool);
                    break;
                case ControlProcessType.TransferDetail:
                    this.report = PBSReportLayouts.TransferDetail(dataPool);
                    break;
                case ControlProcessType.EachCOMSessionResultList:
                    this.report = PBSReportLayouts.EachCOMSessionResultList(dataPool);
                    break;
            }

            // Returning here leaves only the close button usable; because preview and print are
            // disabled, their handlers never run with a null report.
            if (this.report == null)
            {
                this.titleLabel.Text = "この帳票の印刷レイアウトはまだありません。";
                this.countLabel.Text = "";
                this.previewButton.Enabled = false;
                this.printButton.Enabled = false;
                return;
            }
            this.titleLabel.Text = this.report.Title;
            // For a report with 12 detail rows this reads 明細 12 件.
            this.countLabel.Text = string.Format("明細 {0} 件", this.report.DataCount);
        }

        #endregion

        #region イベント

        /// <summary>
        /// 帳票を印刷プレビューで表示します。
        /// </summary>
        /// <param name="sender">印刷プレビューボタン</param>
        /// <param name="e">イベント引数</param>
        private void previewButton_Click(object sender, EventArgs e)
        {
            // The pages are drawn as images, so the preview needs no printer.
            using (PBSReportPreviewForm previewForm = new PBSReportPreviewForm(this.report.RenderPages()))
            {
                // Leaving the using block disposes the preview form, and with it every rendered
                // bitmap, so each click renders a fresh set of pages.
                previewForm.ShowDialog(this, false);
            }
        }

        /// <summary>
        /// プリンタを選んで帳票を印刷します。
        /// </summary>
        /// <param name="sender">印刷ボタン</param>
        /// <param name="e">イベント引数</param>
        private void printButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the dialog is disposed here, not the report, so the same report can be
                // printed again.
                using (PrintDialog printDialog = new PrintDialog())
                {
                    // Binding the report as the dialog's document makes the printer and settings
                    // the user picks apply to the report before Print is called.
                    printDialog.Document = this.report;
                    // This requests the newer-style Windows print dialog instead of the older one.
                    printDialog.UseEXDialog = true;
                    if (printDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Printing happens only on OK; cancelling the dialog leaves the report
                        // untouched.
                        this.report.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                // Printing goes to the system's printer service, which may have no printer or refuse the job.
                PBSMessageBox.ShowWarning("W0089:\n印刷できませんでした。プリンタの設定を確認してください。\n" + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを解放する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // The report is created by this form and is null when no layout was chosen, so it is
            // disposed only when present.
            if (disposing && this.report != null)
            {
                this.report.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLabel = new PBS_UIControl.PBSLabel();
            this.countLabel = new PBS_UIControl.PBSLabel();
            this.previewButton = new PBS_UIControl.PBSButton();
            this.printButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.titleLabel.Location = new System.Drawing.Point(16, 16);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabIndex = 3;
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new System.Drawing.Point(18, 48);
            this.countLabel.Name = "countLabel";
            this.countLabel.TabIndex = 4;
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(108, 80);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(110, 32);
            this.previewButton.TabIndex = 0;
            this.previewButton.Text = "印刷プレビュー";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(224, 80);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(80, 32);
            this.printButton.TabIndex = 1;
            this.printButton.Text = "印刷";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(310, 80);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 32);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // PBSPrintDialogForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(404, 126);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.countLabel);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSPrintDialogForm";
            this.ShowInTaskbar = false;
            this.Text = "印刷";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
