namespace PBS_NoticeDeposit
{
    internal partial class TradeResultNoticeDepositGroupForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TradeResultNoticeDepositGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Name = "TradeResultNoticeDepositGroupForm";
            this.Text = "取引結果の確認(通知入金)";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
