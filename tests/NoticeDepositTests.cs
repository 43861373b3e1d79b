/*
 * Tests that drive the two notice deposit applications through their screens and then check the
 * database, the dialog texts and the operation log. Each test registers scripts by form name on a
 * DialogDriver, and each script clicks and types as a user would while its form is open. Each test
 * then calls Start, and after Start returns it asserts on the values the scripts captured in local
 * variables. The helpers CreateGroup, Deposit and SendOneDeposit seed group 7 and send one deposit
 * from it, so the result screen tests start from a sent group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PBS_ApplicationIF;
using PBS_NoticeDeposit;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// The notice deposit applications as the menu starts them (PBSNoticeDeposit.Start and
    /// PBSTradeResultNoticeDeposit.Start) on the stand-in host: the screens' toolbar buttons are
    /// clicked, their grids and boxes filled and the dialogs answered as a user would, on a fresh
    /// database with two of the host's accounts (an ordinary account and its notice account).
    /// </summary>
    public class NoticeDepositTests : ApplicationScreenTests
    {
        /// <summary>
        /// Both keys are passed to every Driver call and appear as the account text the grids show,
        /// so assertions compare grid rows against them directly.
        /// </summary>
        private const string OutKey = "0811-101-1-1234567";
        private const string InKey = "0811-101-5-2345678";

        /// <summary>
        /// Database IDs returned by RegisterAccount, used in the SQL WHERE clauses that set up and
        /// check account rows.
        /// </summary>
        private readonly int outAccount;
        private readonly int inAccount;

        /// <summary>
        /// xUnit builds a new instance for every fact, so every test starts from a fresh database
        /// and host with the same two accounts.
        /// </summary>
        public NoticeDepositTests()
        {
            TestEnvironment.FreshDatabase();
            TestEnvironment.FreshHost();
            // If the ADMIN security info cannot be loaded, construction fails and no test body
            // runs.
            Assert.True(PBSZenginFunction.GetUserSecurityInfo("ADMIN"));
            outAccount = TestEnvironment.RegisterAccount(OutKey, "1234", "5678");
            inAccount = TestEnvironment.RegisterAccount(InKey, "1234", "5678");
            // The paying account's approval and cancel PINs, kept as the program keeps them.
            TestEnvironment.Scalar("UPDATE M_Account SET Approval_Password_DIV = '1', Approval_Password = ?, Cancel_Password_DIV = '1', Cancel_Password = ? WHERE Account_ID = ?",
                PBSBusiness.EncryptTextPBS("24680"), PBSBusiness.EncryptTextPBS("9012"), outAccount);
        }

        [Fact]
        public void GroupsAreCreatedRenamedCopiedWithTheirAccountsAndDeleted()
        {
            // The shared base routine does the group work, given the group form's name, the table
            // suffix "Deposit", both account IDs and three group names.
            GroupsAreCreatedRenamedCopiedAndDeleted(Driver(OutKey, InKey), new PBSNoticeDeposit(), "NoticeDepositGroupForm", "Deposit", outAccount, inAccount, "給与口座", "給与口座（本社）", "賞与口座");
        }

        [Fact]
        public void AccountPairIsInquiredEditedAndSentAsANoticeDeposit()
        {
            CreateGroup();
            // An earlier send's result group, so this send's result group number is not 1 (the inquiry division).
            TestEnvironment.Scalar("INSERT INTO T_Group_RK_Manage_Deposit (Group_NO, Group_Name, Service_CD, DES_Date, Result_Memo, Update_Datetime) VALUES ('3', '前回', '1100', '', '前回', ?)", DateTime.Now.AddDays(-1));
            // The scripts run while Start is running, so their findings are kept in these
            // variables and only checked after the using block.
            List<string> pairs = null, balances = null, states = null;
            using (Driver(OutKey, InKey).On("NoticeDepositGroupForm", Script(f =>
            {
                // The settings screen is reached through COM_SETTING, and MENU then ends the
                // application so that Start can return.
                Click(f, "BUTTON_NAME_COM_SETTING");
                Click(f, "BUTTON_NAME_MENU");
            })).On("NoticeDepositCOMSettingForm", Script(f =>
            {
                DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                Click(f, "BUTTON_NAME_REFERENCE");
                pairs = Rows(grid, "Out_Account_CD", "In_Account_CD");
                // The same-day balance inquiry is the service the screen opens with.
                Click(f, "BUTTON_NAME_COM");
                balances = Rows(grid, "Balance");
                // Sends 2 units of 150,000 from the first row, with every row marked.
                Deposit(f, "2", "150000");
                states = Rows(grid, "Finalized_Status", "Finalized_Accept_DIV");
                Click(f, "BUTTON_NAME_PREVIOUS");
            })))
            {
                Start(new PBSNoticeDeposit());
                // The base class collects script errors in failures, and any entry fails the test
                // here, before the database checks.
                Assert.Empty(failures);
            }

            Assert.Equal(new[] { OutKey + "|" + InKey }, pairs);
            // Inquiry_DIV '1' selects the same-day inquiry the COM button stored for the paying
            // account.
            decimal balance = (decimal)TestEnvironment.Scalar("SELECT Balance FROM T_Data_Balance WHERE Account_ID = ? AND Inquiry_DIV = '1'", outAccount);
            Assert.Equal(new[] { balance.ToString("#,##0") }, balances);
            Assert.Equal(new[] { "受付|実施済" }, states);
            // The result row of group 7 carries result group number 2 because one earlier result
            // group row exists. It keeps the group name and service code 7400, and its designated
            // date is empty because no date was chosen.
            Assert.Equal("2|給与口座|7400|", Row("SELECT Result_Group_NO & '|' & Group_Name & '|' & Service_CD & '|' & DES_Date FROM T_Group_RK_Manage_Deposit WHERE Group_NO = '7'"));
            Assert.Equal("50|2|150000", Row("SELECT Status_CD & '|' & Unitcount & '|' & Sum_Money FROM T_Group_RK_Detail_Deposit"));
            // The accept number has the form of four digits, a hyphen and three digits.
            Assert.Matches(@"^\d{4}-\d{3}$", Row("SELECT Accept_NO FROM T_Group_RK_Detail_Deposit"));
            // The balance the result group keeps is today's inquiry of the paying account.
            Assert.Equal(balance, TestEnvironment.Scalar("SELECT Balance FROM T_Group_RK_Deposit_Balance WHERE Account_CD = ?", OutKey));
            // Only log entries beginning "通信(" are compared, in order: the inquiry first, then the
            // deposit, both tagged with 7.
            Assert.Equal(new[] { "通信(7:当日残高照会)", "通信(7:通知入金)" }, OperateLog().Where(entry => entry.StartsWith("通信(")));
        }

        [Fact]
        public void ResultGroupIsOpenedItsDepositCancelledAndTheGroupDeleted()
        {
            // Starts from group 7 with one sent deposit of 150,000 in 2 units.
            SendOneDeposit(null);
            List<string> before = null, after = null;
            int groupsLeft = -1;
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("TradeResultNoticeDepositGroupForm", Script(f =>
                {
                    // RESULT opens the detail screen, whose script runs before DELETE removes the
                    // group; the row count is read after the delete.
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_DELETE");
                    groupsLeft = DialogDriver.Find<DataGridView>(f, "groupDataGridView").Rows.Count;
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultNoticeDepositForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                    before = Rows(grid, "Out_Account_CD", "Finalized_Status", "Sum_Money");
                    // The first cancel changes only the status, to 取消; the account and the amount
                    // 150,000 stay as they were.
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    after = Rows(grid, "Out_Account_CD", "Finalized_Status", "Sum_Money");
                    // A cancelled deposit cannot be cancelled again.
                    Click(f, "BUTTON_NAME_RESERVE_CANCEL");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSTradeResultNoticeDeposit());
                Assert.Empty(failures);
                // These four checks test only that each message code appeared somewhere among the
                // dialog texts the driver saw, not their order.
                Assert.Contains(driver.Seen, text => text.Contains("Q0015:"));
                Assert.Contains(driver.Seen, text => text.Contains("W0063:"));
                Assert.Contains(driver.Seen, text => text.Contains("W0046:"));
                Assert.Contains(driver.Seen, text => text.Contains("Q0004:"));
            }

            Assert.Equal(new[] { OutKey + "|受付|150,000" }, before);
            Assert.Equal(new[] { OutKey + "|取消|150,000" }, after);
            Assert.Equal(0, groupsLeft);
            // Deleting the result group also leaves no detail rows behind.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_RK_Detail_Deposit"));
            List<string> log = OperateLog();
            // The cancel is logged with 1, the detail branch number, and the delete with 7, the
            // group number.
            Assert.Contains(log, entry => entry.StartsWith("予約取消(1:"));
            Assert.Contains(log, entry => entry.StartsWith("削除(7:"));
        }

        [Fact]
        public void DesignatedDateNeedsARealDateAndTheRightsHoldersPassword()
        {
            // Computed once, so the typed date and the asserted date are the same day.
            DateTime tomorrow = DateTime.Today.AddDays(1);
            List<string> seen = SendOneDeposit(f =>
            {
                DialogDriver.Find<RadioButton>(f, "desDateRadioButton").Checked = true;
                // February 30 exists in no year, so the first OK must be refused with W0008 before
                // the real date is typed.
                Type(f, "monthTextBox", "02");
                Type(f, "dayTextBox", "30");
                DialogDriver.Press(f, "ＯＫ");
                // Month and day are typed separately, so on the 31st of January the second OK
                // sends "02" and "01".
                Type(f, "monthTextBox", tomorrow.ToString("MM"));
                Type(f, "dayTextBox", tomorrow.ToString("dd"));
                DialogDriver.Press(f, "ＯＫ");
            });
            Assert.Contains(seen, text => text.Contains("W0008:"));
            // A wrong rights-holder password is refused and asked again.
            Assert.Contains(seen, text => text.Contains("W0046:"));
            // A designated date switches the service code to 7700 and stores the date as MMdd.
            Assert.Equal("7700|" + tomorrow.ToString("MMdd"), Row("SELECT Service_CD & '|' & DES_Date FROM T_Group_RK_Manage_Deposit"));
            // Accepted for a later day: a reservation.
            Assert.Equal("60|指定日", Row("SELECT Status_CD & '|' & Finalized_Accept_DIV FROM T_Group_RK_Detail_Deposit"));
        }

        [Fact]
        public void RowsAreCopiedUpTo200SentWithTheirOwnAmountsAndFiltered()
        {
            CreateGroup();
            // Over the dedicated line (SPC) a deposit may carry a message.
            TestEnvironment.Scalar("UPDATE M_Account SET COM_Type = '1' WHERE Account_ID = ?", outAccount);
            List<string> rows = null;
            int filtered = -1, unfiltered = -1;
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("NoticeDepositAccountCopyForm", Script(f =>
                {
                    // Copying 200 rows would pass the 200-row limit, so W0071 is shown; the second
                    // copy of 2 rows succeeds and gives branches 1 to 3.
                    Type(f, "copyCountTextBox", "200");
                    DialogDriver.Press(f, "複写");
                    Type(f, "copyCountTextBox", "2");
                    DialogDriver.Press(f, "複写");
                }))
                .On("NoticeDepositGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticeDepositCOMSettingForm", Script(f =>
                {
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "detailDataGridView");
                    Click(f, "BUTTON_NAME_REFERENCE");
                    Click(f, "BUTTON_NAME_COPY");
                    DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                    // Branch finds a row by its Detail_Branch_NO, so edits do not depend on the
                    // grid's order; branch 2 is left with no amount.
                    Edit(grid, Branch(grid, 1), "Unitcount", "1");
                    Edit(grid, Branch(grid, 1), "Sum_Money", "10000");
                    Edit(grid, Branch(grid, 3), "Unitcount", "3");
                    Edit(grid, Branch(grid, 3), "Sum_Money", "30000");
                    Edit(grid, Branch(grid, 3), "Transfer_Message", "ﾎﾞｰﾅｽ");
                    Click(f, "BUTTON_NAME_SELECT_ALL");
                    Click(f, "BUTTON_NAME_COM");
                    // The rows are sorted so the comparison does not depend on the order the grid
                    // shows after sending.
                    rows = Rows(grid, "Detail_Branch_NO", "Finalized_Status", "Sum_Money").OrderBy(x => x).ToList();
                    // No row has the account "9999", so this search shows I0004. The filter on 受付
                    // then keeps the 2 sent rows, and Filter(null, null) brings back all 3.
                    Filter(f, "Out_Account_CD", "9999");
                    Filter(f, "Finalized_Status", "受付");
                    filtered = grid.Rows.Count;
                    Filter(f, null, null);
                    unfiltered = grid.Rows.Count;
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                Start(new PBSNoticeDeposit());
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("W0071:\n登録制限（200件）を超えました。"));
                // A search that matches nothing leaves the rows as they are.
                Assert.Contains(driver.Seen, text => text.Contains("I0004:"));
            }

            // The copy with no amount stays unsent.
            Assert.Equal(new[] { "1|受付|10,000", "2||0", "3|受付|30,000" }, rows);
            Assert.Equal(2, filtered);
            Assert.Equal(3, unfiltered);
            Assert.Equal("ﾎﾞｰﾅｽ", Row("SELECT Transfer_Message FROM T_Group_RK_Detail_Deposit WHERE Detail_Branch_NO = 3"));
        }

        [Fact]
        public void ResultsArePrintedAndWrittenAsShiftJisCsv()
        {
            SendOneDeposit(null);
            // Any file left by an earlier run is removed first, so the later read only sees this
            // run's output.
            string file = Path.Combine(Path.GetTempPath(), "NoticeDepositTests.csv");
            File.Delete(file);
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("PBSPrintDialogForm", Script(f =>
                {
                    // In the print dialog, a preview is opened before the dialog is closed; the
                    // preview form's own script closes it.
                    DialogDriver.Press(f, "印刷プレビュー");
                    DialogDriver.Press(f, "閉じる");
                }))
                .On("PBSReportPreviewForm", Script(f => DialogDriver.Press(f, "閉じる")))
                .On("PBSFileOutputForm", Script(f =>
                {
                    Type(f, "fileNameTextBox", file);
                    DialogDriver.Press(f, "出力");
                }))
                .On("TradeResultNoticeDepositGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_RESULT");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("TradeResultNoticeDepositForm", Script(f =>
                {
                    // PRINT and OUTPUT_FILE open the dialogs scripted above, and MENU then ends
                    // the application.
                    Click(f, "BUTTON_NAME_PRINT");
                    Click(f, "BUTTON_NAME_OUTPUT_FILE");
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                Start(new PBSTradeResultNoticeDeposit());
                Assert.Empty(failures);
                // The print text must name the report title and one detail row, and the preview
                // must show one page of one.
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷|") && text.Contains("通知入金 取引結果") && text.Contains("明細 1 件"));
                Assert.Contains(driver.Seen, text => text.StartsWith("印刷プレビュー|") && text.Contains("1 / 1 頁"));
            }

            // The CSV is read as Shift-JIS, so the Japanese header compares as text.
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("shift-jis"));
            // Expects the header line plus one line for the single deposit.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("\"振込振替日付\",\"指定日\",\"口数\",\"合計金額\"", lines[0]);
            // The unit count is written quoted and the amount unquoted.
            Assert.Contains(",\"2\",150000,", lines[1]);
            Assert.Contains("\"" + OutKey + "\"", lines[1]);
            Assert.Contains(OperateLog(), entry => entry == "ファイル出力");
        }

        // ------------------------------------------------------------------ helpers

        /// <summary>Group 7 with one account pair sent as a notice deposit of 150,000 yen in 2 units (the designated date chosen by <paramref name="chooseDate"/>, if any).</summary>
        private List<string> SendOneDeposit(Action<Form> chooseDate)
        {
            // Each call adds group 7 again, so it is meant to be called at most once per test.
            CreateGroup();
            using (DialogDriver driver = Driver(OutKey, InKey)
                .On("NoticeDepositGroupForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_COM_SETTING");
                    Click(f, "BUTTON_NAME_MENU");
                }))
                .On("NoticeDepositCOMSettingForm", Script(f =>
                {
                    Click(f, "BUTTON_NAME_REFERENCE");
                    // Only when a date is wanted, the notice deposit service is chosen and
                    // selectServiceButton opens the service selection form, which chooseDate
                    // scripts.
                    if (chooseDate != null)
                    {
                        DialogDriver.Find<ComboBox>(f, "desServiceComboBox").SelectedIndex = 1;
                        DialogDriver.Find<Button>(f, "selectServiceButton").PerformClick();
                    }
                    Deposit(f, "2", "150000");
                    Click(f, "BUTTON_NAME_PREVIOUS");
                })))
            {
                if (chooseDate != null)
                {
                    // Registered on the same driver before Start, so the script is in place when
                    // the selection form opens.
                    driver.On("PBSServiceSelectNormalForm", Script(chooseDate));
                }
                Start(new PBSNoticeDeposit());
                Assert.Empty(failures);
                // Returns the list of every dialog text, so callers can check messages after the
                // driver is disposed.
                return driver.Seen;
            }
        }

        /// <summary>On the settings screen: the notice deposit service, units and amount of the first row, all rows marked and sent.</summary>
        private static void Deposit(Form settings, string units, string money)
        {
            DataGridView grid = DialogDriver.Find<DataGridView>(settings, "detailDataGridView");
            // Index 1 of the service box is the notice deposit service.
            DialogDriver.Find<ComboBox>(settings, "desServiceComboBox").SelectedIndex = 1;
            // Only the first row is given units and an amount, but SELECT_ALL marks every row
            // before COM sends them.
            Edit(grid, 0, "Unitcount", units);
            Edit(grid, 0, "Sum_Money", money);
            Click(settings, "BUTTON_NAME_SELECT_ALL");
            Click(settings, "BUTTON_NAME_COM");
        }

        /// <summary>Group 7 (its number differs from the inquiry division "1" the screens also bind).</summary>
        private static void CreateGroup()
        {
            // Group_NO is stored as the text '7', which the checks in the tests above filter on.
            TestEnvironment.Scalar("INSERT INTO T_Group_Manage_Deposit (Group_NO, Group_Name, Update_Datetime) VALUES ('7', '給与口座', ?)", DateTime.Now);
        }
    }
}
