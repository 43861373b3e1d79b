/*
 * Shows a small modeless wait window while a delegate supplied by the caller writes the export
 * file, and closes it when the delegate returns or throws. It also defines the export-target enum
 * and the delegate signature that PBSFileOutputForm passes through.
 */
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// ファイル出力の間、出力中であることを表示する画面です。
    /// </summary>
    /// <remarks>
    /// 出力そのものは呼出し元の処理（FileOutputEventHandler）が行います。この画面はその処理の間だけ表示されます。
    /// </remarks>
    public class PBSFileOutputMessageForm : PBSBaseForm
    {
        #region 列挙型・デリゲート

        /// <summary>
        /// 出力するデータです。
        /// </summary>
        public enum OutPutTargetDiv
        {
            /// <summary>残高照会の実績データ</summary>
            ReceiptData = 0,
            /// <summary>残高照会の実績データ（ReceiptData の別名）</summary>
            BALANCEDATA = ReceiptData,
            /// <summary>残高照会の実績データ（ReceiptData の別名）</summary>
            Balance = ReceiptData,

            /// <summary>業務の結果データ（通知入金・通知支払・振込振替）</summary>
            ResultData = 1,
        }

        /// <summary>
        /// ファイルを出力する処理です。
        /// </summary>
        /// <param name="outPutTarget">出力するデータ</param>
        /// <param name="fileName">出力するファイルのパス（上書き）</param>
        /// <param name="columnNameFlag">先頭行に項目名を出力する場合は true</param>
        public delegate void FileOutputEventHandler(OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag);

        #endregion

        #region フィールド

        private PBSLabel messageLabel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 出力中の表示画面を生成します。
        /// </summary>
        internal PBSFileOutputMessageForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// この画面を表示している間に出力処理を実行します。
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="fileOutput">出力処理</param>
        /// <param name="outPutTarget">出力するデータ</param>
        /// <param name="fileName">出力するファイルのパス</param>
        /// <param name="columnNameFlag">先頭行に項目名を出力する場合は true</param>
        internal void Execute(IWin32Window owner, FileOutputEventHandler fileOutput, OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag)
        {
            // Shown modeless, so control comes back here at once and the handler can run on this
            // same UI thread.
            this.Show(owner);
            // Forces the label to paint now. The handler runs synchronously and no messages are
            // processed until it returns, so without this the window could appear blank.
            this.Refresh();
            try
            {
                // Exceptions from the handler are not caught here; they reach the caller after the
                // finally block runs.
                fileOutput(outPutTarget, fileName, columnNameFlag);
            }
            finally
            {
                // Runs even when the handler throws, so the wait window does not stay on screen;
                // the caller's using block then disposes it.
                this.Close();
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new PBS_UIControl.PBSLabel();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(24, 28);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "ファイルを出力しています。しばらくお待ちください。";
            // 
            // PBSFileOutputMessageForm
            // 
            this.ClientSize = new System.Drawing.Size(360, 80);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PBSFileOutputMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ファイル出力";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
