// Stand-in for the sister "Zengin" (全銀) system's data store (see README): the one small data
// file behind PCBank.FBWCommon and PCBank.FBWAnserIkou. Not part of the original program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using PCBank.FBWAnserIkou;
using PCBank.FBWCommon;

namespace PCBank
{
    /// <summary>金融機関マスタの1行(FMZ_0007 の検索対象)。</summary>
    internal sealed class BankRow
    {
        /// <summary>金融機関コード(4桁)</summary>
        public string Code = "";
        /// <summary>金融機関名(漢字)</summary>
        public string NameKanji = "";
        /// <summary>金融機関名(半角カナ)</summary>
        public string NameKana = "";
    }

    /// <summary>支店マスタの1行。</summary>
    internal sealed class BranchRow
    {
        /// <summary>金融機関コード</summary>
        public string BankCode = "";
        /// <summary>支店コード(3桁)</summary>
        public string Code = "";
        /// <summary>支店名(漢字)</summary>
        public string NameKanji = "";
        /// <summary>支店名(半角カナ)</summary>
        public string NameKana = "";
    }

    /// <summary>
    /// 全銀システムのデータファイル PCBank.dat の読み書き。
    /// <para>
    /// 場所は起動ドライブのルート直下 <c>OBVATRO_PBS\FB\ZENGIN\PCBank.dat</c>(ANSER フォルダの隣)。
    /// ファイルが無いときは PCBank.dll と同じフォルダの PCBank.seed.txt から作成する。
    /// </para>
    /// <para>
    /// 形式: UTF-8 のテキスト、1行1レコード、タブ区切り、先頭欄がレコード種別。空行と '#' で始まる行は読み飛ばす。
    /// <code>
    /// USER        利用者ID  利用者名  パスワード  権利パスワード  管理者権限  照会権限  振込振替権限  都度振込権限
    /// CHARGE      金融機関コード  最低支払金額  計算方式
    /// FEE         dd|dt|t  基準金額1  手数料1 … 基準金額5  手数料5   (直前の CHARGE の手数料表)
    /// BANKGROUP   グループID  金融機関コード…
    /// BRANCHGROUP 金融機関コード  From支店コード  To支店コード  適用フラグ  適用開始年月日(yyyyMMdd, 0=常時)
    /// BANK        金融機関コード  金融機関名  金融機関名カナ
    /// BRANCH      金融機関コード  支店コード  支店名  支店名カナ
    /// </code>
    /// FEE の dd は同行同店、dt は同行他店、t は他行。FEE の無い区分は全て 0。
    /// </para>
    /// </summary>
    internal sealed class PCBankData
    {
        /// <summary>データファイル名</summary>
        private const string DataFileName = "PCBank.dat";

        /// <summary>初期データ(シード)のファイル名</summary>
        private const string SeedFileName = "PCBank.seed.txt";

        /// <summary>利用者</summary>
        public List<GetUserInfo.strUserInfo> Users = new List<GetUserInfo.strUserInfo>();

        /// <summary>振込手数料(金融機関ごと)</summary>
        public List<GetChargeInfo.strChargeInfo> Charges = new List<GetChargeInfo.strChargeInfo>();

        /// <summary>金融機関グループ</summary>
        public List<GetBankGroupInfo.strBankGroupInfo> BankGroups = new List<GetBankGroupInfo.strBankGroupInfo>();

        /// <summary>支店グループ</summary>
        public List<GetBranchGroupInfo.strBranchGroupInfo> BranchGroups = new List<GetBranchGroupInfo.strBranchGroupInfo>();

        /// <summary>金融機関マスタ</summary>
        public List<BankRow> Banks = new List<BankRow>();

        /// <summary>支店マスタ</summary>
        public List<BranchRow> Branches = new List<BranchRow>();

        #region パス
        /// <summary>
        /// データファイルのパス: 起動ドライブのルート + OBVATRO_PBS/FB/ZENGIN/PCBank.dat
        /// (Windows では C:\OBVATRO_PBS\FB\ZENGIN\PCBank.dat、Linux では /OBVATRO_PBS/FB/ZENGIN/PCBank.dat)。
        /// </summary>
        internal static string DataFilePath
        {
            get
            {
                string root = Path.GetPathRoot(Application.StartupPath);
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.DirectorySeparatorChar.ToString();
                }
                return Path.Combine(root, "OBVATRO_PBS", "FB", "ZENGIN", DataFileName);
            }
        }

        /// <summary>移行(AnserIkouStart)時に取るデータファイルの控え</summary>
        internal static string BackupFilePath
        {
            get { return DataFilePath + ".ikou"; }
        }

        /// <summary>
        /// シードファイルのパス。PCBank.dll の置き場所の隣(シャドウコピーされている時は元の場所)を探す。
        /// </summary>
        private static string FindSeedFile()
        {
            Assembly assembly = typeof(PCBankData).Assembly;
            List<string> folders = new List<string>();
            if (!string.IsNullOrEmpty(assembly.Location))
            {
                folders.Add(Path.GetDirectoryName(assembly.Location));
            }
            try
            {
                folders.Add(Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath));
            }
            catch (Exception)
            {
                // CodeBase が無い(動的読み込み等)場合は Location のみ
            }
            foreach (string folder in folders)
            {
                string seed = Path.Combine(folder, SeedFileName);
                if (File.Exists(seed))
                {
                    return seed;
                }
            }
            throw new FileNotFoundException("全銀データの初期ファイル(" + SeedFileName + ")が見つかりません。", SeedFileName);
        }

        /// <summary>
        /// データファイルが無ければシードから作成する。
        /// </summary>
        internal static void EnsureDataFile()
        {
            string path = DataFilePath;
            if (File.Exists(path))
            {
                return;
            }
            string seed = FindSeedFile();
            // 読めることを確かめてから置く
            Parse(File.ReadAllLines(seed, Encoding.UTF8), seed);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(seed, path, false);
        }
        #endregion

        #region 読み込み
        /// <summary>
        /// データファイルを読み込む(無ければシードから作成してから読む)。
        /// 読めない時は例外(メッセージは呼び出し側が MessegeResult に入れる)。
        /// </summary>
        internal static PCBankData Load()
        {
            EnsureDataFile();
            string path = DataFilePath;
            return Parse(File.ReadAllLines(path, Encoding.UTF8), path);
        }

        /// <summary>テキスト行からデータを組み立てる。</summary>
        private static PCBankData Parse(string[] lines, string fileName)
        {
            PCBankData data = new PCBankData();
            int lastCharge = -1;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Trim() == "" || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split('\t');
                try
                {
                    switch (f[0])
                    {
                        case "USER":
                            Need(f, 9);
                            GetUserInfo.strUserInfo user = new GetUserInfo.strUserInfo();
                            user.UserID = f[1];
                            user.UserName = f[2];
                            user.Password = f[3];
                            user.KenriPassword = f[4];
                            user.AdminKengen = short.Parse(f[5], CultureInfo.InvariantCulture);
                            user.ReferKengen = short.Parse(f[6], CultureInfo.InvariantCulture);
                            user.TransKengen = short.Parse(f[7], CultureInfo.InvariantCulture);
                            user.EachTransKengen = short.Parse(f[8], CultureInfo.InvariantCulture);
                            data.Users.Add(user);
                            break;
                        case "CHARGE":
                            Need(f, 4);
                            GetChargeInfo.strChargeInfo charge = new GetChargeInfo.strChargeInfo();
                            charge.BankCode = f[1];
                            charge.MinimumCharge = long.Parse(f[2], CultureInfo.InvariantCulture);
                            charge.CalcType = short.Parse(f[3], CultureInfo.InvariantCulture);
                            data.Charges.Add(charge);
                            lastCharge = data.Charges.Count - 1;
                            break;
                        case "FEE":
                            Need(f, 12);
                            if (lastCharge < 0)
                            {
                                throw new FormatException("FEE の前に CHARGE がありません");
                            }
                            GetChargeInfo.strChargeInfo owner = data.Charges[lastCharge];
                            GetChargeInfo.strChargeFeeInfo fee = ParseFee(f);
                            switch (f[1])
                            {
                                case "dd": owner.ChargeFeeInfo_dd = fee; break;
                                case "dt": owner.ChargeFeeInfo_dt = fee; break;
                                case "t": owner.ChargeFeeInfo_t = fee; break;
                                default: throw new FormatException("手数料区分は dd/dt/t のいずれかです: " + f[1]);
                            }
                            data.Charges[lastCharge] = owner;
                            break;
                        case "BANKGROUP":
                            Need(f, 2);
                            GetBankGroupInfo.strBankGroupInfo group = new GetBankGroupInfo.strBankGroupInfo();
                            group.GroupID = short.Parse(f[1], CultureInfo.InvariantCulture);
                            group.BankCode = new string[f.Length - 2];
                            Array.Copy(f, 2, group.BankCode, 0, f.Length - 2);
                            data.BankGroups.Add(group);
                            break;
                        case "BRANCHGROUP":
                            Need(f, 6);
                            GetBranchGroupInfo.strBranchGroupInfo branchGroup = new GetBranchGroupInfo.strBranchGroupInfo();
                            branchGroup.BankCode = f[1];
                            branchGroup.FromBranchCode = f[2];
                            branchGroup.ToBranchCode = f[3];
                            branchGroup.TekiyouFlg = short.Parse(f[4], CultureInfo.InvariantCulture);
                            branchGroup.TekiyouYMD = long.Parse(f[5], CultureInfo.InvariantCulture);
                            data.BranchGroups.Add(branchGroup);
                            break;
                        case "BANK":
                            Need(f, 4);
                            data.Banks.Add(new BankRow { Code = f[1], NameKanji = f[2], NameKana = f[3] });
                            break;
                        case "BRANCH":
                            Need(f, 5);
                            data.Branches.Add(new BranchRow { BankCode = f[1], Code = f[2], NameKanji = f[3], NameKana = f[4] });
                            break;
                        default:
                            throw new FormatException("不明なレコード種別です: " + f[0]);
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    throw new FormatException(string.Format("全銀データファイル {0} の {1} 行目が正しくありません。({2})", fileName, i + 1, ex.Message), ex);
                }
            }
            return data;
        }

        /// <summary>欄の数を確かめる。</summary>
        private static void Need(string[] fields, int count)
        {
            if (fields.Length < count)
            {
                throw new FormatException(string.Format("{0} には {1} 欄が必要です", fields[0], count));
            }
        }

        /// <summary>FEE 行(種別, 区分, 基準金額1, 手数料1, … 基準金額5, 手数料5)を読む。</summary>
        private static GetChargeInfo.strChargeFeeInfo ParseFee(string[] f)
        {
            long[] v = new long[10];
            for (int i = 0; i < 10; i++)
            {
                v[i] = long.Parse(f[i + 2], CultureInfo.InvariantCulture);
            }
            GetChargeInfo.strChargeFeeInfo fee = new GetChargeInfo.strChargeFeeInfo();
            fee.BaseMoney1 = v[0]; fee.ChargeFee1 = v[1];
            fee.BaseMoney2 = v[2]; fee.ChargeFee2 = v[3];
            fee.BaseMoney3 = v[4]; fee.ChargeFee3 = v[5];
            fee.BaseMoney4 = v[6]; fee.ChargeFee4 = v[7];
            fee.BaseMoney5 = v[8]; fee.ChargeFee5 = v[9];
            return fee;
        }
        #endregion

        #region 書き込み
        /// <summary>
        /// データファイルに書き戻す(一時ファイルに書いてから差し替える)。
        /// </summary>
        internal void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# 全銀システム(スタンドイン)データ: UTF-8、タブ区切り、先頭欄がレコード種別");
            sb.AppendLine("# USER\t利用者ID\t利用者名\tパスワード\t権利パスワード\t管理者権限\t照会権限\t振込振替権限\t都度振込権限");
            foreach (GetUserInfo.strUserInfo u in Users)
            {
                Line(sb, "USER", u.UserID, u.UserName, u.Password, u.KenriPassword,
                    N(u.AdminKengen), N(u.ReferKengen), N(u.TransKengen), N(u.EachTransKengen));
            }
            sb.AppendLine("# CHARGE\t金融機関コード\t最低支払金額\t計算方式");
            sb.AppendLine("# FEE\tdd(同行同店)|dt(同行他店)|t(他行)\t基準金額1\t手数料1\t…\t基準金額5\t手数料5");
            foreach (GetChargeInfo.strChargeInfo c in Charges)
            {
                Line(sb, "CHARGE", c.BankCode, N(c.MinimumCharge), N(c.CalcType));
                Fee(sb, "dd", c.ChargeFeeInfo_dd);
                Fee(sb, "dt", c.ChargeFeeInfo_dt);
                Fee(sb, "t", c.ChargeFeeInfo_t);
            }
            sb.AppendLine("# BANKGROUP\tグループID\t金融機関コード…");
            foreach (GetBankGroupInfo.strBankGroupInfo g in BankGroups)
            {
                List<string> fields = new List<string> { "BANKGROUP", N(g.GroupID) };
                fields.AddRange(g.BankCode ?? new string[0]);
                Line(sb, fields.ToArray());
            }
            sb.AppendLine("# BRANCHGROUP\t金融機関コード\tFrom支店コード\tTo支店コード\t適用フラグ\t適用開始年月日");
            foreach (GetBranchGroupInfo.strBranchGroupInfo g in BranchGroups)
            {
                Line(sb, "BRANCHGROUP", g.BankCode, g.FromBranchCode, g.ToBranchCode, N(g.TekiyouFlg), N(g.TekiyouYMD));
            }
            sb.AppendLine("# BANK\t金融機関コード\t金融機関名\t金融機関名カナ / BRANCH\t金融機関コード\t支店コード\t支店名\t支店名カナ");
            foreach (BankRow bank in Banks)
            {
                Line(sb, "BANK", bank.Code, bank.NameKanji, bank.NameKana);
            }
            foreach (BranchRow branch in Branches)
            {
                Line(sb, "BRANCH", branch.BankCode, branch.Code, branch.NameKanji, branch.NameKana);
            }

            string path = DataFilePath;
            string work = path + ".tmp";
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(work, sb.ToString(), new UTF8Encoding(false));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(work, path);
        }

        /// <summary>1行をタブ区切りで書く(null は空文字)。</summary>
        private static void Line(StringBuilder sb, params string[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append('\t');
                }
                sb.Append(fields[i] ?? "");
            }
            sb.AppendLine();
        }

        /// <summary>FEE 行を書く。</summary>
        private static void Fee(StringBuilder sb, string kind, GetChargeInfo.strChargeFeeInfo f)
        {
            Line(sb, "FEE", kind,
                N(f.BaseMoney1), N(f.ChargeFee1), N(f.BaseMoney2), N(f.ChargeFee2), N(f.BaseMoney3), N(f.ChargeFee3),
                N(f.BaseMoney4), N(f.ChargeFee4), N(f.BaseMoney5), N(f.ChargeFee5));
        }

        /// <summary>数値を書式に依らない文字列にする。</summary>
        private static string N(long value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 書き込む文字列の検査: タブと改行はファイル形式上使えない。
        /// </summary>
        /// <returns>使えない文字を含むとき false</returns>
        internal static bool IsStorable(string value)
        {
            return value == null || value.IndexOfAny(new char[] { '\t', '\r', '\n' }) < 0;
        }
        #endregion
    }
}
