/*
 * Shows a copy dialog that duplicates one COM deposit-result row a chosen number of times under
 * new branch numbers of the same detail. The constructor logs and stores the source detail, its
 * branch and the current detail count. The copy button checks the requested count against a
 * 200-row limit, runs the inserts in one transaction, and only then passes control to the base
 * form's handler. Both button handlers show a wait cursor and restore it in a finally block, so
 * early returns and exceptions also reset it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using TorreVan;
using PBS_Message;
using PBS_UIControl;
using PBS_UIBase;


namespace PBS_NoticeDeposit {
	/// <summary>
	/// 通知入金口座コピー画面のモジュールです。
	/// </summary>
	internal class NoticeDepositAccountCopyForm : PBSAccountCopyBaseForm {

		/// <summary>
		/// The source row key and the count of details already registered are captured at
		/// construction and read by the copy button handler.
		/// </summary>
		private int detailNO;
		private int detailBranchNO;
		private int detailCount;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 通知入金口座コピー画面のコンストラクタです。
		/// </summary>
		/// <param name="paramDetailNO">元データの明細番号</param>
		/// <param name="paramDetailBranchNO">元データの明細枝番号</param>
		/// <param name="paramDetailCount">登録する明細の件数</param>
		internal NoticeDepositAccountCopyForm(int paramDetailNO, int paramDetailBranchNO, int paramDetailCount) {

			this.InitializeComponent();

			// Takes the name of the type that declares this constructor from the current stack
			// frame.
			this.MyClassName = new StackFrame(true).GetMethod().ReflectedType.Name;


			StringBuilder sb = new StringBuilder();
			sb.AppendLine("■通知入金口座コピー画面情報■");
			sb.Append("明細番号 = ");
			sb.AppendLine(paramDetailNO.ToString());
			sb.Append("明細枝番号 = ");
			sb.AppendLine(paramDetailBranchNO.ToString());
			sb.Append("登録明細数 = ");
			sb.AppendLine(paramDetailCount.ToString());
			NoticeDepositLog.WriteLog(LogLevel.INFORMATION, sb.ToString());

			this.detailNO = paramDetailNO;
			this.detailBranchNO = paramDetailBranchNO;
			this.detailCount = paramDetailCount;

		}	// constructor



		/// <summary>
		/// 口座コピー処理を行います。
		/// </summary>
		/// <param name="paramDetailNO">元データの明細番号</param>
		/// <param name="paramDetailBranchNO">元データの明細枝番号</param>
		/// <param name="paramCount">登録する明細の件数</param>
		private void CopyAccount(int paramDetailNO, int paramDetailBranchNO, int paramCount) {

			using (PBSDatabase pbsDatabase = new PBSDatabase()) {
				pbsDatabase.DBOpen(PBSBusiness.GetConnectionString());

				// The max lookup and all inserts share one transaction, which is committed only
				// after the loop finishes.
				pbsDatabase.BeginTransaction();

				// 指定された明細のMax(Detail_Branch_NO)を取得する
				StringBuilder sb = new StringBuilder();
				PBSSQLStatement statement = new PBSSQLStatement();
				sb.Append("SELECT Max(Detail_Branch_NO) FROM T_COM_Result_Deposit WHERE T_COM_Result_Deposit.Detail_NO = ?");
				statement.Sql = sb.ToString();
				statement.SqlParameterList.Add(
					new PBSSQLParameter(SQLDbType.INT, paramDetailNO));
				// This is the highest branch number already used for this detail; new copies are
				// numbered upward from it so they don't collide with existing rows.
				int detailbranchNo = Convert.ToInt32(pbsDatabase.ExecuteScalar(statement));

				// 作成したレコードの値を取得してコピーしたINSERTを行う
				sb.Remove(0, sb.Length);
				statement.SqlParameterList.Clear();

				// The order follows the placeholders below: the new branch number in the SELECT
				// list, then the source Detail_NO and Detail_Branch_NO in the WHERE clause. The
				// first value starts null and is set on each loop pass.
				statement.SqlParameterList.Add(
					new PBSSQLParameter(SQLDbType.INT, null));
				statement.SqlParameterList.Add(
					new PBSSQLParameter(SQLDbType.INT, paramDetailNO));
				statement.SqlParameterList.Add(
					new PBSSQLParameter(SQLDbType.INT, paramDetailBranchNO));

				// The INSERT ... SELECT copies every column of the source row and replaces only
				// Detail_Branch_NO with the first parameter.
				sb.Append("INSERT INTO T_COM_Result_Deposit (" +
					" Detail_NO," +
					" Detail_Branch_NO," +
					" Out_Account_ID," +
					" In_Account_ID," +
					" Unitcount," +
					" Sum_Money," +
					" Transfer_Message," +
					" Deposit_REQ_Datetime," +
					" Fee_DIV," +
					" Transfer_Fee," +
					" Accept_NO," +
					" Finalized_Status," +
					" Transfer_Status," +
					" Finalized_Accept_DIV," +
					" Transfer_Accept_DIV," +
					" Transfer_Finalized_Date," +
					" COM_Result_CD," +
					" Status_CD," +
					" Error_Message," +
					" COM_Target" +
					" ) SELECT" +
					" Detail_NO," +
					" ?," +
					" Out_Account_ID," +
					" In_Account_ID," +
					" Unitcount," +
					" Sum_Money," +
					" Transfer_Message," +
					" Deposit_REQ_Datetime," +
					" Fee_DIV," +
					" Transfer_Fee," +
					" Accept_NO," +
					" Finalized_Status," +
					" Transfer_Status," +
					" Finalized_Accept_DIV," +
					" Transfer_Accept_DIV," +
					" Transfer_Finalized_Date," +
					" COM_Result_CD," +
					" Status_CD," +
					" Error_Message," +
					" COM_Target" +
					" FROM" +
					" T_COM_Result_Deposit" +
					" WHERE" +
					" Detail_NO = ?" +
					" AND" +
					" Detail_Branch_NO = ?");

				statement.Sql = sb.ToString();

				// The statement is reused with only the branch number changed; for example, a max
				// of 3 and a count of 2 insert branches 4 and 5.
				for (int i = 0; i < paramCount; i++) {
					detailbranchNo++;
					statement.SqlParameterList[0].Value = detailbranchNo;
					pbsDatabase.ExecuteSql(statement);
				}

				pbsDatabase.CommitTransaction();
			}	// using
		}	// CopyAccount()


		protected override void copyButton_Click(object sender, System.EventArgs e) {

			try {
				this.Cursor = Cursors.WaitCursor;

				// 入力必須エラーチェックを行う
				if (CopyCount == null || CopyCount == 0) {
					// A missing or zero count puts focus back on the count box without copying.
					SetFocusCopyCountTextBox();
					return;
				} else if (CopyCount + detailCount > 200) {
					// Existing details plus requested copies may not exceed 200; for example, 150
					// registered and 60 requested gives 210, which is refused.
					NoticeDepositLog.WriteLog(LogLevel.WARNING, "copyButton_Click:" + string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
					PBSMessageBox.ShowWarning(string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
					SetFocusCopyCountTextBox();
					return;
				}

				CopyAccount(this.detailNO, this.detailBranchNO, Convert.ToInt32(CopyCount));

				// This runs only after the inserts succeed; an exception from CopyAccount skips
				// it.
				base.copyButton_Click(sender, e);

			} finally {
				this.Cursor = Cursors.Default;
			}
		}	// copyButton_Click()


		protected override void closeButton_Click(object sender, System.EventArgs e) {

			try {
				this.Cursor = Cursors.WaitCursor;

				base.closeButton_Click(sender, e);

			} finally {
				this.Cursor = Cursors.Default;
			}
		}	// closeButton_Click()


		protected override void Dispose(bool disposing) {

			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}	// Dispose()


		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// AccountCopyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(243, 95);
			this.Name = "NoticeDepositAccountCopyForm";
			this.Text = "口座コピー";
			this.ResumeLayout(false);

		}	// InitializeComponent()

		#endregion
	}	// class
}	// namespace
