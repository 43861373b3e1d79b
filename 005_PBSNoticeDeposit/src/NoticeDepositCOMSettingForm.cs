/*
 * Drives a grid screen for one group of paired withdrawal and deposit accounts: it builds
 * per-detail communication rows, lets the user tick which rows to send, and starts a run for
 * either the same-day balance inquiry or the notice deposit service chosen in the combo box. The
 * constructor rebuilds the group's T_COM_Result_Deposit rows and sets the grid query, toolbar
 * items and combo items on inherited members, and toolbar clicks are routed through
 * baseFormToolBar_ButtonClick to the private handlers. Cell edits live in the grid's DataTable
 * until UpdateNoticeDeposit writes them back, which most database actions do first inside their
 * own transaction. comCheckCount mirrors the number of ticked rows and gates the communication
 * button, while JudgeCOMCheck and CanCOMTarget decide which rows may be ticked. After the first
 * run, resultGroupNO holds the saved result group, and that changes printing, file output, toolbar
 * state and what happens when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorreVan;
using PBS_Message;
using PBS_Report;
using PBS_UIBase;
using PBS_UIApplication;
using PBS_COMInterface;

namespace PBS_NoticeDeposit
{
    /// <summary>
    /// 通知入金通信設定画面
    /// </summary>
    internal partial class NoticeDepositCOMSettingForm : PBSGroupDetailNormalDESDateBaseForm
    {
        #region 定数

        /// <summary>
        /// コンボボックスのデータ位置（当日残高照会、通知入金）
        /// </summary>
        private const string COMBOBOX_BALANCE = "0";
        /// <summary>
        /// Both values are the combo item values and are compared as strings with
        /// DESServiceComboBoxSelectedValue. Several handlers also convert the selected value to
        /// int, and CanCOMTarget turns it back into a string, so both must stay parseable as
        /// integers. COMBOBOX_DEPOSIT is also bound as the T_Data_Balance.Inquiry_DIV value in the
        /// grid query, in RegistCOMResultDeposit and in the balance snapshot.
        /// </summary>
        private const string COMBOBOX_DEPOSIT = "1";

        #endregion

        #region メンバー変数

        /// <summary>
        /// 必要なデザイナー変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// グループ番号
        /// </summary>
        private string groupNO;

        /// <summary>
        /// グループ名
        /// </summary>
        private string groupName;

        /// <summary>
        /// 予約日ー月
        /// </summary>
        private string desMonth = "";

        /// <summary>
        /// 予約日ー日
        /// </summary>
        private string desDay = "";

        /// <summary>
        /// 結果グループ番号
        /// </summary>
        private int? resultGroupNO = null;

        /// <summary>
        /// 振込利用可否
        /// </summary>
        private string isHUUse = "0";

        /// <summary>
        /// 他行振込利用可否
        /// </summary>
        private string isSPCUse = "0";

        /// <summary>
        /// 通知入金執行フラグ
        /// </summary>
        private bool noticeDepositExcuteFlag;

        /// <summary>
        /// 通信対象メッセージ表示フラグ
        /// </summary>
        private bool targetComMessageFlag;

        /// <summary>
        /// 通信対象数（処理ごと）
        /// </summary>
        private int comCheckCount;

        /// <summary>
        /// 詳細表示フラグ
        /// </summary>
        private bool normalDetailFlag;

        /// <summary>
        /// 個数、金額編集前の値
        /// </summary>
        /// <remarks>個数、金額に値が未入力のまま他の列を編集した場合、エラーメッセージを表示。その時に設定する値のを保持しておく。</remarks>
        private string prevEditValue = "";

        #endregion

        #region 列挙子

        /// <summary>
        /// 通信対象チェックタイプ
        /// </summary>
        private enum COMTargetCheckType
        {
            /// <summary>通常</summary>
            Normal,
            /// <summary>照会済みのみ</summary>
            InquiryOnly,
            /// <summary>未照会のみ</summary>
            NotInquiryOnly
        }

        #endregion

        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="paramGroupNO">グループ番号</param>
        /// <param name="paramGroupName">グループ名</param>
        internal NoticeDepositCOMSettingForm(string paramGroupNO, string paramGroupName)
        {
            // Sets the form size and title and registers the Shown and FormClosed handlers, so the
            // initial ticking on display and the save on close are wired before anything else
            // runs.
            InitializeComponent();

            // クラス名
            this.MyClassName = new System.Diagnostics.StackFrame(true).GetMethod().ReflectedType.Name;

            // ログ記録
            StringBuilder paramMessage = new StringBuilder();
            // The group number and name are logged one per line before any database work, so they
            // are on record even if the initialisation below throws.
            paramMessage.AppendLine("■通知入金通信設定画面情報■");
            paramMessage.Append("グループ番号 = ");
            paramMessage.AppendLine(paramGroupNO);
            paramMessage.Append("グループ名 = ");
            paramMessage.AppendLine(paramGroupName);
            NoticeDepositLog.WriteLog(LogLevel.Initial, paramMessage.ToString());

            // 対象グループ番号を保持
            this.groupNO = paramGroupNO;
            // Both values are kept for the form's lifetime: groupNO filters the grid query and the
            // detail inserts and goes into new result group rows, while groupName fills the result
            // memo box and the Group_Name of a new T_Group_RK_Manage_Deposit row.
            this.groupName = paramGroupName;

            // 通知入金情報の初期化
            InitializeCOMResultDeposit();

            // 表示用にグリッド列固定情報を設定
            this.gridStyleFileName = "NoticeDeposit_NoticeDepositCOMSettingForm";

            // データグリッド用のSQL文
            PBSSQLStatement createSQLStatement = new PBSSQLStatement();
            StringBuilder createSQLStatementQuery = new StringBuilder();

            // Grid query: one row per T_COM_Result_Deposit entry matching a detail of this group
            // on In_Account_ID, Out_Account_ID and Detail_NO together, with both accounts' bank
            // and branch names joined in. The column aliases are the names the rest of the form
            // reads from grid cells and DataRows, so renaming any of them breaks those lookups.
            createSQLStatementQuery.Append("SELECT ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.COM_Target, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Finalized_Status, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Finalized_Accept_DIV, ");
            createSQLStatementQuery.Append("  FORMAT(T_COM_Result_Deposit.Transfer_Finalized_Date, '@@月@@日') AS Transfer_Finalized_Date, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Accept_NO, ");
            // The balance columns come from a LEFT OUTER JOIN, so they are null for a withdrawal
            // account with no T_Data_Balance row of the given Inquiry_DIV dated today; the detail
            // row itself is still listed.
            createSQLStatementQuery.Append("  T_Data_Balance.Balance_REQ_Datetime, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Deposit_REQ_Datetime, ");
            createSQLStatementQuery.Append("  Out_M_Account.Account_CD AS Out_Account_CD, ");
            createSQLStatementQuery.Append("  Out_M_Account.Account_Memo AS Out_Account_Memo, ");
            createSQLStatementQuery.Append("  Out_M_Bank.Bank_Name AS Out_Bank_Name, ");
            createSQLStatementQuery.Append("  Out_M_Branch.Branch_Name AS Out_Branch_Name, ");
            createSQLStatementQuery.Append("  Out_M_Account.Yokin_Kind AS Out_Yokin_Kind, ");
            createSQLStatementQuery.Append("  Out_M_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO, ");
            createSQLStatementQuery.Append("  In_M_Account.Account_CD AS In_Account_CD, ");
            createSQLStatementQuery.Append("  In_M_Account.Account_Memo AS In_Account_Memo, ");
            createSQLStatementQuery.Append("  In_M_Bank.Bank_Name AS In_Bank_Name, ");
            createSQLStatementQuery.Append("  In_M_Branch.Branch_Name AS In_Branch_Name, ");
            createSQLStatementQuery.Append("  In_M_Account.Yokin_Kind AS In_Yokin_Kind, ");
            createSQLStatementQuery.Append("  In_M_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO, ");
            createSQLStatementQuery.Append("  T_Data_Balance.Balance, ");
            createSQLStatementQuery.Append("  T_Data_Balance.Paid_Balance, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Unitcount, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Sum_Money, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Transfer_Fee, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Transfer_Message, ");
            // Out_Account_ID, In_Account_ID, Detail_NO and Detail_Branch_NO are the keys used by
            // COMExecute, the delete and copy handlers, AccountSelect and UpdateNoticeDeposit.
            createSQLStatementQuery.Append("  T_Group_Detail_Deposit.Out_Account_ID, ");
            createSQLStatementQuery.Append("  T_Group_Detail_Deposit.In_Account_ID, ");
            createSQLStatementQuery.Append("  T_Group_Detail_Deposit.Detail_NO, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Detail_Branch_NO, ");
            // Status_CD, COM_Type and the two password DIV columns feed JudgeCOMCheck, and the
            // cell-edit checks read Status_CD and COM_Type as well.
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Status_CD, ");
            createSQLStatementQuery.Append("  T_COM_Result_Deposit.Error_Message, ");
            createSQLStatementQuery.Append("  Out_M_Account.Inquiry_Password_DIV, ");
            createSQLStatementQuery.Append("  Out_M_Account.Transfer_Password_DIV, ");
            createSQLStatementQuery.Append("  Out_M_Account.COM_Type, ");
            createSQLStatementQuery.Append("  Out_M_Bank.Bank_Name_Kana AS Out_Bank_Name_Kana, ");
            createSQLStatementQuery.Append("  Out_M_Branch.Branch_Name_Kana AS Out_Branch_Name_Kana, ");
            createSQLStatementQuery.Append("  In_M_Bank.Bank_Name_Kana AS In_Bank_Name_Kana, ");
            createSQLStatementQuery.Append("  In_M_Branch.Branch_Name_Kana AS In_Branch_Name_Kana ");
            createSQLStatementQuery.Append("FROM T_Group_Detail_Deposit INNER JOIN ((((T_COM_Result_Deposit LEFT OUTER JOIN ");
            // Both sides of the date match are formatted to year, month and day text, so any time
            // of day on today's date qualifies and earlier days do not.
            createSQLStatementQuery.Append("  T_Data_Balance ON (T_COM_Result_Deposit.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ? AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd')= Format(Date(),'yyyy/mm/dd'))) ");
            createSQLStatementQuery.Append("  INNER JOIN (M_Account AS Out_M_Account INNER JOIN M_Bank AS Out_M_Bank ON Out_M_Account.Bank_CD = Out_M_Bank.Bank_CD) ");
            createSQLStatementQuery.Append("  ON T_COM_Result_Deposit.Out_Account_ID = Out_M_Account.Account_ID) ");
            createSQLStatementQuery.Append("  INNER JOIN M_Branch AS Out_M_Branch ON (Out_M_Account.Branch_NO = Out_M_Branch.Branch_NO) AND (Out_M_Account.Bank_CD = Out_M_Branch.Bank_CD)) ");
            createSQLStatementQuery.Append("  INNER JOIN ((M_Account AS In_M_Account INNER JOIN M_Bank AS In_M_Bank ON In_M_Account.Bank_CD = In_M_Bank.Bank_CD) ");
            createSQLStatementQuery.Append("  INNER JOIN M_Branch AS In_M_Branch ON (In_M_Account.Branch_NO = In_M_Branch.Branch_NO) AND (In_M_Account.Bank_CD = In_M_Branch.Bank_CD)) ");
            createSQLStatementQuery.Append("  ON T_COM_Result_Deposit.In_Account_ID = In_M_Account.Account_ID) ");
            createSQLStatementQuery.Append("  ON (T_Group_Detail_Deposit.In_Account_ID = T_COM_Result_Deposit.In_Account_ID) AND ");
            createSQLStatementQuery.Append("  (T_Group_Detail_Deposit.Out_Account_ID=T_COM_Result_Deposit.Out_Account_ID) AND ");
            createSQLStatementQuery.Append("  (T_Group_Detail_Deposit.Detail_NO=T_COM_Result_Deposit.Detail_NO) ");
            // Only details of this form's group are listed, since the joins themselves do not
            // restrict T_COM_Result_Deposit by group.
            createSQLStatementQuery.Append("WHERE (((T_Group_Detail_Deposit.Group_NO)= ?))");

            // The query is only stored here in the inherited sqlStatement member; it is not
            // executed in the constructor.
            createSQLStatement.Sql = createSQLStatementQuery.ToString();

            // Parameters are positional, so this order must match the placeholders: the
            // Inquiry_DIV inside the join comes before Group_NO in the text.
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, COMBOBOX_DEPOSIT));
                // 通知入金
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));
                // グループ番号

            this.sqlStatement = createSQLStatement;

            // 利用可能な操作ボタン一覧（利用可か否かはボタンの状態で制御）
            List<string> itemList = new List<string>();
            // The list order is the toolbar order, and each button name here has a matching case
            // in baseFormToolBar_ButtonClick, which dispatches on the same string.
            itemList.Add("BUTTON_NAME_REFERENCE");              // 参照
            itemList.Add("BUTTON_NAME_DELETE");                 // 削除
            itemList.Add("BUTTON_NAME_PRINT");                  // 印刷
            itemList.Add("BUTTON_NAME_COPY");                   // 複写
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_SEARCH");                 // 検索
            itemList.Add("BUTTON_NAME_NORMAL");                 // 通常時
            itemList.Add("BUTTON_NAME_DETAIL");                 // 詳細
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_COM");                    // 通信開始
            itemList.Add("BUTTON_NAME_SELECT_ALL");             // 全通信対象
            itemList.Add("BUTTON_NAME_CANCEL_ALL");             // 通信対象解除
            itemList.Add("BUTTON_NAME_INQUIRY_ONLY");           // 照会済みのみ
            itemList.Add("BUTTON_NAME_NOT_INQUIRY_ONLY");       // 未照会のみ
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_OUTPUT_FILE");            // ファイル出力
            itemList.Add("BUTTON_NAME_PREVIOUS");               // 前画面
            itemList.Add("BUTTON_NAME_MENU");                   // メニューへ戻る
            this.itemList = itemList;

            // 業務区分のコンボボックスアイテム
            List<PBSDESServiceComboBoxItem> desService = new List<PBSDESServiceComboBoxItem>();
            // Balance inquiry is the first item and notice deposit the second; the second value is
            // what COMButtonClick checks before asking for the rights-holder password.
            desService.Add(new PBSDESServiceComboBoxItem("当日残高照会", COMBOBOX_BALANCE));
            desService.Add(new PBSDESServiceComboBoxItem("通知入金", COMBOBOX_DEPOSIT));
            this.DESServiceComboBoxItem = desService;

            // 結果メモのテキストボックスを設定
            this.ResultMemoTextBoxText = groupName;

            // データグリッドビューの位置を初期化
            this.DataGridViewTop = 120;

            // 予約日を画面表示
            this.SelectService(false, false, "", "");

            // 振込利用可否の取得
            this.isHUUse = PBSIniFileIO.ReadIniData("HU", "Use", "0");

            // 他行振込利用可否の取得
            this.isSPCUse = PBSIniFileIO.ReadIniData("SPC", "Use", "0");
        }

        #endregion

        #region イベント

        /// <summary>
        /// 削除ボタン押下処理
        /// </summary>
        private void DeleteButtonClick()
        {
            // 削除確認メッセージ
            String quStr = "";
            // With one or no selected rows the prompt names the current row's withdrawal and
            // deposit accounts, so CurrentRow must be set; ToolBarButtonEnabledChange disables
            // delete when the grid has no rows.
            if (this.detailDataGridView.SelectedRows.Count <= 1)
            {
                // 削除確認メッセージ(単数行の場合)
                quStr = "Q0011:\n出金\n'{0} {1}'\n入金\n'{2} {3}'\nの口座を削除してよろしいですか？";
                object[] args ={
                    this.detailDataGridView.CurrentRow.Cells["Out_Account_CD"].Value.ToString(),
                    this.detailDataGridView.CurrentRow.Cells["Out_Account_Memo"].Value.ToString(),
                    this.detailDataGridView.CurrentRow.Cells["In_Account_CD"].Value.ToString(),
                    this.detailDataGridView.CurrentRow.Cells["In_Account_Memo"].Value.ToString()
                };

                // Fills the four placeholders in order: withdrawal account code and memo, then
                // deposit account code and memo.
                quStr = String.Format(quStr, args);
            }
            else if (this.detailDataGridView.SelectedRows.Count >= 2)
            {
                // 削除確認メッセージ(複数行の場合)
                quStr = String.Format("Q0007:\nこれら{0}個の口座を削除してよろしいですか？", this.detailDataGridView.SelectedRows.Count.ToString());
            }

            // Only an explicit No cancels; on Yes the database work below runs.
            if (PBSMessageBox.ShowQuestionYesNo(quStr) == DialogResult.No)
            {
                // 削除中止の場合、処理終了
                return;
            }

            // Saving pending grid edits and every deletion share one transaction, and the commit
            // is reached only if each step succeeds.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // OPEN
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                // BEGIN
                databaseObject.BeginTransaction();

                // DBを更新
                UpdateNoticeDeposit(databaseObject);

                // 通信結果の件数チェック用SQL
                int comTargetCount = 0;
                // The count is run again for each deleted row, after its result row is removed, to
                // learn whether any other T_COM_Result_Deposit row still uses the same Detail_NO.
                PBSSQLStatement pbsSQLStatement = new PBSSQLStatement();
                pbsSQLStatement.Sql = "SELECT Count(*) FROM T_COM_Result_Deposit WHERE Detail_NO = ?";
                pbsSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer));
                // With no selected rows the current row alone is deleted, mirroring the single-row
                // prompt above.
                if (this.detailDataGridView.SelectedRows.Count != 0)
                {
                    foreach (DataGridViewRow rowData in this.detailDataGridView.SelectedRows)
                    {
                        // Ticked rows are counted so comCheckCount can be lowered after the
                        // commit; for example deleting three rows of which two are ticked takes a
                        // count of 5 down to 3.
                        if (Convert.ToBoolean(rowData.Cells["COM_Target"].Value))
                        {
                            comTargetCount++;
                        }

                        // 通知入金情報を削除
                        CommonFunction.DeleteCOMResultDeposit(Convert.ToInt32(rowData.Cells["Detail_NO"].Value), Convert.ToInt32(rowData.Cells["Detail_Branch_NO"].Value), databaseObject);

                        pbsSQLStatement.SqlParameterList[0].Value = rowData.Cells["Detail_NO"].Value;
                        // A count of zero means the deleted entry was the last for this detail, so
                        // the group's Update_Datetime is refreshed and the group detail is removed
                        // too; if any entry remains the group detail stays.
                        int detailResultCount = Convert.ToInt32(databaseObject.ExecuteScalar(pbsSQLStatement));

                        if (detailResultCount <= 0)
                        {
                            UpdateGroupManageDeposit(groupNO, databaseObject);
                            CommonFunction.DeleteGorupDetailDeposit(this.groupNO, Convert.ToInt32(rowData.Cells["Detail_NO"].Value), databaseObject);
                        }
                    }
                }
                else
                {
                    if (Convert.ToBoolean(this.detailDataGridView.CurrentRow.Cells["COM_Target"].Value))
                    {
                        comTargetCount++;
                    }

                    // 通知入金情報を削除
                    CommonFunction.DeleteCOMResultDeposit(Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value), Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_Branch_NO"].Value), databaseObject);

                    pbsSQLStatement.SqlParameterList[0].Value = this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value;
                    int detailResultCount = Convert.ToInt32(databaseObject.ExecuteScalar(pbsSQLStatement));

                    if (detailResultCount <= 0)
                    {
                        UpdateGroupManageDeposit(groupNO, databaseObject);
                        CommonFunction.DeleteGorupDetailDeposit(this.groupNO, Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value), databaseObject);
                    }
                }

                // COMMIT
                databaseObject.CommitTransaction();

                // 通信対象の件数を調整
                this.comCheckCount -= comTargetCount;
            }

            // データグリッドビューの列固定情報を保存
            this.detailDataGridView.Save(this.gridStyleFileName);

            // データグリッドビューの再表示を行う
            this.DisplayData();

            // グリッド詳細の表示制御
            this.ChangeNormalDetail();

            // ツールバー各ボタンの制御
            this.ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 印刷ボタン押下処理
        /// </summary>
        private void PrintButtonClick()
        {
            // Pending grid edits are committed before the print dialog opens, so the database
            // holds the values shown in the grid.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // OPEN
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                // BEGIN
                databaseObject.BeginTransaction();

                this.UpdateNoticeDeposit(databaseObject);

                // COMMIT
                databaseObject.CommitTransaction();
            }

            // serviceCD selects the printed service name: 7400 with no reserved date, 7700 with
            // one, and 1100 once a result group exists but no notice deposit run has happened in
            // this form. Example: after a balance inquiry run, resultGroupNO is set and
            // noticeDepositExcuteFlag stays false, so 1100 is used even when a date is set.
            string serviceCD = "";
            if (this.desMonth == "")
            {
                serviceCD = "7400";
            }
            else
            {
                serviceCD = "7700";
            }
            if (this.resultGroupNO != null && !this.noticeDepositExcuteFlag)
            {
                serviceCD = "1100";
            }

            // データプールクラスのインスタンスを生成
            PBSReportDataPool printInfo = new PBSReportDataPool();
            // 結果メモをEXCEL出力用にわたす
            printInfo.ResultMemo = this.ResultMemoTextBoxText;

            // Header date and time stay empty strings until a result group exists; after that they
            // are the stored Update_Datetime of that group.
            string headerDate = "";
            string headerTime = "";
            GetReportHeaderDateTime(out headerDate, out headerTime, this.resultGroupNO);

            printInfo.HeaderDate = headerDate;
            printInfo.HeaderTime = headerTime;
            // Service name and reserved date are printed only after a run; the date appears only
            // for 7700, built as month then day, e.g. desMonth "04" and desDay "15" give "04月15日".
            if (this.resultGroupNO != null)
            {
                // 業務名の取得
                printInfo.ServiceName = PBSBusiness.GetServiceName(serviceCD);
                if (serviceCD == "7700")
                {
                    printInfo.DESDate = String.Format("{0}月{1}日", this.desMonth, this.desDay);
                }
            }
            else
            {
                printInfo.ServiceName = "";
            }
            printInfo.GroupNo = groupNO;
            printInfo.SortInfo = this.detailDataGridView.SortInformation;

            // 帳票印刷
            using (PBS_UIApplication.PBSPrintDialogForm printForm = new PBSPrintDialogForm(PBSPrintDialogForm.ControlProcessType.Deposit, printInfo))
            {
                printForm.ShowDialog(this, false);
            }
        }

        /// <summary>
        /// 複写ボタン押下処理
        /// </summary>
        private void CopyButtonClick()
        {
            // Pending edits are committed before the copy dialog opens, because the dialog
            // receives only the current row's Detail_NO and Detail_Branch_NO and the grid row
            // count, not the row values.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // OPEN
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                // BEGIN
                databaseObject.BeginTransaction();

                this.UpdateNoticeDeposit(databaseObject);

                // COMMIT
                databaseObject.CommitTransaction();
            }

            // The third argument is the current number of grid rows; the toolbar disables copy at
            // 200 rows or more and after a notice deposit run.
            using (NoticeDepositAccountCopyForm AccountCopyForm = new NoticeDepositAccountCopyForm(
                Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value),
                Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_Branch_NO"].Value),
                this.detailDataGridView.Rows.Count))
            {
                AccountCopyForm.ShowDialog(this, false);
                // Only an OK result reloads the grid and recounts the ticks; a cancelled copy
                // leaves the grid and comCheckCount as they were.
                if (AccountCopyForm.DialogResult == DialogResult.OK)
                {
                    // データグリッドビューの列固定情報を保存
                    this.detailDataGridView.Save(this.gridStyleFileName);

                    // データグリッドビューの再表示を行う
                    this.DisplayData();

                    // グリッド詳細の表示制御
                    this.ChangeNormalDetail();
                    
                    // 複写時に通信対象にチェックが自動セットされている場合がある為、通信対象数を再カウント
                    this.comCheckCount = 0;
                    // The count is rebuilt from the DataTable bound to the grid rather than
                    // adjusted; e.g. if the reloaded table has 4 rows with COM_Target true,
                    // comCheckCount becomes 4 whatever it was before.
                    DataTable gridDataTable = (DataTable)this.detailDataGridView.DataSource;
                    foreach (DataRow row in gridDataTable.Rows)
                    {
                        if (Convert.ToBoolean(row["COM_Target"]))
                        {
                            this.comCheckCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 検索ボタン押下処理
        /// </summary>
        private void SearchButtonClick()
        {
            // Only the grid control is handed to the search dialog; this handler reloads and saves
            // nothing afterwards.
            using (PBSSearchRadioButtonForm searchForm = new PBSSearchRadioButtonForm())
            {
                // 対象グリッド・SQLを指定して検索画面を表示
                searchForm.DataGridViewControl = this.detailDataGridView;
                searchForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 通常時ボタン押下処理
        /// </summary>
        private void NormalButtonClick()
        {
            // 通常時表示
            this.normalDetailFlag = false;
            // グリッド詳細の表示制御
            this.ChangeNormalDetail();

            // 通常時ボタンに変更
            this.ChangeNormalDetail("BUTTON_NAME_NORMAL");
        }

        /// <summary>
        /// 詳細ボタン押下処理
        /// </summary>
        private void DetailButtonClick()
        {
            // 詳細表示
            this.normalDetailFlag = true;
            // グリッド詳細の表示制御
            this.ChangeNormalDetail();

            // 詳細ボタンに変更
            this.ChangeNormalDetail("BUTTON_NAME_DETAIL");
        }

        /// <summary>
        /// 通信開始ボタン押下処理
        /// </summary>
        private void COMButtonClick()
        {
            // The rights-holder password is asked only for the notice deposit service, and
            // cancelling it stops before any data is saved or sent; balance inquiry skips the
            // prompt.
            if (this.DESServiceComboBoxSelectedValue == COMBOBOX_DEPOSIT)
            {
                using (PBSRightsHolderPasswordForm passworrdForm = new PBSRightsHolderPasswordForm())
                {
                    if (passworrdForm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            // 通信開始
            COMExecute();

            // データグリッドビューの列固定情報を保存
            this.detailDataGridView.Save(this.gridStyleFileName);

            // データグリッドビューの再表示を行う
            this.DisplayData();

            // グリッド詳細の表示制御
            this.ChangeNormalDetail();

            // After a notice deposit run the service button and combo are disabled, so later runs
            // from this form stay on notice deposit, and noticeDepositExcuteFlag also turns copy
            // off and changes the printed service code. The SelectAllButtonClick call that follows
            // re-ticks rows against their reloaded statuses.
            if (this.DESServiceComboBoxSelectedValue == COMBOBOX_DEPOSIT)
            {
                this.noticeDepositExcuteFlag = true;
                this.SetSelectServiceButtonEnalbed(false);
                this.SetDESServiceComboBoxEnalbed(false);
            }

            // 通信対象を全チェック
            this.SelectAllButtonClick();
        }

        /// <summary>
        /// 全通信対象ボタン押下処理
        /// </summary>
        private void SelectAllButtonClick()
        {
            // チェックタイプ（残高照会 or 通知入金）
            int type = Convert.ToInt32(this.DESServiceComboBoxSelectedValue);

            // 通信対象のカウントを初期化
            this.comCheckCount = 0;

            // The service comes from the combo as an int (0 balance, 1 deposit), and each row is
            // ticked only if JudgeCOMCheck with Normal passes. Example in deposit mode: a row with
            // Status_CD 10 but Unitcount 0 is unticked. comCheckCount is rebuilt from scratch
            // here, not adjusted.
            DataTable gridDataTable = (DataTable)this.detailDataGridView.DataSource;

            // 通信対象を一行ずつチェック
            foreach (DataRow rowData in gridDataTable.Rows)
            {
                if (this.JudgeCOMCheck(COMTargetCheckType.Normal, type, rowData))
                {
                    rowData["COM_Target"] = true;
                    this.comCheckCount++;
                }
                else
                {
                    rowData["COM_Target"] = false;
                }
            }

            // ツールバー各ボタンの制御
            this.ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 通信対象解除ボタン押下処理
        /// </summary>
        private void CancelAllButtonClick()
        {
            // 通信対象のカウントを初期化
            this.comCheckCount = 0;

            // Every row is unticked whatever its status; with comCheckCount at zero,
            // ToolBarButtonEnabledChange turns the communication button off.
            DataTable gridDataTable = (DataTable)this.detailDataGridView.DataSource;

            // 通信対象を一行ずつチェック解除
            foreach (DataRow rowData in gridDataTable.Rows)
            {
                rowData["COM_Target"] = false;
            }

            // ツールバー各ボタンの制御
            this.ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 照会済みのみボタン押下処理
        /// </summary>
        private void InquiryOnlyButtonClick()
        {
            // チェックタイプ（残高照会 or 通知入金）
            int type = Convert.ToInt32(this.DESServiceComboBoxSelectedValue);

            // 通信対象のカウントを初期化
            this.comCheckCount = 0;

            // Same pass as SelectAllButtonClick but with InquiryOnly: only Status_CD 10 rows that
            // also meet the service checks are ticked, and every other row is cleared, including
            // rows with 00 that were ticked before.
            DataTable gridDataTable = (DataTable)this.detailDataGridView.DataSource;

            // 入力ステータス：照会済み(10）
            foreach (DataRow rowData in gridDataTable.Rows)
            {
                if (this.JudgeCOMCheck(COMTargetCheckType.InquiryOnly, type, rowData))
                {
                    rowData["COM_Target"] = true;
                    this.comCheckCount++;
                }
                else
                {
                    rowData["COM_Target"] = false;
                }
            }

            // ツールバー各ボタンの制御
            this.ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 未照会のみボタン押下処理
        /// </summary>
        private void NotInquiryOnlyButtonClick()
        {
            // チェックタイプ（残高照会 or 通知入金）
            int type = Convert.ToInt32(this.DESServiceComboBoxSelectedValue);

            // 通信対象のカウントを初期化
            this.comCheckCount = 0;

            // Mirror of InquiryOnlyButtonClick for Status_CD 00; rows with 10 that were ticked are
            // cleared.
            DataTable gridDataTable = (DataTable)this.detailDataGridView.DataSource;

            // 入力ステータス：未照会(00）
            foreach (DataRow rowData in gridDataTable.Rows)
            {
                if (this.JudgeCOMCheck(COMTargetCheckType.NotInquiryOnly, type, rowData))
                {
                    rowData["COM_Target"] = true;
                    this.comCheckCount++;
                }
                else
                {
                    rowData["COM_Target"] = false;
                }
            }

            // ツールバー各ボタンの制御
            this.ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// ファイル出力ボタン押下処理
        /// </summary>
        private void OutputFileButtonClick()
        {
            // FileOutput is attached to the dialog's OnFileOutput event, so the chosen target,
            // file name and column-name flag come back to this form, which runs the output and
            // writes the operation log there.
            using (PBSFileOutputForm outputForm = new PBSFileOutputForm(PBSFileOutputForm.ControlProcessType.Z))
            {
                outputForm.OnFileOutput += new PBSFileOutputMessageForm.FileOutputEventHandler(this.FileOutput);
                outputForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 前画面ボタン押下処理
        /// </summary>
        private void PreviousButtonClick()
        {
            // Closing raises FormClosed, which saves the edits and rebuilds the result group
            // snapshot when a run has happened.
            this.Close();
        }

        /// <summary>
        /// メニューへ戻るボタン押下処理
        /// </summary>
        private void MenuButtonClick()
        {
            this.ReturnToMenu();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ツールバー各ボタンの制御
        /// </summary>
        private void ToolBarButtonEnabledChange()
        {
            // ボタンを初期化
            this.EnabledSet("BUTTON_NAME_REFERENCE", true); // 参照
            // All buttons are reset to enabled first and each rule below only disables, so the
            // rules can run in any order and none of them turns a button back on.
            this.EnabledSet("BUTTON_NAME_DELETE", true);    // 削除
            this.EnabledSet("BUTTON_NAME_PRINT", true);     // 印刷
            this.EnabledSet("BUTTON_NAME_COPY", true);      // 複写
            this.EnabledSet("BUTTON_NAME_SEARCH", true);    // 検索
            this.EnabledSet("BUTTON_NAME_COM", true);       // 通信開始
            this.EnabledSet("BUTTON_NAME_SELECT_ALL", true);// 全通信対象
            this.EnabledSet("BUTTON_NAME_CANCEL_ALL", true);// 通信対象解除
            this.EnabledSet("BUTTON_NAME_INQUIRY_ONLY", true);  // 照会済みのみ
            this.EnabledSet("BUTTON_NAME_NOT_INQUIRY_ONLY", true);  // 未照会のみ
            this.EnabledSet("BUTTON_NAME_OUTPUT_FILE", true);       // ファイルに出力

            // With no rows, every row-based action is off; reference, communication (subject to
            // the count check), file output and the navigation buttons are not touched by this
            // rule.
            if (this.detailDataGridView.Rows.Count == 0)
            {
                // 表示対象が無い場合
                this.EnabledSet("BUTTON_NAME_DELETE", false);
                this.EnabledSet("BUTTON_NAME_PRINT", false);
                this.EnabledSet("BUTTON_NAME_COPY", false);
                this.EnabledSet("BUTTON_NAME_SEARCH", false);
                this.EnabledSet("BUTTON_NAME_SELECT_ALL", false);
                this.EnabledSet("BUTTON_NAME_CANCEL_ALL", false);
                this.EnabledSet("BUTTON_NAME_INQUIRY_ONLY", false);
                this.EnabledSet("BUTTON_NAME_NOT_INQUIRY_ONLY", false);
            }
            else if (this.detailDataGridView.Rows.Count >= 200)
            {
                // 新規上限に既に達している場合
                this.EnabledSet("BUTTON_NAME_REFERENCE", false);
                // Together with the line above, this turns off adding and copying once the grid
                // holds 200 rows, the same cap AccountSelect enforces.
                this.EnabledSet("BUTTON_NAME_COPY", false);
            }

            // This is only right while comCheckCount matches the ticked rows; the handlers that
            // change COM_Target adjust or rebuild the count for that reason.
            if (this.comCheckCount == 0)
            {
                // 通信対象が無い
                this.EnabledSet("BUTTON_NAME_COM", false);
            }

            // Once a result group exists, reference and delete stay off for the rest of this
            // form's life, since resultGroupNO is set but never cleared.
            if (this.resultGroupNO != null)
            {
                this.EnabledSet("BUTTON_NAME_REFERENCE", false);
                this.EnabledSet("BUTTON_NAME_DELETE", false);
            }

            // ファイル出力
            if (this.resultGroupNO == null)
            {
                // Before any run, file output needs at least one row with Status_CD 10 in the
                // bound table; after a run this rule no longer applies and the button stays
                // enabled.
                DataRow[] rows = ((DataTable)this.detailDataGridView.DataSource).Select("Status_CD = '10'");

                //表示対象が0の時は、ファイル出力ボタンを無効
                if (rows.Length == 0)
                {
                    this.EnabledSet("BUTTON_NAME_OUTPUT_FILE", false);
                }
            }

            // 通知入金実行後は複写を無効
            if (this.noticeDepositExcuteFlag)
            {
                this.EnabledSet("BUTTON_NAME_COPY", false);
            }
        }

        /// <summary>
        /// 通知入金情報を初期化
        /// </summary>
        private void InitializeCOMResultDeposit()
        {
            // One transaction calls the DeleteCOMResultDeposit overload that takes only the
            // database object, then inserts one result row per detail of this group through
            // RegistCOMResultDeposit, and commits.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // OPEN
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                // BEGIN
                databaseObject.BeginTransaction();

                // 通信結果を削除
                CommonFunction.DeleteCOMResultDeposit(databaseObject);
                // 通知入金情報を作成
                StringBuilder selectQuery = new StringBuilder();
                PBSSQLStatement createSQLStatement = new PBSSQLStatement();

                selectQuery.Append("SELECT Detail_NO, Out_Account_ID, In_Account_ID ");
                selectQuery.Append("FROM T_Group_Detail_Deposit ");
                selectQuery.Append("WHERE Group_NO= ?");

                createSQLStatement.Sql = selectQuery.ToString();

                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));

                DataTable detailDataTable = new DataTable();

                // Reads Detail_NO and both account IDs for every detail of the group; a group with
                // no details inserts nothing and still commits.
                databaseObject.FillDataTable(detailDataTable, createSQLStatement);

                foreach (DataRow rowData in detailDataTable.Rows)
                {
                    // Values are parsed from their string forms, so a null ID makes int.Parse
                    // throw and the commit below is never reached.
                    this.RegistCOMResultDeposit(int.Parse(rowData["Detail_NO"].ToString()),
                        int.Parse(rowData["Out_Account_ID"].ToString()), int.Parse(rowData["In_Account_ID"].ToString()),
                        databaseObject);
                }

                // COMMIT
                databaseObject.CommitTransaction();
            }
        }

        /// <summary>
        /// 通知入金情報を新規登録
        /// </summary>
        /// <param name="detailNO">明細番号</param>
        /// <param name="outAccountID">出金口座ID</param>
        /// <param name="inAccountID">入金口座ID</param>
        /// <param name="databaseObject">PBSDatabaseオブジェクトのインスタンスを参照</param>
        private void RegistCOMResultDeposit(int detailNO, int outAccountID, int inAccountID, PBSDatabase databaseObject)
        {
            // 照会済チェック
            StringBuilder createQuery = new StringBuilder();
            PBSSQLStatement createSQLStatement = new PBSSQLStatement();

            // First checks whether the withdrawal account already has a T_Data_Balance row dated
            // today with Inquiry_DIV equal to the deposit combo value; any matching row at all
            // counts as inquired.
            createQuery.Append("SELECT Account_ID FROM T_Data_Balance ");
            createQuery.Append("WHERE Account_ID= ? ");
            createQuery.Append("AND Inquiry_DIV= ? ");
            createQuery.Append("AND Format([Balance_REQ_Datetime],'yyyy/mm/dd')= Format(Date(),'yyyy/mm/dd')");

            createSQLStatement.Sql = createQuery.ToString();
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, outAccountID));
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, COMBOBOX_DEPOSIT));

            DataTable dareTable = new DataTable();
            databaseObject.FillDataTable(dareTable, createSQLStatement);

            bool inquiryDoneCheckFlag = false;

            if (dareTable.Rows.Count > 0)
            {
                inquiryDoneCheckFlag = true;
            }

            // 通知入金情報の作成
            createQuery.Remove(0, createQuery.Length);
            createSQLStatement = new PBSSQLStatement();
            createQuery.Append("INSERT INTO T_COM_Result_Deposit ( Detail_NO, Detail_Branch_NO, Out_Account_ID, In_Account_ID, Unitcount, Sum_Money, Transfer_Message, Finalized_Status, Transfer_Status, COM_Result_CD, Status_CD, Error_Message, COM_Target ) ");
            // Detail_Branch_NO is fixed at 1, Unitcount and Sum_Money at 0 and COM_Target at
            // false, so a new row fails the deposit checks in CanCOMTarget until a count and an
            // amount are entered.
            createQuery.Append("VALUES ( ?, 1, ?, ?, 0, 0, '', ?, ?, ?, ?, '', false)");
            createSQLStatement.Sql = createQuery.ToString();
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, detailNO));
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, outAccountID));
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, inAccountID));
            // The last four placeholders are Finalized_Status, Transfer_Status, COM_Result_CD and
            // Status_CD, in that order. An inquiry dated today gives 照会済, 照会済, 00 and Status_CD
            // 10; otherwise two empty strings, 99 and Status_CD 00. Both resulting statuses pass
            // the Normal filter in CanCOMTarget.
            if (inquiryDoneCheckFlag)
            {
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "照会済"));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "照会済"));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "00"));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "10"));
            }
            else
            {
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ""));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ""));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "99"));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "00"));
            }

            databaseObject.ExecuteSql(createSQLStatement);
        }

        /// <summary>
        /// 結果グループ管理情報を保存
        /// </summary>
        /// <param name="paramResultGroupNO">結果グループ番号</param>
        /// <param name="databaseObject">PBSDatabaseオブジェクトのインスタンスを参照</param>
        /// <param name="comFlag">通信が開始されたか</param>
        private void SaveRKNoticeDeposit(int? paramResultGroupNO, PBSDatabase databaseObject, bool comFlag)
        {
            // serviceCD follows the same rule as COMExecute: 1100 for balance inquiry, otherwise
            // 7400 without a reserved date and 7700 with one. DesDate is month and day joined,
            // e.g. "04" and "15" give "0415", and stays empty for the other codes.
            string serviceCD = "";
            string DesDate = "";
            if (this.DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
            {
                serviceCD = "1100";
            }
            else
            {
                if (this.desMonth == "")
                {
                    serviceCD = "7400";
                }
                else
                {
                    serviceCD = "7700";
                    DesDate = this.desMonth + this.desDay;
                }
            }

            // 残高照会結果グループ番号を新規で採番するかチェック
            StringBuilder createQuery = new StringBuilder();
            PBSSQLStatement createSQLStatement = new PBSSQLStatement();
            // A known result group is rewritten in place: its header row is updated, then its old
            // detail and balance snapshots are deleted, so the inserts below replace them rather
            // than add to them.
            if (paramResultGroupNO != null)
            {
                // 更新
                createQuery.Append("UPDATE T_Group_RK_Manage_Deposit SET ");
                createQuery.Append("Service_CD = ?, DES_Date = ?, Result_Memo = ? ");
                // 通信開始時以外は更新日時を変更しない
                if (comFlag)
                {
                    createQuery.Append(", Update_Datetime = now");
                }
                // The leading space keeps the statement valid whether or not the Update_Datetime
                // clause was appended.
                createQuery.Append(" WHERE Result_Group_NO = ?");
                createSQLStatement.Sql = createQuery.ToString();
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, serviceCD));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, DesDate));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.ResultMemoTextBoxText));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                databaseObject.ExecuteSql(createSQLStatement);

                // 結果グループ管理明細を削除
                createSQLStatement.SqlParameterList.Clear();
                // The two deletes share one parameter list holding only the result group number;
                // just the Sql text changes between them.
                createSQLStatement.Sql = "DELETE FROM T_Group_RK_Detail_Deposit WHERE Result_Group_NO = ?";
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                databaseObject.ExecuteSql(createSQLStatement);

                // 照会結果処理の削除
                createSQLStatement.Sql = "DELETE FROM T_Group_RK_Deposit_Balance WHERE Result_Group_NO = ?";
                databaseObject.ExecuteSql(createSQLStatement);
            }
            else
            {
                // 結果グループ番号を採番
                createQuery.Append("INSERT INTO T_Group_RK_Manage_Deposit ( Group_NO, Group_Name, Service_CD, DES_Date, Result_Memo, Update_Datetime) ");
                // Without a result group a new header row is inserted with the group number and
                // name, and Update_Datetime is set here regardless of comFlag.
                createQuery.Append("VALUES(?, ?, ?, ?, ? , now)");
                createSQLStatement.Sql = createQuery.ToString();
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupName));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, serviceCD));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, DesDate));
                createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.ResultMemoTextBoxText));
                databaseObject.ExecuteSql(createSQLStatement);

                // @@IDENTITY is read on the same open connection right after the insert to get the
                // new Result_Group_NO; storing it in the field is what marks this form as having
                // run, and the inserts below use it.
                createSQLStatement.Sql = "SELECT @@IDENTITY";
                createSQLStatement.SqlParameterList.Clear();
                resultGroupNO = Convert.ToInt32(databaseObject.ExecuteScalar(createSQLStatement));
            }

            // 結果グループ管理明細を作成
            createQuery.Remove(0, createQuery.Length);
            // Detail snapshot: copies each T_COM_Result_Deposit row that joins to both accounts,
            // their banks, branches and deposit kinds, stamped with the result group number bound
            // to the single placeholder. Every join is inner, so a row whose account lacks one of
            // those master rows is not copied.
            createQuery.Append("INSERT INTO T_Group_RK_Detail_Deposit ( Result_Group_NO, Detail_NO, Detail_Branch_NO, Out_Account_CD, In_Account_CD, Out_Bank_CD, Out_Bank_Name, Out_Bank_Name_Kana, Out_Branch_NO, Out_Branch_Name, Out_Branch_Name_Kana, Out_Account_Memo, Out_Yokin_Kind_DIV, Out_Yokin_Kind, Out_Yokin_Kind_Account_NO, Out_Account_NO, Out_Subscriber_NO, Out_COM_Type, Out_Method_DIV, Inquiry_Password, Transfer_Password, Cancel_Password_DIV, Cancel_Password, Approval_Password_DIV, Approval_Password, In_Bank_CD, In_Bank_Name, In_Bank_Name_Kana, In_Branch_NO, In_Branch_Name, In_Branch_Name_Kana, In_Account_Memo, In_Yokin_Kind_DIV, In_Yokin_Kind, In_Yokin_Kind_Account_NO, Unitcount, Transfer_Message, Deposit_REQ_Datetime, Sum_Money, Fee_DIV, Transfer_Fee, Accept_NO, Finalized_Status, Transfer_Status, Finalized_Accept_DIV, Transfer_Accept_DIV, Transfer_Finalized_Date, Finalized_Date, COM_Result_CD, Status_CD, Error_Message, COM_Target ) ");
            createQuery.Append("SELECT ");
            // The select list must stay in the insert column order; Transfer_Finalized_Date is
            // selected twice so it fills both Transfer_Finalized_Date and Finalized_Date.
            createQuery.Append("?, T_COM_Result_Deposit.Detail_NO, T_COM_Result_Deposit.Detail_Branch_NO, Out_M_Account.Account_CD, In_M_Account.Account_CD, Out_M_Account.Bank_CD, Out_M_Bank.Bank_Name, Out_M_Bank.Bank_Name_Kana, Out_M_Account.Branch_NO, Out_M_Branch.Branch_Name, Out_M_Branch.Branch_Name_Kana, Out_M_Account.Account_Memo, Out_M_Yokin_Kind.Yokin_Kind_DIV, Out_M_Account.Yokin_Kind, Out_M_Account.Yokin_Kind_Account_NO, Out_M_Account.Account_No, Out_M_Account.Subscriber_NO, Out_M_Account.COM_Type, Out_M_Account.Method_DIV, Out_M_Account.Inquiry_Password, Out_M_Account.Transfer_Password, Out_M_Account.Cancel_Password_DIV, Out_M_Account.Cancel_Password, Out_M_Account.Approval_Password_DIV, Out_M_Account.Approval_Password, In_M_Account.Bank_CD, In_M_Bank.Bank_Name, In_M_Bank.Bank_Name_Kana, In_M_Account.Branch_NO, In_M_Branch.Branch_Name, In_M_Branch.Branch_Name_Kana, In_M_Account.Account_Memo, In_M_Yokin_Kind.Yokin_Kind_DIV, In_M_Account.Yokin_Kind, In_M_Account.Yokin_Kind_Account_NO, T_COM_Result_Deposit.Unitcount, T_COM_Result_Deposit.Transfer_Message, T_COM_Result_Deposit.Deposit_REQ_Datetime, T_COM_Result_Deposit.Sum_Money, T_COM_Result_Deposit.Fee_DIV, T_COM_Result_Deposit.Transfer_Fee, T_COM_Result_Deposit.Accept_NO, T_COM_Result_Deposit.Finalized_Status, T_COM_Result_Deposit.Transfer_Status, T_COM_Result_Deposit.Finalized_Accept_DIV, T_COM_Result_Deposit.Transfer_Accept_DIV, T_COM_Result_Deposit.Transfer_Finalized_Date, T_COM_Result_Deposit.Transfer_Finalized_Date, T_COM_Result_Deposit.COM_Result_CD, T_COM_Result_Deposit.Status_CD, T_COM_Result_Deposit.Error_Message, T_COM_Result_Deposit.COM_Target ");
            createQuery.Append("FROM (((((((T_COM_Result_Deposit ");
            createQuery.Append("INNER JOIN M_Account AS Out_M_Account ON T_COM_Result_Deposit.Out_Account_ID= Out_M_Account.Account_ID ) ");
            createQuery.Append("INNER JOIN M_Account AS In_M_Account ON T_COM_Result_Deposit.In_Account_ID= In_M_Account.Account_ID) ");
            createQuery.Append("INNER JOIN M_Bank AS Out_M_Bank ON Out_M_Account.Bank_CD = Out_M_Bank.Bank_CD) ");
            createQuery.Append("INNER JOIN M_Bank AS In_M_Bank ON In_M_Account.Bank_CD = In_M_Bank.Bank_CD) ");
            createQuery.Append("INNER JOIN M_Branch AS Out_M_Branch ON (Out_M_Account.Branch_NO = Out_M_Branch.Branch_NO) AND (Out_M_Account.Bank_CD = Out_M_Branch.Bank_CD)) ");
            createQuery.Append("INNER JOIN M_Branch AS In_M_Branch ON (In_M_Account.Branch_NO = In_M_Branch.Branch_NO) AND (In_M_Account.Bank_CD = In_M_Branch.Bank_CD)) ");
            createQuery.Append("INNER JOIN M_Yokin_Kind AS Out_M_Yokin_Kind ON Out_M_Account.Yokin_Kind_CD= Out_M_Yokin_Kind.Yokin_Kind_CD) ");
            createQuery.Append("INNER JOIN M_Yokin_Kind AS In_M_Yokin_Kind ON In_M_Account.Yokin_Kind_CD= In_M_Yokin_Kind.Yokin_Kind_CD");
            createSQLStatement.Sql = createQuery.ToString();
            createSQLStatement.SqlParameterList.Clear();
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
            databaseObject.ExecuteSql(createSQLStatement);

            // 照会結果処理を作成
            createQuery.Remove(0, createQuery.Length);
            // Balance snapshot: today's T_Data_Balance rows for the withdrawal accounts in the
            // detail snapshot just written. Grouping on every selected column collapses
            // duplicates, e.g. one withdrawal account used by three details yields one row per
            // distinct balance record instead of three.
            createQuery.Append("INSERT INTO T_Group_RK_Deposit_Balance ( Result_Group_NO, Account_CD, Balance_REQ_Datetime, Balance, Balance_DIV, Paid_Balance, Draw_Money_DIV, Draw_Money ) ");
            createQuery.Append("SELECT ");
            createQuery.Append("T_Group_RK_Manage_Deposit.Result_Group_NO, T_Group_RK_Detail_Deposit.Out_Account_CD , T_Data_Balance.Balance_REQ_Datetime, T_Data_Balance.Balance, T_Data_Balance.Balance_DIV, T_Data_Balance.Paid_Balance, T_Data_Balance.Draw_Money_DIV, T_Data_Balance.Draw_Money ");
            createQuery.Append("FROM (T_COM_Result_Deposit ");
            createQuery.Append("INNER JOIN T_Data_Balance ON (T_COM_Result_Deposit.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV= ? AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd')= Format(Date(),'yyyy/mm/dd'))) ");
            createQuery.Append("INNER JOIN (T_Group_RK_Manage_Deposit ");
            createQuery.Append("INNER JOIN T_Group_RK_Detail_Deposit ON T_Group_RK_Manage_Deposit.Result_Group_NO = T_Group_RK_Detail_Deposit.Result_Group_NO) ON (T_COM_Result_Deposit.Detail_Branch_NO = T_Group_RK_Detail_Deposit.Detail_Branch_NO) AND (T_COM_Result_Deposit.Detail_NO = T_Group_RK_Detail_Deposit.Detail_NO) ");
            createQuery.Append("GROUP BY ");
            createQuery.Append("T_Group_RK_Manage_Deposit.Result_Group_NO, T_Group_RK_Detail_Deposit.Out_Account_CD , T_Data_Balance.Balance_REQ_Datetime, T_Data_Balance.Balance, T_Data_Balance.Balance_DIV, T_Data_Balance.Paid_Balance, T_Data_Balance.Draw_Money_DIV, T_Data_Balance.Draw_Money ");
            // HAVING keeps only the current result group, because the joined detail snapshot table
            // holds rows for every result group.
            createQuery.Append("HAVING(((T_Group_RK_Manage_Deposit.Result_Group_NO)= ?))");
            createSQLStatement.Sql = createQuery.ToString();
            createSQLStatement.SqlParameterList.Clear();
            // The Inquiry_DIV placeholder appears before the HAVING one in the text, so it is added
            // first.
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, COMBOBOX_DEPOSIT));
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
            databaseObject.ExecuteSql(createSQLStatement);

            // 管理テーブルの件数が999件を超えた場合に、999件までに満たす為、古い管理情報を削除
            createSQLStatement.SqlParameterList.Clear();
            // Caps the history: when the count is above 999, the group with the smallest
            // Update_Datetime is removed through PBSBusiness.DeleteGroupRKDeposit. Only one group
            // goes per call, so 1000 groups become 999; if several share the oldest time, the
            // first value ExecuteScalar returns is taken.
            createSQLStatement.Sql = "SELECT COUNT(*) FROM T_Group_RK_Manage_Deposit";
            if (Convert.ToInt32(databaseObject.ExecuteScalar(createSQLStatement)) > 999)
            {
                createSQLStatement.Sql = "SELECT Result_Group_NO FROM T_Group_RK_Manage_Deposit WHERE Update_Datetime = (SELECT Min(Update_Datetime) FROM T_Group_RK_Manage_Deposit)";
                int deleteResultGroupNO = Convert.ToInt32(databaseObject.ExecuteScalar(createSQLStatement));
                PBSBusiness.DeleteGroupRKDeposit(deleteResultGroupNO, databaseObject);
            }
        }

        /// <summary>
        /// 通知入金情報を更新
        /// </summary>
        /// <param name="databaseObject">PBSDatabaseオブジェクトのインスタンスを参照</param>
        private void UpdateNoticeDeposit(PBSDatabase databaseObject)
        {
            // 通知入金情報を更新
            PBSUpdateSQLStatement updateSQLStatement = new PBSUpdateSQLStatement();
            // Writes the four user-editable columns of the grid's DataTable back to
            // T_COM_Result_Deposit, keyed by Detail_NO and Detail_Branch_NO. Each parameter names
            // its source DataTable column, and the list order below must match the placeholder
            // order in this text.
            updateSQLStatement.UpdateSql = "UPDATE T_COM_Result_Deposit SET Unitcount = ?, Sum_Money = ?, Transfer_Message = ?, COM_Target = ? WHERE Detail_NO = ? AND Detail_Branch_NO = ?";
            updateSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Unitcount", SQLDbType.Integer, "Unitcount"));
            updateSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Sum_Money", SQLDbType.BigInt, "Sum_Money"));
            updateSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Transfer_Message", SQLDbType.VarChar, "Transfer_Message"));
            updateSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("COM_Target", SQLDbType.Bit, "COM_Target"));
            updateSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_NO", SQLDbType.Integer, "Detail_NO"));
            updateSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_Branch_NO", SQLDbType.Integer, "Detail_Branch_NO"));

            // The DataTable bound to the grid is the source; every caller opens and begins a
            // transaction beforehand and commits afterwards.
            databaseObject.UpdateDataTable((DataTable)this.detailDataGridView.DataSource, updateSQLStatement);
        }

        /// <summary>
        /// 通信対象チェック切替
        /// </summary>
        /// <param name="isON">通信対象チェックＯＮ／ＯＦＦ</param>
        /// <param name="rowData">切替行のデータ</param>
        private void COMCheckOnOff(bool isON, DataRow rowData)
        {
            // The previous tick decides whether comCheckCount moves, so it changes by one only on
            // a real transition; unticking an unticked row or ticking a ticked one leaves it
            // unchanged.
            bool nowStatus = Convert.ToBoolean(rowData["COM_Target"]);

            bool comCheckOK;

            // Turning off never runs the eligibility check; turning on does, and a failed check
            // forces the row off instead.
            if (isON == false)
            {
                comCheckOK = false;
            }
            else
            {
                // チェックタイプ（通常）
                COMTargetCheckType checkType = COMTargetCheckType.Normal;
                // 通信対象のチェック
                comCheckOK = this.JudgeCOMCheck(checkType, Convert.ToInt32(this.DESServiceComboBoxSelectedValue), rowData);
            }

            // Example: a ticked row that no longer passes (nowStatus true, comCheckOK false) is
            // cleared and the count drops by one.
            if (comCheckOK == false)
            {
                rowData["COM_Target"] = false;

                if (nowStatus)
                {
                    this.comCheckCount--;
                }
            }
            else
            {
                rowData["COM_Target"] = true;

                if (nowStatus == false)
                {
                    this.comCheckCount++;
                }
            }
        }

        /// <summary>
        /// 通信対象の判定
        /// </summary>
        /// <param name="checkType">通信対象のチェックタイプ</param>
        /// <param name="service">サービスタイプ</param>
        /// <param name="rowData">行データ</param>
        /// <returns>チェック結果</returns>
        private bool JudgeCOMCheck(COMTargetCheckType checkType, int service, DataRow rowData)
        {
            // Converts the row values to the strings CanCOMTarget compares. Sum_Money goes through
            // Convert.ToInt64 first, so a stored zero becomes exactly "0", while Unitcount is
            // compared in its plain string form.
            return CanCOMTarget(checkType
                                , service
                                , rowData["Unitcount"].ToString()
                                , Convert.ToInt64(rowData["Sum_Money"]).ToString()
                                , rowData["Status_CD"].ToString()
                                , rowData["COM_Type"].ToString()
                                , rowData["Inquiry_Password_DIV"].ToString()
                                , rowData["Transfer_Password_DIV"].ToString()
                                );
        }

        /// <summary>
        /// 通信対象判定
        /// </summary>
        /// <param name="checkType">チェックタイプ</param>
        /// <param name="service">業務名</param>
        /// <param name="unitcount">口数</param>
        /// <param name="sumMoney">金額</param>
        /// <param name="statusCD">ステータス</param>
        /// <param name="outCOMType">出金口座通信タイプ</param>
        /// <param name="outInquiryPasswordDIV">出金口座照会パスワード設定区分</param>
        /// <param name="outTransferPasswordDIV">出金口座依頼人コード設定区分</param>
        /// <returns>通信対象の判定結果</returns>
        private bool CanCOMTarget(COMTargetCheckType checkType, int service, string unitcount, string sumMoney, string statusCD, string outCOMType, string outInquiryPasswordDIV, string outTransferPasswordDIV)
        {
            // 選択したチェックタイプによる判定
            switch (checkType)
            {
                // The status filter runs first: Normal accepts 00 or 10, InquiryOnly only 10 and
                // NotInquiryOnly only 00, and any other status returns false before the service
                // checks.
                case COMTargetCheckType.Normal:
                    // チェックタイプが通常の場合、ステータスが未照会、照会済み以外の場合はチェックしない
                    if (statusCD != "00" && statusCD != "10")
                    {
                        return false;
                    }
                    break;
                case COMTargetCheckType.InquiryOnly:
                    // チェックタイプが照会済みのみの場合、ステータスが照会済み以外の場合はチェックしない
                    if (statusCD != "10")
                    {
                        return false;
                    }
                    break;
                case COMTargetCheckType.NotInquiryOnly:
                    // チェックタイプが未照会のみの場合、ステータスが未照会以外の場合はチェックしない
                    if (statusCD != "00")
                    {
                        return false;
                    }
                    break;
            }

            // service is the combo value as an int, turned back into a string here, so 0 selects
            // the balance rules and any other value the deposit rules. Balance needs only a
            // non-zero inquiry password DIV; deposit also needs a non-zero count, amount and
            // transfer password DIV.
            if (service.ToString() == COMBOBOX_BALANCE)
            {
                // 業務が当日残高照会の場合

                // 照会用パスワードの設定区分が0の場合はチェックしない
                if (outInquiryPasswordDIV == "0")
                {
                    return false;
                }
            }
            else
            {
                // 業務が通知入金の場合

                // 口数が0件の場合はチェックしない
                if (unitcount == "0")
                {
                    return false;
                }

                // 金額が0件の場合はチェックしない
                if (sumMoney == "0")
                {
                    return false;
                }

                // 照会用パスワードの設定区分が0の場合はチェックしない
                if (outInquiryPasswordDIV == "0")
                {
                    return false;
                }

                // 依頼人コードの設定区分が0の場合はチェックしない
                if (outTransferPasswordDIV == "0")
                {
                    return false;
                }
            }

           // Last, the row's connection type must be enabled in the settings file: COM_Type 0
           // needs HU Use other than 0, and any other COM_Type needs SPC Use other than 0. Example
           // in deposit mode: Status 10, Unitcount 2, Sum_Money 50000, both password DIVs 1,
           // COM_Type 1 and SPC Use 0 returns false here.
           if (outCOMType == "0")
            {
                // 振込利用可否
                if (this.isHUUse == "0")
                {
                    return false;
                }
            }
            else        // 全銀接続
            {
                // 他行振込利用可否
                if (this.isSPCUse == "0")
                {
                    return false;
                }
            }

            // Reached only when every check that applies to the status, service and connection
            // type has passed.
            return true;
        }

        /// <summary>
        /// 通信開始
        /// </summary>
        private void COMExecute()
        {
            // 事前にDBを更新
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // First transaction: the run is logged and grid edits are committed, so the
                // database holds the on-screen values before the communication interface starts.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 通信している業務名を取得
                string serviceCD = "";
                // Same service code rule as SaveRKNoticeDeposit; here the code is used only to
                // look up the service name for the operation log.
                if (this.DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
                {
                    serviceCD = "1100";
                }
                else
                {
                    if (this.desMonth == "")
                    {
                        serviceCD = "7400";
                    }
                    else
                    {
                        serviceCD = "7700";
                    }
                }

                string serviceName = PBSBusiness.GetServiceName(serviceCD);

                // 操作履歴（削除）に通信情報を出力
                string operateName = "通知預金の入金";
                string logMessage = "";
                logMessage = string.Format("通信({0}:{1})", this.groupNO, serviceName);
                // The message joins group number and service name, e.g. group "G01" gives 通信(G01:)
                // followed by the looked-up name and a closing bracket.
                PBSBusiness.WriteDeleteOperateLog(operateName, logMessage);

                this.UpdateNoticeDeposit(databaseObject);
                databaseObject.CommitTransaction();
            }

            // 通信インターフェイスに渡す用の口座一覧を作成
            List<COMInterfaceTargetAccount> targetAccount = new List<COMInterfaceTargetAccount>();
            // Ticked rows are taken in grid display order. In balance mode each withdrawal account
            // is sent once: ticked rows with Out_Account_ID 5, 5 and 7 yield two entries, 5 and 7,
            // while deposit mode sends all three. The ID list is filled in both modes but only
            // consulted in balance mode.
            List<int> ibankingList = new List<int>();   // 追加済み出金口座リスト
            foreach (DataGridViewRow row in this.detailDataGridView.Rows)
            {
                if (Convert.ToBoolean(row.Cells["COM_Target"].Value))
                {
                    if (this.DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE &&
                        ibankingList.IndexOf(Convert.ToInt32(row.Cells["Out_Account_ID"].Value)) >= 0)
                        continue;

                    // Detail_Branch_NO is passed as Int16, and Convert.ToInt16 throws if the value
                    // does not fit that range.
                    COMInterfaceTargetAccount targetData = new COMInterfaceTargetAccount(
                        Convert.ToInt32(row.Cells["Out_Account_ID"].Value),
                        Convert.ToInt32(row.Cells["In_Account_ID"].Value),
                        Convert.ToInt32(row.Cells["Detail_NO"].Value),
                        Convert.ToInt16(row.Cells["Detail_Branch_NO"].Value));
                    targetAccount.Add(targetData);
                    ibankingList.Add(Convert.ToInt32(row.Cells["Out_Account_ID"].Value));
                }
            }

            // 通信インターフェイスに渡すデータを作成
            COMInterfaceTarget targetpParameter;
            // The three constructor overloads select the mode: balance inquiry passes
            // COMInterfaceBalanceInquiry.Target, deposit with a reserved date passes month and day
            // joined, and deposit without one passes only the group and accounts.
            if (this.DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
            {
                targetpParameter = new COMInterfaceTarget(this.groupNO, targetAccount, COMInterfaceBalanceInquiry.Target);
            }
            else
            {
                if (this.desMonth != "")
                {
                    targetpParameter = new COMInterfaceTarget(this.groupNO, targetAccount, this.desMonth + this.desDay);
                }
                else
                {
                    targetpParameter = new COMInterfaceTarget(this.groupNO, targetAccount);
                }
            }

            // 通信インターフェイスを起動
            using (COMInterface comInterface = new COMInterface())
            {
                // The form is passed as the third argument, and the interface object is disposed
                // as soon as Start returns.
                comInterface.Start(COMInterfaceExecuteType.NoticeDeposit, targetpParameter, this);
            }

            // 結果グループ番号を保存
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // Second transaction, after the interface returns: the result group is saved with
                // comFlag true so its Update_Datetime is refreshed. On the first run resultGroupNO
                // is null, so a new group is created and the field is set.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 結果グループ番号を保存
                SaveRKNoticeDeposit(this.resultGroupNO, databaseObject, true);

                databaseObject.CommitTransaction();
            }
        }

        /// <summary>
        /// 通知入金管理テーブル（T_Group_Manage_Deposit）のアップデート
        /// </summary>
        private void UpdateGroupManageDeposit(string paramGroupNO, PBSDatabase databaseObject)
        {
            // 処理日時を更新
            StringBuilder createQuery = new StringBuilder();
            PBSSQLStatement createSQLStatement = new PBSSQLStatement();

            // Only the group's Update_Datetime changes; the callers run this when a detail is
            // added or removed.
            createQuery.Append("UPDATE T_Group_Manage_Deposit SET ");
            createQuery.Append("Update_Datetime = now ");
            createQuery.Append("WHERE Group_NO = ?");

            createSQLStatement.Sql = createQuery.ToString();
            createSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, paramGroupNO));

            databaseObject.ExecuteSql(createSQLStatement);
        }

        /// <summary>
        /// グリッド詳細の表示制御
        /// </summary>
        private void ChangeNormalDetail()
        {
            // 表示設定を切り替える
            this.detailDataGridView.Columns["Out_Bank_Name"].Visible = this.normalDetailFlag;
            // All eight bank, branch and deposit-kind columns follow normalDetailFlag together,
            // and each name must be a column of the grid query.
            this.detailDataGridView.Columns["Out_Branch_Name"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["Out_Yokin_Kind"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Bank_Name"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Branch_Name"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Yokin_Kind"].Visible = this.normalDetailFlag;
        }

        /// <summary>
        /// 帳票の印字に必要なヘッダー日付、ヘッダー時刻を取得
        /// </summary>
        /// <param name="sdate">ヘッダー日付</param>
        /// <param name="stime">ヘッダー時刻</param>
        /// <param name="targetResultGroupNO">対象の結果グループ番号</param>
        private void GetReportHeaderDateTime(out string sdate, out string stime, int? targetResultGroupNO)
        {
            // With a result group, reads its Update_Datetime on a separate connection without a
            // transaction and formats it as yyyy/MM/dd and 24-hour HH:mm:ss; without one, both out
            // values are set to empty strings so every path assigns them.
            if (targetResultGroupNO != null)
            {
                PBSSQLStatement selectSqlStatement = new PBSSQLStatement();

                selectSqlStatement.Sql = "SELECT T_Group_RK_Manage_Deposit.Update_Datetime FROM T_Group_RK_Manage_Deposit WHERE T_Group_RK_Manage_Deposit.Result_Group_NO = ?";
                selectSqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, targetResultGroupNO));

                using (PBSDatabase databaseObject = new PBSDatabase())
                {
                    databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                    DateTime updateDateTime = Convert.ToDateTime(databaseObject.ExecuteScalar(selectSqlStatement));

                    sdate = updateDateTime.ToString("yyyy/MM/dd");
                    stime = updateDateTime.ToString("HH:mm:ss");

                    databaseObject.DBClose();
                }
            }
            else
            {
                sdate = "";
                stime = "";
            }
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// 通知入金通信設定画面表示後
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        private void NoticeDepositCOMSettingForm_Shown(object sender, EventArgs e)
        {
            // On first display the service button is disabled, every eligible row is ticked and
            // the plain column layout is applied through NormalButtonClick.
            this.SetSelectServiceButtonEnalbed(false);

            // 描画時に通信対象を全件チェック
            this.SelectAllButtonClick();

            // 各ボタンの描画状態を通常に設定する
            this.NormalButtonClick();
        }

        /// <summary>
        /// フォーム閉じた時のイベント
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        private void NoticeDepositCOMSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 通信を実行していない場合は何もしない
            if (resultGroupNO == null)
            {
                return;
            }

            // データベース更新
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // Only after a run: edits are committed and the snapshot is rebuilt with comFlag
                // false, so its detail rows reflect the final grid while Update_Datetime keeps the
                // time of the last run.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                databaseObject.BeginTransaction();

                UpdateNoticeDeposit(databaseObject);
                SaveRKNoticeDeposit(resultGroupNO, databaseObject, false);
                databaseObject.CommitTransaction();
            }
        }

        #endregion

        #region その他

        #region ツールバークリック時の処理

        /// <summary>
        /// ツールバーボタンがクリックされた
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                // The wait cursor is restored in the finally block even if a handler throws.
                this.Cursor = Cursors.WaitCursor;

                // Commits any cell still in edit so its value is in the grid before a handler
                // reads or saves it; this also raises CellEndEdit and its validation first.
                this.detailDataGridView.EndEdit();

                // Buttons are matched by the names registered in the constructor's item list.
                switch (e.Button.Name)
                {
                    case "BUTTON_NAME_REFERENCE":       // 参照
                        this.ReferenceButtonClick();
                        break;
                    case "BUTTON_NAME_DELETE":          // 削除
                        this.DeleteButtonClick();
                        break;
                    case "BUTTON_NAME_PRINT":           // 印刷
                        this.PrintButtonClick();
                        break;
                    case "BUTTON_NAME_COPY":            // 複写
                        this.CopyButtonClick();
                        break;
                    case "BUTTON_NAME_SEARCH":          // 検索
                        this.SearchButtonClick();
                        break;
                    case "BUTTON_NAME_NORMAL":          // 通常時
                        this.NormalButtonClick();
                        break;
                    case "BUTTON_NAME_DETAIL":          // 詳細
                        this.DetailButtonClick();
                        break;
                    case "BUTTON_NAME_COM":             // 通信開始
                        this.COMButtonClick();
                        break;
                    case "BUTTON_NAME_SELECT_ALL":      // 全通信対象
                    case "BUTTON_NAME_CANCEL_ALL":      // 通信対象解除
                    case "BUTTON_NAME_INQUIRY_ONLY":    // 照会済みのみ
                    case "BUTTON_NAME_NOT_INQUIRY_ONLY":// 未照会のみ
                        // The four tick-changing buttons are refused while the grid is sorted by
                        // COM_Target. The warning shows once, and targetComMessageFlag stays true
                        // until an allowed press or a cell click under another sort clears it, so
                        // repeated presses stay silent.
                        if (this.detailDataGridView.PrevSorted == this.detailDataGridView.Columns["COM_Target"].Name)
                        {       // 並べ替えのキーとなっている項目を編集できないメッセージを表示
                            if (!this.targetComMessageFlag)
                            {     
                                // ログ出力
                                NoticeDepositLog.WriteLog(LogLevel.Warning, "baseFormToolBar_ButtonClick:" + string.Format("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。"));
                                // メッセージ
                                PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                                this.targetComMessageFlag = true;
                            }
                        }
                        else
                        {
                            this.targetComMessageFlag = false;
                            switch (e.Button.Name)
                            {
                                case "BUTTON_NAME_SELECT_ALL":      // 全通信対象
                                    this.SelectAllButtonClick();
                                    break;
                                case "BUTTON_NAME_CANCEL_ALL":      // 通信対象解除
                                    this.CancelAllButtonClick();
                                    break;
                                case "BUTTON_NAME_INQUIRY_ONLY":    // 照会済みのみ
                                    this.InquiryOnlyButtonClick();
                                    break;
                                case "BUTTON_NAME_NOT_INQUIRY_ONLY":// 未照会のみ
                                    this.NotInquiryOnlyButtonClick();
                                    break;
                            }
                        }
                        break;
                    case "BUTTON_NAME_OUTPUT_FILE":     // ファイルに出力
                        this.OutputFileButtonClick();
                        break;
                    case "BUTTON_NAME_PREVIOUS":        // 前画面
                        this.PreviousButtonClick();
                        break;
                    case "BUTTON_NAME_MENU":            // メニューへ戻る
                        this.MenuButtonClick();
                        break;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region 各コントロールを操作した時の処理（オーバーライド)

        /// <summary>
        /// 業務区分コンボボックスのインデックスが変更された
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        protected override void desServiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // For balance, SelectService gets an empty date and the service button is
                // disabled; for deposit, the stored month and day are passed when desMonth is set.
                // desMonth and desDay are kept across switches, and every row is re-ticked
                // afterwards because the two services use different rules.
                if (this.DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
                {
                    this.SelectService(false, false, "", "");
                    this.SetSelectServiceButtonEnalbed(false);
                }
                else
                {
                    if (this.desMonth == "")
                    {
                        this.SelectService(true, false, "", "");
                    }
                    else
                    {
                        this.SelectService(true, true, this.desMonth, this.desDay);
                    }
                    this.SetSelectServiceButtonEnalbed(true);
                }
                // 通信対象を全チェック
                this.SelectAllButtonClick();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 業務選択ボタンが押された
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        protected override void selectServiceButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The dialog opens with the current reserved date. On OK, a date-bound choice
                // stores its month and day and any other choice clears both to empty, which the
                // rest of the form treats as no reserved date (7400 rather than 7700); cancel
                // changes nothing.
                using (PBSServiceSelectNormalForm selectServiceForm = new PBSServiceSelectNormalForm(this.desMonth, this.desDay))
                {
                    selectServiceForm.ShowDialog(this);
                    if (selectServiceForm.DialogResult == DialogResult.OK)
                    {
                        // 予約日指定の業務か否か
                        if (selectServiceForm.Service)
                        {
                            this.desMonth = selectServiceForm.Month;
                            this.desDay = selectServiceForm.Day;
                        }
                        else
                        {
                            this.desMonth = "";
                            this.desDay = "";
                        }
                        this.SelectService(true, selectServiceForm.Service, this.desMonth, this.desDay);
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// セルの編集が終了した
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        protected override void detailDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Only Unitcount and Sum_Money are validated here; Transfer_Message edits pass
                // through untouched.
                int colIndex = this.detailDataGridView.CurrentCell.ColumnIndex;

                if (colIndex != this.detailDataGridView.Columns["Unitcount"].Index && colIndex != this.detailDataGridView.Columns["Sum_Money"].Index)
                {
                    return;
                }

                // An emptied cell is rejected and restored to prevEditValue, the text captured
                // when the editor opened in detailDataGridView_EditingControlShowing.
                if (this.detailDataGridView.CurrentRow.Cells[e.ColumnIndex].Value.ToString().Length == 0)
                {
                    // 数字で入力するメッセージを表示
                    // ログ出力
                    NoticeDepositLog.WriteLog(LogLevel.Warning, "detailDataGridView_CellEndEdit:" + string.Format("W0054:\n数字で入力してください。"));
                    // メッセージ
                    PBSMessageBox.ShowWarning("W0054:\n数字で入力してください。");

                    // 編集前の値に戻す
                    this.detailDataGridView.CurrentCell.Value = this.prevEditValue;

                    return;
                }

                // 行データを書き換えるのでDataSourceを取る
                DataGridViewRow row = this.detailDataGridView.Rows[e.RowIndex];
                // JudgeCOMCheck works on the DataRow bound to the edited grid row.
                DataRowView dataRowView = (DataRowView)row.DataBoundItem;
                DataRow rowData = dataRowView.Row;

                // チェックタイプ（通常）
                COMTargetCheckType checkType = COMTargetCheckType.Normal;
                // 通信対象のチェック
                bool comCheckOK = this.JudgeCOMCheck(checkType, Convert.ToInt32(this.DESServiceComboBoxSelectedValue), rowData);

                // A failing row is only unticked here; a row that now passes is not ticked
                // automatically. Example: setting Unitcount to 0 on a ticked deposit row unticks
                // it and lowers comCheckCount by one.
                if (comCheckOK == false)
                {
                    this.COMCheckOnOff(false, rowData);
                    this.ToolBarButtonEnabledChange();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// セルが編集モードになった
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        protected override void detailDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Decides for each edit whether the editor may stay open; calling EndEdit closes
                // it at once, which is how a cell is kept read-only for a given row.
                int colIndex = this.detailDataGridView.CurrentCell.ColumnIndex;
                if (colIndex != this.detailDataGridView.Columns["Unitcount"].Index &&
                    colIndex != this.detailDataGridView.Columns["Sum_Money"].Index &&
                    colIndex != this.detailDataGridView.Columns["Transfer_Message"].Index)
                {
                    return;
                }

                string statusCD = this.detailDataGridView.CurrentRow.Cells["Status_CD"].Value.ToString();
                // Rows whose Status_CD is neither 00 nor 10 cannot have their count, amount or
                // message edited.
                if (statusCD != "00" && statusCD != "10")
                {
                    this.detailDataGridView.EndEdit();
                    return;
                }

                if (colIndex == this.detailDataGridView.Columns["Unitcount"].Index || colIndex == this.detailDataGridView.Columns["Sum_Money"].Index)
                {
                    // prevEditValue is captured before the permission checks, so it also holds the
                    // value of a cell whose edit is then refused.
                    this.prevEditValue = this.detailDataGridView.CurrentCell.Value.ToString();
                    // For count and amount, the settings flag checked depends on the row's
                    // connection type, the same pairing CanCOMTarget uses: COM_Type 0 needs HU
                    // Use, any other type SPC Use.
                    if (this.detailDataGridView.CurrentRow.Cells["COM_Type"].Value.ToString() == "0")       // 振込
                    {
                        // 振込利用可否
                        if (this.isHUUse == "0")
                        {
                            this.detailDataGridView.EndEdit();
                            return;
                        }
                    }
                    else
                    {        // 全銀接続
                        // 他行振込利用可否
                        if (this.isSPCUse == "0")
                        {
                            this.detailDataGridView.EndEdit();
                            return;
                        }
                    }
                }
                else
                {
                    // Transfer_Message can be edited only when SPC Use is not 0 and the row's
                    // COM_Type is not 0.
                    if (this.isSPCUse == "0")
                    {
                        this.detailDataGridView.EndEdit();
                        return;
                    }
                    
                    if (this.detailDataGridView.CurrentRow.Cells["COM_Type"].Value.ToString() == "0")       // 振込
                    {
                        this.detailDataGridView.EndEdit();
                        return;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// データグリッドビューのセルがクリックされた
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント</param>
        protected override void detailDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Any click while the grid is not sorted by COM_Target re-arms the sort warning.
                if (this.detailDataGridView.PrevSorted != "COM_Target")
                {
                    this.targetComMessageFlag = false;
                }

                // Header clicks (row index -1) and clicks outside the COM_Target column stop here.
                if (e.RowIndex < 0 || e.ColumnIndex != this.detailDataGridView.Columns["COM_Target"].Index)
                {
                    return;
                }

                if (this.detailDataGridView.PrevSorted == this.detailDataGridView.Columns["COM_Target"].Name)
                {       // 並べ替えのキーとなっている項目を編集できないメッセージを表示
                    if (!this.targetComMessageFlag)
                    {
                        // ログ出力
                        NoticeDepositLog.WriteLog(LogLevel.Warning, "detailDataGridView_CellContentClick:" + string.Format("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。"));
                        // メッセージ
                        PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                        this.targetComMessageFlag = true;
                    }
                    return;
                }
                // The click is allowed, so the warning is re-armed for the next time the grid is
                // sorted by COM_Target.
                this.targetComMessageFlag = false;

                // The shown tick is read from the cell and the opposite state requested;
                // COMCheckOnOff can still refuse a tick, e.g. a deposit row with Sum_Money 0 stays
                // unticked and the count does not change.
                bool nowStatus = Convert.ToBoolean(this.detailDataGridView.Rows[e.RowIndex].Cells["COM_Target"].Value);
                // 行データを書き換えるのでDataSourceを取る
                DataGridViewRow row = this.detailDataGridView.Rows[e.RowIndex];
                DataRowView dataRowView = (DataRowView)row.DataBoundItem;
                DataRow rowData = dataRowView.Row;

                this.COMCheckOnOff(!nowStatus, rowData);

                // ボタン制御
                this.ToolBarButtonEnabledChange();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region フォームメソッド

        /// <summary>
        /// 口座選択画面からデータが戻ってきた時の処理
        /// </summary>
        /// <param name="selectAccountData">通知入金口座情報</param>
        protected override bool AccountSelect(List<PBSSelectAccountData> selectAccountData)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The cap counts every incoming pair, including pairs that will be skipped as
                // existing: 198 rows plus 3 selected gives 201 and rejects them all, while 198
                // plus 2 is allowed.
                if (this.detailDataGridView.Rows.Count + selectAccountData.Count > 200)
                {
                    // 登録制限を超えた場合
                    // ログ出力
                    NoticeDepositLog.WriteLog(LogLevel.Warning, "AccountSelect:" + string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
                    // メッセージ
                    PBSMessageBox.ShowWarning(string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));

                    return true;
                }
                // Holds the Detail_NO of each newly inserted detail, used after the reload to tick
                // only those rows.
                List<int> addDetailNoList = new List<int>();

                using (PBSDatabase databaseObject = new PBSDatabase())
                {
                    databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                    databaseObject.BeginTransaction();
                    
                    PBSSQLStatement insertSQLStatement = new PBSSQLStatement();
                    insertSQLStatement.Sql = "INSERT INTO T_Group_Detail_Deposit (Group_NO, Out_Account_ID, In_Account_ID) VALUES(?,?,?)";
                    insertSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));
                    insertSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer));
                    insertSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer));

                    PBSSQLStatement checkSQLStatement = new PBSSQLStatement();
                    // Each pair is checked against this group first and an existing Group_NO,
                    // Out_Account_ID and In_Account_ID combination is skipped; the check runs on
                    // the same connection as the inserts, so a pair listed twice is added at most
                    // once.
                    checkSQLStatement.Sql = "SELECT COUNT(*) FROM T_Group_Detail_Deposit WHERE Group_NO = ? AND Out_Account_ID = ? AND In_Account_ID = ?";
                    checkSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));
                    checkSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer));
                    checkSQLStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer));

                    PBSSQLStatement seqSQLStatement = new PBSSQLStatement();
                    seqSQLStatement.Sql = "SELECT @@IDENTITY";

                    foreach (PBSSelectAccountData accountData in selectAccountData)
                    {
                        checkSQLStatement.SqlParameterList[1].Value = accountData.FromAccountID;
                        checkSQLStatement.SqlParameterList[2].Value = accountData.ToAccountID;

                        if (Convert.ToInt32(databaseObject.ExecuteScalar(checkSQLStatement)) <= 0)
                        {
                            insertSQLStatement.SqlParameterList[1].Value = accountData.FromAccountID;
                            insertSQLStatement.SqlParameterList[2].Value = accountData.ToAccountID;

                            databaseObject.ExecuteSql(insertSQLStatement);

                            // @@IDENTITY on the same connection right after the insert gives the
                            // new Detail_NO, which RegistCOMResultDeposit uses for the matching
                            // result row.
                            int insertedDetailNo = Convert.ToInt32(databaseObject.ExecuteScalar(seqSQLStatement));

                            this.RegistCOMResultDeposit(insertedDetailNo, accountData.FromAccountID, accountData.ToAccountID, databaseObject);

                            addDetailNoList.Add(insertedDetailNo);
                        }
                    }

                    // The group timestamp and pending grid edits are saved only when something was
                    // added, in the same transaction as the inserts.
                    if (addDetailNoList.Count > 0)
                    {
                        UpdateGroupManageDeposit(groupNO, databaseObject);

                        this.UpdateNoticeDeposit(databaseObject);
                    }

                    databaseObject.CommitTransaction();

                    // When every pair already existed, the grid is not reloaded; the current cell
                    // moves to the first selected pair's existing row and the method returns true.
                    if (addDetailNoList.Count == 0)
                    {
                        // 同じ出金口座、入金口座が見つかった
                        foreach (DataGridViewRow detailRow in this.detailDataGridView.Rows)
                        {
                            if (Convert.ToInt32(detailRow.Cells["Out_Account_ID"].Value) == selectAccountData[0].FromAccountID &&
                                Convert.ToInt32(detailRow.Cells["In_Account_ID"].Value) == selectAccountData[0].ToAccountID)
                            {
                                // カレントセルを発見行に設定
                                this.detailDataGridView.CurrentCell = this.detailDataGridView[0, detailRow.Index];
                                break;
                            }
                        }

                        // 登録できなければ、処理を終了
                        return true;
                    }
                }

                // データグリッドビューの列固定情報を保存
                this.detailDataGridView.Save(this.gridStyleFileName);
                // データグリッドビューの再表示を行う
                this.DisplayData();

                // グリッド詳細の表示制御
                this.ChangeNormalDetail();

                // After the reload each new row goes through COMCheckOnOff(true), so it is ticked
                // and counted only if it passes the Normal checks; with Unitcount and Sum_Money
                // still 0, a new row stays unticked in deposit mode.
                DataTable gridDataTable = (DataTable)this.detailDataGridView.DataSource;

                // 追加した通知入金情報のチェックをON
                foreach (DataRow rowData in gridDataTable.Rows)
                {
                    if (addDetailNoList.IndexOf(Convert.ToInt32(rowData["Detail_NO"].ToString())) >= 0)
                    {
                        this.COMCheckOnOff(true, rowData);
                    }
                }

                // 選択した口座の行を探す
                foreach (DataGridViewRow detailRow in this.detailDataGridView.Rows)
                {
                    // The current cell moves to the row of the first selected pair, whether that
                    // row is new or already existed.
                    if (Convert.ToInt32(detailRow.Cells["Out_Account_ID"].Value) == selectAccountData[0].FromAccountID &&
                        Convert.ToInt32(detailRow.Cells["In_Account_ID"].Value) == selectAccountData[0].ToAccountID)
                    {
                        // カレントセルを発見行に設定
                        this.detailDataGridView.CurrentCell = this.detailDataGridView[0, detailRow.Index];
                        break;
                    }
                }

                this.ToolBarButtonEnabledChange();

                // Returns false only when the grid now holds 200 or more rows; both early exits
                // above return true.
                if (this.detailDataGridView.Rows.Count >= 200)
                    return false;
                else
                    return true;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ファイル出力処理の通知
        /// </summary>
        /// <param name="outPutTarget">ファイルに出力する表示対象データの選択</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="columnNameFlag">列名を転送フラグ</param>
        protected void FileOutput(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // One identifier is filled and the other left at its default: before a run the
                // group number is passed with result group 0, after a run the result group number
                // with an empty group number.
                string paramGroupNO = "";
                int paramResultGroupNO = 0;
                if (this.resultGroupNO == null)
                {
                    paramGroupNO = groupNO;
                }
                else
                {
                    paramResultGroupNO = (int)resultGroupNO;
                }

                // The operation log entry is written only when NoticeDepositFileOutput.Execute
                // returns true.
                if (NoticeDepositFileOutput.Execute(outPutTarget, fileName, columnNameFlag, paramResultGroupNO, this.detailDataGridView.SortInformation, paramGroupNO))
                {
                    string operateName = "通知預金の入金";
                    string logMessage = "ファイル出力";
                    PBSBusiness.WriteDeleteOperateLog(operateName, logMessage);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, then the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NoticeDepositCOMSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Name = "NoticeDepositCOMSettingForm";
            this.Text = "通知預金の入金";
            this.Shown += new System.EventHandler(this.NoticeDepositCOMSettingForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NoticeDepositCOMSettingForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion
    }
}
