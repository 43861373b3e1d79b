/*
 * Asks for a numeric PIN whose allowed length is fixed by the chosen constructor, and hands the
 * typed text back through EnterdPassword once the dialog closes. Each constructor builds the
 * controls, then sets the minimum length, the text box MaxLength and the guide text. TextChanged
 * compares the text length with that minimum to switch OK on and off, the OK handler copies the
 * text into a field, and the Cancel handler clears it.
 */
using System;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// 通信中に暗証番号（確認暗証番号、照会暗証番号、承認暗証番号）を入力する画面です。
    /// </summary>
    /// <remarks>
    /// 作業スレッドで生成され、UIスレッドで表示されることがあるため、コンストラクタではウィンドウハンドルを
    /// 作らず、入力値は OK のときに文字列として保持します（EnterdPassword はどのスレッドからでも読めます）。
    /// キャンセルや×で閉じた場合、DialogResult は Cancel、EnterdPassword は "" です。
    /// </remarks>
    public class PBSCOMPasswordForm : PBSBaseForm
    {
        #region 列挙型

        /// <summary>
        /// 入力する暗証番号の種類です。
        /// </summary>
        public enum PasswordType
        {
            /// <summary>確認暗証番号</summary>
            Confirm = 0,
            /// <summary>確認暗証番号（Confirm の別名）</summary>
            ConfirmPassword = Confirm,

            /// <summary>照会暗証番号（抑止画面で暗証誤りのときの再入力）</summary>
            Inquiry = 1,
            /// <summary>照会暗証番号の再入力（Inquiry の別名）</summary>
            REGISTER = Inquiry,
        }

        #endregion

        #region 定数宣言

        /// <summary>確認暗証番号・照会暗証番号の桁数</summary>
        private const int LEN_PASSWORD = 4;

        /// <summary>画面タイトル</summary>
        private const string TITLE = "暗証番号入力";

        /// <summary>案内（確認暗証番号）</summary>
        private const string GUIDE_CONFIRM = "確認暗証番号（{0}桁）を入力してください。";

        /// <summary>案内（照会暗証番号）</summary>
        private const string GUIDE_INQUIRY = "照会暗証番号（{0}桁）を入力してください。";

        /// <summary>案内（承認暗証番号、桁数が固定）</summary>
        private const string GUIDE_APPROVAL_FIXED = "承認暗証番号（{0}桁）を入力してください。";

        /// <summary>案内（承認暗証番号、桁数に幅がある）</summary>
        private const string GUIDE_APPROVAL_RANGE = "承認暗証番号（{0}～{1}桁）を入力してください。";

        #endregion

        #region フィールド

        /// <summary>最小桁数</summary>
        private readonly int minLength;

        /// <summary>入力された暗証番号（OK のときだけ設定）</summary>
        private string enteredPassword = "";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 確認暗証番号または照会暗証番号の入力画面を生成します。
        /// </summary>
        /// <param name="passwordType">暗証番号の種類</param>
        public PBSCOMPasswordForm(PasswordType passwordType)
        {
            // Must come first, because the text box and label used below are created inside
            // InitializeComponent and would otherwise still be null.
            this.InitializeComponent();

            // Confirm and Inquiry both use 4 digits, so the minimum and MaxLength are equal;
            // Confirm gets the confirm guide with 4 in place of {0}, and any other type gets the
            // inquiry guide.
            this.minLength = LEN_PASSWORD;
            this.passwordTextBox.MaxLength = LEN_PASSWORD;
            this.guideLabel.Text = string.Format(
                passwordType == PasswordType.Confirm ? GUIDE_CONFIRM : GUIDE_INQUIRY, LEN_PASSWORD);
        }

        /// <summary>
        /// 承認暗証番号の入力画面を生成します。
        /// </summary>
        /// <param name="minLen">最小桁数</param>
        /// <param name="maxLen">最大桁数</param>
        public PBSCOMPasswordForm(int minLen, int maxLen)
        {
            this.InitializeComponent();

            // Both bounds come from the caller: with 4 and 8 the range guide shows both numbers
            // and OK unlocks from the fourth digit, while with 6 and 6 the fixed guide is chosen.
            this.minLength = minLen;
            this.passwordTextBox.MaxLength = maxLen;
            this.guideLabel.Text = minLen == maxLen
                ? string.Format(GUIDE_APPROVAL_FIXED, minLen)
                : string.Format(GUIDE_APPROVAL_RANGE, minLen, maxLen);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 入力された暗証番号を取得します。OK で閉じなかった場合は "" です。
        /// </summary>
        public string EnterdPassword
        {
            get
            {
                return this.enteredPassword;
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 入力桁数が足りている間だけ OK ボタンを使用可にします。
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">イベント引数</param>
        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            // MaxLength already stops input past the upper bound, so only the lower one is
            // checked; with a minimum of 4, three digits leave OK disabled and the fourth enables
            // it, and since OK starts disabled an empty box can't be accepted.
            this.okButton.Enabled = this.passwordTextBox.Text.Length >= this.minLength;
        }

        /// <summary>
        /// 入力された暗証番号を保持して閉じます。
        /// </summary>
        /// <param name="sender">OK ボタン</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Copying the text here lets the property be read later without touching the control;
            // setting DialogResult on a dialog shown with ShowDialog closes it.
            this.enteredPassword = this.passwordTextBox.Text;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 入力を取り消して閉じます。
        /// </summary>
        /// <param name="sender">キャンセル ボタン</param>
        /// <param name="e">イベント引数</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape ends up here too; closing with × skips this handler, but the
            // field is only ever filled on OK.
            this.enteredPassword = "";
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.guideLabel = new PBS_UIControl.PBSLabel();
            this.passwordTextBox = new PBS_UIControl.PBSTextBox();
            this.okButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // guideLabel
            // 
            this.guideLabel.AutoSize = true;
            this.guideLabel.Location = new System.Drawing.Point(16, 16);
            this.guideLabel.Name = "guideLabel";
            this.guideLabel.Size = new System.Drawing.Size(260, 13);
            this.guideLabel.TabIndex = 3;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.passwordTextBox.Location = new System.Drawing.Point(19, 42);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(120, 20);
            this.passwordTextBox.TabIndex = 0;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // okButton
            // 
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(134, 78);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 35);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "ＯＫ";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(216, 78);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 35);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // PBSCOMPasswordForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(308, 126);
            this.Controls.Add(this.guideLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSCOMPasswordForm";
            this.ShowInTaskbar = false;
            this.Text = TITLE;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PBS_UIControl.PBSLabel guideLabel;
        private PBS_UIControl.PBSTextBox passwordTextBox;
        private PBS_UIControl.PBSButton okButton;
        private PBS_UIControl.PBSButton cancelButton;
    }
}
