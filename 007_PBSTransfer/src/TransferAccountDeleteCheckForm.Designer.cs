namespace PBS_Transfer
{
	partial class TransferAccountDeleteCheckForm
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
			this.firstMessageLabel = new PBS_UIControl.PBSLabel();
			this.saveButton = new PBS_UIControl.PBSButton();
			this.deleteSaveButton = new PBS_UIControl.PBSButton();
			this.cancelButton = new PBS_UIControl.PBSButton();
			this.SuspendLayout();
			// 
			// firstMessageLabel
			// 
			this.firstMessageLabel.AutoSize = true;
			this.firstMessageLabel.Location = new System.Drawing.Point(46, 20);
			this.firstMessageLabel.Name = "firstMessageLabel";
			this.firstMessageLabel.Size = new System.Drawing.Size(274, 26);
			this.firstMessageLabel.TabIndex = 3;
			this.firstMessageLabel.Text = "同一金融機関内でのお取引の場合、入金口座名\r\nが不要な金融機関があります。";
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(12, 78);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(111, 35);
			this.saveButton.TabIndex = 0;
			this.saveButton.Text = "このまま保存する";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// deleteSaveButton
			// 
			this.deleteSaveButton.Location = new System.Drawing.Point(129, 78);
			this.deleteSaveButton.Name = "deleteSaveButton";
			this.deleteSaveButton.Size = new System.Drawing.Size(176, 35);
			this.deleteSaveButton.TabIndex = 1;
			this.deleteSaveButton.Text = "入金口座名を削除し保存する";
			this.deleteSaveButton.UseVisualStyleBackColor = true;
			this.deleteSaveButton.Click += new System.EventHandler(this.deleteSaveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(311, 78);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(76, 35);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// TransferAccountDeleteCheckForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(398, 126);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.deleteSaveButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.firstMessageLabel);
			this.Name = "TransferAccountDeleteCheckForm";
			this.Text = "サンプル銀行パソコンバンクサービス（ＡＮＳＥＲ）";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private PBS_UIControl.PBSLabel firstMessageLabel;
		private PBS_UIControl.PBSButton saveButton;
		private PBS_UIControl.PBSButton deleteSaveButton;
		private PBS_UIControl.PBSButton cancelButton;
	}
}
