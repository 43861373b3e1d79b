/*
 * Shows the detail rows of one notice deposit trade result group and acts on them from the
 * toolbar. The constructor logs its arguments, picks display flags from the service code, and
 * hands the base form a query that joins each detail row to its balance row. The grid opens in
 * simple mode, which hides the bank, branch and account columns; the detail button shows them
 * again. Printing and file output reuse the result group number and the grid's sort information.
 * Reserve cancel checks the stored status, asks for confirmation and a rights holder password,
 * marks the row as the only communication target and starts a cancel through COMInterface.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace PBS_NoticeDeposit
{
    /// <summary>
    /// Keeps the constructor values needed later: resultGroupNO keys every query, the report and
    /// the file output, serviceName and resultMemo feed the report, and desDate feeds both
    /// SetService and the report.
    /// </summary>
    class TradeResultNoticeDepositForm : PBS_UIBase.PBSGroupDetailOtherBaseForm
    {
        #region メンバ

        /// <summary>
        /// 結果グループ番号
        /// </summary>
        private int resultGroupNO;

        /// <summary>
        /// サービス
        /// </summary>
        private string serviceName;

        /// <summary>
        /// 指定日
        /// </summary>
        private string desDate;
        
        /// <summary>
        /// 結果メモ
        /// </summary>
        private string resultMemo;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramResultGroupNO">結果グループ番号</param>
        /// <param name="paramServiceCD">サービスコード</param>
        /// <param name="paramDESDate">指定日</param>
        /// <param name="paramResultMemo">結果メモ</param>
        internal TradeResultNoticeDepositForm(int paramResultGroupNO, string paramServiceCD, string paramDESDate, string paramResultMemo)
        {
			
            this.components = null;

            this.InitializeComponent();

            // StackFrame(true).GetMethod() is this constructor, so MyClassName becomes
            // "TradeResultNoticeDepositForm".
            this.MyClassName = new System.Diagnostics.StackFrame(true).GetMethod().ReflectedType.Name;

            #region イベント、プロパティ設定

            // 画面情報ログ
            System.Text.StringBuilder logMessage = new StringBuilder();
            // The trace entry records the raw arguments one per line, including the service code
            // before it is turned into a service name.
            logMessage.AppendLine("■通知入金取引結果画面情報■");
            logMessage.Append("結果グループ番号 = ");
            logMessage.AppendLine(paramResultGroupNO.ToString());
            logMessage.Append("サービスコード = ");
            logMessage.AppendLine(paramServiceCD);
            logMessage.Append("指定日 = ");
            logMessage.AppendLine(paramDESDate);
            logMessage.Append("結果メモ = ");
            logMessage.AppendLine(paramResultMemo);
            NoticeDepositLog.WriteLog(TorreVan.LogLevel.Trace, logMessage.ToString());

            this.resultGroupNO = paramResultGroupNO;
            // Only the looked-up service name is stored; the code itself is used just once more,
            // in the switch below.
            this.serviceName = TorreVan.PBSBusiness.GetServiceName(paramServiceCD);
            this.desDate = paramDESDate;
            this.resultMemo = paramResultMemo;

            // The flags start false and the type starts empty, so an unlisted code reaches
            // SetService with both flags off and no type. Code 1100 leaves both flags off, 7400
            // sets only the date flag, and 7700 sets both; 7400 and 7700 share the type 通知入金.
            bool dateDisplayFlag = false;
            bool desDisplayFlag = false;
            string targetServiceType = "";
            switch (paramServiceCD)
            {
                case "1100":
                    dateDisplayFlag = false;
                    desDisplayFlag = false;
                    targetServiceType = "当日残高照会";
                    break;
                case "7400":
                    dateDisplayFlag = true;
                    desDisplayFlag = false;
                    targetServiceType = "通知入金";
                    break;
                case "7700":
                    dateDisplayFlag = true;
                    desDisplayFlag = true;
                    targetServiceType = "通知入金";
                    break;
            }
            // SetService receives desDate and resultMemo exactly as they were passed in; the print
            // case formats desDate separately.
            base.SetService(targetServiceType, dateDisplayFlag, desDisplayFlag, desDate, resultMemo);

            this.gridStyleFileName = "NoticeDeposit_TradeResultNoticeDepositForm";

            // グリッド情報SQL

            // 結果ファイルSQL
            TorreVan.PBSSQLStatement resultSql = new TorreVan.PBSSQLStatement();
            System.Text.StringBuilder result = new StringBuilder();
            result.Append("SELECT T_Group_RK_Detail_Deposit.Finalized_Status, T_Group_RK_Detail_Deposit.Finalized_Accept_DIV, ");
            // Finalized_Date is formatted inside the query and aliased back to its own name, so
            // the grid receives the formatted text.
            result.Append("FORMAT(T_Group_RK_Detail_Deposit.Finalized_Date, '@@/@@') AS Finalized_Date, ");
            result.Append("T_Group_RK_Detail_Deposit.Accept_NO, T_Group_RK_Deposit_Balance.Balance_REQ_Datetime, ");
            result.Append("T_Group_RK_Detail_Deposit.Deposit_REQ_Datetime, T_Group_RK_Detail_Deposit.Cancel_Datetime, ");
            result.Append("T_Group_RK_Detail_Deposit.Out_Account_CD, T_Group_RK_Detail_Deposit.Out_Account_Memo, ");
            result.Append("T_Group_RK_Detail_Deposit.Out_Bank_Name, T_Group_RK_Detail_Deposit.Out_Branch_Name, ");
            result.Append("T_Group_RK_Detail_Deposit.Out_Yokin_Kind, T_Group_RK_Detail_Deposit.Out_Yokin_Kind_Account_NO, ");
            result.Append("T_Group_RK_Detail_Deposit.In_Account_CD, T_Group_RK_Detail_Deposit.In_Account_Memo, ");
            result.Append("T_Group_RK_Detail_Deposit.In_Bank_Name, T_Group_RK_Detail_Deposit.In_Branch_Name, ");
            result.Append("T_Group_RK_Detail_Deposit.In_Yokin_Kind, T_Group_RK_Detail_Deposit.In_Yokin_Kind_Account_NO, ");
            result.Append("T_Group_RK_Deposit_Balance.Balance, T_Group_RK_Deposit_Balance.Paid_Balance, ");
            result.Append("T_Group_RK_Detail_Deposit.Unitcount, T_Group_RK_Detail_Deposit.Sum_Money, ");
            result.Append("T_Group_RK_Detail_Deposit.Transfer_Fee, T_Group_RK_Detail_Deposit.Transfer_Message, ");
            result.Append("T_Group_RK_Detail_Deposit.Error_Message, T_Group_RK_Detail_Deposit.Out_Bank_Name_Kana, ");
            result.Append("T_Group_RK_Detail_Deposit.Out_Branch_Name_Kana, T_Group_RK_Detail_Deposit.In_Bank_Name_Kana, ");
            // Detail_NO and Detail_Branch_NO are selected so that ReserveCancelButtonClick can
            // read the row's key from the grid.
            result.Append("T_Group_RK_Detail_Deposit.In_Branch_Name_Kana, T_Group_RK_Detail_Deposit.Detail_NO, ");
            result.Append("T_Group_RK_Detail_Deposit.Detail_Branch_NO ");
            // The LEFT JOIN matches on both the outgoing account code and the result group number.
            // A detail row with no balance row in the same group still appears, and its Balance
            // and Paid_Balance are null.
            result.Append("FROM T_Group_RK_Detail_Deposit LEFT JOIN T_Group_RK_Deposit_Balance ON (T_Group_RK_Detail_Deposit.Out_Account_CD = T_Group_RK_Deposit_Balance.Account_CD) ");
            result.Append("AND (T_Group_RK_Detail_Deposit.Result_Group_NO = T_Group_RK_Deposit_Balance.Result_Group_NO) ");
            result.Append("WHERE T_Group_RK_Detail_Deposit.Result_Group_NO= ?");
            resultSql.Sql = result.ToString();
            // The single ? is bound to the result group number passed in, so only that group's
            // detail rows are listed.
            resultSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Result_Group_NO, paramResultGroupNO));
            this.sqlStatement = resultSql;

            // フォームのツールバーボタンの編集
            System.Collections.Generic.List<string> headerItemList = new System.Collections.Generic.List<string>();

            // 「印刷」ボタン
            headerItemList.Add("BUTTON_NAME_PRINT");

            // 「予約取消」ボタン
            headerItemList.Add("BUTTON_NAME_RESERVE_CANCEL");

            // セパレータ
            headerItemList.Add("SEPARATER");

            // 「絞込」ボタン
            headerItemList.Add("BUTTON_NAME_SEARCH");

            // 「簡単」ボタン
            headerItemList.Add("BUTTON_NAME_NORMAL");

            // 「詳細」ボタン
            headerItemList.Add("BUTTON_NAME_DETAIL");

            // セパレータ
            headerItemList.Add("SEPARATER");

            // 「ファイル出力」ボタン
            headerItemList.Add("BUTTON_NAME_OUTPUT_FILE");

            // 「前画面」ボタン
            headerItemList.Add("BUTTON_NAME_PREVIOUS");

            // 「メニュー」ボタン
            headerItemList.Add("BUTTON_NAME_MENU");

            // These strings are the names the switch in baseFormToolBar_ButtonClick matches;
            // SEPARATER has no case there.
            this.itemList = headerItemList;

            // グリッド位置とサイズを増やす
            base.DataGridViewTop = 120;

            #endregion イベント、プロパティ設定

            // グリッドで選択可能な行数
            this.detailDataGridView.MultiSelect = false;

            // グリッドで選択するセル指定
            this.detailDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// 「簡単」ボタンの処理
        /// </summary>
        private void NormalButtonClick()
        {
            // グリッド非表示設定
            detailDataGridView.Columns["Out_Bank_Name"].Visible = false;
            // All eight bank, branch, account kind and account number columns are hidden. Each
            // name must exist among the grid's columns, because an unknown name makes the column
            // indexer return null and setting Visible then throws.
            detailDataGridView.Columns["Out_Branch_Name"].Visible = false;
            detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = false;
            detailDataGridView.Columns["Out_Yokin_Kind"].Visible = false;
            detailDataGridView.Columns["In_Bank_Name"].Visible = false;
            detailDataGridView.Columns["In_Branch_Name"].Visible = false;
            detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = false;
            detailDataGridView.Columns["In_Yokin_Kind"].Visible = false;

            // ChangeNormalDetail receives the button name. This method also runs from the Shown
            // handler and after a cancel, so the grid opens in simple mode and returns to it.
            ChangeNormalDetail("BUTTON_NAME_NORMAL");
        }

        /// <summary>
        /// 「予約取消」ボタンの処理：選択した行の通知入金を通信で取り消す
        /// </summary>
        private void ReserveCancelButtonClick()
        {
            // With no current row the method simply returns. MultiSelect is off and whole rows are
            // selected, so CurrentRow is the one row the user picked.
            if (this.detailDataGridView.CurrentRow == null)
            {
                return;
            }
            System.Windows.Forms.DataGridViewRow row = this.detailDataGridView.CurrentRow;
            // Detail_NO and Detail_Branch_NO together identify the row within the result group;
            // both the status query and the target update use this pair.
            int detailNO = System.Convert.ToInt32(row.Cells["Detail_NO"].Value);
            int detailBranchNO = System.Convert.ToInt32(row.Cells["Detail_Branch_NO"].Value);
            string acceptNO = row.Cells["Accept_NO"].Value.ToString();

            // 受付済(50)・予約済(60)の入金だけが取り消せる
            TorreVan.PBSSQLStatement statusSql = new TorreVan.PBSSQLStatement();
            // The status is re-read from the table instead of being taken from the grid, so a row
            // that changed since the grid was loaded is judged by its stored value.
            statusSql.Sql = "SELECT Status_CD FROM T_Group_RK_Detail_Deposit WHERE Result_Group_NO = ? AND Detail_NO = ? AND Detail_Branch_NO = ?";
            statusSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Int, this.resultGroupNO));
            statusSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Int, detailNO));
            statusSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Int, detailBranchNO));
            string statusCD;
            using (TorreVan.PBSDatabase db = new TorreVan.PBSDatabase())
            {
                db.DBOpen(TorreVan.PBSBusiness.GetConnectionString());
                // Convert.ToString turns a null or DBNull result into an empty string, which
                // matches neither allowed code, so a missing row is refused like any other status.
                statusCD = System.Convert.ToString(db.ExecuteScalar(statusSql));
            }
            if (statusCD != NoticeDepositBusiness.Status_CD50 && statusCD != NoticeDepositBusiness.Status_CD60)
            {
                // A refused cancel is logged as a warning and shown to the user, and nothing is
                // written to the database.
                NoticeDepositLog.WriteLog(TorreVan.LogLevel.Warning, "ReserveCancelButtonClick:W0063:\n取消できない取引です。");
                PBS_Message.PBSMessageBox.ShowWarning("W0063:\n取消できない取引です。");
                return;
            }
            // The checks run in a fixed order: status, then this yes/no question, then the
            // password form. Answering No, or closing the password form with anything but OK,
            // returns before any update, so COM_Target is left as it was.
            if (PBS_Message.PBSMessageBox.ShowQuestionYesNo(string.Format("Q0015:\n受付番号'{0}'の通知入金を取り消してよろしいですか？", acceptNO)) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            using (PBS_UIApplication.PBSRightsHolderPasswordForm passwordForm = new PBS_UIApplication.PBSRightsHolderPasswordForm())
            {
                if (passwordForm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }

            // 取消の対象は、結果グループのうち通信対象にした行
            using (TorreVan.PBSDatabase db = new TorreVan.PBSDatabase())
            {
                db.DBOpen(TorreVan.PBSBusiness.GetConnectionString());
                TorreVan.PBSSQLStatement targetSql = new TorreVan.PBSSQLStatement();
                // COM_Target is set on every row of the result group to the result of the
                // comparison, so only the chosen row becomes true and all others become false.
                // Choosing detail 3, branch 1 marks (3,1) and clears (3,2) and (4,1). The
                // parameters are positional and follow the three ? in order: detailNO,
                // detailBranchNO, resultGroupNO.
                targetSql.Sql = "UPDATE T_Group_RK_Detail_Deposit SET COM_Target = (Detail_NO = ? AND Detail_Branch_NO = ?) WHERE Result_Group_NO = ?";
                targetSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Int, detailNO));
                targetSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Int, detailBranchNO));
                targetSql.SqlParameterList.Add(new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Int, this.resultGroupNO));
                db.ExecuteSql(targetSql);
            }
            // The operation log is written after the target update and before the communication
            // starts, for example 予約取消(12:A0001).
            TorreVan.PBSBusiness.WriteDeleteOperateLog("通知預金の入金(取引結果)", string.Format("予約取消({0}:{1})", this.resultGroupNO, acceptNO));

            List<PBS_COMInterface.COMInterfaceTargetAccount> targetAccount = new List<PBS_COMInterface.COMInterfaceTargetAccount>();
            // The single target carries the row's outgoing and incoming account codes, read from
            // the grid, together with its two key numbers.
            targetAccount.Add(new PBS_COMInterface.COMInterfaceTargetAccount(row.Cells["Out_Account_CD"].Value.ToString(), row.Cells["In_Account_CD"].Value.ToString(), detailNO, detailBranchNO));
            using (PBS_COMInterface.COMInterface comInterface = new PBS_COMInterface.COMInterface())
            {
                // Start receives the cancel type, the result group with its one target, and this
                // form as owner; the COMInterface is disposed once Start returns.
                comInterface.Start(PBS_COMInterface.COMInterfaceExecuteType.CancelNoticeDeposit, new PBS_COMInterface.COMInterfaceTarget(this.resultGroupNO, targetAccount), this);
            }

            // 取消の結果を表示
            this.DisplayData();
            // DisplayData reloads the grid so the new status appears, and the simple column layout
            // is then applied again to the refreshed grid.
            this.NormalButtonClick();
        }

        /// <summary>
        /// 取引結果ヘッダー用の日時を取得する
        /// </summary>
        /// <param name="sdate">出力する送信日付</param>
        /// <param name="stime">出力する送信時刻</param>
        /// <param name="targetResultGroupNO">検索対象の結果グループ番号</param>
        private void GetReportHeaderDateTime(ref string sdate, ref string stime, int? targetResultGroupNO)
        {
            // HasValue chooses the branch. With a number, the header shows when the group's manage
            // row was last updated; without one, both strings are cleared. The print case passes
            // the int field, which converts to a nullable that has a value.
            if (targetResultGroupNO.HasValue)
            {
                // 結果グループ番号が渡されている場合は、取引結果を印刷する

                TorreVan.PBSSQLStatement sql = new TorreVan.PBSSQLStatement();
                sql.Sql = "SELECT T_Group_RK_Manage_Deposit.Update_Datetime FROM T_Group_RK_Manage_Deposit WHERE T_Group_RK_Manage_Deposit.Result_Group_NO = ?";

                sql.SqlParameterList.Add(
                    new TorreVan.PBSSQLParameter(TorreVan.SQLDbType.Result_Group_NO,
                    targetResultGroupNO));

                using (TorreVan.PBSDatabase db = new TorreVan.PBSDatabase())
                {
                    db.DBOpen(TorreVan.PBSBusiness.GetConnectionString());

                    // The stored timestamp is split into a date and a time with fixed formats, so
                    // a time of 9:05:03 becomes 09:05:03.
                    DateTime dt = Convert.ToDateTime(db.ExecuteScalar(sql));

                    sdate = dt.ToString("yyyy/MM/dd");
                    stime = dt.ToString("HH:mm:ss");

                    db.DBClose();
                }
            }
            else
            {
                // 結果グループ番号が渡されていない場合は、送信結果(編集中)を印刷する
                sdate = "";
                stime = "";
            }
        }

        /// <summary>
        /// Shownイベントハンドラです。
        /// </summary>
        /// <param name="sender">PBSFormオブジェクト</param>
        /// <param name="e">イベント</param>
		private void TradeResultNoticeDepositForm_Shown(object sender, EventArgs e)
        {
            // 「簡単」ボタンの呼出し
			NormalButtonClick();
        }

        /// <summary>
        /// BaseFormのツールバークリック時の処理
        /// </summary>
        /// <param name="sender">ツールバーのオブジェクト</param>
        /// <param name="e">イベント</param>
        protected override void baseFormToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // The wait cursor covers the whole action and is restored in finally, even when a
                // dialog throws.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                switch (e.Button.Name)
                {
                    case "BUTTON_NAME_PRINT":
                        PBS_Report.PBSReportDataPool reportInputData = new PBS_Report.PBSReportDataPool();
                        reportInputData.ServiceName = this.serviceName;
                        reportInputData.ResultMemo = this.resultMemo;
                        // DESDate is set only when desDate has exactly four characters, read as
                        // month then day, so "0315" gives "03月15日". Any other length leaves
                        // DESDate unset.
                        if (this.desDate.Length == 4)
                        {
                            reportInputData.DESDate = string.Format("{0}月{1}日", this.desDate.Substring(0, 2), this.desDate.Substring(2, 2));
                        }
                        reportInputData.ResultGroupNO = this.resultGroupNO;

                        string sdate = "";
                        string stime = "";
                        // sdate and stime are filled through ref; this call always passes the
                        // group number, so both values come from the manage row.
                        this.GetReportHeaderDateTime(ref sdate, ref stime, this.resultGroupNO);

                        reportInputData.HeaderDate = sdate;
                        reportInputData.HeaderTime = stime;

                        // The report receives the grid's SortInformation, the same value that file
                        // output receives.
                        reportInputData.SortInfo = this.detailDataGridView.SortInformation;

                        using (PBS_UIApplication.PBSPrintDialogForm printForm = new PBS_UIApplication.PBSPrintDialogForm(PBS_UIApplication.PBSPrintDialogForm.ControlProcessType.TradeResultNoticeDeposit, reportInputData))
                        {
                            printForm.ShowDialog(this, false);
                        }
                        break;

                    case "BUTTON_NAME_RESERVE_CANCEL":
                        this.ReserveCancelButtonClick();
                        break;

                    case "BUTTON_NAME_SEARCH":
                        using (PBS_UIApplication.PBSSearchRadioButtonForm searchForm = new PBS_UIApplication.PBSSearchRadioButtonForm())
                        {
                            // The search form is given the grid control itself to work on.
                            searchForm.DataGridViewControl = this.detailDataGridView;
                            searchForm.ShowDialog(this);
                        }
                        break;

                    case "BUTTON_NAME_NORMAL":

						NormalButtonClick();
						
                        break;

                    case "BUTTON_NAME_DETAIL":
                        // グリッド表示設定
                        detailDataGridView.Columns["Out_Bank_Name"].Visible = true;
                        // Mirror of NormalButtonClick: the same eight columns are made visible,
                        // and ChangeNormalDetail receives the detail button name.
                        detailDataGridView.Columns["Out_Branch_Name"].Visible = true;
                        detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = true;
                        detailDataGridView.Columns["Out_Yokin_Kind"].Visible = true;
                        detailDataGridView.Columns["In_Bank_Name"].Visible = true;
                        detailDataGridView.Columns["In_Branch_Name"].Visible = true;
                        detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = true;
                        detailDataGridView.Columns["In_Yokin_Kind"].Visible = true;

                        ChangeNormalDetail("BUTTON_NAME_DETAIL");

                        break;

                    case "BUTTON_NAME_OUTPUT_FILE":
                        using (PBS_UIApplication.PBSFileOutputForm form = new PBS_UIApplication.PBSFileOutputForm(PBS_UIApplication.PBSFileOutputForm.ControlProcessType.Other))
                        {
                            // OnFileOutput is assigned rather than added to, so FileOutput is the
                            // only handler on this dialog, and it is called with the chosen
                            // target, file name and column name flag.
                            form.OnFileOutput =
                                new PBS_UIApplication.PBSFileOutputMessageForm.FileOutputEventHandler(FileOutput);
                            form.ShowDialog(this);
                        }
                        break;

                    case "BUTTON_NAME_PREVIOUS":
                        this.Close();
                        break;

                    case "BUTTON_NAME_MENU":
                        this.ReturnToMenu();
                        break;
                }
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// 取引結果ファイル出力処理
        /// </summary>
        /// <param name="outPutTarget">出力対象</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="columnNameFlag">カラム名出力フラグ</param>
        private void FileOutput(PBS_UIApplication.PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // 取引結果ファイル出力
                if (NoticeDepositFileOutput.Execute(outPutTarget, fileName, columnNameFlag, this.resultGroupNO, this.detailDataGridView.SortInformation, ""))
                {
                    // The operation log entry is written only when Execute returns true; Execute
                    // receives the result group, the grid's sort information and an empty last
                    // argument.
                    TorreVan.PBSBusiness.WriteDeleteOperateLog("通知預金の入金(取引結果)", "ファイル出力");
                }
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
            // components is disposed only when it is set; the constructor leaves it null, and
            // InitializeComponent only wires the Shown handler.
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
            // TradeResultNoticeDepositForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Name = "TradeResultNoticeDepositForm";
            this.Text = "取引結果の確認(通知入金)";
            this.Shown += new System.EventHandler(this.TradeResultNoticeDepositForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows フォーム デザイナで生成されたコード

        #endregion コンポーネント デザイナで生成されたコード
    }
}
