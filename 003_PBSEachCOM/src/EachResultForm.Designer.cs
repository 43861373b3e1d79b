namespace PBS_EachCOM
{
    partial class EachResultForm
    {

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.okButton = new PBS_UIControl.PBSButton();
            this.accountSettingButton = new PBS_UIControl.PBSButton();
            this.requestButton = new PBS_UIControl.PBSButton();
            this.pbsPanel = new PBS_UIControl.PBSPanel();
            this.pbsDataGridView = new PBS_UIControl.PBSDataGridView();
            this.confirmPanel = new PBS_UIControl.PBSPanel();
            this.breakButton = new PBS_UIControl.PBSButton();
            this.completePanel = new PBS_UIControl.PBSPanel();
            this.serviceMenuButton = new PBS_UIControl.PBSButton();
            this.cancelPanel = new PBS_UIControl.PBSPanel();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.cancelAbortButton = new PBS_UIControl.PBSButton();
            this.autoInquiryPanel = new PBS_UIControl.PBSPanel();
            this.okOnlyButton = new PBS_UIControl.PBSButton();
            this.deterrencePanel = new PBS_UIControl.PBSPanel();
            this.abortButton = new PBS_UIControl.PBSButton();
            this.errorMessageLabel = new PBS_UIControl.PBSLabel();
            this.pbsBottomPanel = new PBS_UIControl.PBSPanel();
            this.pbsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbsDataGridView)).BeginInit();
            this.confirmPanel.SuspendLayout();
            this.completePanel.SuspendLayout();
            this.cancelPanel.SuspendLayout();
            this.autoInquiryPanel.SuspendLayout();
            this.deterrencePanel.SuspendLayout();
            this.pbsBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 35);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // accountSettingButton
            // 
            this.accountSettingButton.Location = new System.Drawing.Point(93, 7);
            this.accountSettingButton.Name = "accountSettingButton";
            this.accountSettingButton.Size = new System.Drawing.Size(83, 35);
            this.accountSettingButton.TabIndex = 3;
            this.accountSettingButton.Text = "口座選択へ";
            this.accountSettingButton.UseVisualStyleBackColor = true;
            this.accountSettingButton.Click += new System.EventHandler(this.accountSettingButton_Click);
            // 
            // requestButton
            // 
            this.requestButton.Location = new System.Drawing.Point(3, 3);
            this.requestButton.Name = "requestButton";
            this.requestButton.Size = new System.Drawing.Size(76, 35);
            this.requestButton.TabIndex = 2;
            this.requestButton.Text = "依頼";
            this.requestButton.UseVisualStyleBackColor = true;
            this.requestButton.Click += new System.EventHandler(this.requestButton_Click);
            // 
            // pbsPanel
            // 
            this.pbsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbsPanel.Controls.Add(this.pbsDataGridView);
            this.pbsPanel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsPanel.Location = new System.Drawing.Point(26, 57);
            this.pbsPanel.Name = "pbsPanel";
            this.pbsPanel.Size = new System.Drawing.Size(557, 296);
            this.pbsPanel.TabIndex = 1;
            // 
            // pbsDataGridView
            // 
            this.pbsDataGridView.AllowSort = true;
            this.pbsDataGridView.AllowUserToAddRows = false;
            this.pbsDataGridView.AllowUserToDeleteRows = false;
            this.pbsDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.pbsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pbsDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.pbsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbsDataGridView.EnableHeadersVisualStyles = false;
            this.pbsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.pbsDataGridView.Name = "pbsDataGridView";
            this.pbsDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.pbsDataGridView.RowTemplate.Height = 21;
            this.pbsDataGridView.Size = new System.Drawing.Size(557, 296);
            this.pbsDataGridView.StandardTab = true;
            this.pbsDataGridView.TabIndex = 1;
            // 
            // confirmPanel
            // 
            this.confirmPanel.Controls.Add(this.requestButton);
            this.confirmPanel.Controls.Add(this.breakButton);
            this.confirmPanel.Location = new System.Drawing.Point(30, 20);
            this.confirmPanel.Name = "confirmPanel";
            this.confirmPanel.Size = new System.Drawing.Size(190, 41);
            this.confirmPanel.TabIndex = 10;
            this.confirmPanel.Visible = false;
            // 
            // breakButton
            // 
            this.breakButton.Location = new System.Drawing.Point(85, 3);
            this.breakButton.Name = "breakButton";
            this.breakButton.Size = new System.Drawing.Size(76, 35);
            this.breakButton.TabIndex = 3;
            this.breakButton.Text = "取消";
            this.breakButton.UseVisualStyleBackColor = true;
            this.breakButton.Click += new System.EventHandler(this.breakButton_Click);
            // 
            // completePanel
            // 
            this.completePanel.Controls.Add(this.serviceMenuButton);
            this.completePanel.Controls.Add(this.accountSettingButton);
            this.completePanel.Location = new System.Drawing.Point(30, 20);
            this.completePanel.Name = "completePanel";
            this.completePanel.Size = new System.Drawing.Size(190, 45);
            this.completePanel.TabIndex = 3;
            this.completePanel.Visible = false;
            // 
            // serviceMenuButton
            // 
            this.serviceMenuButton.Location = new System.Drawing.Point(3, 7);
            this.serviceMenuButton.Name = "serviceMenuButton";
            this.serviceMenuButton.Size = new System.Drawing.Size(83, 35);
            this.serviceMenuButton.TabIndex = 2;
            this.serviceMenuButton.Text = "　サービス　　メニューへ";
            this.serviceMenuButton.UseVisualStyleBackColor = true;
            this.serviceMenuButton.Click += new System.EventHandler(this.serviceMenuButton_Click);
            // 
            // cancelPanel
            // 
            this.cancelPanel.Controls.Add(this.cancelButton);
            this.cancelPanel.Controls.Add(this.cancelAbortButton);
            this.cancelPanel.Location = new System.Drawing.Point(30, 20);
            this.cancelPanel.Name = "cancelPanel";
            this.cancelPanel.Size = new System.Drawing.Size(190, 41);
            this.cancelPanel.TabIndex = 2;
            this.cancelPanel.Visible = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 35);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // cancelAbortButton
            // 
            this.cancelAbortButton.Location = new System.Drawing.Point(85, 3);
            this.cancelAbortButton.Name = "cancelAbortButton";
            this.cancelAbortButton.Size = new System.Drawing.Size(76, 35);
            this.cancelAbortButton.TabIndex = 3;
            this.cancelAbortButton.Text = "取消中止";
            this.cancelAbortButton.UseVisualStyleBackColor = true;
            this.cancelAbortButton.Click += new System.EventHandler(this.cancelAbortButton_Click);
            // 
            // autoInquiryPanel
            // 
            this.autoInquiryPanel.Controls.Add(this.okOnlyButton);
            this.autoInquiryPanel.Location = new System.Drawing.Point(30, 20);
            this.autoInquiryPanel.Name = "autoInquiryPanel";
            this.autoInquiryPanel.Size = new System.Drawing.Size(190, 41);
            this.autoInquiryPanel.TabIndex = 10;
            this.autoInquiryPanel.Visible = false;
            // 
            // okOnlyButton
            // 
            this.okOnlyButton.Location = new System.Drawing.Point(3, 3);
            this.okOnlyButton.Name = "okOnlyButton";
            this.okOnlyButton.Size = new System.Drawing.Size(76, 35);
            this.okOnlyButton.TabIndex = 0;
            this.okOnlyButton.Text = "ＯＫ";
            this.okOnlyButton.UseVisualStyleBackColor = true;
            this.okOnlyButton.Click += new System.EventHandler(this.okOnlyButton_Click);
            // 
            // deterrencePanel
            // 
            this.deterrencePanel.Controls.Add(this.okButton);
            this.deterrencePanel.Controls.Add(this.abortButton);
            this.deterrencePanel.Location = new System.Drawing.Point(30, 20);
            this.deterrencePanel.Name = "deterrencePanel";
            this.deterrencePanel.Size = new System.Drawing.Size(190, 41);
            this.deterrencePanel.TabIndex = 4;
            this.deterrencePanel.Visible = false;
            // 
            // abortButton
            // 
            this.abortButton.Location = new System.Drawing.Point(85, 3);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(76, 35);
            this.abortButton.TabIndex = 3;
            this.abortButton.Text = "中止";
            this.abortButton.UseVisualStyleBackColor = true;
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.AutoSize = true;
            this.errorMessageLabel.ForeColor = System.Drawing.Color.Red;
            this.errorMessageLabel.Location = new System.Drawing.Point(237, 18);
            this.errorMessageLabel.Name = "errorMessageLabel";
            this.errorMessageLabel.Size = new System.Drawing.Size(350, 13);
            this.errorMessageLabel.TabIndex = 5;
            this.errorMessageLabel.Text = "不明データが存在します。通信エラーリストで確認してください。";
            // 
            // pbsBottomPanel
            // 
            this.pbsBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbsBottomPanel.Controls.Add(this.deterrencePanel);
            this.pbsBottomPanel.Controls.Add(this.completePanel);
            this.pbsBottomPanel.Controls.Add(this.confirmPanel);
            this.pbsBottomPanel.Controls.Add(this.cancelPanel);
            this.pbsBottomPanel.Controls.Add(this.autoInquiryPanel);
            this.pbsBottomPanel.Controls.Add(this.errorMessageLabel);
            this.pbsBottomPanel.Location = new System.Drawing.Point(2, 354);
            this.pbsBottomPanel.Name = "pbsBottomPanel";
            this.pbsBottomPanel.Size = new System.Drawing.Size(607, 74);
            this.pbsBottomPanel.TabIndex = 11;
            // 
            // EachResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.ClientSize = new System.Drawing.Size(611, 433);
            this.Controls.Add(this.pbsPanel);
            this.Controls.Add(this.pbsBottomPanel);
            this.FormSizeCanControl = true;
            this.MaximizeBox = true;
            this.Name = "EachResultForm";
            this.Text = "通信結果";
            this.Load += new System.EventHandler(this.EachResultForm_Load);
            this.Controls.SetChildIndex(this.pbsBottomPanel, 0);
            this.Controls.SetChildIndex(this.pbsPanel, 0);
            this.pbsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbsDataGridView)).EndInit();
            this.confirmPanel.ResumeLayout(false);
            this.completePanel.ResumeLayout(false);
            this.cancelPanel.ResumeLayout(false);
            this.autoInquiryPanel.ResumeLayout(false);
            this.deterrencePanel.ResumeLayout(false);
            this.pbsBottomPanel.ResumeLayout(false);
            this.pbsBottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private PBS_UIControl.PBSPanel pbsPanel;
        private PBS_UIControl.PBSButton cancelButton;
        private PBS_UIControl.PBSButton cancelAbortButton;
        private PBS_UIControl.PBSPanel completePanel;
        private PBS_UIControl.PBSButton serviceMenuButton;
        private PBS_UIControl.PBSPanel deterrencePanel;
        private PBS_UIControl.PBSButton abortButton;
        private PBS_UIControl.PBSButton breakButton;
        private PBS_UIControl.PBSPanel autoInquiryPanel;
        private PBS_UIControl.PBSPanel cancelPanel;
        private PBS_UIControl.PBSPanel confirmPanel;
        private PBS_UIControl.PBSButton requestButton;
        private PBS_UIControl.PBSButton okButton;
        private PBS_UIControl.PBSButton accountSettingButton;
        private PBS_UIControl.PBSLabel errorMessageLabel;
        private PBS_UIControl.PBSDataGridView pbsDataGridView;
        private PBS_UIControl.PBSPanel pbsBottomPanel;
        private PBS_UIControl.PBSButton okOnlyButton;

    }
}
