/*
 * Builds one transfer row for a group. The user picks a paying account and a receiving account
 * from list dialogs, then enters an amount, the fee bearer, the recipient name and an optional
 * message, and stores the row. The constructor takes the inquiry type and group number, and both
 * later feed the SQL in AddRecord and CheckInputData. Save always runs CheckInputData and then
 * AddRecord. New-entry and close first ask whether to save, and only when IsChanged finds a
 * difference from the save* snapshot. AddRecord writes three tables in one transaction, calls
 * OnDataGridViewReload and refreshes the snapshot, so later comparisons start from the saved
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorreVan;
using PBS_Message;
using PBS_Report;
using PBS_UIApplication;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_Transfer
{
    /// <summary>
    /// 都度口座登録フォーム
    /// </summary>
    internal partial class TransferAccountAddForm : PBSApplicationBaseForm
    {
        #region "メンバ変数"

        /// <summary>
        /// 照会区分
        /// </summary>
        private string inquiryDIV = "";

        /// <summary>
        /// グループＮＯ
        /// </summary>
        private string groupNO = "";

        /// <summary>
        /// 元出金口座ＩＤ
        /// </summary>
        private int? saveOutAccountID = null;

        /// <summary>
        /// 元入金口座ＩＤ
        /// </summary>
        private int? saveInAccountID = null;

        /// <summary>
        /// 元金額
        /// </summary>
        private string saveMoney = "0";

        /// <summary>
        /// 元手数料負担
        /// </summary>
        private string saveFeeShare = "1";

        /// <summary>
        /// 元受取人
        /// </summary>
        private string saveAccountName = "";

        /// <summary>
        /// 元振込メッセージ
        /// </summary>
        private string saveTransferMessage = "";

        /// <summary>
        /// 出金口座ＩＤ
        /// </summary>
        private int? outAccountID = null;

        /// <summary>
        /// 入金口座ＩＤ
        /// </summary>
        private int? inAccountID = null;

        /// <summary>
        /// 出金銀行コード
        /// </summary>
        private string outBankCD = "";

        /// <summary>
        /// 入金銀行コード
        /// </summary>
        private string inBankCD = "";

        /// <summary>
        /// 都度入金口座登録データ
        /// </summary>
        private string registInAccountName = "";

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal TransferAccountAddForm(string inquiryDIV,string groupNO)
        {
            // InitializeComponent must run first, since the fee combo box configured below is
            // created there.
            this.InitializeComponent();

            // Stored for AddRecord, where inquiryDIV filters today's balance rows. groupNO keys
            // the group update, the detail insert and the duplicate check in CheckInputData.
            this.inquiryDIV = inquiryDIV;
            this.groupNO = groupNO;

            // These are the fee bearer options: each pair's key ("当方" or "先方") is the shown text
            // and its value ("1" or "2") is bound as the value member. Index 0 is the "1" entry,
            // which matches the initial saveFeeShare of "1", so a fresh form is not reported as
            // changed.
            var feeShareDataSource = new List<KeyValuePair<string, string>>();
            feeShareDataSource.Add(new KeyValuePair<string, string>("当方", "1"));
            feeShareDataSource.Add(new KeyValuePair<string, string>("先方", "2"));
            this.feeShareComboBox.DataSource = feeShareDataSource;
            this.feeShareComboBox.SelectedIndex = 0;
            this.feeShareComboBox.ValueMember = "value";
            this.feeShareComboBox.DisplayMember = "key";
        }
        #endregion

        #region "ボタンイベント"

        #region "出金口座選択ボタン"
        /// <summary>
        /// 出金口座選択ボタン押下
        /// </summary>
        private void outAccountButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Wait cursor stays on while the query and dialog run. The finally block restores
                // it on every exit, including the early return when the dialog is not confirmed.
                this.Cursor = Cursors.WaitCursor;
                PBSSQLStatement outAccountSql = new PBSSQLStatement();
                // Lists payer candidates: each account joined to its bank, its deposit kind and
                // its branch. The branch is matched on both branch number and bank code. Rows are
                // limited to the deposit kind categories in the IN clause and to Account_DIV "0".
                outAccountSql.Sql = 
                    "SELECT "
                    + "Account_CD, "
                    + "Account_Memo, "
                    + "Account_DIV, "
                    + "COM_Type, "
                    + "Bank_Name, "
                    + "M_Bank.Bank_CD, "
                    + "Branch_Name, "
                    + "M_Branch.Branch_NO, "
                    + "Yokin_Kind, "
                    + "Yokin_Kind_Account_NO, "
                    + "Account_No, "
                    + "Subscriber_NO,"
                    + "Account_Name, "
                    + "Account_ID "
                    + "FROM "
                    + " M_Branch INNER JOIN "
                    + "((M_Account INNER JOIN M_Bank "
                    + "ON M_Account.Bank_CD = M_Bank.Bank_CD) "
                    + "  INNER JOIN M_Yokin_Kind "
                    + "ON M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD) "
                    + "     ON (M_Branch.Branch_NO = M_Account.Branch_NO) "
                    + "AND (M_Branch.Bank_CD = M_Account.Bank_CD) "
                    + "WHERE "
                    + " M_Yokin_Kind.Yokin_Kind_DIV IN (?,?,?,?) "
                    + "AND Account_DIV = ?";
                // Parameters bind by position to the ? marks: the first four fill the IN list and
                // the fifth binds Account_DIV.
                outAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "1"));
                outAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "2"));
                outAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "3"));
                outAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "4"));
                outAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "0"));

                using (PBSAccountListNormalSingleDataForm AccountSelectform = 
                    new PBSAccountListNormalSingleDataForm(PBSAccountListBaseForm.ControlProcessType.Exclusive,outAccountSql))
                {
                    // Any result other than OK returns here, leaving the previous payer, its
                    // labels and outAccountID untouched.
                    AccountSelectform.ShowDialog(this, false);
                    if(AccountSelectform.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    // The ID is what validation, the duplicate check and both inserts use; the
                    // labels are display only. outBankCD is kept for the same-bank comparison in
                    // CheckInputData.
                    this.outAccountID = Convert.ToInt32(AccountSelectform.SelectDataRow["Account_ID"]);

                    this.outAccountCDLabel.Text = AccountSelectform.SelectDataRow["Account_CD"].ToString();
                    this.outAccountNameLabel.Text = AccountSelectform.SelectDataRow["Account_Memo"].ToString();
                    this.outBankNameLabel.Text = AccountSelectform.SelectDataRow["Bank_Name"].ToString();
                    this.outBranchNameLabel.Text = AccountSelectform.SelectDataRow["Branch_Name"].ToString();
                    this.outYokinKindLabel.Text = AccountSelectform.SelectDataRow["Yokin_Kind"].ToString();
                    this.outYokinKindAccountNOLabel.Text = AccountSelectform.SelectDataRow["Yokin_Kind_Account_NO"].ToString();
                    this.outBankCD = AccountSelectform.SelectDataRow["Bank_CD"].ToString();

                    // The payer's COM_Type decides whether a transfer message may be entered.
                    if(AccountSelectform.SelectDataRow["COM_Type"].ToString() == "1")
                    {
                        //都度口座登録／振込メッセージ入力可
                        transferMessageTextBox.Enabled = true;
                    }
                    else
                    {
                        // Switching to a payer of another COM_Type clears any message typed
                        // earlier, so none is saved with that payer.
                        transferMessageTextBox.Text = "";
                        transferMessageTextBox.Enabled = false;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region "入金口座選択ボタン"
        /// <summary>
        /// 入金口座選択ボタン押下
        /// </summary>
        private void inAccountButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                PBSSQLStatement inAccountSql = new PBSSQLStatement();
                // Same joins as the payer query, but with five deposit kind categories and only
                // accounts whose Each_Transfer_Flag is "1".
                inAccountSql.Sql =
                    "SELECT "
                    + "Account_CD, "
                    + "Account_Memo, "
                    + "Account_DIV, "
                    + "COM_Type, "
                    + "Bank_Name, "
                    + "M_Bank.Bank_CD, "
                    + "Branch_Name, "
                    + "M_Branch.Branch_NO, "
                    + "Yokin_Kind, "
                    + "Yokin_Kind_Account_NO, "
                    + "Account_No, "
                    + "Subscriber_NO,"
                    + "Account_Name, "
                    + "Account_ID "
                    + "FROM "
                    + " M_Branch INNER JOIN "
                    + "((M_Account INNER JOIN M_Bank "
                    + "ON M_Account.Bank_CD = M_Bank.Bank_CD) "
                    + "  INNER JOIN M_Yokin_Kind "
                    + "ON M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD) "
                    + "     ON (M_Branch.Branch_NO = M_Account.Branch_NO) "
                    + "AND (M_Branch.Bank_CD = M_Account.Bank_CD) "
                    + "WHERE "
                    + " M_Yokin_Kind.Yokin_Kind_DIV IN (?,?,?,?,?) "
                    + "AND Each_Transfer_Flag = ?";
                // Five values fill the IN list; the trailing "1" binds Each_Transfer_Flag.
                inAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "1"));
                inAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "2"));
                inAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "3"));
                inAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "4"));
                inAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "5"));
                inAccountSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "1"));

                using (PBSAccountListNormalSingleDataForm AccountSelectform = 
                    new PBSAccountListNormalSingleDataForm(PBSAccountListBaseForm.ControlProcessType.Each,inAccountSql))
                {
                    // A cancelled or closed dialog returns here and keeps the previous payee.
                    AccountSelectform.ShowDialog(this, false);
                    if (AccountSelectform.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    // Unlike the payer side, picking a payee also overwrites the editable
                    // recipient name with the account's Account_Name, replacing whatever was typed
                    // there.
                    this.inAccountID = Convert.ToInt32(AccountSelectform.SelectDataRow["Account_ID"]);

                    this.inAccountCDLabel.Text = AccountSelectform.SelectDataRow["Account_CD"].ToString();
                    this.inAccountNameLabel.Text = AccountSelectform.SelectDataRow["Account_Memo"].ToString();
                    this.inBankNameLabel.Text = AccountSelectform.SelectDataRow["Bank_Name"].ToString();
                    this.inBranchNameLabel.Text = AccountSelectform.SelectDataRow["Branch_Name"].ToString();
                    this.inYokinKindLabel.Text = AccountSelectform.SelectDataRow["Yokin_Kind"].ToString();
                    this.inYokinKindAccountNOLabel.Text = AccountSelectform.SelectDataRow["Yokin_Kind_Account_NO"].ToString();
                    this.inBankCD = AccountSelectform.SelectDataRow["Bank_CD"].ToString();
                    this.inAccountNameTextBox.Text = AccountSelectform.SelectDataRow["Account_Name"].ToString();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "新規ボタン"
        /// <summary>
        /// 新規継続押下
        /// </summary>
        private void newContinuationButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // An empty amount is reset to "0" before IsChanged runs, so a cleared box compares
                // equal to the "0" snapshot and raises no prompt.
                if (this.desMoneyTextBox.Text.Length == 0)
                {
                    this.desMoneyTextBox.Text = "0";
                }

                // With no difference from the snapshot, the form is cleared without asking.
                if (this.IsChanged())
                {
                    TransferLog.WriteLog(TorreVan.LogLevel.Info, "Q0001:\n保存しますか？");
                    DialogResult result = PBSMessageBox.ShowQuestionYesNoCancel("Q0001:\n保存しますか？");
                    TransferLog.WriteLog(TorreVan.LogLevel.Info, string.Format("{0}押下", result.ToString()));

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // A failed validation returns before the clearing below, so the user's
                        // entries stay on screen for correction.
                        if (!this.CheckInputData())
                        {
                            return;
                        }

                        this.AddRecord();
                    }
                    else if (result == System.Windows.Forms.DialogResult.No)
                    {

                    }
                    else
                    {
                        // Cancel keeps everything as it is. No falls through to the clearing and
                        // drops the unsaved edits.
                        return;
                    }
                }


                // Resets the display labels and inputs, then the IDs, bank codes and snapshot, so
                // the empty form counts as unchanged afterwards.
                this.outAccountCDLabel.Text = "";
                this.outAccountNameLabel.Text = "";
                this.outBankNameLabel.Text = "";
                this.outBranchNameLabel.Text = "";
                this.outYokinKindLabel.Text = "";
                this.outYokinKindAccountNOLabel.Text = "";
                this.inAccountCDLabel.Text = "";
                this.inAccountNameLabel.Text = "";
                this.inBankNameLabel.Text = "";
                this.inBranchNameLabel.Text = "";
                this.inYokinKindLabel.Text = "";
                this.inYokinKindAccountNOLabel.Text = "";
                this.feeShareComboBox.SelectedIndex = 0;
                this.transferMessageTextBox.Text = "";
                this.inAccountNameTextBox.Text = "";
                this.desMoneyTextBox.Text = "0";

                this.outAccountID = null;
                this.inAccountID = null;
                this.outBankCD = "";
                this.inBankCD = "";
                this.saveAccountName = "";
                // Read back after SelectedIndex is set to 0 above, so the snapshot holds exactly
                // what IsChanged will later read from the combo box.
                this.saveFeeShare = this.feeShareComboBox.SelectedValue.ToString();
                this.saveOutAccountID = null;
                this.saveInAccountID = null;
                this.saveMoney = "0";
                this.saveTransferMessage = "";

                // Focus returns to the payer picker, the first step of a new entry.
                outAccountButton.Focus();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "保存ボタン"
        /// <summary>
        /// 保存ボタン押下
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (this.desMoneyTextBox.Text.Length == 0)
                {
                    this.desMoneyTextBox.Text = "0";
                }

                // Save does not consult IsChanged. Pressing it again for the same payer and payee
                // is stopped by the duplicate check in CheckInputData.
                if (!this.CheckInputData())
                {
                    return;
                }

                // After a successful save the entries stay on screen, and the snapshot now matches
                // them.
                this.AddRecord();

                outAccountButton.Focus();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "閉じるボタン"
        /// <summary>
        /// 閉じるボタン押下
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.Cursor = Cursors.WaitCursor;

                if (this.desMoneyTextBox.Text.Length == 0)
                {
                    this.desMoneyTextBox.Text = "0";
                }

                // Without changes the form closes at once. Otherwise Yes validates, saves and
                // closes; No closes and discards; Cancel stays open. A failed validation under Yes
                // also keeps the form open.
                if (this.IsChanged())
                {
                    TransferLog.WriteLog(TorreVan.LogLevel.Info, "Q0001:\n保存しますか？");
                    DialogResult result = PBSMessageBox.ShowQuestionYesNoCancel("Q0001:\n保存しますか？");
                    TransferLog.WriteLog(TorreVan.LogLevel.Info, string.Format("{0}押下", result.ToString()));

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (!this.CheckInputData())
                        {
                            return;
                        }

                        this.AddRecord();
                        // Close runs only after AddRecord returns normally, so an exception from
                        // the database write leaves the form open.
                        this.Close();
                    }
                    else if (result == System.Windows.Forms.DialogResult.No)
                    {
                        this.Close();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    this.Close();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #endregion

        #region "メソッド"

        #region "DataGridViewリロード委譲"
        /// <summary>
        /// This is the callback the owning form supplies. AddRecord invokes OnDataGridViewReload
        /// directly after the commit, passing the saved payer and payee IDs, so the callback must
        /// be assigned before any save.
        /// </summary>
        internal delegate void DataGridViewReloadEventHandler(int outAccountID,int inAccountID);
        //情報表示メインフォーム
        internal DataGridViewReloadEventHandler OnDataGridViewReload;
        #endregion

        #region "復帰処理"
        #region "都度口座登録情報登録"
        /// <summary>
        /// 都度口座登録情報登録
        /// </summary>
        private void AddRecord()
        {
            // Callers run CheckInputData first, so both account IDs have values here. The three
            // writes below share one transaction and are committed together.
            using (PBSDatabase Database = new PBSDatabase())
            {
                Database.DBOpen(PBSBusiness.GetConnectionString());
                Database.BeginTransaction();

                //　▼グループ明細テーブルの更新
                PBSSQLStatement TransferGroupDetailSql = new PBSSQLStatement();

                // Only touches the group's Update_Datetime. NOW() is evaluated by the database,
                // not by the client.
                TransferGroupDetailSql.Sql = "UPDATE T_Group_Manage_Transfer " +
                            "SET Update_Datetime = NOW() " +
                            "WHERE Group_NO = ?";
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.groupNO));

                Database.ExecuteSql(TransferGroupDetailSql);
                //　▲グループ明細テーブルの更新

                TransferGroupDetailSql.SqlParameterList.Clear();

                //　▼ネット振込データの登録
                //　Transfer_Method⇒1:総合振込
                TransferGroupDetailSql.Sql = "INSERT INTO T_Group_Detail_Transfer " +
                            "(Group_NO ," +
                            "Out_Account_ID ," +
                            "In_Account_ID ," +
                            "Transfer_Method ," +
                            "DES_Money ," +
                            "Fee_Share ," +
                            "In_Account_Name ," +
                            "Transfer_Message) " +
                            "VALUES(?,?,?,?,?,?,?,?)";
                // Values follow the column order of the insert list, with the fourth fixed at "1"
                // as the transfer method.
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.groupNO));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.outAccountID));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.inAccountID));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "1"));
                // The amount text goes through PBSCommon.ConvertCommaDisplayCancel and is parsed
                // as a 64-bit integer. The box allows up to 11 characters and defaults to "0".
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, Convert.ToInt64(PBSCommon.ConvertCommaDisplayCancel(this.desMoneyTextBox.Text))));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.feeShareComboBox.SelectedValue));
                // Uses registInAccountName rather than the text box; CheckInputData may have set
                // it to empty after the same-bank confirmation.
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.registInAccountName));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.transferMessageTextBox.Text));

                // Must precede the result insert, which selects this newly written row to get its
                // Detail_NO.
                Database.ExecuteSql(TransferGroupDetailSql);
                //　▲ネット振込データの登録

                TransferGroupDetailSql.SqlParameterList.Clear();

                //　▼COM結果テーブルの更新
                TransferGroupDetailSql.Sql = "INSERT INTO T_COM_Result_Transfer ( " +
                                "Detail_NO , " +
                                "Detail_Branch_NO , " +
                                "Out_Account_ID , " +
                                "In_Account_ID , " +
                                "Finalized_Status , " +
                                "Transfer_Status , " +
                                "COM_Result_CD , " +
                                "Status_CD , " +
                                "Transfer_Money , " +
                                "Transfer_Fee , " +
                                "Transfer_Message) " +
                            "SELECT " +
                                "Detail_NO ," +
                                "1 ," +
                                "Out_Account_ID ," +
                                "In_Account_ID," +
                                "IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,'')," +
                                "IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,'')," +
                                "IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,?)," +
                                "IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,?)," +
                                "0," +
                                "0," +
                                "Transfer_Message " +
                            "FROM " +
                                "T_Group_Detail_Transfer " +
                                "LEFT JOIN T_Data_Balance " +
                                "ON( " +
                                    "T_Group_Detail_Transfer.Out_Account_ID = T_Data_Balance.Account_ID " +
                                    "AND T_Data_Balance.Inquiry_DIV = ? " +
                                    "AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd') " +
                                ") " +
                            "WHERE " +
                                " T_Group_Detail_Transfer.Group_NO = ? " +
                                "AND Out_Account_ID = ? " +
                                "AND In_Account_ID = ?";
                // The parameter order must follow the order of the ? marks: four pairs for the IIF
                // columns, then the inquiry type in the join, then group and the two IDs in WHERE.
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "照会済"));
                // The result row copies the detail row just inserted and LEFT JOINs the payer's
                // balance row for inquiryDIV dated today. Each IIF takes its first value when that
                // date is today, otherwise its second. With a matching row the four status columns
                // get '照会済', '照会済', "00", "10". With none, the join leaves the date null, the
                // comparison is not true, and they get '', '', "99", "00". Detail_Branch_NO is
                // fixed at 1, and money and fee at 0.
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "照会済"));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "00"));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "99"));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "10"));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, "00"));
                // Applied only in the join condition, so a balance inquiry of another type made
                // today does not count as a match.
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.inquiryDIV));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.groupNO));
                // The group and ID pair pick out the row inserted above. CheckInputData has
                // already refused the pair if it existed in this group.
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.outAccountID));
                TransferGroupDetailSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.inAccountID));

                // Writes the result row. The commit that follows makes all three writes permanent
                // together.
                Database.ExecuteSql(TransferGroupDetailSql);
                //　▲COM結果テーブルの更新

                //　コミット
                Database.CommitTransaction();

                //　▼情報表示メインフォーム情報再表示
                this.OnDataGridViewReload(this.outAccountID.Value, this.inAccountID.Value);
                //　▲情報表示メインフォーム情報再表示

                TransferGroupDetailSql.SqlParameterList.Clear();
                // Counted after the commit, over the whole result table rather than just this
                // group. At 200 or more rows the form closes itself after the save, and the
                // snapshot lines below still run.
                TransferGroupDetailSql.Sql = "SELECT COUNT(*) FROM T_COM_Result_Transfer";
                if (Convert.ToInt32(Database.ExecuteScalar(TransferGroupDetailSql)) >= 200)
                {
                    this.Close();
                }
            }

            // Snapshots the saved values so IsChanged compares against them. saveAccountName takes
            // the text box, not registInAccountName, so a name emptied by the delete-and-save
            // choice still reads as unchanged.
            this.saveOutAccountID = this.outAccountID;
            this.saveInAccountID = this.inAccountID;
            this.saveMoney = this.desMoneyTextBox.Text;
            this.saveFeeShare = this.feeShareComboBox.SelectedValue.ToString();
            this.saveAccountName = this.inAccountNameTextBox.Text;
            this.saveTransferMessage = this.transferMessageTextBox.Text;
        }
        #endregion

        #region "入力チェック"
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckInputData()
        {
            // Checks run in order and stop at the first failure: payer chosen, payee chosen,
            // different accounts, recipient name confirmation, then no existing row for this group
            // and pair. Each failure logs, shows a warning and returns false.
            if (!this.outAccountID.HasValue)
            {
                outAccountButton.Focus();
                TransferLog.WriteLog(TorreVan.LogLevel.Warn, string.Format("出金口座未選択{0}", "W0032:\n口座コードが誤っています。"));
                PBSMessageBox.ShowWarning("W0032:\n口座コードが誤っています。");
                return false;
            }

            // A missing payee moves focus to the payee picker, while every other failure moves it
            // to the payer picker.
            if (!this.inAccountID.HasValue)
            {
                inAccountButton.Focus();
                TransferLog.WriteLog(TorreVan.LogLevel.Warn, string.Format("入金口座未選択{0}", "W0032:\n口座コードが誤っています。"));
                PBSMessageBox.ShowWarning("W0032:\n口座コードが誤っています。");
                return false;
            }

            // Both IDs have values here, so this compares the two account IDs; picking account 12
            // on both sides is rejected.
            if (this.outAccountID == this.inAccountID)
            {
                outAccountButton.Focus();
                TransferLog.WriteLog(TorreVan.LogLevel.Warn, string.Format("出金口座と入金口座同一{0}", "W0032:\n口座コードが誤っています。"));
                PBSMessageBox.ShowWarning("W0032:\n口座コードが誤っています。");
                return false;
            }
            // Defaults to the typed name, and the confirmation below may empty it.
            this.registInAccountName = this.inAccountNameTextBox.Text;
            // Only a non-empty name with payer and payee under the same bank code brings up the
            // confirmation form. Cancel aborts validation, DeleteSave saves with an empty name,
            // and any other result keeps the typed name.
            if (this.inAccountNameTextBox.Text.Length > 0 && outBankCD == inBankCD)
            {
                TransferAccountDeleteCheckForm confirmForm = new TransferAccountDeleteCheckForm();
                confirmForm.ShowDialog(this, false);
                if (confirmForm.ButtonResult == TransferAccountDeleteCheckForm.ButtonContent.Cancel)
                {
                    return false;
                }

                if (confirmForm.ButtonResult == TransferAccountDeleteCheckForm.ButtonContent.DeleteSave)
                {
                    this.registInAccountName = "";
                }
            }

            //　▼グループ明細テーブル存在チェック
            using (PBSDatabase Database = new PBSDatabase())
            {
                // Opens its own connection, separate from AddRecord's, so this check and the later
                // insert are not in one transaction.
                Database.DBOpen(PBSBusiness.GetConnectionString());

                PBSSQLStatement TransferGroupManageSql = new PBSSQLStatement();
                TransferGroupManageSql.Sql = "SELECT COUNT(*) FROM T_Group_Detail_Transfer " +
                                            "WHERE Group_NO = ? " +
                                            "AND Out_Account_ID = ? " +
                                            "AND In_Account_ID = ?";
                TransferGroupManageSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Nvarchar, this.groupNO));
                TransferGroupManageSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.outAccountID));
                TransferGroupManageSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.inAccountID));
                // Any existing detail row with the same group, payer and payee blocks the save
                // with W0051.
                if (Convert.ToInt32(Database.ExecuteScalar(TransferGroupManageSql)) > 0)
                {
                    TransferLog.WriteLog(TorreVan.LogLevel.Warn, "W0051:\n該当データはすでに存在します。");
                    outAccountButton.Focus();
                    PBSMessageBox.ShowWarning("W0051:\n該当データはすでに存在します。");
                    return false;
                }
            }
            //　▲グループ明細テーブル存在チェック

            return true;
        }
        #endregion

        #region "入力チェック(変更確認)"
        /// <summary>
        /// 入力チェック(変更確認)
        /// </summary>
        /// <returns></returns>
        private bool IsChanged()
        {
            // Compares each current value with the snapshot from the last save or reset and
            // returns true at the first difference. Two null IDs compare equal, so an unchosen
            // account on a fresh form is not a change.
            if (this.saveOutAccountID != this.outAccountID)
            {
                return true;
            }

            if (this.saveInAccountID != this.inAccountID)
            {
                return true;
            }

            // The amount is compared as raw text; callers first replace an empty box with "0" so
            // it matches the "0" snapshot.
            if (this.saveMoney != this.desMoneyTextBox.Text)
            {
                return true;
            }

            if (this.saveFeeShare != this.feeShareComboBox.SelectedValue.ToString())
            {
                return true;
            }

            // Picking a payee overwrites this text box with the account name, so a new payee can
            // make this differ even when the IDs were compared first.
            if (this.saveAccountName != this.inAccountNameTextBox.Text)
            {
                return true;
            }

            if (this.saveTransferMessage != this.transferMessageTextBox.Text)
            {
                return true;
            }

            return false;
        }
        #endregion

        #endregion
        #endregion
    }
}
