// Stand-in for the bank's host centre behind the line library (see README). Not part of the
// original program: it keeps the host's accounts (PINs, registered payees, journal of movements)
// and the accepted fund moves in <drive root>OBVATRO_PBS/FB/HOST/Host.dat, made from Host.seed.txt
// on first use, and answers every instruction from that state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace COMIF
{
    /// <summary>An account kept by the host.</summary>
    internal sealed class HostAccount
    {
        public string Bank = "", Branch = "", Kind = "", Number = "";
        public string Subscriber = "", Name = "";
        public string InquiryPin = "", TransferPin = "", CancelPin = "", ApprovalPin = "", ConfirmPin = "";
        /// <summary>Balance before the first journal entry.</summary>
        public long Opening;
        /// <summary>Uncleared cheques of other banks included in today's balance.</summary>
        public long Paycheck;
        /// <summary>Hold text shown as a deterrence screen before every instruction ("" = none).</summary>
        public string Hold = "";
        /// <summary>Notice text shown as a screen to acknowledge before every instruction ("" = none).</summary>
        public string Notice = "";

        public string Key => Bank + "-" + Branch + "-" + Kind + "-" + Number;
        public string KindAccountNo => Kind + Number;
        public bool IsNotice => Kind == "5";
    }

    /// <summary>One movement in an account's journal.</summary>
    internal sealed class HostEntry
    {
        public string Account = "", TradeNo = "", Date = "", TradeDiv = "";
        public long Amount, BalanceAfter;
        public string Outline = "", CounterBank = "", CounterBranch = "", Message = "", AcceptNo = "", DepositNo = "";
        public bool Cancelled;

        /// <summary>Amount with its sign: withdrawals and debits count negative.</summary>
        public long Signed => TradeDiv == "出金" || TradeDiv == "引落し" ? -Amount : Amount;
    }

    /// <summary>One accepted fund move (transfer, notice deposit or notice payment).</summary>
    internal sealed class HostTransfer
    {
        public string AcceptNo = "", AcceptDate = "", Service = "", From = "", To = "", ExecDate = "";
        public long Amount, Fee;
        public string FeeDiv = "", Message = "", DepositNo = "";
        public int Units;
        public long Interest, NationalTax, LocalTax;
        /// <summary>yyyyMMdd of the cancel, "" while in force.</summary>
        public string CancelDate = "";
    }

    /// <summary>What the host answers to one step of an instruction.</summary>
    internal sealed class HostAnswer
    {
        public string Code = "00";
        public string Message = "";
        public List<string> Screens = new List<string>();
        public List<DetailRecordBase> Details = new List<DetailRecordBase>();
        public List<BalanceData> Balances = new List<BalanceData>();
        public List<TransferInquiryData> Transfers = new List<TransferInquiryData>();
        /// <summary>Set for the service menu (ProcessDiv 9).</summary>
        public List<string> Services;
        /// <summary>Set for the bank search (service 6400).</summary>
        public List<BankInformation> Banks;
        /// <summary>Hold and notice screens of the account; null when none.</summary>
        public List<string> HoldScreens, NoticeScreens;
        /// <summary>The answer is a confirmation screen that waits for ConfirmReply.</summary>
        public bool Confirm;
        public int ApprovalMin, ApprovalMax;
        /// <summary>1 confirm PIN wrong, 2 approval PIN wrong (ConfirmReply refused).</summary>
        public int ConfirmNg;

        /// <summary>A refusal with the given result code and its screen.</summary>
        public static HostAnswer Reject(string code, string message)
        {
            HostAnswer answer = new HostAnswer();
            answer.Code = code;
            answer.Message = message;
            answer.Screens.Add(HostCentre.Screen("エラー " + code, message));
            return answer;
        }
    }

    /// <summary>
    /// The host centre: its data file and the answer to each step of an instruction. Every call
    /// loads Host.dat, works on it and writes it back when something changed, under one lock.
    /// </summary>
    internal sealed class HostCentre
    {
        private const string DataFileName = "Host.dat";
        private const string SeedFileName = "Host.seed.txt";

        /// <summary>Approval PIN length range announced with the confirmation screen.</summary>
        private const int ApprovalMinLen = 4, ApprovalMaxLen = 8;

        /// <summary>Notice-deposit interest, 0.1 % a year (invented), taxed 15.315 % national and 5 % local.</summary>
        private const decimal NoticeRate = 0.001m, NationalTaxRate = 0.15315m, LocalTaxRate = 0.05m;

        private static readonly object FileLock = new object();
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private static readonly string[] BalanceServices = { "1000", "1100", "1200", "1300", "1900" };
        private static readonly string[] StatementServices =
        {
            "2000", "2100", "2200", "2300", "2400", "2500", "2600", "2700", "2800", "2900",
            "3100", "3200", "3300", "3400", "3500", "3600", "3700", "3800", "3900",
            "4100", "4200", "4300", "4400", "4700", "5100", "5200", "5300",
        };
        /// <summary>The statement services of deposits only (入金明細…) and of withdrawals only (出金明細…).</summary>
        private static readonly string[] DepositStatementServices = { "2000", "2400", "2700", "3100", "3400", "3700", "4100", "5100" };
        private static readonly string[] WithdrawalStatementServices = { "2100", "2500", "2800", "3200", "3500", "3800", "4200", "5200" };

        private string telNo1 = "", telNo2 = "";
        private readonly List<string[]> banks = new List<string[]>();      // code, name, kana
        private readonly List<string[]> branches = new List<string[]>();   // bank, code, name, kana
        private readonly List<HostAccount> accounts = new List<HostAccount>();
        private readonly List<string[]> receivers = new List<string[]>();  // from account, receiver no, to account
        private readonly List<HostEntry> entries = new List<HostEntry>();
        private readonly List<HostTransfer> transfers = new List<HostTransfer>();
        private readonly DateTime today = DateTime.Today;
        private bool dirty;

        #region data file

        /// <summary>Host.dat: the root of the drive of the program's base directory + OBVATRO_PBS/FB/HOST.</summary>
        internal static string DataFilePath
        {
            get
            {
                string root = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory);
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.DirectorySeparatorChar.ToString();
                }
                return Path.Combine(root, "OBVATRO_PBS", "FB", "HOST", DataFileName);
            }
        }

        /// <summary>Runs one step against the host's data: log the account on, then do the work.</summary>
        internal static HostAnswer Call(ComExecuteData request, ComExecuteData result, Func<HostCentre, HostAccount, HostAnswer> work)
        {
            lock (FileLock)
            {
                try
                {
                    HostCentre host = Load();
                    HostAccount account;
                    HostAnswer answer = host.Login(request, result, out account);
                    if (account != null)
                    {
                        answer = work(host, account);
                        if (host.dirty)
                        {
                            host.Save();
                        }
                    }
                    return answer;
                }
                catch (Exception ex)
                {
                    // A host fault reaches the terminal as a line fault.
                    return HostAnswer.Reject("01", "ホストセンターで障害が発生しました: " + ex.Message);
                }
            }
        }

        /// <summary>The host centre's current dial numbers (main, sub).</summary>
        internal static string[] TelNumbers()
        {
            lock (FileLock)
            {
                HostCentre host = Load();
                return new[] { host.telNo1, host.telNo2 };
            }
        }

        private static HostCentre Load()
        {
            string path = DataFilePath;
            if (File.Exists(path))
            {
                return Parse(File.ReadAllLines(path, Encoding.UTF8));
            }
            string folder = Path.GetDirectoryName(typeof(HostCentre).Assembly.Location);
            string seed = Path.Combine(folder, SeedFileName);
            if (!File.Exists(seed))
            {
                seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SeedFileName);
            }
            HostCentre host = Parse(File.ReadAllLines(seed, Encoding.UTF8));
            host.Save();
            return host;
        }

        /// <summary>Reads the tab-separated lines; a date written "-N" is N days before today (seed only).</summary>
        private static HostCentre Parse(string[] lines)
        {
            HostCentre h = new HostCentre();
            foreach (string line in lines)
            {
                if (line.Trim() == "" || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                string[] f = line.Split('\t');
                Func<int, string> at = i => i < f.Length ? f[i].Trim() : "";
                Func<int, string> date = i => at(i).StartsWith("-", StringComparison.Ordinal)
                    ? Ymd(h.today.AddDays(-int.Parse(at(i).Substring(1), Inv))) : at(i);
                switch (f[0])
                {
                    case "TEL":
                        h.telNo1 = at(1);
                        h.telNo2 = at(2);
                        break;
                    case "BANK":
                        h.banks.Add(new[] { at(1), at(2), at(3) });
                        break;
                    case "BRANCH":
                        h.branches.Add(new[] { at(1), at(2), at(3), at(4) });
                        break;
                    case "ACCOUNT":
                        string[] key = at(1).Split('-');
                        h.accounts.Add(new HostAccount
                        {
                            Bank = key[0], Branch = key[1], Kind = key[2], Number = key[3],
                            Subscriber = at(2), Name = at(3),
                            InquiryPin = at(4), TransferPin = at(5), CancelPin = at(6), ApprovalPin = at(7), ConfirmPin = at(8),
                            Opening = Money(at(9)), Paycheck = Money(at(10)), Hold = at(11), Notice = at(12),
                        });
                        break;
                    case "RECEIVER":
                        h.receivers.Add(new[] { at(1), at(2), at(3) });
                        break;
                    case "ENTRY":
                        h.entries.Add(new HostEntry
                        {
                            Account = at(1), TradeNo = at(2), Date = date(3), TradeDiv = at(4),
                            Amount = Money(at(5)), BalanceAfter = Money(at(6)), Outline = at(7),
                            CounterBank = at(8), CounterBranch = at(9), Message = at(10),
                            AcceptNo = at(11), DepositNo = at(12), Cancelled = at(13) == "1",
                        });
                        break;
                    case "TRANSFER":
                        h.transfers.Add(new HostTransfer
                        {
                            AcceptNo = at(1), AcceptDate = date(2), Service = at(3), From = at(4), To = at(5),
                            ExecDate = date(6), Amount = Money(at(7)), Fee = Money(at(8)), FeeDiv = at(9),
                            Message = at(10), DepositNo = at(11), Units = (int)Money(at(12)),
                            Interest = Money(at(13)), NationalTax = Money(at(14)), LocalTax = Money(at(15)),
                            CancelDate = date(16),
                        });
                        break;
                    default:
                        throw new FormatException("Host.dat: 不明なレコード " + f[0]);
                }
            }
            return h;
        }

        /// <summary>Writes Host.dat (balances after each entry recomputed first).</summary>
        private void Save()
        {
            foreach (HostAccount a in accounts)
            {
                long running = a.Opening;
                foreach (HostEntry e in Journal(a))
                {
                    if (!e.Cancelled)
                    {
                        running += e.Signed;
                    }
                    e.BalanceAfter = running;
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# 銀行ホストセンター(スタンドイン)のデータ。UTF-8、タブ区切り。列は Host.seed.txt の説明のとおり。");
            sb.AppendLine(Row("TEL", telNo1, telNo2));
            banks.ForEach(b => sb.AppendLine(Row("BANK", b[0], b[1], b[2])));
            branches.ForEach(b => sb.AppendLine(Row("BRANCH", b[0], b[1], b[2], b[3])));
            foreach (HostAccount a in accounts)
            {
                sb.AppendLine(Row("ACCOUNT", a.Key, a.Subscriber, a.Name, a.InquiryPin, a.TransferPin, a.CancelPin,
                    a.ApprovalPin, a.ConfirmPin, a.Opening, a.Paycheck, a.Hold, a.Notice));
            }
            receivers.ForEach(r => sb.AppendLine(Row("RECEIVER", r[0], r[1], r[2])));
            foreach (HostEntry e in entries)
            {
                sb.AppendLine(Row("ENTRY", e.Account, e.TradeNo, e.Date, e.TradeDiv, e.Amount, e.BalanceAfter, e.Outline,
                    e.CounterBank, e.CounterBranch, e.Message, e.AcceptNo, e.DepositNo, e.Cancelled ? "1" : "0"));
            }
            foreach (HostTransfer t in transfers)
            {
                sb.AppendLine(Row("TRANSFER", t.AcceptNo, t.AcceptDate, t.Service, t.From, t.To, t.ExecDate, t.Amount, t.Fee,
                    t.FeeDiv, t.Message, t.DepositNo, t.Units, t.Interest, t.NationalTax, t.LocalTax, t.CancelDate));
            }
            string path = DataFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path + ".tmp", sb.ToString(), new UTF8Encoding(false));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(path + ".tmp", path);
        }

        private static string Row(params object[] fields) => string.Join("\t", fields.Select(x => Convert.ToString(x, Inv).Replace('\t', ' ')));

        #endregion

        #region log-on and dispatch

        /// <summary>
        /// Finds the account (subscriber-number mode: bank + subscriber number; otherwise bank +
        /// branch + kind and account number) and checks the inquiry PIN. Unknown account: "03",
        /// wrong PIN: "06".
        /// </summary>
        private HostAnswer Login(ComExecuteData req, ComExecuteData res, out HostAccount account)
        {
            if (req.MethodDiv == 1)
            {
                account = accounts.Find(a => a.Bank == req.BankCd && a.Subscriber != "" && a.Subscriber == req.CustomerNo);
            }
            else
            {
                account = accounts.Find(a => a.Bank == req.BankCd && a.Branch == req.BranchNo && a.KindAccountNo == req.YokinKindAccountNo);
            }
            if (account == null)
            {
                return HostAnswer.Reject("03", "お取引口座が確認できません。");
            }
            if (S(req.AccountPassword) != account.InquiryPin)
            {
                account = null;
                return HostAnswer.Reject("06", "照会用暗証番号が誤っています。");
            }
            res.ContactName = account.Name;
            res.OutAccountName = account.Name;
            res.OutBankName = BankName(account.Bank);
            res.OutBranchName = BranchName(account.Bank, account.Branch);
            res.OutAccountNoDiv = req.MethodDiv.ToString(Inv);
            res.OutYokinKindName = KindName(account.Kind);
            res.OutYokinKindAccountNo = account.KindAccountNo;
            return new HostAnswer();
        }

        /// <summary>First answer after log-on: refuses services the account lacks ("10") and shows its hold and notice texts.</summary>
        internal HostAnswer Greet(HostAccount a, ComExecuteData req)
        {
            if (req.ProcessDiv != 9 && req.ServiceCd1 != "6400" && !Offered(a).Contains(S(req.ServiceCd1)))
            {
                return HostAnswer.Reject("10", "このサービスはご利用になれません(サービスコード " + S(req.ServiceCd1) + ")。");
            }
            HostAnswer answer = new HostAnswer();
            if (a.Hold != "")
            {
                answer.HoldScreens = new List<string> { Screen("お取引についてのご案内", a.Hold, "", "続ける場合はＯＫを、やめる場合は中止を押してください。") };
            }
            if (a.Notice != "")
            {
                answer.NoticeScreens = new List<string> { Screen("お知らせ", a.Notice) };
            }
            return answer;
        }

        /// <summary>Answers the request: the service menu, an inquiry, or the confirmation screen of a fund move or cancel.</summary>
        internal HostAnswer Serve(HostAccount a, ComExecuteData req, ComExecuteData res)
        {
            if (req.ProcessDiv == 9)
            {
                HostAnswer menu = new HostAnswer();
                menu.Services = Offered(a);
                menu.Screens.Add(Screen("サービスメニュー", string.Join(" ", menu.Services)));
                return menu;
            }
            switch (S(req.ServiceCd1))
            {
                case "1000":
                case "1100":
                case "1200":
                case "1300":
                case "1900":
                    return Balance(a, req);
                case "6400":
                    return SearchBanks(req);
                case "7300":
                    return InquireTransfers(a, req);
                case "7900":
                    return PrepareCancel(a, req, res);
                case "7100":
                case "7600":
                case "8600":
                case "7400":
                case "7700":
                case "7500":
                case "7800":
                    return PrepareMove(a, req, res);
                default:
                    return Statement(a, req);
            }
        }

        /// <summary>
        /// Carries out a confirmed fund move or cancel. The confirm PIN (service 8600) and the
        /// approval PIN (the reply's, else the one sent with the request) are checked first.
        /// </summary>
        internal HostAnswer Commit(HostAccount a, ComExecuteData req, ComExecuteData res, string confirmPin, string approvalPin)
        {
            HostAnswer ng = new HostAnswer();
            if (req.ServiceCd1 == "8600" && S(confirmPin) != a.ConfirmPin)
            {
                ng.ConfirmNg = 1;
                return ng;
            }
            string approval = string.IsNullOrEmpty(approvalPin) ? S(req.ApprovalPassword) : approvalPin;
            if (a.ApprovalPin != "" && approval != a.ApprovalPin)
            {
                ng.ConfirmNg = 2;
                return ng;
            }
            return req.ServiceCd1 == "7900" ? CommitCancel(a, req, res) : CommitMove(a, req, res);
        }

        /// <summary>Service codes the host offers for the account.</summary>
        private static List<string> Offered(HostAccount a)
        {
            List<string> list = new List<string>(BalanceServices);
            list.AddRange(StatementServices);
            list.Add("7300");
            if (a.IsNotice)
            {
                list.AddRange(new[] { "7500", "7800" });
            }
            else
            {
                list.AddRange(new[] { "7100", "7600", "7400", "7700" });
                if (a.ConfirmPin != "")
                {
                    list.Add("8600");
                }
            }
            list.Add("7900");
            return list;
        }

        #endregion

        #region inquiries

        /// <summary>
        /// Balances from the journal: 1000 all blocks, 1100 today with cheques, 1200 previous day,
        /// 1300 end of previous month, 1900 today without cheques. A notice-deposit account answers
        /// one record per deposit (AccountBranchNo = deposit number).
        /// </summary>
        private HostAnswer Balance(HostAccount a, ComExecuteData req)
        {
            string svc = req.ServiceCd1;
            bool thedate = svc == "1000" || svc == "1100" || svc == "1900";
            bool cheques = svc == "1000" || svc == "1100";
            bool predate = svc == "1000" || svc == "1200";
            bool premonth = svc == "1000" || svc == "1300";
            DateTime pre = today.AddDays(-1);
            DateTime month = new DateTime(today.Year, today.Month, 1).AddDays(-1);
            DateTime main = thedate ? today : predate ? pre : month;

            List<string> deposits = new List<string>();
            if (a.IsNotice)
            {
                deposits.AddRange(Journal(a).Select(e => e.DepositNo).Where(d => d != "").Distinct()
                    .Where(d => BalanceOf(a, main, d) != 0));
            }
            if (deposits.Count == 0)
            {
                deposits.Add(null);
            }

            HostAnswer answer = new HostAnswer();
            List<string> lines = new List<string> { AccountLine(a), "" };
            foreach (string deposit in deposits)
            {
                BalanceData b = Head(new BalanceData(), a, req);
                b.AccountBranchNo = deposit ?? "";
                b.BalanceFinalizedDate = Md(today);
                b.BalanceFinalizedTime = DateTime.Now.ToString("HHmm", Inv);
                if (deposit != null)
                {
                    lines.Add("預入番号 " + deposit);
                }
                if (thedate)
                {
                    long balance = BalanceOf(a, today, deposit);
                    long cheque = deposit == null ? a.Paycheck : 0;
                    b.Thedate = Md(today);
                    b.ThedateBalanceDiv = "預金残高";
                    b.ThedateBalance = Str(balance);
                    b.ThedateDrawMoney = Str(Math.Max(0, balance - cheque));
                    lines.Add("当日残高     " + Yen(balance));
                    lines.Add("お引出可能額 " + Yen(Math.Max(0, balance - cheque)));
                    if (cheques)
                    {
                        b.ThedatePaycheck = Str(cheque);
                        b.ThedateOtherBalance = "0";
                        lines.Add("他店券       " + Yen(cheque));
                    }
                }
                if (predate)
                {
                    b.Predate = Md(pre);
                    b.PredateBalanceDiv = "預金残高";
                    b.PredateBalance = Str(BalanceOf(a, pre, deposit));
                    lines.Add("前日残高     " + Yen(BalanceOf(a, pre, deposit)) + " (" + Slash(pre) + ")");
                }
                if (premonth)
                {
                    b.Premonth = Md(month);
                    b.PremonthBalanceDiv = "預金残高";
                    b.PremonthBalance = Str(BalanceOf(a, month, deposit));
                    lines.Add("前月末残高   " + Yen(BalanceOf(a, month, deposit)) + " (" + Slash(month) + ")");
                }
                answer.Balances.Add(b);
            }
            answer.Screens.Add(Screen("残高照会 " + Slash(today) + " " + DateTime.Now.ToString("HH:mm", Inv), lines.ToArray()));
            return answer;
        }

        /// <summary>
        /// Statement from the journal, up to today. DesDate "MMDD" gives the movements from that
        /// date on, "MMDDMMDD" a date range (blank halves are open); TradeNo "ffff" or "ffffTTTT"
        /// a trade-number range. A deposits-only or withdrawals-only service leaves out the other
        /// direction. Cancelled movements come as ScreenDiv 2; a closing "残高" total carries the
        /// balance at the end of the range.
        /// </summary>
        private HostAnswer Statement(HostAccount a, ComExecuteData req)
        {
            string des = S(req.DesDate);
            string from = "", to = Ymd(today);
            string start = (des.Length > 4 ? des.Substring(0, 4) : des).Trim();
            string end = (des.Length > 4 ? des.Substring(4) : "").Trim();
            if (start != "")
            {
                DateTime? d = MonthDay(start, false);
                if (d == null)
                {
                    return HostAnswer.Reject("04", "照会日付が誤っています。");
                }
                from = Ymd(d.Value);
            }
            if (end != "")
            {
                DateTime? d = MonthDay(end, false);
                if (d == null)
                {
                    return HostAnswer.Reject("04", "照会日付が誤っています。");
                }
                // An end date after today means this year's, i.e. up to today.
                to = string.CompareOrdinal(Ymd(d.Value), from) < 0 ? Ymd(today) : Ymd(d.Value);
            }
            string tn = S(req.TradeNo).Trim();
            string tnFrom = tn.Length > 4 ? tn.Substring(0, 4) : tn;
            string tnTo = tn.Length > 4 ? tn.Substring(4) : "";
            int noFrom = 0, noTo = int.MaxValue;
            if ((tnFrom != "" && !int.TryParse(tnFrom, out noFrom)) || (tnTo != "" && !int.TryParse(tnTo, out noTo)))
            {
                return HostAnswer.Reject("04", "取引番号が誤っています。");
            }

            HostAnswer answer = new HostAnswer();
            List<string> lines = new List<string>();
            foreach (HostEntry e in Journal(a))
            {
                int no = int.Parse(e.TradeNo, Inv);
                if (string.CompareOrdinal(e.Date, from) < 0 || string.CompareOrdinal(e.Date, to) > 0 || no < noFrom || no > noTo
                    || (e.Signed < 0 ? DepositStatementServices : WithdrawalStatementServices).Contains(S(req.ServiceCd1)))
                {
                    continue;
                }
                DetailRecordDetail d = Head(new DetailRecordDetail(), a, req);
                d.ScreenDiv = e.Cancelled ? 2 : 1;
                d.DetailDiv = e.Cancelled ? 1 : 0;
                d.ArsAccountNo = a.Number;
                d.TradeDiv = e.TradeDiv;
                d.TradeNo = e.TradeNo;
                d.ArsDate = Md(Day(e.Date));
                d.ReckonDate = d.ArsDate;
                d.Money = Str(e.Amount);
                d.OutlineMessage = e.Outline;
                d.BankName = e.CounterBank == "" ? "" : BankName(e.CounterBank);
                d.BranchName = e.CounterBank == "" ? "" : BranchName(e.CounterBank, e.CounterBranch);
                d.TransferMessage = e.Message;
                answer.Details.Add(d);
                lines.Add(string.Format(Inv, "{0} {1} {2,-6} {3,12:#,0} {4,14} {5}", e.TradeNo, Slash(Day(e.Date)), e.TradeDiv,
                    e.Amount, e.Cancelled ? "取消" : e.BalanceAfter.ToString("#,0", Inv), e.Outline));
            }
            DetailRecordSum sum = Head(new DetailRecordSum(), a, req);
            sum.ScreenDiv = 3;
            sum.ArsAccountNo = a.Number;
            sum.TradeDiv = "残高";
            sum.Money = Str(BalanceOf(a, Day(to), null));
            sum.SumCount = answer.Details.Count;
            answer.Details.Add(sum);
            lines.Add("残高 " + Yen(BalanceOf(a, Day(to), null)) + "  " + sum.SumCount + "件");

            // Ten movements to a screen page.
            for (int i = 0; i < lines.Count; i += 10)
            {
                List<string> page = new List<string> { AccountLine(a), "番号 日付       区分          金額           残高 摘要" };
                page.AddRange(lines.Skip(i).Take(10));
                answer.Screens.Add(Screen("入出金明細照会", page.ToArray()));
            }
            return answer;
        }

        /// <summary>
        /// Transfer inquiry (7300): the account's accepted fund moves. InAcceptNo "" lists all,
        /// "MMDD" one acceptance day, "MMDDNNN" one number, "MMDDNNNNNN" a number range of the day.
        /// </summary>
        private HostAnswer InquireTransfers(HostAccount a, ComExecuteData req)
        {
            string q = S(req.InAcceptNo).Replace("-", "").Trim();
            int from = 0, to = 999;
            if ((q.Length >= 7 && !int.TryParse(q.Substring(4, 3), out from))
                || (q.Length >= 10 && !int.TryParse(q.Substring(7, 3), out to)))
            {
                return HostAnswer.Reject("04", "受付番号が誤っています。");
            }
            if (q.Length >= 7 && q.Length < 10)
            {
                to = from;
            }
            HostAnswer answer = new HostAnswer();
            List<string> lines = new List<string> { AccountLine(a), "" };
            foreach (HostTransfer t in transfers.Where(x => x.From == a.Key))
            {
                string no = t.AcceptNo.Replace("-", "");
                int serial = int.Parse(no.Substring(4), Inv);
                if ((q.Length >= 4 && no.Substring(0, 4) != q.Substring(0, 4)) || serial < from || serial > to)
                {
                    continue;
                }
                Move m = MoveOf(t);
                bool paid = t.Service == "7500" || t.Service == "7800";
                TransferInquiryData d = Head(new TransferInquiryData(), a, req);
                d.TradeDiv = TradeDivOf(t.Service, a, m.To);
                d.AcceptNo = t.AcceptNo;
                d.DetailDiv = t.CancelDate != "" ? "取消" : "";
                d.AcceptDivMessage = t.CancelDate != "" ? "取消済" : m.Exec > today ? "指定日" : "実施済";
                d.TransferFinalizedDate = Md(m.Exec);
                d.DepositName = m.To.Name;
                d.DepositBankName = BankName(m.To.Bank);
                d.DepositBranchName = BranchName(m.To.Bank, m.To.Branch);
                d.DepositYokinKindName = KindName(m.To.Kind);
                d.DepositYokinKindAccountNo = m.To.KindAccountNo;
                d.DepositNo = t.DepositNo;
                d.NoticeUnitCount = t.Units > 0 ? Str(t.Units) : "";
                d.DepositDiv = IsNoticeService(t.Service) ? KindName("5") : "";
                d.MoveMoney = Str(t.Amount);
                d.TransferFeeDiv = t.FeeDiv;
                d.TransferFee = Str(t.Fee);
                d.Interest = paid ? Str(t.Interest) : "";
                d.NationalTax = paid ? Str(t.NationalTax) : "";
                d.LocalTax = paid ? Str(t.LocalTax) : "";
                d.Tax = paid ? Str(t.NationalTax + t.LocalTax) : "";
                d.AfterTaxInterest = paid ? Str(t.Interest - t.NationalTax - t.LocalTax) : "";
                d.TransferMessage = t.Message;
                answer.Transfers.Add(d);
                lines.Add(string.Format(Inv, "{0} {1} {2} {3,12:#,0}円 {4} {5}", t.AcceptNo, Slash(m.Exec), d.TradeDiv,
                    t.Amount, m.To.Name, d.AcceptDivMessage));
            }
            if (answer.Transfers.Count == 0)
            {
                lines.Add("該当するお取引はありません。");
            }
            answer.Screens.Add(Screen("振込振替照会", lines.ToArray()));
            return answer;
        }

        /// <summary>
        /// Bank search (6400): SearchBankCd "" lists the banks of SearchBankKind (by code range:
        /// 1 banks 0001–0999, 2 shinkin 1000–1999, 3 credit unions 2000–2949, 4 labour banks
        /// 2950–2999, 5 cooperatives 3000–) whose kana name starts with SearchStrings; otherwise the
        /// branches of that bank whose kana name does.
        /// </summary>
        private HostAnswer SearchBanks(ComExecuteData req)
        {
            string q = S(req.SearchStrings).Trim();
            CompareOptions options = CompareOptions.IgnoreWidth | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreCase;
            Func<string, bool> match = kana => Inv.CompareInfo.IsPrefix(kana, q, options);
            HostAnswer answer = new HostAnswer();
            answer.Banks = new List<BankInformation>();
            if (string.IsNullOrEmpty(req.SearchBankCd))
            {
                foreach (string[] b in banks.Where(b => KindOfBank(b[0]) == req.SearchBankKind && match(b[2])))
                {
                    answer.Banks.Add(new BankInformation { BankBranchCD = b[0], BankBranchName = b[2] });
                }
            }
            else
            {
                foreach (string[] b in branches.Where(b => b[0] == req.SearchBankCd && match(b[3])))
                {
                    answer.Banks.Add(new BankInformation { BankBranchCD = b[1], BankBranchName = b[3] });
                }
            }
            answer.Screens.Add(Screen("金融機関・支店番号案内", answer.Banks.Select(b => b.BankBranchCD + " " + b.BankBranchName).ToArray()));
            return answer;
        }

        private static int KindOfBank(string code)
        {
            int c = int.Parse(code, Inv);
            return c < 1000 ? 1 : c < 2000 ? 2 : c < 2950 ? 3 : c < 3000 ? 4 : 5;
        }

        #endregion

        #region fund moves

        /// <summary>A fund move worked out from the request.</summary>
        private sealed class Move
        {
            public HostAccount From, To;
            public string Service = "", FeeDiv = "", DepositNo = "", Message = "";
            public DateTime Exec;
            public long Amount, Fee, Credit, Interest, NationalTax, LocalTax;
            public int Units;
        }

        private HostAnswer PrepareMove(HostAccount a, ComExecuteData req, ComExecuteData res)
        {
            Move m;
            HostAnswer answer = Plan(a, req, out m);
            if (m == null)
            {
                return answer;
            }
            Fill(res, m);
            answer.Confirm = true;
            answer.ApprovalMin = a.ApprovalPin != "" ? ApprovalMinLen : 0;
            answer.ApprovalMax = a.ApprovalPin != "" ? ApprovalMaxLen : 0;
            answer.Screens.Add(MoveScreen(TitleOf(m.Service) + " 確認", m, "よろしければ依頼を押してください。"));
            return answer;
        }

        private HostAnswer CommitMove(HostAccount a, ComExecuteData req, ComExecuteData res)
        {
            Move m;
            HostAnswer answer = Plan(a, req, out m);
            if (m == null)
            {
                return answer;
            }
            string date = Ymd(m.Exec);
            string acceptNo = Md(today) + "-" + (transfers.Count(t => t.AcceptDate == Ymd(today)) + 1).ToString("000", Inv);
            switch (m.Service)
            {
                case "7400":
                case "7700":
                    // Notice deposit: the amount is split into the given number of deposits.
                    Post(m.From, date, "出金", m.Amount, "ﾂｳﾁﾖｷﾝ ｱｽﾞｹｲﾚ", m.To, m.Message, acceptNo, "");
                    for (int i = 0; i < m.Units; i++)
                    {
                        string deposit = (Journal(m.To).Select(e => e.DepositNo).Where(d => d != "")
                            .Select(d => int.Parse(d, Inv)).DefaultIfEmpty(0).Max() + 1).ToString("000", Inv);
                        m.DepositNo = i == 0 ? deposit : m.DepositNo;
                        long part = m.Amount / m.Units + (i == 0 ? m.Amount % m.Units : 0);
                        Post(m.To, date, "入金", part, m.From.Name, m.From, m.Message, acceptNo, deposit);
                    }
                    break;
                case "7500":
                case "7800":
                    // Notice payment: principal and interest after tax go to the payee account.
                    Post(m.From, date, "出金", m.Amount, "ﾂｳﾁﾖｷﾝ ｼﾊﾗｲ", m.To, m.Message, acceptNo, m.DepositNo);
                    Post(m.To, date, "入金", m.Amount, "ﾂｳﾁﾖｷﾝ ｼﾊﾗｲ", m.From, m.Message, acceptNo, "");
                    if (m.Credit > m.Amount)
                    {
                        Post(m.To, date, "入金", m.Credit - m.Amount, "ﾂｳﾁﾖｷﾝ ﾘｿｸ", m.From, "", acceptNo, "");
                    }
                    break;
                default:
                    Post(m.From, date, "出金", m.Amount, m.To.Name, m.To, m.Message, acceptNo, "");
                    Post(m.To, date, "振込入金", m.Credit, m.From.Name, m.From, m.Message, acceptNo, "");
                    if (m.FeeDiv == "税込手数料" && m.Fee > 0)
                    {
                        Post(m.From, date, "出金", m.Fee, "ﾌﾘｺﾐﾃｽｳﾘﾖｳ", null, "", acceptNo, "");
                    }
                    break;
            }
            transfers.Add(new HostTransfer
            {
                AcceptNo = acceptNo, AcceptDate = Ymd(today), Service = m.Service, From = m.From.Key, To = m.To.Key,
                ExecDate = date, Amount = m.Amount, Fee = m.Fee, FeeDiv = m.FeeDiv, Message = m.Message,
                DepositNo = m.DepositNo, Units = m.Units, Interest = m.Interest, NationalTax = m.NationalTax, LocalTax = m.LocalTax,
            });
            Fill(res, m);
            res.OutAcceptNo = acceptNo;
            res.Status = "受付";
            res.AcceptDivMessage = m.Exec > today ? "指定日" : "実施済";
            answer.Screens.Add(MoveScreen(TitleOf(m.Service) + " 受付", m, "受付番号 " + acceptNo + "  " + res.AcceptDivMessage));
            return answer;
        }

        /// <summary>
        /// Works out and checks a fund move: transfer PIN ("06"); designated date (MMDD, the next
        /// such day; blank = today); payee by registered receiver number, else by the deposit
        /// account fields; amounts, deposit and balance ("04" when anything does not fit).
        /// Transfer fees follow the host's own tariff (invented, kept simple): 110 yen within a
        /// branch, 220 yen to another branch of the bank, 440 yen to another bank, and 220 / 440 /
        /// 660 yen from 30,000 yen up. The payer is charged the fee separately ("税込手数料")
        /// unless the request asks for "料金相手払", when it is taken from the amount credited.
        /// Notice deposits and payments cost nothing.
        /// </summary>
        private HostAnswer Plan(HostAccount a, ComExecuteData req, out Move m)
        {
            m = null;
            if (S(req.TransferPassword) != a.TransferPin)
            {
                return HostAnswer.Reject("06", "振込振替暗証番号が誤っています。");
            }
            Move p = new Move { From = a, Service = req.ServiceCd1, Message = S(req.TransferMessage), Exec = today };
            if (S(req.DesDate).Trim() != "")
            {
                DateTime? d = MonthDay(S(req.DesDate).Trim(), true);
                if (d == null)
                {
                    return HostAnswer.Reject("04", "指定日が誤っています。");
                }
                p.Exec = d.Value;
            }
            if (!string.IsNullOrEmpty(req.RecieverNo))
            {
                string[] r = receivers.Find(x => x[0] == a.Key && x[1] == req.RecieverNo);
                p.To = r == null ? null : Find(r[2]);
                if (p.To == null)
                {
                    return HostAnswer.Reject("04", "受取人番号 " + req.RecieverNo + " は登録されていません。");
                }
            }
            else
            {
                p.To = accounts.Find(x => x.Bank == req.DepositBankCd && x.Branch == req.DepositBranchNo
                    && x.Kind == req.DepositYokinKind && x.Number == req.DepositAccountNo);
                if (p.To == null)
                {
                    return HostAnswer.Reject("04", "入金先口座が確認できません。");
                }
            }
            bool noticeIn = p.Service == "7400" || p.Service == "7700";
            bool noticeOut = p.Service == "7500" || p.Service == "7800";
            if (p.To == a || p.To.IsNotice != noticeIn)
            {
                return HostAnswer.Reject("04", "入金先口座の種類が誤っています。");
            }
            DateTime asOf = p.Exec > today ? p.Exec : today;
            bool blank = S(req.MoveMoney).Trim() == "";
            long amount = 0;
            if (!blank && !long.TryParse(req.MoveMoney.Trim(), out amount))
            {
                return HostAnswer.Reject("04", "金額が誤っています。");
            }
            if (noticeOut)
            {
                p.DepositNo = S(req.DepositNo).Trim();
                long held = p.DepositNo == "" ? 0 : BalanceOf(a, asOf, p.DepositNo);
                if (held <= 0)
                {
                    return HostAnswer.Reject("04", "預入番号が誤っています。");
                }
                p.Amount = blank || amount == 0 ? held : amount;
                if (p.Amount < 0 || p.Amount > held)
                {
                    return HostAnswer.Reject("04", "支払金額が預入残高を超えています。");
                }
                string since = Journal(a).Where(e => e.DepositNo == p.DepositNo && !e.Cancelled).Min(e => e.Date);
                int days = Math.Max(0, (p.Exec - Day(since)).Days);
                p.Interest = (long)Math.Floor(p.Amount * NoticeRate * days / 365m);
                p.NationalTax = (long)Math.Floor(p.Interest * NationalTaxRate);
                p.LocalTax = (long)Math.Floor(p.Interest * LocalTaxRate);
                p.Credit = p.Amount + p.Interest - p.NationalTax - p.LocalTax;
            }
            else
            {
                if (amount <= 0)
                {
                    return HostAnswer.Reject("04", "金額が誤っています。");
                }
                p.Amount = amount;
                p.Credit = amount;
                if (noticeIn)
                {
                    string units = S(req.NoticeUnitCount).Trim();
                    p.Units = 1;
                    if (units != "" && !int.TryParse(units, out p.Units))
                    {
                        p.Units = 0;
                    }
                    if (p.Units < 1 || p.Units > amount)
                    {
                        return HostAnswer.Reject("04", "通知預金の口数が誤っています。");
                    }
                }
                else
                {
                    int tier = a.Bank != p.To.Bank ? 2 : a.Branch != p.To.Branch ? 1 : 0;
                    p.Fee = amount < 30000 ? new long[] { 110, 220, 440 }[tier] : new long[] { 220, 440, 660 }[tier];
                    p.FeeDiv = S(req.TransferFeeDiv) == "料金相手払" ? "料金相手払" : "税込手数料";
                    if (p.FeeDiv == "料金相手払")
                    {
                        p.Credit = amount - p.Fee;
                        if (p.Credit <= 0)
                        {
                            return HostAnswer.Reject("04", "金額が手数料に足りません。");
                        }
                    }
                }
                long debit = p.Amount + (p.FeeDiv == "税込手数料" ? p.Fee : 0);
                if (BalanceOf(a, asOf, null) < debit)
                {
                    return HostAnswer.Reject("04", "残高が不足しています。");
                }
            }
            m = p;
            return new HostAnswer();
        }

        /// <summary>Result fields of a fund move.</summary>
        private void Fill(ComExecuteData res, Move m)
        {
            bool paid = m.Service == "7500" || m.Service == "7800";
            res.TradeDiv = TradeDivOf(m.Service, m.From, m.To);
            res.MoveMoney = Str(m.Amount);
            res.TransferFee = Str(m.Fee);
            res.TransferFeeDiv = m.FeeDiv;
            res.TransferFinalizedDate = Md(m.Exec);
            res.NoticeUnitCount = m.Units > 0 ? Str(m.Units) : "";
            res.DepositNo = m.DepositNo;
            res.DepositDiv = IsNoticeService(m.Service) ? KindName("5") : "";
            res.Interest = paid ? Str(m.Interest) : "";
            res.NationalTax = paid ? Str(m.NationalTax) : "";
            res.LocalTax = paid ? Str(m.LocalTax) : "";
            res.Tax = paid ? Str(m.NationalTax + m.LocalTax) : "";
            res.AfterTaxInterest = paid ? Str(m.Interest - m.NationalTax - m.LocalTax) : "";
            res.DepositName = m.To.Name;
            res.DepositBankName = BankName(m.To.Bank);
            res.DepositBranchName = BranchName(m.To.Bank, m.To.Branch);
            res.DepositYokinKindName = KindName(m.To.Kind);
            res.DepositYokinKindAccountNo = m.To.KindAccountNo;
        }

        /// <summary>The fund move an accepted transfer record stands for.</summary>
        private Move MoveOf(HostTransfer t)
        {
            Move m = new Move
            {
                From = Find(t.From), To = Find(t.To), Service = t.Service, Exec = Day(t.ExecDate), Amount = t.Amount, Fee = t.Fee,
                FeeDiv = t.FeeDiv, Message = t.Message, DepositNo = t.DepositNo, Units = t.Units,
                Interest = t.Interest, NationalTax = t.NationalTax, LocalTax = t.LocalTax,
            };
            m.Credit = m.Amount + m.Interest - m.NationalTax - m.LocalTax - (m.FeeDiv == "料金相手払" ? m.Fee : 0);
            return m;
        }

        private string MoveScreen(string title, Move m, string last)
        {
            List<string> lines = new List<string>
            {
                "出金口座 " + AccountLine(m.From),
                "入金口座 " + AccountLine(m.To),
                "指定日   " + Slash(m.Exec),
                "金額     " + Yen(m.Amount),
            };
            if (m.DepositNo != "" || m.Units > 0)
            {
                lines.Add("預入番号 " + (m.DepositNo != "" ? m.DepositNo : "(新規)") + (m.Units > 0 ? "  口数 " + m.Units : ""));
            }
            if (m.FeeDiv != "")
            {
                lines.Add("手数料   " + Yen(m.Fee) + " (" + m.FeeDiv + ")");
            }
            if (m.Service == "7500" || m.Service == "7800")
            {
                lines.Add("利息     " + Yen(m.Interest) + "  税 " + Yen(m.NationalTax + m.LocalTax) + "  お受取 " + Yen(m.Credit));
            }
            if (m.Message != "")
            {
                lines.Add("メッセージ " + m.Message);
            }
            lines.Add("");
            lines.Add(last);
            return Screen(title, lines.ToArray());
        }

        #endregion

        #region cancel

        private HostAnswer PrepareCancel(HostAccount a, ComExecuteData req, ComExecuteData res)
        {
            HostTransfer t;
            HostAnswer answer = FindCancel(a, req, out t);
            if (t == null)
            {
                return answer;
            }
            FillCancel(res, t);
            answer.Confirm = true;
            answer.ApprovalMin = a.ApprovalPin != "" ? ApprovalMinLen : 0;
            answer.ApprovalMax = a.ApprovalPin != "" ? ApprovalMaxLen : 0;
            answer.Screens.Add(MoveScreen("予約取消 確認 (受付番号 " + t.AcceptNo + ")", MoveOf(t), "取り消す場合は取消を押してください。"));
            return answer;
        }

        /// <summary>Reverses the fund move: it and its journal entries are marked cancelled, so they no longer count.</summary>
        private HostAnswer CommitCancel(HostAccount a, ComExecuteData req, ComExecuteData res)
        {
            HostTransfer t;
            HostAnswer answer = FindCancel(a, req, out t);
            if (t == null)
            {
                return answer;
            }
            t.CancelDate = Ymd(today);
            foreach (HostEntry e in entries.Where(e => e.AcceptNo == t.AcceptNo && e.Date == t.ExecDate))
            {
                e.Cancelled = true;
            }
            dirty = true;
            FillCancel(res, t);
            res.Status = "取消";
            res.AcceptDivMessage = "取消済";
            answer.Screens.Add(MoveScreen("予約取消 受付", MoveOf(t), "受付番号 " + t.AcceptNo + " のお取引を取り消しました。"));
            return answer;
        }

        /// <summary>
        /// The fund move to cancel: the cancel PIN (the transfer PIN when the account has none)
        /// must match ("06"); the accept number must be one of the account's moves in force that is
        /// not executed before today ("04").
        /// </summary>
        private HostAnswer FindCancel(HostAccount a, ComExecuteData req, out HostTransfer t)
        {
            t = null;
            if (S(req.TransferPassword) != (a.CancelPin != "" ? a.CancelPin : a.TransferPin))
            {
                return HostAnswer.Reject("06", "取消用暗証番号が誤っています。");
            }
            string no = S(req.InAcceptNo).Replace("-", "").Trim();
            HostTransfer found = transfers.LastOrDefault(x => x.From == a.Key && x.CancelDate == "" && x.AcceptNo.Replace("-", "") == no);
            if (found == null)
            {
                return HostAnswer.Reject("04", "受付番号 " + no + " のお取引はありません。");
            }
            if (string.CompareOrdinal(found.ExecDate, Ymd(today)) < 0)
            {
                return HostAnswer.Reject("04", "実施済のお取引は取り消せません。");
            }
            t = found;
            return new HostAnswer();
        }

        private void FillCancel(ComExecuteData res, HostTransfer t)
        {
            Fill(res, MoveOf(t));
            res.TradeDiv = "取消";
            res.OutAcceptNo = t.AcceptNo;
            res.TransferMessage = t.Message;
            res.TransferFinalizedDate = Md(today);
        }

        #endregion

        #region journal and helpers

        /// <summary>The account's journal in date and trade-number order.</summary>
        private List<HostEntry> Journal(HostAccount a) =>
            entries.Where(e => e.Account == a.Key).OrderBy(e => e.Date, StringComparer.Ordinal).ThenBy(e => int.Parse(e.TradeNo, Inv)).ToList();

        /// <summary>Balance at the end of the day: opening balance and the entries in force up to it (of one deposit when given).</summary>
        private long BalanceOf(HostAccount a, DateTime day, string deposit)
        {
            string d = Ymd(day);
            return (deposit == null ? a.Opening : 0) + entries
                .Where(e => e.Account == a.Key && !e.Cancelled && string.CompareOrdinal(e.Date, d) <= 0 && (deposit == null || e.DepositNo == deposit))
                .Sum(e => e.Signed);
        }

        /// <summary>Adds a journal entry with the account's next trade number.</summary>
        private void Post(HostAccount a, string date, string tradeDiv, long amount, string outline, HostAccount counter, string message, string acceptNo, string deposit)
        {
            int last = entries.Where(e => e.Account == a.Key).Select(e => int.Parse(e.TradeNo, Inv)).DefaultIfEmpty(0).Max();
            entries.Add(new HostEntry
            {
                Account = a.Key, TradeNo = (last + 1).ToString("0000", Inv), Date = date, TradeDiv = tradeDiv, Amount = amount,
                Outline = outline, CounterBank = counter == null ? "" : counter.Bank, CounterBranch = counter == null ? "" : counter.Branch,
                Message = message, AcceptNo = acceptNo, DepositNo = deposit,
            });
            dirty = true;
        }

        private HostAccount Find(string key) => accounts.Find(a => a.Key == key);

        private T Head<T>(T record, HostAccount a, ComExecuteData req) where T : RecordCommon
        {
            record.ContactName = a.Name;
            record.OutBankName = BankName(a.Bank);
            record.OutBranchName = BranchName(a.Bank, a.Branch);
            record.OutAccountNoDiv = req.MethodDiv.ToString(Inv);
            record.OutYokinKindName = KindName(a.Kind);
            record.OutYokinKindAccountNo = a.KindAccountNo;
            return record;
        }

        private string BankName(string bank)
        {
            string[] b = banks.Find(x => x[0] == bank);
            return b == null ? "" : b[2];
        }

        private string BranchName(string bank, string branch)
        {
            string[] b = branches.Find(x => x[0] == bank && x[1] == branch);
            return b == null ? "" : b[3];
        }

        private string AccountLine(HostAccount a) => BankName(a.Bank) + " " + BranchName(a.Bank, a.Branch) + " " + KindName(a.Kind) + " " + a.Number + " " + a.Name;

        private static string KindName(string kind)
        {
            switch (kind)
            {
                case "1": return "普通";
                case "2": return "当座";
                case "3": return "納税準備";
                case "4": return "貯蓄";
                case "5": return "通知";
                default: return "その他";
            }
        }

        private static bool IsNoticeService(string service) => service == "7400" || service == "7700" || service == "7500" || service == "7800";

        private static string TradeDivOf(string service, HostAccount from, HostAccount to)
        {
            if (service == "7400" || service == "7700")
            {
                return "通知入金";
            }
            if (service == "7500" || service == "7800")
            {
                return "通知支払";
            }
            return from.Bank == to.Bank ? "振替" : "振込";
        }

        private static string TitleOf(string service) => service == "7400" || service == "7700" ? "通知預金入金" : service == "7500" || service == "7800" ? "通知預金支払" : "振込振替";

        /// <summary>MMDD as the next such day from today (future) or the last one up to today (past); null when no such date.</summary>
        private DateTime? MonthDay(string mmdd, bool future)
        {
            int month, day;
            if (mmdd.Length != 4 || !int.TryParse(mmdd.Substring(0, 2), out month) || !int.TryParse(mmdd.Substring(2), out day)
                || month < 1 || month > 12 || day < 1 || day > 31)
            {
                return null;
            }
            int[] years = future ? new[] { today.Year, today.Year + 1 } : new[] { today.Year, today.Year - 1 };
            foreach (int year in years)
            {
                if (day <= DateTime.DaysInMonth(year, month))
                {
                    DateTime d = new DateTime(year, month, day);
                    if (future ? d >= today : d <= today)
                    {
                        return d;
                    }
                }
            }
            return null;
        }

        internal static string Screen(string title, params string[] lines) => "＊＊ " + title + " ＊＊\r\n" + string.Join("\r\n", lines);

        private static string S(string s) => s ?? "";

        private static long Money(string s) => s == "" ? 0 : long.Parse(s, Inv);

        private static string Str(long n) => n.ToString(Inv);

        private static string Yen(long n) => n.ToString("#,0", Inv) + "円";

        private static string Ymd(DateTime d) => d.ToString("yyyyMMdd", Inv);

        private static DateTime Day(string ymd) => DateTime.ParseExact(ymd, "yyyyMMdd", Inv);

        private static string Md(DateTime d) => d.ToString("MMdd", Inv);

        private static string Slash(DateTime d) => d.ToString("yyyy/MM/dd", Inv);

        #endregion
    }
}
