/*
 * Shows notice-deposit trade result groups in a grid and lets the user delete them, open one
 * group's result dialog, or go back to the menu. The constructor hands the base form its settings:
 * the list query, the grid style name and the ordered toolbar items. Toolbar clicks come back
 * through baseFormToolBar_ButtonClick and are routed by button name. Deletion gathers the selected
 * Result_Group_NO values, then deletes and logs each one inside a single database transaction
 * before the grid is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Windows.Forms;

using TorreVan;
using PBS_UIBase;
using PBS_Message;

namespace PBS_NoticeDeposit
{
    internal partial class TradeResultNoticeDepositGroupForm : PBSGroupManageBaseForm
    {
        #region フォーム定数の宣言

        /// <summary>
        /// メニュー画面に表示するグループ名
        /// </summary>
        private const string NOTICE_DEPOSIT = "通知入金";

        #endregion

        /// =========================================================

        #region コンストラクタ

        /// <summary>
        /// TradeResultNoticeDepositGroupFormのインスタンスを作成します。
        /// </summary>
        internal TradeResultNoticeDepositGroupForm()
        {
            InitializeComponent();

            ///クラス名
            MyClassName = (new StackFrame(true)).GetMethod().ReflectedType.Name;

            //レイアウトスタイルファイル名
            gridStyleFileName = "NoticeDeposit_TradeResultNoticeDepositGroupForm";

            //スプレッド一覧用SQL文
            StringBuilder sql = new StringBuilder();
            PBSSQLStatement statement = new PBSSQLStatement();

            // The correlated subquery counts the detail rows sharing each group's Result_Group_NO
            // and returns the total as Account_Count. Result_Group_NO, Service_CD, DES_Date,
            // Group_NO, Result_Memo and Update_Datetime are read by name from the grid later, so
            // renaming any of them breaks the delete and result handlers.
            sql.Append("SELECT Group_NO, Result_Memo, Update_Datetime, (SELECT Count(T_Group_RK_Detail_Deposit.Result_Group_NO)");
            sql.Append(" FROM T_Group_RK_Detail_Deposit WHERE T_Group_RK_Manage_Deposit.Result_Group_NO = T_Group_RK_Detail_Deposit.Result_Group_NO) AS Account_Count, Result_Group_NO, Service_CD, DES_Date FROM T_Group_RK_Manage_Deposit");

            statement.Sql = sql.ToString();
            // The base form keeps this statement in sqlStatement; the constructor sets no other
            // query.
            sqlStatement = statement;

            //フォーム上部に表示するメニュー項目(ボタンをどの順番で表示するか)
            List<PBSGroupManageItemCollections> menu = new List<PBSGroupManageItemCollections>();

            // The name strings given here must match the case labels in
            // baseFormToolBar_ButtonClick, or the click is ignored.
            menu.Add(new PBSGroupManageItemCollections("BUTTON_NAME_DELETE", false, true));
            menu.Add(new PBSGroupManageItemCollections());
            menu.Add(new PBSGroupManageItemCollections("BUTTON_NAME_RESULT", false, true));
            menu.Add(new PBSGroupManageItemCollections("BUTTON_NAME_MENU", true, true));
            itemList = menu;
            GroupNameLabelText = NOTICE_DEPOSIT;
        }

        #endregion

        #region コントロールイベント

        /// <summary>
        /// [削除]ボタンのイベント
        /// </summary>
        private void DeleteButtonClick()
        {
            string confirmMessage = "";

            // With exactly one row selected, the question shows the current row's Group_NO and
            // Result_Memo; with two or more it shows only the count.
            if (groupDataGridView.SelectedRows.Count == 1)
            {
                //削除対象に1件だけ選ばれている場合、削除対象のグループNOとメモを引数に設定する
                confirmMessage = string.Format("Q0004:\n'{0} {1}'のグループを削除してよろしいですか？",
                                               groupDataGridView.CurrentRow.Cells["Group_NO"].Value.ToString(),
                                               groupDataGridView.CurrentRow.Cells["Result_Memo"].Value.ToString());
            }
            else if (groupDataGridView.SelectedRows.Count >= 2)
            {
                //削除対象に2件以上選ばれている場合、削除対象の件数を引数に設定する
                confirmMessage = string.Format("Q0005:\nこれら{0}個のグループを削除してよろしいですか？", groupDataGridView.SelectedRows.Count.ToString());
            }

            //確認メッセージを表示する
            if (PBSMessageBox.ShowQuestionYesNo(confirmMessage) == DialogResult.No)
            {
                // Answering No returns before any database work.
                return;
            }

            List<int> deleteResultGroupNOList = new List<int>();

            //削除対象のResult_Group_NOを集める
            foreach (DataGridViewRow resultRow in groupDataGridView.SelectedRows)
            {
                // Each value goes through Convert.ToInt32; selecting rows whose Result_Group_NO is
                // 3 and 7 gives the list [3, 7].
                deleteResultGroupNOList.Add(Convert.ToInt32(resultRow.Cells["Result_Group_NO"].Value));
            }

            //取引結果削除処理
            DeleteTradeResultNoticeDepositGroup(deleteResultGroupNOList);

            //データ表示の再実行
            DisplayReload();
        }

        /// <summary>
        /// 取引結果を削除する
        /// </summary>
        /// <param name="resultGroupNOList">削除を行う取引結果のResult_Group_NO</param>
        private void DeleteTradeResultNoticeDepositGroup(List<int> resultGroupNOList)
        {
            using (PBSDatabase db = new PBSDatabase())
            {
                db.DBOpen(PBSBusiness.GetConnectionString());
                // Every delete and every log write below uses this one transaction on db, which is
                // committed only after the loop finishes.
                db.BeginTransaction();

                string operateName = "通知預金の入金(取引結果)";
                string operateMessage = "";
                string groupNO;
                object updateDatetime;
                DataTable gridTable;
                DataRow[] foundRows;

                foreach (int deleteResultGroupNO in resultGroupNOList)
                {
                    //結果の削除
                    PBSBusiness.DeleteGroupRKDeposit((Int32)deleteResultGroupNO, db);

                    // The grid has not been reloaded yet, so its DataTable still holds the deleted
                    // groups and can supply Group_NO and Update_Datetime for the log entry.
                    gridTable = (DataTable)groupDataGridView.DataSource;
                    foundRows = gridTable.Select("Result_Group_NO = " + deleteResultGroupNO);
                    // foundRows[0] assumes the select returns at least one row for this
                    // Result_Group_NO.
                    groupNO = foundRows[0]["Group_NO"].ToString();
                    updateDatetime = foundRows[0]["Update_Datetime"];

                    //オペレートログ書込
                    operateMessage = string.Format("削除({0}:{1:yyyy/MM/dd HH:mm})", groupNO, updateDatetime);
                    // The log message puts Group_NO and Update_Datetime, formatted as yyyy/MM/dd
                    // HH:mm, inside 削除(...).
                    PBSBusiness.WriteOperateLog(operateName, operateMessage, db);
                }

                //オペレートログ削除
                PBSBusiness.DeleteOperateLog(db);
                // The commit happens after DeleteOperateLog, so the deletions, log writes and log
                // cleanup are committed together.
                db.CommitTransaction();
            }
        }

        /// <summary>
        /// ツールバーのボタン押下イベント
        /// </summary>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The finally block puts the default cursor back even if a handler throws.
            try
            {
                //マウスカーソルを待機中に設定
                this.Cursor = Cursors.WaitCursor;

                // Button names not listed here do nothing.
                switch (e.Button.Name)
                {
                    case "BUTTON_NAME_DELETE":

                        //[削除]ボタン押下処理
                        DeleteButtonClick();
                        break;

                    // The dialog is built from the current row's Result_Group_NO, parsed with
                    // int.Parse, plus its Service_CD, DES_Date and Result_Memo text.
                    case "BUTTON_NAME_RESULT":

                        //[新規・結果]ボタン押下処理
                        using (TradeResultNoticeDepositForm resultForm = new TradeResultNoticeDepositForm(
                                                                                 int.Parse(groupDataGridView.CurrentRow.Cells["Result_Group_NO"].Value.ToString()),
                                                                                 groupDataGridView.CurrentRow.Cells["Service_CD"].Value.ToString(),
                                                                                 groupDataGridView.CurrentRow.Cells["DES_Date"].Value.ToString(),
                                                                                 groupDataGridView.CurrentRow.Cells["Result_Memo"].Value.ToString()))
                        {
                            // The using block disposes the dialog once ShowDialog returns.
                            resultForm.ShowDialog(this, true);
                        }
                        break;

                    case "BUTTON_NAME_MENU":
                        //[メニューに戻る]ボタン押下処理
                        ReturnToMenu();
                        break;
                }
            }
            finally
            {
                //マウスカーソルを元に戻す
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region 標準メソッド

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when called with disposing true and only
            // if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
