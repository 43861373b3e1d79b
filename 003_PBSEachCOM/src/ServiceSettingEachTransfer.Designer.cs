namespace PBS_EachCOM
{
    partial class ServiceSettingEachTransfer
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.transferMessageTextBox = new PBS_UIControl.PBSTextBox();
            this.desDayTextBox = new PBS_UIControl.PBSTextBox();
            this.desMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.moneyTextBox = new PBS_UIControl.PBSTextBox();
            this.passwordTextBox = new PBS_UIControl.PBSTextBox();
            this.transferMessageLabel = new PBS_UIControl.PBSLabel();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.pbsLabel3 = new PBS_UIControl.PBSLabel();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.pbsLabel8 = new PBS_UIControl.PBSLabel();
            this.pbsLabel9 = new PBS_UIControl.PBSLabel();
            this.pbsLabel10 = new PBS_UIControl.PBSLabel();
            this.pbsLabel11 = new PBS_UIControl.PBSLabel();
            this.pbsLabel12 = new PBS_UIControl.PBSLabel();
            this.bankCDTextBox = new PBS_UIControl.PBSTextBox();
            this.branchNOTextBox = new PBS_UIControl.PBSTextBox();
            this.accountKindTextBox = new PBS_UIControl.PBSTextBox();
            this.accountNOTextBox = new PBS_UIControl.PBSTextBox();
            this.bankInformationButton = new PBS_UIControl.PBSButton();
            this.depositNameTextBox = new PBS_UIControl.PBSTextBox();
            this.serviceNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.transferMessageTextBox);
            this.serviceNameGroupBox.Controls.Add(this.transferMessageLabel);
            this.serviceNameGroupBox.Controls.Add(this.depositNameTextBox);
            this.serviceNameGroupBox.Controls.Add(this.bankInformationButton);
            this.serviceNameGroupBox.Controls.Add(this.accountNOTextBox);
            this.serviceNameGroupBox.Controls.Add(this.accountKindTextBox);
            this.serviceNameGroupBox.Controls.Add(this.branchNOTextBox);
            this.serviceNameGroupBox.Controls.Add(this.bankCDTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel12);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel11);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel10);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel9);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel8);
            this.serviceNameGroupBox.Controls.Add(this.CalendarButton);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel7);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel6);
            this.serviceNameGroupBox.Controls.Add(this.desDayTextBox);
            this.serviceNameGroupBox.Controls.Add(this.desMonthTextBox);
            this.serviceNameGroupBox.Controls.Add(this.moneyTextBox);
            this.serviceNameGroupBox.Controls.Add(this.passwordTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel4);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel3);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel1);
            // 
            // CalendarButton
            // 
            this.CalendarButton.Location = new System.Drawing.Point(234, 183);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(76, 35);
            this.CalendarButton.TabIndex = 9;
            this.CalendarButton.Text = "カレンダー";
            this.CalendarButton.UseVisualStyleBackColor = true;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(208, 201);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel7.TabIndex = 54;
            this.pbsLabel7.Text = "日";
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(154, 200);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel6.TabIndex = 53;
            this.pbsLabel6.Text = "月";
            // 
            // transferMessageTextBox
            // 
            this.transferMessageTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.transferMessageTextBox.InputLimitMode = PBS_UIControl.InputLimit.HalfKana;
            this.transferMessageTextBox.Location = new System.Drawing.Point(124, 230);
            this.transferMessageTextBox.MaxLength = 20;
            this.transferMessageTextBox.Name = "transferMessageTextBox";
            this.transferMessageTextBox.Size = new System.Drawing.Size(207, 20);
            this.transferMessageTextBox.TabIndex = 10;
            // 
            // desDayTextBox
            // 
            this.desDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.desDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numeric;
            this.desDayTextBox.Location = new System.Drawing.Point(181, 198);
            this.desDayTextBox.MaxLength = 2;
            this.desDayTextBox.Name = "desDayTextBox";
            this.desDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desDayTextBox.TabIndex = 8;
            // 
            // desMonthTextBox
            // 
            this.desMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.desMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numeric;
            this.desMonthTextBox.Location = new System.Drawing.Point(127, 198);
            this.desMonthTextBox.MaxLength = 2;
            this.desMonthTextBox.Name = "desMonthTextBox";
            this.desMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desMonthTextBox.TabIndex = 7;
            // 
            // moneyTextBox
            // 
            this.moneyTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Comma;
            this.moneyTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.moneyTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numeric;
            this.moneyTextBox.Location = new System.Drawing.Point(77, 168);
            this.moneyTextBox.MaxLength = 11;
            this.moneyTextBox.Name = "moneyTextBox";
            this.moneyTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.moneyTextBox.Size = new System.Drawing.Size(98, 20);
            this.moneyTextBox.TabIndex = 6;
            this.moneyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.InputLimitMode = PBS_UIControl.InputLimit.AlphaNumeric;
            this.passwordTextBox.Location = new System.Drawing.Point(140, 24);
            this.passwordTextBox.MaxLength = 9;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(70, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // transferMessageLabel
            // 
            this.transferMessageLabel.AutoSize = true;
            this.transferMessageLabel.Location = new System.Drawing.Point(16, 233);
            this.transferMessageLabel.Name = "transferMessageLabel";
            this.transferMessageLabel.Size = new System.Drawing.Size(95, 13);
            this.transferMessageLabel.TabIndex = 46;
            this.transferMessageLabel.Text = "振込メッセージ：";
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(16, 201);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(105, 13);
            this.pbsLabel4.TabIndex = 45;
            this.pbsLabel4.Text = "振込振替指定日：";
            // 
            // pbsLabel3
            // 
            this.pbsLabel3.AutoSize = true;
            this.pbsLabel3.Location = new System.Drawing.Point(18, 171);
            this.pbsLabel3.Name = "pbsLabel3";
            this.pbsLabel3.Size = new System.Drawing.Size(40, 13);
            this.pbsLabel3.TabIndex = 44;
            this.pbsLabel3.Text = "金額：";
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(16, 27);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(118, 13);
            this.pbsLabel1.TabIndex = 42;
            this.pbsLabel1.Text = "振込振替暗証番号：";
            // 
            // pbsLabel8
            // 
            this.pbsLabel8.AutoSize = true;
            this.pbsLabel8.Location = new System.Drawing.Point(16, 55);
            this.pbsLabel8.Name = "pbsLabel8";
            this.pbsLabel8.Size = new System.Drawing.Size(97, 13);
            this.pbsLabel8.TabIndex = 56;
            this.pbsLabel8.Text = "金融機関コード：";
            // 
            // pbsLabel9
            // 
            this.pbsLabel9.AutoSize = true;
            this.pbsLabel9.Location = new System.Drawing.Point(16, 82);
            this.pbsLabel9.Name = "pbsLabel9";
            this.pbsLabel9.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel9.TabIndex = 57;
            this.pbsLabel9.Text = "支店番号：";
            // 
            // pbsLabel10
            // 
            this.pbsLabel10.AutoSize = true;
            this.pbsLabel10.Location = new System.Drawing.Point(16, 112);
            this.pbsLabel10.Name = "pbsLabel10";
            this.pbsLabel10.Size = new System.Drawing.Size(79, 13);
            this.pbsLabel10.TabIndex = 58;
            this.pbsLabel10.Text = "預金の種類：";
            // 
            // pbsLabel11
            // 
            this.pbsLabel11.AutoSize = true;
            this.pbsLabel11.Location = new System.Drawing.Point(155, 112);
            this.pbsLabel11.Name = "pbsLabel11";
            this.pbsLabel11.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel11.TabIndex = 59;
            this.pbsLabel11.Text = "口座番号：";
            // 
            // pbsLabel12
            // 
            this.pbsLabel12.AutoSize = true;
            this.pbsLabel12.Location = new System.Drawing.Point(16, 141);
            this.pbsLabel12.Name = "pbsLabel12";
            this.pbsLabel12.Size = new System.Drawing.Size(53, 13);
            this.pbsLabel12.TabIndex = 60;
            this.pbsLabel12.Text = "入金先：";
            // 
            // bankCDTextBox
            // 
            this.bankCDTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.bankCDTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.bankCDTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numeric;
            this.bankCDTextBox.Location = new System.Drawing.Point(119, 52);
            this.bankCDTextBox.MaxLength = 4;
            this.bankCDTextBox.Name = "bankCDTextBox";
            this.bankCDTextBox.Size = new System.Drawing.Size(35, 20);
            this.bankCDTextBox.TabIndex = 1;
            // 
            // branchNOTextBox
            // 
            this.branchNOTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.branchNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.branchNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numeric;
            this.branchNOTextBox.Location = new System.Drawing.Point(93, 79);
            this.branchNOTextBox.MaxLength = 3;
            this.branchNOTextBox.Name = "branchNOTextBox";
            this.branchNOTextBox.Size = new System.Drawing.Size(28, 20);
            this.branchNOTextBox.TabIndex = 2;
            // 
            // accountKindTextBox
            // 
            this.accountKindTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.accountKindTextBox.InputLimitMode = PBS_UIControl.InputLimit.AccountKind;
            this.accountKindTextBox.Location = new System.Drawing.Point(104, 109);
            this.accountKindTextBox.MaxLength = 1;
            this.accountKindTextBox.Name = "accountKindTextBox";
            this.accountKindTextBox.Size = new System.Drawing.Size(17, 20);
            this.accountKindTextBox.TabIndex = 3;
            this.accountKindTextBox.Leave += new System.EventHandler(this.accountKindTextBox_Leave);
            // 
            // accountNOTextBox
            // 
            this.accountNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.accountNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.Numeric;
            this.accountNOTextBox.Location = new System.Drawing.Point(227, 109);
            this.accountNOTextBox.MaxLength = 7;
            this.accountNOTextBox.Name = "accountNOTextBox";
            this.accountNOTextBox.Size = new System.Drawing.Size(56, 20);
            this.accountNOTextBox.TabIndex = 4;
            // 
            // bankInformationButton
            // 
            this.bankInformationButton.Location = new System.Drawing.Point(195, 59);
            this.bankInformationButton.Name = "bankInformationButton";
            this.bankInformationButton.Size = new System.Drawing.Size(115, 43);
            this.bankInformationButton.TabIndex = 11;
            this.bankInformationButton.Text = "金融機関         支店番号案内";
            this.bankInformationButton.UseVisualStyleBackColor = true;
            this.bankInformationButton.Click += new System.EventHandler(this.bankInformationButton_Click);
            // 
            // depositNameTextBox
            // 
            this.depositNameTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.depositNameTextBox.InputLimitMode = PBS_UIControl.InputLimit.HalfKanaName;
            this.depositNameTextBox.Location = new System.Drawing.Point(66, 138);
            this.depositNameTextBox.MaxLength = 30;
            this.depositNameTextBox.Name = "depositNameTextBox";
            this.depositNameTextBox.Size = new System.Drawing.Size(265, 20);
            this.depositNameTextBox.TabIndex = 5;
            // 
            // ServiceSettingEachTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingEachTransfer";
            this.serviceNameGroupBox.ResumeLayout(false);
            this.serviceNameGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PBS_UIControl.PBSButton CalendarButton;
        private PBS_UIControl.PBSLabel pbsLabel7;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSTextBox transferMessageTextBox;
        private PBS_UIControl.PBSTextBox desDayTextBox;
        private PBS_UIControl.PBSTextBox desMonthTextBox;
        private PBS_UIControl.PBSTextBox moneyTextBox;
        private PBS_UIControl.PBSTextBox passwordTextBox;
        private PBS_UIControl.PBSLabel transferMessageLabel;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSLabel pbsLabel3;
        private PBS_UIControl.PBSLabel pbsLabel1;
        private PBS_UIControl.PBSLabel pbsLabel8;
        private PBS_UIControl.PBSLabel pbsLabel11;
        private PBS_UIControl.PBSLabel pbsLabel10;
        private PBS_UIControl.PBSLabel pbsLabel9;
        private PBS_UIControl.PBSTextBox accountNOTextBox;
        private PBS_UIControl.PBSTextBox accountKindTextBox;
        private PBS_UIControl.PBSTextBox branchNOTextBox;
        private PBS_UIControl.PBSTextBox bankCDTextBox;
        private PBS_UIControl.PBSLabel pbsLabel12;
        private PBS_UIControl.PBSButton bankInformationButton;
        private PBS_UIControl.PBSTextBox depositNameTextBox;
    }
}
