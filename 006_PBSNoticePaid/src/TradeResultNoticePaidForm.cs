/*
 * Shows the payment detail rows of one notice-deposit payment result group in a grid. From this
 * grid the user can print, search, export, view balances and cancel a reserved payment. The
 * constructor stores the group number and display values, fills the screen header through the base
 * class, and hands the base class a parameterised SELECT, a grid style name and the toolbar button
 * names. When the form is shown it applies the normal column layout. Each toolbar press goes
 * through baseFormToolBar_ButtonClick, which shows the wait cursor while it runs. Cancelling
 * checks the row's stored status, asks for confirmation and a rights-holder password, flags the
 * row as the communication target, starts the cancel communication and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIApplication;
using TorreVan;
using PBS_Report;
using System.Diagnostics;
using System.Text;
using PBS_UIControl;
using PBS_Message;
using PBS_COMInterface;

namespace PBS_NoticePaid
{
    /// <summary>
    /// DESファーム銀行 通知支払一覧 取引結果確認画面クラス
    /// </summary>
    internal partial class TradeResultNoticePaidForm : PBSGroupDetailOtherBaseForm
    {
        /// <summary>結果グループ番号</summary>
        private int resultGroupNO;
        /// <summary>サービス名称</summary>
        private string serviceName;
        /// <summary>指定日</summary>
        private string desDate;
        /// <summary>結果メモ</summary>
        private string resultMemo;

        #region ============= 画面イベント処理メソッド =============

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramResultGroupNO">結果グループ番号</param>
        /// <param name="paramServiceCD">サービスコード</param>
        /// <param name="paramDESDate">指定日</param>
        /// <param name="paramResultMemo">結果メモ</param>
        internal TradeResultNoticePaidForm(int paramResultGroupNO, string paramServiceCD, string paramDESDate, string paramResultMemo)
        {
            // コントロールの初期化
            this.InitializeComponent();

            // 画面クラス名を取得
            this.MyClassName = new StackFrame(true).GetMethod().ReflectedType.Name;

            // パラメータの内容をログ出力
            StringBuilder logText = new StringBuilder();
            // The constructor arguments are written to the trace log as one multi-line block, one
            // label and value per line.
            logText.AppendLine("■通知支払取引結果画面情報■");
            logText.Append("結果グループ番号 = ");
            logText.AppendLine(paramResultGroupNO.ToString());
            logText.Append("サービスコード = ");
            logText.AppendLine(paramServiceCD);
            logText.Append("指定日 = ");
            logText.AppendLine(paramDESDate);
            logText.Append("結果メモ = ");
            logText.AppendLine(paramResultMemo);
            NoticePaidLog.WriteLog(LogLevel.TRACE, logText.ToString());

            // プロパティへの情報格納
            this.resultGroupNO = paramResultGroupNO;
            // Only the looked-up service name is kept in a field; the raw service code is used by
            // the switch below and is not stored.
            this.serviceName = PBSBusiness.GetServiceName(paramServiceCD);
            this.desDate = paramDESDate;
            this.resultMemo = paramResultMemo;

            // ボタン不使用フラグ抽出、不使用フラグの初期化
            bool isAccountDetail = false;
            // The two flags and the name start as false and empty, so a service code other than
            // the three listed reaches SetService with an empty name and both flags false.
            bool isLimitDetail = false;

            // 名称の抽出
            string name = "";
            // For example "7800" sets both flags true with the name 通知支払, "7500" sets only
            // isAccountDetail, and "1100" leaves both false with the name 当日残高照会.
            switch (paramServiceCD)
            {
                // サービスコードが1100の場合
                case "1100":
                    isAccountDetail = false;
                    isLimitDetail = false;
                    name = "当日残高照会";
                    break;
                // サービスコードが7500の場合
                case "7500":
                    isAccountDetail = true;
                    isLimitDetail = false;
                    name = "通知支払";
                    break;
                // サービスコードが7800の場合
                case "7800":
                    isAccountDetail = true;
                    isLimitDetail = true;
                    name = "通知支払";
                    break;
            }

            // 画面上部の項目設定を共通クラスの関数にて実施
            base.SetService(name, isAccountDetail, isLimitDetail, this.desDate, this.resultMemo);

            // 明細データ作成
            // 当画面のfmtファイル指定
            this.gridStyleFileName = "NoticePaid_TradeResultNoticePaidForm";

            //-----------------------
            // 情報取得用 SQL 文の作成
            //-----------------------
            //SELECT文
            PBSSQLStatement sqlForDetail = new PBSSQLStatement();
            // Detail_NO and Detail_Branch_NO are selected last because the cancel action reads
            // them from the selected grid row to identify the payment.
            StringBuilder selectSqlText = new StringBuilder();
            selectSqlText.Append("SELECT DISTINCT T_Group_RK_Detail_Paid.Finalized_Status, T_Group_RK_Detail_Paid.Finalized_Accept_DIV, ");
            selectSqlText.Append("FORMAT(T_Group_RK_Detail_Paid.Finalized_Date, '@@/@@') AS Finalized_Date, T_Group_RK_Detail_Paid.Accept_NO, ");
            selectSqlText.Append("Balance.Balance_REQ_Datetime, T_Group_RK_Detail_Paid.Paid_REQ_Datetime, T_Group_RK_Detail_Paid.Cancel_Datetime, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Out_Account_CD, T_Group_RK_Detail_Paid.Out_Account_Memo, T_Group_RK_Detail_Paid.Out_Bank_Name, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Out_Branch_Name, T_Group_RK_Detail_Paid.Out_Yokin_Kind, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Out_Yokin_Kind_Account_NO, T_Group_RK_Detail_Paid.In_Account_CD, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.In_Account_Memo, T_Group_RK_Detail_Paid.In_Bank_Name, T_Group_RK_Detail_Paid.In_Branch_Name, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.In_Yokin_Kind, T_Group_RK_Detail_Paid.In_Yokin_Kind_Account_NO, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Deposit_NO, T_Group_RK_Detail_Paid.Paid_Money, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Transfer_Fee, T_Group_RK_Detail_Paid.Tax, T_Group_RK_Detail_Paid.Interest, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.After_Tax_Interest, T_Group_RK_Detail_Paid.National_Tax, T_Group_RK_Detail_Paid.Local_Tax, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Transfer_Message, T_Group_RK_Detail_Paid.Error_Message, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Out_Bank_Name_Kana, T_Group_RK_Detail_Paid.Out_Branch_Name_Kana, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.In_Bank_Name_Kana, T_Group_RK_Detail_Paid.In_Branch_Name_Kana, ");
            selectSqlText.Append("T_Group_RK_Detail_Paid.Detail_NO, T_Group_RK_Detail_Paid.Detail_Branch_NO ");
            selectSqlText.Append("FROM T_Group_RK_Detail_Paid ");
            // Balance is a derived table holding the latest Balance_REQ_Datetime for each result
            // group and account. The LEFT JOIN keeps payments whose paying account has no balance
            // row and gives them a null balance time.
            selectSqlText.Append("LEFT JOIN (SELECT Result_Group_NO, Account_CD, Max(T_Group_RK_Paid_Balance.Balance_REQ_Datetime) AS Balance_REQ_Datetime ");
            selectSqlText.Append("FROM T_Group_RK_Paid_Balance GROUP BY Result_Group_NO, Account_CD) Balance ");
            selectSqlText.Append("ON (T_Group_RK_Detail_Paid.Out_Account_CD = Balance.Account_CD) AND (T_Group_RK_Detail_Paid.Result_Group_NO = Balance.Result_Group_NO) ");
            selectSqlText.Append("WHERE T_Group_RK_Detail_Paid.Result_Group_NO= ?");

            // The single ? in the WHERE clause is bound to the group number, so the grid holds
            // only this group's payments.
            sqlForDetail.Sql = selectSqlText.ToString();
            sqlForDetail.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, resultGroupNO));
            //Where句、GroupBy句、OrderBy句はこの画面では使用しない
            base.sqlStatement = sqlForDetail;

            //----------------------
            // ツールバー部作成用引数
            //----------------------
            List<string> itemList = new List<string>();
            // Each name other than SEPARATER matches a case in baseFormToolBar_ButtonClick, which
            // dispatches on the button's Name.
            itemList.Add("BUTTON_NAME_PRINT");
            itemList.Add("BUTTON_NAME_RESERVE_CANCEL");
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_SEARCH");
            itemList.Add("BUTTON_NAME_NORMAL");
            itemList.Add("BUTTON_NAME_DETAIL");
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_OUTPUT_FILE");
            itemList.Add("BUTTON_NAME_BALANCE_DATA_DISPLAY");
            itemList.Add("BUTTON_NAME_PREVIOUS");
            itemList.Add("BUTTON_NAME_MENU");
            base.itemList = itemList;

            // データグリッドビューの表示位置
            base.DataGridViewTop = 120;

            // 結果グループ番号で絞ってるので複数選択とその仕様は不要
            this.detailDataGridView.MultiSelect = false;
            // With full-row selection and one selected row, CurrentRow is the single row that
            // printing, balance display and cancellation read their account codes and numbers
            // from.
            this.detailDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// 画面表示時処理
        /// </summary>
        /// <param name="sender">イベント ソース</param>
        /// <param name="e">イベント引数</param>
        private void TradeResultNoticePaidForm_Shown(object sender, EventArgs e)
        {
            // 標準表示にする
            NormalButtonClick();
        }

        #endregion

        #region ================ ボタン処理メソッド ================

        /// <summary>
        /// 標準ボタンクリック
        /// </summary>
        private void NormalButtonClick()
        {
            //預金種目区分、預金種目、普通預金口座番号がデフォルトで非表示とする。
            this.detailDataGridView.Columns["Out_Bank_Name"].Visible = false;
            this.detailDataGridView.Columns["Out_Branch_Name"].Visible = false;
            this.detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = false;
            this.detailDataGridView.Columns["Out_Yokin_Kind"].Visible = false;
            this.detailDataGridView.Columns["In_Bank_Name"].Visible = false;
            this.detailDataGridView.Columns["In_Branch_Name"].Visible = false;
            this.detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = false;
            this.detailDataGridView.Columns["In_Yokin_Kind"].Visible = false;

            // 共通クラスのメソッドを実行する
            base.ChangeNormalDetail("BUTTON_NAME_NORMAL");
        }

        /// <summary>
        /// 予約取消ボタンクリック：選択した行の通知支払を通信で取り消す
        /// </summary>
        private void ReserveCancelButtonClick()
        {
            // Without a current row there is nothing to cancel, so the method ends silently.
            if (this.detailDataGridView.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow row = this.detailDataGridView.CurrentRow;
            // The key values and accept number are copied from the row now. They are then used for
            // the status check, the target update, the operation log and the communication
            // request.
            int detailNO = Convert.ToInt32(row.Cells["Detail_NO"].Value);
            int detailBranchNO = Convert.ToInt32(row.Cells["Detail_Branch_NO"].Value);
            string acceptNO = row.Cells["Accept_NO"].Value.ToString();

            // 受付済(50)・予約済(60、取消に失敗した取引も含む)の支払だけが取り消せる
            PBSSQLStatement statusSql = new PBSSQLStatement();
            // The status is read from the database by group, detail and branch number rather than
            // taken from the grid, so the check uses the stored value even if the grid shows older
            // data.
            statusSql.Sql = "SELECT Status_CD FROM T_Group_RK_Detail_Paid WHERE Result_Group_NO = ? AND Detail_NO = ? AND Detail_Branch_NO = ?";
            statusSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.resultGroupNO));
            statusSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, detailNO));
            statusSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, detailBranchNO));
            string statusCD;
            using (PBSDatabase pdb = new PBSDatabase())
            {
                pdb.DBOpen(PBSBusiness.GetConnectionString());
                statusCD = Convert.ToString(pdb.ExecuteScalar(statusSql));
            }
            // Convert.ToString turns a null scalar or DBNull into an empty string, so a missing
            // row or null status also lands in this branch and is reported as not cancellable.
            if (statusCD != "50" && statusCD != "60")
            {
                NoticePaidLog.WriteLog(LogLevel.Warning, "ReserveCancelButtonClick:W0063:\n取消できない取引です。");
                PBSMessageBox.ShowWarning("W0063:\n取消できない取引です。");
                return;
            }
            // Answering No to the question, which shows the accept number, ends the method before
            // anything is written.
            if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0015:\n受付番号'{0}'の通知支払を取り消してよろしいですか？", acceptNO)) == DialogResult.No)
            {
                return;
            }
            // The password dialog must close with OK; any other result stops the cancel before the
            // target update.
            using (PBSRightsHolderPasswordForm passwordForm = new PBSRightsHolderPasswordForm())
            {
                if (passwordForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 取消の対象は、結果グループのうち通信対象にした行
            using (PBSDatabase pdb = new PBSDatabase())
            {
                pdb.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement targetSql = new PBSSQLStatement();
                // The comparison is evaluated per row, so within the group COM_Target becomes true
                // for the selected detail and false for all others. For example, with details 1-0,
                // 2-0 and 3-0 and 2-0 selected, only 2-0 is flagged.
                targetSql.Sql = "UPDATE T_Group_RK_Detail_Paid SET COM_Target = (Detail_NO = ? AND Detail_Branch_NO = ?) WHERE Result_Group_NO = ?";
                targetSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, detailNO));
                targetSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, detailBranchNO));
                targetSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.resultGroupNO));
                pdb.ExecuteSql(targetSql);
            }
            // The operation log entry records the group number and accept number; it is written
            // after the target flag is stored and before the communication starts.
            PBSBusiness.WriteDeleteOperateLog("通知預金の支払(取引結果)", string.Format("予約取消({0}:{1})", this.resultGroupNO, acceptNO));

            List<COMInterfaceTargetAccount> targetAccount = new List<COMInterfaceTargetAccount>();
            // The target list holds only the selected payment, identified by its paying and
            // receiving account codes plus its detail and branch numbers.
            targetAccount.Add(new COMInterfaceTargetAccount(row.Cells["Out_Account_CD"].Value.ToString(), row.Cells["In_Account_CD"].Value.ToString(), detailNO, detailBranchNO));
            using (COMInterface comInterface = new COMInterface())
            {
                // Start receives this form as its third argument, and the using block disposes the
                // COMInterface as soon as Start returns.
                comInterface.Start(COMInterfaceExecuteType.CancelNoticePaid, new COMInterfaceTarget(this.resultGroupNO, targetAccount), this);
            }

            // 取消の結果を表示
            this.DisplayData();
            // The grid is reloaded first and the normal layout is applied afterwards, so the
            // cancel result appears with the eight bank and account columns hidden.
            NormalButtonClick();
        }

        /// <summary>
        /// 帳票ヘッダの作成日付と作成時間の続きをUpdate_Datetimeカラムから取得
        /// </summary>
        /// <param name="sdate">作成日付出力用変数</param>
        /// <param name="stime">作成時間出力用変数</param>
        /// <param name="targetResultGroupNO">対象の結果グループ番号を整数で渡す (NULLでも可)</param>
        private void GetReportHeaderDateTime(ref string sdate, ref string stime, int? targetResultGroupNO)
        {
            // With a group number, the header date and time come from that group's Update_Datetime
            // in the manage table; with null, both outputs become empty strings.
            if (targetResultGroupNO != null)
            {
                //------
                //SQLの作成
                //------
                //処理で使うマネージテーブル上の列名
                string datetimeCol = "Update_Datetime";

                //テーブル名
                string tableName = "T_Group_RK_Manage_Paid";

                // SQL文にて取得する時刻の文字列書式
                string sqlDateTimeFormat = "HH:mm:ss";

                //SQL文作成
                PBSSQLStatement sql = new PBSSQLStatement();
                // Only fixed table and column names are concatenated into the SQL text; the group
                // number goes in as a bound Int parameter.
                sql.Sql = "SELECT " + tableName + "." + datetimeCol + " FROM " + tableName
                        + " WHERE " + tableName + ".Result_Group_NO = ?";
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetResultGroupNO));

                //-------------
                //SQL文の実行
                //-------------
                DateTime dtCreateTime;
                using (PBSDatabase pdb = new PBSDatabase())
                {
                    pdb.DBOpen(PBSBusiness.GetConnectionString());

                    // The stored value is split into a yyyy/MM/dd date and a 24-hour HH:mm:ss
                    // time, so 2:05:09 PM becomes 14:05:09. The / in the date format is replaced
                    // by the current culture's date separator.
                    dtCreateTime = Convert.ToDateTime(pdb.ExecuteScalar(sql));

                    // SQL文で取得した時刻の書式を変更して出力
                    sdate = dtCreateTime.ToString("yyyy/MM/dd");
                    stime = dtCreateTime.ToString(sqlDateTimeFormat);

                    pdb.DBClose();
                }
            }
            else
            {
                sdate = "";
                stime = "";
            }
        }

        #endregion

        #region ================ ツールバー処理メソッド ================

        /// <summary>
        /// ツールバーボタン押下時処理
        /// </summary>
        /// <param name="sender">イベント ソース</param>
        /// <param name="e">イベント引数</param>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // ボタン入力処理
                switch (e.Button.Name)
                {
                    // 印刷ボタン
                    case "BUTTON_NAME_PRINT":
                        // Printing needs a current row because the report's account code comes
                        // from it; with none, the button does nothing.
                        if (this.detailDataGridView.CurrentRow == null)
                        {
                            break;
                        }
                        // 帳票メインデータ
                        PBSReportDataPool mainData = new PBSReportDataPool()
                        {
                            AccountCD = new List<string> { this.detailDataGridView.CurrentRow.Cells["Out_Account_CD"].Value.ToString() },    //コントロールから取得
                             ServiceName = this.serviceName,                                  // プロパティから取得
                             ResultMemo = this.resultMemo                                     // プロパティから取得
                        };
                        // プロパティから取得
                        if (this.desDate.Length == 4)
                        {
                            // desDate is read as MMDD only when it has exactly four characters, so
                            // "0315" becomes 03月15日 with leading zeros kept. Any other length
                            // leaves DESDate unset.
                            mainData.DESDate = string.Format("{0}月{1}日",
                                                             this.desDate.Substring(0, 2),
                                                             this.desDate.Substring(2, 2));
                        }
                        // 帳票ヘッダデータ
                        mainData.ResultGroupNO = this.resultGroupNO;                          // プロパティから取得
                        // 帳票ヘッダの作成日付と作成時間を求める
                        string sdate = "", stime = "";
                        // The header shows the date and time stored for the group, not the time of
                        // printing.
                        GetReportHeaderDateTime(ref sdate, ref stime, this.resultGroupNO);
                        mainData.HeaderDate = sdate;
                        mainData.HeaderTime = stime;

                        // 帳票ソート項目
                        mainData.SortInfo = this.detailDataGridView.SortInformation;

                        // The report data, including the grid's current sort order, goes to the
                        // print dialog, which is shown modally and disposed when it closes.
                        using (PBSPrintDialogForm printForm = new PBSPrintDialogForm(PBSPrintDialogForm.ControlProcessType.NOTICEPAID, mainData))
                        {
                            // 帳票出力ダイアログを開始する
                            printForm.ShowDialog(this, false);
                        }
                        break;

                    // 予約取消ボタン
                    case "BUTTON_NAME_RESERVE_CANCEL":
                        // The cancel runs its own checks and dialogs while the wait cursor set
                        // above stays in place until the finally block.
                        this.ReserveCancelButtonClick();
                        break;

                    // 検索ボタン
                    case "BUTTON_NAME_SEARCH":
                        // The search dialog is handed the grid control itself rather than a copy
                        // of its data.
                        using (PBSSearchRadioButtonForm searchForm = new PBSSearchRadioButtonForm())
                        {
                            searchForm.DataGridViewControl = this.detailDataGridView;
                            searchForm.ShowDialog(this);
                        }
                        break;

                    // 標準ボタン
                    case "BUTTON_NAME_NORMAL":
                        //標準ボタン
                        NormalButtonClick();
                        break;

                    //詳細ボタン
                    case "BUTTON_NAME_DETAIL":
                        //預金種目区分、預金種目、普通預金口座番号がクリック時に表示。
                        this.detailDataGridView.Columns["Out_Bank_Name"].Visible = true;
                        // These eight visibility changes reverse the ones in NormalButtonClick and
                        // are made before the base class switches to the detail layout.
                        this.detailDataGridView.Columns["Out_Branch_Name"].Visible = true;
                        this.detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = true;
                        this.detailDataGridView.Columns["Out_Yokin_Kind"].Visible = true;
                        this.detailDataGridView.Columns["In_Bank_Name"].Visible = true;
                        this.detailDataGridView.Columns["In_Branch_Name"].Visible = true;
                        this.detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = true;
                        this.detailDataGridView.Columns["In_Yokin_Kind"].Visible = true;

                        // 共通クラスのメソッドを実行する
                        base.ChangeNormalDetail("BUTTON_NAME_DETAIL");
                        break;

                    // ファイル出力ボタン
                    case "BUTTON_NAME_OUTPUT_FILE":
                        using (PBSFileOutputForm outTputForm = new PBSFileOutputForm(PBSFileOutputForm.ControlProcessType.NOTICEPAID))
                        {
                            // OnFileOutput is set to FileOutput, so the group number and sort
                            // order come from this form, while the caller of the delegate supplies
                            // the target, file name and header flag.
                            outTputForm.OnFileOutput = new PBSFileOutputMessageForm.FileOutputEventHandler(this.FileOutput);

                            outTputForm.ShowDialog(this);
                        }
                        break;

                    // 当日残高データ表示
                    case "BUTTON_NAME_BALANCE_DATA_DISPLAY":
                        // The balance list opens for the paying account of the current row,
                        // together with the group number and that account's memo.
                        using (PBS_NoticePaid.BalanceResultListForm display = new BalanceResultListForm(this.resultGroupNO,
                                                                                                        this.detailDataGridView.CurrentRow.Cells["Out_Account_CD"].Value.ToString(),
                                                                                                        this.detailDataGridView.CurrentRow.Cells["Out_Account_Memo"].Value.ToString()))
                        {
                            display.ShowDialog(this);
                        }
                        break;

                    // 前へボタン
                    case "BUTTON_NAME_PREVIOUS":
                        // Closing ends this form and returns to whatever opened it.
                        this.Close();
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

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="outPutTarget">出力方法</param>
        /// <param name="fileName">出力ファイルパス</param>
        /// <param name="columnNameFlag">項目名の出力・非出力フラグ</param>
        private void FileOutput(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag)
        {
            try
            {
                // The cursor is restored in finally even if the export throws. The operation log
                // is written only when Execute returns true.
                this.Cursor = Cursors.WaitCursor;

                //ファイル出力実行
                if (NoticePaidFileOutput.Execute(outPutTarget, fileName, columnNameFlag, this.resultGroupNO, detailDataGridView.SortInformation))
                {
                    //操作ログ書き込み
                    PBSBusiness.WriteDeleteOperateLog("通知預金の支払(取引結果)", "ファイル出力");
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
