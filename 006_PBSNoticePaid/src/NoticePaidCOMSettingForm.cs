/*
 * Lets the user choose which account pairs of one group take part in a same-day balance inquiry or
 * a notice deposit payment, edit each pair's deposit type, amount and message, and start the
 * communication. The constructor rebuilds the result table from the group's detail rows and hands
 * the grid query to the base form. Toolbar actions that write, print, copy or communicate first
 * store the grid's bound DataTable through UpdateNoticePaid, then reload the grid. comCheckCount
 * mirrors the number of checked COM_Target rows and gates the COM button. resultGroupNO is set by
 * the first communication and switches printing, file output and the snapshot saved on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Text;
using TorreVan;
using PBS_Message;
using PBS_UIBase;
using PBS_UIApplication;
using PBS_COMInterface;
using PBS_Report;


namespace PBS_NoticePaid
{
    /// <summary>
    /// 通信設定画面
    /// </summary>
    /// <remarks>
    /// <para>Reference :  ※指定なし</para>
    /// <para>Date      :  2008/09/22</para>
    /// </remarks>
    internal partial class NoticePaidCOMSettingForm : PBSGroupDetailNormalDESDateBaseForm
    {
        /// <summary>
        /// コンボボックスの値帳票区分値
        /// </summary>
        private enum COMTargetCheckType
        {
            /// <summary>
            /// 通常モード
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 照会専用モード
            /// </summary>
            InquiryOnly = 1, 
            /// <summary>
            /// 照会専用モード以外
            /// </summary>
            NotInquiryOnly = 2,
        }

        // 当日残高照会
        private const string COMBOBOX_BALANCE = "0";
        // 通知支払
        private const string COMBOBOX_PAID = "1";
        
        // グループ番号
        private string groupNO;
        // グループ名
        private string groupName;
        /// <summary>
        /// Month and day of the DES date chosen in the service dialog; both stay empty when none is
        /// chosen, and an empty desMonth is what selects service code 7500 instead of 7800 in
        /// printing, saving and communication.
        /// </summary>
        private string desMonth = "";
        private string desDay = "";
        /// <summary>
        /// Number of the saved snapshot in T_Group_RK_Manage_Paid; null until SaveRKNoticePaid
        /// inserts one after the first communication. While it is null, ToolBarButtonEnabledChange
        /// disables file output and the balance list, and closing the form writes nothing.
        /// </summary>
        private Nullable<int> resultGroupNO = null;
        /// <summary>
        /// Usage flags read from the ini file in the constructor, "0" until then; every check
        /// compares them with "0" only, so any other value counts as enabled. isHUUse governs rows
        /// whose COM_Type is "0", isSPCUse every other COM_Type.
        /// </summary>
        private string isHUUse = "0";
        private string isSPCUse = "0";
        // 通知支払の支払実行フラグ
        private bool noticePaidExcuteFlag;
        /// <summary>
        /// Cell text captured when a Deposit_NO or Paid_Money editor opens, so CellEndEdit can put
        /// it back when Paid_Money is left empty.
        /// </summary>
        private string prevEditValue = "";
        /// <summary>
        /// Set once the warning about editing the sort key has been shown, so repeated presses or
        /// clicks do not raise it again; cleared when a selection button or checkbox click runs
        /// while COM_Target is not the sort key.
        /// </summary>
        private bool targetComMessageFlag;
        /// <summary>
        /// Number of rows whose COM_Target is checked. COMCheckOnOff and DeleteButtonClick adjust
        /// it step by step, the selection buttons and a successful copy recount it from scratch,
        /// and CancelAll sets it to 0; at 0 the COM button is disabled.
        /// </summary>
        private int comCheckCount;
        /// <summary>
        /// true shows the bank, branch and deposit-kind columns in ChangeNormalDetail, false hides
        /// them; the Shown handler starts in the false (normal) view.
        /// </summary>
        private bool normalDetailFlag;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 初期化
        /// </summary>    
        ///<param name="paramGroupNO">グループ番号</param>
        ///<param name="paramGroupName">グループ名</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        internal NoticePaidCOMSettingForm(string paramGroupNO, string paramGroupName)
        {          
            // InitializeComponent attaches the Shown and FormClosed handlers, so the initial
            // selection and the snapshot save on close run only after this constructor has
            // finished.
            InitializeComponent();

            // MyClassName gets the name of the type that declares the running constructor, that is
            // this form class.
            this.MyClassName = new StackFrame(true).GetMethod().ReflectedType.Name;

            StringBuilder builder = new StringBuilder();

            builder.AppendLine("■通知支払通信設定画面情報■");
            builder.Append("グループ番号 = ");
            builder.AppendLine(paramGroupNO);
            builder.Append("グループ名 = ");
            builder.AppendLine(paramGroupName);                
            // Logs the group number and name at DEBUG level each time the screen is opened.
            NoticePaidLog.WriteLog(LogLevel.DEBUG, builder.ToString());

            this.groupNO = paramGroupNO;
            this.groupName = paramGroupName;
            
            // Rebuilds the result rows before the grid query is set up, so the grid always starts
            // from fresh rows with COM_Target off and a zero amount.
            InitializeCOMResultPaid();

            // グリッドスタイルファイル名の設定
            this.gridStyleFileName = "NoticePaid_NoticePaidCOMSettingForm";

            // 明細反映処理SQLの作成
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            // The grid query joins each group detail to its result rows and to the out and in
            // account, bank and branch masters with inner joins, so a pair whose master records
            // are missing is not shown. The Balance subquery takes the latest Balance_REQ_Datetime
            // per account for one Inquiry_DIV and is left-joined, so accounts never inquired still
            // appear with an empty time.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT DISTINCT T_COM_Result_Paid.COM_Target, ");
            sb.Append("T_COM_Result_Paid.Finalized_Status, ");
            sb.Append("T_COM_Result_Paid.Finalized_Accept_DIV, ");
            sb.Append("FORMAT(T_COM_Result_Paid.Transfer_Finalized_Date, '@@月@@日') AS Transfer_Finalized_Date, ");
            sb.Append("T_COM_Result_Paid.Accept_NO, ");
            sb.Append("Balance.Balance_REQ_Datetime, ");
            sb.Append("T_COM_Result_Paid.Paid_REQ_Datetime, ");
            sb.Append("Out_M_Account.Account_CD AS Out_Account_CD, ");
            sb.Append("Out_M_Account.Account_Memo AS Out_Account_Memo, ");
            sb.Append("Out_M_Bank.Bank_Name AS Out_Bank_Name, ");
            sb.Append("Out_M_Branch.Branch_Name AS Out_Branch_Name, ");
            sb.Append("Out_M_Account.Yokin_Kind AS Out_Yokin_Kind, ");
            sb.Append("Out_M_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO, ");
            sb.Append("In_M_Account.Account_CD AS In_Account_CD, ");
            sb.Append("In_M_Account.Account_Memo AS In_Account_Memo, ");
            sb.Append("In_M_Bank.Bank_Name AS In_Bank_Name, ");
            sb.Append("In_M_Branch.Branch_Name AS In_Branch_Name, ");
            sb.Append("In_M_Account.Yokin_Kind AS In_Yokin_Kind, ");
            sb.Append("In_M_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO, ");
            sb.Append("T_COM_Result_Paid.Deposit_NO, ");
            sb.Append("T_COM_Result_Paid.Paid_Money, ");
            sb.Append("T_COM_Result_Paid.Transfer_Fee, ");
            sb.Append("T_COM_Result_Paid.Tax, ");
            sb.Append("T_COM_Result_Paid.Interest, ");
            sb.Append("T_COM_Result_Paid.After_Tax_Interest, ");
            sb.Append("T_COM_Result_Paid.National_Tax, ");
            sb.Append("T_COM_Result_Paid.Local_Tax, ");
            sb.Append("T_COM_Result_Paid.Transfer_Message, ");
            sb.Append("T_Group_Detail_Paid.Out_Account_ID, ");
            sb.Append("T_Group_Detail_Paid.In_Account_ID, ");
            sb.Append("T_Group_Detail_Paid.Detail_NO, ");
            sb.Append("T_COM_Result_Paid.Detail_Branch_NO, ");
            sb.Append("T_COM_Result_Paid.Status_CD, ");
            sb.Append("T_COM_Result_Paid.Error_Message, ");
            sb.Append("Out_M_Account.Inquiry_Password_DIV, ");
            sb.Append("Out_M_Account.Transfer_Password_DIV, ");
            sb.Append("Out_M_Account.COM_Type, ");
            sb.Append("Out_M_Bank.Bank_Name_Kana AS Out_Bank_Name_Kana, ");
            sb.Append("Out_M_Branch.Branch_Name_Kana AS Out_Branch_Name_Kana, ");
            sb.Append("In_M_Bank.Bank_Name_Kana AS In_Bank_Name_Kana, ");
            sb.Append("In_M_Branch.Branch_Name_Kana AS In_Branch_Name_Kana ");
            sb.Append("FROM T_Group_Detail_Paid INNER JOIN ((((T_COM_Result_Paid LEFT JOIN (SELECT Account_ID, Max(T_Data_Paid_Balance.Balance_REQ_Datetime) AS Balance_REQ_Datetime FROM T_Data_Paid_Balance WHERE Inquiry_DIV = ? GROUP BY Account_ID) Balance ON T_COM_Result_Paid.Out_Account_ID = Balance.Account_ID) INNER JOIN (M_Account AS Out_M_Account INNER JOIN M_Bank AS Out_M_Bank ON Out_M_Account.Bank_CD = Out_M_Bank.Bank_CD) ON T_COM_Result_Paid.Out_Account_ID = Out_M_Account.Account_ID) INNER JOIN M_Branch AS Out_M_Branch ON (Out_M_Account.Branch_NO = Out_M_Branch.Branch_NO) AND (Out_M_Account.Bank_CD = Out_M_Branch.Bank_CD)) INNER JOIN ((M_Account AS In_M_Account INNER JOIN M_Bank AS In_M_Bank ON In_M_Account.Bank_CD = In_M_Bank.Bank_CD) INNER JOIN M_Branch AS In_M_Branch ON (In_M_Account.Branch_NO = In_M_Branch.Branch_NO) AND (In_M_Account.Bank_CD = In_M_Branch.Bank_CD)) ON T_COM_Result_Paid.In_Account_ID = In_M_Account.Account_ID) ON (T_Group_Detail_Paid.In_Account_ID = T_COM_Result_Paid.In_Account_ID) AND (T_Group_Detail_Paid.Out_Account_ID = T_COM_Result_Paid.Out_Account_ID) AND (T_Group_Detail_Paid.Detail_NO = T_COM_Result_Paid.Detail_NO) WHERE T_Group_Detail_Paid.Group_NO = ?");
            sqlStatement.Sql = sb.ToString();
            // Parameters are positional and must stay in this order: the first fills Inquiry_DIV
            // in the Balance subquery with COMBOBOX_PAID's value, the second fills Group_NO in the
            // outer WHERE.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, COMBOBOX_PAID));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.groupNO));

            // Handed to the base form as the statement for the detail grid.
            this.sqlStatement = sqlStatement;

            // ツールバーアイテムリスト作成
            List<string> listItem = new List<string>();

            // The button names here are the same keys matched in baseFormToolBar_ButtonClick and
            // passed to EnabledSet; the SEPARATER entries split the toolbar into groups.
            listItem.Add("BUTTON_NAME_REFERENCE");
            listItem.Add("BUTTON_NAME_DELETE");
            listItem.Add("BUTTON_NAME_PRINT");
            listItem.Add("BUTTON_NAME_COPY");
            listItem.Add("SEPARATER");
            listItem.Add("BUTTON_NAME_SEARCH");
            listItem.Add("BUTTON_NAME_NORMAL");
            listItem.Add("BUTTON_NAME_DETAIL");
            listItem.Add("SEPARATER");
            listItem.Add("BUTTON_NAME_COM");
            listItem.Add("BUTTON_NAME_SELECT_ALL");
            listItem.Add("BUTTON_NAME_CANCEL_ALL");
            listItem.Add("BUTTON_NAME_INQUIRY_ONLY");
            listItem.Add("BUTTON_NAME_NOT_INQUIRY_ONLY");
            listItem.Add("SEPARATER");
            listItem.Add("BUTTON_NAME_OUTPUT_FILE");
            listItem.Add("BUTTON_NAME_BALANCE_DATA_DISPLAY");
            listItem.Add("BUTTON_NAME_PREVIOUS");
            listItem.Add("BUTTON_NAME_MENU");

            this.itemList = listItem;

            // サービスコンボボックス
            List<PBSDESServiceComboBoxItem> services = new List<PBSDESServiceComboBoxItem>();
            // The item values "0" and "1" come back through DESServiceComboBoxSelectedValue;
            // converted to int, 0 means balance inquiry in CanCOMTarget and any other value means
            // payment.
            services.Add(new PBSDESServiceComboBoxItem("当日残高照会", COMBOBOX_BALANCE));
            services.Add(new PBSDESServiceComboBoxItem("通知支払", COMBOBOX_PAID));

            this.DESServiceComboBoxItem = services;
            
            // 処理結果メモ
            this.ResultMemoTextBoxText = groupName;

            // データグリッドビュー表示高さ設定
            this.DataGridViewTop = 120;

            //当日残高照会で画面を開く
            SelectService(false, false, "", "");

            // HUの利用可能フラグ取得
            isHUUse = PBSIniFileIO.ReadIniData("HU", "Use", "0");
            // SPCの利用可能フラグ取得
            isSPCUse = PBSIniFileIO.ReadIniData("SPC", "Use", "0");
            
        }

        /// <summary>
        /// 削除ボタンクリック時の処理
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void DeleteButtonClick()
        {
            // 削除するデータが複数件の場合は、削除メッセージを変更する。
            string mess = "";
            // With zero or one selected row the prompt names the out and in accounts of
            // CurrentRow; with two or more it shows only the count.
            if (this.detailDataGridView.SelectedRows.Count <= 1)
            {
                mess = string.Format("Q0011:\n出金\n'{0} {1}'\n入金\n'{2} {3}'\nの口座を削除してよろしいですか？",
                this.detailDataGridView.CurrentRow.Cells["Out_Account_CD"].Value.ToString(),
                this.detailDataGridView.CurrentRow.Cells["Out_Account_Memo"].Value.ToString(),
                this.detailDataGridView.CurrentRow.Cells["In_Account_CD"].Value.ToString(),
                this.detailDataGridView.CurrentRow.Cells["In_Account_Memo"].Value.ToString());
            }
            else if (this.detailDataGridView.SelectedRows.Count >= 2)
            {
                mess = string.Format("Q0007:\nこれら{0}個の口座を削除してよろしいですか？",
                this.detailDataGridView.SelectedRows.Count.ToString());
            }

            // Answering No leaves the database and the grid untouched.
            if (PBSMessageBox.ShowQuestionYesNo(mess) == DialogResult.No)
            {
                return;
            }

            // All deletions for the chosen rows run in one transaction, committed only after every
            // row has been handled.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 明細更新
                UpdateNoticePaid(databaseObject);

                // UpdateNoticePaid has already stored the grid's edits for every row, so edits on
                // rows that are not deleted survive the reload below. count gathers how many
                // deleted rows were checked so comCheckCount can be lowered by that amount at the
                // end.
                int count = 0;

                // 通知支払回答結果検索SQL作成
                PBSSQLStatement resultPaidGroupNOSQL = new PBSSQLStatement();
                // Counts the result rows still left under a Detail_NO after one branch row has
                // been removed; its single parameter is refilled for each row below.
                resultPaidGroupNOSQL.Sql = "SELECT Count(*) FROM T_COM_Result_Paid WHERE Detail_NO = ?";
                resultPaidGroupNOSQL.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, null));

                // Selected rows drive the loop when there are any; otherwise only CurrentRow is
                // deleted, with the same steps.
                if (this.detailDataGridView.SelectedRows.Count != 0)
                {
                    foreach (DataGridViewRow gridRow in this.detailDataGridView.SelectedRows)
                    {
                        // 通信対象のチェック
                        if (Convert.ToBoolean(gridRow.Cells["COM_Target"].Value))
                        {
                            count++;
                        }

                        // 回答結果テーブルからデータ削除
                        CommonFunction.DeleteCOMResultPaid(Convert.ToInt32(gridRow.Cells["Detail_NO"].Value), Convert.ToInt32(gridRow.Cells["Detail_Branch_NO"].Value), databaseObject);

                        // 通知支払回答結果検索SQL作成
                        resultPaidGroupNOSQL.SqlParameterList[0].Value = gridRow.Cells["Detail_NO"].Value;

                        // While other branch rows of the same Detail_NO remain, the group detail
                        // row is kept; only when the count reaches 0 are the group's
                        // Update_Datetime touched and the T_Group_Detail_Paid row removed.
                        // Example: deleting branch 2 of detail 15 while branch 1 still exists
                        // leaves detail 15 in the group.
                        int checkNoticePaidResultFlag = Convert.ToInt32(databaseObject.ExecuteScalar(resultPaidGroupNOSQL));

                        // 通信結果データが存在しないなら
                        if (checkNoticePaidResultFlag <= 0)
                        {
                            // グループ管理テーブル更新
                            UpdateGroupManagePaid(this.groupNO, databaseObject);

                            // グループ明細テーブルからデータ削除
                            CommonFunction.DeleteGorupDetailPaid(this.groupNO, Convert.ToInt32(gridRow.Cells["Detail_NO"].Value), databaseObject);
                        }
                    }
                }
                else
                {
                    // 通信対象のチェック
                    if (Convert.ToBoolean(this.detailDataGridView.CurrentRow.Cells["COM_Target"].Value))
                    {
                        count++;
                    }

                    // 回答結果テーブルからデータ削除
                    CommonFunction.DeleteCOMResultPaid(Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value), Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_Branch_NO"].Value), databaseObject);

                    // 通知支払回答結果検索SQL作成
                    resultPaidGroupNOSQL.SqlParameterList[0].Value = this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value;

                    // Same rule as the multi-row loop: the group detail goes only together with
                    // its last result row.
                    int checkNoticePaidResultFlag = Convert.ToInt32(databaseObject.ExecuteScalar(resultPaidGroupNOSQL));

                    // 通信結果データが存在しないなら
                    if (checkNoticePaidResultFlag <= 0)
                    {
                        // グループ管理テーブル更新
                        UpdateGroupManagePaid(this.groupNO, databaseObject);

                        // グループ明細テーブルからデータ削除
                        CommonFunction.DeleteGorupDetailPaid(this.groupNO, Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value), databaseObject);
                    }
                }
                // The commit comes before comCheckCount changes, so an exception before this point
                // leaves the counter as it was.
                databaseObject.CommitTransaction();

                // The deleted rows' checks are subtracted instead of recounting, because the
                // reloaded grid reads COM_Target back from the values UpdateNoticePaid stored.
                // Example: 5 checked, deleting 2 rows of which 1 was checked leaves 4.
                this.comCheckCount -= count;
            }

            // データグリッドビューへのデータ格納
            this.detailDataGridView.Save(this.gridStyleFileName);
            // Reloads the grid after saving its style, then reapplies column visibility and
            // toolbar state for the new row set.
            DisplayData();

            // 通常・詳細変更
            ChangeNormalDetail();

            //ボタン使用可不可状態に設定
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 印刷ボタンクリック時の処理
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void PrintButtonClick()
        {
            // 明細更新
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // Grid edits are stored before the print dialog opens, so the stored rows match
                // the screen.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 明細更新
                UpdateNoticePaid(databaseObject);

                databaseObject.CommitTransaction();
            }

            string reportDoc = "";
            // Report code follows the service: no DES date gives 7500, a DES date gives 7800.
            if (this.desMonth == "")
            {
                // 7500通知支払
                reportDoc = "7500";
            }
            else
            {
                // 7800DES支払
                reportDoc = "7800";
            }

            // 照会実行してからの作業の場合は1100になる
            if (this.resultGroupNO != null && this.noticePaidExcuteFlag == false)
            {
                // A snapshot made by a communication other than a payment prints as 1100:
                // resultGroupNO is set but noticePaidExcuteFlag is false, as after a balance
                // inquiry. Example: after a balance inquiry with no DES date, 7500 is replaced by
                // 1100.
                reportDoc = "1100";
            }

            // データプール作成
            PBSReportDataPool dataPool = new PBSReportDataPool();

            List<int> tmpAccountID =  new List<int>();
            // Only the out account of CurrentRow is passed as the account list.
            tmpAccountID.Add(Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Out_Account_ID"].Value));
            dataPool.AccountID = tmpAccountID;
            dataPool.ResultMemo = this.ResultMemoTextBoxText;
            string date = "";
            string time = "";
            // Header date and time come from the snapshot's Update_Datetime, or stay empty when
            // there is no snapshot.
            GetReportHeaderDateTime(ref date, ref time, this.resultGroupNO);
            dataPool.HeaderDate = date;
            dataPool.HeaderTime = time;
            // Service name and DES date are printed only once a snapshot exists; before any
            // communication the service name is empty.
            if (this.resultGroupNO != null)
            {
                // GetServiceName turns the chosen report code into the printed service name.
                dataPool.ServiceName = PBSBusiness.GetServiceName(reportDoc);
                // 次月処理と通知支払業務再実行のDES日付を印刷する
                if (reportDoc == "7800" && this.resultGroupNO != null)
                {
                    // The DES date is built from desMonth and desDay as stored, e.g. "10" and "5"
                    // give 10月5日.
                    dataPool.DESDate = string.Format("{0}月{1}日", this.desMonth, this.desDay);
                }
            }
            else
            {
                dataPool.ServiceName = "";
            }
            dataPool.GroupNo = this.groupNO;
            dataPool.SortInfo = this.detailDataGridView.SortInformation;
            
            using (PBSPrintDialogForm printDialog = new PBSPrintDialogForm(PBSPrintDialogForm.ControlProcessType.NOTICEPAID_COM_SETTING, dataPool))
            {
                printDialog.ShowDialog(this, false);
            }
        }

        /// <summary>
        /// コピーボタンクリック時の処理
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void CopyButtonClick()
        {
            // 明細更新
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // Grid edits are stored before the copy dialog opens, since the grid is reloaded
                // from the database if the dialog returns OK.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 明細更新
                UpdateNoticePaid(databaseObject);

                databaseObject.CommitTransaction();
            }

            // The dialog receives the current row's Detail_NO and Detail_Branch_NO and the grid's
            // row count.
            using (NoticePaidAccountCopyForm accountCorrection = new NoticePaidAccountCopyForm(Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_NO"].Value), Convert.ToInt32(this.detailDataGridView.CurrentRow.Cells["Detail_Branch_NO"].Value), this.detailDataGridView.Rows.Count))
            {
                accountCorrection.ShowDialog(this, false);

                // The grid is reloaded and the count rebuilt only when the copy dialog returns OK;
                // Cancel leaves the screen as it was.
                if (accountCorrection.DialogResult == DialogResult.OK)
                {
                    // データグリッドビューへのデータ格納
                    this.detailDataGridView.Save(this.gridStyleFileName);
                    DisplayData();

                    // 通常・詳細変更
                    ChangeNormalDetail();

                    // After the reload the checked count is rebuilt by scanning COM_Target,
                    // because the copy can bring in rows whose check state this form did not set.
                    this.comCheckCount = 0;
                    DataTable dataTable = (DataTable)this.detailDataGridView.DataSource;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        if (Convert.ToBoolean(dataRow["COM_Target"]))
                        {
                            this.comCheckCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 検索ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void SearchButtonClick()
        {
            using (PBSSearchRadioButtonForm frm = new PBSSearchRadioButtonForm())
            {
                // The search dialog works directly on the detail grid control.
                frm.DataGridViewControl = this.detailDataGridView;
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 通常ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void NormalButtonClick()
        {
            // Flag first, then ChangeNormalDetail hides the eight bank, branch and deposit-kind
            // columns; the overload taking the button name comes from the base form.
            this.normalDetailFlag = false;
            ChangeNormalDetail();
            ChangeNormalDetail("BUTTON_NAME_NORMAL");
            
        }

        /// <summary>
        /// 詳細ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void DetailButtonClick()
        {
            // Same as NormalButtonClick with the flag set to true, so those columns become
            // visible.
            this.normalDetailFlag = true;
            ChangeNormalDetail();
            ChangeNormalDetail("BUTTON_NAME_DETAIL");
        }

        /// <summary>
        /// 通信ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void COMButtonClick()
        {
            // 支払実行の場合
            if (DESServiceComboBoxSelectedValue == COMBOBOX_PAID)
            {
                // 権利者暗証番号入力画面表示
                using (PBSRightsHolderPasswordForm frm = new PBSRightsHolderPasswordForm())
                {
                    // OK
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        // Cancelling the rights holder password dialog stops a payment before
                        // anything is written or sent; a balance inquiry asks for no password.
                        return;
                    }
                }
            }

            // COMExecute stores edits, sends the checked rows and saves the snapshot; the grid is
            // then reloaded to show the returned results.
            COMExecute();

            // データグリッドビューへのデータ格納
            this.detailDataGridView.Save(this.gridStyleFileName);
            DisplayData();

            // 通常・詳細変更
            ChangeNormalDetail();

            // 支払実行の場合、「電算処理日付選択不可」および「DESコンボボックスコンボボックス使用不可」設定とする
            if (DESServiceComboBoxSelectedValue == COMBOBOX_PAID)
            {
                // After a payment run the service and DES date can no longer be changed;
                // noticePaidExcuteFlag also keeps printing on the payment report code and disables
                // Copy. The SelectAll call after this re-judges every row against the reloaded
                // statuses.
                this.noticePaidExcuteFlag = true;
                SetSelectServiceButtonEnalbed(false);
                SetDESServiceComboBoxEnalbed(false);
            }

            // 全選択
            SelectAllButtonClick();
        }

        /// <summary>
        /// 全選択ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void SelectAllButtonClick()
        {
            // The combo value becomes 0 for balance inquiry and 1 for payment, which CanCOMTarget
            // tests as service == 0.
            int comboSelect = Convert.ToInt32(DESServiceComboBoxSelectedValue);

            // 通信件数を再計算する
            this.comCheckCount = 0;
            // Every row is re-judged with the Normal rule and its COM_Target overwritten, so rows
            // that are no longer eligible are unchecked too, and comCheckCount ends equal to the
            // number of eligible rows.
            DataTable dataTable = (DataTable)this.detailDataGridView.DataSource;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (JudgeCOMCheck(COMTargetCheckType.Normal, comboSelect, dataRow))
                {
                    dataRow["COM_Target"] = true;
                    this.comCheckCount++;
                }
                else
                {
                    dataRow["COM_Target"] = false;
                }
            }

            //ボタン使用可不可状態に設定
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 全解除ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void CancelAllButtonClick()
        {
            // 通信件数をゼロにする
            this.comCheckCount = 0;
            // Every row's COM_Target is cleared directly; turning a check off needs no eligibility
            // test.
            DataTable dataTable = (DataTable)this.detailDataGridView.DataSource;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                dataRow["COM_Target"] = false;
            }

            //ボタン使用可不可状態に設定
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 照会専用ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void InquiryOnlyButtonClick()
        {
            int comboSelect = Convert.ToInt32(DESServiceComboBoxSelectedValue);

            // 通信件数を再計算する
            this.comCheckCount = 0;
            // Only rows with Status_CD "10" that also pass the service checks are checked; all
            // others are unchecked.
            DataTable dataTable = (DataTable)this.detailDataGridView.DataSource;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (JudgeCOMCheck(COMTargetCheckType.InquiryOnly, comboSelect, dataRow))
                {
                    dataRow["COM_Target"] = true;
                    this.comCheckCount++;
                }
                else
                {
                    dataRow["COM_Target"] = false;
                }
            }

            //ボタン使用可不可状態に設定
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// 照会以外ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void NotInquiryOnlyButtonClick()
        {
            int comboSelect = Convert.ToInt32(DESServiceComboBoxSelectedValue);

            // 通信件数を再計算する
            this.comCheckCount = 0;
            // Only rows with Status_CD "00" that also pass the service checks are checked; all
            // others are unchecked.
            DataTable dataTable = (DataTable)this.detailDataGridView.DataSource;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (JudgeCOMCheck(COMTargetCheckType.NotInquiryOnly, comboSelect, dataRow))
                {
                    dataRow["COM_Target"] = true;
                    this.comCheckCount++;
                }
                else
                {
                    dataRow["COM_Target"] = false;
                }
            }

            //ボタン使用可不可状態に設定
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// ファイル出力ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void OutputFileButtonClick()
        {
            using (PBSFileOutputForm fileOutputForm = new PBSFileOutputForm(PBSFileOutputForm.ControlProcessType.NOTICEPAID_COM_SETTING))
            {
                // FileOutput is handed to the dialog as its callback and runs with this form's
                // snapshot number.
                fileOutputForm.OnFileOutput = new PBSFileOutputMessageForm.FileOutputEventHandler(this.FileOutput);
                fileOutputForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 残高照会結果一覧ボタンクリック
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void BalanceDataDisplayButtonClick()
        {
            // This button is disabled by ToolBarButtonEnabledChange while resultGroupNO is null,
            // so the conversion gets a real snapshot number; the current row's out account code
            // and memo select the account shown.
            using (BalanceResultListForm blanceResultListForm = new BalanceResultListForm(Convert.ToInt32(resultGroupNO), this.detailDataGridView.CurrentRow.Cells["Out_Account_CD"].Value.ToString(), this.detailDataGridView.CurrentRow.Cells["Out_Account_Memo"].Value.ToString()))
            {
                blanceResultListForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 前画面に戻るボタンクリック時の処理
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void PreviousButtonClick()
        {
            this.Close();
        }

        /// <summary>
        /// メニューへ戻るボタンクリック時の処理
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void MenuButtonClick()
        {
            ReturnToMenu();
        }

        /// <summary>
        /// ボタン使用可不可状態に設定
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void ToolBarButtonEnabledChange()
        {
            // 初期化
            EnabledSet("BUTTON_NAME_REFERENCE", true);
            // Everything is enabled first and the rules below only disable, so their order does
            // not matter and no rule can re-enable what another turned off.
            EnabledSet("BUTTON_NAME_DELETE", true);
            EnabledSet("BUTTON_NAME_PRINT", true);
            EnabledSet("BUTTON_NAME_COPY", true);
            EnabledSet("BUTTON_NAME_SEARCH", true);
            EnabledSet("BUTTON_NAME_COM", true);
            EnabledSet("BUTTON_NAME_SELECT_ALL", true);
            EnabledSet("BUTTON_NAME_CANCEL_ALL", true);
            EnabledSet("BUTTON_NAME_INQUIRY_ONLY", true);
            EnabledSet("BUTTON_NAME_NOT_INQUIRY_ONLY", true);
            EnabledSet("BUTTON_NAME_OUTPUT_FILE", true);
            EnabledSet("BUTTON_NAME_BALANCE_DATA_DISPLAY", true);

            // An empty grid disables every action that needs a current row or rows to work on.
            if (this.detailDataGridView.Rows.Count == 0)
            {
                // 削除・印刷・コピー・検索・全選択・全解除・照会専用・照会以外
                // 使用不可とする
                EnabledSet("BUTTON_NAME_DELETE", false);
                EnabledSet("BUTTON_NAME_PRINT", false);
                EnabledSet("BUTTON_NAME_COPY", false);
                EnabledSet("BUTTON_NAME_SEARCH", false);
                EnabledSet("BUTTON_NAME_SELECT_ALL", false);
                EnabledSet("BUTTON_NAME_CANCEL_ALL", false);
                EnabledSet("BUTTON_NAME_INQUIRY_ONLY", false);
                EnabledSet("BUTTON_NAME_NOT_INQUIRY_ONLY", false);
            }
            
            // 200 is the same row limit that AccountSelect enforces; at or above it Reference and
            // Copy are disabled.
            if (this.detailDataGridView.Rows.Count >= 200)
            {
                //  参照・コピー
                // 使用不可とする
                EnabledSet("BUTTON_NAME_REFERENCE", false);
                EnabledSet("BUTTON_NAME_COPY", false);
            }

            // With no checked rows there is nothing to send.
            if (this.comCheckCount == 0)
            {
                // 通信
                // 使用不可とする
                EnabledSet("BUTTON_NAME_COM", false);
            }

            // Once a snapshot exists Reference and Delete are disabled, while file output and the
            // balance list, which both use resultGroupNO, become available.
            if (this.resultGroupNO != null)
            {
                // 参照・削除
                // 使用不可とする
                EnabledSet("BUTTON_NAME_REFERENCE", false);
                EnabledSet("BUTTON_NAME_DELETE", false);
            }
            else
            {
                //ファイル出力ボタン
                //使用不可とする
                EnabledSet("BUTTON_NAME_OUTPUT_FILE", false);
                //残高照会一覧ボタン
                EnabledSet("BUTTON_NAME_BALANCE_DATA_DISPLAY", false);
            }

            // After a payment has run, copying rows is blocked.
            if (this.noticePaidExcuteFlag)
            {
                // コピー
                // 使用不可とする
                EnabledSet("BUTTON_NAME_COPY", false);
            }
        }

        /// <summary>
        /// 通信回答結果テーブルの初期化
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void InitializeCOMResultPaid()
        {
            // One transaction clears the result table and T_Data_Paid_Balance, re-inserts one
            // result row per group detail and commits once at the end.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 通信回答テーブルの削除
                CommonFunction.DeleteCOMResultPaid(databaseObject);

                // 残高照会テーブルの削除
                PBSSQLStatement deleteDataPaidBalance = new PBSSQLStatement();
                deleteDataPaidBalance.Sql = "DELETE FROM T_Data_Paid_Balance";
                // Every balance row is deleted, not only those of this group's accounts.
                databaseObject.ExecuteSql(deleteDataPaidBalance);

                //グループ明細SQL作成
                StringBuilder stringBuilderNoticePaidGroupDetailExists = new StringBuilder();
                PBSSQLStatement sqlStatementNoticePaidGroupDetailExists = new PBSSQLStatement();

                // Reads the group's detail rows; each becomes a fresh result row through
                // RegistCOMResultPaid.
                stringBuilderNoticePaidGroupDetailExists.Append("SELECT Detail_NO, Out_Account_ID, In_Account_ID FROM T_Group_Detail_Paid WHERE Group_NO= ?");

                sqlStatementNoticePaidGroupDetailExists.Sql = stringBuilderNoticePaidGroupDetailExists.ToString();
                sqlStatementNoticePaidGroupDetailExists.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, groupNO));

                // グループ明細情報取得
                DataTable maxNoticePaidDataTable = new DataTable();
                databaseObject.FillDataTable(maxNoticePaidDataTable, sqlStatementNoticePaidGroupDetailExists);

                // グループ明細登録
                foreach (DataRow dataRow in maxNoticePaidDataTable.Rows)
                {
                    // Values are parsed from their text form into int; a group with no details
                    // inserts nothing and the grid starts empty.
                    RegistCOMResultPaid(int.Parse(dataRow["Detail_NO"].ToString()), int.Parse(dataRow["Out_Account_ID"].ToString()), int.Parse(dataRow["In_Account_ID"].ToString()), databaseObject);
                }

                // コミット
                databaseObject.CommitTransaction();
            }
        }

        /// <summary>
        /// 通知支払回答結果登録
        /// </summary>   
        /// <param name ="detailNO">明細番号</param>
        /// <param name ="outAccountID">出金口座ID</param>
        /// <param name ="inAccountID">入金口座ID</param>
        /// <param name ="databaseObject">DBインスタンス</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void RegistCOMResultPaid(int detailNO, int outAccountID, int inAccountID, PBSDatabase databaseObject)
        {
            StringBuilder stringBuilderCOMResultNoticePaidInsert = new StringBuilder();
            PBSSQLStatement sqlStatementCOMResultNoticePaidInsert = new PBSSQLStatement();
            // Each new result row gets Detail_Branch_NO 1, Paid_Money 0, an empty message and
            // statuses, COM_Result_CD "99", Status_CD "00" and COM_Target false. With Status_CD
            // "00" the row passes the Normal and NotInquiryOnly status checks, but its zero amount
            // keeps it out of a payment until an amount is entered.
            stringBuilderCOMResultNoticePaidInsert.Append("INSERT INTO T_COM_Result_Paid ( Detail_NO, Detail_Branch_NO, Out_Account_ID, In_Account_ID, Paid_Money, Transfer_Message, Finalized_Status, Transfer_Status, COM_Result_CD, Status_CD, COM_Target ) VALUES ( ?, 1, ?, ?, 0, '', '', '', ?, ?, false)");

            sqlStatementCOMResultNoticePaidInsert.Sql = stringBuilderCOMResultNoticePaidInsert.ToString();
            // Parameters fill the five question marks in order: Detail_NO, Out_Account_ID,
            // In_Account_ID, COM_Result_CD, Status_CD.
            sqlStatementCOMResultNoticePaidInsert.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNO));
            sqlStatementCOMResultNoticePaidInsert.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, outAccountID));
            sqlStatementCOMResultNoticePaidInsert.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, inAccountID));
            sqlStatementCOMResultNoticePaidInsert.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, "99"));
            sqlStatementCOMResultNoticePaidInsert.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, "00"));

            databaseObject.ExecuteSql(sqlStatementCOMResultNoticePaidInsert);
        }

        /// <summary>
        /// 通知支払検索条件の反映
        /// </summary>
        /// <param name="paramResultGroupNO">照会結果グループ番号</param>
        /// <param name="databaseObject">DBインスタンス</param>
        /// <param name="comFlag">true：通信 false：データ作成</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void SaveRKNoticePaid(Nullable<int> paramResultGroupNO, PBSDatabase databaseObject, bool comFlag)
        {
            // serviceCD and desDate follow the same rule as COMExecute: balance inquiry gives
            // 1100, payment without a DES date gives 7500 with an empty desDate, payment with one
            // gives 7800 with desMonth followed by desDay, e.g. "10" and "05" give "1005".
            string serviceCD = "";
            string desDate = "";

            // 当日残高照会
            if (DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
            {
                serviceCD = "1100";
            }
            else
            {
                // 次月処理
                if (this.desMonth == "")
                {
                    serviceCD = "7500";
                }
                // DES支払
                else
                {
                    serviceCD = "7800";
                    desDate = this.desMonth + this.desDay;
                }
            }

            StringBuilder stringBuilderRKManage = new StringBuilder();
            PBSSQLStatement sqlStatementRKManage = new PBSSQLStatement();
            // An existing snapshot is rewritten in place: its header is updated and its detail and
            // balance rows are removed so that they can be inserted again below.
            if (paramResultGroupNO != null)
            {
                stringBuilderRKManage.Append("UPDATE T_Group_RK_Manage_Paid SET Service_CD = ?, DES_Date = ?, Result_Memo = ?");
                
                // 更新日時は通信したときだけ変わる
                if (comFlag)
                {
                    // Update_Datetime changes only on a communication (comFlag true); a save on
                    // close keeps it, so the report header still shows the last communication time
                    // and the oldest-first trimming below is ordered by communication time.
                    stringBuilderRKManage.Append(", Update_Datetime = now");
                }
                stringBuilderRKManage.Append(" WHERE Result_Group_NO = ?");

                sqlStatementRKManage.Sql = stringBuilderRKManage.ToString();
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, serviceCD));
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, desDate));
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.ResultMemoTextBoxText));
                // The WHERE value comes from the field resultGroupNO rather than the parameter;
                // both callers pass the field, so the two agree.
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.resultGroupNO));

                databaseObject.ExecuteSql(sqlStatementRKManage);

                // 再排他中なら回答結果を削除する
                sqlStatementRKManage.SqlParameterList.Clear();
                // The single Result_Group_NO parameter stays in the list and is reused by the next
                // DELETE, which only swaps the SQL text.
                sqlStatementRKManage.Sql = "DELETE FROM T_Group_RK_Detail_Paid WHERE Result_Group_NO = ?";
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.resultGroupNO));
                databaseObject.ExecuteSql(sqlStatementRKManage);

                // 目標残を削除する
                sqlStatementRKManage.Sql = "DELETE FROM T_Group_RK_Paid_Balance WHERE Result_Group_NO = ?";
                databaseObject.ExecuteSql(sqlStatementRKManage);
            }
            else
            {
                //再実行グループ管理テーブルに新規データを作成
                stringBuilderRKManage.Append("INSERT INTO T_Group_RK_Manage_Paid ( Group_NO, Group_Name, Service_CD, DES_Date, Result_Memo, Update_Datetime) VALUES(?, ?, ?, ?, ? , now)");

                // The first save creates a header holding the group number and name, the service
                // code, the DES date and the memo, stamped with the current time.
                sqlStatementRKManage.Sql = stringBuilderRKManage.ToString();
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.groupNO));
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.groupName));
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, serviceCD));
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, desDate));
                sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.ResultMemoTextBoxText));

                databaseObject.ExecuteSql(sqlStatementRKManage);

                // IDENTITY取得SQLを作る
                sqlStatementRKManage.Sql = "SELECT @@IDENTITY";
                sqlStatementRKManage.SqlParameterList.Clear();
                
                // @@IDENTITY is read on the same open connection right after the insert and gives
                // the new Result_Group_NO; storing it switches later saves to the update branch
                // and enables the snapshot buttons.
                this.resultGroupNO = Convert.ToInt32(databaseObject.ExecuteScalar(sqlStatementRKManage));
            }

            // The builder is emptied and reused for the detail copy.
            stringBuilderRKManage.Remove(0, stringBuilderRKManage.Length);

            //SQL文作成
            stringBuilderRKManage.Append("INSERT INTO T_Group_RK_Detail_Paid ( Detail_NO, Detail_Branch_NO, Result_Group_NO, Out_Account_CD, In_Account_CD, Out_Bank_CD, Out_Bank_Name, Out_Bank_Name_Kana, Out_Branch_NO, Out_Branch_Name, Out_Branch_Name_Kana, Out_Account_Memo, Out_Yokin_Kind_DIV, Out_Yokin_Kind, Out_Yokin_Kind_Account_NO, Out_Account_NO, Out_Subscriber_NO, Out_COM_Type, Out_Method_DIV, Inquiry_Password, Transfer_Password, Cancel_Password_DIV, Cancel_Password, Approval_Password_DIV, Approval_Password, In_Bank_CD, In_Bank_Name, In_Bank_Name_Kana, In_Branch_NO, In_Branch_Name, In_Branch_Name_Kana, In_Account_Memo, In_Yokin_Kind_DIV, In_Yokin_Kind, In_Yokin_Kind_Account_NO, Paid_REQ_Datetime, Deposit_NO, Paid_Money, Transfer_Message, Fee_DIV, Transfer_Fee, Accept_NO, Tax, Interest, After_Tax_Interest, National_Tax, Local_Tax, Finalized_Status, Transfer_Status, Finalized_Accept_DIV, Transfer_Accept_DIV, Transfer_Finalized_Date, Finalized_Date, COM_Result_CD, Status_CD, Error_Message, COM_Target ) SELECT T_COM_Result_Paid.Detail_NO, T_COM_Result_Paid.Detail_Branch_NO, ?, Out_M_Account.Account_CD, In_M_Account.Account_CD, Out_M_Account.Bank_CD, Out_M_Bank.Bank_Name, Out_M_Bank.Bank_Name_Kana, Out_M_Account.Branch_NO, Out_M_Branch.Branch_Name, Out_M_Branch.Branch_Name_Kana, Out_M_Account.Account_Memo, Out_M_Yokin_Kind.Yokin_Kind_DIV, Out_M_Account.Yokin_Kind, Out_M_Account.Yokin_Kind_Account_NO, Out_M_Account.Account_No, Out_M_Account.Subscriber_NO, Out_M_Account.COM_Type, Out_M_Account.Method_DIV, Out_M_Account.Inquiry_Password, Out_M_Account.Transfer_Password, Out_M_Account.Cancel_Password_DIV, Out_M_Account.Cancel_Password, Out_M_Account.Approval_Password_DIV, Out_M_Account.Approval_Password, In_M_Account.Bank_CD, In_M_Bank.Bank_Name, In_M_Bank.Bank_Name_Kana, In_M_Account.Branch_NO, In_M_Branch.Branch_Name, In_M_Branch.Branch_Name_Kana, In_M_Account.Account_Memo, In_M_Yokin_Kind.Yokin_Kind_DIV, In_M_Account.Yokin_Kind, In_M_Account.Yokin_Kind_Account_NO, T_COM_Result_Paid.Paid_REQ_Datetime, T_COM_Result_Paid.Deposit_NO, T_COM_Result_Paid.Paid_Money, T_COM_Result_Paid.Transfer_Message, T_COM_Result_Paid.Fee_DIV, T_COM_Result_Paid.Transfer_Fee, T_COM_Result_Paid.Accept_NO, T_COM_Result_Paid.Tax, T_COM_Result_Paid.Interest, T_COM_Result_Paid.After_Tax_Interest, T_COM_Result_Paid.National_Tax, T_COM_Result_Paid.Local_Tax, T_COM_Result_Paid.Finalized_Status, T_COM_Result_Paid.Transfer_Status, T_COM_Result_Paid.Finalized_Accept_DIV, T_COM_Result_Paid.Transfer_Accept_DIV, T_COM_Result_Paid.Transfer_Finalized_Date, T_COM_Result_Paid.Transfer_Finalized_Date, T_COM_Result_Paid.COM_Result_CD, T_COM_Result_Paid.Status_CD, T_COM_Result_Paid.Error_Message, T_COM_Result_Paid.COM_Target FROM (((((((T_COM_Result_Paid  INNER JOIN M_Account AS Out_M_Account ON T_COM_Result_Paid.Out_Account_ID = Out_M_Account.Account_ID) INNER JOIN M_Account AS In_M_Account ON T_COM_Result_Paid.In_Account_ID = In_M_Account.Account_ID) INNER JOIN M_Bank AS Out_M_Bank ON Out_M_Account.Bank_CD = Out_M_Bank.Bank_CD) INNER JOIN M_Bank AS In_M_Bank ON In_M_Account.Bank_CD = In_M_Bank.Bank_CD) INNER JOIN M_Branch AS Out_M_Branch ON (Out_M_Account.Branch_NO = Out_M_Branch.Branch_NO) AND (Out_M_Account.Bank_CD = Out_M_Branch.Bank_CD)) INNER JOIN M_Branch AS In_M_Branch ON (In_M_Account.Branch_NO = In_M_Branch.Branch_NO) AND (In_M_Account.Bank_CD = In_M_Branch.Bank_CD)) INNER JOIN M_Yokin_Kind AS Out_M_Yokin_Kind ON Out_M_Account.Yokin_Kind_CD = Out_M_Yokin_Kind.Yokin_Kind_CD) INNER JOIN M_Yokin_Kind AS In_M_Yokin_Kind ON In_M_Account.Yokin_Kind_CD = In_M_Yokin_Kind.Yokin_Kind_CD");

            // Every T_COM_Result_Paid row, checked or not, is copied with its account, bank,
            // branch and deposit-kind data into the snapshot under one Result_Group_NO; the inner
            // joins drop rows whose master records are missing. Transfer_Finalized_Date fills both
            // Transfer_Finalized_Date and Finalized_Date.
            sqlStatementRKManage.Sql = stringBuilderRKManage.ToString();
            sqlStatementRKManage.SqlParameterList.Clear();
            sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.resultGroupNO));
            databaseObject.ExecuteSql(sqlStatementRKManage);

            // 残高照会SQLを作る
            stringBuilderRKManage.Remove(0, stringBuilderRKManage.Length);
            stringBuilderRKManage.Append("INSERT INTO T_Group_RK_Paid_Balance ( Result_Group_NO, Account_CD, Account_Branch_NO, Regist_SEQ, Balance_REQ_Datetime, Paid_Balance, Balance, Balance_DIV, Draw_Money_DIV, Draw_Money ) SELECT T_Group_RK_Manage_Paid.Result_Group_NO, T_Group_RK_Detail_Paid.Out_Account_CD, T_Data_Paid_Balance.Account_Branch_NO, T_Data_Paid_Balance.Regist_SEQ, T_Data_Paid_Balance.Balance_REQ_Datetime, T_Data_Paid_Balance.Paid_Balance, T_Data_Paid_Balance.Balance, T_Data_Paid_Balance.Balance_DIV, T_Data_Paid_Balance.Draw_Money_DIV, T_Data_Paid_Balance.Draw_Money FROM (T_COM_Result_Paid INNER JOIN T_Data_Paid_Balance ON T_COM_Result_Paid.Out_Account_ID = T_Data_Paid_Balance.Account_ID) INNER JOIN (T_Group_RK_Manage_Paid INNER JOIN T_Group_RK_Detail_Paid ON T_Group_RK_Manage_Paid.Result_Group_NO = T_Group_RK_Detail_Paid.Result_Group_NO) ON (T_COM_Result_Paid.Detail_Branch_NO = T_Group_RK_Detail_Paid.Detail_Branch_NO) AND (T_COM_Result_Paid.Detail_NO = T_Group_RK_Detail_Paid.Detail_NO) GROUP BY T_Group_RK_Manage_Paid.Result_Group_NO, T_Group_RK_Detail_Paid.Out_Account_CD, T_Data_Paid_Balance.Account_Branch_NO, T_Data_Paid_Balance.Regist_SEQ, T_Data_Paid_Balance.Balance_REQ_Datetime, T_Data_Paid_Balance.Paid_Balance, T_Data_Paid_Balance.Balance, T_Data_Paid_Balance.Balance_DIV, T_Data_Paid_Balance.Draw_Money_DIV, T_Data_Paid_Balance.Draw_Money HAVING T_Group_RK_Manage_Paid.Result_Group_NO = ?");

            // Balance rows of each out account are attached to the snapshot through the detail
            // rows just inserted; GROUP BY over all copied columns collapses the repeats that
            // appear when several details share one out account. Example: two details from account
            // A with three balance rows join to six rows but insert three.
            sqlStatementRKManage.Sql = stringBuilderRKManage.ToString();
            sqlStatementRKManage.SqlParameterList.Clear();
            sqlStatementRKManage.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.resultGroupNO));
            databaseObject.ExecuteSql(sqlStatementRKManage);

            // 件数チェック
            sqlStatementRKManage.SqlParameterList.Clear();
            // Snapshots are capped: when more than 999 headers exist, the one with the oldest
            // Update_Datetime is deleted through PBSBusiness.DeleteGroupRKPaid. Only one is
            // removed per save, so 1000 headers become 999.
            sqlStatementRKManage.Sql = "SELECT COUNT(*) FROM T_Group_RK_Manage_Paid";
            
            // 999件を超える場合
            if (Convert.ToInt32(databaseObject.ExecuteScalar(sqlStatementRKManage)) > 999)
            {
                // 照会結果グループ番号のMINを探す
                sqlStatementRKManage.Sql = "SELECT Result_Group_NO FROM T_Group_RK_Manage_Paid WHERE Update_Datetime = (SELECT Min(Update_Datetime) FROM T_Group_RK_Manage_Paid)";
                // This local groupNO is the snapshot number being removed and hides the field of
                // the same name.
                int groupNO = Convert.ToInt32(databaseObject.ExecuteScalar(sqlStatementRKManage));
                // 行削除
                PBSBusiness.DeleteGroupRKPaid(groupNO, databaseObject);
            }
        }

        
        /// <summary>
        /// 明細テーブルに反映
        /// </summary>
        /// <param name ="databaseObject">DBインスタンス</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void UpdateNoticePaid(PBSDatabase databaseObject)
        {
            // Each parameter carries its DataTable column name for UpdateDataTable; only
            // Deposit_NO, Paid_Money, Transfer_Message and COM_Target are written, keyed by
            // Detail_NO and Detail_Branch_NO.
            PBSUpdateSQLStatement updateDataTableSQLStatement = new PBSUpdateSQLStatement();
            updateDataTableSQLStatement.UpdateSql = "UPDATE T_COM_Result_Paid SET Deposit_NO = ?, Paid_Money = ?, Transfer_Message = ?, COM_Target = ? WHERE Detail_NO = ? AND Detail_Branch_NO = ?";
            updateDataTableSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Deposit_NO", SQLDbType.VARCHAR, "Deposit_NO"));
            updateDataTableSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Paid_Money", SQLDbType.BIGINT, "Paid_Money"));
            updateDataTableSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Transfer_Message", SQLDbType.VARCHAR, "Transfer_Message"));
            updateDataTableSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("COM_Target", SQLDbType.LOGICAL, "COM_Target"));
            updateDataTableSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_NO", SQLDbType.INT, "Detail_NO"));
            updateDataTableSQLStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_Branch_NO", SQLDbType.INT, "Detail_Branch_NO"));

            databaseObject.UpdateDataTable((DataTable)this.detailDataGridView.DataSource, updateDataTableSQLStatement);
        }

        /// <summary>
        /// COMチェックをON・OFFにする
        /// </summary>
        /// <param name="isON">true：ON false：OFF</param>
        /// <param name="rowData">DataRow</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void COMCheckOnOff(bool isON, DataRow rowData)
        {
            bool cellState;

            // The previous state is read first so the counter moves only on a real change;
            // checking an already checked row or unchecking an unchecked one leaves comCheckCount
            // alone.
            cellState = Convert.ToBoolean(rowData["COM_Target"]);

            // ONにする
            if (isON)
            {
                // 通常モードで判断
                if (!JudgeCOMCheck(COMTargetCheckType.Normal, Convert.ToInt32(this.DESServiceComboBoxSelectedValue), rowData))
                {
                    // Turning on an ineligible row forces it off, and if it had been on the count
                    // drops by one. Example: count 3 and a checked row that is no longer eligible
                    // gives an unchecked row and count 2.
                    rowData["COM_Target"] = false;
                    if (cellState)
                    {
                        this.comCheckCount--;
                    }
                    return;
                }
                else
                {
                    // An eligible row is checked, and the count rises only if it was off before.
                    rowData["COM_Target"] = true;
                    if (!cellState)
                    {
                        this.comCheckCount++;
                    }
                }
            }
            // OFFにする
            else
            {
                // Turning off needs no eligibility test.
                rowData["COM_Target"] = false;

                if (cellState)
                {
                    this.comCheckCount--;
                }
            }
        }

        /// <summary>
        /// 通信状態の判定
        /// </summary>
        /// <param name="checkType">判定パターン</param>
        /// <param name="service">サービス種類</param>
        /// <param name="rowData">DataRow</param>
        /// <returns>通信可能状態の場合はtrueを、それ以外はfalseを返却する。</returns>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks> 
        private bool JudgeCOMCheck(COMTargetCheckType checkType, int service, DataRow rowData)
        {
            // 通信可能状態か判定するメソッド
            return CanCOMTarget(checkType, service, rowData["Deposit_NO"].ToString(), Convert.ToInt64(rowData["Paid_Money"]).ToString(), rowData["Status_CD"].ToString(), rowData["COM_Type"].ToString(), rowData["Inquiry_Password_DIV"].ToString(), rowData["Transfer_Password_DIV"].ToString());
        }

        /// <summary>
        /// 通信状態の判定
        /// </summary>
        /// <param name="checkType">判定パターン</param>
        /// <param name="service">サービス種類</param>
        /// <param name="depositNO">預金種目</param>
        /// <param name="paidMoney">支払金額</param>
        /// <param name="statusCD">処理の結果のステータスコード</param>
        /// <param name="outCOMType">通信種別</param>
        /// <param name="outInquiryPasswordDIV">照会パスワード区分</param>
        /// <param name="outTransferPasswordDIV">送金パスワード区分</param>
        /// <returns>通信可能状態の場合はtrueを、それ以外はfalseを返却する。</returns>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks> 
        private bool CanCOMTarget(COMTargetCheckType checkType, int service, string depositNO, string paidMoney, string statusCD, string outCOMType, string outInquiryPasswordDIV, string outTransferPasswordDIV)
        {
            // The first stage filters by Status_CD according to the mode: Normal accepts "00" and
            // "10", InquiryOnly only "10", NotInquiryOnly only "00".
            switch (checkType)
            {
                // 通常
                case COMTargetCheckType.Normal:
                    // ステータスコードが「00：正常」「10：保留」以外
                    if (statusCD != "00" && statusCD != "10")
                    {
                        return false;
                    }
                    break;
                // 保留のみ
                case COMTargetCheckType.InquiryOnly:
                    // ステータスコードが「10：保留」以外
                    if (statusCD != "10")
                    {
                        return false;
                    }
                    break;
                // 保留以外
                case COMTargetCheckType.NotInquiryOnly:
                    // ステータスコードが「00：正常」以外
                    if (statusCD != "00")
                    {
                        return false;
                    }
                    break;
            }

            // 当日残高照会の場合
            if (service == 0)
            {
                // 照会パスワード未入力
                if (outInquiryPasswordDIV == "0")
                {
                    // For balance inquiry only the inquiry password flag matters; "0" in
                    // Inquiry_Password_DIV excludes the row.
                    return false;
                }
            }
            // 次月処理、支払実行の場合
            else
            {
                // 預金種目未入力
                if (depositNO == "")
                {
                    // For payment the row needs a deposit type, a non-zero amount and both
                    // password flags; Paid_Money arrives as the text of an Int64, so a zero amount
                    // is exactly "0".
                    return false;
                }
                // 支払金額ゼロ
                if (paidMoney == "0")
                {
                    return false;
                }

                // 照会パスワードが未入力
                // もしくは、送金パスワードが未入力
                if (outInquiryPasswordDIV == "0" || outTransferPasswordDIV == "0")
                {
                    return false;
                }
            }

            // 通信種別
            if (outCOMType == "0")
            {
                // Last, the row's line type must be enabled: COM_Type "0" needs isHUUse, any other
                // COM_Type needs isSPCUse, each being anything but "0".
                if (isHUUse == "0")
                {
                    return false;
                }
            }
            else
            {
                if (isSPCUse == "0")
                {
                    return false;
                }
            }

            // Example: Normal mode, payment, Status_CD "10", Deposit_NO "1", Paid_Money "50000",
            // both password flags "1", COM_Type "2" and isSPCUse "1" reach this line and return
            // true.
            return true;
        }

        /// <summary>
        /// 回線回答結果テーブルへの回答結果登録
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void COMExecute()
        {
            // The first transaction writes the operation log and stores the grid edits in
            // T_COM_Result_Paid before anything is sent.
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // サービスIDを取得
                string serviceID = "";
                // The service code mirrors SaveRKNoticePaid and is used here only to look up the
                // service name for the operation log.
                if (DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
                {
                    serviceID = "1100";
                }
                else if (this.desMonth == "")
                {
                    // 次月処理の場合
                    serviceID = "7500";
                }
                else
                {
                    // 支払実行の場合
                    serviceID = "7800";
                }

                // 更新ログを出力
                string serviceName = PBSBusiness.GetServiceName(serviceID);
                string title = "通知預金の支払";
                string operateLog = "";
                // The log entry records the group number and the service name.
                operateLog = string.Format("通信({0}:{1})", this.groupNO, serviceName);
                PBSBusiness.WriteDeleteOperateLog(title, operateLog);

                // 通知支払回答テーブルのデータ更新
                UpdateNoticePaid(databaseObject);

                databaseObject.CommitTransaction();
            }

            COMInterfaceTarget comInterfaceTarget;
            List<COMInterfaceTargetAccount> comInterfaceTargetAccountList = new List<COMInterfaceTargetAccount>();

            // tmpAccountIDList records every out account already added so that, for a balance
            // inquiry, a later checked row with the same out account is skipped; for payment all
            // checked rows are sent. Example: checked rows A→X, A→Y and B→Z give targets A→X and
            // B→Z for a balance inquiry and all three for a payment.
            List<int> tmpAccountIDList = new List<int>();

            // 通信対象
            foreach (DataGridViewRow dataGridViewRow in this.detailDataGridView.Rows)
            {
                // 通信対象がチェックされている場合
                if (Convert.ToBoolean(dataGridViewRow.Cells["COM_Target"].Value))
                {
                    if (DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE && tmpAccountIDList.IndexOf(Convert.ToInt32(dataGridViewRow.Cells["Out_Account_ID"].Value)) >= 0)
                    {
                        continue;
                    }

                    // Each target carries the out and in account IDs, Detail_NO and the branch
                    // number as Int16.
                    COMInterfaceTargetAccount comInterfaceTargetAccount = new COMInterfaceTargetAccount(
                        Convert.ToInt32(dataGridViewRow.Cells["Out_Account_ID"].Value), 
                        Convert.ToInt32(dataGridViewRow.Cells["In_Account_ID"].Value),
                        Convert.ToInt32(dataGridViewRow.Cells["Detail_NO"].Value),
                        Convert.ToInt16(dataGridViewRow.Cells["Detail_Branch_NO"].Value));
                    comInterfaceTargetAccountList.Add(comInterfaceTargetAccount);
                    tmpAccountIDList.Add(Convert.ToInt32(dataGridViewRow.Cells["Out_Account_ID"].Value));
                }
            }

            // The target's form depends on the service: balance inquiry adds the
            // NoticePaidCOMSetting marker, payment with a DES date adds desMonth followed by
            // desDay, payment without one adds nothing.
            if (DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
            {
                comInterfaceTarget = new COMInterfaceTarget(this.groupNO, comInterfaceTargetAccountList, COMInterfaceBalanceInquiry.NoticePaidCOMSetting);
            }
            // 通知支払
            else
            {
                if (this.desMonth != "")
                {
                    comInterfaceTarget = new COMInterfaceTarget(this.groupNO, comInterfaceTargetAccountList, this.desMonth + this.desDay);
                }
                else
                {
                    comInterfaceTarget = new COMInterfaceTarget(this.groupNO, comInterfaceTargetAccountList);
                }
            }

            // 通信開始
            using (COMInterface cOMInterface = new COMInterface())
            {
                // Start receives this form as its owner; the snapshot below is saved only after
                // Start has returned and the interface has been disposed.
                cOMInterface.Start(COMInterfaceExecuteType.NOTICEPAID, comInterfaceTarget, this);
            }

            // 回線回答結果テーブルへの回答結果登録
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // The second transaction stores the snapshot with comFlag true, creating it on the
                // first run and refreshing its Update_Datetime on later runs.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 通知支払検索条件の反映
                SaveRKNoticePaid(this.resultGroupNO, databaseObject, true);

                databaseObject.CommitTransaction();
            }
        }

        /// <summary>
        /// グループ管理テーブル更新
        /// </summary>
        /// <param name="paramGroupNO">グループ番号</param>
        /// <param name="databaseObject">DBインスタンス</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void UpdateGroupManagePaid(string paramGroupNO, PBSDatabase databaseObject)
        {
            // SQL文作成
            StringBuilder stringBuilderUpdateGroupManagePaid = new StringBuilder();
            PBSSQLStatement sqlStatementUpdateGroupManagePaid = new PBSSQLStatement();
            // Only the group's Update_Datetime is touched, recording that its details changed.
            stringBuilderUpdateGroupManagePaid.Append("UPDATE T_Group_Manage_Paid SET Update_Datetime = now WHERE Group_NO = ?");

            sqlStatementUpdateGroupManagePaid.Sql = stringBuilderUpdateGroupManagePaid.ToString();
            sqlStatementUpdateGroupManagePaid.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, paramGroupNO));

            databaseObject.ExecuteSql(sqlStatementUpdateGroupManagePaid);
        }

        /// <summary>
        /// 通常・詳細切り変え
        /// </summary>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void ChangeNormalDetail()
        {
            // 非表示か判定
            this.detailDataGridView.Columns["Out_Bank_Name"].Visible = this.normalDetailFlag;
            // All eight bank, branch and deposit-kind columns of both sides share one flag; the
            // names must match the aliases in the grid query.
            this.detailDataGridView.Columns["Out_Branch_Name"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["Out_Yokin_Kind"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Bank_Name"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Branch_Name"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = this.normalDetailFlag;
            this.detailDataGridView.Columns["In_Yokin_Kind"].Visible = this.normalDetailFlag;
        }

        /// <summary>
        /// 帳票ヘッダ部表示用日時の取得
        /// </summary>
        /// <param name="date">日付</param>
        /// <param name="time">時刻</param>
        /// <param name="targetResultGroupNO">照会結果グループ番号</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void GetReportHeaderDateTime(ref string date, ref string time, Nullable<int> targetResultGroupNO)
        {
            // Without a snapshot both values are empty strings.
            if (targetResultGroupNO != null)
            {
                // SQL文作成
                PBSSQLStatement sqlStatementGetTime = new PBSSQLStatement();
                sqlStatementGetTime.Sql = "SELECT T_Group_RK_Manage_Paid.Update_Datetime FROM T_Group_RK_Manage_Paid WHERE T_Group_RK_Manage_Paid.Result_Group_NO = ?";
                sqlStatementGetTime.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, targetResultGroupNO));

                using (PBSDatabase databaseObject = new PBSDatabase())
                {
                    databaseObject.DBOpen(PBSBusiness.GetConnectionString());

                    // The snapshot header's Update_Datetime is split into a yyyy/MM/dd date and an
                    // HH:mm:ss time.
                    DateTime dateTime = Convert.ToDateTime(databaseObject.ExecuteScalar(sqlStatementGetTime));
                    date = dateTime.ToString("yyyy/MM/dd");
                    time = dateTime.ToString("HH:mm:ss");

                    databaseObject.DBClose();
                }
            }
            else
            {
                date = "";
                time = "";
            }
        }

        /// <summary>
        /// 通知支払COM設定Form_Shownイベント
        /// </summary>
        /// <param name ="sender">オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void NoticePaidCOMSettingForm_Shown(object sender, EventArgs e)
        {
            // サービス選択ボタンを使用不可に設定する
            SetSelectServiceButtonEnalbed(false);

            // 全選択ボタンクリック
            SelectAllButtonClick();

            // 通常詳細を通常で表示する
            NormalButtonClick();
        }

        /// <summary>
        /// 通知支払COM設定Form_FormClosedイベント
        /// </summary>
        /// <param name ="sender">送信元オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/22</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        private void NoticePaidCOMSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 自作成以外の場合は再排他しない
            if (this.resultGroupNO == null)
            {
                // Without a snapshot there is nothing to save again, so closing writes nothing,
                // not even grid edits.
                return;
            }

            // 再排他する
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                // On close, the grid edits and the snapshot are written in one transaction with
                // comFlag false, so the snapshot mirrors the final screen while its
                // Update_Datetime stays that of the last communication.
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.BeginTransaction();

                // 明細テーブルに反映
                UpdateNoticePaid(databaseObject);

                SaveRKNoticePaid(this.resultGroupNO, databaseObject, false);

                databaseObject.CommitTransaction();
            }
        }

        /// <summary>
        /// ツールバーボタンがクリックされた時に発生
        /// </summary>
        /// <param name ="sender">送信元オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            // EndEdit first commits any cell being edited into the bound row, so UpdateNoticePaid
            // in the handlers sees it; the finally block puts the cursor back even when a handler
            // throws.
            try
            {
                // 編集グリッドの入力データを確定させる
                this.detailDataGridView.EndEdit();

                // クリックされたボタンのNameプロパティで処理を判定
                switch (e.Button.Name)
                {
                    // Dispatch is by the button's Name, matching the keys the constructor put in
                    // itemList.
                    case "BUTTON_NAME_REFERENCE":
                        ReferenceButtonClick();
                        break;
                    case "BUTTON_NAME_DELETE":
                        DeleteButtonClick();
                        break;
                    case "BUTTON_NAME_PRINT":
                        PrintButtonClick();
                        break;
                    case "BUTTON_NAME_COPY":
                        CopyButtonClick();
                        break;
                    case "BUTTON_NAME_SEARCH":
                        SearchButtonClick();
                        break;
                    case "BUTTON_NAME_NORMAL":
                        NormalButtonClick();
                        break;
                    case "BUTTON_NAME_DETAIL":
                        DetailButtonClick();
                        break;
                    case "BUTTON_NAME_COM":
                        COMButtonClick();
                        break;
                    case "BUTTON_NAME_SELECT_ALL":
                    case "BUTTON_NAME_CANCEL_ALL":
                    case "BUTTON_NAME_INQUIRY_ONLY":
                    // The four selection buttons rewrite COM_Target on every row, which is refused
                    // while the grid is sorted by that column; the warning shows once and later
                    // presses stay silent until the flag is cleared.
                    case "BUTTON_NAME_NOT_INQUIRY_ONLY":
                        // 並び替えが通信対象である場合
                        if (this.detailDataGridView.PrevSorted == this.detailDataGridView.Columns["COM_Target"].Name)
                        {
                            // 操作が起こるのは1回のみ
                            if (this.targetComMessageFlag)
                            {
                                break;
                            }

                            NoticePaidLog.WriteLog(LogLevel.WARN, "baseFormToolBar_ButtonClick:" + "W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");

                            // エラー
                            PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");

                            // 操作済みにする
                            this.targetComMessageFlag = true;
                            break;
                        }

                        // 操作済みステータスを元に戻す
                        this.targetComMessageFlag = false;
                        // Reaching here means another column is the sort key, so the warning flag
                        // has been reset and the pressed button's action runs.
                        switch (e.Button.Name)
                        {
                            // 全選択
                            case "BUTTON_NAME_SELECT_ALL":
                                SelectAllButtonClick();
                                break;
                            // 全解除
                            case "BUTTON_NAME_CANCEL_ALL":
                                CancelAllButtonClick();
                                break;
                            // 照会専用
                            case "BUTTON_NAME_INQUIRY_ONLY":
                                InquiryOnlyButtonClick();
                                break;
                            // 照会以外
                            case "BUTTON_NAME_NOT_INQUIRY_ONLY":
                                NotInquiryOnlyButtonClick();
                                break;
                        }
                        break;
                    case "BUTTON_NAME_OUTPUT_FILE":
                        OutputFileButtonClick();
                        break;
                    case "BUTTON_NAME_BALANCE_DATA_DISPLAY":
                        BalanceDataDisplayButtonClick();
                        break;
                    case "BUTTON_NAME_PREVIOUS":
                        PreviousButtonClick();
                        break;
                    case "BUTTON_NAME_MENU":
                        MenuButtonClick();
                        break;
                }
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// DESサービスコンボボックスのデータ表示をおこなった後で発生
        /// </summary>
        /// <param name ="sender">送信元オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected override void desServiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // 当日残高照会選択
                if (DESServiceComboBoxSelectedValue == COMBOBOX_BALANCE)
                {
                    // Balance inquiry has no DES date choice, so the service button is disabled;
                    // desMonth and desDay keep their values and are shown again when payment is
                    // chosen.
                    SelectService(false, false, "", "");
                    SetSelectServiceButtonEnalbed(false);
                }
                // 通知支払選択
                else
                {
                    // For payment the stored DES date, if there is one, is shown again and the
                    // service button is enabled.
                    if (this.desMonth == "")
                    {
                        SelectService(true, false, "", "");
                    }
                    else
                    {
                        SelectService(true, true, this.desMonth, this.desDay);
                    }
                    SetSelectServiceButtonEnalbed(true);
                }
                // Eligibility depends on the service, so every row is re-judged and comCheckCount
                // rebuilt after each change of service.
                SelectAllButtonClick();
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// サービス選択ボタンがクリックされた時に発生
        /// </summary>
        /// <param name ="sender">送信元オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected override void selectServiceButton_Click(object sender, EventArgs e)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The dialog opens with the current DES date.
                using(PBSServiceSelectNormalForm frm = new PBSServiceSelectNormalForm(this.desMonth, this.desDay))
                {
                    frm.ShowDialog(this);
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        // OK with Service true stores the chosen month and day; OK with Service
                        // false clears them, so later saves and sends use 7500. Cancel changes
                        // nothing. Checks are not re-judged here because CanCOMTarget does not
                        // look at the DES date.
                        if (frm.Service)
                        {
                            this.desMonth = frm.Month;
                            this.desDay = frm.Day;
                        }
                        else
                        {
                            this.desMonth = "";
                            this.desDay = "";
                        }
                        SelectService(true, frm.Service, this.desMonth, this.desDay);
                    }
                }
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 明細グリッドビューのセルの編集を終えた時に発生
        /// </summary>
        /// <param name ="sender">送信元オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected override void detailDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Only edits to Deposit_NO and Paid_Money affect eligibility; other columns return
                // at once.
                int selectColumnIndex = this.detailDataGridView.CurrentCell.ColumnIndex;

                if (selectColumnIndex != this.detailDataGridView.Columns["Deposit_NO"].Index &&
                    selectColumnIndex != this.detailDataGridView.Columns["Paid_Money"].Index)
                {
                    return;
                }

                // 支払金額が未入力の場合
                if ((selectColumnIndex == this.detailDataGridView.Columns["Paid_Money"].Index) &&
                    this.detailDataGridView.CurrentRow.Cells[e.ColumnIndex].Value.ToString().Length == 0)
                {
                    // An empty Paid_Money is rejected with a warning, and the cell gets back the
                    // text saved in prevEditValue when its editor opened.
                    NoticePaidLog.WriteLog(LogLevel.WARN, "detailDataGridView_CellEndEdit:" + "W0054:\n数字で入力してください。");

                    // エラー
                    PBSMessageBox.ShowWarning("W0054:\n数字で入力してください。");

                    // 元の値に戻す
                    this.detailDataGridView.CurrentCell.Value = prevEditValue;
                    // 以降の処理は行わない
                    return;
                }

                // 編集された行の受け渡し
                DataGridViewRow dataGridViewRow = this.detailDataGridView.Rows[e.RowIndex];
                // The bound DataRow is used so COMCheckOnOff changes the same data that
                // UpdateNoticePaid later writes.
                DataRowView dataRowView = (DataRowView)dataGridViewRow.DataBoundItem;
                DataRow dataRow = dataRowView.Row;

                // 再判定
                if (!JudgeCOMCheck(COMTargetCheckType.Normal, Convert.ToInt32(this.DESServiceComboBoxSelectedValue), dataRow))
                {
                    // 通信対象チェックをオフ
                    COMCheckOnOff(false, dataRow);
                    // The buttons are refreshed because comCheckCount may have dropped; an edit
                    // never checks a row, so a row made eligible stays unchecked until it is
                    // clicked or selected.
                    ToolBarButtonEnabledChange();
                }
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 明細グリッドビューの編集コントロールが表示された時に発生
        /// </summary>
        /// <param name ="sender">送信元オブジェクト</param>
        /// <param name ="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日    : 2008/09/24</para>
        /// <para>改版履歴  : 新規作成</para>
        /// </remarks>
        protected override void detailDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Only Deposit_NO, Paid_Money and Transfer_Message have editing rules; other
                // columns open their editor unchanged.
                int selectColumnIndex = this.detailDataGridView.CurrentCell.ColumnIndex;

                if (selectColumnIndex != this.detailDataGridView.Columns["Deposit_NO"].Index &&
                    selectColumnIndex != this.detailDataGridView.Columns["Paid_Money"].Index &&
                    selectColumnIndex != this.detailDataGridView.Columns["Transfer_Message"].Index)
                {
                    return;
                }

                // Rows whose Status_CD is neither "00" nor "10" cannot be edited; EndEdit closes
                // the editor that just opened.
                string statusCD = this.detailDataGridView.CurrentRow.Cells["Status_CD"].Value.ToString();
                // ステータスコードは00か10のみ編集可
                if (statusCD != "00" && statusCD != "10")
                {
                    this.detailDataGridView.EndEdit();
                    return;
                }

                //預金種目と支払金額列の場合
                if (selectColumnIndex == this.detailDataGridView.Columns["Deposit_NO"].Index ||
                    selectColumnIndex == this.detailDataGridView.Columns["Paid_Money"].Index)
                {
                    // The text is saved before editing so CellEndEdit can restore it.
                    prevEditValue = this.detailDataGridView.CurrentCell.Value.ToString();

                    // Deposit_NO and Paid_Money can be edited only when the row's line type is
                    // enabled: COM_Type "0" needs isHUUse, other types need isSPCUse.
                    if (this.detailDataGridView.CurrentRow.Cells["COM_Type"].Value.ToString() == "0")
                    {
                        if (isHUUse == "0")
                        {
                            this.detailDataGridView.EndEdit();
                            return;
                        }
                    }
                    else
                    {
                        if (isSPCUse == "0")
                        {
                            this.detailDataGridView.EndEdit();
                            return;
                        }
                    }
                }
                else
                {
                    // Transfer_Message can be edited only with isSPCUse enabled and a COM_Type
                    // other than "0".
                    if (isSPCUse == "0")
                    {
                        this.detailDataGridView.EndEdit();
                        return;
                    }
                    else if (this.detailDataGridView.CurrentRow.Cells["COM_Type"].Value.ToString() == "0")
                    {
                        this.detailDataGridView.EndEdit();
                        return;
                    }
                }
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 明細データグリッドでのセルクリック時に発生するイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected override void detailDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            // Any click while COM_Target is not the sort key clears the warning flag, so the next
            // blocked attempt warns again.
            try
            {
                // 並び替えが通信対象でない場合
                if (this.detailDataGridView.PrevSorted != "COM_Target")
                {
                    // 操作済みステータスを元に戻す
                    this.targetComMessageFlag = false;
                }

                // 通信対象列か判定
                if (e.RowIndex < 0 || e.ColumnIndex != this.detailDataGridView.Columns["COM_Target"].Index)
                {
                    // Header clicks (RowIndex -1) and cells outside the COM_Target column are
                    // ignored.
                    return;
                }

                // 並び替えが通信対象チェックである場合
                if (this.detailDataGridView.PrevSorted == this.detailDataGridView.Columns["COM_Target"].Name)
                {
                    // 操作が起こるのは1回のみ
                    if (!this.targetComMessageFlag)
                    {
                        NoticePaidLog.WriteLog(LogLevel.WARN, "detailDataGridView_CellContentClick:" + "W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                        // エラー
                        PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                        
                        // 操作済みにする
                        this.targetComMessageFlag = true;
                    }
                    // While the grid is sorted by COM_Target the checkbox cannot be toggled; the
                    // warning appears once per run of blocked clicks.
                    return;
                }

                // 操作済みステータスを元に戻す
                this.targetComMessageFlag = false;

                // 通信対象チェック列の状態を取得
                DataGridViewRow dataGridViewRow = this.detailDataGridView.Rows[e.RowIndex];
                // The new state is the inverse of the cell's value; COMCheckOnOff still refuses to
                // check an ineligible row, so clicking such a row leaves it unchecked.
                DataRowView dataRowView = (DataRowView)dataGridViewRow.DataBoundItem;
                DataRow dataRow = dataRowView.Row;

                // 通信対象チェックを切り替え
                COMCheckOnOff(!Convert.ToBoolean(this.detailDataGridView.Rows[e.RowIndex].Cells["COM_Target"].Value), dataRow);

                ToolBarButtonEnabledChange();
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// サービスリストボタンがクリックされた時に処理を行う
        /// </summary>
        /// <param name="selectAccountData">選択された口座データ</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected override bool AccountSelect(List<PBSSelectAccountData> selectAccountData)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            try
            {
                //一覧の口座登録制限数を超える場合はエラーメッセージを出して終了
                if (this.detailDataGridView.Rows.Count + selectAccountData.Count > 200)
                {
                    // The limit counts every selected pair, including pairs already in the group.
                    // Example: 195 rows plus 6 selected makes 201 and the whole selection is
                    // rejected; 195 plus 5 passes. Returning true here keeps the service selection
                    // screen open.
                    NoticePaidLog.WriteLog(LogLevel.WARN, "AccountSelect:" + string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
                    PBSMessageBox.ShowWarning(string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
                    return true;
                }

                //COM回答結果テーブルに存在しないレコードのみ登録
                List<Int32> tmpDetailNOList = new List<int>();

                using (PBSDatabase databaseObject = new PBSDatabase())
                {
                    databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                    databaseObject.BeginTransaction();

                    // グループ明細SQLを作る
                    PBSSQLStatement sqlStatementGroupDetail = new PBSSQLStatement();
                    // The insert, the existence check and the identity query are prepared once;
                    // their account parameters are refilled for each selected pair, and all
                    // inserts share one transaction.
                    sqlStatementGroupDetail.Sql = "INSERT INTO T_Group_Detail_Paid (Group_NO, Out_Account_ID, In_Account_ID) VALUES(?,?,?)";
                    sqlStatementGroupDetail.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.groupNO));
                    sqlStatementGroupDetail.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, null));
                    sqlStatementGroupDetail.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, null));

                    // グループ明細存在チェックSQLを作る
                    PBSSQLStatement sqlStatementGroupDetailExists = new PBSSQLStatement();
                    sqlStatementGroupDetailExists.Sql = "SELECT COUNT(*) FROM T_Group_Detail_Paid WHERE Group_NO = ? AND Out_Account_ID = ? AND In_Account_ID = ?";
                    sqlStatementGroupDetailExists.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, this.groupNO));
                    sqlStatementGroupDetailExists.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, null));
                    sqlStatementGroupDetailExists.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, null));

                    // IDENTITY取得SQLを作る
                    PBSSQLStatement sqlStatementIdentity = new PBSSQLStatement();
                    sqlStatementIdentity.Sql = "SELECT @@IDENTITY";

                    foreach (PBSSelectAccountData accountData in selectAccountData)
                    {
                        // 行がないなら
                        sqlStatementGroupDetailExists.SqlParameterList[1].Value = accountData.FromAccountID;
                        sqlStatementGroupDetailExists.SqlParameterList[2].Value = accountData.ToAccountID;
                        // Pairs already in the group are skipped; each new pair gets its Detail_NO
                        // from @@IDENTITY on this connection and a result row with branch 1.
                        if (Convert.ToInt32(databaseObject.ExecuteScalar(sqlStatementGroupDetailExists)) <= 0)
                        {
                            sqlStatementGroupDetail.SqlParameterList[1].Value = accountData.FromAccountID;
                            sqlStatementGroupDetail.SqlParameterList[2].Value = accountData.ToAccountID;
                            databaseObject.ExecuteSql(sqlStatementGroupDetail);

                            int detailNO = Convert.ToInt32(databaseObject.ExecuteScalar(sqlStatementIdentity));

                            // 回答結果データを登録する
                            RegistCOMResultPaid(detailNO, accountData.FromAccountID, accountData.ToAccountID, databaseObject);

                            // tmpDetailNOList holds only the Detail_NO values created in this
                            // call.
                            tmpDetailNOList.Add(detailNO);
                        }
                    }

                    // グループ明細データが存在するなら
                    if (tmpDetailNOList.Count > 0)
                    {
                        // グループ管理テーブルのデータ更新
                        UpdateGroupManagePaid(this.groupNO, databaseObject);

                        // 通知支払回答テーブルのデータ更新
                        UpdateNoticePaid(databaseObject);
                    }
                    // The group timestamp and the grid edits are written only when a pair was
                    // added, in the same transaction as the inserts.
                    databaseObject.CommitTransaction();


                    // 全件重複不能なデータの場合
                    if (tmpDetailNOList.Count == 0)
                    {
                        // CurrentCellを設定しなおす
                        foreach (DataGridViewRow dr in this.detailDataGridView.Rows)
                        {
                            // When every pair was already present, the grid is not reloaded; the
                            // current cell moves to the row of the first selected pair and true
                            // keeps the selection screen open.
                            if (Convert.ToInt32(dr.Cells["Out_Account_ID"].Value) == selectAccountData[0].FromAccountID 
                                && Convert.ToInt32(dr.Cells["In_Account_ID"].Value) == selectAccountData[0].ToAccountID)
                            {
                                this.detailDataGridView.CurrentCell = this.detailDataGridView[0, dr.Index];
                                break;
                            }
                        }
                        // 戻り値をtrueにして処理を続行する
                        return true;
                    }
                }

                // データグリッドビューへのデータ格納
                this.detailDataGridView.Save(this.gridStyleFileName);
                DisplayData();

                // 通常・詳細変更
                ChangeNormalDetail();

                DataTable dataTable = (DataTable)this.detailDataGridView.DataSource;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Only the rows added in this call are checked on, and only if eligible; with
                    // payment selected their Paid_Money of 0 keeps them unchecked, while for a
                    // balance inquiry they can be checked at once.
                    if (tmpDetailNOList.IndexOf(Convert.ToInt32(dataRow["Detail_NO"].ToString())) >= 0)
                    {
                        // 通信対象チェックをON
                        COMCheckOnOff(true, dataRow);
                    }
                }

                // CurrentCellを設定しなおす
                foreach (DataGridViewRow dr in this.detailDataGridView.Rows)
                {
                    // The current cell moves to the first selected pair, whether it was new or
                    // already present.
                    if (Convert.ToInt32(dr.Cells["Out_Account_ID"].Value) == selectAccountData[0].FromAccountID
                        && Convert.ToInt32(dr.Cells["In_Account_ID"].Value) == selectAccountData[0].ToAccountID)
                    {
                        this.detailDataGridView.CurrentCell = this.detailDataGridView[0, dr.Index];
                        break;
                    }
                }

                //ボタン使用可不可状態に設定
                ToolBarButtonEnabledChange();

                // Reaching 200 rows returns false, which ends the service selection screen; below
                // that, true lets the user keep adding.
                if (this.detailDataGridView.Rows.Count >= 200)
                {
                    // サービス選択画面を終了
                    return false;
                }
                else
                {
                    // サービス選択画面を継続
                    return true;
                }
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="outPutTarget">ファイル出力対象</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="columnNameFlag">列名出力有無</param>
        /// <remarks> 
        /// <para>作成日      : 2008/09/24</para>
        /// <para>改版履歴    : 新規作成</para>
        /// </remarks>
        protected void FileOutput(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag)
        {
            // 多重処理防止：開始
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // resultGroupNO.Value needs a snapshot, and the file output button is disabled
                // while resultGroupNO is null; the operation log is written only when Execute
                // reports success.
                if (NoticePaidFileOutput.Execute(outPutTarget, fileName, columnNameFlag, this.resultGroupNO.Value, this.detailDataGridView.SortInformation))
                {
                    PBSBusiness.WriteDeleteOperateLog("通知預金の支払", "ファイル出力");
                }
            }
            finally
            {
                // 多重処理防止：終了
                this.Cursor = Cursors.Default;
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Disposes the designer components container when the form is disposed, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: sets size, caption and font scaling and attaches the Shown and
        /// FormClosed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NoticePaidCOMSettingForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Name = "NoticePaidCOMSettingForm";
            this.Text = "通知預金の支払";
            this.Shown += new System.EventHandler(this.NoticePaidCOMSettingForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NoticePaidCOMSettingForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
