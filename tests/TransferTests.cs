/*
 * Drives the transfer applications through their screens as a user would. Each fact seeds the
 * database, starts PBSTransfer or PBSTradeResultTransfer, and registers scripts on a DialogDriver
 * keyed by form type. When a form opens, its script clicks toolbar buttons, edits grid cells and
 * copies what the grid shows into locals. Those locals are asserted only after the run ends and
 * the driver is disposed. Driver() supplies the answers every run needs (pair picker,
 * rights-holder password, communication screen, message boxes). It shares the pairs list and the
 * pressing and closePasswordScreen flags with the facts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PBS_Transfer;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// The transfer applications as the menu starts them (PBSTransfer.Start and
    /// PBSTradeResultTransfer.Start) on the stand-in host and the sister system's fee tables: the
    /// screens' toolbar buttons are clicked, their grids and boxes filled and the dialogs answered
    /// as a user would, on a fresh database with the host's accounts the test names.
    /// </summary>
    public class TransferTests : ApplicationScreenTests
    {
        /// <summary>Paying account (若葉銀行 大宮支店, PINs 1111/2222, confirm PIN 3333).</summary>
        private const string OutKey = "0812-110-1-4567890";
        /// <summary>Its registered payee at another branch of the same bank.</summary>
        private const string InKey = "0812-120-1-5678901";

        /// <summary>
        /// The Account_IDs that RegisterAccount gives back, used wherever the tests read or insert
        /// rows by ID rather than by account code.
        /// </summary>
        private readonly int outAccount;
        private readonly int inAccount;

        /// <summary>Set while a press of the communication screen's buttons is on its way.</summary>
        private bool pressing;

        /// <summary>Set for the rights-holder password screen to be closed once instead of answered.</summary>
        private bool closePasswordScreen;

        /// <summary>The account pairs the pair picker adds, in order, each time it opens.</summary>
        private readonly List<string[]> pairs = new List<string[]>();

        /// <summary>
        /// Every fact starts from a fresh database and a fresh host file, so the host begins again
        /// from its seed accounts and the balances it reports. The two accounts get their PINs, and
        /// pairs starts with the one pair OutKey to InKey. Facts add to or clear that list before
        /// opening the picker.
        /// </summary>
        public TransferTests()
        {
            TestEnvironment.FreshDatabase();
            TestEnvironment.FreshHost();
            Assert.True(PBSZenginFunction.GetUserSecurityInfo("ADMIN"));
            outAccount = TestEnvironment.RegisterAccount(OutKey, "1111", "2222");
            inAccount = TestEnvironment.RegisterAccount(InKey, "4321", "8765");
            pairs.Add(new[] { OutKey, InKey });
        }

        [Fact]
        public void GroupsAreCreatedRenamedCopiedOpenedForEitherDayAndDeleted()
        {
            // Filled before any group exists, with the buttons then enabled; only NEW and MENU
            // should be.
            string withoutGroups = null;
            List<string> listed = null, opened = new List<string>();
            int left = -1;
            using (DialogDriver driver = Driver()
                .On("PBSGroupControlRegistForm", Script(f => Name(f, "給与振込")))
                .On("PBSGroupControlModifyForm", Script(f => Name(f, "給与振込（本社）")))
                .On("PBSGroupControlCopyForm", Script(f => Name(f, "賞与振込")))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    // The window title is recorded with the screen's only row. Single throws
                    // unless exactly one pair shows, so each opened group must hold just the one
                    // pair.
                    opened.Add(f.Text + "|" + Rows(Grid(f), "Out_Account_CD", "In_ACCOUNT_CD", "DES_Money").Single());
                    Click(f, "BUTTON_NAME_PREVIOUS");
                }))
                .On("TransferGroupManageForm", Script(f =>
                {
                    withoutGroups = EnabledButtons(f);
                    // NEW opens the register form, whose script names the group 給与振込; it becomes
                    // group 1.
                    Click(f, "BUTTON_NAME_NEW");
                    // The group's account pair (adding pairs is the settings screen's job).
                    TestEnvironment.Scalar("INSERT INTO T_Group_Detail_Transfer (Group_NO, Out_Account_ID, In_Account_ID, Transfer_Method, DES_Money, Fee_Share, In_Account_Name) VALUES ('1', ?, ?, '0', 30000, '1', '')", outAccount, inAccount);
                    // EDIT renames group 1. COPY then makes group 2, 賞与振込, with the pair copied,
                    // which is why both groups list an Account_Count of 1.
                    Click(f, "BUTTON_NAME_EDIT");
                    Click(f, "BUTTON_NAME_COPY");
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "groupDataGridView");
                    listed = Rows(grid, "Group_NO", "Group_Name", "Account_Count");
                    // The copy is the current row: its same-day and previous-day settings.
                    Click(f, "BUTTON_NAME_THEDATE");
                    // THEDATE and PREDATE each open the settings screen of the current row, the
                    // copy. The two titles in opened come from these two visits.
                    Click(f, "BUTTON_NAME_PREDATE");
                    // Every row is selected, so one DELETE removes both groups. Its Q0005 question
                    // names the count 2 and is answered Yes by the message box script.
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        row.Selected = true;
                    }
                    Click(f, "BUTTON_NAME_DELETE");
                    left = grid.Rows.Count;
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                // Start runs the application until its menu closes it. Only after that are the
                // seen messages and recorded failures checked.
                Start(new PBSTransfer());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("Q0005:\nこれら2個のグループを削除してよろしいですか？"));
            }

            Assert.Equal("NEW,MENU", withoutGroups);
            Assert.Equal(new[] { "1|給与振込（本社）|1", "2|賞与振込|1" }, listed);
            Assert.Equal(new[] { "当日基準の振込振替|" + OutKey + "|" + InKey + "|30,000", "前日基準の振込振替|" + OutKey + "|" + InKey + "|30,000" }, opened);
            Assert.Equal(0, left);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_Manage_Transfer"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_Detail_Transfer"));
            // Each deleted group writes its own log entry, "グループ削除(NO:name)". They are sorted here
            // so the order of deletion does not matter.
            Assert.Equal(new[] { "グループ削除(1:給与振込（本社）)", "グループ削除(2:賞与振込)" }, OperateLog().Where(entry => entry.StartsWith("グループ削除")).OrderBy(x => x));
        }

        [Fact]
        public void AccountPairIsAddedInquiredAndSentAsATransfer()
        {
            // The group starts empty; the pair is added by the picker when REGIST_METHOD is
            // clicked.
            CreateGroup();
            string file = Path.Combine(Path.GetTempPath(), "TransferTests-balance.csv");
            // The old export file is deleted first, so a file left by an earlier run cannot
            // satisfy the checks below.
            File.Delete(file);
            List<string> added = null, inquired = null, sent = null;
            using (Driver()
                .On("PBSFileOutputForm", Script(f =>
                {
                    // Choosing the balance export makes the file carry the result group's
                    // balances.
                    DialogDriver.Find<RadioButton>(f, "balanceRadioButton").Checked = true;
                    Type(f, "fileNameTextBox", file);
                    DialogDriver.Press(f, "出力");
                }))
                .On("TransferGroupManageForm", Script(f =>
                {
                    // THEDATE opens the settings screen for the same-day basis. MENU only runs
                    // after that screen has closed with PREVIOUS.
                    Click(f, "BUTTON_NAME_THEDATE");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    DataGridView grid = Grid(f);
                    // The picker adds the pair from pairs. The new row reads 登録 and comes marked
                    // for sending.
                    Click(f, "BUTTON_NAME_REGIST_METHOD");
                    added = Rows(grid, "Out_Account_CD", "In_ACCOUNT_CD", "Transfer_Method", "COM_Target");
                    // The same-day balance inquiry is the service the screen opens with.
                    Click(f, "BUTTON_NAME_COM");
                    inquired = Rows(grid, "Finalized_Status", "Balance");
                    // Sends 30,000 yen as a transfer. The grid then shows the host's acceptance,
                    // the amount and the fee it charged.
                    Transfer(f, 0, "30000");
                    sent = Rows(grid, "Finalized_Status", "Finalized_Accept_DIV", "Transfer_Money", "Transfer_Fee");
                    // Opens the file export form, which the PBSFileOutputForm script fills and
                    // sends.
                    Click(f, "BUTTON_NAME_OUTPUT_FILE");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTransfer());
                Assert.Empty(failures);
            }

            Assert.Equal(new[] { OutKey + "|" + InKey + "|登録|True" }, added);
            // The balance the host reports is not fixed by the test. So the expected values are
            // built from what the inquiry stored, shown with thousands separators as the grid
            // shows it.
            decimal balance = (decimal)TestEnvironment.Scalar("SELECT Balance FROM T_Data_Balance WHERE Account_ID = ? AND Inquiry_DIV = '1'", outAccount);
            Assert.Equal(new[] { "照会済|" + balance.ToString("#,##0") }, inquired);
            // The payer bears the fee (当方), so the host charges it apart: 440 yen to another branch from 30,000 yen.
            Assert.Equal(new[] { "受付|実施済|30,000|440" }, sent);
            // The & operators in the query join the columns into one string, so a single scalar
            // checks several fields. DES_Date is empty because no date was designated.
            Assert.Equal("1|給与振込|7100|1|", Row("SELECT Group_NO & '|' & Group_Name & '|' & Service_CD & '|' & Inquiry_DIV & '|' & DES_Date FROM T_Group_RK_Manage_Transfer"));
            Assert.Equal("50|30000", Row("SELECT Status_CD & '|' & Transfer_Money FROM T_Group_RK_Detail_Transfer"));
            // The acceptance number the host gives has four digits, a hyphen and three digits.
            Assert.Matches(@"^\d{4}-\d{3}$", Row("SELECT Accept_NO FROM T_Group_RK_Detail_Transfer"));
            // The result group keeps the paying account's balance of today's inquiry.
            Assert.Equal(balance, TestEnvironment.Scalar("SELECT Balance FROM T_Group_RK_Transfer_Balance WHERE Account_CD = ?", OutKey));
            // The result group's balance export writes that balance too.
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("shift-jis"));
            // A header line and one data line for the single paying account.
            Assert.Equal(2, lines.Length);
            Assert.Contains("\"" + OutKey + "\"", lines[1]);
            Assert.Contains("," + balance.ToString("0") + ",", lines[1]);
            // Not sorted: the inquiry must be logged before the transfer.
            Assert.Equal(new[] { "通信(1:当日残高照会)", "通信(1:振込振替(日付指定なし))" }, OperateLog().Where(entry => entry.StartsWith("通信(")));
        }

        [Fact]
        public void ResultGroupIsOpenedItsTransferCancelledAndTheGroupDeleted()
        {
            // Leaves one same-day result group, numbered 1, holding an accepted 30,000 yen
            // transfer.
            SendOneTransfer();
            List<string> listed = null, before = null, passwordClosed = null, after = null;
            int groupsLeft = -1;
            using (DialogDriver driver = Driver()
                .On("TradeResultTransferGroupForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "groupDataGridView");
                    listed = Rows(grid, "Service_CD", "Inquiry_DIV", "Group_NO", "Result_Memo", "Account_Count");
                    // RESULT opens the result screen of the current group. DELETE follows only
                    // after that screen has closed, and its confirmation is answered Yes.
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_DELETE");
                    groupsLeft = grid.Rows.Count;
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultTransferForm", Script(f =>
                {
                    // The grid before any cancel, for comparison with the grid after the aborted
                    // one.
                    before = Rows(Grid(f), "Out_Account_CD", "Finalized_Status", "Transfer_Money");
                    // Closing the rights-holder password screen sends nothing.
                    closePasswordScreen = true;
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    passwordClosed = Rows(Grid(f), "Out_Account_CD", "Finalized_Status", "Transfer_Money");
                    // The driver reset the flag on the first try. This time the password is
                    // answered, and the row turns to 取消 with the amount unchanged.
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    after = Rows(Grid(f), "Out_Account_CD", "Finalized_Status", "Transfer_Money");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTradeResultTransfer());
                Assert.Empty(failures);
                // Each of these message codes must have been shown at least once during the run.
                Assert.Contains(driver.Seen, text => text.Contains("Q0015:"));
                Assert.Contains(driver.Seen, text => text.Contains("W0046:"));
                Assert.Contains(driver.Seen, text => text.Contains("Q0004:"));
            }

            Assert.Equal(new[] { "振込振替|当日基準|1|給与振込|1" }, listed);
            Assert.Equal(new[] { OutKey + "|受付|30,000" }, before);
            Assert.Equal(before, passwordClosed);
            Assert.Equal(new[] { OutKey + "|取消|30,000" }, after);
            Assert.Equal(0, groupsLeft);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_RK_Detail_Transfer"));
            List<string> log = OperateLog();
            Assert.Contains(log, entry => entry.StartsWith("予約取消(1:"));
            Assert.Contains(log, entry => entry.StartsWith("削除(1:"));
        }

        [Fact]
        public void FeeBorneByThePayeeIsDeductedByTheTableOfTheAccountPair()
        {
            // 東都中央銀行 新宿支店 pays: its fee table (calculation type 1, no minimum) is
            // 110 / 220 / 550 yen below 30,000 for the same branch / same bank / another bank.
            const string Payer = "0811-101-1-1234567";
            // Payees at the paying bank's own branch, at its branch 102 and at its branch 201.
            const string SameBranch = "0811-101-5-2345678", GroupedBranch = "0811-102-2-3456789", OtherBranch = "0811-201-1-7777777";
            // OutKey's bank and 0813 stand as the other banks.
            const string GroupedBank = OutKey, OtherBank = "0813-105-1-6789012";
            TestEnvironment.RegisterAccount(Payer, "1234", "5678");
            foreach (string key in new[] { SameBranch, GroupedBranch, OtherBranch, OtherBank })
            {
                TestEnvironment.RegisterAccount(key, "0000", "0000");
            }
            // The pairs are cleared so the picker adds only the six pairs of this fact: five from
            // Payer and one from OutKey to OtherBank.
            pairs.Clear();
            foreach (string payee in new[] { SameBranch, GroupedBranch, OtherBranch, GroupedBank, OtherBank })
            {
                pairs.Add(new[] { Payer, payee });
            }
            // 若葉銀行 pays another bank: calculation type 2 (each band's bound raised by its own
            // fee, 30,000 + 440) and a minimum of 1,000 yen below which nothing is deducted.
            pairs.Add(new[] { OutKey, OtherBank });
            CreateGroup();
            List<string> byTable = null;
            string typeTwo = null, belowMinimum = null, eatenByFee = null, payerBears = null;
            using (Driver()
                .On("TransferGroupManageForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_THEDATE");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    DataGridView grid = Grid(f);
                    Click(f, "BUTTON_NAME_REGIST_METHOD");
                    // Index 1 of the service box is the transfer service, as in the Transfer
                    // helper.
                    DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                    foreach (string[] pair in pairs)
                    {
                        // Fee_Share "2" makes the payee bear the fee, so the fee is taken out of
                        // the amount. Every Payer pair is given 10,000 yen, and OutKey's pair
                        // 30,200.
                        Choose(grid, RowOf(grid, pair[0], pair[1]), "Fee_Share", "2");
                        Edit(grid, RowOf(grid, pair[0], pair[1]), "DES_Money", pair[0] == Payer ? "10000" : "30200");
                    }
                    // For each payee of Payer, the amount sent and the fee as the grid formats
                    // them, e.g. 10,000 less 110 giving "9,890|110".
                    byTable = new[] { SameBranch, GroupedBranch, OtherBranch, GroupedBank, OtherBank }.Select(payee => Money(grid, Payer, payee)).ToList();
                    // With type 2 the band bound becomes 30,440, so 30,200 stays in the lower
                    // band: 30,200 - 440 = 29,760.
                    typeTwo = Money(grid, OutKey, OtherBank);
                    Edit(grid, RowOf(grid, OutKey, OtherBank), "DES_Money", "500");
                    // 500 yen is below the 1,000 yen minimum, so nothing is deducted: "500|0".
                    belowMinimum = Money(grid, OutKey, OtherBank);
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    // A fee as large as the amount leaves nothing to send: the row is no longer marked.
                    Edit(grid, RowOf(grid, Payer, OtherBank), "DES_Money", "500");
                    // Payer to OtherBank at 500 yen bears a 550 yen fee, so both columns show 0
                    // and the row loses its mark.
                    eatenByFee = Money(grid, Payer, OtherBank) + "|" + grid.Rows[RowOf(grid, Payer, OtherBank)].Cells["COM_Target"].Value;
                    // With Fee_Share "1" the payer bears the fee, so the whole 500 yen is sent and
                    // the grid shows no fee.
                    Choose(grid, RowOf(grid, Payer, OtherBank), "Fee_Share", "1");
                    payerBears = Money(grid, Payer, OtherBank);
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTransfer());
                Assert.Empty(failures);
            }

            // Same branch: dd. Same bank, branches grouped as one (101 and 102): dd. Same bank,
            // other branch: dt. Another bank of the same bank group (0811 and 0812): dt. Another bank: t.
            Assert.Equal(new[] { "9,890|110", "9,890|110", "9,780|220", "9,780|220", "9,450|550" }, byTable);
            Assert.Equal("29,760|440", typeTwo);
            Assert.Equal("500|0", belowMinimum);
            Assert.Equal("0|0|False", eatenByFee);
            Assert.Equal("500|0", payerBears);
            // The edits are kept in the group.
            Assert.Equal("2|500", Row("SELECT Fee_Share & '|' & DES_Money FROM T_Group_Detail_Transfer WHERE Out_Account_ID = ?", outAccount));
        }

        [Fact]
        public void EachTimePayeeIsAddedAndSentOnlyWithADesignatedDate()
        {
            // Every account is flagged for each-time transfers, so EACH_METHOD can take them as
            // payees.
            TestEnvironment.Scalar("UPDATE M_Account SET Each_Transfer_Flag = '1'");
            // A group number other than the inquiry division "1" of the same-day settings.
            CreateGroup("7");
            DateTime tomorrow = DateTime.Today.AddDays(1);
            // The first payee choice picks OutKey, the paying account itself, and is refused. The
            // second picks InKey.
            Queue<string> payees = new Queue<string>(new[] { OutKey, InKey });
            List<string> added = null;
            string sameDay = null, dated = null, sent = null;
            using (DialogDriver driver = Driver()
                .On(List("出金口座一覧"), Script(f => Choose(f, OutKey)))
                .On(List("入金口座一覧"), Script(f => Choose(f, payees.Dequeue())))
                .On("TransferAccountDeleteCheckForm", Script(f => DialogDriver.Press(f, "入金口座名を削除し保存する")))
                .On("TransferAccountAddForm", Script(f =>
                {
                    // The out-account button opens the list titled 出金口座一覧. Its script chooses
                    // OutKey.
                    DialogDriver.Find<Button>(f, "outAccountButton").PerformClick();
                    // The paying account itself as the payee is refused.
                    DialogDriver.Find<Button>(f, "inAccountButton").PerformClick();
                    Type(f, "desMoneyTextBox", "20000");
                    DialogDriver.Find<ComboBox>(f, "feeShareComboBox").SelectedIndex = 1;
                    // This save comes after the payee was refused. Only the save after InKey is
                    // chosen stores the pair, and the third save repeats that same pair.
                    DialogDriver.Find<Button>(f, "saveButton").PerformClick();
                    DialogDriver.Find<Button>(f, "inAccountButton").PerformClick();
                    DialogDriver.Find<Button>(f, "saveButton").PerformClick();
                    // The same pair again is refused.
                    DialogDriver.Find<Button>(f, "saveButton").PerformClick();
                    DialogDriver.Find<Button>(f, "closeButton").PerformClick();
                }))
                .On("PBSServiceSelectNormalForm", Script(f =>
                {
                    // The service form gets a designated date of tomorrow, entered as month and
                    // day.
                    DialogDriver.Find<RadioButton>(f, "desDateRadioButton").Checked = true;
                    Type(f, "monthTextBox", tomorrow.ToString("MM"));
                    Type(f, "dayTextBox", tomorrow.ToString("dd"));
                    DialogDriver.Press(f, "ＯＫ");
                }))
                .On("PBSCOMPasswordForm", Script(f =>
                {
                    // The paying account's confirm PIN, asked for when the transfer is sent.
                    Type(f, "passwordTextBox", "3333");
                    DialogDriver.Press(f, "ＯＫ");
                }))
                .On("TransferGroupManageForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_THEDATE");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    DataGridView grid = Grid(f);
                    // EACH_METHOD opens the add form. The row it stores shows 都度 and 先方 in the
                    // grid.
                    Click(f, "BUTTON_NAME_EACH_METHOD");
                    added = Rows(grid, "Out_Account_CD", "In_ACCOUNT_CD", "Transfer_Method", "DES_Money", "Fee_Share", "Transfer_Money", "Transfer_Fee", "In_Account_Name");
                    DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    // Without a designated date the each-time row is not marked by SELECT_ALL, and
                    // the COM button stays disabled.
                    sameDay = Rows(grid, "COM_Target").Single() + "|" + EnabledButtons(f).Contains("COM,");
                    // The service button opens the service form, whose script sets tomorrow's
                    // date. After that SELECT_ALL marks the row and COM is enabled.
                    DialogDriver.Find<Button>(f, "selectServiceButton").PerformClick();
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    dated = Rows(grid, "COM_Target").Single() + "|" + EnabledButtons(f).Contains("COM,");
                    Click(f, "BUTTON_NAME_COM");
                    sent = Rows(grid, "Finalized_Status", "Finalized_Accept_DIV").Single();
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTransfer());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("W0032:"));
                Assert.Contains(driver.Seen, text => text.Contains("W0051:"));
            }

            // Another branch of the same bank (dt, type 2): 20,000 less 110 yen.
            Assert.Equal(new[] { OutKey + "|" + InKey + "|都度|20,000|先方|19,890|110|" }, added);
            Assert.Equal("False|False", sameDay);
            Assert.Equal("True|True", dated);
            Assert.Equal("受付|指定日", sent);
            // DES_Date holds tomorrow as MMdd.
            Assert.Equal("7600|" + tomorrow.ToString("MMdd"), Row("SELECT Service_CD & '|' & DES_Date FROM T_Group_RK_Manage_Transfer"));
            // The stored amount is 19,890 yen: the 20,000 entered less the 110 yen fee.
            Assert.Equal("60|1|19890", Row("SELECT Status_CD & '|' & Transfer_Method & '|' & Transfer_Money FROM T_Group_RK_Detail_Transfer"));
        }

        [Fact]
        public void PreviousDayInquiryMarksInquiredAndNotInquiredPairs()
        {
            // A second pair with the accounts swapped, which this fact leaves uninquired.
            pairs.Add(new[] { InKey, OutKey });
            CreateGroup();
            List<string> inquired = null, marks = new List<string>();
            using (DialogDriver driver = Driver()
                .On("TransferGroupManageForm", Script(f =>
                {
                    // PREDATE opens the settings screen for the previous-day basis.
                    Click(f, "BUTTON_NAME_PREDATE");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    DataGridView grid = Grid(f);
                    Click(f, "BUTTON_NAME_REGIST_METHOD");
                    // All marks are cleared so that only the clicked row is inquired.
                    Click(f, "BUTTON_NAME_CANCEL_ALL");
                    // Only the first pair is marked, by a click on its check box.
                    ClickCell(grid, RowOf(grid, OutKey, InKey), "COM_Target");
                    Click(f, "BUTTON_NAME_COM");
                    // The pair that was not marked keeps an empty status.
                    inquired = Rows(grid, "Out_Account_CD", "Finalized_Status");
                    foreach (string button in new[] { "BUTTON_NAME_INQUIRY_ONLY", "BUTTON_NAME_NOT_INQUIRY_ONLY", "BUTTON_NAME_CANCEL_ALL" })
                    {
                        // After each button, the paying codes of the marked rows are recorded
                        // together with whether COM is enabled. INQUIRY_ONLY should mark OutKey's
                        // row, NOT_INQUIRY_ONLY InKey's row, and CANCEL_ALL none, which disables
                        // COM.
                        Click(f, button);
                        marks.Add(string.Join(",", Rows(grid, "Out_Account_CD", "COM_Target").Where(r => r.EndsWith("True")).Select(r => r.Split('|')[0])) + "|" + EnabledButtons(f).Contains("COM,"));
                    }
                    // While the grid is sorted on the marks they cannot be changed.
                    grid.Sort(grid.Columns["COM_Target"], System.ComponentModel.ListSortDirection.Descending);
                    // With the grid sorted on the marks, SELECT_ALL is refused with W0003, so both
                    // marks stay False.
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    marks.Add(string.Join(",", Rows(grid, "COM_Target")));
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTransfer());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("W0003:"));
            }

            Assert.Equal(new[] { OutKey + "|照会済", InKey + "|" }, inquired.OrderBy(x => x));
            Assert.Equal(new[] { OutKey + "|True", InKey + "|True", "|False", "False,False" }, marks);
            Assert.Equal("1200|2", Row("SELECT Service_CD & '|' & Inquiry_DIV FROM T_Group_RK_Manage_Transfer"));
            // The previous-day inquiry stored its balance under Inquiry_DIV "2", for the one pair
            // inquired.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM T_Data_Balance WHERE Inquiry_DIV = '2'"));
        }

        [Fact]
        public void AccountsAreDeletedAndTheGroupPrinted()
        {
            pairs.Add(new[] { InKey, OutKey });
            CreateGroup();
            List<string> left = null;
            using (DialogDriver driver = Driver()
                .On("PBSPrintDialogForm", Script(f =>
                {
                    DialogDriver.Press(f, "印刷プレビュー");
                    DialogDriver.Press(f, "閉じる");
                }))
                .On("PBSReportPreviewForm", Script(f => DialogDriver.Press(f, "閉じる")))
                .On("TransferGroupManageForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_THEDATE");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    DataGridView grid = Grid(f);
                    Click(f, "BUTTON_NAME_REGIST_METHOD");
                    // Selection is cleared and the current cell moved to the swapped pair, so
                    // DELETE acts on that row alone. Its Q0011 question names InKey as the paying
                    // account.
                    grid.ClearSelection();
                    grid.CurrentCell = grid.Rows[RowOf(grid, InKey, OutKey)].Cells["Out_Account_CD"];
                    Click(f, "BUTTON_NAME_DELETE");
                    left = Rows(grid, "Out_Account_CD", "In_ACCOUNT_CD");
                    // The amount of the remaining row is edited before printing. The stored 12345
                    // below shows the edit was saved in the group.
                    Edit(grid, 0, "DES_Money", "12345");
                    Click(f, "BUTTON_NAME_PRINT");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTransfer());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("Q0011:\n出金\n'" + InKey));
                // The seen texts also hold printouts, each starting with "印刷|" or "印刷プレビュー|" and
                // carrying the report's title and counts.
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷|") && text.Contains("振込振替 送信一覧") && text.Contains("明細 1 件"));
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷プレビュー|") && text.Contains("1 / 1 頁"));
            }

            Assert.Equal(new[] { OutKey + "|" + InKey }, left);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM T_Group_Detail_Transfer"));
            Assert.Equal("12345", Row("SELECT DES_Money FROM T_Group_Detail_Transfer"));
        }

        [Fact]
        public void ResultsArePrintedSearchedAndWrittenAsShiftJisCsv()
        {
            // Leaves one result group with an accepted 30,000 yen transfer to print, filter and
            // export.
            SendOneTransfer();
            string file = Path.Combine(Path.GetTempPath(), "TransferTests.csv");
            File.Delete(file);
            int filtered = -1;
            using (DialogDriver driver = Driver()
                .On("PBSPrintDialogForm", Script(f => DialogDriver.Press(f, "閉じる")))
                .On("PBSFileOutputForm", Script(f =>
                {
                    Type(f, "fileNameTextBox", file);
                    DialogDriver.Press(f, "出力");
                }))
                .On("TradeResultTransferGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultTransferForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_PRINT");
                    Click(f, "BUTTON_NAME_OUTPUT_FILE");
                    // Two filters are applied in turn. The row count read after both must be 1.
                    Filter(f, "Out_Account_CD", "9999");
                    Filter(f, "Finalized_Status", "受付");
                    filtered = Grid(f).Rows.Count;
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                Start(new PBSTradeResultTransfer());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷|") && text.Contains("振込振替 取引結果") && text.Contains("明細 1 件"));
                Assert.Contains(driver.Seen, text => text.Contains("I0004:"));
            }

            Assert.Equal(1, filtered);
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("shift-jis"));
            Assert.Equal(2, lines.Length);
            // The header line starts with these three column names, each quoted.
            Assert.StartsWith("\"振込振替日付\",\"指定日\",\"取引金額\"", lines[0]);
            Assert.StartsWith("\"" + DateTime.Today.ToString("yyyyMMdd") + "\",", lines[1]);
            // The data line carries the amount 30000 and the fee 440, each followed by a quoted
            // "1".
            Assert.Contains(",30000,\"1\",440,\"1\",", lines[1]);
            Assert.Contains("\"" + OutKey + "\"", lines[1]);
            Assert.Contains(OperateLog(), entry => entry == "ファイル出力");
        }

        // ------------------------------------------------------------------ helpers

        /// <summary>
        /// The answers every test needs: the account pair picker (the pairs of <see cref="pairs"/>),
        /// the rights-holder password (a wrong one first), the line and the message boxes.
        /// </summary>
        private DialogDriver Driver()
        {
            // A new driver with the answers every run needs. Each fact chains its own On handlers
            // onto it, and the using block disposes it after the run.
            return new DialogDriver()
                .On("PBSAccountPairSelectForm", Script(f =>
                {
                    // Every pair of pairs is picked in the out and in grids and added. This
                    // happens in list order, each time the picker opens.
                    foreach (string[] pair in pairs)
                    {
                        Pick(DialogDriver.Find<DataGridView>(f, "outDataGridView"), pair[0]);
                        Pick(DialogDriver.Find<DataGridView>(f, "inDataGridView"), pair[1]);
                        DialogDriver.Press(f, "追加");
                    }
                    DialogDriver.Press(f, "閉じる");
                }))
                .On("PBSRightsHolderPasswordForm", Script(f =>
                {
                    // The flag is one-shot: it is cleared before cancelling, so the next time this
                    // screen opens it is answered.
                    if (closePasswordScreen)
                    {
                        closePasswordScreen = false;
                        DialogDriver.Press(f, "キャンセル");
                        return;
                    }
                    // A wrong password is entered first and then kenri01, so every run goes
                    // through a refused entry before the right one.
                    Type(f, "passwordTextBox", "kenri99");
                    DialogDriver.Press(f, "ＯＫ");
                    Type(f, "passwordTextBox", "kenri01");
                    DialogDriver.Press(f, "ＯＫ");
                }))
                // The buttons are pressed from the screen's own loop, so a PIN dialog the confirm
                // opens is answered meanwhile; one press at a time.
                .Watch("COMInterfaceForm", f =>
                {
                    // While a press is already queued, further calls return at once, so only one
                    // press is on its way at a time.
                    if (pressing)
                    {
                        return;
                    }
                    pressing = true;
                    // BeginInvoke queues the presses on the form's own message loop and returns at
                    // once. A PIN dialog that the confirm opens can then be answered by its script
                    // while the press waits.
                    f.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            DialogDriver.PressWhenReady(f, "confirmButton");
                            DialogDriver.PressWhenReady(f, "ResultConfirmOKButton");
                        }
                        finally
                        {
                            // Cleared even when a press throws, so the next call can queue a press
                            // again.
                            pressing = false;
                        }
                    }));
                })
                .On("MessageBoxForm", Script(box => DialogDriver.Press(box, DialogDriver.AllControls(box).Any(c => c.Text == "Yes") ? "Yes" : "OK")));
        }

        /// <summary>Group 1 with the pair sent as a same-day transfer of 30,000 yen.</summary>
        private void SendOneTransfer()
        {
            // Group 1 is created empty. The pair comes from the picker, and 30,000 yen is sent as
            // a same-day transfer.
            CreateGroup();
            using (Driver()
                .On("TransferGroupManageForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_THEDATE");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TransferCOMSettingForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_REGIST_METHOD");
                    Transfer(f, 0, "30000");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTransfer());
                Assert.Empty(failures);
            }
        }

        /// <summary>On the settings screen: the transfer service, the amount of the row, all eligible rows marked and sent.</summary>
        private static void Transfer(Form settings, int row, string money)
        {
            DataGridView grid = Grid(settings);
            // The amount must be entered before SELECT_ALL: a row whose amount leaves nothing to
            // send is not marked.
            DialogDriver.Find<ComboBox>(settings, "desServiceComboBox").SelectedIndex = 1;
            Edit(grid, row, "DES_Money", money);
            Click(settings, "BUTTON_NAME_SELECT_ALL");
            Click(settings, "BUTTON_NAME_COM");
        }

        /// <summary>The account list of that title.</summary>
        private static Func<Form, bool> List(string title)
        {
            // Both account lists share one form type, so the window title tells them apart.
            return f => f.GetType().Name == "PBSAccountListNormalSingleDataForm" && f.Text == title;
        }

        /// <summary>Chooses the account of that code in an account list.</summary>
        private static void Choose(Form list, string accountCD)
        {
            Pick(DialogDriver.Find<DataGridView>(list, "accountDataGridView"), accountCD);
            DialogDriver.Press(list, "選択");
        }

        /// <summary>Chooses the value in a combo box cell as the user does: the choice is committed from the drop-down.</summary>
        private static void Choose(DataGridView grid, int row, string column, string value)
        {
            // BeginEdit creates the combo box editing control. Setting SelectedValue in code does
            // not raise SelectionChangeCommitted, so OnSelectionChangeCommitted is called by
            // reflection. EndEdit then commits the cell.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            ComboBox box = (ComboBox)grid.EditingControl;
            box.SelectedValue = value;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
            grid.EndEdit();
        }

        /// <summary>Clicks the content (the check box) of a cell.</summary>
        private static void ClickCell(DataGridView grid, int row, string column)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // OnCellContentClick is called by reflection to raise CellContentClick as a mouse
            // click on the check box would, at the current cell set above.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        /// <summary>The index of the grid row of that account pair.</summary>
        private static int RowOf(DataGridView grid, string outAccountCD, string inAccountCD)
        {
            // First throws when the pair is not in the grid, so a missing pair fails the test at
            // once. Convert.ToString turns an empty cell into "".
            return grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Out_Account_CD"].Value) == outAccountCD && Convert.ToString(r.Cells["In_ACCOUNT_CD"].Value) == inAccountCD).Index;
        }

        /// <summary>The amount sent and the fee of that account pair, as the grid shows them.</summary>
        private static string Money(DataGridView grid, string outAccountCD, string inAccountCD)
        {
            DataGridViewRow row = grid.Rows[RowOf(grid, outAccountCD, inAccountCD)];
            // FormattedValue gives the grid's display text, with thousands separators, e.g.
            // "29,760|440".
            return row.Cells["Transfer_Money"].FormattedValue + "|" + row.Cells["Transfer_Fee"].FormattedValue;
        }

        private static string Row(string sql, params object[] values)
        {
            // Convert.ToString turns a null or DBNull result into "", so a missing value compares
            // as an empty string.
            return Convert.ToString(TestEnvironment.Scalar(sql, values));
        }

        private static DataGridView Grid(Form form)
        {
            // The settings screen and the result screen both keep their rows in
            // detailDataGridView.
            return DialogDriver.Find<DataGridView>(form, "detailDataGridView");
        }

        private static void CreateGroup(string groupNO = "1")
        {
            // Only the manage row is written, with no detail rows; the pairs are added through the
            // picker.
            TestEnvironment.Scalar("INSERT INTO T_Group_Manage_Transfer (Group_NO, Group_Name, Update_Datetime) VALUES (?, '給与振込', ?)", groupNO, DateTime.Now);
        }
    }
}
