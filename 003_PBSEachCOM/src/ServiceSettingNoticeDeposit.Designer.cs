namespace PBS_EachCOM
{
    partial class ServiceSettingNoticeDeposit
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.pbsLabel8 = new PBS_UIControl.PBSLabel();
            this.transferMessageTextBox = new PBS_UIControl.PBSTextBox();
            this.moneyTextBox = new PBS_UIControl.PBSTextBox();
            this.unitTextBox = new PBS_UIControl.PBSTextBox();
            this.passwordTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel11 = new PBS_UIControl.PBSLabel();
            this.pbsLabel13 = new PBS_UIControl.PBSLabel();
            this.pbsLabel14 = new PBS_UIControl.PBSLabel();
            this.pbsLabel15 = new PBS_UIControl.PBSLabel();
            this.receiverNOTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.desPanel = new PBS_UIControl.PBSPanel();
            this.CalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.desMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.desDayTextBox = new PBS_UIControl.PBSTextBox();
            this.messagePanel = new PBS_UIControl.PBSPanel();
            this.serviceNameGroupBox.SuspendLayout();
            this.desPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.messagePanel);
            this.serviceNameGroupBox.Controls.Add(this.desPanel);
            this.serviceNameGroupBox.Controls.Add(this.receiverNOTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel2);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel8);
            this.serviceNameGroupBox.Controls.Add(this.moneyTextBox);
            this.serviceNameGroupBox.Controls.Add(this.unitTextBox);
            this.serviceNameGroupBox.Controls.Add(this.passwordTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel13);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel14);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel15);
            // 
            // pbsLabel8
            // 
            this.pbsLabel8.AutoSize = true;
            this.pbsLabel8.Location = new System.Drawing.Point(157, 87);
            this.pbsLabel8.Name = "pbsLabel8";
            this.pbsLabel8.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel8.TabIndex = 42;
            this.pbsLabel8.Text = "口";
            // 
            // transferMessageTextBox
            // 
            this.transferMessageTextBox.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.transferMessageTextBox.InputLimitMode = PBS_UIControl.InputLimit.JCode;
            this.transferMessageTextBox.Location = new System.Drawing.Point(110, 4);
            this.transferMessageTextBox.MaxLength = 20;
            this.transferMessageTextBox.Name = "transferMessageTextBox";
            this.transferMessageTextBox.Size = new System.Drawing.Size(207, 20);
            this.transferMessageTextBox.TabIndex = 7;
            // 
            // moneyTextBox
            // 
            this.moneyTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Comma;
            this.moneyTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.moneyTextBox.InputLimitMode = PBS_UIControl.InputLimit.Num;
            this.moneyTextBox.Location = new System.Drawing.Point(90, 110);
            this.moneyTextBox.MaxLength = 11;
            this.moneyTextBox.Name = "moneyTextBox";
            this.moneyTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.moneyTextBox.Size = new System.Drawing.Size(98, 20);
            this.moneyTextBox.TabIndex = 3;
            this.moneyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitTextBox
            // 
            this.unitTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.HalfNum;
            this.unitTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.unitTextBox.InputLimitMode = PBS_UIControl.InputLimit.Num;
            this.unitTextBox.Location = new System.Drawing.Point(129, 84);
            this.unitTextBox.MaxLength = 2;
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.Size = new System.Drawing.Size(21, 20);
            this.unitTextBox.TabIndex = 2;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.passwordTextBox.InputLimitMode = PBS_UIControl.InputLimit.HalfAlphabetNumSymbol;
            this.passwordTextBox.Location = new System.Drawing.Point(141, 26);
            this.passwordTextBox.MaxLength = 9;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(70, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // pbsLabel11
            // 
            this.pbsLabel11.AutoSize = true;
            this.pbsLabel11.Location = new System.Drawing.Point(10, 7);
            this.pbsLabel11.Name = "pbsLabel11";
            this.pbsLabel11.Size = new System.Drawing.Size(95, 13);
            this.pbsLabel11.TabIndex = 32;
            this.pbsLabel11.Text = "振込メッセージ：";
            // 
            // pbsLabel13
            // 
            this.pbsLabel13.AutoSize = true;
            this.pbsLabel13.Location = new System.Drawing.Point(18, 114);
            this.pbsLabel13.Name = "pbsLabel13";
            this.pbsLabel13.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel13.TabIndex = 30;
            this.pbsLabel13.Text = "合計金額：";
            // 
            // pbsLabel14
            // 
            this.pbsLabel14.AutoSize = true;
            this.pbsLabel14.Location = new System.Drawing.Point(18, 87);
            this.pbsLabel14.Name = "pbsLabel14";
            this.pbsLabel14.Size = new System.Drawing.Size(105, 13);
            this.pbsLabel14.TabIndex = 29;
            this.pbsLabel14.Text = "通知預金の口数：";
            // 
            // pbsLabel15
            // 
            this.pbsLabel15.AutoSize = true;
            this.pbsLabel15.Location = new System.Drawing.Point(17, 29);
            this.pbsLabel15.Name = "pbsLabel15";
            this.pbsLabel15.Size = new System.Drawing.Size(118, 13);
            this.pbsLabel15.TabIndex = 28;
            this.pbsLabel15.Text = "振込振替暗証番号：";
            // 
            // receiverNOTextBox
            // 
            this.receiverNOTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.receiverNOTextBox.InputLimitMode = PBS_UIControl.InputLimit.Num;
            this.receiverNOTextBox.Location = new System.Drawing.Point(112, 54);
            this.receiverNOTextBox.MaxLength = 12;
            this.receiverNOTextBox.Name = "receiverNOTextBox";
            this.receiverNOTextBox.Size = new System.Drawing.Size(91, 20);
            this.receiverNOTextBox.TabIndex = 1;
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(17, 57);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(79, 13);
            this.pbsLabel2.TabIndex = 43;
            this.pbsLabel2.Text = "受取人番号：";
            // 
            // desPanel
            // 
            this.desPanel.Controls.Add(this.CalendarButton);
            this.desPanel.Controls.Add(this.pbsLabel4);
            this.desPanel.Controls.Add(this.pbsLabel7);
            this.desPanel.Controls.Add(this.desMonthTextBox);
            this.desPanel.Controls.Add(this.pbsLabel6);
            this.desPanel.Controls.Add(this.desDayTextBox);
            this.desPanel.Location = new System.Drawing.Point(8, 131);
            this.desPanel.Name = "desPanel";
            this.desPanel.Size = new System.Drawing.Size(320, 40);
            this.desPanel.TabIndex = 45;
            // 
            // CalendarButton
            // 
            this.CalendarButton.Location = new System.Drawing.Point(227, 3);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(76, 35);
            this.CalendarButton.TabIndex = 6;
            this.CalendarButton.Text = "カレンダー";
            this.CalendarButton.UseVisualStyleBackColor = true;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(10, 13);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(105, 13);
            this.pbsLabel4.TabIndex = 31;
            this.pbsLabel4.Text = "振込振替指定日：";
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(201, 13);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel7.TabIndex = 40;
            this.pbsLabel7.Text = "日";
            // 
            // desMonthTextBox
            // 
            this.desMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.HalfNum;
            this.desMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.Num;
            this.desMonthTextBox.Location = new System.Drawing.Point(120, 10);
            this.desMonthTextBox.MaxLength = 2;
            this.desMonthTextBox.Name = "desMonthTextBox";
            this.desMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desMonthTextBox.TabIndex = 4;
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(149, 13);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel6.TabIndex = 39;
            this.pbsLabel6.Text = "月";
            // 
            // desDayTextBox
            // 
            this.desDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.HalfNum;
            this.desDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.Num;
            this.desDayTextBox.Location = new System.Drawing.Point(174, 10);
            this.desDayTextBox.MaxLength = 2;
            this.desDayTextBox.Name = "desDayTextBox";
            this.desDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desDayTextBox.TabIndex = 5;
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.transferMessageTextBox);
            this.messagePanel.Controls.Add(this.pbsLabel11);
            this.messagePanel.Location = new System.Drawing.Point(8, 171);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(320, 27);
            this.messagePanel.TabIndex = 46;
            // 
            // ServiceSettingNoticeDeposit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingNoticeDeposit";
            this.serviceNameGroupBox.ResumeLayout(false);
            this.serviceNameGroupBox.PerformLayout();
            this.desPanel.ResumeLayout(false);
            this.desPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region フィールド

        /// <summary>パスワード項目の桁数</summary>
        private const int LEN_PASSWORD = 4;

        /// <summary>受取人番号項目の桁数</summary>
        private const int LEN_RECEIVER_NO = 0;

        /// <summary>振込回数項目の桁数</summary>
        private const int LEN_UNIT = 0;

        /// <summary>金額項目の桁数</summary>
        private const int LEN_MONEY = 0;

        /// <summary>先方月項目の桁数</summary>
        private const int LEN_DES_MONTH = 0;

        /// <summary>先方日項目の桁数</summary>
        private const int LEN_DES_DAY = 0;

        #endregion

        #region コントロール宣言
        private PBS_UIControl.PBSLabel pbsLabel8;
        private PBS_UIControl.PBSTextBox transferMessageTextBox;
        private PBS_UIControl.PBSTextBox moneyTextBox;
        private PBS_UIControl.PBSTextBox unitTextBox;
        private PBS_UIControl.PBSTextBox passwordTextBox;
        private PBS_UIControl.PBSLabel pbsLabel11;
        private PBS_UIControl.PBSLabel pbsLabel13;
        private PBS_UIControl.PBSLabel pbsLabel14;
        private PBS_UIControl.PBSLabel pbsLabel15;
        private PBS_UIControl.PBSTextBox receiverNOTextBox;
        private PBS_UIControl.PBSLabel pbsLabel2;
        private PBS_UIControl.PBSPanel desPanel;
        private PBS_UIControl.PBSButton CalendarButton;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSLabel pbsLabel7;
        private PBS_UIControl.PBSTextBox desMonthTextBox;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSTextBox desDayTextBox;
        private PBS_UIControl.PBSPanel messagePanel;
        #endregion
    }
}
