namespace PBS_EachCOM
{
    partial class ServiceSettingTradeInquiry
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

        #region コンポーネント デザイナから生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CalendarButton = new PBS_UIControl.PBSButton();
            this.pbsLabel7 = new PBS_UIControl.PBSLabel();
            this.pbsLabel6 = new PBS_UIControl.PBSLabel();
            this.desDayTextBox = new PBS_UIControl.PBSTextBox();
            this.desMonthTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.tradeNOFromTextBox = new PBS_UIControl.PBSTextBox();
            this.tradeNOToTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.desPanel = new PBS_UIControl.PBSPanel();
            this.tradeNOPanel = new PBS_UIControl.PBSPanel();
            this.serviceNameGroupBox.SuspendLayout();
            this.desPanel.SuspendLayout();
            this.tradeNOPanel.SuspendLayout();
            this.SuspendLayout();
			// 
			// serviceNameGroupBox
			// 
            this.serviceNameGroupBox.Controls.Add(this.tradeNOPanel);
			this.serviceNameGroupBox.Controls.Add(this.desPanel);
            // 
            // CalendarButton
            // 
            this.CalendarButton.Location = new System.Drawing.Point(183, 6);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(76, 35);
            this.CalendarButton.TabIndex = 2;
            this.CalendarButton.Text = "カレンダー";
            this.CalendarButton.UseVisualStyleBackColor = true;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(139, 22);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel7.TabIndex = 46;
            this.pbsLabel7.Text = "日";
            // 
            // pbsLabel6
            // 
            this.pbsLabel6.AutoSize = true;
            this.pbsLabel6.Location = new System.Drawing.Point(77, 22);
            this.pbsLabel6.Name = "pbsLabel6";
            this.pbsLabel6.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel6.TabIndex = 45;
            this.pbsLabel6.Text = "月";
            // 
            // desDayTextBox
            // 
            this.desDayTextBox.AcceptsReturn = true;
            this.desDayTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Both;
            this.desDayTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desDayTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.desDayTextBox.Location = new System.Drawing.Point(103, 19);
            this.desDayTextBox.MaxLength = 2;
            this.desDayTextBox.Name = "desDayTextBox";
            this.desDayTextBox.Size = new System.Drawing.Size(21, 20);
            this.desDayTextBox.TabIndex = 1;
            // 
            // desMonthTextBox
            // 
            this.desMonthTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.Both;
            this.desMonthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.desMonthTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.desMonthTextBox.Location = new System.Drawing.Point(50, 19);
            this.desMonthTextBox.MaxLength = 2;
            this.desMonthTextBox.Name = "desMonthTextBox";
            this.desMonthTextBox.Size = new System.Drawing.Size(21, 20);
            this.desMonthTextBox.TabIndex = 0;
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(4, 22);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(40, 13);
            this.pbsLabel4.TabIndex = 42;
            this.pbsLabel4.Text = "日付：";
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(4, 10);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel1.TabIndex = 48;
            this.pbsLabel1.Text = "取引番号：";
            // 
            // tradeNOFromTextBox
            // 
            this.tradeNOFromTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tradeNOFromTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.tradeNOFromTextBox.Location = new System.Drawing.Point(75, 7);
            this.tradeNOFromTextBox.MaxLength = 4;
            this.tradeNOFromTextBox.Name = "tradeNOFromTextBox";
            this.tradeNOFromTextBox.Size = new System.Drawing.Size(35, 20);
            this.tradeNOFromTextBox.TabIndex = 3;
            // 
            // tradeNOToTextBox
            // 
            this.tradeNOToTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tradeNOToTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.tradeNOToTextBox.Location = new System.Drawing.Point(142, 7);
            this.tradeNOToTextBox.MaxLength = 4;
            this.tradeNOToTextBox.Name = "tradeNOToTextBox";
            this.tradeNOToTextBox.Size = new System.Drawing.Size(35, 20);
            this.tradeNOToTextBox.TabIndex = 4;
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(116, 10);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel2.TabIndex = 51;
            this.pbsLabel2.Text = "～";
            // 
            // desPanel
            // 
            this.desPanel.Controls.Add(this.CalendarButton);
            this.desPanel.Controls.Add(this.pbsLabel7);
            this.desPanel.Controls.Add(this.desDayTextBox);
            this.desPanel.Controls.Add(this.pbsLabel6);
            this.desPanel.Controls.Add(this.desMonthTextBox);
            this.desPanel.Controls.Add(this.pbsLabel4);
            this.desPanel.Location = new System.Drawing.Point(18, 21);
            this.desPanel.Name = "desPanel";
            this.desPanel.Size = new System.Drawing.Size(272, 44);
            this.desPanel.TabIndex = 52;
            this.desPanel.Visible = false;
            // 
            // tradeNOPanel
            // 
            this.tradeNOPanel.Controls.Add(this.tradeNOToTextBox);
            this.tradeNOPanel.Controls.Add(this.tradeNOFromTextBox);
            this.tradeNOPanel.Controls.Add(this.pbsLabel2);
            this.tradeNOPanel.Controls.Add(this.pbsLabel1);
            this.tradeNOPanel.Location = new System.Drawing.Point(18, 69);
            this.tradeNOPanel.Name = "tradeNOPanel";
            this.tradeNOPanel.Size = new System.Drawing.Size(272, 34);
            this.tradeNOPanel.TabIndex = 53;
            // 
            // ServiceSettingTradeInquiry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingTradeInquiry";
            this.serviceNameGroupBox.ResumeLayout(false);
            this.desPanel.ResumeLayout(false);
            this.desPanel.PerformLayout();
            this.tradeNOPanel.ResumeLayout(false);
            this.tradeNOPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PBS_UIControl.PBSButton CalendarButton;
        private PBS_UIControl.PBSLabel pbsLabel7;
        private PBS_UIControl.PBSLabel pbsLabel6;
        private PBS_UIControl.PBSTextBox desDayTextBox;
        private PBS_UIControl.PBSTextBox desMonthTextBox;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSLabel pbsLabel1;
        private PBS_UIControl.PBSLabel pbsLabel2;
        private PBS_UIControl.PBSTextBox tradeNOToTextBox;
        private PBS_UIControl.PBSTextBox tradeNOFromTextBox;
        private PBS_UIControl.PBSPanel tradeNOPanel;
        private PBS_UIControl.PBSPanel desPanel;
    }
}
