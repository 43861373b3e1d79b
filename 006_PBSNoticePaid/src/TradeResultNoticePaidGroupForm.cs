/*
 * Lists the notice-payment result groups and lets the user delete groups or open one group's
 * detail screen. The constructor gives the base form a SELECT over the manage table, sets the
 * toolbar buttons and sets the label text. Deleting confirms with the user, then collects the
 * selected rows' result group numbers. It deletes each group and writes one operation log entry
 * per group inside a single transaction, then reloads the list. The result button passes the
 * current row's group number, service code, date and memo to TradeResultNoticePaidForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBS_UIBase;
using TorreVan;
using PBS_UIApplication;
using PBS_Message;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace PBS_NoticePaid
{
    /// <summary>
    /// DESファーム銀行 通知支払一覧 画面クラス
    /// </summary>
    internal partial class TradeResultNoticePaidGroupForm : PBSGroupManageBaseForm
    {
        #region =============== private定型定数 ===============

        /// <summary>定型文言定義：グループ名</summary> 
        private const string NOTICEPAID = "通知支払";

        #endregion

        #region ============= 画面イベント処理メソッド =============

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal TradeResultNoticePaidGroupForm()
        {
            // コントロールの初期化
            this.InitializeComponent();

            // 画面クラス名を取得し保持
            this.MyClassName = new StackFrame(true).GetMethod().ReflectedType.Name;

            // 当画面のfmtファイル指定
            this.gridStyleFileName = "NoticePaid_TradeResultNoticePaidGroupForm";

            //-----------------------
            // 情報取得用 SQL 文の作成
            //-----------------------
            //SELECT文
            StringBuilder selectSqlText = new StringBuilder();
            // Result_Group_NO, Service_CD and DES_Date are selected because the delete logic and
            // the result button read them from the grid rows.
            selectSqlText.Append("SELECT Group_NO, Result_Memo, Update_Datetime, ");
            // The subquery is correlated on Result_Group_NO, so each manage row's Account_Count is
            // the number of detail rows in its group, and zero for a group with none.
            selectSqlText.Append("(SELECT Count(T_Group_RK_Detail_Paid.Result_Group_NO) ");
            selectSqlText.Append("FROM T_Group_RK_Detail_Paid ");
            selectSqlText.Append("WHERE T_Group_RK_Manage_Paid.Result_Group_NO = ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Result_Group_NO) ");
            selectSqlText.Append("AS Account_Count, Result_Group_NO, Service_CD, DES_Date ");
            selectSqlText.Append("FROM T_Group_RK_Manage_Paid");
            //Where句、GroupBy句、OrderBy句はない
            base.sqlStatement = new PBSSQLStatement() { Sql = selectSqlText.ToString() };

            //----------------------
            // ツールバー部作成用引数
            //----------------------
            List<PBSGroupManageItemCollections> list = new List<PBSGroupManageItemCollections>();
            list.Add(new PBSGroupManageItemCollections("BUTTON_NAME_DELETE", false, true));
            // The entry built without arguments sits between DELETE and RESULT; the three named
            // buttons match the cases in baseFormToolBar_ButtonClick.
            list.Add(new PBSGroupManageItemCollections());
            list.Add(new PBSGroupManageItemCollections("BUTTON_NAME_RESULT", false, true));
            list.Add(new PBSGroupManageItemCollections("BUTTON_NAME_MENU", true, true));
            base.itemList = list;

            //----------
            // ラベル部
            //----------
            //ラベル部定型文言
            base.GroupNameLabelText = NOTICEPAID;
        }

        /// <summary>
        /// 削除ボタンクリック
        /// </summary>
        private void DeleteButtonClick()
        {
            // 削除問合せ文字列リソースIDの格納先
            string fromID = "";

            // 一行選択
            if (this.groupDataGridView.SelectedRows.Count == 1)
            {
                // Ｑ０００４
                fromID = string.Format("Q0004:\n" +
                                       "'{0} {1}'のグループを削除してよろしいですか？",
                                       this.groupDataGridView.CurrentRow.Cells["Group_NO"].Value.ToString(),
                                       this.groupDataGridView.CurrentRow.Cells["Result_Memo"].Value.ToString());

            }
            // 複数行選択
            else if (this.groupDataGridView.SelectedRows.Count >= 2)
            {
                // Ｑ０００５
                fromID = string.Format("Q0005:\nこれら{0}個のグループを削除してよろしいですか？",
                                       this.groupDataGridView.SelectedRows.Count.ToString());
            }

            // 削除問合せメッセージ表示
            if (PBSMessageBox.ShowQuestionYesNo(fromID) == DialogResult.No)
            {
                // Answering No leaves every group untouched. The question above names the group
                // number and memo when one row is selected, and gives the count when two or more
                // are.
                return;
            }

            // 削除対象の結果グループ番号を格納するリスト
            List<int> targetResultGroupNOList = new List<int>();

            // 選択リストから結果グループ番号をリストに格納
            foreach (DataGridViewRow dr in this.groupDataGridView.SelectedRows)
            {
                // Each selected row contributes its Result_Group_NO, giving one list entry per
                // selected row in SelectedRows order.
                targetResultGroupNOList.Add(Convert.ToInt32(dr.Cells["Result_Group_NO"].Value));
            }

            //削除処理用メソッド実行
            this.DeleteTradeResultNoticePaidGroup(targetResultGroupNOList);

            // 画面再読込
            base.DisplayReload();
        }

        /// <summary>
        /// 通知支払の取引結果グループ削除メソッド
        /// </summary>
        /// <param name="resultGroupNOList">削除処理対象となる結果グループ番号リスト</param>
        private void DeleteTradeResultNoticePaidGroup(List<int> resultGroupNOList)
        {
            // All deletions and log writes share this connection and transaction.
            // CommitTransaction is reached only after every group has been deleted and logged, so
            // an exception part way through leaves the commit unreached.
            using (PBSDatabase pdb = new PBSDatabase())
            {
                // 取引結果の削除処理
                // DESファームDB接続
                pdb.DBOpen(PBSBusiness.GetConnectionString());

                //-------------------
                //トランザクション開始
                //-------------------
                pdb.BeginTransaction();

                //操作情報記録用
                string cliantInfo = "通知預金の支払(取引結果)";
                // operationLogMsg, groupNO and updateTime are reassigned on each pass of the loop
                // below and describe only the group being processed.
                string operationLogMsg = "";

                //操作情報記録用
                string groupNO = "";
                string updateTime = "";

                // 削除処理
                foreach (int resultGroupNo in resultGroupNOList)
                {
                    //通知預金の支払(取引結果)グループ削除処理
                    PBSBusiness.DeleteGroupRKPaid(resultGroupNo, pdb);

                    //操作情報記録用
                    DataTable tbl = (DataTable)this.groupDataGridView.DataSource;
                    // The group number and update time for the log come from the grid's bound
                    // DataTable filtered by result group, for example "Result_Group_NO = 12". The
                    // grid still holds these rows here because DisplayReload runs only after this
                    // method returns.
                    DataRow[] drs = tbl.Select("Result_Group_NO = " + resultGroupNo);
                    // drs[0] takes the first matching row, and its Group_NO and Update_Datetime
                    // are converted to text for the log message.
                    groupNO = drs[0]["Group_NO"].ToString();
                    updateTime = drs[0]["Update_Datetime"].ToString();

                    //操作情報文 作成
                    operationLogMsg = string.Format("削除({0}:{1:yyyy/MM/dd HH:mm})", groupNO, updateTime);

                    // 操作ログ記録(１件ずつ)
                    PBSBusiness.WriteOperateLog(cliantInfo, operationLogMsg, pdb);
                }

                // 操作ログ削除
                PBSBusiness.DeleteOperateLog(pdb);

                // DBへコミットする
                pdb.CommitTransaction();
            }
        }

        #endregion

        #region ================ ツールバー処理メソッド ================

        /// <summary>
        /// ツールバーボタン押下時のイベント処理
        /// </summary>
        /// <param name="sender">イベント ソース</param>
        /// <param name="e">イベント引数</param>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                // The wait cursor stays for the whole action, including the modal detail screen,
                // and the finally block restores it.
                this.Cursor = Cursors.WaitCursor;

                // ボタン入力処理
                switch (e.Button.Name)
                {
                    // 削除ボタン
                    case "BUTTON_NAME_DELETE":
                        this.DeleteButtonClick();
                        break;

                    // 取引結果ボタン
                    case "BUTTON_NAME_RESULT":
                        // The detail form gets the current row's result group number parsed to
                        // int, plus its service code, date and memo as text, and is disposed when
                        // the dialog closes.
                        using (TradeResultNoticePaidForm confirm = new TradeResultNoticePaidForm(int.Parse(this.groupDataGridView.CurrentRow.Cells["Result_Group_NO"].Value.ToString()),
                                                                                                 this.groupDataGridView.CurrentRow.Cells["Service_CD"].Value.ToString(),
                                                                                                 this.groupDataGridView.CurrentRow.Cells["DES_Date"].Value.ToString(),
                                                                                                 this.groupDataGridView.CurrentRow.Cells["Result_Memo"].Value.ToString()))
                        {
                            confirm.ShowDialog(this, true);
                        }
                        break;

                    // 取消ボタン
                    case "BUTTON_NAME_MENU":
                        this.ReturnToMenu();
                        break;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
