/*
 * Asks for the rights holder password before a funds movement and closes with OK only when the
 * entry matches the password of the logged-on user in PBSZenginFunction.LogOnUserInfo. A wrong
 * entry shows a warning, clears the box and keeps the dialog open for another try. Callers decide
 * what to do from DialogResult alone.
 */
using System;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// 資金移動の前に、ログオン中の利用者の権利者暗証番号を確かめる画面です。
    /// </summary>
    /// <remarks>
    /// 入力が PBSZenginFunction.LogOnUserInfo.KenriPassword と一致したときだけ DialogResult.OK で閉じます。
    /// 一致しない場合は警告して入力し直してもらいます。キャンセルや×で閉じた場合は DialogResult.Cancel です。
    /// </remarks>
    public class PBSRightsHolderPasswordForm : PBSBaseForm
    {
        #region フィールド

        private PBSLabel guideLabel;
        private PBSTextBox passwordTextBox;
        private PBSButton okButton;
        private PBSButton cancelButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 権利者暗証番号の入力画面を生成します。
        /// </summary>
        public PBSRightsHolderPasswordForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region イベント

        /// <summary>
        /// 入力された暗証番号を確かめ、一致すれば閉じます。
        /// </summary>
        /// <param name="sender">OK ボタン</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            PBSUserInfo userInfo = PBSZenginFunction.LogOnUserInfo;
            // When no user is logged on, every input counts as wrong, so the dialog can then only
            // be cancelled.
            if (userInfo == null || this.passwordTextBox.Text != userInfo.KenriPassword)
            {
                PBSMessageBox.ShowWarning("W0046:\n暗証番号が誤っています。");
                // Clearing the box before refocusing makes the user retype the whole password.
                this.passwordTextBox.Text = "";
                this.passwordTextBox.Focus();
                return;
            }
            // Setting DialogResult closes the modal dialog. The OK button has no DialogResult of
            // its own, which is why a wrong entry does not close the form.
            this.DialogResult = DialogResult.OK;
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
            this.guideLabel.TabIndex = 3;
            this.guideLabel.Text = "権利者暗証番号を入力してください。";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.Location = new System.Drawing.Point(19, 42);
            this.passwordTextBox.MaxLength = 16;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(160, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // okButton
            // 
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
            // 
            // PBSRightsHolderPasswordForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(308, 126);
            this.Controls.Add(this.guideLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSRightsHolderPasswordForm";
            this.ShowInTaskbar = false;
            this.Text = "権利者暗証番号入力";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
