namespace PBS_NoticePaid
{
    partial class BalanceResultListForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.accountCDLabel = new PBS_UIControl.PBSLabel();
            this.accountMemoLabel = new PBS_UIControl.PBSLabel();
            this.resultListDataGridView = new PBS_UIControl.PBSDataGridView();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.accountCountLabel = new PBS_UIControl.PBSLabel();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.pbsLabel8 = new PBS_UIControl.PBSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.resultListDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(12, 51);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(59, 13);
            this.pbsLabel1.TabIndex = 7;
            this.pbsLabel1.Text = "対象口座";
            // 
            // accountCDLabel
            // 
            this.accountCDLabel.AutoSize = true;
            this.accountCDLabel.Location = new System.Drawing.Point(91, 51);
            this.accountCDLabel.Name = "accountCDLabel";
            this.accountCDLabel.Size = new System.Drawing.Size(35, 13);
            this.accountCDLabel.TabIndex = 8;
            this.accountCDLabel.Text = "9999";
            // 
            // accountMemoLabel
            // 
            this.accountMemoLabel.AutoSize = true;
            this.accountMemoLabel.Location = new System.Drawing.Point(132, 51);
            this.accountMemoLabel.Name = "accountMemoLabel";
            this.accountMemoLabel.Size = new System.Drawing.Size(407, 13);
            this.accountMemoLabel.TabIndex = 9;
            this.accountMemoLabel.Text = "WWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWW";
            // 
            // resultListDataGridView
            // 
            this.resultListDataGridView.AllowSort = false;
            this.resultListDataGridView.AllowUserToAddRows = false;
            this.resultListDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.resultListDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultListDataGridView.EnableHeadersVisualStyles = false;
            this.resultListDataGridView.Location = new System.Drawing.Point(12, 94);
            this.resultListDataGridView.MultiSelect = false;
            this.resultListDataGridView.Name = "resultListDataGridView";
            this.resultListDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.resultListDataGridView.RowTemplate.Height = 21;
            this.resultListDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.resultListDataGridView.Size = new System.Drawing.Size(560, 257);
            this.resultListDataGridView.TabIndex = 10;
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(432, 71);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(33, 13);
            this.pbsLabel4.TabIndex = 11;
            this.pbsLabel4.Text = "件数";
            // 
            // accountCountLabel
            // 
            this.accountCountLabel.Location = new System.Drawing.Point(485, 71);
            this.accountCountLabel.Name = "accountCountLabel";
            this.accountCountLabel.Size = new System.Drawing.Size(28, 13);
            this.accountCountLabel.TabIndex = 12;
            this.accountCountLabel.Tag = "";
            this.accountCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(519, 71);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel6.TabIndex = 13;
            this.pbsLabel6.Text = "件";
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(74, 51);
            this.pbsLabel7.Margin = new System.Windows.Forms.Padding(0);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(14, 13);
            this.pbsLabel7.TabIndex = 14;
            this.pbsLabel7.Text = "：";
            // 
            // pbsLabel8
            // 
            this.pbsLabel8.AutoSize = true;
            this.pbsLabel8.Location = new System.Drawing.Point(468, 71);
            this.pbsLabel8.Margin = new System.Windows.Forms.Padding(0);
            this.pbsLabel8.Name = "pbsLabel8";
            this.pbsLabel8.Size = new System.Drawing.Size(14, 13);
            this.pbsLabel8.TabIndex = 15;
            this.pbsLabel8.Text = "：";
            // 
            // BalanceResultListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.ClientSize = new System.Drawing.Size(584, 363);
            this.Controls.Add(this.pbsLabel8);
            this.Controls.Add(this.pbsLabel7);
            this.Controls.Add(this.pbsLabel6);
            this.Controls.Add(this.accountCountLabel);
            this.Controls.Add(this.pbsLabel4);
            this.Controls.Add(this.resultListDataGridView);
            this.Controls.Add(this.accountMemoLabel);
            this.Controls.Add(this.accountCDLabel);
            this.Controls.Add(this.pbsLabel1);
            this.FormSizeCanControl = true;
            this.MaximizeBox = true;
            this.Name = "BalanceResultListForm";
            this.Text = "残高照会結果一覧";
            this.Load += new System.EventHandler(this.BalanceResultListForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BalanceResultListForm_FormClosed);
            this.Controls.SetChildIndex(this.pbsLabel1, 0);
            this.Controls.SetChildIndex(this.accountCDLabel, 0);
            this.Controls.SetChildIndex(this.accountMemoLabel, 0);
            this.Controls.SetChildIndex(this.resultListDataGridView, 0);
            this.Controls.SetChildIndex(this.pbsLabel4, 0);
            this.Controls.SetChildIndex(this.accountCountLabel, 0);
            this.Controls.SetChildIndex(this.pbsLabel6, 0);
            this.Controls.SetChildIndex(this.pbsLabel7, 0);
            this.Controls.SetChildIndex(this.pbsLabel8, 0);
            ((System.ComponentModel.ISupportInitialize)(this.resultListDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PBS_UIControl.PBSLabel pbsLabel1;
        private PBS_UIControl.PBSLabel accountCDLabel;
        private PBS_UIControl.PBSLabel accountMemoLabel;
        private PBS_UIControl.PBSDataGridView resultListDataGridView;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSLabel accountCountLabel;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSLabel pbsLabel7;
        private PBS_UIControl.PBSLabel pbsLabel8;
    }
}
