namespace PBS_EachCOM
{
    partial class BankInformationForm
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.searchBranchTextBox = new PBS_UIControl.PBSTextBox();
            this.searchBankTextBox = new PBS_UIControl.PBSTextBox();
            this.searchBranchLabel = new PBS_UIControl.PBSLabel();
            this.searchBankLabel = new PBS_UIControl.PBSLabel();
            this.bankCDLabel = new PBS_UIControl.PBSLabel();
            this.branchNOLabel = new PBS_UIControl.PBSLabel();
            this.bankTypeGroupBox = new PBS_UIControl.PBSGroupBox();
            this.cooperativeSocietyRadioButton = new PBS_UIControl.PBSRadioButton();
            this.workersCreditASCNRadioButton = new PBS_UIControl.PBSRadioButton();
            this.creditUnionRadioButton = new PBS_UIControl.PBSRadioButton();
            this.creditASCNRadioButton = new PBS_UIControl.PBSRadioButton();
            this.bankRadioButton = new PBS_UIControl.PBSRadioButton();
            this.searchButton = new PBS_UIControl.PBSButton();
            this.commitButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.bankNameLabel = new PBS_UIControl.PBSLabel();
            this.branchNameLabel = new PBS_UIControl.PBSLabel();
            this.bankBranchlistView = new System.Windows.Forms.ListView();
            this.bankTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchBranchTextBox
            // 
            this.searchBranchTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.searchBranchTextBox.InputLimitMode = PBS_UIControl.InputLimit.NUMERIC_SYMBOLS;
            this.searchBranchTextBox.Location = new System.Drawing.Point(97, 44);
            this.searchBranchTextBox.MaxLength = 3;
            this.searchBranchTextBox.Name = "searchBranchTextBox";
            this.searchBranchTextBox.Size = new System.Drawing.Size(37, 20);
            this.searchBranchTextBox.TabIndex = 1;
            // 
            // searchBankTextBox
            // 
            this.searchBankTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.searchBankTextBox.InputLimitMode = PBS_UIControl.InputLimit.NUMERIC_SYMBOLS;
            this.searchBankTextBox.Location = new System.Drawing.Point(97, 19);
            this.searchBankTextBox.MaxLength = 3;
            this.searchBankTextBox.Name = "searchBankTextBox";
            this.searchBankTextBox.Size = new System.Drawing.Size(37, 20);
            this.searchBankTextBox.TabIndex = 0;
            // 
            // searchBranchLabel
            // 
            this.searchBranchLabel.AutoSize = true;
            this.searchBranchLabel.Location = new System.Drawing.Point(12, 47);
            this.searchBranchLabel.Name = "searchBranchLabel";
            this.searchBranchLabel.Size = new System.Drawing.Size(53, 13);
            this.searchBranchLabel.TabIndex = 65;
            this.searchBranchLabel.Text = "支店名：";
            // 
            // searchBankLabel
            // 
            this.searchBankLabel.AutoSize = true;
            this.searchBankLabel.Location = new System.Drawing.Point(12, 22);
            this.searchBankLabel.Name = "searchBankLabel";
            this.searchBankLabel.Size = new System.Drawing.Size(79, 13);
            this.searchBankLabel.TabIndex = 64;
            this.searchBankLabel.Text = "金融機関名：";
            // 
            // bankCDLabel
            // 
            this.bankCDLabel.Location = new System.Drawing.Point(151, 22);
            this.bankCDLabel.Name = "bankCDLabel";
            this.bankCDLabel.Size = new System.Drawing.Size(35, 13);
            this.bankCDLabel.TabIndex = 64;
            this.bankCDLabel.Text = "0001";
            // 
            // branchNOLabel
            // 
            this.branchNOLabel.Location = new System.Drawing.Point(151, 47);
            this.branchNOLabel.Name = "branchNOLabel";
            this.branchNOLabel.Size = new System.Drawing.Size(28, 13);
            this.branchNOLabel.TabIndex = 65;
            this.branchNOLabel.Text = "001";
            // 
            // bankTypeGroupBox
            // 
            this.bankTypeGroupBox.Controls.Add(this.cooperativeSocietyRadioButton);
            this.bankTypeGroupBox.Controls.Add(this.workersCreditASCNRadioButton);
            this.bankTypeGroupBox.Controls.Add(this.creditUnionRadioButton);
            this.bankTypeGroupBox.Controls.Add(this.creditASCNRadioButton);
            this.bankTypeGroupBox.Controls.Add(this.bankRadioButton);
            this.bankTypeGroupBox.Location = new System.Drawing.Point(15, 81);
            this.bankTypeGroupBox.Name = "bankTypeGroupBox";
            this.bankTypeGroupBox.Size = new System.Drawing.Size(119, 153);
            this.bankTypeGroupBox.TabIndex = 2;
            this.bankTypeGroupBox.TabStop = false;
            this.bankTypeGroupBox.Text = "金融機関種別";
            // 
            // cooperativeSocietyRadioButton
            // 
            this.cooperativeSocietyRadioButton.AutoSize = true;
            this.cooperativeSocietyRadioButton.Location = new System.Drawing.Point(24, 119);
            this.cooperativeSocietyRadioButton.Name = "cooperativeSocietyRadioButton";
            this.cooperativeSocietyRadioButton.Size = new System.Drawing.Size(84, 17);
            this.cooperativeSocietyRadioButton.TabIndex = 2;
            this.cooperativeSocietyRadioButton.TabStop = true;
            this.cooperativeSocietyRadioButton.Text = "農協・漁協";
            this.cooperativeSocietyRadioButton.UseVisualStyleBackColor = true;
            // 
            // workersCreditASCNRadioButton
            // 
            this.workersCreditASCNRadioButton.AutoSize = true;
            this.workersCreditASCNRadioButton.Location = new System.Drawing.Point(24, 96);
            this.workersCreditASCNRadioButton.Name = "workersCreditASCNRadioButton";
            this.workersCreditASCNRadioButton.Size = new System.Drawing.Size(77, 17);
            this.workersCreditASCNRadioButton.TabIndex = 2;
            this.workersCreditASCNRadioButton.TabStop = true;
            this.workersCreditASCNRadioButton.Text = "労働金庫";
            this.workersCreditASCNRadioButton.UseVisualStyleBackColor = true;
            // 
            // creditUnionRadioButton
            // 
            this.creditUnionRadioButton.AutoSize = true;
            this.creditUnionRadioButton.Location = new System.Drawing.Point(24, 73);
            this.creditUnionRadioButton.Name = "creditUnionRadioButton";
            this.creditUnionRadioButton.Size = new System.Drawing.Size(77, 17);
            this.creditUnionRadioButton.TabIndex = 2;
            this.creditUnionRadioButton.TabStop = true;
            this.creditUnionRadioButton.Text = "信用組合";
            this.creditUnionRadioButton.UseVisualStyleBackColor = true;
            // 
            // creditASCNRadioButton
            // 
            this.creditASCNRadioButton.AutoSize = true;
            this.creditASCNRadioButton.Location = new System.Drawing.Point(24, 50);
            this.creditASCNRadioButton.Name = "creditASCNRadioButton";
            this.creditASCNRadioButton.Size = new System.Drawing.Size(77, 17);
            this.creditASCNRadioButton.TabIndex = 2;
            this.creditASCNRadioButton.TabStop = true;
            this.creditASCNRadioButton.Text = "信用金庫";
            this.creditASCNRadioButton.UseVisualStyleBackColor = true;
            // 
            // bankRadioButton
            // 
            this.bankRadioButton.AutoSize = true;
            this.bankRadioButton.Location = new System.Drawing.Point(24, 27);
            this.bankRadioButton.Name = "bankRadioButton";
            this.bankRadioButton.Size = new System.Drawing.Size(51, 17);
            this.bankRadioButton.TabIndex = 2;
            this.bankRadioButton.TabStop = true;
            this.bankRadioButton.Text = "銀行";
            this.bankRadioButton.UseVisualStyleBackColor = true;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(40, 257);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(76, 35);
            this.searchButton.TabIndex = 3;
            this.searchButton.Text = "検索";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // commitButton
            // 
            this.commitButton.Location = new System.Drawing.Point(231, 257);
            this.commitButton.Name = "commitButton";
            this.commitButton.Size = new System.Drawing.Size(76, 35);
            this.commitButton.TabIndex = 5;
            this.commitButton.Text = "確定";
            this.commitButton.UseVisualStyleBackColor = true;
            this.commitButton.Click += new System.EventHandler(this.commitButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(337, 257);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(76, 35);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // bankNameLabel
            // 
            this.bankNameLabel.Location = new System.Drawing.Point(192, 22);
            this.bankNameLabel.Name = "bankNameLabel";
            this.bankNameLabel.Size = new System.Drawing.Size(307, 13);
            this.bankNameLabel.TabIndex = 64;
            this.bankNameLabel.Text = "○×銀行";
            // 
            // branchNameLabel
            // 
            this.branchNameLabel.Location = new System.Drawing.Point(192, 47);
            this.branchNameLabel.Name = "branchNameLabel";
            this.branchNameLabel.Size = new System.Drawing.Size(307, 13);
            this.branchNameLabel.TabIndex = 65;
            this.branchNameLabel.Text = "○×支店";
            // 
            // bankBranchlistView
            // 
            this.bankBranchlistView.Location = new System.Drawing.Point(154, 79);
            this.bankBranchlistView.Name = "bankBranchlistView";
            this.bankBranchlistView.Size = new System.Drawing.Size(374, 155);
            this.bankBranchlistView.TabIndex = 4;
            this.bankBranchlistView.UseCompatibleStateImageBehavior = false;
            this.bankBranchlistView.View = System.Windows.Forms.View.List;
            this.bankBranchlistView.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // BankInformationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 312);
            this.Controls.Add(this.bankBranchlistView);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.commitButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchBranchTextBox);
            this.Controls.Add(this.searchBankTextBox);
            this.Controls.Add(this.branchNameLabel);
            this.Controls.Add(this.branchNOLabel);
            this.Controls.Add(this.searchBranchLabel);
            this.Controls.Add(this.bankNameLabel);
            this.Controls.Add(this.bankCDLabel);
            this.Controls.Add(this.searchBankLabel);
            this.Controls.Add(this.bankTypeGroupBox);
            this.Name = "BankInformationForm";
            this.Text = "金融機関・支店番号案内";
            this.Load += new System.EventHandler(this.BankInformationForm_Load);
            this.bankTypeGroupBox.ResumeLayout(false);
            this.bankTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PBS_UIControl.PBSTextBox searchBranchTextBox;
        private PBS_UIControl.PBSTextBox searchBankTextBox;
        private PBS_UIControl.PBSLabel searchBranchLabel;
        private PBS_UIControl.PBSLabel searchBankLabel;
        private PBS_UIControl.PBSLabel bankCDLabel;
        private PBS_UIControl.PBSLabel branchNOLabel;
        private PBS_UIControl.PBSGroupBox bankTypeGroupBox;
        private PBS_UIControl.PBSRadioButton workersCreditASCNRadioButton;
        private PBS_UIControl.PBSRadioButton creditUnionRadioButton;
        private PBS_UIControl.PBSRadioButton creditASCNRadioButton;
        private PBS_UIControl.PBSRadioButton bankRadioButton;
        private PBS_UIControl.PBSButton searchButton;
        private PBS_UIControl.PBSButton commitButton;
        private PBS_UIControl.PBSButton closeButton;
        private PBS_UIControl.PBSLabel bankNameLabel;
        private PBS_UIControl.PBSLabel branchNameLabel;
        private PBS_UIControl.PBSRadioButton cooperativeSocietyRadioButton;
        private System.Windows.Forms.ListView bankBranchlistView;
    }
}
