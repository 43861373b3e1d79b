/*
 * Drives the screen that prepares one group of paired out/in bank accounts for a balance inquiry
 * or a fund transfer. It works out each pair's transfer amount and fee from bank fee tables and
 * hands the checked pairs to COMInterface. The constructor rebuilds T_COM_Result_Transfer from the
 * group before the grid loads, and grid edits stay in the bound DataTable until ResultRKUpdate
 * writes them back. After each communication, RKTableAddUpdate snapshots the group into the
 * T_Group_RK_* tables under resultGroupNO. The field comCheckCount has to track how many rows have
 * COM_Target set, because the toolbar enables the COM button from it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using PBS_Message;
using TorreVan;
using PBS_UIBase;
using PBS_UIControl;
using PBS_UIApplication;
using PBS_Report;
using PBS_COMInterface;

namespace PBS_Transfer
{
    /// <summary>
    /// 振込振替COMForm
    /// </summary>
    internal class TransferCOMSettingForm : PBS_UIBase.PBSGroupDetailNormalDESDateBaseForm
    {
        /// <summary>
        /// Formatted into the two group-box captions: SetGroupBox passes "&lt;" + account code +
        /// "&gt;", so code 0123 gives 出金口座&lt;0123&gt;, and InitializeGroupBox passes an empty
        /// string, which leaves only the caption word.
        /// </summary>
        private const string IN_ACCOUNT_INFORMATION_LABELTEXT = "入金口座{0}";
        private const string OUT_ACCOUNT_INFORMATION_LABELTEXT = "出金口座{0}";
        /// <summary>
        /// Operation-log labels picked in COMExecute; the two inquiry labels also serve as the
        /// display text of the service combo items built in the constructor.
        /// </summary>
        private const string LOG_OUT_NAME_FUNDMOVE_WITH_DATE = "振込振替(日付指定あり)";
        private const string LOG_OUT_NAME_FUNDMOVE = "振込振替(日付指定なし)";
        private const string LOG_OUT_NAME_INQUIRY_THEDATE = "当日残高照会";
        private const string LOG_OUT_NAME_INQUIRY_PREDATE = "前日残高照会";
        /// <summary>
        /// Number of fee tiers in each charge table. CalcFee reads tiers 0 to 4, but its BaseMoney
        /// adjustment touches only tiers 0 to 3. Tier 4 is matched by any amount at or above tier
        /// 3's bound and has no upper bound of its own.
        /// </summary>
        private const int FEE_INFO_COUNT = 5;
        /// <summary>
        /// Window titles; the constructor picks one from inquiryDIV after InitializeComponent has
        /// set the current-day title.
        /// </summary>
        private const string THEDATE_FORMTITLE = "当日基準の振込振替";
        private const string PREDATE_FORMTITLE = "前日基準の振込振替";

        /// <summary>
        /// グループ内容グリッドのチェック対象状態
        /// </summary>
        private enum COMTargetCheckType
        {
            /// <summary>
            /// すべて
            /// </summary>
            All,
            /// <summary>
            /// 照会済のみ
            /// </summary>
            InquiryOnly,
            /// <summary>
            /// 未照会のみ
            /// </summary>
            NotInquiryOnly
        }

        /// <summary>
        /// Fee table of the current bank whose tier BaseMoney values CalcFee raises by a charge
        /// when CalcType is 2 or 3; it is used to find the transfer amount from the amount entered.
        /// It is rebuilt only when isBankChange is true, so it carries over from row to row within
        /// one bank.
        /// </summary>
        private PBSChargeInfo calFee;
        /// <summary>
        /// Refers to the table held by PBSZenginFunction as fetched, without the BaseMoney
        /// adjustment, and is used to look up the fee charged on the resulting transfer amount.
        /// </summary>
        private PBSChargeInfo sueokiFee;
        /// <summary>
        /// Set by GetCalcFee before each CalcFee call. It is true when the fee table had to be
        /// fetched for another bank or calFee has not been built yet, and that tells CalcFee to
        /// rebuild calFee and sueokiFee.
        /// </summary>
        private bool isBankChange;
        /// <summary>
        /// Given by the caller; "1" selects the current-day inquiry service and title in the
        /// constructor, and any other value selects the previous-day ones. It also filters every
        /// T_Data_Balance join by Inquiry_DIV.
        /// </summary>
        private string inquiryDIV;
        private string groupNO;
        private string groupName;
        /// <summary>
        /// Set once the sort-key warning has been shown, so repeated attempts while the grid is
        /// sorted by COM_Target return quietly. CellContentClick clears it on a click elsewhere
        /// once the sort has moved off COM_Target.
        /// </summary>
        private bool targetCheckFlag;
        /// <summary>
        /// True when the service dialog chose a designated date. It turns service 7100 into stored
        /// code 7600, sends desMonth+desDay with the transfer, and changes which Transfer_Method
        /// rows may be checked.
        /// </summary>
        private bool isDesDate;
        /// <summary>
        /// Running count of rows with COM_Target true. It is never recounted from the table; every
        /// path that flips COM_Target adjusts it, and ToolBarButtonEnabledChange disables the COM
        /// button when it is 0.
        /// </summary>
        private int comCheckCount;
        /// <summary>
        /// Becomes true once COMExecute starts a transfer. After that the service-select button
        /// stays disabled and, once a result group exists, PrintExecute reports the transfer code
        /// whatever the combo shows.
        /// </summary>
        private bool isTransfered;
        /// <summary>
        /// Marks that the group's content changed, so the next ResultRKUpdate also stamps
        /// T_Group_Manage_Transfer.Update_Datetime; ResultRKUpdate clears it after writing.
        /// </summary>
        private bool manageUpdateFlag;
        /// <summary>
        /// The Fee_Share combo editing control currently hooked to SelectionChangeCommitted, kept
        /// so the handler can be detached before the next hook.
        /// </summary>
        private DataGridViewComboBoxEditingControl dataGridViewComboBox;
        /// <summary>
        /// Current view mode; ChangeGridView records it so every reload can reapply the same column
        /// visibility.
        /// </summary>
        private bool isDetail;
        /// <summary>
        /// Evaluated while the constructor runs, where the current stack frame's method is that
        /// constructor, so ReflectedType.Name yields this class's name; the constructor passes it
        /// to the base as MyClassName.
        /// </summary>
        private string className = new StackFrame(true).GetMethod().ReflectedType.Name;
        /// <summary>
        /// Identity of this session's row in T_Group_RK_Manage_Transfer, null until the first
        /// RKTableAddUpdate inserts it. Once it is set, the toolbar disables adding and deleting
        /// accounts and enables file output.
        /// </summary>
        private int? resultGroupNO = null;
        /// <summary>
        /// Month and day strings from the service dialog, empty until one is chosen.
        /// RKTableAddUpdate stores them joined as DES_Date, and CalcFee turns them into the date
        /// checked against branch-group validity.
        /// </summary>
        private string desMonth = "";
        private string desDay = "";
        /// <summary>
        /// Ini switches read in the constructor; only the value "1" lets rows with COM_Type "0"
        /// (HU) or "1" (SPC) be checked for communication.
        /// </summary>
        private string isHUUse = "0";
        private string isSPCUse = "0";
        /// <summary>
        /// Cell text captured when editing starts. It is compared at the end of the edit to skip
        /// unchanged values and restored when DES_Money is cleared; the Fee_Share combo handler
        /// also updates it.
        /// </summary>
        private string beforeValue = "";

        private IContainer components;
        private PBSGroupBox outAccountGroupBox;
        private PBSLabel paidBalanceNameLabel;
        private PBSLabel outBalanceUnitLabel;
        private PBSLabel outBalanceNameLabel;
        private PBSLabel outYokinKindAccountNONameLabel;
        private PBSLabel outBranchNameNameLabel;
        private PBSLabel outYokinKindNameLabel;
        private PBSLabel outBankNameNameLabel;
        private PBSLabel outAccountMemoNameLabel;
        private PBSLabel outAccountMemoLabel;
        private PBSLabel paidBalanceUnitLabel;
        private PBSLabel outYokinKindLabel;
        private PBSLabel outYokinKindAccountNOLabel;
        private PBSLabel outBranchNameLabel;
        private PBSLabel outBankNameLabel;
        private PBSLabel paidBalanceLabel;
        private PBSLabel outBalanceLabel;
        private PBSGroupBox inAccountGroupBox;
        private PBSLabel inYokinKindAccountNOLabel;
        private PBSLabel inBranchNameLabel;
        private PBSLabel inBankNameLabel;
        private PBSLabel inYokinKindLabel;
        private PBSLabel inYokinKindAccountNONameLabel;
        private PBSLabel inBranchNameNameLabel;
        private PBSLabel inYokinKindNameLabel;
        private PBSLabel inBankNameNameLabel;
        private PBSLabel inAccountMemoNameLabel;
        private PBSLabel inAccountMemoLabel;

        /// <summary>
        /// Order matters here: T_COM_Result_Transfer is emptied and refilled before sqlStatement is
        /// set, so the grid query the base runs joins against fresh result rows for this group.
        /// </summary>
        internal TransferCOMSettingForm(string inquiryDIV, string groupNO, string groupName)
        {
            InitializeComponent();
            MyClassName = className;
            gridStyleFileName = "Transfer_TransferCOMSettingForm";
            isHUUse = PBSIniFileIO.ReadIniData("HU", "Use", "0");
            isSPCUse = PBSIniFileIO.ReadIniData("SPC", "Use", "0");
            this.inquiryDIV = inquiryDIV;
            this.groupNO = groupNO;
            this.groupName = groupName;

            // The result rows are rebuilt each time the screen opens. The whole
            // T_COM_Result_Transfer table is emptied, not only this group's rows, and then
            // refilled for this group, with both steps committed in one transaction.
            PBSSQLStatement statement = new PBSSQLStatement();
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.BeginTransaction();
                statement.Sql = "DELETE FROM T_COM_Result_Transfer";
                database.ExecuteSql(statement);
                // The eight parameters fill the eight ? in order: two status texts for the today
                // branch of the first two IIFs, COM_Result_CD '00' if today else '99', Status_CD
                // '10' if today else '00', then Inquiry_DIV and Group_NO. A pair whose out account
                // has a balance fetched today therefore starts with Status_CD '10', and any other
                // pair starts with '00'.
                statement.Sql = GetInsertInitialResultSQL();
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "照会済"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "照会済"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "00"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "99"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "10"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "00"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.inquiryDIV));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));
                database.ExecuteSql(statement);
                database.CommitTransaction();
            }

            // The same statement object is reused for the grid query, and clearing the list first
            // keeps the eight insert parameters off its two placeholders.
            statement.SqlParameterList.Clear();
            statement.Sql = GetDataGridSQL();
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.inquiryDIV));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.groupNO));
            // Handed to the base form to fill the grid; the first parameter feeds the balance
            // join's Inquiry_DIV and the second the Group_NO filter.
            sqlStatement = statement;

            // Toolbar buttons in display order, with SEPARATER entries splitting them into groups.
            // These names are the keys that baseFormToolBar_ButtonClick switches on and EnabledSet
            // toggles.
            itemList.Add("BUTTON_NAME_REGIST_METHOD");
            itemList.Add("BUTTON_NAME_EACH_METHOD");
            itemList.Add("BUTTON_NAME_DELETE");
            itemList.Add("BUTTON_NAME_PRINT");
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_SEARCH");
            itemList.Add("BUTTON_NAME_NORMAL");
            itemList.Add("BUTTON_NAME_DETAIL");
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_COM");
            itemList.Add("BUTTON_NAME_SELECT_ALL");
            itemList.Add("BUTTON_NAME_CANCEL_ALL");
            itemList.Add("BUTTON_NAME_INQUIRY_ONLY");
            itemList.Add("BUTTON_NAME_NOT_INQUIRY_ONLY");
            itemList.Add("SEPARATER");
            itemList.Add("BUTTON_NAME_OUTPUT_FILE");
            itemList.Add("BUTTON_NAME_PREVIOUS");
            itemList.Add("BUTTON_NAME_MENU");

            // The grid starts at 260, just below the in-account group box, which sits at 198 with
            // height 55 and so ends at 253.
            DataGridViewTop = 260;
            // Service selection starts inactive with empty month and day, and its button stays
            // disabled until the combo selects 7100.
            SelectService(false, isDesDate, desMonth, desDay);
            SetSelectServiceButtonEnalbed(false);

            // Both modes offer one inquiry service plus 振込振替 (7100). Only the inquiry code
            // differs: 1100 for current day and 1200 otherwise. COMExecute maps 1100 to TheDate
            // and any other non-7100 value to PreDate.
            List<PBSDESServiceComboBoxItem> serviceItems = new List<PBSDESServiceComboBoxItem>();
            if (this.inquiryDIV == "1")
            {
                serviceItems.Add(new PBSDESServiceComboBoxItem(LOG_OUT_NAME_INQUIRY_THEDATE, "1100"));
                serviceItems.Add(new PBSDESServiceComboBoxItem("振込振替", "7100"));
                this.Text = THEDATE_FORMTITLE;
            }
            else
            {
                serviceItems.Add(new PBSDESServiceComboBoxItem(LOG_OUT_NAME_INQUIRY_PREDATE, "1200"));
                serviceItems.Add(new PBSDESServiceComboBoxItem("振込振替", "7100"));
                this.Text = PREDATE_FORMTITLE;
            }
            DESServiceComboBoxItem = serviceItems;
            InitializeGroupBox();
            ResultMemoTextBoxText = this.groupName;
            // Fee calculation and the first eligibility check are left to the Shown handler.
            this.Shown += new EventHandler(TransferCOMSettingForm_Shown);
        }

        /// <summary>
        /// Builds one result row with branch number 1 for each detail of a group. The LEFT JOIN
        /// keeps details whose out account has no balance fetched today, and for those the IIF else
        /// branches apply: empty status texts and the second code of each pair. Transfer_Money
        /// starts at 0 and Transfer_Message is copied from the detail.
        /// </summary>
        private string GetInsertInitialResultSQL()
        {
            return "INSERT INTO T_COM_Result_Transfer ( Detail_NO , Detail_Branch_NO , Out_Account_ID , In_Account_ID , Finalized_Status , Transfer_Status , COM_Result_CD , Status_CD , Transfer_Money , Transfer_Message) SELECT Detail_NO ,1 ,Out_Account_ID ,In_Account_ID, IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,''), IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,''), IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,?), IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,?), 0, Transfer_Message FROM T_Group_Detail_Transfer LEFT JOIN T_Data_Balance ON( T_Group_Detail_Transfer.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ? AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd')) WHERE  T_Group_Detail_Transfer.Group_NO = ?";
        }

        /// <summary>
        /// Grid source: each detail joined to its result row, to today's balance of the out
        /// account, and to the bank and branch names of both accounts. The balance join is outer,
        /// so Balance may be null. Format '@@/@@' inserts a slash into Transfer_Finalized_Date, so
        /// a four-character value abcd shows as ab/cd. Every cell lookup in this class relies on
        /// these column aliases.
        /// </summary>
        private string GetDataGridSQL()
        {
            return "SELECT\t T1.DES_Money\t,T2.COM_Target\t,T2.Finalized_Status\t,T2.Finalized_Accept_DIV\t,FORMAT(T2.Transfer_Finalized_Date, '@@/@@') AS Transfer_Finalized_Date\t,T2.Accept_NO\t,T_Data_Balance.Balance_REQ_Datetime\t,T2.Transfer_REQ_Datetime ,Out_Account.Account_CD AS Out_Account_CD\t,Out_Account.Account_Memo AS Out_Account_Memo ,Out_Bank.Bank_Name AS Out_Bank_Name ,Out_Branch.Branch_Name AS Out_Branch_Name ,Out_Account.Yokin_Kind AS Out_Yokin_Kind ,Out_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO ,In_Account.Account_CD AS In_ACCOUNT_CD\t,In_Account.Account_Memo AS In_Account_Memo ,In_Bank.Bank_Name AS In_Bank_Name ,In_Branch.Branch_Name AS In_Branch_Name\t,In_Account.Yokin_Kind AS In_Yokin_Kind ,In_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO\t,T_Data_Balance.Balance\t,T_Data_Balance.Paid_Balance\t,T1.Fee_Share\t,T2.Transfer_Money\t,T2.Transfer_Fee\t,T1.In_Account_Name\t,T1.Transfer_Message\t,T2.Error_Message ,T2.Out_Account_ID ,T2.In_Account_ID\t,T2.Detail_NO\t,T2.Detail_Branch_NO\t,Out_Account.Com_Type\t,T2.Status_CD\t,Out_Account.Inquiry_Password_DIV\t,Out_Account.Transfer_Password_DIV\t,T1.Transfer_Method\t,Out_Account.Bank_CD AS Out_Bank_CD\t,Out_Bank.Bank_Name_Kana AS Out_Bank_Name_Kana\t,Out_Account.Branch_NO AS Out_Branch_NO\t,Out_Branch.Branch_Name_Kana AS Out_Branch_Name_Kana\t,In_Account.Bank_CD AS In_Bank_CD\t,In_Bank.Bank_Name_Kana AS In_Bank_Name_Kana\t,IN_Account.Branch_NO AS IN_Branch_NO\t,In_Branch.Branch_Name_Kana AS In_Branch_Name_Kana FROM ((((((((T_Group_Detail_Transfer T1\tINNER JOIN T_COM_Result_Transfer T2 ON T1.Detail_NO = T2.Detail_NO)\tLEFT OUTER JOIN T_Data_Balance ON     (T2.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ?     AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'))) INNER JOIN M_Account Out_Account ON T2.Out_Account_ID = Out_Account.Account_ID)\tINNER JOIN M_Bank Out_Bank ON Out_Account.Bank_CD = Out_Bank.Bank_CD)\tINNER JOIN M_Branch Out_Branch ON Out_Account.Bank_CD = Out_Branch.Bank_CD     AND Out_Account.Branch_NO = Out_Branch.Branch_NO) INNER JOIN M_Account In_Account ON T2.In_Account_ID = In_Account.Account_ID)\tINNER JOIN M_Bank In_Bank ON In_Account.Bank_CD = In_Bank.Bank_CD) INNER JOIN M_Branch In_Branch ON In_Account.Bank_CD = In_Branch.Bank_CD     AND In_Account.Branch_NO = In_Branch.Branch_NO)\tWHERE T1.Group_NO = ?";
        }

        /// <summary>
        /// 結果グループ情報の登録・更新
        /// </summary>
        private void RKTableAddUpdate()
        {
            // Snapshots the group after each communication. The first call inserts a manage row
            // and keeps its identity in resultGroupNO, later calls update that row, and both then
            // replace the row's detail and balance snapshots, all in one transaction.
            PBSSQLStatement statement = new PBSSQLStatement();
            StringBuilder sql = new StringBuilder();
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.BeginTransaction();
                // resultGroupNO is set only by this method, so the insert path runs once for each
                // opened form.
                if (!resultGroupNO.HasValue)
                {
                    DataTable manageTable = new DataTable();
                    // Oldest first by Update_Datetime. When exactly 999 result groups exist, the
                    // oldest (row 0) is removed before the insert, so this path keeps the count at
                    // 999; at 998 nothing is removed and the insert makes 999.
                    statement.Sql = "SELECT Result_Group_NO FROM T_Group_RK_Manage_Transfer ORDER BY Update_Datetime";
                    database.FillDataTable(manageTable, statement);
                    if (manageTable.Rows.Count == 999)
                    {
                        // The removal runs on the open database object, so it joins this
                        // transaction.
                        PBSBusiness.DeleteGroupRKTransfer(Convert.ToInt32(manageTable.Rows[0]["Result_Group_NO"]), database);
                    }

                    // Six placeholders, filled in order: Group_NO, Group_Name, Service_CD,
                    // Inquiry_DIV, DES_Date, Result_Memo.
                    statement.Sql = "INSERT INTO T_Group_RK_Manage_Transfer(Group_NO, Group_Name, Service_CD, Inquiry_DIV, DES_Date, Result_Memo, Update_Datetime) VALUES(?,?,?,?,?,?,NOW())";
                    statement.SqlParameterList.Clear();
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupName));
                    // Service 7100 is stored as 7600 when a date was designated and as 7100
                    // otherwise; an inquiry service is stored as its own code. DES_Date is
                    // month+day only for 7100 and empty for inquiries.
                    if (DESServiceComboBoxSelectedValue == "7100")
                    {
                        if (isDesDate)
                        {
                            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "7600"));
                        }
                        else
                        {
                            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "7100"));
                        }
                    }
                    else
                    {
                        statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, DESServiceComboBoxSelectedValue));
                    }
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, inquiryDIV));
                    if (DESServiceComboBoxSelectedValue == "7100")
                    {
                        statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, desMonth + desDay));
                    }
                    else
                    {
                        statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ""));
                    }
                    // Result_Memo comes from the memo box, which the constructor preset to the
                    // group name.
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ResultMemoTextBoxText));
                    database.ExecuteSql(statement);

                    // Read on the same open connection right after the insert, so it returns the
                    // identity that insert generated.
                    statement.Sql = "SELECT @@IDENTITY";
                    statement.SqlParameterList.Clear();
                    resultGroupNO = Convert.ToInt32(database.ExecuteScalar(statement));
                }
                else
                {
                    // Service_CD and DES_Date are rewritten only when 7100 is selected, so an
                    // inquiry after a transfer leaves the stored transfer code alone. Parameters
                    // are added in the order of the SET clauses, with the key last. Unlike
                    // ResultRKUpdate, this path also refreshes Update_Datetime, which PrintExecute
                    // reads as the report header time.
                    sql.Append("UPDATE T_Group_RK_Manage_Transfer SET");
                    if (DESServiceComboBoxSelectedValue == "7100")
                    {
                        sql.Append(" Service_CD = ?,");
                        if (isDesDate)
                        {
                            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "7600"));
                        }
                        else
                        {
                            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "7100"));
                        }
                        sql.Append(" DES_Date = ?,");
                        statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, desMonth + desDay));
                    }
                    sql.Append(" Result_Memo = ?");
                    sql.Append(", Update_Datetime = NOW()");
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ResultMemoTextBoxText));
                    sql.Append(" WHERE Result_Group_NO = ?");
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                    statement.Sql = sql.ToString();
                    database.ExecuteSql(statement);
                }

                // Detail and balance snapshots are deleted and re-inserted whole, so pairs removed
                // from the group disappear from the snapshot as well.
                statement.SqlParameterList.Clear();
                statement.Sql = "DELETE FROM T_Group_RK_Detail_Transfer WHERE Result_Group_NO = ?";
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                database.ExecuteSql(statement);

                statement.SqlParameterList.Clear();
                statement.Sql = "DELETE FROM T_Group_RK_Transfer_Balance WHERE Result_Group_NO = ?";
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                database.ExecuteSql(statement);

                // Both inserts take resultGroupNO, which either branch above has set by this
                // point.
                statement.Sql = GetInsertRKDetailSQL();
                statement.SqlParameterList.Clear();
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
                database.ExecuteSql(statement);

                statement.Sql = GetInsertRKBalanceSQL();
                statement.SqlParameterList.Clear();
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, inquiryDIV));
                database.ExecuteSql(statement);

                // One commit covers the header row, both deletions and both snapshot inserts.
                database.CommitTransaction();
            }
        }

        /// <summary>
        /// Copies today's balance of every out account in T_COM_Result_Transfer, keyed by account
        /// code. GROUP BY over all copied columns collapses duplicates, so an out account used by
        /// three pairs gives one balance row. There is no group filter; the constructor refills
        /// that table with this group's rows only.
        /// </summary>
        private string GetInsertRKBalanceSQL()
        {
            return "INSERT INTO T_Group_RK_Transfer_Balance( Result_Group_NO ,Account_CD ,Balance_REQ_Datetime ,Balance ,Balance_DIV ,Paid_Balance ,Draw_Money_DIV ,Draw_Money) SELECT ? ,M_Account.Account_CD ,T_Data_Balance.Balance_REQ_Datetime ,T_Data_Balance.Balance ,T_Data_Balance.Balance_DIV ,T_Data_Balance.Paid_Balance ,T_Data_Balance.Draw_Money_DIV ,T_Data_Balance.Draw_Money FROM ((T_COM_Result_Transfer INNER JOIN T_Data_Balance ON( T_COM_Result_Transfer.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ? AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd')))  INNER JOIN M_Account ON(T_COM_Result_Transfer.Out_Account_ID = M_Account.Account_ID)) GROUP BY M_Account.Account_CD ,T_Data_Balance.Balance_REQ_Datetime ,T_Data_Balance.Balance ,T_Data_Balance.Balance_DIV ,T_Data_Balance.Paid_Balance ,T_Data_Balance.Draw_Money_DIV ,T_Data_Balance.Draw_Money";
        }

        /// <summary>
        /// Flattens each pair into one snapshot row: account, bank, branch and deposit-kind details
        /// of both sides plus the result fields. Transfer_Finalized_Date is copied into both
        /// Transfer_Finalized_Date and Finalized_Date. The INNER JOINs drop any pair whose account,
        /// bank, branch or deposit kind has no master row.
        /// </summary>
        private string GetInsertRKDetailSQL()
        {
            return "INSERT INTO T_Group_RK_Detail_Transfer( Result_Group_NO ,Detail_NO ,Detail_Branch_NO ,Out_Account_CD ,In_Account_CD ,Transfer_Method ,DES_Money ,Fee_Share ,In_Account_Name ,Transfer_Message ,Out_Bank_CD ,Out_Bank_Name ,Out_Bank_Name_Kana ,Out_Branch_NO ,Out_Branch_Name ,Out_Branch_Name_Kana ,Out_Account_Memo ,Out_Yokin_Kind_DIV ,Out_Yokin_Kind ,Out_Yokin_Kind_Account_NO ,Out_Account_NO ,Out_Subscriber_NO ,Out_COM_Type ,Out_Method_DIV ,Inquiry_Password ,Transfer_Password ,Cancel_Password_DIV ,Cancel_Password ,Approval_Password_DIV ,Approval_Password ,In_Bank_CD ,In_Bank_Name ,In_Bank_Name_Kana ,In_Branch_NO ,In_Branch_Name ,In_Branch_Name_Kana ,In_Account_Memo ,In_Yokin_Kind_DIV ,In_Yokin_Kind ,In_Yokin_Kind_Account_NO ,Transfer_REQ_Datetime ,Accept_NO ,Transfer_Money ,Transfer_Fee_DIV ,Transfer_Fee ,Finalized_Status ,Transfer_Status ,Finalized_Accept_DIV ,Transfer_Accept_DIV ,Transfer_Finalized_Date ,Finalized_Date ,COM_Result_CD ,Status_CD ,Error_Message) SELECT ? ,T2.Detail_NO ,T2.Detail_Branch_NO ,Out_Account.Account_CD ,In_Account.Account_CD ,T1.Transfer_Method ,T1.DES_Money ,T1.Fee_Share ,T1.In_Account_Name ,T2.Transfer_Message ,Out_Account.Bank_CD ,Out_Bank.Bank_Name ,Out_Bank.Bank_Name_Kana ,Out_Account.Branch_NO ,Out_Branch.Branch_Name ,Out_Branch.Branch_Name_Kana ,Out_Account.Account_Memo ,Out_Yokin.Yokin_Kind_DIV ,Out_Account.Yokin_Kind ,Out_Account.Yokin_Kind_Account_NO ,Out_Account.Account_NO ,Out_Account.Subscriber_NO ,Out_Account.COM_Type ,Out_Account.Method_DIV ,Out_Account.Inquiry_Password ,Out_Account.Transfer_Password ,Out_Account.Cancel_Password_DIV ,Out_Account.Cancel_Password ,Out_Account.Approval_Password_DIV ,Out_Account.Approval_Password ,In_Account.Bank_CD ,In_Bank.Bank_Name ,In_Bank.Bank_Name_Kana ,In_Account.Branch_NO ,In_Branch.Branch_Name ,In_Branch.Branch_Name_Kana ,In_Account.Account_Memo ,In_Yokin.Yokin_Kind_DIV ,In_Account.Yokin_Kind ,In_Account.Yokin_Kind_Account_NO ,T2.Transfer_REQ_Datetime ,T2.Accept_NO ,T2.Transfer_Money ,T2.Transfer_Fee_DIV ,T2.Transfer_Fee ,T2.Finalized_Status ,T2.Transfer_Status ,T2.Finalized_Accept_DIV ,T2.Transfer_Accept_DIV ,T2.Transfer_Finalized_Date ,T2.Transfer_Finalized_Date ,T2.COM_Result_CD ,T2.Status_CD ,T2.Error_Message FROM (((((((((T_Group_Detail_Transfer T1 INNER JOIN T_COM_Result_Transfer T2 ON T1.Detail_NO = T2.Detail_NO) INNER JOIN M_Account Out_Account ON T2.Out_Account_ID = Out_Account.Account_ID) INNER JOIN M_Bank Out_Bank ON Out_Account.Bank_CD = Out_Bank.Bank_CD) INNER JOIN M_Branch Out_Branch ON Out_Account.Bank_CD = Out_Branch.Bank_CD \tAND Out_Account.Branch_NO = Out_Branch.Branch_NO) INNER JOIN M_Yokin_Kind Out_Yokin ON Out_Account.Yokin_Kind_CD = Out_Yokin.Yokin_Kind_CD) INNER JOIN M_Account In_Account ON T2.In_Account_ID = In_Account.Account_ID) INNER JOIN M_Bank In_Bank ON In_Account.Bank_CD = In_Bank.Bank_CD) INNER JOIN M_Branch In_Branch ON In_Account.Bank_CD = In_Branch.Bank_CD \tAND In_Account.Branch_NO = In_Branch.Branch_NO) INNER JOIN M_Yokin_Kind In_Yokin ON In_Account.Yokin_Kind_CD = In_Yokin.Yokin_Kind_CD) WHERE T1.Group_NO = ?";
        }

        /// <summary>
        /// 口座削除
        /// </summary>
        private void AccountDelete()
        {
            // With zero or one selected row, the confirmation names the current row's accounts;
            // with several rows it gives only the count. Answering No leaves everything untouched.
            if (detailDataGridView.SelectedRows.Count <= 1)
            {
                string message = string.Format("Q0011:\n出金\n'{0} {1}'\n入金\n'{2} {3}'\nの口座を削除してよろしいですか？",
                    detailDataGridView.CurrentRow.Cells["Out_Account_CD"].Value.ToString(),
                    detailDataGridView.CurrentRow.Cells["Out_Account_Memo"].Value.ToString(),
                    detailDataGridView.CurrentRow.Cells["In_Account_CD"].Value.ToString(),
                    detailDataGridView.CurrentRow.Cells["In_Account_Memo"].Value.ToString());
                if (PBSMessageBox.ShowQuestionYesNo(message) == DialogResult.No)
                {
                    return;
                }
            }
            else if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0007:\nこれら{0}個の口座を削除してよろしいですか？", detailDataGridView.SelectedRows.Count)) == DialogResult.No)
            {
                return;
            }

            using (PBSDatabase database = new PBSDatabase())
            {
                int deleteCheckCount = 0;
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.BeginTransaction();
                PBSSQLStatement detailStatement = new PBSSQLStatement();
                PBSSQLStatement resultStatement = new PBSSQLStatement();
                // 変更フラグ更新
                manageUpdateFlag = true;
                // Pending grid edits are written first inside the same transaction. Because
                // manageUpdateFlag was just set, this also stamps the group's Update_Datetime.
                ResultRKUpdate(database);

                // Both statements are prepared once with null key parameters, and their values are
                // replaced for each row before each run.
                detailStatement.Sql = "DELETE FROM T_Group_Detail_Transfer WHERE Group_NO = ? AND Detail_NO = ?";
                detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
                detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));
                resultStatement.Sql = "DELETE FROM T_COM_Result_Transfer WHERE Detail_NO = ? AND Detail_Branch_NO = ?";
                resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));
                resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, null));

                // No selected rows means only a cell is selected, so the current row is deleted;
                // otherwise every selected row is deleted.
                if (detailDataGridView.SelectedRows.Count == 0)
                {
                    // Detail_Branch_NO is converted to Int16 to match its SmallInt parameter, as
                    // everywhere T_COM_Result_Transfer is keyed.
                    detailStatement.SqlParameterList[1].Value = Convert.ToInt32(detailDataGridView.CurrentRow.Cells["Detail_NO"].Value);
                    resultStatement.SqlParameterList[0].Value = Convert.ToInt32(detailDataGridView.CurrentRow.Cells["Detail_NO"].Value);
                    resultStatement.SqlParameterList[1].Value = Convert.ToInt16(detailDataGridView.CurrentRow.Cells["Detail_Branch_NO"].Value);
                    database.ExecuteSql(detailStatement);
                    database.ExecuteSql(resultStatement);
                    // The checked state is read from the grid row before the reload, so the
                    // counter can be corrected afterwards.
                    if (Convert.ToBoolean(detailDataGridView.CurrentRow.Cells["COM_Target"].Value))
                    {
                        deleteCheckCount++;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in detailDataGridView.SelectedRows)
                    {
                        detailStatement.SqlParameterList[1].Value = Convert.ToInt32(row.Cells["Detail_NO"].Value);
                        resultStatement.SqlParameterList[0].Value = Convert.ToInt32(row.Cells["Detail_NO"].Value);
                        resultStatement.SqlParameterList[1].Value = Convert.ToInt16(row.Cells["Detail_Branch_NO"].Value);
                        database.ExecuteSql(detailStatement);
                        database.ExecuteSql(resultStatement);
                        if (Convert.ToBoolean(row.Cells["COM_Target"].Value))
                        {
                            deleteCheckCount++;
                        }
                    }
                }
                database.CommitTransaction();
                // Subtracted only after the commit. Each deleted row that was checked lowers the
                // count by one: deleting three rows of which two were checked takes 5 to 3.
                comCheckCount -= deleteCheckCount;
            }

            // The grid's layout is saved under its style name before DisplayData rebinds it, and
            // then view mode and toolbar state are reapplied to the new rows.
            detailDataGridView.Save("Transfer_TransferCOMSettingForm");
            DisplayData();
            ChangeGridView(isDetail);
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// グリッドの内容と結果グループ情報を更新する
        /// </summary>
        private void ResultRKUpdate()
        {
            // Opens its own transaction for callers that have none. AccountDelete and
            // AccountSelect call the overload directly, so the save joins their transaction.
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.BeginTransaction();
                ResultRKUpdate(database);
                database.CommitTransaction();
            }
        }

        /// <summary>
        /// Writes grid edits back with two update statements: detail fields to
        /// T_Group_Detail_Transfer, then amounts, message and COM_Target to T_COM_Result_Transfer.
        /// The copy is taken before the first update, so the second works from the rows as they
        /// stood on entry, whatever the first does to the grid's own table.
        /// </summary>
        private void ResultRKUpdate(PBSDatabase database)
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            DataTable resultTable = ((DataTable)detailDataGridView.DataSource).Copy();
            PBSUpdateSQLStatement updateStatement = new PBSUpdateSQLStatement();

            // Parameters created with a column name take their value from that column; the
            // Group_NO parameter carries a fixed value. The order follows the ? placeholders.
            updateStatement.UpdateSql = "UPDATE T_Group_Detail_Transfer SET DES_Money = ? , Fee_Share = ?, In_Account_Name = ?, Transfer_Message = ? WHERE Group_NO = ? AND Detail_NO = ?";
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("DES_Money", SQLDbType.Currency, "DES_Money"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Fee_Share", SQLDbType.VarChar, "Fee_Share"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("In_Account_Name", SQLDbType.VarChar, "In_Account_Name"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Transfer_Message", SQLDbType.VarChar, "Transfer_Message"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_NO", SQLDbType.Integer, "Detail_NO"));
            // The grid's own table goes to the detail update, and the copy taken above goes to the
            // result update.
            database.UpdateDataTable((DataTable)detailDataGridView.DataSource, updateStatement);
            updateStatement.UpdateSqlParameterList.Clear();

            updateStatement.UpdateSql = "UPDATE T_COM_Result_Transfer SET Transfer_Money = ?, Transfer_Fee = ?, Transfer_Message = ?, COM_Target = ? WHERE Detail_NO = ? AND Detail_Branch_NO = ?";
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Transfer_Money", SQLDbType.Currency, "Transfer_Money"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Transfer_Fee", SQLDbType.Currency, "Transfer_Fee"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Transfer_Message", SQLDbType.VarChar, "Transfer_Message"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("COM_Target", SQLDbType.Boolean, "COM_Target"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_NO", SQLDbType.Integer, "Detail_NO"));
            updateStatement.UpdateSqlParameterList.Add(new PBSSQLParameter("Detail_Branch_NO", SQLDbType.SmallInt, "Detail_Branch_NO"));
            database.UpdateDataTable(resultTable, updateStatement);
            updateStatement.UpdateSqlParameterList.Clear();

            // Only additions, deletions and edits set the flag, so printing or leaving the screen
            // without changes does not move the group's Update_Datetime.
            if (manageUpdateFlag)
            {
                statement.Sql = "UPDATE T_Group_Manage_Transfer SET Update_Datetime = NOW() WHERE Group_NO = ?";
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
                database.ExecuteSql(statement);
                statement.SqlParameterList.Clear();
                manageUpdateFlag = false;
            }

            // Keeps the snapshot header's service, date and memo in step with the screen.
            // Update_Datetime is not touched here, so the time printed in report headers stays
            // that of the last RKTableAddUpdate.
            if (resultGroupNO.HasValue)
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("UPDATE T_Group_RK_Manage_Transfer SET");
                if (DESServiceComboBoxSelectedValue == "7100")
                {
                    sql.Append(" Service_CD = ?,");
                    if (isDesDate)
                    {
                        statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "7600"));
                    }
                    else
                    {
                        statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "7100"));
                    }
                    sql.Append(" DES_Date = ?,");
                    statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, desMonth + desDay));
                }
                sql.Append(" Result_Memo = ?");
                sql.Append(" WHERE Result_Group_NO = ?");
                statement.Sql = sql.ToString();
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ResultMemoTextBoxText));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, resultGroupNO));
                database.ExecuteSql(statement);
            }
        }

        /// <summary>
        /// 口座情報欄に選択行の内容を表示する
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetGroupBox(int rowIndex)
        {
            // Balances use #,##0, so 1234567 shows as 1,234,567. Some lookups spell the prefix
            // IN_; DataGridView matches column names without regard to case, so they reach the
            // same In_ columns.
            DataGridViewRow row = detailDataGridView.Rows[rowIndex];
            outAccountGroupBox.Text = string.Format(OUT_ACCOUNT_INFORMATION_LABELTEXT, "<" + row.Cells["Out_Account_CD"].Value.ToString() + ">");
            outAccountMemoLabel.Text = row.Cells["Out_Account_Memo"].Value.ToString();
            outYokinKindLabel.Text = row.Cells["Out_Yokin_Kind"].Value.ToString();
            outBankNameLabel.Text = row.Cells["Out_Bank_Name"].Value.ToString();
            outBranchNameLabel.Text = row.Cells["Out_Branch_Name"].Value.ToString();
            outYokinKindAccountNOLabel.Text = row.Cells["Out_Yokin_Kind_Account_NO"].Value.ToString();
            outBalanceLabel.Text = string.Format("{0:#,##0}", row.Cells["Balance"].Value);
            paidBalanceLabel.Text = string.Format("{0:#,##0}", row.Cells["Paid_Balance"].Value);
            inAccountGroupBox.Text = string.Format(IN_ACCOUNT_INFORMATION_LABELTEXT, "<" + row.Cells["IN_Account_CD"].Value.ToString() + ">");
            inAccountMemoLabel.Text = row.Cells["IN_Account_Memo"].Value.ToString();
            inYokinKindLabel.Text = row.Cells["IN_Yokin_Kind"].Value.ToString();
            inBankNameLabel.Text = row.Cells["IN_Bank_Name"].Value.ToString();
            inBranchNameLabel.Text = row.Cells["IN_Branch_Name"].Value.ToString();
            inYokinKindAccountNOLabel.Text = row.Cells["In_Yokin_Kind_Account_NO"].Value.ToString();
        }

        /// <summary>
        /// 口座情報欄を初期化する
        /// </summary>
        private void InitializeGroupBox()
        {
            // Used when no row is current, so the panels never keep showing an earlier row's data.
            outAccountGroupBox.Text = string.Format(OUT_ACCOUNT_INFORMATION_LABELTEXT, "");
            outAccountMemoLabel.Text = "";
            outYokinKindLabel.Text = "";
            outBankNameLabel.Text = "";
            outBranchNameLabel.Text = "";
            outYokinKindAccountNOLabel.Text = "";
            outBalanceLabel.Text = "";
            paidBalanceLabel.Text = "";
            inAccountGroupBox.Text = string.Format(IN_ACCOUNT_INFORMATION_LABELTEXT, "");
            inAccountMemoLabel.Text = "";
            inYokinKindLabel.Text = "";
            inBankNameLabel.Text = "";
            inBranchNameLabel.Text = "";
            inYokinKindAccountNOLabel.Text = "";
        }

        /// <summary>
        /// 通常表示・詳細表示の切り替え
        /// </summary>
        /// <param name="isDetail"></param>
        private void ChangeGridView(bool isDetail)
        {
            // Detail mode shows the bank, branch, deposit-kind and account-number columns of both
            // sides, eight in all, and normal mode hides the same eight. ChangeNormalDetail
            // updates the button state, and isDetail is recorded for later reloads.
            if (isDetail)
            {
                detailDataGridView.Columns["Out_Bank_Name"].Visible = true;
                detailDataGridView.Columns["Out_Branch_Name"].Visible = true;
                detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = true;
                detailDataGridView.Columns["Out_Yokin_Kind"].Visible = true;
                detailDataGridView.Columns["In_Bank_Name"].Visible = true;
                detailDataGridView.Columns["In_Branch_Name"].Visible = true;
                detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = true;
                detailDataGridView.Columns["In_Yokin_Kind"].Visible = true;
                ChangeNormalDetail("BUTTON_NAME_DETAIL");
                this.isDetail = true;
                return;
            }
            detailDataGridView.Columns["Out_Bank_Name"].Visible = false;
            detailDataGridView.Columns["Out_Branch_Name"].Visible = false;
            detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = false;
            detailDataGridView.Columns["Out_Yokin_Kind"].Visible = false;
            detailDataGridView.Columns["In_Bank_Name"].Visible = false;
            detailDataGridView.Columns["In_Branch_Name"].Visible = false;
            detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = false;
            detailDataGridView.Columns["In_Yokin_Kind"].Visible = false;
            ChangeNormalDetail("BUTTON_NAME_NORMAL");
            this.isDetail = false;
        }

        /// <summary>
        /// ステータスCDが編集・通信可能か判定する
        /// </summary>
        /// <param name="statusCD"></param>
        /// <returns></returns>
        private bool JudgeStatusCD(string statusCD)
        {
            // Eleven status codes lock a row: it cannot be edited in the grid and, under
            // COMTargetCheckType.All, cannot be checked. Every other code returns true, including
            // '00' and '10' from the initial inserts.
            switch (statusCD)
            {
                case "09":
                case "19":
                case "20":
                case "30":
                case "50":
                case "60":
                case "69":
                case "70":
                case "80":
                case "90":
                case "95":
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// ツールバーボタンの有効・無効を切り替える
        /// </summary>
        private void ToolBarButtonEnabledChange()
        {
            // Every button is first set to its default, and the conditions below only switch
            // buttons on top of that, so a later match overrides an earlier one. An empty grid
            // with a result group has DELETE turned off by both checks and ends with OUTPUT_FILE
            // on.
            EnabledSet("BUTTON_NAME_REGIST_METHOD", true);
            EnabledSet("BUTTON_NAME_EACH_METHOD", true);
            EnabledSet("BUTTON_NAME_DELETE", true);
            EnabledSet("BUTTON_NAME_PRINT", true);
            EnabledSet("BUTTON_NAME_SEARCH", true);
            EnabledSet("BUTTON_NAME_COM", true);
            EnabledSet("BUTTON_NAME_SELECT_ALL", true);
            EnabledSet("BUTTON_NAME_CANCEL_ALL", true);
            EnabledSet("BUTTON_NAME_INQUIRY_ONLY", true);
            EnabledSet("BUTTON_NAME_NOT_INQUIRY_ONLY", true);
            EnabledSet("BUTTON_NAME_OUTPUT_FILE", false);

            // An empty grid disables deleting, printing, search, COM and all the selection
            // buttons.
            if (detailDataGridView.Rows.Count == 0)
            {
                EnabledSet("BUTTON_NAME_DELETE", false);
                EnabledSet("BUTTON_NAME_PRINT", false);
                EnabledSet("BUTTON_NAME_SEARCH", false);
                EnabledSet("BUTTON_NAME_COM", false);
                EnabledSet("BUTTON_NAME_SELECT_ALL", false);
                EnabledSet("BUTTON_NAME_CANCEL_ALL", false);
                EnabledSet("BUTTON_NAME_INQUIRY_ONLY", false);
                EnabledSet("BUTTON_NAME_NOT_INQUIRY_ONLY", false);
            }
            // At 200 rows adding is blocked; AccountSelect enforces the same limit when the dialog
            // returns.
            if (detailDataGridView.Rows.Count >= 200)
            {
                EnabledSet("BUTTON_NAME_REGIST_METHOD", false);
                EnabledSet("BUTTON_NAME_EACH_METHOD", false);
            }
            if (comCheckCount == 0)
            {
                EnabledSet("BUTTON_NAME_COM", false);
            }
            // Once a result group exists, the set of pairs is frozen: no additions or deletions,
            // but output is allowed.
            if (resultGroupNO.HasValue)
            {
                EnabledSet("BUTTON_NAME_OUTPUT_FILE", true);
                EnabledSet("BUTTON_NAME_REGIST_METHOD", false);
                EnabledSet("BUTTON_NAME_EACH_METHOD", false);
                EnabledSet("BUTTON_NAME_DELETE", false);
            }
            // Any row with Status_CD '10', the code the initial inserts give when the out account
            // has a balance fetched today, also enables file output.
            DataRow[] inquiredRows = ((DataTable)detailDataGridView.DataSource).Select(string.Format("Status_CD = '{0}'", "10"));
            if (inquiredRows.Length > 0)
            {
                EnabledSet("BUTTON_NAME_OUTPUT_FILE", true);
            }
        }

        /// <summary>
        /// 通信対象のチェックをすべて外す
        /// </summary>
        private void RemoveAllCheck()
        {
            // COM_Target cannot be edited while it is the grid's sort key. The warning is logged
            // and shown once, and targetCheckFlag then makes further attempts return quietly.
            if (detailDataGridView.PrevSorted == "COM_Target")
            {
                if (targetCheckFlag)
                {
                    return;
                }
                TransferLog.WriteLog(LogLevel.WARN, "RemoveAllCheck:W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                targetCheckFlag = true;
                return;
            }
            // Clears every row and sets the counter straight to 0 instead of decrementing row by
            // row.
            foreach (DataRow row in ((DataTable)detailDataGridView.DataSource).Rows)
            {
                row["COM_Target"] = false;
            }
            comCheckCount = 0;
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// Shared entry for the three selection buttons; it applies the same sort-key guard as
        /// RemoveAllCheck before delegating to TargetCheck.
        /// </summary>
        private void ComTargetButtonClick(COMTargetCheckType checkType)
        {
            if (detailDataGridView.PrevSorted == "COM_Target")
            {
                if (targetCheckFlag)
                {
                    return;
                }
                TransferLog.WriteLog(LogLevel.WARN, "TargetCheck:W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                targetCheckFlag = true;
                return;
            }
            TargetCheck(checkType);
        }

        /// <summary>
        /// Re-evaluates every row and sets COM_Target to the result, adjusting comCheckCount only
        /// for rows that flip. With five rows checked, if two become ineligible and one unchecked
        /// row becomes eligible, the count ends at 4. It skips the sort guard, so internal callers
        /// can run it after service or date changes.
        /// </summary>
        private void TargetCheck(COMTargetCheckType checkType)
        {
            bool beforeCheck;
            foreach (DataRow row in ((DataTable)detailDataGridView.DataSource).Rows)
            {
                // Read before the new value is written, to know whether the row flips.
                beforeCheck = Convert.ToBoolean(row["COM_Target"]);
                if (JudgeCOMChek(row, checkType))
                {
                    row["COM_Target"] = true;
                    if (!beforeCheck)
                    {
                        comCheckCount++;
                    }
                }
                else
                {
                    row["COM_Target"] = false;
                    if (beforeCheck)
                    {
                        comCheckCount--;
                    }
                }
            }
            ToolBarButtonEnabledChange();
        }

        /// <summary>
        /// Turning a row off clears it and decrements without checking, so callers pass false only
        /// for a row that is currently checked, as CellContentClick does. Turning a row on still
        /// goes through JudgeCOMChek, so an ineligible row ends unchecked.
        /// </summary>
        private void COMCheckOnOff(bool isON, DataRow rowData)
        {
            if (!isON)
            {
                rowData["COM_Target"] = false;
                comCheckCount--;
                return;
            }
            bool beforeCheck = Convert.ToBoolean(rowData["COM_Target"]);
            if (JudgeCOMChek(rowData, COMTargetCheckType.All))
            {
                rowData["COM_Target"] = true;
                if (!beforeCheck)
                {
                    comCheckCount++;
                }
            }
            else
            {
                rowData["COM_Target"] = false;
                if (beforeCheck)
                {
                    comCheckCount--;
                }
            }
        }

        /// <summary>
        /// 通信対象にできる行か判定する
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="checkType"></param>
        /// <returns></returns>
        private bool JudgeCOMChek(DataRow rowData, COMTargetCheckType checkType)
        {
            // The first test depends on the mode: All rejects the locked status codes, InquiryOnly
            // accepts only Status_CD '10', and NotInquiryOnly accepts only '00'. The tests that
            // follow apply to every mode.
            if (checkType == COMTargetCheckType.All)
            {
                if (!JudgeStatusCD(rowData["Status_CD"].ToString()))
                {
                    return false;
                }
            }
            else if (checkType == COMTargetCheckType.InquiryOnly)
            {
                if (rowData["Status_CD"].ToString() != "10")
                {
                    return false;
                }
            }
            else if (checkType == COMTargetCheckType.NotInquiryOnly && rowData["Status_CD"].ToString() != "00")
            {
                return false;
            }

            // Communication type "0" needs the HU ini switch and type "1" the SPC switch; any
            // other type passes this step.
            if (rowData["COM_Type"].ToString() == "0" && isHUUse != "1")
            {
                return false;
            }
            if (rowData["COM_Type"].ToString() == "1" && isSPCUse != "1")
            {
                return false;
            }
            if (rowData["Inquiry_Password_DIV"].ToString() != "1")
            {
                return false;
            }
            // Inquiry services need only the inquiry password flag checked above; the tests below
            // apply only to 7100 transfers.
            if (DESServiceComboBoxSelectedValue != "7100")
            {
                return true;
            }
            if (rowData["Transfer_Password_DIV"].ToString() != "1")
            {
                return false;
            }
            // A pair whose computed Transfer_Money is 0 cannot be sent, for example when DES_Money
            // is 0 or the fee used up the whole amount.
            if (Convert.ToInt64(rowData["Transfer_Money"]) <= 0)
            {
                return false;
            }
            // Transfer_Method "1" rows are allowed only with a designated date and only when the
            // logged-on user's EachTransKengen is 1; without a date they are always rejected.
            if (isDesDate)
            {
                if (rowData["Transfer_Method"].ToString() == "1" && PBSZenginFunction.LogOnUserInfo.EachTransKengen != 1)
                {
                    return false;
                }
            }
            else if (rowData["Transfer_Method"].ToString() == "1")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 手数料算出
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="cautionFlg">手数料情報取得失敗時に警告を表示するか</param>
        /// <returns>手数料情報の取得に失敗した場合true</returns>
        private bool GetCalcFee(DataRow rowData, bool cautionFlg)
        {
            // Fills Transfer_Money and Transfer_Fee in the row and returns true only when fetching
            // the bank's fee table failed, which callers use to warn once per pass. Every exit
            // sets both columns. DES_Money 0 gives 0 and 0 without touching any fee table.
            if (Convert.ToInt64(rowData["DES_Money"]) == 0)
            {
                rowData["Transfer_Money"] = 0;
                rowData["Transfer_Fee"] = 0;
                return false;
            }
            // With Fee_Share "1" the amount entered is sent whole with no fee deducted: 50000
            // gives Transfer_Money 50000 and Transfer_Fee 0.
            if (rowData["Fee_Share"].ToString() == "1")
            {
                rowData["Transfer_Money"] = rowData["DES_Money"];
                rowData["Transfer_Fee"] = 0;
                return false;
            }

            // The fee table cached in PBSZenginFunction is refetched only when it is missing or
            // belongs to another bank, so consecutive rows of one bank reuse it. isBankChange is
            // true after a fetch or when calFee was never built, and false when the cache already
            // matched.
            if (PBSZenginFunction.BankTransferFeeInfo == null || PBSZenginFunction.BankTransferFeeInfo.BankCode != rowData["Out_Bank_CD"].ToString())
            {
                isBankChange = true;
                if (!PBSZenginFunction.GetTransferFeeInfo(rowData["Out_Bank_CD"].ToString()))
                {
                    TransferLog.WriteLog(LogLevel.WARN, "GetCalcFee:手数料情報取得失敗");
                    if (cautionFlg)
                    {
                        PBSMessageBox.ShowWarning("W0016:\n手数料情報を取得できません。");
                    }
                    // On failure the amount passes through unchanged with no fee and true is
                    // returned; the warning appears only when cautionFlg is set.
                    rowData["Transfer_Money"] = rowData["DES_Money"];
                    rowData["Transfer_Fee"] = 0;
                    return true;
                }
            }
            else if (PBSZenginFunction.BankTransferFeeInfo != null && PBSZenginFunction.BankTransferFeeInfo.BankCode == rowData["Out_Bank_CD"].ToString() && calFee == null)
            {
                isBankChange = true;
            }
            else
            {
                isBankChange = false;
            }

            // A fetch can succeed yet leave no table for the bank. The amount then passes through
            // unchanged with no fee, and no warning is shown.
            if (PBSZenginFunction.BankTransferFeeInfo == null)
            {
                TransferLog.WriteLog(LogLevel.INFO, string.Format("指定金融機関の手数料情報なし:{0}", rowData["Out_Bank_CD"].ToString()));
                rowData["Transfer_Money"] = rowData["DES_Money"];
                rowData["Transfer_Fee"] = 0;
                return false;
            }

            TransferLog.WriteLog(LogLevel.DEBUG, string.Format("指定額:{0} 最低支払金額:{1}", rowData["DES_Money"], PBSZenginFunction.BankTransferFeeInfo.MinimumCharge));
            // Amounts below the bank's MinimumCharge are not reduced by a fee. With MinimumCharge
            // 1000, an entry of 800 gives Transfer_Money 800 and Transfer_Fee 0.
            if (Convert.ToInt64(rowData["DES_Money"]) < PBSZenginFunction.BankTransferFeeInfo.MinimumCharge)
            {
                TransferLog.WriteLog(LogLevel.DEBUG, "指定額が最低支払金額を超えていない");
                rowData["Transfer_Money"] = rowData["DES_Money"];
                rowData["Transfer_Fee"] = 0;
                return false;
            }

            CalcFee(rowData);
            // A charge larger than the amount would leave Transfer_Money at zero or below, so both
            // columns are set to 0, and under 7100 JudgeCOMChek then refuses the row.
            if (Convert.ToInt64(rowData["Transfer_Money"]) <= 0)
            {
                TransferLog.WriteLog(LogLevel.DEBUG, string.Format("実振込金額{0}円のため、実振込金額・手数料0", rowData["Transfer_Money"]));
                rowData["Transfer_Money"] = 0;
                rowData["Transfer_Fee"] = 0;
                return false;
            }
            return false;
        }

        /// <summary>
        /// 実振込金額と手数料を計算する
        /// </summary>
        /// <param name="rowData"></param>
        private void CalcFee(DataRow rowData)
        {
            // First picks the table that applies (same branch, same bank, same bank group or
            // other). It then finds the transfer amount from the entered amount with calFee, and
            // the fee on that amount with sueokiFee. Branch and bank group lists are loaded on
            // first use and held in PBSZenginFunction.
            if (PBSZenginFunction.BranchGroupInfoList == null)
            {
                PBSZenginFunction.GetBranchGroupInfo();
            }
            List<PBSBranchGroupInfo> branchGroupList = PBSZenginFunction.BranchGroupInfoList;

            // 同一金融機関の別支店で、同一店扱いとなるか判定
            bool isSameBranchGroup = false;
            // Branch groups matter only between different branches of the same bank. The first
            // entry matching bank, from-branch and to-branch decides. It counts when TekiyouFlg is
            // 1 and TekiyouYMD is 0 or not later than the target date.
            if (branchGroupList != null && rowData["Out_Bank_CD"].ToString() == rowData["In_Bank_CD"].ToString() && rowData["Out_Branch_NO"].ToString() != rowData["In_Branch_NO"].ToString())
            {
                DateTime targetDate = DateTime.Today;
                // With a designated month and day, the target date is that day in the current
                // year, or in the next year if it falls before today; without a date it is today.
                // TekiyouYMD is compared against it as a yyyyMMdd number.
                if (desMonth != "" && desDay != "")
                {
                    DateTime desDate = DateTime.Parse(string.Format("{0}/{1}/{2}", DateTime.Today.Year.ToString(), desMonth, desDay));
                    if (targetDate > desDate)
                    {
                        targetDate = desDate.AddYears(1);
                    }
                    else
                    {
                        targetDate = desDate;
                    }
                }
                long targetYMD = Convert.ToInt64(targetDate.ToString("yyyyMMdd"));
                foreach (PBSBranchGroupInfo branchGroup in branchGroupList)
                {
                    if (branchGroup.BankCode == rowData["Out_Bank_CD"].ToString() && branchGroup.FromBranchCode == rowData["Out_Branch_NO"].ToString() && branchGroup.ToBranchCode == rowData["In_Branch_NO"].ToString())
                    {
                        if (branchGroup.TekiyouFlg == 1 && (branchGroup.TekiyouYMD == 0 || branchGroup.TekiyouYMD <= targetYMD))
                        {
                            isSameBranchGroup = true;
                        }
                        break;
                    }
                }
            }

            if (PBSZenginFunction.BankGroupInfoList == null)
            {
                PBSZenginFunction.GetBankGroupInfo();
            }
            List<PBSBankGroupInfo> bankGroupList = PBSZenginFunction.BankGroupInfoList;

            // 出金・入金金融機関のグループを取得
            short? outGroupID = null;
            short? inGroupID = null;
            if (bankGroupList != null)
            {
                // Scans the bank groups until both sides' groups are found; a bank listed in no
                // group leaves its ID null. Two nulls never count as one group, because
                // outGroupID.HasValue is required below.
                foreach (PBSBankGroupInfo bankGroup in bankGroupList)
                {
                    if (bankGroup.BankCDList.IndexOf(rowData["Out_Bank_CD"].ToString()) >= 0)
                    {
                        outGroupID = bankGroup.GroupID;
                        if (inGroupID.HasValue)
                        {
                            break;
                        }
                    }
                    if (bankGroup.BankCDList.IndexOf(rowData["In_Bank_CD"].ToString()) >= 0)
                    {
                        inGroupID = bankGroup.GroupID;
                        if (outGroupID.HasValue)
                        {
                            break;
                        }
                    }
                }
            }

            // Rebuilt only on a bank change. For CalcType 2, each of tiers 0 to 3 gets its own
            // charge added to its bound. For example, bound 30000 with charge 220 becomes 30220:
            // entering 30100 falls in tier 0, giving 29880, and 29880 is below the unadjusted
            // 30000, so the fee is 220. For CalcType 3, each tier gets the next tier's charge
            // instead.
            if (isBankChange)
            {
                // sueokiFee refers to the table held by PBSZenginFunction itself, and the
                // adjustments below are applied only to calFee.
                calFee = PBSZenginFunction.BankTransferFeeInfo.GetCopy();
                sueokiFee = PBSZenginFunction.BankTransferFeeInfo;
                if (calFee.CalcType == 2)
                {
                    for (int i = 0; i < FEE_INFO_COUNT - 1; i++)
                    {
                        calFee.ChargeFeeInfoList_dd[i].BaseMoney += calFee.ChargeFeeInfoList_dd[i].ChargeFee;
                        calFee.ChargeFeeInfoList_dt[i].BaseMoney += calFee.ChargeFeeInfoList_dt[i].ChargeFee;
                        calFee.ChargeFeeInfoList_t[i].BaseMoney += calFee.ChargeFeeInfoList_t[i].ChargeFee;
                    }
                }
                else if (calFee.CalcType == 3)
                {
                    for (int i = 0; i < FEE_INFO_COUNT - 1; i++)
                    {
                        calFee.ChargeFeeInfoList_dd[i].BaseMoney += calFee.ChargeFeeInfoList_dd[i + 1].ChargeFee;
                        calFee.ChargeFeeInfoList_dt[i].BaseMoney += calFee.ChargeFeeInfoList_dt[i + 1].ChargeFee;
                        calFee.ChargeFeeInfoList_t[i].BaseMoney += calFee.ChargeFeeInfoList_t[i + 1].ChargeFee;
                    }
                }
            }

            // 適用する手数料テーブルの選択
            PBSChargeFeeInfo[] calcFeeInfo = new PBSChargeFeeInfo[FEE_INFO_COUNT];
            PBSChargeFeeInfo[] sueokiFeeInfo = new PBSChargeFeeInfo[FEE_INFO_COUNT];
            // Same bank and branch, or a branch-group pair, use the dd tables. The same bank
            // otherwise, or different banks in one bank group, use dt. Everything else uses t.
            if (rowData["Out_Bank_CD"].ToString() == rowData["In_Bank_CD"].ToString() && rowData["Out_Branch_NO"].ToString() == rowData["In_Branch_NO"].ToString())
            {
                calFee.ChargeFeeInfoList_dd.CopyTo(calcFeeInfo);
                sueokiFee.ChargeFeeInfoList_dd.CopyTo(sueokiFeeInfo);
            }
            else if (rowData["Out_Bank_CD"].ToString() == rowData["In_Bank_CD"].ToString())
            {
                if (isSameBranchGroup)
                {
                    calFee.ChargeFeeInfoList_dd.CopyTo(calcFeeInfo);
                    sueokiFee.ChargeFeeInfoList_dd.CopyTo(sueokiFeeInfo);
                }
                else
                {
                    calFee.ChargeFeeInfoList_dt.CopyTo(calcFeeInfo);
                    sueokiFee.ChargeFeeInfoList_dt.CopyTo(sueokiFeeInfo);
                }
            }
            else if (outGroupID.HasValue && outGroupID == inGroupID)
            {
                calFee.ChargeFeeInfoList_dt.CopyTo(calcFeeInfo);
                sueokiFee.ChargeFeeInfoList_dt.CopyTo(sueokiFeeInfo);
            }
            else
            {
                calFee.ChargeFeeInfoList_t.CopyTo(calcFeeInfo);
                sueokiFee.ChargeFeeInfoList_t.CopyTo(sueokiFeeInfo);
            }

            // 実振込金額の算出
            long desMoney;
            // Each tier i deducts its own ChargeFee from the entered amount, with the bounds taken
            // from the adjusted table. If no tier matches, Transfer_Money keeps its earlier value.
            for (int i = 0; i < FEE_INFO_COUNT; i++)
            {
                desMoney = Convert.ToInt64(rowData["DES_Money"]);
                if (i == 0)
                {
                    // Tier 0 starts at 1; an amount of 0 never reaches this point, because
                    // GetCalcFee returns earlier.
                    if (desMoney >= 1 && desMoney < calcFeeInfo[i].BaseMoney)
                    {
                        rowData["Transfer_Money"] = desMoney - calcFeeInfo[i].ChargeFee;
                        break;
                    }
                }
                else if (i == FEE_INFO_COUNT - 1)
                {
                    // Tier 4 has no upper bound: any amount at or above tier 3's adjusted bound
                    // lands here.
                    if (desMoney >= calcFeeInfo[i - 1].BaseMoney)
                    {
                        rowData["Transfer_Money"] = desMoney - calcFeeInfo[i].ChargeFee;
                        break;
                    }
                }
                else if ((desMoney >= calcFeeInfo[i - 1].BaseMoney && desMoney < calcFeeInfo[i].BaseMoney) || sueokiFeeInfo[i - 1].BaseMoney >= 99999999999L)
                {
                    // A middle tier is taken when the amount lies from the previous bound up to
                    // its own bound, or whenever the previous unadjusted bound is 99999999999 or
                    // more.
                    rowData["Transfer_Money"] = desMoney - calcFeeInfo[i].ChargeFee;
                    break;
                }
            }

            // 手数料の算出
            long transferMoney;
            // The same tier walk over the unadjusted table, now on the transfer amount just
            // written, returns as soon as the fee is set. In the example above, 29880 is below
            // 30000, so Transfer_Fee is tier 0's 220.
            for (int i = 0; i < FEE_INFO_COUNT; i++)
            {
                transferMoney = Convert.ToInt64(rowData["Transfer_Money"]);
                if (i == 0)
                {
                    if (transferMoney >= 1 && transferMoney < sueokiFeeInfo[i].BaseMoney)
                    {
                        rowData["Transfer_Fee"] = sueokiFeeInfo[i].ChargeFee;
                        return;
                    }
                }
                else if (i == FEE_INFO_COUNT - 1)
                {
                    if (transferMoney >= sueokiFeeInfo[i - 1].BaseMoney)
                    {
                        rowData["Transfer_Fee"] = sueokiFeeInfo[i].ChargeFee;
                        return;
                    }
                }
                else if ((transferMoney >= sueokiFeeInfo[i - 1].BaseMoney && transferMoney < sueokiFeeInfo[i].BaseMoney) || sueokiFeeInfo[i - 1].BaseMoney >= 99999999999L)
                {
                    rowData["Transfer_Fee"] = sueokiFeeInfo[i].ChargeFee;
                    return;
                }
            }
        }

        /// <summary>
        /// 手数料を算出し、振込金額が0の場合は通信対象から外す
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="cautionFlg"></param>
        private void CheckTransferMoney(DataRow rowData, bool cautionFlg)
        {
            // Used after an amount or fee-share edit. When the recalculated amount is 0 under
            // 7100, the row is unchecked, and the counter is lowered only if the row had been
            // checked.
            GetCalcFee(rowData, cautionFlg);
            if (Convert.ToInt64(rowData["Transfer_Money"]) == 0 && DESServiceComboBoxSelectedValue == "7100")
            {
                bool beforeCheck = Convert.ToBoolean(rowData["COM_Target"]);
                if (beforeCheck)
                {
                    comCheckCount--;
                }
                rowData["COM_Target"] = false;
            }
        }

        /// <summary>
        /// 通信実行
        /// </summary>
        private void COMExecute()
        {
            // Builds a COMInterfaceTarget from the checked rows, logs the operation, saves edits,
            // runs the communication, then reloads and snapshots the outcome. A transfer first
            // needs the rights-holder password dialog to return OK; cancelling it returns before
            // anything is logged or saved.
            COMInterfaceTarget target = null;
            List<COMInterfaceTargetAccount> targetAccountList = new List<COMInterfaceTargetAccount>();
            string logName = "";

            if (DESServiceComboBoxSelectedValue == "7100")
            {
                using (PBSRightsHolderPasswordForm passwordForm = new PBSRightsHolderPasswordForm())
                {
                    if (passwordForm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }
                // A transfer sends every checked pair as its own entry, in grid order.
                foreach (DataGridViewRow row in detailDataGridView.Rows)
                {
                    if (Convert.ToBoolean(row.Cells["COM_Target"].Value))
                    {
                        targetAccountList.Add(new COMInterfaceTargetAccount(
                            Convert.ToInt32(row.Cells["Out_Account_ID"].Value),
                            Convert.ToInt32(row.Cells["In_Account_ID"].Value),
                            Convert.ToInt32(row.Cells["Detail_NO"].Value),
                            Convert.ToInt16(row.Cells["Detail_Branch_NO"].Value)));
                    }
                }
                if (isDesDate)
                {
                    // desMonth+desDay goes into the target as one string, the same value
                    // RKTableAddUpdate stores as DES_Date.
                    target = new COMInterfaceTarget(groupNO, targetAccountList, desMonth + desDay);
                    logName = LOG_OUT_NAME_FUNDMOVE_WITH_DATE;
                }
                else
                {
                    target = new COMInterfaceTarget(groupNO, targetAccountList);
                    logName = LOG_OUT_NAME_FUNDMOVE;
                }
                // Set before Start runs, so after this call the select-service button is locked
                // and printing reports the transfer code.
                isTransfered = true;
            }
            else
            {
                // An inquiry needs each out account only once, so only the first checked pair per
                // Out_Account_ID is sent. Checked pairs A→X, A→Y and B→X in grid order send two
                // entries: A→X and B→X.
                List<int> outAccountIDList = new List<int>();
                foreach (DataGridViewRow row in detailDataGridView.Rows)
                {
                    if (Convert.ToBoolean(row.Cells["COM_Target"].Value) && outAccountIDList.IndexOf(Convert.ToInt32(row.Cells["Out_Account_ID"].Value)) < 0)
                    {
                        targetAccountList.Add(new COMInterfaceTargetAccount(
                            Convert.ToInt32(row.Cells["Out_Account_ID"].Value),
                            Convert.ToInt32(row.Cells["In_Account_ID"].Value),
                            Convert.ToInt32(row.Cells["Detail_NO"].Value),
                            Convert.ToInt16(row.Cells["Detail_Branch_NO"].Value)));
                        outAccountIDList.Add(Convert.ToInt32(row.Cells["Out_Account_ID"].Value));
                    }
                }
                if (DESServiceComboBoxSelectedValue == "1100")
                {
                    target = new COMInterfaceTarget(groupNO, targetAccountList, COMInterfaceBalanceInquiry.TheDate);
                    logName = LOG_OUT_NAME_INQUIRY_THEDATE;
                }
                else
                {
                    target = new COMInterfaceTarget(groupNO, targetAccountList, COMInterfaceBalanceInquiry.PreDate);
                    logName = LOG_OUT_NAME_INQUIRY_PREDATE;
                }
            }

            // The operation log entry names the group and the chosen service label.
            PBSBusiness.WriteDeleteOperateLog("振込振替", string.Format("通信({0}:{1})", groupNO, logName));

            // Edits are written before Start, so the communication reads the amounts and flags
            // shown on screen.
            using (COMInterface comInterface = new COMInterface())
            {
                ResultRKUpdate();
                comInterface.Start(COMInterfaceExecuteType.Normal, target, this);
            }
            // The grid is reloaded to show the results, the snapshot is inserted or updated, and
            // eligibility is re-evaluated because Status_CD values may have changed.
            detailDataGridView.Save("Transfer_TransferCOMSettingForm");
            DisplayData();
            ChangeGridView(isDetail);
            RKTableAddUpdate();
            TargetCheck(COMTargetCheckType.All);
            if (isTransfered)
            {
                SetSelectServiceButtonEnalbed(false);
            }
        }

        /// <summary>
        /// 印刷実行
        /// </summary>
        private void PrintExecute()
        {
            // Saves edits, then fills the report data pool with memo, group, current sort, and
            // header date and time from the result group's Update_Datetime, or empty strings when
            // no result group exists yet.
            ResultRKUpdate();
            PBSReportDataPool dataPool = new PBSReportDataPool();
            dataPool.ResultMemo = ResultMemoTextBoxText;
            dataPool.GroupNo = groupNO;
            dataPool.SortInfo = detailDataGridView.SortInformation;
            dataPool.DESDate = "";
            string serviceCD = "";
            string headerDate = "";
            string headerTime = "";
            GetReportHeaderDateTime(ref headerDate, ref headerTime, resultGroupNO);
            dataPool.HeaderDate = headerDate;
            dataPool.HeaderTime = headerTime;

            // The service name is printed only for a result group. After a transfer, the code is
            // 7600 with a designated date and 7100 without one, whatever the combo shows.
            // Otherwise the combo's value is used, with 7100 still turned into 7600 when a date is
            // designated. DESDate is filled only in the 7600 cases, as month月day日.
            if (resultGroupNO.HasValue)
            {
                if (isTransfered && isDesDate)
                {
                    serviceCD = "7600";
                    dataPool.DESDate = string.Format("{0}月{1}日", desMonth, desDay);
                }
                else if (isTransfered && !isDesDate)
                {
                    serviceCD = "7100";
                }
                else if (DESServiceComboBoxSelectedValue == "7100" && isDesDate)
                {
                    serviceCD = "7600";
                    dataPool.DESDate = string.Format("{0}月{1}日", desMonth, desDay);
                }
                else if (DESServiceComboBoxSelectedValue == "7100" && !isDesDate)
                {
                    serviceCD = "7100";
                }
                else
                {
                    serviceCD = DESServiceComboBoxSelectedValue;
                }
                dataPool.ServiceName = PBSBusiness.GetServiceName(serviceCD);
            }
            else
            {
                dataPool.ServiceName = "";
            }
            dataPool.InquiryDIV = inquiryDIV;

            using (PBSPrintDialogForm printForm = new PBSPrintDialogForm(PBSPrintDialogForm.ControlProcessType.Transfer, dataPool))
            {
                printForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Query of registered receiver pairs from M_Receiver_No with names for both sides, limited
        /// to out deposit-kind divisions 1 to 4 and in divisions 1 to 5; the nine parameters fill
        /// the two IN lists in order.
        /// </summary>
        private PBSSQLStatement GetRegistMethodGridStatement()
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = "SELECT Out_Account.Account_CD AS Out_Account_CD, Out_Account.Account_Memo AS Out_Account_Memo, In_Account.Account_CD AS In_Account_CD, In_Account.Account_Memo AS In_Account_Memo, From_Account_ID, To_Account_ID, Receiver_NO, Out_Bank.Bank_Name AS Out_Bank_Name, Out_Branch.Branch_Name AS Out_Branch_Name, Out_Account.Yokin_Kind AS Out_Yokin_Kind, Out_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO, In_Bank.Bank_Name AS In_Bank_Name, In_Branch.Branch_Name AS In_Branch_Name, In_Account.Yokin_Kind AS In_Yokin_Kind, In_Account.Account_Name AS In_Account_Name, In_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO FROM ((((((((M_Receiver_No INNER JOIN M_Account Out_Account ON M_Receiver_No.From_Account_ID = Out_Account.Account_ID) INNER JOIN M_Bank Out_Bank ON Out_Account.Bank_CD = Out_Bank.Bank_CD) INNER JOIN M_Branch Out_Branch ON Out_Account.Bank_CD = Out_Branch.Bank_CD                            AND Out_Account.Branch_NO = Out_Branch.Branch_NO) INNER JOIN M_Account In_Account ON M_Receiver_No.To_Account_ID = In_Account.Account_ID) INNER JOIN M_Bank In_Bank ON In_Account.Bank_CD = In_Bank.Bank_CD) INNER JOIN M_Branch In_Branch ON In_Account.Bank_CD = In_Branch.Bank_CD                            AND In_Account.Branch_NO = In_Branch.Branch_NO) INNER JOIN M_Yokin_Kind Out_Yokin ON Out_Yokin.Yokin_Kind_CD = Out_Account.Yokin_Kind_CD) INNER JOIN M_Yokin_Kind In_Yokin ON In_Yokin.Yokin_Kind_CD = In_Account.Yokin_Kind_CD) WHERE Out_Yokin.Yokin_Kind_DIV in (?,?,?,?) AND In_Yokin.Yokin_Kind_DIV in (?,?,?,?,?)";
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "2"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "3"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "4"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "2"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "3"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "4"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "5"));
            return statement;
        }

        /// <summary>
        /// 帳票ヘッダの日付・時刻を取得する
        /// </summary>
        /// <param name="sdate"></param>
        /// <param name="stime"></param>
        /// <param name="targetResultGroupNO"></param>
        private void GetReportHeaderDateTime(ref string sdate, ref string stime, int? targetResultGroupNO)
        {
            // Reads the result group's Update_Datetime and formats it as yyyy/MM/dd and HH:mm:ss;
            // with no result group, both outputs become empty.
            if (targetResultGroupNO.HasValue)
            {
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = "SELECT T_Group_RK_Manage_Transfer.Update_Datetime FROM T_Group_RK_Manage_Transfer WHERE T_Group_RK_Manage_Transfer.Result_Group_NO = ?";
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, targetResultGroupNO));
                using (PBSDatabase database = new PBSDatabase())
                {
                    database.DBOpen(PBSBusiness.GetConnectionString());
                    // ExecuteScalar returns the single Update_Datetime of that result group.
                    DateTime updateDatetime = Convert.ToDateTime(database.ExecuteScalar(statement));
                    sdate = updateDatetime.ToString("yyyy/MM/dd");
                    stime = updateDatetime.ToString("HH:mm:ss");
                    database.DBClose();
                }
            }
            else
            {
                sdate = "";
                stime = "";
            }
        }

        /// <summary>
        /// Adds the chosen pairs to the group. Nothing is added if the total would pass 200: 195
        /// rows plus 6 chosen is refused with a warning, and true is returned. The method returns
        /// false only when the grid holds exactly 200 rows afterwards.
        /// </summary>
        protected override bool AccountSelect(List<PBSSelectAccountData> selectAccountDataList)
        {
            if (detailDataGridView.Rows.Count + selectAccountDataList.Count > 200)
            {
                TransferLog.WriteLog(LogLevel.WARN, "AccountSelect:" + string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
                PBSMessageBox.ShowWarning(string.Format("W0071:\n登録制限（{0}件）を超えました。登録することができません。", 200));
                return true;
            }

            // A pair already present in T_COM_Result_Transfer is skipped, so choosing an existing
            // pair again adds nothing.
            PBSSQLStatement countStatement = new PBSSQLStatement();
            countStatement.Sql = "SELECT COUNT(*) FROM T_COM_Result_Transfer WHERE Out_Account_ID = ? AND In_Account_ID = ?";
            countStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));
            countStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));

            PBSSQLStatement detailStatement = new PBSSQLStatement();
            // New details start with DES_Money 0, Transfer_Method "0" and Fee_Share "1", and take
            // the in-account name from the selection.
            detailStatement.Sql = "INSERT INTO T_Group_Detail_Transfer (Group_NO, Out_Account_ID, In_Account_ID, In_Account_Name, Transfer_Method, DES_Money, Fee_Share) Values(?,?,?,?,?,0,?)";
            detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
            detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));
            detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));
            detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, ""));
            detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "0"));
            detailStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));

            PBSSQLStatement resultStatement = new PBSSQLStatement();
            // Uses the same status logic as the constructor's insert, but for one pair, and it
            // writes Transfer_Fee 0 instead of copying Transfer_Message. Parameters 0 to 7 are
            // fixed, and 8 and 9 are the out and in account IDs set for each pair.
            resultStatement.Sql = "INSERT INTO T_COM_Result_Transfer ( Detail_NO , Detail_Branch_NO , Out_Account_ID , In_Account_ID , Finalized_Status , Transfer_Status , COM_Result_CD , Status_CD , Transfer_Money , Transfer_Fee) SELECT Detail_NO ,1 ,Out_Account_ID ,In_Account_ID, IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,''), IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,''), IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,?), IIF(Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'),?,?), 0, 0 FROM T_Group_Detail_Transfer LEFT JOIN T_Data_Balance ON( T_Group_Detail_Transfer.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ? AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd')) WHERE  T_Group_Detail_Transfer.Group_NO = ? AND Out_Account_ID = ? AND In_Account_ID = ?";
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "照会済"));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "照会済"));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "00"));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "99"));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "10"));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "00"));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, inquiryDIV));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));
            resultStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Integer, null));

            List<PBSSelectAccountData> addedAccountList = new List<PBSSelectAccountData>();
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.BeginTransaction();
                // 変更フラグ更新
                manageUpdateFlag = true;
                // Pending grid edits and the group's Update_Datetime stamp are written in this
                // transaction before any new rows are inserted.
                ResultRKUpdate(database);
                foreach (PBSSelectAccountData accountData in selectAccountDataList)
                {
                    countStatement.SqlParameterList[0].Value = accountData.FromAccountID;
                    countStatement.SqlParameterList[1].Value = accountData.ToAccountID;
                    // A count of zero means the pair is new. Its detail row is inserted first,
                    // because the result insert selects from T_Group_Detail_Transfer to pick up
                    // the new Detail_NO.
                    if (Convert.ToInt32(database.ExecuteScalar(countStatement)) <= 0)
                    {
                        detailStatement.SqlParameterList[1].Value = accountData.FromAccountID;
                        detailStatement.SqlParameterList[2].Value = accountData.ToAccountID;
                        detailStatement.SqlParameterList[3].Value = accountData.InAccountName;
                        database.ExecuteSql(detailStatement);
                        resultStatement.SqlParameterList[8].Value = accountData.FromAccountID;
                        resultStatement.SqlParameterList[9].Value = accountData.ToAccountID;
                        database.ExecuteSql(resultStatement);
                        addedAccountList.Add(accountData);
                    }
                }
                database.CommitTransaction();
            }

            detailDataGridView.Save("Transfer_TransferCOMSettingForm");
            DisplayData();
            ChangeGridView(isDetail);

            // After the reload, each newly added pair is found by its account IDs and checked if
            // eligible; skipped duplicates keep their state. The first chosen pair then becomes
            // the current row, even if it was a skipped duplicate.
            DataRow[] addedRows;
            foreach (PBSSelectAccountData accountData in selectAccountDataList)
            {
                if (addedAccountList.IndexOf(accountData) >= 0)
                {
                    addedRows = ((DataTable)detailDataGridView.DataSource).Select(string.Format("Out_Account_ID={0} AND In_Account_ID={1}", accountData.FromAccountID, accountData.ToAccountID));
                    COMCheckOnOff(true, addedRows[0]);
                }
            }

            foreach (DataGridViewRow row in detailDataGridView.Rows)
            {
                if (Convert.ToInt32(row.Cells["Out_Account_ID"].Value) == selectAccountDataList[0].FromAccountID && Convert.ToInt32(row.Cells["In_Account_ID"].Value) == selectAccountDataList[0].ToAccountID)
                {
                    detailDataGridView.CurrentCell = detailDataGridView[0, row.Index];
                    SetGroupBox(row.Index);
                    break;
                }
            }
            ToolBarButtonEnabledChange();

            if (detailDataGridView.Rows.Count == 200)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// グリッドを再読込し、指定口座の行を選択する
        /// </summary>
        /// <param name="outAccountID"></param>
        /// <param name="inAccountID"></param>
        private void DataGridViewReload(int outAccountID, int inAccountID)
        {
            // Called back by TransferAccountAddForm after it saves a pair. It saves edits,
            // reloads, computes the pair's fee with a warning on failure, tries to check it, and
            // makes it the current row with its panels filled.
            try
            {
                Cursor = Cursors.WaitCursor;
                ResultRKUpdate();
                detailDataGridView.Save("Transfer_TransferCOMSettingForm");
                DisplayData();
                ChangeGridView(isDetail);
                // The filter is built from the two integer IDs, so the saved pair is found by
                // value after the reload.
                DataRow[] targetRows = ((DataTable)detailDataGridView.DataSource).Select(string.Format("Out_Account_ID={0} AND In_Account_ID={1}", outAccountID, inAccountID));
                GetCalcFee(targetRows[0], true);
                COMCheckOnOff(true, targetRows[0]);
                ToolBarButtonEnabledChange();
                foreach (DataGridViewRow row in detailDataGridView.Rows)
                {
                    if (Convert.ToInt32(row.Cells["Out_Account_ID"].Value) == outAccountID && Convert.ToInt32(row.Cells["In_Account_ID"].Value) == inAccountID)
                    {
                        detailDataGridView.CurrentCell = detailDataGridView[0, row.Index];
                        SetGroupBox(row.Index);
                        break;
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void selectServiceButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The dialog opens with the current month and day. On OK, the designated-date
                // choice changes which rows are eligible, so they are rechecked, and fees are
                // recomputed because CalcFee's branch-group validity uses the new date.
                using (PBSServiceSelectNormalForm frm = new PBSServiceSelectNormalForm(desMonth, desDay))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.isDesDate = frm.Service;
                        this.desMonth = frm.Month;
                        this.desDay = frm.Day;
                        SelectService(true, isDesDate, desMonth, desDay);
                        TargetCheck(COMTargetCheckType.All);
                        ToolBarButtonEnabledChange();
                        // 手数料算出処理
                        DataRow rowData;
                        // cautionFlg limits the fee-table warning to the first failure in this
                        // pass; later rows are computed silently.
                        bool cautionFlg = false;
                        foreach (DataGridViewRow row in detailDataGridView.Rows)
                        {
                            // Fees are computed on the bound DataRow behind each grid row, in
                            // display order.
                            rowData = ((DataRowView)row.DataBoundItem).Row;
                            if (cautionFlg)
                            {
                                this.GetCalcFee(rowData, false);
                            }
                            else
                            {
                                if (this.GetCalcFee(rowData, true))
                                {
                                    cautionFlg = true;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void desServiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Only 7100 activates service selection. Eligibility depends on the service, so
                // every row is rechecked. For 7100 the select button opens when no result group
                // exists yet, or when one exists but no transfer has run; every other case
                // disables it.
                if (DESServiceComboBoxSelectedValue == "7100")
                {
                    SelectService(true, isDesDate, desMonth, desDay);
                }
                else
                {
                    SelectService(false, isDesDate, desMonth, desDay);
                }
                TargetCheck(COMTargetCheckType.All);
                ToolBarButtonEnabledChange();
                if(resultGroupNO == null && DESServiceComboBoxSelectedValue == "7100")
                {
                    SetSelectServiceButtonEnalbed(true);
                }
                else if (resultGroupNO != null && isTransfered == false && DESServiceComboBoxSelectedValue == "7100")
                {
                    SetSelectServiceButtonEnalbed(true);
                }
                else
                {
                    SetSelectServiceButtonEnalbed(false);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// DataGridViewの編集終了後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void detailDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Compares the cell against beforeValue captured in EditingControlShowing. Only a
            // DES_Money change triggers recalculation; a change in any column marks the group as
            // changed.
            try
            {
                Cursor = Cursors.WaitCursor;
                //値に変更が無い場合処理を抜ける
                if (beforeValue == detailDataGridView.CurrentCell.Value.ToString())
                {
                    return;
                }

                if (detailDataGridView.CurrentCell.OwningColumn.Name == "DES_Money")
                {
                    //入力がない場合
                    if (detailDataGridView.CurrentCell.Value.ToString().Length == 0)
                    {
                        TransferLog.WriteLog(LogLevel.WARN, "detailDataGridView_CellEndEdit:W0054:\n数字で入力してください。");
                        PBSMessageBox.ShowWarning("W0054:\n数字で入力してください。");
                        // An empty amount is rejected by putting the previous text back.
                        detailDataGridView.CurrentCell.Value = beforeValue;
                        return;
                    }

                    //指定金額が0になった場合は、振込金額と手数料を0にする
                    if (Convert.ToInt64(detailDataGridView.CurrentCell.Value) == 0)
                    {
                        // Zeroes are shown at once; CheckTransferMoney below sets them again
                        // through GetCalcFee's DES_Money 0 path.
                        detailDataGridView.CurrentRow.Cells["Transfer_Money"].Value = 0;
                        detailDataGridView.CurrentRow.Cells["Transfer_Fee"].Value = 0;
                    }
                    //行データ取得
                    DataRowView dataRowView = (DataRowView)detailDataGridView.CurrentRow.DataBoundItem;
                    DataRow currentRow = dataRowView.Row;
                    // Recomputed on the bound DataRow; a zero result under 7100 also unchecks the
                    // row.
                    CheckTransferMoney(currentRow, true);
                    ToolBarButtonEnabledChange();
                }

                if (beforeValue != detailDataGridView.CurrentCell.Value.ToString())
                {
                    // 変更フラグ更新
                    manageUpdateFlag = true;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// DataGridViewのコントロールの編集開始時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void detailDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Runs when an editing control appears. beforeValue is captured first, so CellEndEdit
            // can compare even when the edit is then ended at once.
            string cellName = detailDataGridView.CurrentCell.OwningColumn.Name;

            beforeValue = detailDataGridView.CurrentCell.Value.ToString();
            
            //ステータスCDが編集不可の場合は編集を抜ける
            if (this.JudgeStatusCD(detailDataGridView.CurrentRow.Cells["Status_CD"].Value.ToString()) == false)
            {
                // Ends the edit at once, so a locked row cannot be typed into.
                detailDataGridView.EndEdit();
                return;
            }

            if (cellName == "Fee_Share")
            {
                // DataGridView reuses the same editing control between edits, so the previous
                // subscription is removed before a new one is added; otherwise a single commit
                // would run the handler several times.
                if (dataGridViewComboBox != null)
                {
                    dataGridViewComboBox.SelectionChangeCommitted -= new EventHandler(this.detailDataGridViewComboBox_SelectionChangeCommitted);
                    dataGridViewComboBox = null;
                }
                //ComboBoxの処理を格納
                dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
                dataGridViewComboBox.SelectionChangeCommitted += new EventHandler(this.detailDataGridViewComboBox_SelectionChangeCommitted);
            }
            else if (cellName == "In_Account_Name")
            {
                //振込方式が「0」の場合は変更不可
                if (detailDataGridView.CurrentRow.Cells["Transfer_Method"].Value.ToString() == "0")
                {
                    detailDataGridView.EndEdit();
                }
            }
            else if (cellName == "Transfer_Message")
            {
                if (detailDataGridView.CurrentRow.Cells["COM_Type"].Value.ToString() == "0")
                {
                    //通信種別が「0」の場合は変更不可
                    detailDataGridView.EndEdit();
                }
            }
        }

        private void detailDataGridViewComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Fires as soon as a Fee_Share choice is made, before the cell edit ends. The
                // value is written straight into the DataRow so the recalculation sees it, and
                // beforeValue is updated so a later CellEndEdit with the same value returns early.
                if (beforeValue == dataGridViewComboBox.SelectedValue.ToString())
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                // 変更フラグ更新
                manageUpdateFlag = true;
                beforeValue = dataGridViewComboBox.SelectedValue.ToString();
                //行データ取得
                DataRowView dataRowView = (DataRowView)detailDataGridView.CurrentRow.DataBoundItem;
                DataRow currentRow = dataRowView.Row;
                currentRow["Fee_Share"] = dataGridViewComboBox.SelectedValue.ToString(); ;
                CheckTransferMoney(currentRow, true);
                ToolBarButtonEnabledChange();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void detailDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // With no current row the panels are cleared instead of filled.
            if (detailDataGridView.CurrentRow != null && detailDataGridView.CurrentRow.Index != -1)
            {
                SetGroupBox(detailDataGridView.CurrentRow.Index);
            }
            else
            {
                InitializeGroupBox();
            }
        }

        protected override void detailDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
            
                // Only a click on the check box of a data row, with RowIndex 0 or more, toggles
                // it. The cell still holds its value from before the click, so the new state is
                // the negation, applied to the DataRow through COMCheckOnOff.
                if (detailDataGridView.Columns[e.ColumnIndex].Name == "COM_Target" && e.RowIndex >= 0)
                {
                    if (detailDataGridView.PrevSorted == "COM_Target")
                    {
                        if (targetCheckFlag)
                        {
                            return;
                        }

                        PBSMessageBox.ShowWarning("W0003:\n並べ替えのキーとなっている項目は編集（入力）できません。");
                        targetCheckFlag = true;
                        return;
                    }
                    targetCheckFlag = false;
                    bool blCheck = Convert.ToBoolean(detailDataGridView.CurrentRow.Cells["Com_Target"].Value);
                    DataRowView dataRowView = (DataRowView)detailDataGridView.CurrentRow.DataBoundItem;
                    DataRow currentRow = dataRowView.Row;
                    COMCheckOnOff(!blCheck, currentRow);
                    ToolBarButtonEnabledChange();
                }
                else
                {
                    // A click elsewhere, with the grid no longer sorted by COM_Target, re-arms the
                    // sort-key warning.
                    if (detailDataGridView.PrevSorted != "COM_Target")
                    {
                        targetCheckFlag = false;
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ファイル出力実行
        /// </summary>
        /// <param name="outPutTarget"></param>
        /// <param name="fileName"></param>
        /// <param name="columnNameFlag"></param>
        private void FileOutput(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, Boolean columnNameFlag)
        {
            // Runs when the output dialog raises OnFileOutput. Edits are saved first, and the
            // export receives the result group, Inquiry_DIV and the grid's current sort.
            // resultGroupNO may still be null, because Status_CD '10' rows alone enable output.
            try
            {
                Cursor = Cursors.WaitCursor;
                //結果グループ情報更新
                ResultRKUpdate();
                //ファイル出力
                TransferFileOutput transferOutput = new TransferFileOutput(outPutTarget, fileName, columnNameFlag, resultGroupNO, inquiryDIV, detailDataGridView.SortInformation, false);
                transferOutput.Execute();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ツールバーのボタンごとの処理。編集中のセルを先に確定させるので、各処理は入力したばかりの値を使う。
        /// </summary>
        protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                detailDataGridView.EndEdit();
                switch (e.Button.Name)
                {
                    case "BUTTON_NAME_REGIST_METHOD":
                        // 登録方式：選んだ口座の組は AccountSelect で追加される
                        ReferenceButtonClick();
                        break;
                    case "BUTTON_NAME_EACH_METHOD":
                        // 都度方式：保存のたびに DataGridViewReload でグリッドを再読込する
                        using (TransferAccountAddForm addForm = new TransferAccountAddForm(inquiryDIV, groupNO))
                        {
                            addForm.OnDataGridViewReload = new TransferAccountAddForm.DataGridViewReloadEventHandler(DataGridViewReload);
                            addForm.ShowDialog(this, false);
                        }
                        break;
                    case "BUTTON_NAME_DELETE":
                        AccountDelete();
                        break;
                    case "BUTTON_NAME_PRINT":
                        PrintExecute();
                        break;
                    case "BUTTON_NAME_SEARCH":
                        using (PBSSearchRadioButtonForm searchForm = new PBSSearchRadioButtonForm())
                        {
                            searchForm.DataGridViewControl = detailDataGridView;
                            searchForm.ShowDialog(this);
                        }
                        break;
                    case "BUTTON_NAME_NORMAL":
                        ChangeGridView(false);
                        break;
                    case "BUTTON_NAME_DETAIL":
                        ChangeGridView(true);
                        break;
                    case "BUTTON_NAME_COM":
                        COMExecute();
                        break;
                    case "BUTTON_NAME_SELECT_ALL":
                        ComTargetButtonClick(COMTargetCheckType.All);
                        break;
                    case "BUTTON_NAME_CANCEL_ALL":
                        RemoveAllCheck();
                        break;
                    case "BUTTON_NAME_INQUIRY_ONLY":
                        ComTargetButtonClick(COMTargetCheckType.InquiryOnly);
                        break;
                    case "BUTTON_NAME_NOT_INQUIRY_ONLY":
                        ComTargetButtonClick(COMTargetCheckType.NotInquiryOnly);
                        break;
                    case "BUTTON_NAME_OUTPUT_FILE":
                        using (PBSFileOutputForm outputForm = new PBSFileOutputForm(PBSFileOutputForm.ControlProcessType.CSV))
                        {
                            outputForm.OnFileOutput += new PBSFileOutputMessageForm.FileOutputEventHandler(FileOutput);
                            outputForm.ShowDialog(this);
                        }
                        break;
                    case "BUTTON_NAME_PREVIOUS":
                        // Edits not yet saved by another button are kept when the screen is left.
                        ResultRKUpdate();
                        Close();
                        break;
                    case "BUTTON_NAME_MENU":
                        // Leaving for the menu saves edits the same way as leaving for the
                        // previous screen.
                        ResultRKUpdate();
                        ReturnToMenu();
                        break;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        //フォーム表示後の処理
        private void TransferCOMSettingForm_Shown(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Starts in normal view. Fees for all rows are computed here. The temporary
                // Out_Bank_CD sort groups rows by bank, so the fee table is fetched once per run
                // of one bank, and SortFromSetting then restores the saved order. Eligibility is
                // checked last because it reads Transfer_Money.
                ChangeGridView(false);

                DataRow rowData;
                bool cautionFlg = false;
                //ソートを入れておかないと、２行目以降を照会したときに、余分な照会を行うため、
                //再度いかにソート情報を指定する。
                ((DataTable)detailDataGridView.DataSource).DefaultView.Sort = "Out_Bank_CD ASC";
                foreach (DataGridViewRow row in detailDataGridView.Rows)
                {
                    rowData = ((DataRowView)row.DataBoundItem).Row;
                    if (cautionFlg)
                    {
                        GetCalcFee(rowData, false);
                    }
                    else
                    {
                        if (GetCalcFee(rowData, true))
                        {
                            cautionFlg = true;
                        }
                    }
                }
                //表示を初期化しておく。
                detailDataGridView.SortFromSetting();
                TargetCheck(COMTargetCheckType.All);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two account panels above the grid: the out panel at y 120 with balance and
        /// payable-balance rows, and the in panel at y 198. InitializeGroupBox and the
        /// constructor's title choice overwrite the texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.outAccountGroupBox = new PBSGroupBox();
            this.paidBalanceLabel = new PBSLabel();
            this.outBalanceLabel = new PBSLabel();
            this.outYokinKindAccountNOLabel = new PBSLabel();
            this.outBranchNameLabel = new PBSLabel();
            this.outBankNameLabel = new PBSLabel();
            this.outYokinKindLabel = new PBSLabel();
            this.paidBalanceUnitLabel = new PBSLabel();
            this.paidBalanceNameLabel = new PBSLabel();
            this.outBalanceUnitLabel = new PBSLabel();
            this.outBalanceNameLabel = new PBSLabel();
            this.outYokinKindAccountNONameLabel = new PBSLabel();
            this.outBranchNameNameLabel = new PBSLabel();
            this.outYokinKindNameLabel = new PBSLabel();
            this.outBankNameNameLabel = new PBSLabel();
            this.outAccountMemoNameLabel = new PBSLabel();
            this.outAccountMemoLabel = new PBSLabel();
            this.inAccountGroupBox = new PBSGroupBox();
            this.inYokinKindAccountNOLabel = new PBSLabel();
            this.inBranchNameLabel = new PBSLabel();
            this.inBankNameLabel = new PBSLabel();
            this.inYokinKindLabel = new PBSLabel();
            this.inYokinKindAccountNONameLabel = new PBSLabel();
            this.inBranchNameNameLabel = new PBSLabel();
            this.inYokinKindNameLabel = new PBSLabel();
            this.inBankNameNameLabel = new PBSLabel();
            this.inAccountMemoNameLabel = new PBSLabel();
            this.inAccountMemoLabel = new PBSLabel();
            this.outAccountGroupBox.SuspendLayout();
            this.inAccountGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // outAccountGroupBox
            // 
            this.outAccountGroupBox.Controls.Add(this.paidBalanceLabel);
            this.outAccountGroupBox.Controls.Add(this.outBalanceLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindAccountNOLabel);
            this.outAccountGroupBox.Controls.Add(this.outBranchNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBankNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindLabel);
            this.outAccountGroupBox.Controls.Add(this.paidBalanceUnitLabel);
            this.outAccountGroupBox.Controls.Add(this.paidBalanceNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBalanceUnitLabel);
            this.outAccountGroupBox.Controls.Add(this.outBalanceNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindAccountNONameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBranchNameNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outYokinKindNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outBankNameNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outAccountMemoNameLabel);
            this.outAccountGroupBox.Controls.Add(this.outAccountMemoLabel);
            this.outAccountGroupBox.Location = new Point(14, 120);
            this.outAccountGroupBox.Name = "outAccountGroupBox";
            this.outAccountGroupBox.Size = new Size(758, 72);
            this.outAccountGroupBox.TabIndex = 12;
            this.outAccountGroupBox.TabStop = false;
            this.outAccountGroupBox.Text = "出金口座<9999>";
            // 
            // paidBalanceLabel
            // 
            this.paidBalanceLabel.Location = new Point(346, 50);
            this.paidBalanceLabel.Name = "paidBalanceLabel";
            this.paidBalanceLabel.Size = new Size(124, 13);
            this.paidBalanceLabel.TabIndex = 15;
            this.paidBalanceLabel.Text = "999,999,999";
            this.paidBalanceLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // outBalanceLabel
            // 
            this.outBalanceLabel.Location = new Point(55, 50);
            this.outBalanceLabel.Name = "outBalanceLabel";
            this.outBalanceLabel.Size = new Size(124, 13);
            this.outBalanceLabel.TabIndex = 14;
            this.outBalanceLabel.Text = "999,999,999";
            this.outBalanceLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // outYokinKindAccountNOLabel
            // 
            this.outYokinKindAccountNOLabel.Location = new Point(616, 33);
            this.outYokinKindAccountNOLabel.Name = "outYokinKindAccountNOLabel";
            this.outYokinKindAccountNOLabel.Size = new Size(72, 13);
            this.outYokinKindAccountNOLabel.TabIndex = 13;
            this.outYokinKindAccountNOLabel.Text = "999999";
            // 
            // outBranchNameLabel
            // 
            this.outBranchNameLabel.Location = new Point(307, 33);
            this.outBranchNameLabel.Name = "outBranchNameLabel";
            this.outBranchNameLabel.Size = new Size(127, 13);
            this.outBranchNameLabel.TabIndex = 12;
            this.outBranchNameLabel.Text = "WWWWWWWW";
            // 
            // outBankNameLabel
            // 
            this.outBankNameLabel.Location = new Point(94, 33);
            this.outBankNameLabel.Name = "outBankNameLabel";
            this.outBankNameLabel.Size = new Size(127, 13);
            this.outBankNameLabel.TabIndex = 11;
            this.outBankNameLabel.Text = "WWWWWWWWW";
            // 
            // outYokinKindLabel
            // 
            this.outYokinKindLabel.Location = new Point(561, 16);
            this.outYokinKindLabel.Name = "outYokinKindLabel";
            this.outYokinKindLabel.Size = new Size(107, 13);
            this.outYokinKindLabel.TabIndex = 10;
            this.outYokinKindLabel.Text = "WWWWWWWW";
            // 
            // paidBalanceUnitLabel
            // 
            this.paidBalanceUnitLabel.AutoSize = true;
            this.paidBalanceUnitLabel.Location = new Point(476, 50);
            this.paidBalanceUnitLabel.Name = "paidBalanceUnitLabel";
            this.paidBalanceUnitLabel.Size = new Size(20, 13);
            this.paidBalanceUnitLabel.TabIndex = 8;
            this.paidBalanceUnitLabel.Text = "円";
            // 
            // paidBalanceNameLabel
            // 
            this.paidBalanceNameLabel.AutoSize = true;
            this.paidBalanceNameLabel.Location = new Point(248, 50);
            this.paidBalanceNameLabel.Name = "paidBalanceNameLabel";
            this.paidBalanceNameLabel.Size = new Size(92, 13);
            this.paidBalanceNameLabel.TabIndex = 7;
            this.paidBalanceNameLabel.Text = "支払可能残高：";
            // 
            // outBalanceUnitLabel
            // 
            this.outBalanceUnitLabel.AutoSize = true;
            this.outBalanceUnitLabel.Location = new Point(185, 50);
            this.outBalanceUnitLabel.Name = "outBalanceUnitLabel";
            this.outBalanceUnitLabel.Size = new Size(20, 13);
            this.outBalanceUnitLabel.TabIndex = 6;
            this.outBalanceUnitLabel.Text = "円";
            // 
            // outBalanceNameLabel
            // 
            this.outBalanceNameLabel.AutoSize = true;
            this.outBalanceNameLabel.Location = new Point(9, 50);
            this.outBalanceNameLabel.Name = "outBalanceNameLabel";
            this.outBalanceNameLabel.Size = new Size(40, 13);
            this.outBalanceNameLabel.TabIndex = 5;
            this.outBalanceNameLabel.Text = "残高：";
            // 
            // outYokinKindAccountNONameLabel
            // 
            this.outYokinKindAccountNONameLabel.AutoSize = true;
            this.outYokinKindAccountNONameLabel.Location = new Point(492, 33);
            this.outYokinKindAccountNONameLabel.Name = "outYokinKindAccountNONameLabel";
            this.outYokinKindAccountNONameLabel.Size = new Size(118, 13);
            this.outYokinKindAccountNONameLabel.TabIndex = 4;
            this.outYokinKindAccountNONameLabel.Text = "預金種別口座番号：";
            // 
            // outBranchNameNameLabel
            // 
            this.outBranchNameNameLabel.AutoSize = true;
            this.outBranchNameNameLabel.Location = new Point(248, 33);
            this.outBranchNameNameLabel.Name = "outBranchNameNameLabel";
            this.outBranchNameNameLabel.Size = new Size(53, 13);
            this.outBranchNameNameLabel.TabIndex = 3;
            this.outBranchNameNameLabel.Text = "支店名：";
            // 
            // outYokinKindNameLabel
            // 
            this.outYokinKindNameLabel.AutoSize = true;
            this.outYokinKindNameLabel.Location = new Point(492, 16);
            this.outYokinKindNameLabel.Name = "outYokinKindNameLabel";
            this.outYokinKindNameLabel.Size = new Size(66, 13);
            this.outYokinKindNameLabel.TabIndex = 2;
            this.outYokinKindNameLabel.Text = "預金種別：";
            // 
            // outBankNameNameLabel
            // 
            this.outBankNameNameLabel.AutoSize = true;
            this.outBankNameNameLabel.Location = new Point(9, 33);
            this.outBankNameNameLabel.Name = "outBankNameNameLabel";
            this.outBankNameNameLabel.Size = new Size(79, 13);
            this.outBankNameNameLabel.TabIndex = 1;
            this.outBankNameNameLabel.Text = "金融機関名：";
            // 
            // outAccountMemoNameLabel
            // 
            this.outAccountMemoNameLabel.AutoSize = true;
            this.outAccountMemoNameLabel.Location = new Point(9, 16);
            this.outAccountMemoNameLabel.Name = "outAccountMemoNameLabel";
            this.outAccountMemoNameLabel.Size = new Size(61, 13);
            this.outAccountMemoNameLabel.TabIndex = 0;
            this.outAccountMemoNameLabel.Text = "口座メモ：";
            // 
            // outAccountMemoLabel
            // 
            this.outAccountMemoLabel.Location = new Point(76, 16);
            this.outAccountMemoLabel.Name = "outAccountMemoLabel";
            this.outAccountMemoLabel.Size = new Size(407, 13);
            this.outAccountMemoLabel.TabIndex = 9;
            this.outAccountMemoLabel.Text = "WWWWWWWWWWWWWWWWWWWWW";
            // 
            // inAccountGroupBox
            // 
            this.inAccountGroupBox.Controls.Add(this.inYokinKindAccountNOLabel);
            this.inAccountGroupBox.Controls.Add(this.inBranchNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inBankNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inYokinKindLabel);
            this.inAccountGroupBox.Controls.Add(this.inYokinKindAccountNONameLabel);
            this.inAccountGroupBox.Controls.Add(this.inBranchNameNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inYokinKindNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inBankNameNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountMemoNameLabel);
            this.inAccountGroupBox.Controls.Add(this.inAccountMemoLabel);
            this.inAccountGroupBox.Location = new Point(14, 198);
            this.inAccountGroupBox.Name = "inAccountGroupBox";
            this.inAccountGroupBox.Size = new Size(758, 55);
            this.inAccountGroupBox.TabIndex = 13;
            this.inAccountGroupBox.TabStop = false;
            this.inAccountGroupBox.Text = "入金口座<9999>";
            // 
            // inYokinKindAccountNOLabel
            // 
            this.inYokinKindAccountNOLabel.Location = new Point(616, 33);
            this.inYokinKindAccountNOLabel.Name = "inYokinKindAccountNOLabel";
            this.inYokinKindAccountNOLabel.Size = new Size(72, 13);
            this.inYokinKindAccountNOLabel.TabIndex = 13;
            this.inYokinKindAccountNOLabel.Text = "999999";
            // 
            // inBranchNameLabel
            // 
            this.inBranchNameLabel.Location = new Point(307, 33);
            this.inBranchNameLabel.Name = "inBranchNameLabel";
            this.inBranchNameLabel.Size = new Size(127, 13);
            this.inBranchNameLabel.TabIndex = 12;
            this.inBranchNameLabel.Text = "WWWWWWWWW";
            // 
            // inBankNameLabel
            // 
            this.inBankNameLabel.Location = new Point(94, 33);
            this.inBankNameLabel.Name = "inBankNameLabel";
            this.inBankNameLabel.Size = new Size(127, 13);
            this.inBankNameLabel.TabIndex = 11;
            this.inBankNameLabel.Text = "WWWWWWWWW";
            // 
            // inYokinKindLabel
            // 
            this.inYokinKindLabel.Location = new Point(561, 16);
            this.inYokinKindLabel.Name = "inYokinKindLabel";
            this.inYokinKindLabel.Size = new Size(107, 13);
            this.inYokinKindLabel.TabIndex = 10;
            this.inYokinKindLabel.Text = "WWWWWWWWW";
            // 
            // inYokinKindAccountNONameLabel
            // 
            this.inYokinKindAccountNONameLabel.AutoSize = true;
            this.inYokinKindAccountNONameLabel.Location = new Point(492, 33);
            this.inYokinKindAccountNONameLabel.Name = "inYokinKindAccountNONameLabel";
            this.inYokinKindAccountNONameLabel.Size = new Size(118, 13);
            this.inYokinKindAccountNONameLabel.TabIndex = 4;
            this.inYokinKindAccountNONameLabel.Text = "預金種別口座番号：";
            // 
            // inBranchNameNameLabel
            // 
            this.inBranchNameNameLabel.AutoSize = true;
            this.inBranchNameNameLabel.Location = new Point(248, 33);
            this.inBranchNameNameLabel.Name = "inBranchNameNameLabel";
            this.inBranchNameNameLabel.Size = new Size(53, 13);
            this.inBranchNameNameLabel.TabIndex = 3;
            this.inBranchNameNameLabel.Text = "支店名：";
            // 
            // inYokinKindNameLabel
            // 
            this.inYokinKindNameLabel.AutoSize = true;
            this.inYokinKindNameLabel.Location = new Point(492, 16);
            this.inYokinKindNameLabel.Name = "inYokinKindNameLabel";
            this.inYokinKindNameLabel.Size = new Size(66, 13);
            this.inYokinKindNameLabel.TabIndex = 2;
            this.inYokinKindNameLabel.Text = "預金種別：";
            // 
            // inBankNameNameLabel
            // 
            this.inBankNameNameLabel.AutoSize = true;
            this.inBankNameNameLabel.Location = new Point(9, 33);
            this.inBankNameNameLabel.Name = "inBankNameNameLabel";
            this.inBankNameNameLabel.Size = new Size(79, 13);
            this.inBankNameNameLabel.TabIndex = 1;
            this.inBankNameNameLabel.Text = "金融機関名：";
            // 
            // inAccountMemoNameLabel
            // 
            this.inAccountMemoNameLabel.AutoSize = true;
            this.inAccountMemoNameLabel.Location = new Point(9, 16);
            this.inAccountMemoNameLabel.Name = "inAccountMemoNameLabel";
            this.inAccountMemoNameLabel.Size = new Size(61, 13);
            this.inAccountMemoNameLabel.TabIndex = 0;
            this.inAccountMemoNameLabel.Text = "口座メモ：";
            // 
            // inAccountMemoLabel
            // 
            this.inAccountMemoLabel.Location = new Point(76, 16);
            this.inAccountMemoLabel.Name = "inAccountMemoLabel";
            this.inAccountMemoLabel.Size = new Size(407, 13);
            this.inAccountMemoLabel.TabIndex = 9;
            this.inAccountMemoLabel.Text = "WWWWWWWWWWWWWWWWWWWWW";
            // 
            // TransferCOMSettingForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.ClientSize = new Size(784, 563);
            this.Controls.Add(this.inAccountGroupBox);
            this.Controls.Add(this.outAccountGroupBox);
            this.FormSizeCanControl = true;
            this.MaximizeBox = true;
            this.Name = "TransferCOMSettingForm";
            this.Text = THEDATE_FORMTITLE;
            this.Controls.SetChildIndex(this.outAccountGroupBox, 0);
            this.Controls.SetChildIndex(this.inAccountGroupBox, 0);
            this.outAccountGroupBox.ResumeLayout(false);
            this.outAccountGroupBox.PerformLayout();
            this.inAccountGroupBox.ResumeLayout(false);
            this.inAccountGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
