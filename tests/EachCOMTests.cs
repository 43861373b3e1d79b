using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PBS_EachCOM;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// Individual communication as the menu starts it (EachCOM.Start) on the stand-in host: the
    /// trade account screen, the service menu, the service settings, the result pages and the
    /// dialogs are filled and clicked as a user would, on a fresh database holding some of the
    /// host's seed accounts (line HU unless a test says otherwise).
    /// </summary>
    public class EachCOMTests : IDisposable
    {
        /// <summary>Ordinary account with a cancel, an approval and a confirm PIN at the host.</summary>
        private const string Ordinary = "0811-101-1-1234567";

        /// <summary>Notice-deposit account of the same customer.</summary>
        private const string Notice = "0811-101-5-2345678";

        /// <summary>Current account of another customer, open for each-time transfers.</summary>
        private const string Current = "0811-102-2-3456789";

        /// <summary>Today's balance of the ordinary account in the host's seed.</summary>
        private const string OrdinaryBalance = "3308440";

        private readonly int ordinaryAccount;
        private readonly int noticeAccount;
        private readonly short transKengen;
        private readonly short eachTransKengen;

        /// <summary>Failures inside the screens' scripts (they run in the screens' message loops).</summary>
        private readonly List<Exception> failures = new List<Exception>();

        /// <summary>The received pages of every result screen shown, in order.</summary>
        private readonly List<string> pages = new List<string>();

        /// <summary>Received pages whose row on screen is too low for their last line to be drawn.</summary>
        private readonly List<string> cutPages = new List<string>();

        /// <summary>The state texts of the communication screen when it showed an error.</summary>
        private readonly List<string> lineErrors = new List<string>();

        /// <summary>PINs typed, in order, into the PIN dialogs of the confirmation screen.</summary>
        private readonly Queue<string> pins = new Queue<string>();

        /// <summary>Result screens already answered (until they are disabled and enabled again).</summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>When each result screen was first seen shown and enabled.</summary>
        private readonly Dictionary<Form, DateTime> shownAt = new Dictionary<Form, DateTime>();

        /// <summary>Communication screens whose error was already read.</summary>
        private readonly HashSet<Form> errorsRead = new HashSet<Form>();

        /// <summary>The answer to a confirmation screen: its request (true) or cancel (false) button.</summary>
        private bool confirm = true;

        /// <summary>The answer to the rights holder's password: the right password (true) or cancel (false).</summary>
        private bool rightsHolder = true;

        public EachCOMTests()
        {
            TestEnvironment.FreshDatabase();
            TestEnvironment.FreshHost();
            Assert.True(PBSZenginFunction.GetUserSecurityInfo("ADMIN"));
            // The logged-on user may send transfers and each-time transfers (kept as the run found them).
            transKengen = PBSZenginFunction.LogOnUserInfo.TransKengen;
            eachTransKengen = PBSZenginFunction.LogOnUserInfo.EachTransKengen;
            PBSZenginFunction.LogOnUserInfo.TransKengen = 1;
            PBSZenginFunction.LogOnUserInfo.EachTransKengen = 1;
            ordinaryAccount = TestEnvironment.RegisterAccount(Ordinary, "1234", "5678");
            noticeAccount = TestEnvironment.RegisterAccount(Notice, "1234", "5678");
            TestEnvironment.RegisterAccount(Current, "2468", "1357");
            TestEnvironment.Scalar("UPDATE M_Account SET Each_Transfer_Flag = '1' WHERE Account_CD = ?", Current);
            TestEnvironment.Scalar("INSERT INTO M_Receiver_NO (From_Account_ID, To_Account_ID, Receiver_NO) VALUES (?, ?, '010')", ordinaryAccount, noticeAccount);
            TestEnvironment.Scalar("INSERT INTO M_Receiver_NO (From_Account_ID, To_Account_ID, Receiver_NO) VALUES (?, ?, '001')", noticeAccount, ordinaryAccount);
        }

        public void Dispose()
        {
            PBSZenginFunction.LogOnUserInfo.TransKengen = transKengen;
            PBSZenginFunction.LogOnUserInfo.EachTransKengen = eachTransKengen;
        }

        [Fact]
        public void TradeAccountFromTheListConnectsOverSpcWithTheChosenAccessPoint()
        {
            TestEnvironment.Scalar("UPDATE M_Account SET COM_Type = '1' WHERE Account_ID = ?", ordinaryAccount);
            TestEnvironment.Scalar("INSERT INTO M_Access_Point (Access_Point_NO, Area_Name, Zone_Name) VALUES ('01', '関東', '東京')");
            TestEnvironment.Scalar("INSERT INTO M_Access_Point (Access_Point_NO, Area_Name, Zone_Name) VALUES ('02', '関西', '大阪')");
            string shownAccount = null;
            Run(Driver()
                .On(List("取引口座一覧"), Script(f => Choose(f, Ordinary)))
                .On("PBSAccessPointSettingForm", Script(f =>
                {
                    Type(f, "accessPointNoTextBox", "02");
                    DialogDriver.Press(f, "ＯＫ");
                }))
                .On("ServiceMenuForm", Menu(f =>
                {
                    shownAccount = Text(f, "bankCDLabel") + "|" + Text(f, "branchNOLabel") + "|" + Text(f, "yokinKindAccountNOLabel");
                    Press(f, "menuButton");
                })), f =>
                {
                    Press(f, "tradeAccountButton");
                    Assert.True(DialogDriver.Find<RadioButton>(f, "spcTypeRadioButton").Checked);
                    Press(f, "settingButton");
                    Press(f, "comButton");
                });
            Assert.Equal("0811|101|11234567", shownAccount);
            // The service menu request went out on the SPC line with the access point chosen.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM T_COM_Trace_Log WHERE COM_Type = ? AND Trace_Data LIKE ?", "1", "%ProcessDiv=9,%AccessNo=02,%"));
        }

        [Fact]
        public void ServiceMenuOffersTheHostsServicesAndAsksForTheRightsHolderPassword()
        {
            List<string> services = null;
            rightsHolder = false;
            Run(Driver()
                .On("ServiceMenuForm", Menu(f =>
                {
                    services = Services(f);
                    Select(f, "7500");
                    Type(f, "passwordTextBox", "5678");
                    Type(f, "receiverNOTextBox", "001");
                    Type(f, "moneyTextBox", "10000");
                    Type(f, "depositNOTextBox", "001");
                    Press(f, "comButton");
                    Press(f, "menuButton");
                })),
                Account(Notice, "1234"));
            // A notice-deposit account: payments from it, no transfers or deposits into others.
            Assert.Contains("1100", services);
            Assert.Contains("2900", services);
            Assert.Contains("7500", services);
            Assert.Contains("7800", services);
            Assert.DoesNotContain("7100", services);
            Assert.DoesNotContain("7400", services);
            // The password dialog was cancelled: nothing was sent.
            Assert.Empty(pages);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_COM_Trace_Log WHERE Trace_Data LIKE ?", "%ServiceCd1=7500%"));
        }

        [Fact]
        public void BalanceInquiryShowsAndKeepsTheHostsBalance()
        {
            Run(Driver()
                .On("PBSPrintDialogForm", Script(f => DialogDriver.Press(f, "閉じる")))
                .On("ServiceMenuForm", Menu(f =>
                {
                    printing = true;
                    Select(f, "1100");
                    Press(f, "comButton");
                    Press(f, "menuButton");
                })),
                Account(Ordinary, "1234"));
            Assert.Single(pages);
            Assert.Contains("3,308,440円", pages[0]);
            Assert.Equal("当日残高照会", TestEnvironment.Scalar("SELECT Service_Name FROM T_Each_Manage_Balance"));
            Assert.Equal(decimal.Parse(OrdinaryBalance), TestEnvironment.Scalar("SELECT Thedate_Balance FROM T_Each_Detail_Balance"));
            Assert.Contains(driver.Seen, text => text.StartsWith("印刷|") && text.Contains("明細 1 件"));
        }

        [Fact]
        public void BankInformationFindsBanksAndBranchesByNameOnTheHost()
        {
            string payee = null;
            List<string> banks = null, branches = null;
            Run(Driver()
                .On("BankInformationForm", Script(f =>
                {
                    Type(f, "searchBankTextBox", "ﾄｳ");
                    DialogDriver.Press(f, "検索");
                    banks = Listed(f);
                    Type(f, "searchBranchTextBox", "ｼ");
                    DialogDriver.Press(f, "検索");
                    branches = Listed(f);
                    ListView list = DialogDriver.Find<ListView>(f, "bankBranchlistView");
                    // As a click does: the first branch, selected by the search, gives way to the chosen one.
                    foreach (ListViewItem item in list.Items)
                    {
                        item.Selected = item.Text == "102";
                    }
                    DialogDriver.Press(f, "確定");
                }))
                .On("ServiceMenuForm", Menu(f =>
                {
                    Select(f, "8600");
                    Press(f, "bankInformationButton");
                    payee = Text(f, "bankCDTextBox") + "|" + Text(f, "branchNOTextBox");
                    Press(f, "menuButton");
                })),
                Account(Ordinary, "1234"));
            Assert.Equal(new[] { "0811 ﾄｳﾄﾁﾕｳｵｳ" }, banks);
            Assert.Equal(new[] { "101 ｼﾝｼﾞﾕｸ", "102 ｼﾌﾞﾔ" }, branches);
            Assert.Equal("0811|102", payee);
        }

        [Fact]
        public void WrongInquiryPinIsShownAndNoServiceMenuOpens()
        {
            bool menu = false;
            Run(Driver().On("ServiceMenuForm", Menu(f => { menu = true; Press(f, "menuButton"); })), f =>
            {
                Account(Ordinary, "9999")(f);
                Press(f, "menuButton");
            });
            Assert.False(menu);
            Assert.Equal(new[] { "暗証番号誤り" }, lineErrors);
        }

        [Fact]
        public void TransferAsksForTheApprovalPinAndKeepsTheAcceptNumber()
        {
            pins.Enqueue("24680");
            string cleared = null;
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "7100");
                Type(f, "passwordTextBox", "5678");
                Type(f, "receiverNOTextBox", "001");
                Type(f, "moneyTextBox", "30000");
                Press(f, "comButton");
                cleared = Text(f, "moneyTextBox");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            Assert.Equal(2, pages.Count);
            Assert.Contains("よろしければ依頼を押してください。", pages[0]);
            Assert.Contains("受付番号 " + DateTime.Today.ToString("MMdd") + "-001", pages[1]);
            Assert.Empty(pins);
            Assert.Equal("", cleared);
            Assert.Equal(DateTime.Today.ToString("MMdd") + "-001|受付|30000", Row("SELECT Accept_NO & '|' & Status & '|' & Transfer_Money FROM T_Each_Detail_Transfer"));
        }

        [Fact]
        public void TransferCancelledAtTheConfirmationKeepsNothing()
        {
            confirm = false;
            string cleared = null;
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "7100");
                Type(f, "passwordTextBox", "5678");
                Type(f, "receiverNOTextBox", "001");
                Type(f, "moneyTextBox", "30000");
                Press(f, "comButton");
                cleared = Text(f, "moneyTextBox");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            Assert.Equal(2, pages.Count);
            Assert.Contains("お取引を中止しました。", pages[1]);
            Assert.Equal("", cleared);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Each_Manage_Transfer"));
        }

        [Fact]
        public void WrongConfirmPinIsToldAndTheEachTimeTransferGoesThroughOnTheSecondTry()
        {
            // The confirm PIN wrong at first; the approval PIN asked with it both times.
            pins.Enqueue("1111");
            pins.Enqueue("24680");
            pins.Enqueue("1357");
            pins.Enqueue("24680");
            Run(Driver()
                .On(List("取引口座一覧"), Script(f => Choose(f, Ordinary)))
                .On(List("入金口座一覧"), Script(f => Choose(f, Current)))
                .On("ServiceMenuForm", Menu(f =>
                {
                    Select(f, "8600");
                    Press(f, "depositButton");
                    Type(f, "moneyTextBox", "3000");
                    Type(f, "desMonthTextBox", DateTime.Today.ToString("MM"));
                    Type(f, "desDayTextBox", DateTime.Today.ToString("dd"));
                    Press(f, "comButton");
                    Press(f, "menuButton");
                })), f =>
                {
                    // From the list, so the transfer PIN comes with the account.
                    Press(f, "tradeAccountButton");
                    Press(f, "comButton");
                });
            Assert.Equal(new[] { "暗証番号誤り" }, lineErrors);
            Assert.Contains(driver.Seen, text => text.Contains("W0001:"));
            Assert.Empty(pins);
            Assert.Contains("ﾐﾄﾞﾘｹﾝｾﾂ(ｶ", pages.Last());
            Assert.Contains("受付番号", pages.Last());
            Assert.Equal("ｼﾌﾞﾔ|3000", Row("SELECT Deposit_Branch & '|' & Transfer_Money FROM T_Each_Detail_Transfer"));
        }

        [Fact]
        public void StatementWithoutItsDateIsRefusedAndWithTheDateKeptLineByLine()
        {
            string from = DateTime.Today.AddDays(-12).ToString("MMdd");
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "2900");
                Press(f, "comButton");
                Type(f, "desMonthTextBox", from.Substring(0, 2));
                Type(f, "desDayTextBox", from.Substring(2));
                Press(f, "comButton");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            Assert.Contains(driver.Seen, text => text.Contains("W0008:"));
            Assert.Single(pages);
            // The four movements of the last twelve days and the closing balance.
            Assert.Equal("1,1,1,1,3", string.Join(",", Column("SELECT REC_DIV FROM T_Each_Detail_Trade_Inquiry ORDER BY Detail_NO")));
            Assert.Equal(decimal.Parse(OrdinaryBalance), TestEnvironment.Scalar("SELECT Balance FROM T_Each_Detail_Trade_Inquiry WHERE REC_DIV = '3'"));
        }

        [Fact]
        public void ReservationIsInquiredAndCancelled()
        {
            DateTime day = DateTime.Today.AddDays(10);
            pins.Enqueue("24680");
            pins.Enqueue("24680");
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "7600");
                Type(f, "passwordTextBox", "5678");
                Type(f, "receiverNOTextBox", "001");
                Type(f, "moneyTextBox", "7000");
                Type(f, "desMonthTextBox", day.ToString("MM"));
                Type(f, "desDayTextBox", day.ToString("dd"));
                Press(f, "comButton");
                Select(f, "7300");
                Type(f, "acceptNOLeftTextBox", DateTime.Today.ToString("MMdd"));
                Type(f, "acceptNORightFromTextBox", "001");
                Press(f, "comButton");
                Select(f, "7900");
                Type(f, "passwordTextBox", "9012");
                Type(f, "acceptNOLeftTextBox", DateTime.Today.ToString("MMdd"));
                Type(f, "acceptNORightTextBox", "001");
                Press(f, "comButton");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            Assert.Equal(5, pages.Count);
            Assert.Contains("指定日", pages[1]);
            Assert.Contains("7,000円", pages[2]);
            Assert.Contains("取り消しました", pages[4]);
            Assert.Equal("指定日", TestEnvironment.Scalar("SELECT Accept_DIV FROM T_Each_Detail_Transfer_Inquiry"));
            Assert.Equal("振込|指定日,取消|取消済", string.Join(",", Column("SELECT Trade_DIV & '|' & Accept_DIV FROM T_Each_Detail_Transfer ORDER BY COM_Datetime")));
        }

        [Fact]
        public void NoticeDepositIsPaidOutAgain()
        {
            pins.Enqueue("24680");
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "7400");
                Type(f, "passwordTextBox", "5678");
                Type(f, "receiverNOTextBox", "010");
                Type(f, "unitTextBox", "1");
                Type(f, "moneyTextBox", "500000");
                Press(f, "comButton");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            string deposit = Convert.ToString(TestEnvironment.Scalar("SELECT Deposit_NO FROM T_Each_Detail_Transfer"));
            Assert.Equal("003", deposit);
            pages.Clear();
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "7500");
                Type(f, "passwordTextBox", "5678");
                Type(f, "receiverNOTextBox", "001");
                Type(f, "moneyTextBox", "500000");
                Type(f, "depositNOTextBox", deposit);
                Press(f, "comButton");
                Press(f, "menuButton");
            })), Account(Notice, "1234"));
            Assert.Contains("通知預金支払 受付", pages.Last());
            Assert.Equal("通知入金|500000,通知支払|500000", string.Join(",", Column("SELECT Trade_DIV & '|' & Transfer_Money FROM T_Each_Detail_Transfer ORDER BY COM_Datetime")));
        }

        [Fact]
        public void OnlyTheNewestHundredRunsAreKept()
        {
            DateTime old = new DateTime(2020, 1, 1, 9, 0, 0);
            for (int i = 0; i < 100; i++)
            {
                TestEnvironment.Scalar("INSERT INTO T_Each_Manage_Balance (COM_Datetime, Service_Name) VALUES (?, '当日残高照会')", old.AddMinutes(i));
                TestEnvironment.Scalar("INSERT INTO T_Each_Detail_Balance (COM_Datetime, Detail_NO) VALUES (?, 1)", old.AddMinutes(i));
            }
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "1100");
                Press(f, "comButton");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            Assert.Equal(100, Count("SELECT COUNT(*) FROM T_Each_Manage_Balance"));
            Assert.Equal(100, Count("SELECT COUNT(*) FROM T_Each_Detail_Balance"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Each_Manage_Balance WHERE COM_Datetime = ?", old));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM T_Each_Detail_Balance WHERE Thedate_Balance = ?", long.Parse(OrdinaryBalance)));
        }

        [Fact]
        public void UserWithoutTransferRightsCannotSend()
        {
            // The logged-on user (the sister system's user info is read once a run) without the right.
            PBSZenginFunction.LogOnUserInfo.TransKengen = 0;
            Run(Driver().On("ServiceMenuForm", Menu(f =>
            {
                Select(f, "7100");
                Type(f, "passwordTextBox", "5678");
                Type(f, "receiverNOTextBox", "001");
                Type(f, "moneyTextBox", "30000");
                Press(f, "comButton");
                Press(f, "menuButton");
            })), Account(Ordinary, "1234"));
            Assert.Contains(driver.Seen, text => text.Contains("W0062:"));
            Assert.Empty(pages);
        }

        #region driving the screens

        private DialogDriver driver;

        /// <summary>Whether the result screens are printed before they are left.</summary>
        private bool printing;

        /// <summary>
        /// The answers every run needs: the message boxes, the PIN dialogs, the result screens
        /// (request or cancel, then back to the service menu) and the errors of the communication
        /// screen (their details read, then closed).
        /// </summary>
        private DialogDriver Driver()
        {
            driver = new DialogDriver()
                .On("MessageBoxForm", Script(box => DialogDriver.Press(box, "OK")))
                .On("PBSRightsHolderPasswordForm", Script(f =>
                {
                    if (!rightsHolder)
                    {
                        DialogDriver.Press(f, "キャンセル");
                        return;
                    }
                    Type(f, "passwordTextBox", PBSZenginFunction.LogOnUserInfo.KenriPassword);
                    DialogDriver.Press(f, "ＯＫ");
                }))
                .On("PBSCOMPasswordForm", Script(f =>
                {
                    if (pins.Count == 0)
                    {
                        // A PIN the test did not expect: the confirmation is given up instead.
                        failures.Add(new InvalidOperationException("PIN asked: " + Text(f, "guideLabel")));
                        confirm = false;
                        answered.Remove(f.Owner);
                        DialogDriver.Press(f, "キャンセル");
                        return;
                    }
                    Type(f, "passwordTextBox", pins.Dequeue());
                    Press(f, "okButton");
                }))
                .Watch("EachResultForm", AnswerResult)
                .Watch("CommunicatingForm", f =>
                {
                    if (errorsRead.Contains(f) || !DialogDriver.Find<Button>(f, "closeButton").Visible)
                    {
                        return;
                    }
                    errorsRead.Add(f);
                    lineErrors.Add(Text(f, "statusDisplayLabel"));
                    Script(error =>
                    {
                        DialogDriver.PressWhenReady(error, "errorButton");
                        Press(error, "closeButton");
                    })(f);
                });
            return driver;
        }

        /// <summary>
        /// Answers a result screen once each time it is enabled: keeps its pages and presses the
        /// button its panel offers, at a user's pace (the communication thread starts waiting for
        /// the answer only after the screen is shown, and an answer before that would be lost).
        /// </summary>
        private void AnswerResult(Form form)
        {
            if (!form.Enabled)
            {
                answered.Remove(form);
                shownAt.Remove(form);
                return;
            }
            if (answered.Contains(form))
            {
                return;
            }
            DateTime shown;
            if (!shownAt.TryGetValue(form, out shown))
            {
                shownAt[form] = DateTime.Now;
                return;
            }
            if (DateTime.Now < shown.AddMilliseconds(400))
            {
                return;
            }
            answered.Add(form);
            DataGridView grid = DialogDriver.Find<DataGridView>(form, "pbsDataGridView");
            DataTable received = (DataTable)grid.DataSource;
            pages.AddRange(received.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["COM_Data"])));
            // Mono draws only the lines that fit whole, about 5 px inside the row (as measured).
            cutPages.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["COM_Data"])
                .Where(c => c.OwningRow.Height < TextRenderer.MeasureText(Convert.ToString(c.FormattedValue), c.InheritedStyle.Font).Height + 5)
                .Select(c => Convert.ToString(c.FormattedValue)));
            Script(AnswerPanel)(form);
        }

        /// <summary>Presses the button the result screen's panel offers.</summary>
        private void AnswerPanel(Form form)
        {
            if (DialogDriver.Find<Panel>(form, "confirmPanel").Visible)
            {
                Press(form, confirm ? "requestButton" : "breakButton");
            }
            else if (DialogDriver.Find<Panel>(form, "cancelPanel").Visible)
            {
                Press(form, confirm ? "cancelButton" : "cancelAbortButton");
            }
            else if (DialogDriver.Find<Panel>(form, "autoInquiryPanel").Visible)
            {
                Press(form, "okOnlyButton");
            }
            else if (DialogDriver.Find<Panel>(form, "deterrencePanel").Visible)
            {
                Press(form, "okButton");
            }
            else
            {
                if (printing)
                {
                    ToolBar bar = DialogDriver.AllControls(form).OfType<ToolBar>().First();
                    ToolBarButton print = bar.Buttons.Cast<ToolBarButton>().First(b => b.Name == "BUTTON_NAME_PRINT");
                    typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(print) });
                }
                Press(form, "serviceMenuButton");
            }
        }

        /// <summary>
        /// Starts EachCOM from a menu window; <paramref name="tradeAccount"/> fills the trade account
        /// screen and presses its buttons. The run ends when the screens have returned to the menu.
        /// </summary>
        private void Run(DialogDriver answers, Action<Form> tradeAccount)
        {
            answers.On("TradeAccountSettingForm", Script(tradeAccount));
            using (answers)
            using (Form owner = new Form())
            {
                owner.CreateControl();
                new EachCOM().Start(owner);
            }
            Assert.Empty(failures);
            Assert.Empty(cutPages);
        }

        /// <summary>Types an account into the trade account screen (branch-number mode) and connects.</summary>
        private static Action<Form> Account(string key, string inquiryPin)
        {
            string[] part = key.Split('-');
            return f =>
            {
                Type(f, "bankCDTextBox", part[0]);
                Type(f, "branchNOTextBox", part[1]);
                Type(f, "yokinKindAccountNoTextBox", part[2] + part[3]);
                Type(f, "accountPasswordTextBox", inquiryPin);
                Press(f, "comButton");
            };
        }

        /// <summary>
        /// The steps run from the form's message queue, not inside the driver's timer: Mono does not
        /// tick a timer again while its tick is running, and the steps open screens that must be
        /// answered in turn.
        /// </summary>
        private Action<Form> Script(Action<Form> steps)
        {
            return form => form.BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    steps(form);
                }
                catch (Exception e)
                {
                    Console.WriteLine("EachCOMTests: " + form.GetType().Name + ": " + e);
                    failures.Add(e);
                    form.Close();
                }
            }));
        }

        /// <summary>
        /// Steps on the service menu, taken once the connection's communication screen has gone
        /// (the line's thread lets go of it just after it is closed; a new run must not start
        /// before that, which no user is quick enough to do).
        /// </summary>
        private Action<Form> Menu(Action<Form> steps)
        {
            return Script(f =>
            {
                DateTime settled = DateTime.Now.AddMilliseconds(300);
                while (DateTime.Now < settled || Application.OpenForms.Cast<Form>().Any(o => o.GetType().Name == "CommunicatingForm"))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                steps(f);
            });
        }

        /// <summary>The account list of that title.</summary>
        private static Func<Form, bool> List(string title)
        {
            return f => f.GetType().Name == "PBSAccountListNormalForm" && f.Text == title;
        }

        /// <summary>Chooses the account of that code in an account list.</summary>
        private static void Choose(Form list, string accountCD)
        {
            Pick(DialogDriver.Find<DataGridView>(list, "accountDataGridView"), "Account_CD", accountCD);
            DialogDriver.Press(list, "選択");
        }

        /// <summary>The service codes of the service menu's tree.</summary>
        private static List<string> Services(Form menu)
        {
            TreeView tree = DialogDriver.Find<TreeView>(menu, "serviceTreeView");
            return tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => Convert.ToString(n.Tag)).ToList();
        }

        /// <summary>Chooses the service in the service menu's tree, which shows its settings.</summary>
        private static void Select(Form menu, string serviceCD)
        {
            TreeView tree = DialogDriver.Find<TreeView>(menu, "serviceTreeView");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => Convert.ToString(n.Tag) == serviceCD);
        }

        /// <summary>The rows of the bank information list, code and name.</summary>
        private static List<string> Listed(Form form)
        {
            return DialogDriver.Find<ListView>(form, "bankBranchlistView").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text).ToList();
        }

        /// <summary>Makes the row with that value the current row.</summary>
        private static void Pick(DataGridView grid, string column, string value)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
            grid.CurrentCell = row.Cells[column];
        }

        /// <summary>Clicks the named button, which must be shown and enabled.</summary>
        private static void Press(Form form, string name)
        {
            Button button = DialogDriver.Find<Button>(form, name);
            if (!button.Visible || !button.Enabled)
            {
                throw new InvalidOperationException(name + " cannot be pressed");
            }
            button.PerformClick();
        }

        private static void Type(Form form, string name, string text)
        {
            DialogDriver.Find<Control>(form, name).Text = text;
        }

        private static string Text(Form form, string name)
        {
            return DialogDriver.Find<Control>(form, name).Text;
        }

        private static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(TestEnvironment.Scalar(sql, values));
        }

        private static string Row(string sql, params object[] values)
        {
            return Convert.ToString(TestEnvironment.Scalar(sql, values));
        }

        /// <summary>The first column of every row of the query, as text.</summary>
        private static List<string> Column(string sql)
        {
            using (PBSDatabase database = new PBSDatabase())
            using (DataTable table = new DataTable())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = sql;
                database.FillDataTable(table, statement);
                return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
            }
        }

        #endregion
    }
}
