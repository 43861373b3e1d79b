/*
 * Lets the user choose which data to export (balance data or the calling screen's result data), a
 * CSV path, and whether to write a header row, then passes these to the caller's OnFileOutput
 * handler. The constructor picks the result button's label and the file prefix from the process
 * type. Checking that button fills in a default file name through the shared CheckedChanged
 * handler. The output button checks the path, asks before overwriting, and runs the handler inside
 * a PBSFileOutputMessageForm that is shown only while the handler runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// ファイル出力の条件（出力するデータ、ファイル名、項目名の有無）を選ぶ画面です。
    /// </summary>
    /// <remarks>
    /// 「出力」で OnFileOutput を呼び、呼出し元がファイル（CSV）を書きます。ファイル名の初期値は利用者ファイルの
    /// フォルダの、出力するデータと今日の日付の名前です。既にあるファイルは確かめてから上書きします。
    /// </remarks>
    public class PBSFileOutputForm : PBSBaseForm
    {
        #region 列挙型

        /// <summary>
        /// 出力する業務の画面です。
        /// </summary>
        public enum ControlProcessType
        {
            /// <summary>通知入金の送信画面</summary>
            Z,
            /// <summary>通知入金の取引結果画面</summary>
            Other,
            /// <summary>振込振替の取引結果画面</summary>
            CSV,
            /// <summary>通知支払の取引結果画面</summary>
            NOTICEPAID,
            /// <summary>通知支払の送信画面</summary>
            NOTICEPAID_COM_SETTING,
        }

        #endregion

        #region フィールド

        /// <summary>
        /// ファイルを出力する処理（呼出し元が設定します）。
        /// </summary>
        public PBSFileOutputMessageForm.FileOutputEventHandler OnFileOutput;

        /// <summary>業務の結果データのファイル名の先頭</summary>
        private readonly string resultFilePrefix;

        private PBSGroupBox targetGroupBox;
        private PBSRadioButton balanceRadioButton;
        private PBSRadioButton resultRadioButton;
        private PBSLabel fileNameTitleLabel;
        private PBSTextBox fileNameTextBox;
        private PBSButton browseButton;
        private CheckBox columnNameCheckBox;
        private PBSButton outputButton;
        private PBSButton closeButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 業務の画面を指定してファイル出力画面を生成します。
        /// </summary>
        /// <param name="processType">出力する業務の画面</param>
        public PBSFileOutputForm(ControlProcessType processType)
        {
            this.InitializeComponent();

            switch (processType)
            {
                // Only CSV and the two NOTICEPAID values get their own label and prefix; every
                // other value, Other included, falls to the default notice-deposit pair.
                case ControlProcessType.CSV:
                    this.resultRadioButton.Text = "振込振替データ";
                    this.resultFilePrefix = "Transfer";
                    break;
                case ControlProcessType.NOTICEPAID:
                case ControlProcessType.NOTICEPAID_COM_SETTING:
                    this.resultRadioButton.Text = "通知支払データ";
                    this.resultFilePrefix = "NoticePaid";
                    break;
                default:
                    this.resultRadioButton.Text = "通知入金データ";
                    this.resultFilePrefix = "NoticeDeposit";
                    break;
            }
            // This must come after resultFilePrefix is set. The radio button starts unchecked, so
            // this line raises targetRadioButton_CheckedChanged, which reads the prefix to build
            // the first file name while the text box is still empty.
            this.resultRadioButton.Checked = true;
        }

        #endregion

        #region プロパティ

        /// <summary>選ばれている出力するデータ</summary>
        private PBSFileOutputMessageForm.OutPutTargetDiv OutPutTarget
        {
            get
            {
                // There are only two outcomes. The balance button maps to ReceiptData, which has
                // the same value as BALANCEDATA and Balance; otherwise the result button is
                // checked and the target is ResultData.
                return this.balanceRadioButton.Checked
                    ? PBSFileOutputMessageForm.OutPutTargetDiv.ReceiptData
                    : PBSFileOutputMessageForm.OutPutTargetDiv.ResultData;
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 出力するデータが変わったとき、ファイル名をそのデータの名前にします（フォルダはそのまま）。
        /// </summary>
        /// <param name="sender">ラジオボタン</param>
        /// <param name="e">イベント引数</param>
        private void targetRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps any folder already in the box, and only an empty box falls back to the
            // user-file folder. FolderOf returns "" for a bare name, so a name without separators
            // gets no folder.
            string folder = this.fileNameTextBox.Text.Length > 0
                ? FolderOf(this.fileNameTextBox.Text)
                : PBSBusiness.GetFolderPathUserFile(DivideMark.Add);
            // Both radio buttons share this handler, so the prefix comes from
            // balanceRadioButton.Checked rather than from sender.
            string prefix = this.balanceRadioButton.Checked ? "Balance" : this.resultFilePrefix;
            // Builds the name as prefix_yyyyMMdd.csv from today's local date; e.g. folder C:\out\
            // and prefix NoticePaid give C:\out\NoticePaid_ followed by eight date digits and
            // .csv.
            this.fileNameTextBox.Text = folder + prefix + "_" + DateTime.Today.ToString("yyyyMMdd") + ".csv";
        }

        /// <summary>
        /// ファイルの保存先を選びます。
        /// </summary>
        /// <param name="sender">参照ボタン</param>
        /// <param name="e">イベント引数</param>
        private void browseButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
                // Off because outputButton_Click asks about existing files itself; with it on, the
                // user would be asked twice.
                dialog.OverwritePrompt = false;
                dialog.FileName = this.fileNameTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.fileNameTextBox.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// ファイル名を確かめて、呼出し元の処理でファイルを出力します。
        /// </summary>
        /// <param name="sender">出力ボタン</param>
        /// <param name="e">イベント引数</param>
        private void outputButton_Click(object sender, EventArgs e)
        {
            string fileName = this.fileNameTextBox.Text.Trim();
            string folder = FolderOf(fileName);
            // Rejects an empty name, a path ending in \ or / (its folder part is as long as the
            // whole path, so there is no file name), and a folder that does not exist. A bare name
            // such as a.csv has folder "" and passes, so it is taken relative to the current
            // directory.
            if (fileName.Length == 0 || folder.Length == fileName.Length || (folder.Length > 0 && !Directory.Exists(folder)))
            {
                PBSMessageBox.ShowWarning("W0011:\nファイル名を指定してください。");
                this.fileNameTextBox.Focus();
                return;
            }
            // File.Exists checks the trimmed name, the same one given to the handler; answering No
            // leaves the form open.
            if (File.Exists(fileName)
                && PBSMessageBox.ShowQuestionYesNo(string.Format("Q0003:\n{0}がすでに存在します。上書きしてもよろしいですか？", fileName)) == DialogResult.No)
            {
                return;
            }

            if (this.OnFileOutput != null)
            {
                using (PBSFileOutputMessageForm messageForm = new PBSFileOutputMessageForm())
                {
                    // Blocks until the handler returns. If the handler throws, the exception
                    // leaves this method before DialogResult is set, so the form stays open.
                    messageForm.Execute(this, this.OnFileOutput, this.OutPutTarget, fileName, this.columnNameCheckBox.Checked);
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// パスのフォルダの部分（最後の区切り文字まで。区切り文字が無い場合は ""）を取得します。
        /// </summary>
        /// <param name="path">ファイルのパス（区切り文字は \ または /）</param>
        /// <returns>フォルダの部分</returns>
        private static string FolderOf(string path)
        {
            // LastIndexOfAny gives -1 when there is no separator, so +1 yields length 0 and an
            // empty result; e.g. C:\out\a.csv has its last \ at index 6, giving C:\out\ (length
            // 7).
            return path.Substring(0, path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.targetGroupBox = new PBS_UIControl.PBSGroupBox();
            this.balanceRadioButton = new PBS_UIControl.PBSRadioButton();
            this.resultRadioButton = new PBS_UIControl.PBSRadioButton();
            this.fileNameTitleLabel = new PBS_UIControl.PBSLabel();
            this.fileNameTextBox = new PBS_UIControl.PBSTextBox();
            this.browseButton = new PBS_UIControl.PBSButton();
            this.columnNameCheckBox = new System.Windows.Forms.CheckBox();
            this.outputButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.targetGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // targetGroupBox
            // 
            this.targetGroupBox.Controls.Add(this.resultRadioButton);
            this.targetGroupBox.Controls.Add(this.balanceRadioButton);
            this.targetGroupBox.Location = new System.Drawing.Point(12, 10);
            this.targetGroupBox.Name = "targetGroupBox";
            this.targetGroupBox.Size = new System.Drawing.Size(456, 76);
            this.targetGroupBox.TabIndex = 0;
            this.targetGroupBox.TabStop = false;
            this.targetGroupBox.Text = "出力データ";
            // 
            // resultRadioButton
            // 
            this.resultRadioButton.AutoSize = true;
            this.resultRadioButton.Location = new System.Drawing.Point(16, 22);
            this.resultRadioButton.Name = "resultRadioButton";
            this.resultRadioButton.TabIndex = 0;
            this.resultRadioButton.TabStop = true;
            this.resultRadioButton.UseVisualStyleBackColor = true;
            this.resultRadioButton.CheckedChanged += new System.EventHandler(this.targetRadioButton_CheckedChanged);
            // 
            // balanceRadioButton
            // 
            this.balanceRadioButton.AutoSize = true;
            this.balanceRadioButton.Location = new System.Drawing.Point(16, 48);
            this.balanceRadioButton.Name = "balanceRadioButton";
            this.balanceRadioButton.TabIndex = 1;
            this.balanceRadioButton.Text = "残高照会データ";
            this.balanceRadioButton.UseVisualStyleBackColor = true;
            this.balanceRadioButton.CheckedChanged += new System.EventHandler(this.targetRadioButton_CheckedChanged);
            // 
            // fileNameTitleLabel
            // 
            this.fileNameTitleLabel.AutoSize = true;
            this.fileNameTitleLabel.Location = new System.Drawing.Point(12, 100);
            this.fileNameTitleLabel.Name = "fileNameTitleLabel";
            this.fileNameTitleLabel.TabIndex = 7;
            this.fileNameTitleLabel.Text = "ファイル名";
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.Location = new System.Drawing.Point(84, 96);
            this.fileNameTextBox.MaxLength = 250;
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.Size = new System.Drawing.Size(300, 20);
            this.fileNameTextBox.TabIndex = 1;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(390, 93);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(78, 27);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "参照";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // columnNameCheckBox
            // 
            this.columnNameCheckBox.AutoSize = true;
            this.columnNameCheckBox.Checked = true;
            this.columnNameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.columnNameCheckBox.Location = new System.Drawing.Point(84, 128);
            this.columnNameCheckBox.Name = "columnNameCheckBox";
            this.columnNameCheckBox.TabIndex = 3;
            this.columnNameCheckBox.Text = "先頭行に項目名を出力する";
            this.columnNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // outputButton
            // 
            this.outputButton.Location = new System.Drawing.Point(300, 160);
            this.outputButton.Name = "outputButton";
            this.outputButton.Size = new System.Drawing.Size(80, 30);
            this.outputButton.TabIndex = 4;
            this.outputButton.Text = "出力";
            this.outputButton.UseVisualStyleBackColor = true;
            this.outputButton.Click += new System.EventHandler(this.outputButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(388, 160);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 30);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // PBSFileOutputForm
            // 
            this.AcceptButton = this.outputButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(480, 202);
            this.Controls.Add(this.targetGroupBox);
            this.Controls.Add(this.fileNameTitleLabel);
            this.Controls.Add(this.fileNameTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.columnNameCheckBox);
            this.Controls.Add(this.outputButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSFileOutputForm";
            this.ShowInTaskbar = false;
            this.Text = "ファイル出力";
            this.targetGroupBox.ResumeLayout(false);
            this.targetGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
