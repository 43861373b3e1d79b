/*
 * Configures the shared group-management base form for transfer groups and handles its toolbar
 * clicks. The constructor sets the class name, the grid style name, a query listing each group
 * with its number, name, update time and detail-row count, the toolbar entries and the label text.
 * Clicks are routed by button name. New, edit and copy open the shared group-control dialogs in
 * Transfer mode and subscribe DataGridViewReload so the list can be refreshed. Delete confirms,
 * then removes header and detail rows in one transaction. The two date buttons open
 * TransferCOMSettingForm and reload on the same group, and menu closes the form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using PBS_Message;
using TorreVan;
using PBS_UIBase;
using PBS_UIControl;
using PBS_UIApplication;

namespace PBS_Transfer
{
    /// <summary>
    /// T0_振込振替グループ管理 : 振込振替グループ管理画面
    /// </summary>
    internal partial class TransferGroupManageForm : PBSGroupManageBaseForm
    {
        //-----------------------------------------------------
        //  定数宣言
        //-----------------------------------------------------
        private const string GROUP_NAME = "振込振替";       // 画面表示名

        //-----------------------------------------------------
        //  変数宣言
        //-----------------------------------------------------
        private string className = new StackFrame(true).GetMethod().ReflectedType.Name;    // クラス名

        #region 初期化処理
        /// <summary>
        /// T0_振込振替グループ管理 : 振込振替グループ管理クラスのデフォルト コンストラクタです。
        /// </summary>
        internal TransferGroupManageForm()
        {
            // デザイナー Coding
            InitializeComponent();

            // ============================================================
            //  機能名、モジュール名
            // ============================================================
            MyClassName = className;

            // ============================================================
            //  列スタイル名
            // ============================================================
            this.gridStyleFileName = "Transfer_TransferGroupForm";

            // ============================================================
            //  SQL文設定
            // ============================================================
            PBSSQLStatement sql = new PBSSQLStatement();
            // LEFT JOIN keeps groups that have no detail rows, and COUNT of a detail column counts
            // only non-null values, so such a group shows Account_Count 0 while a group with three
            // detail rows shows 3; every selected column that is not aggregated must appear in
            // GROUP BY.
            sql.Sql = @"SELECT T_Group_Manage_Transfer.Group_NO, T_Group_Manage_Transfer.Group_Name
                            , T_Group_Manage_Transfer.Update_Datetime
                            , Count(T_Group_Detail_Transfer.Group_NO) AS Account_Count FROM 
                          T_Group_Manage_Transfer LEFT JOIN T_Group_Detail_Transfer 
                            ON T_Group_Manage_Transfer.Group_NO = T_Group_Detail_Transfer.Group_NO 
                             GROUP BY T_Group_Manage_Transfer.Group_NO, T_Group_Manage_Transfer.Group_Name
                             , T_Group_Manage_Transfer.Update_Datetime";

            // The statement is only stored on the base form here; nothing in this constructor
            // executes it.
            sqlStatement = sql;

            // ----------------------------------------
            //  ボタン初期化
            // ----------------------------------------
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_NEW", true, false));
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_EDIT", false, true));
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_DELETE", false, true));
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_COPY", false, false));
            itemList.Add(new PBSGroupManageItemCollections());
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_THEDATE", false, true));
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_PREDATE", false, true));
            // These names are the same strings as the case labels in baseFormToolBar_ButtonClick,
            // which routes clicks by e.Button.Name.
            itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_MENU", true, true));

            // ----------------------------------------
            //  ラベル設定
            // ----------------------------------------
            GroupNameLabelText = GROUP_NAME;
        }
        #endregion

        // Group delete
        private void GroupDelete()
        {
            // The number of selected rows picks the prompt: one row asks by its number and name
            // (Q0004), several ask by count (Q0005), and none returns at once. Answering No also
            // returns before any connection is opened.
            if (this.groupDataGridView.SelectedRows.Count == 1)
            {
                if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0004:\n'{0} {1}'のグループを削除してよろしいですか？", this.groupDataGridView.SelectedRows[0].Cells["Group_NO"].Value.ToString(), this.groupDataGridView.SelectedRows[0].Cells["Group_Name"].Value.ToString())) == DialogResult.No)
                {
                    return;
                }
            }
            else if (this.groupDataGridView.SelectedRows.Count > 1)
            {
                if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0005:\nこれら{0}個のグループを削除してよろしいですか？", this.groupDataGridView.SelectedRows.Count)) == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            // The using block disposes the database object even if one of the statements below
            // throws.
            using (PBSDatabase db = new PBSDatabase())
            {
                // Numbers and names go into two parallel lists so that the same index gives the
                // number to delete and the name to write into the log.
                List<String> groupNoList = new List<String>();
                List<String> groupNameList = new List<String>();

                // The connection is opened and the transaction started before the rows are read,
                // so every delete and log write below runs inside this one transaction.
                db.DBOpen(PBSBusiness.GetConnectionString());
                // トランザクション開始
                db.BeginTransaction();

                foreach (DataGridViewRow tempSplitwork in this.groupDataGridView.SelectedRows)
                {
                    // 選択行のグループ番号・グループ名を取得
                    groupNoList.Add(tempSplitwork.Cells["Group_NO"].Value.ToString());
                    groupNameList.Add(tempSplitwork.Cells["Group_Name"].Value.ToString());
                }
                #region SQL

                PBSSQLStatement sql = new PBSSQLStatement();

                // Both statements are built once, each with a single Char placeholder; the loop
                // only replaces the parameter value for each group.
                sql.Sql = "DELETE FROM T_Group_Manage_Transfer WHERE Group_NO = ?";
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Char, null));

                PBSSQLStatement sql1 = new PBSSQLStatement();
                sql1.Sql = "DELETE FROM T_Group_Detail_Transfer WHERE Group_NO = ?";
                sql1.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Char, null));
                #endregion
                // Each group gets a header delete, a detail delete and a log entry on the same db.
                // For example, three selected rows give six DELETEs and three log entries before
                // the single commit.
                for (int tempcount = 0; tempcount < groupNoList.Count; tempcount++)
                {
                    // グループ基本削除
                    sql.SqlParameterList[0].Value = groupNoList[tempcount];
                    // グループ明細削除
                    sql1.SqlParameterList[0].Value = groupNoList[tempcount];
                    db.ExecuteSql(sql);
                    db.ExecuteSql(sql1);
                    // The log write receives db, so it takes part in the same transaction as the
                    // deletes.
                    PBSBusiness.WriteOperateLog(GROUP_NAME, string.Format("グループ削除({0}:{1})", groupNoList[tempcount], groupNameList[tempcount]), db);
                }
                // Called once after the loop and before the commit, on the same connection.
                PBSBusiness.DeleteOperateLog(db);

                // トランザクションのコミット
                db.CommitTransaction();
            }
            // 再表示
            DisplayReload();
        }

        #region ツールボタンをクリックした時の各種処理
        /// <summary>
        /// T0_振込振替グループ管理 : ツールボタンをクリックした時の各種処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The finally block restores the cursor even if a dialog or database call throws;
            // exceptions are not caught in this method.
            try
            {
                // カーソルを砂時計表示に
                this.Cursor = Cursors.WaitCursor;

                // ****************************************
                // ローカル変数定義
                // ****************************************
                string strSCNAME = "";                     // 再表示用スクロール位置用

                // ****************************************
                // 押されたボタンによって処理分岐
                // ****************************************
                switch (e.Button.Name)
                {
                    #region 【新規】
                    // 新規ボタン押下時の処理
                    case "BUTTON_NAME_NEW":
                        // The reload handler is attached before ShowDialog because ShowDialog
                        // blocks until the dialog closes; the dialog can then raise the event
                        // while it is open.
                        using (PBSGroupControlRegistForm ctrlInstance = new PBSGroupControlRegistForm(PBSGroupControlBaseForm.ControlProcessType.Transfer))
                        {
                            // 画面遷移時にリストを再表示できるように
                            ctrlInstance.OnDataGridViewReload += new PBSGroupControlBaseForm.DataGridViewReloadEventHandler(this.DataGridViewReload);
                            ctrlInstance.ShowDialog(this);
                        }
                        break;
                    #endregion

                    #region 【編集】
                    // 編集ボタン押下時の処理
                    case "BUTTON_NAME_EDIT":
                        // Edit and copy read the group from CurrentRow, the row holding the
                        // current cell, so only one group is passed even when several rows are
                        // selected.
                        using (PBSGroupControlModifyForm ctrlInstance = new PBSGroupControlModifyForm(PBSGroupControlBaseForm.ControlProcessType.Transfer, this.groupDataGridView.CurrentRow.Cells["Group_No"].Value.ToString(), this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString()))
                        {
                            // 画面遷移時にリストを再表示できるように
                            ctrlInstance.OnDataGridViewReload += new PBSGroupControlBaseForm.DataGridViewReloadEventHandler(this.DataGridViewReload);
                            ctrlInstance.ShowDialog(this);
                        }
                        break;
                    #endregion

                    #region 【コピー】
                    // コピーボタン押下時の処理
                    case "BUTTON_NAME_COPY":
                        using (PBSGroupControlCopyForm ctrlInstance = new PBSGroupControlCopyForm(PBSGroupControlBaseForm.ControlProcessType.Transfer, this.groupDataGridView.CurrentRow.Cells["Group_No"].Value.ToString(), this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString()))
                        {
                            // 画面遷移時にリストを再表示できるように
                            ctrlInstance.OnDataGridViewReload += new PBSGroupControlBaseForm.DataGridViewReloadEventHandler(this.DataGridViewReload);
                            ctrlInstance.ShowDialog(this);
                        }
                        break;
                    #endregion

                    #region 【削除】
                    // 削除ボタン押下時の処理
                    case "BUTTON_NAME_DELETE":
                        // GroupDelete does its own confirmation and reload, so nothing else is
                        // needed here.
                        GroupDelete();
                        break;
                    #endregion

                    case "BUTTON_NAME_THEDATE":
                        // The group number is kept before the dialog opens so that DisplayReload
                        // can return to the same Group_No row afterwards.
                        strSCNAME = this.groupDataGridView.CurrentRow.Cells["Group_No"].Value.ToString();
                        // This case and BUTTON_NAME_PREDATE differ only in the first argument, "1"
                        // here and "2" there.
                        using (TransferCOMSettingForm whatKindForm = new TransferCOMSettingForm("1", strSCNAME, this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString()))
                        {
                            whatKindForm.ShowDialog(this, true);
                        }
                        this.DisplayReload("Group_No", strSCNAME);   // 再表示
                        break;
                    case "BUTTON_NAME_PREDATE":
                        strSCNAME = this.groupDataGridView.CurrentRow.Cells["Group_No"].Value.ToString();
                        // The same number stored in strSCNAME is read again here from CurrentRow
                        // and passed to the dialog.
                        using (TransferCOMSettingForm whatKindForm = new TransferCOMSettingForm("2", this.groupDataGridView.CurrentRow.Cells["Group_No"].Value.ToString(), this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString()))
                        {
                            whatKindForm.ShowDialog(this, true);
                        }
                        this.DisplayReload("Group_No", strSCNAME);   // 再表示
                        break;
                    #region 【メニュー】
                    // メニューボタン押下時の処理
                    case "BUTTON_NAME_MENU":
                        // Closing ends this screen; nothing else runs in this case.
                        this.Close();
                        break;
                    #endregion
                }
            }
            finally
            {
                // Runs on every path, including the early returns from GroupDelete.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
