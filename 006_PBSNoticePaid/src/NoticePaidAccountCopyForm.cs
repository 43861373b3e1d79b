/*
 * Copies one T_COM_Result_Paid row, chosen by detail number and branch number, as many times as
 * the user asks. Each copy gets a new branch number above the current highest one for that detail.
 * The constructor keeps the detail number, the branch number and the count of details already
 * registered. copyButton_Click rejects a copy count that is empty or zero, and rejects a total
 * above 200 once the existing count is added. Only then does it call CopyAccount and the base
 * handler. CopyAccount reads the highest branch number and inserts all copies inside one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;
using PBS_Message;

namespace PBS_NoticePaid
{
    internal partial class NoticePaidAccountCopyForm : PBSAccountCopyBaseForm
    {
        #region プライベート変数
        // 明細番号
        private int detailNO;

        // 明細枝番号
        private int detailBranchNO;

        // 登録明細数
        private int detailCount;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 通知払口座コピーフォームクラスのインスタンスを初期化します
        /// </summary>
        internal NoticePaidAccountCopyForm(
            int paramDetailNO,
            int paramDetailBranchNO,
            int paramDetailCount)
            : base()
        {
            // InitializeComponent sets up this form's size and title before the base form's
            // behaviour is used.
            InitializeComponent();

            // ReflectedType of the constructor frame is this form's class, and its name becomes
            // MyClassName.
            StackFrame stackframe = new StackFrame(true);
            base.MyClassName = stackframe.GetMethod().ReflectedType.Name;

            StringBuilder log = new StringBuilder();
            log.AppendLine("■通知支払口座コピー画面情報■");
            log.Append("明細番号 = ");
            log.AppendLine(paramDetailNO.ToString());
            log.Append("明細枝番号 = ");
            log.AppendLine(paramDetailBranchNO.ToString());
            log.Append("登録明細数 = ");
            log.AppendLine(paramDetailCount.ToString());

            NoticePaidLog.WriteLog(LogLevel.TRACE, log.ToString());

            // These values are read later by copyButton_Click, for the limit check and as the keys
            // of the row to copy.
            this.detailNO = paramDetailNO;
            this.detailBranchNO = paramDetailBranchNO;
            this.detailCount = paramDetailCount;
        }
        #endregion


        #region コピーメソッド
        /// <summary>
        /// 口座コピー
        /// </summary>
        /// <param name="paramDetailNO">明細番号</param>
        /// <param name="paramDetailBranchNO">明細枝番号</param>
        /// <param name="paramCount">コピー数</param>
        private void CopyAccount(int paramDetailNO, int paramDetailBranchNO, int paramCount)
        {
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                // The highest-branch lookup and every insert share one transaction.
                // CommitTransaction is reached only after all inserts have succeeded.
                database.BeginTransaction();

                // 枝番の最大値を取得

                StringBuilder cmdText = new StringBuilder();

                PBSSQLStatement command = new PBSSQLStatement();

                // This finds the highest branch number that already exists for the detail,
                // whichever branch is being copied.
                cmdText.Append("SELECT Max(Detail_Branch_NO) FROM T_COM_Result_Paid WHERE T_COM_Result_Paid.Detail_NO = ?");

                command.Sql = cmdText.ToString();

                command.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, paramDetailNO));

                // Example: if branches 1, 2 and 3 exist, maxBranchNo is 3.
                int maxBranchNo = Convert.ToInt32(database.ExecuteScalar(command));
                // The builder is cleared so it can be reused for the INSERT text.
                cmdText.Remove(0, cmdText.Length);

                command.SqlParameterList.Clear();
                // The parameter order matches the "?" positions in the statement: first the new
                // branch number in the SELECT list, then Detail_NO and Detail_Branch_NO in the
                // WHERE clause. The first slot starts as null and gets its value inside the loop.
                command.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, null));
                command.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, paramDetailNO));
                command.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, paramDetailBranchNO));

                // Insert作成
                cmdText.Append("INSERT INTO T_COM_Result_Paid");
                cmdText.Append(" (");
                cmdText.Append(" Detail_NO");
                cmdText.Append(", Detail_Branch_NO");
                cmdText.Append(", Out_Account_ID");
                cmdText.Append(", In_Account_ID");
                cmdText.Append(", Deposit_NO");
                cmdText.Append(", Paid_Money");
                cmdText.Append(", Transfer_Message");
                cmdText.Append(", Paid_REQ_Datetime");
                cmdText.Append(", Fee_DIV");
                cmdText.Append(", Transfer_Fee");
                cmdText.Append(", Accept_NO");
                cmdText.Append(", Tax");
                cmdText.Append(", Interest");
                cmdText.Append(", After_Tax_Interest");
                cmdText.Append(", National_Tax");
                cmdText.Append(", Local_Tax");
                cmdText.Append(", Finalized_Status");
                cmdText.Append(", Transfer_Status");
                cmdText.Append(", Finalized_Accept_DIV");
                cmdText.Append(", Transfer_Accept_DIV");
                cmdText.Append(", Transfer_Finalized_Date");
                cmdText.Append(", COM_Result_CD");
                cmdText.Append(", Status_CD");
                cmdText.Append(", Error_Message");
                cmdText.Append(", COM_Target");
                cmdText.Append(" )");
                // INSERT ... SELECT copies each listed column from the source row, and only
                // Detail_Branch_NO is replaced with the first parameter.
                cmdText.Append(" SELECT");
                cmdText.Append(" Detail_NO");
                cmdText.Append(", ?");
                cmdText.Append(", Out_Account_ID");
                cmdText.Append(", In_Account_ID");
                cmdText.Append(", Deposit_NO");
                cmdText.Append(", Paid_Money");
                cmdText.Append(", Transfer_Message");
                cmdText.Append(", Paid_REQ_Datetime");
                cmdText.Append(", Fee_DIV");
                cmdText.Append(", Transfer_Fee");
                cmdText.Append(", Accept_NO");
                cmdText.Append(", Tax");
                cmdText.Append(", Interest");
                cmdText.Append(", After_Tax_Interest");
                cmdText.Append(", National_Tax");
                cmdText.Append(", Local_Tax");
                cmdText.Append(", Finalized_Status");
                cmdText.Append(", Transfer_Status");
                cmdText.Append(", Finalized_Accept_DIV");
                cmdText.Append(", Transfer_Accept_DIV");
                cmdText.Append(", Transfer_Finalized_Date");
                cmdText.Append(", COM_Result_CD");
                cmdText.Append(", Status_CD");
                cmdText.Append(", Error_Message");
                cmdText.Append(", COM_Target");
                cmdText.Append(" FROM T_COM_Result_Paid");
                cmdText.Append(" WHERE");
                cmdText.Append(" Detail_NO = ?");
                cmdText.Append(" AND Detail_Branch_NO = ?");

                command.Sql = cmdText.ToString();

                // Example: with a maximum of 3 and paramCount 2, the copies get branches 4 and 5.
                // Each pass reuses the same statement and changes only parameter 0, so every copy
                // is taken from the same source row.
                for (int i = 0; i < paramCount; i++)
                {
                    maxBranchNo += 1;
                    command.SqlParameterList[0].Value = maxBranchNo;
                    database.ExecuteSql(command);
                }

                // Nothing is committed if an insert throws, because the commit is skipped in that
                // case.
                database.CommitTransaction();
            }
        }
        #endregion

        #region イベントメソッド
        /// <summary>
        /// 複写ボタンを押下した際のイベントメソッド
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        protected override void copyButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // A missing or zero count returns the focus to the count box and copies nothing.
                if (this.CopyCount == null || this.CopyCount == 0)
                {
                    this.SetFocusCopyCountTextBox();
                    return;
                }

                // Example: with 198 details registered, a count of 3 gives 201 and is refused,
                // while a count of 2 gives 200 and is allowed.
                if (this.CopyCount + this.detailCount > 200)
                {
                    // The warning is logged at INFORMATION level before it is shown.
                    NoticePaidLog.WriteLog(
                        LogLevel.INFORMATION,
                        "copyButton_Click:"
                        + string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。"
                        , 200));

                    PBSMessageBox.ShowWarning(string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。"
                        , 200));

                    this.SetFocusCopyCountTextBox();
                    return;
                }

                // 口座のコピー
                this.CopyAccount(this.detailNO, this.detailBranchNO, Convert.ToInt32(this.CopyCount));

                // The base handler runs only after CopyAccount has returned. If the copy throws,
                // the base handler is skipped but the finally block still restores the cursor.
                base.copyButton_Click(sender, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 閉じるボタンを押下した際のイベントメソッド
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        protected override void closeButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The wait cursor is set around the base close logic, and the finally block
                // restores it.
                base.closeButton_Click(sender, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
