namespace PBS_Transfer
{
    partial class TransferAccountAddForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.newContinuationButton = new PBS_UIControl.PBSButton();
            this.saveButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.desMoneyLabel = new PBS_UIControl.PBSLabel();
            this.desMoneyTextBox = new PBS_UIControl.PBSTextBox();
            this.desMoneyUnitLabel = new PBS_UIControl.PBSLabel();
            this.feeShareLabel = new PBS_UIControl.PBSLabel();
            this.feeShareComboBox = new PBS_UIControl.PBSComboBox();
            this.inAccountNameTextBox = new PBS_UIControl.PBSTextBox();
            this.groupInAccountNameNameLabel = new PBS_UIControl.PBSLabel();
            this.transferMessageTextBox = new PBS_UIControl.PBSTextBox();
            this.transferMessageLabel = new PBS_UIControl.PBSLabel();
            this.outAccountGroupBox = new PBS_UIControl.PBSGroupBox();
            this.outAccountButton = new PBS_UIControl.PBSButton();
            this.outYokinKindAccountNOLabel = new PBS_UIControl.PBSLabel();
            this.outYokinKindAccountNONameLabel = new PBS_UIControl.PBSLabel();
            this.outYokinKindLabel = new PBS_UIControl.PBSLabel();
            this.outYokinKindNameLabel = new PBS_UIControl.PBSLabel();
            this.outBranchNameLabel = new PBS_UIControl.PBSLabel();
            this.outBranchNameNameLabel = new PBS_UIControl.PBSLabel();
            this.outBankNameLabel = new PBS_UIControl.PBSLabel();
            this.outBankNameNameLabel = new PBS_UIControl.PBSLabel();
            this.outAccountNameLabel = new PBS_UIControl.PBSLabel();
            this.outAccountNameNameLabel = new PBS_UIControl.PBSLabel();
            this.outAccountCDLabel = new PBS_UIControl.PBSLabel();
            this.outAccountCDNameLabel = new PBS_UIControl.PBSLabel();
            this.inAccountGroupBox = new PBS_UIControl.PBSGroupBox();
            this.inYokinKindAccountNOLabel = new PBS_UIControl.PBSLabel();
            this.inYokinKindAccountNONameLabel = new PBS_UIControl.PBSLabel();
            this.inYokinKindLabel = new PBS_UIControl.PBSLabel();
            this.inYokinKindNameLabel = new PBS_UIControl.PBSLabel();
            this.inAccountButton = new PBS_UIControl.PBSButton();
            this.inBranchNameLabel = new PBS_UIControl.PBSLabel();
            this.inBranchNameNameLabel = new PBS_UIControl.PBSLabel();
            this.inBankNameLabel = new PBS_UIControl.PBSLabel();
            this.inBankNameNameLabel = new PBS_UIControl.PBSLabel();
            this.inAccountNameLabel = new PBS_UIControl.PBSLabel();
            this.inAccountNameNameLabel = new PBS_UIControl.PBSLabel();
            this.inAccountCDLabel = new PBS_UIControl.PBSLabel();
            this.inAccountCDNameLabel = new PBS_UIControl.PBSLabel();
            this.outAccountGroupBox.SuspendLayout();
            this.inAccountGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // newContinuationButton
            // 
            this.newContinuationButton.Location = new System.Drawing.Point(507, 12);
            this.newContinuationButton.Name = "newContinuationButton";
            this.newContinuationButton.Size = new System.Drawing.Size(89, 38);
            this.newContinuationButton.TabIndex = 6;
            this.newContinuationButton.Text = "新規続行";
            this.newContinuationButton.UseVisualStyleBackColor = true;
            this.newContinuationButton.Click += new System.EventHandler(this.newContinuationButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(507, 49);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(89, 38);
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = "保存";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(507, 86);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(89, 38);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // desMoneyLabel
            // 
            this.desMoneyLabel.AutoSize = true;
            this.desMoneyLabel.Location = new System.Drawing.Point(27, 360);
            this.desMoneyLabel.Name = "desMoneyLabel";
            this.desMoneyLabel.Size = new System.Drawing.Size(40, 13);
            this.desMoneyLabel.TabIndex = 20;
            this.desMoneyLabel.Text = "金額：";
            // 
            // desMoneyTextBox
            // 
            this.desMoneyTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Money;
            this.desMoneyTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desMoneyTextBox.InputLimitMode = PBS_UIControl.InputLimit.InputNumberOnly;
            this.desMoneyTextBox.Location = new System.Drawing.Point(73, 356);
            this.desMoneyTextBox.MaxLength = 11;
            this.desMoneyTextBox.Name = "desMoneyTextBox";
            this.desMoneyTextBox.Size = new System.Drawing.Size(110, 20);
            this.desMoneyTextBox.TabIndex = 2;
            this.desMoneyTextBox.Text = "0";
            this.desMoneyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // desMoneyUnitLabel
            // 
            this.desMoneyUnitLabel.AutoSize = true;
            this.desMoneyUnitLabel.Location = new System.Drawing.Point(189, 360);
            this.desMoneyUnitLabel.Name = "desMoneyUnitLabel";
            this.desMoneyUnitLabel.Size = new System.Drawing.Size(20, 13);
            this.desMoneyUnitLabel.TabIndex = 22;
            this.desMoneyUnitLabel.Text = "円";
            // 
            // feeShareLabel
            // 
            this.feeShareLabel.AutoSize = true;
            this.feeShareLabel.Location = new System.Drawing.Point(27, 389);
            this.feeShareLabel.Name = "feeShareLabel";
            this.feeShareLabel.Size = new System.Drawing.Size(79, 13);
            this.feeShareLabel.TabIndex = 23;
            this.feeShareLabel.Text = "手数料負担：";
            // 
            // feeShareComboBox
            // 
            this.feeShareComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.feeShareComboBox.FormattingEnabled = true;
            this.feeShareComboBox.Location = new System.Drawing.Point(109, 386);
            this.feeShareComboBox.Name = "feeShareComboBox";
            this.feeShareComboBox.Size = new System.Drawing.Size(76, 21);
            this.feeShareComboBox.TabIndex = 3;
            // 
            // inAccountNameTextBox
            // 
            this.inAccountNameTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.inAccountNameTextBox.InputLimitMode = PBS_UIControl.InputLimit.InputDepositorOnly;
            this.inAccountNameTextBox.Location = new System.Drawing.Point(109, 413);
            this.inAccountNameTextBox.MaxLength = 30;
            this.inAccountNameTextBox.Name = "inAccountNameTextBox";
            this.inAccountNameTextBox.Size = new System.Drawing.Size(307, 20);
            this.inAccountNameTextBox.TabIndex = 4;
            // 
            // groupInAccountNameNameLabel
            // 
            this.groupInAccountNameNameLabel.AutoSize = true;
            this.groupInAccountNameNameLabel.Location = new System.Drawing.Point(27, 417);
            this.groupInAccountNameNameLabel.Name = "groupInAccountNameNameLabel";
            this.groupInAccountNameNameLabel.Size = new System.Drawing.Size(79, 13);
            this.groupInAccountNameNameLabel.TabIndex = 25;
            this.groupInAccountNameNameLabel.Text = "入金口座名：";
            // 
            // transferMessageTextBox
            // 
            this.transferMessageTextBox.Enabled = false;
            this.transferMessageTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.transferMessageTextBox.InputLimitMode = PBS_UIControl.InputLimit.InputZenkakuOnly;
            this.transferMessageTextBox.Location = new System.Drawing.Point(127, 441);
            this.transferMessageTextBox.MaxLength = 20;
            this.transferMessageTextBox.Name = "transferMessageTextBox";
            this.transferMessageTextBox.Size = new System.Drawing.Size(207, 20);
            this.transferMessageTextBox.TabIndex = 5;
            // 
            // transferMessageLabel
            // 
            this.transferMessageLabel.AutoSize = true;
            this.transferMessageLabel.Location = new System.Drawing.Point(27, 444);
            this.transferMessageLabel.Name = "transferMessageLabel";
            this.transferMessageLabel.Size = new System.Drawing.Size(95, 13);
            this.transferMessageLabel.TabIndex = 27;
            this.transferMessageLabel.Text = "振込メッセージ：";
            // 
            // outAccountGroupBox
            // 
            this.outAccountGroupBox.Controls.Add(this.outAccountButton);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindAccountNOLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindAccountNONameLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBranchNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBranchNameNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBankNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBankNameNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outAccountNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outAccountNameNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outAccountCDLabel);
            this.outAccountGroupBox.Controls.Add(this.outAccountCDNameLabel);
            this.outAccountGroupBox.Location = new System.Drawing.Point(12, 7);
            this.outAccountGroupBox.Name = "outAccountGroupBox";
            this.outAccountGroupBox.Size = new System.Drawing.Size(489, 169);
            this.outAccountGroupBox.TabIndex = 0;
            this.outAccountGroupBox.TabStop = false;
            this.outAccountGroupBox.Text = "出金口座";
            // 
            // outAccountButton
            // 
            this.outAccountButton.Location = new System.Drawing.Point(365, 10);
            this.outAccountButton.Name = "outAccountButton";
            this.outAccountButton.Size = new System.Drawing.Size(111, 38);
            this.outAccountButton.TabIndex = 1;
            this.outAccountButton.Text = "出金口座一覧";
            this.outAccountButton.UseVisualStyleBackColor = true;
            this.outAccountButton.Click += new System.EventHandler(this.outAccountButton_Click);
            // 
            // outYokinKindAccountNOLabel
            // 
            this.outYokinKindAccountNOLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.outYokinKindAccountNOLabel.Location = new System.Drawing.Point(337, 139);
            this.outYokinKindAccountNOLabel.Name = "outYokinKindAccountNOLabel";
            this.outYokinKindAccountNOLabel.Size = new System.Drawing.Size(84, 15);
            this.outYokinKindAccountNOLabel.TabIndex = 26;
            // 
            // outYokinKindAccountNONameLabel
            // 
            this.outYokinKindAccountNONameLabel.AutoSize = true;
            this.outYokinKindAccountNONameLabel.Location = new System.Drawing.Point(213, 139);
            this.outYokinKindAccountNONameLabel.Name = "outYokinKindAccountNONameLabel";
            this.outYokinKindAccountNONameLabel.Size = new System.Drawing.Size(118, 13);
            this.outYokinKindAccountNONameLabel.TabIndex = 25;
            this.outYokinKindAccountNONameLabel.Text = "預金種別口座番号：";
            // 
            // outYokinKindLabel
            // 
            this.outYokinKindLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.outYokinKindLabel.Location = new System.Drawing.Point(83, 139);
            this.outYokinKindLabel.Name = "outYokinKindLabel";
            this.outYokinKindLabel.Size = new System.Drawing.Size(109, 15);
            this.outYokinKindLabel.TabIndex = 24;
            // 
            // outYokinKindNameLabel
            // 
            this.outYokinKindNameLabel.AutoSize = true;
            this.outYokinKindNameLabel.Location = new System.Drawing.Point(7, 139);
            this.outYokinKindNameLabel.Name = "outYokinKindNameLabel";
            this.outYokinKindNameLabel.Size = new System.Drawing.Size(66, 13);
            this.outYokinKindNameLabel.TabIndex = 23;
            this.outYokinKindNameLabel.Text = "預金種別：";
            // 
            // outBranchNameLabel
            // 
            this.outBranchNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.outBranchNameLabel.Location = new System.Drawing.Point(69, 112);
            this.outBranchNameLabel.Name = "outBranchNameLabel";
            this.outBranchNameLabel.Size = new System.Drawing.Size(150, 15);
            this.outBranchNameLabel.TabIndex = 22;
            // 
            // outBranchNameNameLabel
            // 
            this.outBranchNameNameLabel.AutoSize = true;
            this.outBranchNameNameLabel.Location = new System.Drawing.Point(7, 112);
            this.outBranchNameNameLabel.Name = "outBranchNameNameLabel";
            this.outBranchNameNameLabel.Size = new System.Drawing.Size(53, 13);
            this.outBranchNameNameLabel.TabIndex = 21;
            this.outBranchNameNameLabel.Text = "支店名：";
            // 
            // outBankNameLabel
            // 
            this.outBankNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.outBankNameLabel.Location = new System.Drawing.Point(97, 86);
            this.outBankNameLabel.Name = "outBankNameLabel";
            this.outBankNameLabel.Size = new System.Drawing.Size(150, 15);
            this.outBankNameLabel.TabIndex = 20;
            // 
            // outBankNameNameLabel
            // 
            this.outBankNameNameLabel.AutoSize = true;
            this.outBankNameNameLabel.Location = new System.Drawing.Point(7, 86);
            this.outBankNameNameLabel.Name = "outBankNameNameLabel";
            this.outBankNameNameLabel.Size = new System.Drawing.Size(79, 13);
            this.outBankNameNameLabel.TabIndex = 19;
            this.outBankNameNameLabel.Text = "金融機関名：";
            // 
            // outAccountNameLabel
            // 
            this.outAccountNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.outAccountNameLabel.Location = new System.Drawing.Point(69, 57);
            this.outAccountNameLabel.Name = "outAccountNameLabel";
            this.outAccountNameLabel.Size = new System.Drawing.Size(407, 15);
            this.outAccountNameLabel.TabIndex = 18;
            // 
            // outAccountNameNameLabel
            // 
            this.outAccountNameNameLabel.AutoSize = true;
            this.outAccountNameNameLabel.Location = new System.Drawing.Point(7, 59);
            this.outAccountNameNameLabel.Name = "outAccountNameNameLabel";
            this.outAccountNameNameLabel.Size = new System.Drawing.Size(53, 13);
            this.outAccountNameNameLabel.TabIndex = 17;
            this.outAccountNameNameLabel.Text = "口座名：";
            // 
            // outAccountCDLabel
            // 
            this.outAccountCDLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.outAccountCDLabel.Location = new System.Drawing.Point(86, 33);
            this.outAccountCDLabel.Name = "outAccountCDLabel";
            this.outAccountCDLabel.Size = new System.Drawing.Size(57, 15);
            this.outAccountCDLabel.TabIndex = 16;
            // 
            // outAccountCDNameLabel
            // 
            this.outAccountCDNameLabel.AutoSize = true;
            this.outAccountCDNameLabel.Location = new System.Drawing.Point(7, 33);
            this.outAccountCDNameLabel.Name = "outAccountCDNameLabel";
            this.outAccountCDNameLabel.Size = new System.Drawing.Size(71, 13);
            this.outAccountCDNameLabel.TabIndex = 15;
            this.outAccountCDNameLabel.Text = "口座コード：";
            // 
            // inAccountGroupBox
            // 
            this.inAccountGroupBox.Controls.Add(this.inYokinKindAccountNOLabel);
            this.inAccountGroupBox.Controls.Add(this.inYokinKindAccountNONameLabel);
            this.inAccountGroupBox.Controls.Add(this.inYokinKindLabel);
            this.inAccountGroupBox.Controls.Add(this.inYokinKindNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountButton);
            this.inAccountGroupBox.Controls.Add(this.inBranchNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inBranchNameNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inBankNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inBankNameNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountNameNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountCDLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountCDNameLabel);
            this.inAccountGroupBox.Location = new System.Drawing.Point(12, 181);
            this.inAccountGroupBox.Name = "inAccountGroupBox";
            this.inAccountGroupBox.Size = new System.Drawing.Size(489, 169);
            this.inAccountGroupBox.TabIndex = 1;
            this.inAccountGroupBox.TabStop = false;
            this.inAccountGroupBox.Text = "入金口座";
            // 
            // inYokinKindAccountNOLabel
            // 
            this.inYokinKindAccountNOLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inYokinKindAccountNOLabel.Location = new System.Drawing.Point(337, 138);
            this.inYokinKindAccountNOLabel.Name = "inYokinKindAccountNOLabel";
            this.inYokinKindAccountNOLabel.Size = new System.Drawing.Size(84, 15);
            this.inYokinKindAccountNOLabel.TabIndex = 30;
            // 
            // inYokinKindAccountNONameLabel
            // 
            this.inYokinKindAccountNONameLabel.AutoSize = true;
            this.inYokinKindAccountNONameLabel.Location = new System.Drawing.Point(213, 138);
            this.inYokinKindAccountNONameLabel.Name = "inYokinKindAccountNONameLabel";
            this.inYokinKindAccountNONameLabel.Size = new System.Drawing.Size(118, 13);
            this.inYokinKindAccountNONameLabel.TabIndex = 29;
            this.inYokinKindAccountNONameLabel.Text = "預金種別口座番号：";
            // 
            // inYokinKindLabel
            // 
            this.inYokinKindLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inYokinKindLabel.Location = new System.Drawing.Point(83, 138);
            this.inYokinKindLabel.Name = "inYokinKindLabel";
            this.inYokinKindLabel.Size = new System.Drawing.Size(109, 15);
            this.inYokinKindLabel.TabIndex = 28;
            // 
            // inYokinKindNameLabel
            // 
            this.inYokinKindNameLabel.AutoSize = true;
            this.inYokinKindNameLabel.Location = new System.Drawing.Point(7, 138);
            this.inYokinKindNameLabel.Name = "inYokinKindNameLabel";
            this.inYokinKindNameLabel.Size = new System.Drawing.Size(66, 13);
            this.inYokinKindNameLabel.TabIndex = 27;
            this.inYokinKindNameLabel.Text = "預金種別：";
            // 
            // inAccountButton
            // 
            this.inAccountButton.Location = new System.Drawing.Point(365, 10);
            this.inAccountButton.Name = "inAccountButton";
            this.inAccountButton.Size = new System.Drawing.Size(111, 38);
            this.inAccountButton.TabIndex = 0;
            this.inAccountButton.Text = "入金口座一覧";
            this.inAccountButton.UseVisualStyleBackColor = true;
            this.inAccountButton.Click += new System.EventHandler(this.inAccountButton_Click);
            // 
            // inBranchNameLabel
            // 
            this.inBranchNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inBranchNameLabel.Location = new System.Drawing.Point(69, 112);
            this.inBranchNameLabel.Name = "inBranchNameLabel";
            this.inBranchNameLabel.Size = new System.Drawing.Size(150, 15);
            this.inBranchNameLabel.TabIndex = 22;
            // 
            // inBranchNameNameLabel
            // 
            this.inBranchNameNameLabel.AutoSize = true;
            this.inBranchNameNameLabel.Location = new System.Drawing.Point(7, 112);
            this.inBranchNameNameLabel.Name = "inBranchNameNameLabel";
            this.inBranchNameNameLabel.Size = new System.Drawing.Size(53, 13);
            this.inBranchNameNameLabel.TabIndex = 21;
            this.inBranchNameNameLabel.Text = "支店名：";
            // 
            // inBankNameLabel
            // 
            this.inBankNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inBankNameLabel.Location = new System.Drawing.Point(97, 86);
            this.inBankNameLabel.Name = "inBankNameLabel";
            this.inBankNameLabel.Size = new System.Drawing.Size(150, 15);
            this.inBankNameLabel.TabIndex = 20;
            // 
            // inBankNameNameLabel
            // 
            this.inBankNameNameLabel.AutoSize = true;
            this.inBankNameNameLabel.Location = new System.Drawing.Point(7, 86);
            this.inBankNameNameLabel.Name = "inBankNameNameLabel";
            this.inBankNameNameLabel.Size = new System.Drawing.Size(79, 13);
            this.inBankNameNameLabel.TabIndex = 19;
            this.inBankNameNameLabel.Text = "金融機関名：";
            // 
            // inAccountNameLabel
            // 
            this.inAccountNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inAccountNameLabel.Location = new System.Drawing.Point(69, 57);
            this.inAccountNameLabel.Name = "inAccountNameLabel";
            this.inAccountNameLabel.Size = new System.Drawing.Size(407, 15);
            this.inAccountNameLabel.TabIndex = 18;
            // 
            // inAccountNameNameLabel
            // 
            this.inAccountNameNameLabel.AutoSize = true;
            this.inAccountNameNameLabel.Location = new System.Drawing.Point(7, 59);
            this.inAccountNameNameLabel.Name = "inAccountNameNameLabel";
            this.inAccountNameNameLabel.Size = new System.Drawing.Size(53, 13);
            this.inAccountNameNameLabel.TabIndex = 17;
            this.inAccountNameNameLabel.Text = "口座名：";
            // 
            // inAccountCDLabel
            // 
            this.inAccountCDLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inAccountCDLabel.Location = new System.Drawing.Point(86, 33);
            this.inAccountCDLabel.Name = "inAccountCDLabel";
            this.inAccountCDLabel.Size = new System.Drawing.Size(57, 15);
            this.inAccountCDLabel.TabIndex = 16;
            // 
            // inAccountCDNameLabel
            // 
            this.inAccountCDNameLabel.AutoSize = true;
            this.inAccountCDNameLabel.Location = new System.Drawing.Point(7, 33);
            this.inAccountCDNameLabel.Name = "inAccountCDNameLabel";
            this.inAccountCDNameLabel.Size = new System.Drawing.Size(71, 13);
            this.inAccountCDNameLabel.TabIndex = 15;
            this.inAccountCDNameLabel.Text = "口座コード：";
            // 
            // TransferAccountAddForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 494);
            this.Controls.Add(this.inAccountGroupBox);
            this.Controls.Add(this.outAccountGroupBox);
            this.Controls.Add(this.transferMessageTextBox);
            this.Controls.Add(this.transferMessageLabel);
            this.Controls.Add(this.inAccountNameTextBox);
            this.Controls.Add(this.groupInAccountNameNameLabel);
            this.Controls.Add(this.feeShareComboBox);
            this.Controls.Add(this.feeShareLabel);
            this.Controls.Add(this.desMoneyUnitLabel);
            this.Controls.Add(this.desMoneyTextBox);
            this.Controls.Add(this.desMoneyLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.newContinuationButton);
            this.Name = "TransferAccountAddForm";
            this.Text = "都度口座登録";
            this.outAccountGroupBox.ResumeLayout(false);
            this.outAccountGroupBox.PerformLayout();
            this.inAccountGroupBox.ResumeLayout(false);
            this.inAccountGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PBS_UIControl.PBSButton newContinuationButton;
        private PBS_UIControl.PBSButton saveButton;
        private PBS_UIControl.PBSButton closeButton;
        private PBS_UIControl.PBSLabel desMoneyLabel;
        private PBS_UIControl.PBSTextBox desMoneyTextBox;
        private PBS_UIControl.PBSLabel desMoneyUnitLabel;
        private PBS_UIControl.PBSLabel feeShareLabel;
        private PBS_UIControl.PBSComboBox feeShareComboBox;
        private PBS_UIControl.PBSTextBox inAccountNameTextBox;
        private PBS_UIControl.PBSLabel groupInAccountNameNameLabel;
        private PBS_UIControl.PBSTextBox transferMessageTextBox;
        private PBS_UIControl.PBSLabel transferMessageLabel;
        private PBS_UIControl.PBSGroupBox outAccountGroupBox;
        private PBS_UIControl.PBSButton outAccountButton;
        private PBS_UIControl.PBSLabel outYokinKindAccountNOLabel;
        private PBS_UIControl.PBSLabel outYokinKindAccountNONameLabel;
        private PBS_UIControl.PBSLabel outYokinKindLabel;
        private PBS_UIControl.PBSLabel outYokinKindNameLabel;
        private PBS_UIControl.PBSLabel outBranchNameLabel;
        private PBS_UIControl.PBSLabel outBranchNameNameLabel;
        private PBS_UIControl.PBSLabel outBankNameLabel;
        private PBS_UIControl.PBSLabel outBankNameNameLabel;
        private PBS_UIControl.PBSLabel outAccountNameLabel;
        private PBS_UIControl.PBSLabel outAccountNameNameLabel;
        private PBS_UIControl.PBSLabel outAccountCDLabel;
        private PBS_UIControl.PBSLabel outAccountCDNameLabel;
        private PBS_UIControl.PBSGroupBox inAccountGroupBox;
        private PBS_UIControl.PBSButton inAccountButton;
        private PBS_UIControl.PBSLabel inBranchNameLabel;
        private PBS_UIControl.PBSLabel inBranchNameNameLabel;
        private PBS_UIControl.PBSLabel inBankNameLabel;
        private PBS_UIControl.PBSLabel inBankNameNameLabel;
        private PBS_UIControl.PBSLabel inAccountNameLabel;
        private PBS_UIControl.PBSLabel inAccountNameNameLabel;
        private PBS_UIControl.PBSLabel inAccountCDLabel;
        private PBS_UIControl.PBSLabel inAccountCDNameLabel;
        private PBS_UIControl.PBSLabel inYokinKindAccountNOLabel;
        private PBS_UIControl.PBSLabel inYokinKindAccountNONameLabel;
        private PBS_UIControl.PBSLabel inYokinKindLabel;
        private PBS_UIControl.PBSLabel inYokinKindNameLabel;
    }
}
