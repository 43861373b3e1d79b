namespace PBS_EachCOM
{
    partial class ServiceSettingTransferInquiry
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region このメソッドはデザイナで使用されています - コード エディタで変更しないでください。
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private new void InitializeComponent()
        {
            this.pbsLabel2 = new PBS_UIControl.PBSLabel();
            this.acceptNOLeftTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel3 = new PBS_UIControl.PBSLabel();
            this.acceptNORightFromTextBox = new PBS_UIControl.PBSTextBox();
            this.pbsLabel4 = new PBS_UIControl.PBSLabel();
            this.acceptNORightToTextBox = new PBS_UIControl.PBSTextBox();
            this.serviceNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceNameGroupBox
            // 
            this.serviceNameGroupBox.Controls.Add(this.acceptNORightToTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel4);
            this.serviceNameGroupBox.Controls.Add(this.acceptNORightFromTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel3);
            this.serviceNameGroupBox.Controls.Add(this.acceptNOLeftTextBox);
            this.serviceNameGroupBox.Controls.Add(this.pbsLabel2);
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Location = new System.Drawing.Point(23, 57);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel2.TabIndex = 50;
            this.pbsLabel2.Text = "受付番号：";
            // 
            // acceptNOLeftTextBox
            // 
            this.acceptNOLeftTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.acceptNOLeftTextBox.InputLimitMode = PBS_UIControl.InputLimit.NUMBER;
            this.acceptNOLeftTextBox.Location = new System.Drawing.Point(95, 54);
            this.acceptNOLeftTextBox.MaxLength = 4;
            this.acceptNOLeftTextBox.Name = "acceptNOLeftTextBox";
            this.acceptNOLeftTextBox.Size = new System.Drawing.Size(35, 20);
            this.acceptNOLeftTextBox.TabIndex = 0;
            // 
            // pbsLabel3
            // 
            this.pbsLabel3.AutoSize = true;
            this.pbsLabel3.Location = new System.Drawing.Point(136, 57);
            this.pbsLabel3.Name = "pbsLabel3";
            this.pbsLabel3.Size = new System.Drawing.Size(14, 13);
            this.pbsLabel3.TabIndex = 52;
            this.pbsLabel3.Text = "‐";
            // 
            // acceptNORightFromTextBox
            // 
            this.acceptNORightFromTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.INT;
            this.acceptNORightFromTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.acceptNORightFromTextBox.InputLimitMode = PBS_UIControl.InputLimit.NUMBER;
            this.acceptNORightFromTextBox.Location = new System.Drawing.Point(159, 54);
            this.acceptNORightFromTextBox.MaxLength = 3;
            this.acceptNORightFromTextBox.Name = "acceptNORightFromTextBox";
            this.acceptNORightFromTextBox.Size = new System.Drawing.Size(28, 20);
            this.acceptNORightFromTextBox.TabIndex = 1;
            // 
            // pbsLabel4
            // 
            this.pbsLabel4.AutoSize = true;
            this.pbsLabel4.Location = new System.Drawing.Point(193, 57);
            this.pbsLabel4.Name = "pbsLabel4";
            this.pbsLabel4.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel4.TabIndex = 54;
            this.pbsLabel4.Text = "～";
            // 
            // acceptNORightToTextBox
            // 
            this.acceptNORightToTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.INT;
            this.acceptNORightToTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.acceptNORightToTextBox.InputLimitMode = PBS_UIControl.InputLimit.NUMBER;
            this.acceptNORightToTextBox.Location = new System.Drawing.Point(219, 54);
            this.acceptNORightToTextBox.MaxLength = 3;
            this.acceptNORightToTextBox.Name = "acceptNORightToTextBox";
            this.acceptNORightToTextBox.Size = new System.Drawing.Size(28, 20);
            this.acceptNORightToTextBox.TabIndex = 2;
            // 
            // ServiceSettingTransferInquiry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceSettingTransferInquiry";
            this.serviceNameGroupBox.ResumeLayout(false);
            this.serviceNameGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private PBS_UIControl.PBSLabel pbsLabel2;
        private PBS_UIControl.PBSTextBox acceptNORightToTextBox;
        private PBS_UIControl.PBSLabel pbsLabel4;
        private PBS_UIControl.PBSTextBox acceptNORightFromTextBox;
        private PBS_UIControl.PBSLabel pbsLabel3;
        private PBS_UIControl.PBSTextBox acceptNOLeftTextBox;
    }
}
