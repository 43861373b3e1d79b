/*
 * Base dialog for copying a detail row a given number of times; it supplies the count box and the
 * copy and close buttons. A derived form overrides copyButton_Click, reads CopyCount, does the
 * copying and then calls the base handler, which closes the dialog with OK. The close button
 * closes it with Cancel. SetFocusCopyCountTextBox lets the derived form send the user back to the
 * count box.
 */
using System;
using System.Windows.Forms;
using PBS_UIControl;

namespace PBS_UIBase
{
    /// <summary>
    /// 明細の行を指定した数だけ複写する画面の基底フォームです。
    /// </summary>
    /// <remarks>
    /// 複写数の入力欄と「複写」「閉じる」ボタンを持ちます。派生画面は copyButton_Click で複写してから
    /// 基底の処理を呼びます。基底の複写ボタンの処理は DialogResult を OK にして閉じ、閉じるボタンの処理は
    /// OK にせずに閉じます。
    /// </remarks>
    public class PBSAccountCopyBaseForm : PBSBaseForm
    {
        #region フィールド

        private PBSLabel copyCountLabel;
        private PBSTextBox copyCountTextBox;
        private PBSLabel unitLabel;
        private PBSButton copyButton;
        private PBSButton closeButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PBSAccountCopyBaseForm クラスの新しいインスタンスを生成します。
        /// </summary>
        public PBSAccountCopyBaseForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 入力された複写数を取得します（空欄の場合は null）。
        /// </summary>
        protected int? CopyCount
        {
            get
            {
                // An empty box gives null, so a caller can tell "not entered" apart from 0.
                if (this.copyCountTextBox.Text.Length == 0)
                {
                    return null;
                }
                // int.Parse throws on text that is not a whole number; for example "12" gives 12.
                return int.Parse(this.copyCountTextBox.Text);
            }
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// 複写数の入力欄にフォーカスを移します。
        /// </summary>
        protected void SetFocusCopyCountTextBox()
        {
            this.copyCountTextBox.Focus();
            // Selecting the text lets the next keystrokes replace the old count.
            this.copyCountTextBox.SelectAll();
        }

        /// <summary>
        /// 複写が済んだので、DialogResult を OK にして閉じます。
        /// </summary>
        /// <param name="sender">複写ボタン</param>
        /// <param name="e">イベント引数</param>
        protected virtual void copyButton_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 複写せずに閉じます。
        /// </summary>
        /// <param name="sender">閉じるボタン</param>
        /// <param name="e">イベント引数</param>
        protected virtual void closeButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.copyCountLabel = new PBS_UIControl.PBSLabel();
            this.copyCountTextBox = new PBS_UIControl.PBSTextBox();
            this.unitLabel = new PBS_UIControl.PBSLabel();
            this.copyButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // copyCountLabel
            // 
            this.copyCountLabel.AutoSize = true;
            this.copyCountLabel.Location = new System.Drawing.Point(16, 18);
            this.copyCountLabel.Name = "copyCountLabel";
            this.copyCountLabel.TabIndex = 3;
            this.copyCountLabel.Text = "複写数";
            // 
            // copyCountTextBox
            // 
            this.copyCountTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.copyCountTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.copyCountTextBox.Location = new System.Drawing.Point(80, 14);
            this.copyCountTextBox.MaxLength = 3;
            this.copyCountTextBox.Name = "copyCountTextBox";
            this.copyCountTextBox.Size = new System.Drawing.Size(50, 20);
            this.copyCountTextBox.TabIndex = 0;
            this.copyCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new System.Drawing.Point(136, 18);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.TabIndex = 4;
            this.unitLabel.Text = "件";
            // 
            // copyButton
            // 
            this.copyButton.Location = new System.Drawing.Point(60, 52);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(80, 30);
            this.copyButton.TabIndex = 1;
            this.copyButton.Text = "複写";
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(150, 52);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 30);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // PBSAccountCopyBaseForm
            // 
            this.AcceptButton = this.copyButton;
            this.ClientSize = new System.Drawing.Size(243, 95);
            this.Controls.Add(this.copyCountLabel);
            this.Controls.Add(this.copyCountTextBox);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.closeButton);
            this.MinimizeBox = false;
            this.Name = "PBSAccountCopyBaseForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
