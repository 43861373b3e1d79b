/*
 * Shows the rows of T_Group_RK_Paid_Balance that match one result group number and one withdrawal
 * account code. The constructor logs its arguments at TRACE level, adds a close toolbar button,
 * keeps the two keys in fields and puts the account code and memo into the header labels. The
 * query does not run until the Load event, which fills the grid through GroupRKPaidBalanceDisplay.
 * On FormClosed the grid settings are saved under the same key that was used to load them.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;

namespace PBS_NoticePaid
{
    internal partial class BalanceResultListForm : PBSToolBarBaseForm
    {
        // 結果グループ番号
        private int targetResultGroupNO;

        // 出金口座コード
        private string targetAccountCD;

        /// <summary>
        /// 通知取込残高照会結果一覧フォームクラスのインスタンスを初期化します
        /// </summary>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="outAccountCD">出金口座コード</param>
        /// <param name="outAccountMemo">出金口座メモ</param>
        internal BalanceResultListForm(
            int resultGroupNO,
            string outAccountCD,
            string outAccountMemo)
            : base()
        {
            // This must run before the label assignments at the end of the constructor, because
            // the label fields are created here and are null until then.
            InitializeComponent();

            // A StackFrame for the current method gives the constructor, and its ReflectedType is
            // this form's class, so MyClassName is set to that class name.
            StackFrame stackframe = new StackFrame(true);
            base.MyClassName = stackframe.GetMethod().ReflectedType.Name;

            StringBuilder log = new StringBuilder();
            log.AppendLine("■通知支払残高照会結果一覧画面情報■");
            log.Append("結果グループ番号 = ");
            log.AppendLine(resultGroupNO.ToString());
            log.Append("出金口座コード = ");
            log.AppendLine(outAccountCD);
            log.Append("出金口座メモ = ");
            log.AppendLine(outAccountMemo);

            NoticePaidLog.WriteLog(LogLevel.TRACE, log.ToString());

            // 閉じるボタンを追加
            base.ButtonAdd("BUTTON_NAME_CLOSE");

            // The keys are kept in fields because the query runs later, in the Load handler, and
            // not here.
            this.targetResultGroupNO = resultGroupNO;
            this.targetAccountCD = outAccountCD;
            this.accountCDLabel.Text = outAccountCD;
            this.accountMemoLabel.Text = outAccountMemo;
        }

        /// <summary>
        /// 画面へグループRK払残高情報を表示します。
        /// </summary>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="outAccountCD">出金口座コード</param>
        private void GroupRKPaidBalanceDisplay(int resultGroupNO, string outAccountCD)
        {
            // Settings are loaded before the DataSource is set, so the SortFromSetting call below
            // has them to apply. The key string must stay the same as the one used in the
            // FormClosed handler.
            this.resultListDataGridView.Load(
                "NoticePaid_BalanceResultListForm");

            // The "?" placeholders are positional, so the parameters must be added in this order:
            // the result group number first, then the account code.
            string sql = "SELECT"
                       + " Account_Branch_NO, Balance, Paid_Balance"
                       + " FROM"
                       + " T_Group_RK_Paid_Balance"
                       + " WHERE"
                       + " Result_Group_NO= ? AND Account_CD= ?";
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = sql;
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, outAccountCD));

            DataTable resultList = new DataTable();
            // The connection is used only to read, so no transaction is started, and the using
            // block disposes it as soon as the table has been filled.
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.FillDataTable(resultList, sqlStatement);
            }

            this.resultListDataGridView.DataSource = resultList;

            // The stored sort is applied after binding, because before that the grid has no rows
            // to order.
            this.resultListDataGridView.SortFromSetting();

            // AllowUserToAddRows is false, so no new-row placeholder is counted. For example,
            // three fetched rows show "3".
            this.accountCountLabel.Text = this.resultListDataGridView.RowCount.ToString();
        }

        /// <summary>
        /// 画面ロード時アクションメソッド
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void BalanceResultListForm_Load(object sender, EventArgs e)
        {
            this.GroupRKPaidBalanceDisplay(targetResultGroupNO, targetAccountCD);
        }

        /// <summary>
        /// 画面終了時アクションメソッド
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void BalanceResultListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.resultListDataGridView.Save(
                "NoticePaid_BalanceResultListForm");
        }

        /// <summary>
        /// ツールバーをクリックした際のイベントメソッドです。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">ToolBarButtonClickEventArgs</param>
        protected override void baseFormToolBar_ButtonClick(
            object sender,
            ToolBarButtonClickEventArgs e)
        {
            // The finally block restores the cursor even if Close throws.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The handler does not check which button was clicked, so any toolbar button
                // closes the form.
                this.Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
