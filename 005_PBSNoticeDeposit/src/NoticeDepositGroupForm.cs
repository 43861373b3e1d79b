/*
 * Lists notice deposit groups in a grid and handles that screen's toolbar buttons. The constructor
 * hands the base form a style file name, a query that returns each group with a count of its
 * detail rows, the button list and the label text, all through inherited fields. New, edit and
 * copy open shared group dialogs that can call back DataGridViewReload, and the account button
 * opens NoticeDepositCOMSettingForm. Delete asks for confirmation, then removes the selected
 * groups and their details and logs each one in a single transaction. After any button the grid is
 * reloaded with the group number captured before the action.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;

namespace PBS_NoticeDeposit
{
    /// <summary>
    /// Only settings and button handling are written here; groupDataGridView, DisplayReload and
    /// ReturnToMenu are reached through the base form.
    /// </summary>
    class NoticeDepositGroupForm : PBS_UIBase.PBSGroupManageBaseForm
    {
        #region メンバ

        /// <summary>
        /// 業務名
        /// </summary>
        private const string NOTICEDEPOSIT = "通知入金";
        #endregion メンバ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal NoticeDepositGroupForm()
        {
			
            this.components = null;

            this.InitializeComponent();

            // StackFrame(true).GetMethod() is this constructor, so ReflectedType.Name always
            // yields this class's own name, "NoticeDepositGroupForm".
            this.MyClassName = new System.Diagnostics.StackFrame(true).GetMethod().ReflectedType.Name;

            #region 基底クラス用プロパティ設定

            // スタイル情報ファイル取得
            this.gridStyleFileName = "NoticeDeposit_NoticeDepositGroupForm";

            // グリッド情報SQL
            System.Text.StringBuilder sql = new StringBuilder();
            TorreVan.PBSSQLStatement ss = new TorreVan.PBSSQLStatement();
            // Account_Count is a correlated subquery that counts, for each T_Group_Manage_Deposit
            // row, the T_Group_Detail_Deposit rows with the same Group_NO. A group with three
            // detail rows shows 3, and a group with none shows 0 instead of dropping out of the
            // list.
            sql.Append("SELECT Group_NO, Group_Name, Update_Datetime, ");
            sql.Append("(SELECT Count(T_Group_Detail_Deposit.Group_NO) FROM T_Group_Detail_Deposit ");
            sql.Append("WHERE T_Group_Manage_Deposit.Group_NO = T_Group_Detail_Deposit.Group_NO) AS Account_Count ");
            sql.Append("FROM T_Group_Manage_Deposit");
            ss.Sql = sql.ToString();
            // The statement has no parameters and no WHERE clause, so every group in the table is
            // listed.
            this.sqlStatement = ss;

            // フォームのツールバーボタンの編集
            System.Collections.Generic.List<PBS_UIBase.PBSGroupManageItemCollections> headerItemList = new System.Collections.Generic.List<PBS_UIBase.PBSGroupManageItemCollections>();

            // 「新規」ボタン
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections("BUTTON_NAME_NEW", true, false));
            // 「変更」ボタン
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections("BUTTON_NAME_EDIT", false, true));
            // 「削除」ボタン
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections("BUTTON_NAME_DELETE", false, true));
            // 「複写」ボタン
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections("BUTTON_NAME_COPY", false, false));
            // セパレータ
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections());
            // 「口座情報」ボタン
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections("BUTTON_NAME_COM_SETTING", false, true));
            // 「メニュー」ボタン
            headerItemList.Add(new PBS_UIBase.PBSGroupManageItemCollections("BUTTON_NAME_MENU", true, true));

            // The names added here are the same strings that the switch in
            // baseFormToolBar_ButtonClick compares e.Button.Name against, so a renamed entry must
            // be renamed in both places.
            this.itemList = headerItemList;

            this.GroupNameLabelText = NOTICEDEPOSIT;

            #endregion 基底クラス用プロパティ設定
        }

        /// <summary>
        /// 「削除」ボタンの処理
        /// </summary>
		private void DeleteButtonClick()
        {
            // 削除メッセージ
            string messageString = "";
            // The prompt depends on how many rows are selected. One row names its group number and
            // name from CurrentRow, and two or more give only the count, so three rows produce
            // 'これら3個のグループ'. With no row selected the message stays an empty string.
            if (this.groupDataGridView.SelectedRows.Count == 1)
            {// 選択が1つ
                messageString = string.Format("Q0004:\n'{0} {1}'のグループを削除してよろしいですか？",
                    this.groupDataGridView.CurrentRow.Cells["Group_NO"].Value.ToString(),
                    this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString());
            }
            else if (this.groupDataGridView.SelectedRows.Count >= 2)
            {// 選択が2つ以上
                messageString = string.Format("Q0005:\nこれら{0}個のグループを削除してよろしいですか？",
                    this.groupDataGridView.SelectedRows.Count.ToString());
            }

            // 削除メッセージ
            if (PBS_Message.PBSMessageBox.ShowQuestionYesNo(messageString) == System.Windows.Forms.DialogResult.No)
            {
                // 「いいえ」の場合は処理中止
                return;
            }

			// グループ№の選択
			List<string> sendSendGroupNOList = new List<string>();
            // Every selected row is collected, not only CurrentRow, and all the numbers are passed
            // together so that their deletions share one transaction.
            foreach (System.Windows.Forms.DataGridViewRow selectRow in groupDataGridView.SelectedRows)
            {
				sendSendGroupNOList.Add(selectRow.Cells["Group_NO"].Value.ToString());
            }

            // グループの削除
            DeleteNoticeDepositGroup(sendSendGroupNOList);

            // グリッド表示リロード
            this.DisplayReload();
        }

        /// <summary>
        /// 通知預金グループの削除
        /// </summary>
        /// <param name="groupNOList">グループ№リスト</param>
        private void DeleteNoticeDepositGroup(List<string> groupNOList)
        {
			// データベース接続
			using (TorreVan.PBSDatabase AD = new TorreVan.PBSDatabase())
            {
                // One connection and one transaction cover every group in the list, so the manage
                // rows, detail rows and log lines are committed together. If any step throws,
                // CommitTransaction is never reached.
                AD.DBOpen(TorreVan.PBSBusiness.GetConnectionString());

                // トランザクション開始
                AD.BeginTransaction();

                // 操作種別
                string operateName = "通知預金の入金";
                // 操作内容
                string operateContents = "";

				// SQL
                TorreVan.PBSSQLStatement ss;
                // A single statement object is built once, and its only parameter value is
                // replaced for each group before ExecuteSql runs.
                ss = new TorreVan.PBSSQLStatement();
                ss.Sql = "DELETE FROM T_Group_Manage_Deposit WHERE Group_NO = ?";
                ss.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.T_Group_Manage_Deposit_Group_NO, null));

                // グループ№ループ
                foreach (string groupNO in groupNOList)
                {
                    // 通知入金SQL「T_Group_Manage_Deposit」
                    ss.SqlParameterList[0].Value = groupNO;
                    // The manage row is deleted first. CommonFunction.DeleteGorupDetailDeposit
                    // then removes the same group's detail rows on the same connection, so both
                    // deletions sit inside the transaction.
                    AD.ExecuteSql(ss);

                    // 通知入金SQL「T_Group_Detail_Deposit」
                    CommonFunction.DeleteGorupDetailDeposit(groupNO, AD);

                    // The table still holds the deleted groups at this point because
                    // DeleteButtonClick calls DisplayReload only after this method returns.
                    DataTable table = (DataTable)this.groupDataGridView.DataSource;
                    // The group name is read from the grid's DataTable rather than the database,
                    // so the grid has to hold the group until the log line is written. The group
                    // number is quoted as text in the filter.
                    DataRow[] rows = table.Select("Group_NO = '" + groupNO.Replace("'", "''") + "'");
                    // rows[0] requires a match. A number that is absent from the grid's table
                    // leaves the array empty, and the indexer then throws before the commit.
                    string groupName = rows[0]["Group_Name"].ToString();

                    // 操作ログ
                    operateContents = string.Format("グループ削除({0}:{1})", groupNO, groupName);
                    // One log line is written per group on the same connection, so it belongs to
                    // the transaction, for example グループ削除(12:name).
                    TorreVan.PBSBusiness.WriteOperateLog(operateName, operateContents, AD);
                }

                // DeleteOperateLog runs once, after the loop, on the same connection and before
                // the commit.
                TorreVan.PBSBusiness.DeleteOperateLog(AD);

                // トランザクション終了
                AD.CommitTransaction();
            }
        }

        /// <summary>
        /// ボタンクリック時の動作の定義です。
        /// </summary>
        /// <param name="sender">ToolBarオブジェクト</param>
        /// <param name="e">イベント</param>
        protected override void baseFormToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // The wait cursor covers the whole action and is restored in finally, even when a
            // dialog or the delete throws.
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                string groupNO = "";
                string groupName = "";
                // Group number and name come from CurrentRow whenever any row is selected. With
                // none selected they stay empty strings and are passed that way to the edit, copy
                // and account forms and to the reload.
                if (this.groupDataGridView.SelectedRows.Count > 0)
                {
                    groupNO = this.groupDataGridView.CurrentRow.Cells["Group_NO"].Value.ToString();
                    groupName = this.groupDataGridView.CurrentRow.Cells["Group_Name"].Value.ToString();
                }

                // A button name with no matching case does nothing here but still reaches the
                // reload after the switch.
                switch (e.Button.Name)
                {
                    case "BUTTON_NAME_NEW":
                        using (PBS_UIApplication.PBSGroupControlRegistForm registForm =
                            new PBS_UIApplication.PBSGroupControlRegistForm(PBS_UIApplication.PBSGroupControlBaseForm.ControlProcessType.NoticeDeposit))
                        {
                            // DataGridViewReload is subscribed so the dialog can make this form
                            // refresh while the dialog is open; ShowDialog blocks until it closes,
                            // and the using then disposes it.
                            registForm.OnDataGridViewReload +=
                                new PBS_UIApplication.PBSGroupControlBaseForm.DataGridViewReloadEventHandler(DataGridViewReload);
                            registForm.ShowDialog(this);
                        }
                        break;

                    case "BUTTON_NAME_EDIT":
                        // Edit and copy receive the group number and name that were captured above
                        // from CurrentRow.
                        using (PBS_UIApplication.PBSGroupControlModifyForm modifyForm =
                            new PBS_UIApplication.PBSGroupControlModifyForm(PBS_UIApplication.PBSGroupControlBaseForm.ControlProcessType.NoticeDeposit, groupNO, groupName))
                        {
                            modifyForm.OnDataGridViewReload +=
                                new PBS_UIApplication.PBSGroupControlBaseForm.DataGridViewReloadEventHandler(DataGridViewReload);
                            modifyForm.ShowDialog(this);
                        }
                        break;

                    case "BUTTON_NAME_DELETE":
                        // Delete reloads the grid twice, once inside DeleteButtonClick and again
                        // after the switch.
                        this.DeleteButtonClick();
                        break;

                    case "BUTTON_NAME_COPY":
                        using (PBS_UIApplication.PBSGroupControlCopyForm copyForm =
                            new PBS_UIApplication.PBSGroupControlCopyForm(PBS_UIApplication.PBSGroupControlBaseForm.ControlProcessType.NoticeDeposit, groupNO, groupName))
                        {
                            copyForm.OnDataGridViewReload +=
                                new PBS_UIApplication.PBSGroupControlBaseForm.DataGridViewReloadEventHandler(DataGridViewReload);
                            copyForm.ShowDialog(this);
                        }
                        break;

                    case "BUTTON_NAME_COM_SETTING":
                        // No reload handler is attached for the account settings form; only the
                        // reload after the switch follows it.
                        using (NoticeDepositCOMSettingForm form = new NoticeDepositCOMSettingForm(groupNO, groupName))
                        {
                            form.ShowDialog(this, true);
                        }
                        break;

                    case "BUTTON_NAME_MENU":
                        this.ReturnToMenu();
                        break;
                }
                // This runs after every case, menu and delete included, and passes the column name
                // "Group_No" together with the group number that was read before the action.
                this.DisplayReload("Group_No", groupNO);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #region コンポーネント デザイナで生成されたコード

        private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is set; the constructor leaves it null and
            // InitializeComponent does not assign it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NoticeDepositGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Name = "NoticeDepositGroupForm";
            this.Text = "通知預金の入金";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows フォーム デザイナで生成されたコード

        #endregion コンポーネント デザイナで生成されたコード
    }
}
