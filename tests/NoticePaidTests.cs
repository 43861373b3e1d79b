/*
 * Drives the notice payment screens end to end and checks what they leave behind. Each test seeds
 * group 7 directly in the database. It then scripts forms by name through the DialogDriver that
 * Driver builds from the two account keys, and starts PBSNoticePaid or PBSTradeResultNoticePaid.
 * The scripts store what they read in locals captured by their lambdas, and these are asserted
 * after the using block has disposed the driver. Tests that open the result screen first run a
 * sending session, so a result group already exists. Results are checked through grid rows, dialog
 * texts in driver.Seen, SQL queries and the operation log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PBS_NoticePaid;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// The notice payment applications as the menu starts them (PBSNoticePaid.Start and
    /// PBSTradeResultNoticePaid.Start) on the stand-in host: the screens' toolbar buttons are
    /// clicked, their grids and boxes filled and the dialogs answered as a user would, on a fresh
    /// database with two of the host's accounts (a notice account with two deposits, 001 of
    /// 2,000,000 yen and 002 of 1,000,000 yen, and the ordinary account it pays into).
    /// </summary>
    public class NoticePaidTests : ApplicationScreenTests
    {
        /// <summary>
        /// Account key of the notice account that is paid out of; the same text is registered with
        /// the host, passed to Driver and expected back in grid rows and in the payments CSV.
        /// </summary>
        private const string OutKey = "0811-101-5-2345678";
        /// <summary>
        /// Account key of the ordinary account that receives the payment; it is registered and
        /// passed to Driver alongside OutKey.
        /// </summary>
        private const string InKey = "0811-101-1-1234567";

        /// <summary>
        /// Identifier returned by RegisterAccount for the notice account; only the shared group
        /// scenario in the base class consumes it.
        /// </summary>
        private readonly int outAccount;
        private readonly int inAccount;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test begins with a fresh database, a
        /// fresh host and both accounts registered again.
        /// </summary>
        public NoticePaidTests()
        {
            TestEnvironment.FreshDatabase();
            TestEnvironment.FreshHost();
            // Every later step assumes the ADMIN security info loaded, so a failure stops the test
            // here instead of deeper inside a screen.
            Assert.True(PBSZenginFunction.GetUserSecurityInfo("ADMIN"));
            outAccount = TestEnvironment.RegisterAccount(OutKey, "1234", "5678");
            inAccount = TestEnvironment.RegisterAccount(InKey, "1234", "5678");
        }

        [Fact]
        public void GroupsAreCreatedRenamedCopiedWithTheirAccountsAndDeleted()
        {
            // Reuses the base class's group scenario with this screen's form name, the "Paid"
            // table suffix, both accounts and three group names: created, renamed and copied.
            GroupsAreCreatedRenamedCopiedAndDeleted(Driver(OutKey, InKey), new PBSNoticePaid(), "NoticePaidGroupForm", "Paid", outAccount, inAccount, "賞与支払", "賞与支払（本社）", "決算支払");
        }

        [Fact]
        public void DepositsAreInquiredAndOneIsPaidOut()
        {
            // The seeded group gives the group screen a row from which the settings screen can be
            // opened.
            CreateGroup();
            // These stay null unless the matching form script runs, so a screen that never appears
            // makes the later Assert.Equal calls fail.
            List<string> pairs = null, inquired = null, deposits = null, states = null;
            string afterInquiry = null, depositCount = null;
            using (Driver(OutKey, InKey)
                .On("NoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("BalanceResultListForm", Script(f =>
                {
                    // Runs when BALANCE_DATA_DISPLAY on the settings screen opens the list. Each
                    // entry is the named cells joined by '|', as the assertions below show.
                    deposits = Rows(DialogDriver.Find<DataGridView>(f, "resultListDataGridView"), "Account_Branch_NO", "Balance", "Paid_Balance");
                    depositCount = DialogDriver.Find<Label>(f, "accountCountLabel").Text;
                    Click(f, "BUTTON_NAME_CLOSE");
                }))
                .On("NoticePaidCOMSettingForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                    // REFERENCE fills the grid with the group's account pairs, which are read back
                    // right after as "out|in".
                    Click(f, "BUTTON_NAME_REFERENCE");
                    pairs = Rows(grid, "Out_Account_CD", "In_Account_CD");
                    // The same-day balance inquiry is the service the screen opens with.
                    Click(f, "BUTTON_NAME_COM");
                    inquired = Rows(grid, "Finalized_Status");
                    // Captured after the inquiry and compared at 84 as the comma-joined names of
                    // the enabled toolbar buttons, to show which actions a result allows.
                    afterInquiry = EnabledButtons(f);
                    Click(f, "BUTTON_NAME_BALANCE_DATA_DISPLAY");
                    // Sends 500,000 from deposit 001 after the inquiry, so the grid state read
                    // next reflects a sent payment rather than the inquiry.
                    Pay(f, "001", "500000");
                    states = Rows(grid, "Finalized_Status", "Finalized_Accept_DIV", "Deposit_NO", "Paid_Money");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSNoticePaid());
                // Checked inside the using block, so any failure recorded while the scripts ran is
                // reported before the driver is disposed.
                Assert.Empty(failures);
            }

            Assert.Equal(new[] { OutKey + "|" + InKey }, pairs);
            Assert.Equal(new[] { "照会済" }, inquired);
            // Once a result exists, pairs can no longer be added or deleted; its balances can be listed.
            Assert.Equal("PRINT,COPY,SEARCH,NORMAL,DETAIL,COM,SELECT_ALL,CANCEL_ALL,INQUIRY_ONLY,NOT_INQUIRY_ONLY,OUTPUT_FILE,BALANCE_DATA_DISPLAY,PREVIOUS,MENU", afterInquiry);
            // The host answers one balance per deposit of the notice account.
            Assert.Equal(new[] { "001|2,000,000|2,000,000", "002|1,000,000|1,000,000" }, deposits);
            // The label shows the number of deposits the host answered, matching the two rows read
            // from the list.
            Assert.Equal("2", depositCount);
            Assert.Equal(new[] { "受付|実施済|001|500,000" }, states);
            // No designated date was chosen in this test, so DES_Date is expected empty after
            // service code 7500.
            Assert.Equal("7|賞与支払|7500|", Row("SELECT Group_NO & '|' & Group_Name & '|' & Service_CD & '|' & DES_Date FROM T_Group_RK_Manage_Paid"));
            // The single detail row holds the deposit and the unformatted amount; the grid showed
            // the same amount with separators, as 500,000.
            Assert.Equal("50|001|500000", Row("SELECT Status_CD & '|' & Deposit_NO & '|' & Paid_Money FROM T_Group_RK_Detail_Paid"));
            // The acceptance number is expected as four digits, a dash and three digits.
            Assert.Matches(@"^\d{4}-\d{3}$", Row("SELECT Accept_NO FROM T_Group_RK_Detail_Paid"));
            // The result group keeps the balances of the deposits, one row each.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM T_Group_RK_Paid_Balance WHERE Account_CD = '" + OutKey + "'"));
            // Both the inquiry and the payment are logged as communication entries for group 7, in
            // that order.
            Assert.Equal(new[] { "通信(7:当日残高照会)", "通信(7:通知支払)" }, OperateLog().Where(entry => entry.StartsWith("通信(")));
        }

        [Fact]
        public void ResultGroupIsOpenedItsPaymentCancelledAndTheGroupDeleted()
        {
            // Only the database effect of the sending session is needed here, so the returned
            // driver is disposed immediately.
            SendOnePayment(null).Dispose();
            List<string> before = null, after = null, deposits = null;
            int groupsLeft = -1;
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("BalanceResultListForm", Script(f =>
                {
                    deposits = Rows(DialogDriver.Find<DataGridView>(f, "resultListDataGridView"), "Account_Branch_NO", "Paid_Balance");
                    Click(f, "BUTTON_NAME_CLOSE");
                }))
                .On("TradeResultNoticePaidGroupForm", Script(f =>
                {
                    // RESULT opens the result screen for the selected group. DELETE afterwards
                    // removes that group, and groupsLeft records the grid's row count after the
                    // deletion.
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_DELETE");
                    groupsLeft = DialogDriver.Find<DataGridView>(f, "groupDataGridView").Rows.Count;
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultNoticePaidForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                    before = Rows(grid, "Out_Account_CD", "Finalized_Status", "Deposit_NO", "Paid_Money");
                    // Listing the balances here lets the test check that the result group kept
                    // both deposits before anything is cancelled.
                    Click(f, "BUTTON_NAME_BALANCE_DATA_DISPLAY");
                    // Cancelling goes through the dialogs asserted at 128 to 130: a Q0015 question
                    // quoting the acceptance number, a W0046 message and a Q0004 question.
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    after = Rows(grid, "Out_Account_CD", "Finalized_Status", "Deposit_NO", "Paid_Money");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTradeResultNoticePaid());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("Q0015:\n受付番号'"));
                Assert.Contains(driver.Seen, text => text.Contains("W0046:"));
                Assert.Contains(driver.Seen, text => text.Contains("Q0004:"));
            }

            Assert.Equal(new[] { OutKey + "|受付|001|500,000" }, before);
            Assert.Equal(new[] { "001|2,000,000", "002|1,000,000" }, deposits);
            Assert.Equal(new[] { OutKey + "|取消|001|500,000" }, after);
            Assert.Equal(0, groupsLeft);
            // Deleting the result group must also remove its detail rows and balance rows, and not
            // only the group from the grid.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_RK_Detail_Paid"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_RK_Paid_Balance"));
            List<string> log = OperateLog();
            // Both the cancellation and the deletion are expected in the operation log, each under
            // its own prefix.
            Assert.Contains(log, entry => entry.StartsWith("予約取消(1:"));
            Assert.Contains(log, entry => entry.StartsWith("削除(7:"));
        }

        [Fact]
        public void AnInquiryAloneCannotBeCancelled()
        {
            // Only an inquiry is sent below, so the result group holds no payment.
            CreateGroup();
            using (Driver(OutKey, InKey)
                .On("NoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticePaidCOMSettingForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_REFERENCE");
                    Click(f, "BUTTON_NAME_COM");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSNoticePaid());
                Assert.Empty(failures);
            }
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("TradeResultNoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultNoticePaidForm", Script(f =>
                {
                    // Cancelling an inquiry-only result is expected to show W0063 and to stop
                    // before the Q0015 confirmation.
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                Start(new PBSTradeResultNoticePaid());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("W0063:\n取消できない取引です。"));
                Assert.DoesNotContain(driver.Seen, text => text.Contains("Q0015:"));
            }
            // The inquiry result is left untouched: service code 1100 with detail status 10,
            // joined on the result group number.
            Assert.Equal("1100|10", Row("SELECT M.Service_CD & '|' & D.Status_CD FROM T_Group_RK_Manage_Paid AS M INNER JOIN T_Group_RK_Detail_Paid AS D ON M.Result_Group_NO = D.Result_Group_NO"));
            Assert.DoesNotContain(OperateLog(), entry => entry.StartsWith("予約取消("));
        }

        [Fact]
        public void DesignatedDateNeedsARealDateAndTheRightsHoldersPasswordAndIsCancelledAsAReservation()
        {
            // Computed once, so the month and day typed into the dialog and the values asserted
            // later come from the same day.
            DateTime tomorrow = DateTime.Today.AddDays(1);
            using (DialogDriver driver = SendOnePayment(f =>
            {
                DialogDriver.Find<RadioButton>(f, "desDateRadioButton").Checked = true;
                // 02/30 is not a real date, so the first OK is expected to raise W0008 and leave
                // the dialog open for the second attempt.
                Type(f, "monthTextBox", "02");
                Type(f, "dayTextBox", "30");
                DialogDriver.Press(f, "ＯＫ");
                Type(f, "monthTextBox", tomorrow.ToString("MM"));
                Type(f, "dayTextBox", tomorrow.ToString("dd"));
                DialogDriver.Press(f, "ＯＫ");
            }))
            {
                Assert.Contains(driver.Seen, text => text.Contains("W0008:"));
                // A wrong rights-holder password is refused and asked again.
                Assert.Contains(driver.Seen, text => text.Contains("W0046:"));
            }
            // A designated date switches the service code to 7800 and stores the date as MMdd,
            // taken from the same tomorrow value typed above.
            Assert.Equal("7800|" + tomorrow.ToString("MMdd"), Row("SELECT Service_CD & '|' & DES_Date FROM T_Group_RK_Manage_Paid"));
            // Accepted for a later day: a reservation, which can still be cancelled.
            Assert.Equal("60|指定日", Row("SELECT Status_CD & '|' & Finalized_Accept_DIV FROM T_Group_RK_Detail_Paid"));
            using (Driver(OutKey, InKey)
                .On("TradeResultNoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultNoticePaidForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                Start(new PBSTradeResultNoticePaid());
                Assert.Empty(failures);
            }
            // Cancelling the reservation moves the detail row to status 90 and marks both
            // finalized fields as cancelled.
            Assert.Equal("90|取消|取消済", Row("SELECT Status_CD & '|' & Finalized_Status & '|' & Finalized_Accept_DIV FROM T_Group_RK_Detail_Paid"));
        }

        [Fact]
        public void RowsAreCopiedUpTo200DeletedAndSentWithTheirOwnDepositsAndShownInBothViews()
        {
            CreateGroup();
            List<string> rows = null;
            int afterDelete = -1, filtered = -1, unfiltered = -1;
            bool normalShowsBank = true, detailShowsBank = false;
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("NoticePaidAccountCopyForm", Script(f =>
                {
                    // A count of 200 is refused with W0071, which names a 200-row limit. The retry
                    // with 2 copies, added to the original row, gives three rows with branch
                    // numbers 1, 2 and 3.
                    Type(f, "copyCountTextBox", "200");
                    DialogDriver.Press(f, "複写");
                    Type(f, "copyCountTextBox", "2");
                    DialogDriver.Press(f, "複写");
                }))
                .On("NoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticePaidCOMSettingForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                    Click(f, "BUTTON_NAME_REFERENCE");
                    Click(f, "BUTTON_NAME_COPY");
                    // The current cell is placed on the row that Branch finds for 2, so DELETE
                    // removes the middle copy and leaves 2 rows, as asserted at 277.
                    grid.CurrentCell = grid.Rows[Branch(grid, 2)].Cells["Out_Account_CD"];
                    Click(f, "BUTTON_NAME_DELETE");
                    afterDelete = grid.Rows.Count;
                    // Index 1 of the service box is the payment service that Pay also selects;
                    // each remaining row then gets its own deposit and amount.
                    DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                    Edit(grid, Branch(grid, 1), "Deposit_NO", "001");
                    Edit(grid, Branch(grid, 1), "Paid_Money", "300000");
                    Edit(grid, Branch(grid, 3), "Deposit_NO", "002");
                    Edit(grid, Branch(grid, 3), "Paid_Money", "400000");
                    // Both edited rows have a deposit and an amount, so SELECT_ALL marks both and
                    // COM sends them together.
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    Click(f, "BUTTON_NAME_COM");
                    // Sorted before comparison, so the assertion does not depend on the order in
                    // which the grid lists the rows after sending.
                    rows = Rows(grid, "Detail_Branch_NO", "Finalized_Status", "Deposit_NO", "Paid_Money").OrderBy(x => x).ToList();
                    // Read in the normal view and again after DETAIL, to show that only the detail
                    // view shows the paying bank's name.
                    normalShowsBank = grid.Columns["Out_Bank_Name"].Visible;
                    Click(f, "BUTTON_NAME_DETAIL");
                    detailShowsBank = grid.Columns["Out_Bank_Name"].Visible;
                    // Filtering on deposit 002 leaves one row; passing nulls clears the filter and
                    // brings both rows back.
                    Filter(f, "Deposit_NO", "002");
                    filtered = grid.Rows.Count;
                    Filter(f, null, null);
                    unfiltered = grid.Rows.Count;
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSNoticePaid());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("W0071:\n登録制限（200件）を超えました。"));
                Assert.Contains(driver.Seen, text => text.Contains("Q0011:"));
            }

            Assert.Equal(2, afterDelete);
            Assert.Equal(new[] { "1|受付|001|300,000", "3|受付|002|400,000" }, rows);
            Assert.False(normalShowsBank);
            Assert.True(detailShowsBank);
            Assert.Equal(1, filtered);
            Assert.Equal(2, unfiltered);
            // The copies stay one account pair of the group.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM T_Group_Detail_Paid"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM T_Group_RK_Detail_Paid WHERE Status_CD = '50'"));
        }

        [Fact]
        public void AnEmptiedAmountIsRefusedAndRowsWithoutADepositAreNotSent()
        {
            CreateGroup();
            List<string> amounts = null, targets = null;
            string withoutDeposit = null;
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("NoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticePaidCOMSettingForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                    Click(f, "BUTTON_NAME_REFERENCE");
                    DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                    // The valid amount is entered first so that the empty edit has something to
                    // keep: clearing it raises W0054, and the grid still shows 250,000.
                    Edit(grid, 0, "Paid_Money", "250000");
                    Edit(grid, 0, "Paid_Money", "");
                    amounts = Rows(grid, "Paid_Money");
                    // An amount without a deposit number cannot be paid.
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    // No deposit number was entered, so SELECT_ALL leaves the row's COM_Target at
                    // False and COM is not among the enabled buttons.
                    targets = Rows(grid, "COM_Target");
                    withoutDeposit = EnabledButtons(f);
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSNoticePaid());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("W0054:\n数字で入力してください。"));
            }
            Assert.Equal(new[] { "250,000" }, amounts);
            Assert.Equal(new[] { "False" }, targets);
            Assert.DoesNotContain("COM,", withoutDeposit);
            // Nothing was sent, so no result group is created.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_RK_Manage_Paid"));
        }

        [Fact]
        public void SendingAndResultsArePrintedAndWrittenAsShiftJisCsv()
        {
            string balanceFile = Path.Combine(Path.GetTempPath(), "NoticePaidTests-balance.csv");
            string paidFile = Path.Combine(Path.GetTempPath(), "NoticePaidTests-paid.csv");
            // The files are removed first so that ReadAllLines reads only what this run writes;
            // File.Delete does not throw when the file is absent.
            File.Delete(balanceFile);
            File.Delete(paidFile);
            CreateGroup();
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("PBSPrintDialogForm", Script(f =>
                {
                    // The print dialog opens the preview, whose own script closes it, and is then
                    // closed itself; the texts asserted at 363 and 364 come from these two steps.
                    DialogDriver.Press(f, "印刷プレビュー");
                    DialogDriver.Press(f, "閉じる");
                }))
                .On("PBSReportPreviewForm", Script(f => DialogDriver.Press(f, "閉じる")))
                .On("PBSFileOutputForm", Script(f =>
                {
                    // Picks the balance output, which is why the first file holds one line per
                    // inquired deposit instead of payments.
                    DialogDriver.Find<RadioButton>(f, "balanceRadioButton").Checked = true;
                    Type(f, "fileNameTextBox", balanceFile);
                    DialogDriver.Press(f, "出力");
                }))
                .On("NoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticePaidCOMSettingForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_REFERENCE");
                    Click(f, "BUTTON_NAME_COM");
                    // Pays out the whole 1,000,000 of deposit 002, so the payments file checked at
                    // 400 names 002 with that amount.
                    Pay(f, "002", "1000000");
                    Click(f, "BUTTON_NAME_PRINT");
                    Click(f, "BUTTON_NAME_OUTPUT_FILE");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSNoticePaid());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷|") && text.Contains("通知支払 送信一覧") && text.Contains("明細 1 件"));
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷プレビュー|") && text.Contains("1 / 1 頁"));
            }
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("PBSPrintDialogForm", Script(f => DialogDriver.Press(f, "閉じる")))
                .On("PBSFileOutputForm", Script(f =>
                {
                    Type(f, "fileNameTextBox", paidFile);
                    DialogDriver.Press(f, "出力");
                }))
                .On("TradeResultNoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultNoticePaidForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_PRINT");
                    Click(f, "BUTTON_NAME_OUTPUT_FILE");
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                Start(new PBSTradeResultNoticePaid());
                Assert.Empty(failures);
                // The result screen prints its own report title with the one sent row, separate
                // from the sending list printed by the first session.
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷|") && text.Contains("通知支払 取引結果") && text.Contains("明細 1 件"));
            }

            // Balances: a line per deposit, as the inquiry found them.
            string[] balances = File.ReadAllLines(balanceFile, Encoding.GetEncoding("shift-jis"));
            // One header line plus one line per deposit: 1 + 2 = 3.
            Assert.Equal(3, balances.Length);
            Assert.StartsWith("\"照会日付\",\"口座コード\"", balances[0]);
            Assert.Contains("\"001\",\"1\",2000000,\"1\",2000000,,2000000", balances[1]);
            Assert.Contains("\"002\",\"1\",1000000,\"1\",1000000,,1000000", balances[2]);
            // Payments: deposit 002 paid out whole.
            string[] paid = File.ReadAllLines(paidFile, Encoding.GetEncoding("shift-jis"));
            // One header line plus the single payment that was sent.
            Assert.Equal(2, paid.Length);
            Assert.StartsWith("\"振込振替日付\",\"指定日\",\"預入番号\",\"金額\"", paid[0]);
            Assert.Contains(",\"002\",1000000,", paid[1]);
            Assert.Contains("\"" + OutKey + "\"", paid[1]);
            // One file output entry from each screen, so two in all.
            Assert.Equal(2, OperateLog().Count(entry => entry == "ファイル出力"));
        }

        // ------------------------------------------------------------------ helpers

        /// <summary>On the settings screen: the notice payment service, deposit number and amount of the first row, all rows marked and sent.</summary>
        private static void Pay(Form settings, string depositNO, string money)
        {
            DataGridView grid = DialogDriver.Find<DataGridView>(settings, "detailDataGridView");
            // The service must be chosen before the rows are edited and selected; SendOnePayment
            // relies on the same index.
            DialogDriver.Find<ComboBox>(settings, "desServiceComboBox").SelectedIndex = 1;
            Edit(grid, 0, "Deposit_NO", depositNO);
            Edit(grid, 0, "Paid_Money", money);
            // SELECT_ALL marks every row that has a deposit and an amount, and COM sends only the
            // marked rows.
            Click(settings, "BUTTON_NAME_SELECT_ALL");
            Click(settings, "BUTTON_NAME_COM");
        }

        /// <summary>Group 1 with one account pair, its deposits inquired and 500,000 yen of deposit 001 paid out (the designated date chosen by <paramref name="chooseDate"/>, if any).</summary>
        private DialogDriver SendOnePayment(Action<Form> chooseDate)
        {
            CreateGroup();
            DialogDriver driver = Driver(OutKey, InKey)
                .On("NoticePaidGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticePaidCOMSettingForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_REFERENCE");
                    Click(f, "BUTTON_NAME_COM");
                    // Opening the service selection is needed only for a designated date. The
                    // button brings up the selection form, whose script is registered at 442.
                    if (chooseDate != null)
                    {
                        DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                        DialogDriver.Find<Button>(f, "selectServiceButton").PerformClick();
                    }
                    Pay(f, "001", "500000");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                }));
            // The extra handler is added before Start runs, so it is already in place when the
            // selection form appears during the session.
            if (chooseDate != null)
            {
                driver.On("PBSServiceSelectNormalForm", Script(chooseDate));
            }
            Start(new PBSNoticePaid());
            Assert.Empty(failures);
            // The driver is returned undisposed so callers can read driver.Seen; disposing it is
            // up to the caller, as at 100 and 189.
            return driver;
        }

        /// <summary>Group 7 (its number differs from the inquiry division "1" the settings screen also binds).</summary>
        private static void CreateGroup()
        {
            // Seeds the group row directly, stamped with the current time, and creates no account
            // pairs.
            TestEnvironment.Scalar("INSERT INTO T_Group_Manage_Paid (Group_NO, Group_Name, Update_Datetime) VALUES ('7', '賞与支払', ?)", DateTime.Now);
        }
    }
}
