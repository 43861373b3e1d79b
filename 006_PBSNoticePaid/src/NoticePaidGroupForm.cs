/*
 * Lists notice-deposit payment groups in the base grid and routes toolbar buttons to register,
 * modify, copy, per-account settings, delete and return-to-menu actions. The constructor gives the
 * base form three things: a grid-style file name, the SELECT that fills the grid (group number,
 * name, update time and a per-group detail count), and the toolbar item list. The button names in
 * that list are the cases switched on in baseFormToolBar_ButtonClick. Deletion asks for
 * confirmation, then removes each selected group and its details in one transaction while logging
 * each removal, and finally reloads the grid.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIApplication;
using PBS_Message;
using TorreVan;

namespace PBS_NoticePaid
{
    internal partial class NoticePaidGroupForm : PBSGroupManageBaseForm
    {
        /// <summary>
        /// Used as the group name label text set at the end of the constructor.
        /// </summary>
        private const string NOTICEPAID = "通知支払";


        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal NoticePaidGroupForm()
            : base()
        {
            //コンポーネントの初期化
            InitializeComponent();

            // クラス名の格納
            this.MyClassName =
                new StackFrame(true).GetMethod().ReflectedType.Name;

            // ファイル名の格納
            base.gridStyleFileName = "NoticePaid_" + MyClassName;

            // 照合済み資料一覧画面表示用SQL文のセット
            StringBuilder sbSelect = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            // Account_Count is a correlated subquery: the number of T_Group_Detail_Paid rows that
            // share each group's Group_NO, or 0 for a group that has none.
            sbSelect.Append("SELECT "
                                + "Group_NO, "
                                + "Group_Name, "
                                + "Update_Datetime, "
                                + "(SELECT Count(T_Group_Detail_Paid.Group_NO) "
                                + "FROM T_Group_Detail_Paid "
                                + "WHERE T_Group_Manage_Paid.Group_NO = "
                                + "T_Group_Detail_Paid.Group_NO) AS Account_Count "
                                + "FROM T_Group_Manage_Paid");
            sqlStatement.Sql = sbSelect.ToString();

            base.sqlStatement = sqlStatement;

            // Seven toolbar entries. The parameterless entry carries no button name, so no case in
            // the click handler matches it.
            base.itemList = new List<PBSGroupManageItemCollections>()
            {
                new PBSGroupManageItemCollections("BUTTON_NAME_NEW", true, false),
                new PBSGroupManageItemCollections("BUTTON_NAME_EDIT", false, true),
                new PBSGroupManageItemCollections("BUTTON_NAME_DELETE", false, true),
                new PBSGroupManageItemCollections("BUTTON_NAME_COPY", false, false),
                new PBSGroupManageItemCollections(),
                new PBSGroupManageItemCollections("BUTTON_NAME_COM_SETTING", false, true),
                new PBSGroupManageItemCollections("BUTTON_NAME_MENU", true, true)
            };
            // フォームのタイトル入力
            GroupNameLabelText = NOTICEPAID;
        }

        /// <summary>削除ボタン押下</summary>
        private void DeleteButtonClick()
        {
            string message = "";

            // 削除確認メッセージの表示
            if (groupDataGridView.SelectedRows.Count == 1)
            {
                // With exactly one row selected, the message names the current row's group number
                // and group name.
                message = string.Format("Q0004:\n'{0} {1}'のグループを削除してよろしいですか？",
                    this.groupDataGridView.CurrentRow.Cells["Group_NO"].Value.ToString(),
                    this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString());
            }
            else if (groupDataGridView.SelectedRows.Count >= 2)
            {
                // With two or more rows selected, the message shows only how many groups will be
                // deleted.
                message = string.Format("Q0005:\nこれら{0}個のグループを削除してよろしいですか？"
                    , this.groupDataGridView.SelectedRows.Count.ToString());
            }

            // Only a No answer stops the deletion; any other result goes ahead.
            if (PBSMessageBox.ShowQuestionYesNo(message) == DialogResult.No)
            {
                return;
            }

            // 選択行群のグループ番号を取得する
            List<string> groupNOList = new List<string>();
            // Group numbers are collected from every selected row before anything is deleted, and
            // the grid is reloaded only after all deletions finish.
            foreach (DataGridViewRow row in this.groupDataGridView.SelectedRows)
            {
                groupNOList.Add(row.Cells["Group_NO"].Value.ToString());
            }

            // グループを削除する
            DeleteNoticePaidGroup(groupNOList);

            // datagridviewを再表示する
            DisplayReload();
        }

        /// <summary>
        /// 通知預金の支払グループ削除
        /// </summary>
        /// <param name="groupNOList">グループ番号</param>
        private void DeleteNoticePaidGroup(List<string> groupNOList)
        {
            // データベース接続
            using (PBSDatabase dataBase = new PBSDatabase())
            {

                // データベース接続
                dataBase.DBOpen(PBSBusiness.GetConnectionString());

                // トランザクション開始
                dataBase.BeginTransaction();

                // データベースから削除
                string operateForm = "通知預金の支払";
                string operateInfo = "";

                // グループ管理テーブル削除SQL
                PBSSQLStatement statementGroup = new PBSSQLStatement();
                // One statement object serves every group. Its single parameter starts as null and
                // is overwritten with each group number inside the loop.
                statementGroup.Sql = "DELETE FROM T_Group_Manage_Paid WHERE Group_NO = ?";
                statementGroup.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, null));

                // For each group, on the same connection and transaction: delete the management
                // row, delete its detail rows through the shared helper, look up the group name
                // and write an operation log entry. The name lookup can still find the row because
                // the grid's bound table is only refreshed by DisplayReload, which the caller runs
                // after this method returns.
                foreach (string groupNO in groupNOList)
                {
                    // グループ管理テーブル削除
                    statementGroup.SqlParameterList[0].Value = groupNO;
                    dataBase.ExecuteSql(statementGroup);

                    // グループ明細テーブル削除
                    CommonFunction.DeleteGorupDetailPaid(groupNO, dataBase);

                    // 操作ログのグループ名取得
                    DataTable dt = (DataTable)this.groupDataGridView.DataSource;
                    // Group_NO is quoted as text in the filter, which assumes a value that still
                    // appears in the grid's bound table.
                    DataRow[] rows = dt.Select("Group_NO = '" + groupNO.Replace("'", "''") + "'");
                    string groupName = rows[0]["Group_Name"].ToString();

                    // ログ書込み
                    operateInfo = string.Format("グループ削除({0}:{1})", groupNO, groupName);
                    // The log writer receives the same database object that holds the open
                    // transaction.
                    PBSBusiness.WriteOperateLog(operateForm, operateInfo, dataBase);
                }

                // 操作ログ削除
                PBSBusiness.DeleteOperateLog(dataBase);

                // トランザクション終了
                dataBase.CommitTransaction();
            }
        }

        #region 抽象メソッドの実装

        /// <summary>ボタンクリック処理</summary>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The finally block restores the default cursor even when a dialog or database call
            // throws.
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // 選択されたグループの情報を取得
                string groupNO = "";
                string groupName = "";
                // With no row selected, groupNO and groupName stay empty strings and are still
                // passed to the edit, copy and settings forms.
                if (this.groupDataGridView.SelectedRows.Count > 0)
                {
                    groupNO = this.groupDataGridView.CurrentRow.Cells["Group_NO"].Value.ToString();
                    groupName = this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString();
                }

                //ボタン
                switch (e.Button.Name)
                {
                    //新規作成
                    case "BUTTON_NAME_NEW":
                        // 一覧画面への再描画画処理用関数のバインド
                        using (PBSGroupControlRegistForm registForm =
                            new PBSGroupControlRegistForm(
                                PBSGroupControlBaseForm.ControlProcessType.Paid))
                        {
                            // This case relies on the form raising OnDataGridViewReload, which is
                            // bound to DataGridViewReload. Unlike edit, copy and settings, it
                            // makes no DisplayReload call after the dialog closes.
                            registForm.OnDataGridViewReload += new
                                PBSGroupControlBaseForm.DataGridViewReloadEventHandler(DataGridViewReload);

                            // 中間フォーム表示
                            registForm.ShowDialog(this);
                        }
                        break;
                    //編集
                    case "BUTTON_NAME_EDIT":
                        // 一覧画面への再描画画処理用関数のバインド
                        using (PBSGroupControlModifyForm modifyForm =
                            new PBSGroupControlModifyForm(
                                PBSGroupControlBaseForm.ControlProcessType.Paid,
                                groupNO,
                                groupName))
                        {
                            // Edit and copy both bind the reload event and also call DisplayReload
                            // with the Group_No column and the group number once their dialog
                            // closes.
                            modifyForm.OnDataGridViewReload += new
                                PBSGroupControlBaseForm.DataGridViewReloadEventHandler(DataGridViewReload);

                            // 中間フォーム表示
                            modifyForm.ShowDialog(this);
                        }

                        // datagridviewを再表示する
                        base.DisplayReload("Group_No", groupNO);
                        break;
                    //削除
                    case "BUTTON_NAME_DELETE":
                        DeleteButtonClick();
                        break;
                    //複写作成
                    case "BUTTON_NAME_COPY":
                        using (PBSGroupControlCopyForm copyForm =
                            new PBSGroupControlCopyForm(
                                PBSGroupControlBaseForm.ControlProcessType.Paid,
                                groupNO,
                                groupName))
                        {
                            copyForm.OnDataGridViewReload += new
                                PBSGroupControlBaseForm.DataGridViewReloadEventHandler(DataGridViewReload);

                            // 中間フォーム表示
                            copyForm.ShowDialog(this);
                        }

                        // datagridviewを再表示する
                        base.DisplayReload("Group_No", groupNO);
                        break;
                    //口座別設定
                    case "BUTTON_NAME_COM_SETTING":
                        // The settings form has no reload event bound, so the DisplayReload call
                        // after it closes is what refreshes the grid for this case.
                        using (NoticePaidCOMSettingForm cOMForm = new NoticePaidCOMSettingForm(groupNO, groupName))
                        {
                            cOMForm.ShowDialog(this, true);
                        }

                        // datagridviewを再表示する
                        base.DisplayReload("Group_No", groupNO);
                        break;
                    //機能選択画面に戻る
                    case "BUTTON_NAME_MENU":
                        base.ReturnToMenu();
                        break;
                }
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion
    }
}
