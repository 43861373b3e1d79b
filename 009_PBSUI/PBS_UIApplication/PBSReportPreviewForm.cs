/*
 * Shows pre-rendered report pages one at a time, with previous and next buttons above a scrolling
 * panel. ShowPage is the single place that sets the current index, the picture and the button
 * states, and the buttons only offer moves that stay inside the list. The form takes ownership of
 * the bitmaps and disposes all of them when it is disposed, so callers must not use the list
 * afterward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// 帳票の頁の画像を1頁ずつ表示する印刷プレビュー画面です。
    /// </summary>
    internal class PBSReportPreviewForm : PBSBaseForm
    {
        #region フィールド

        /// <summary>頁の画像</summary>
        private readonly List<Bitmap> pages;

        /// <summary>表示している頁（0 から）</summary>
        private int pageIndex;

        private PBSPanel pagePanel;
        private PictureBox pagePictureBox;
        private PBSButton previousButton;
        private PBSLabel pageLabel;
        private PBSButton nextButton;
        private PBSButton closeButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 頁の画像を指定して印刷プレビュー画面を生成します。
        /// </summary>
        /// <param name="pages">頁の画像（1頁以上）</param>
        internal PBSReportPreviewForm(List<Bitmap> pages)
        {
            this.InitializeComponent();
            this.pages = pages;
            // The list must hold at least one page, since index 0 is read directly.
            this.ShowPage(0);
        }

        #endregion

        #region イベント

        /// <summary>
        /// 前の頁を表示します。
        /// </summary>
        /// <param name="sender">前頁ボタン</param>
        /// <param name="e">イベント引数</param>
        private void previousButton_Click(object sender, EventArgs e)
        {
            this.ShowPage(this.pageIndex - 1);
        }

        /// <summary>
        /// 次の頁を表示します。
        /// </summary>
        /// <param name="sender">次頁ボタン</param>
        /// <param name="e">イベント引数</param>
        private void nextButton_Click(object sender, EventArgs e)
        {
            this.ShowPage(this.pageIndex + 1);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 頁を表示し、頁の移動ボタンの使用可否を設定します。
        /// </summary>
        /// <param name="index">頁（0 から）</param>
        private void ShowPage(int index)
        {
            this.pageIndex = index;
            // The picture box's AutoSize mode makes it take the bitmap's size, and the panel's
            // AutoScroll then adds scroll bars for pages larger than the window.
            this.pagePictureBox.Image = this.pages[index];
            this.pageLabel.Text = string.Format("{0} / {1} 頁", index + 1, this.pages.Count);
            // With 3 pages at index 2, the label reads 3 / 3 頁, previous is enabled and next is
            // disabled; with a single page both buttons are disabled.
            this.previousButton.Enabled = index > 0;
            this.nextButton.Enabled = index < this.pages.Count - 1;
        }

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを解放する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Every page is disposed here, not just the one the picture box is currently
                // showing.
                foreach (Bitmap page in this.pages)
                {
                    page.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pagePanel = new PBS_UIControl.PBSPanel();
            this.pagePictureBox = new System.Windows.Forms.PictureBox();
            this.previousButton = new PBS_UIControl.PBSButton();
            this.pageLabel = new PBS_UIControl.PBSLabel();
            this.nextButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.pagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // previousButton
            // 
            this.previousButton.Location = new System.Drawing.Point(12, 10);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(80, 28);
            this.previousButton.TabIndex = 1;
            this.previousButton.Text = "前頁";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // pageLabel
            // 
            this.pageLabel.AutoSize = true;
            this.pageLabel.Location = new System.Drawing.Point(104, 17);
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.TabIndex = 4;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(180, 10);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(80, 28);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "次頁";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(908, 10);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 28);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // pagePanel
            // 
            this.pagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pagePanel.AutoScroll = true;
            this.pagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pagePanel.Controls.Add(this.pagePictureBox);
            this.pagePanel.Location = new System.Drawing.Point(12, 46);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(976, 642);
            this.pagePanel.TabIndex = 0;
            // 
            // pagePictureBox
            // 
            this.pagePictureBox.Location = new System.Drawing.Point(0, 0);
            this.pagePictureBox.Name = "pagePictureBox";
            this.pagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pagePictureBox.TabIndex = 0;
            this.pagePictureBox.TabStop = false;
            // 
            // PBSReportPreviewForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.pageLabel);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.closeButton);
            this.FormSizeCanControl = true;
            this.MaximizeBox = true;
            this.Name = "PBSReportPreviewForm";
            this.ShowInTaskbar = false;
            this.Text = "印刷プレビュー";
            this.pagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pagePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
