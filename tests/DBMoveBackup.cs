using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace PBS.Tests
{
    /// <summary>
    /// An old system's backup as PBS_DBMove takes it: <c>ASTBKUP.ASB</c> (the old "total" Jet
    /// database), <c>ASConst.as_</c> beside it (the constants database) and, if wanted,
    /// <c>ASTBKUP.in_</c> (the old syscon.ini), each packed with COMPRESS (SZDD). Under the database
    /// replacement a Jet database is a SQLite file; tables and columns are those DBMoveDataBase reads
    /// (its SELECTs), typed so that the replacement gives back Access's types.
    /// </summary>
    internal sealed class DBMoveBackup
    {
        private readonly List<string> total = new List<string>();
        private readonly List<object[]> totalValues = new List<object[]>();
        private readonly List<string> constant = new List<string>();
        private readonly List<object[]> constantValues = new List<object[]>();

        /// <summary>The old syscon.ini; null leaves the .in_ file out.</summary>
        internal string Ini;

        internal DBMoveBackup()
        {
            Total("CREATE TABLE パスワードテーブル (操作者名 TEXT, 区分 TEXT, 振込振替の権利 SMALLINT, 都度振込の権利 SMALLINT, "
                + Numbered("パスワード", 15, "INT") + ", " + Numbered("資金移動パスワード", 15, "INT") + ")");
            Total("CREATE TABLE 振込手数料テーブル (金融機関コード TEXT, 計算方式 SMALLINT, 手数料区分 TEXT, "
                + Numbered("据置_基準金額", 5, "CURRENCY", true) + ", " + Numbered("手数料", 5, "CURRENCY", true) + ")");
            Total("CREATE TABLE 金融機関テーブル (金融機関コード TEXT, 金融機関名 TEXT, 金融機関名ｶﾅ TEXT, 接続先区分 TEXT, アクセス番号 TEXT, 支店番号 TEXT, 支店名 TEXT, 支店名ｶﾅ TEXT)");
            Total("CREATE TABLE 口座情報テーブル (口座コード TEXT, 口座区分 TEXT, 金融機関コード TEXT, 支店番号 TEXT, 口座メモ TEXT, 預金種別コード TEXT, 預金種別内部コード TEXT, 預金種別 TEXT, 預金種別口座番号 TEXT, 口座番号 TEXT, 方式区分 TEXT, 都度入金ﾌﾗｸﾞ BIT, 通信手順 TEXT, 加入者番号 TEXT, 口座名 TEXT, "
                + "照会暗証設定ﾌﾗｸﾞ BIT, " + Numbered("照会暗証番号", 10, "INT") + ", 振込暗証設定ﾌﾗｸﾞ BIT, " + Numbered("振込暗証番号", 15, "INT")
                + ", 取消暗証設定ﾌﾗｸﾞ BIT, " + Numbered("取消暗証番号", 15, "INT") + ", 承認暗証設定ﾌﾗｸﾞ BIT, " + Numbered("承認暗証番号", 15, "INT") + ")");
            Total("CREATE TABLE 受取人番号テーブル (出金口座コード TEXT, 入金口座コード TEXT, 受取人番号 TEXT)");
            Total("CREATE TABLE R_口座管理テーブル (更新日付 DATETIME)");
            foreach (string kind in new[] { "残高照会", "振込振替", "入出金明細", "通知入金", "通知支払" })
            {
                Total("CREATE TABLE " + kind + "グループ管理テーブル (グループ番号 TEXT, グループ名 TEXT, 更新日付 DATETIME, 更新時刻 DATETIME)");
            }
            constant.Add("CREATE TABLE アクセスポイントテーブル (地区番号 TEXT, エリア名 TEXT, 地区名 TEXT)");
            constantValues.Add(new object[0]);
        }

        /// <summary>"name1 type, name2 type, …" (full-width digits where the old tables have them).</summary>
        private static string Numbered(string name, int count, string type, bool fullWidth = false)
        {
            return string.Join(", ", Enumerable.Range(1, count).Select(n => name + (fullWidth ? ((char)('０' + n)).ToString() : n.ToString()) + " " + type));
        }

        /// <summary>A statement for the total database, '?' bound in order.</summary>
        internal DBMoveBackup Total(string sql, params object[] values)
        {
            total.Add(sql);
            totalValues.Add(values);
            return this;
        }

        internal DBMoveBackup User(string name, string division, short transfer, short eachTransfer, string password, string fundsPassword)
        {
            return Total("INSERT INTO パスワードテーブル VALUES (" + Marks(4 + 30) + ")",
                new object[] { name, division, transfer, eachTransfer }.Concat(Cells(password, 14)).Concat(Cells(fundsPassword, 14)).ToArray());
        }

        /// <summary>One row of a bank's fee table: kind "1" same branch, "2" other branch, "3" other bank.</summary>
        internal DBMoveBackup Fee(string bank, short calcType, string kind, long[] baseMoney, long[] fee)
        {
            return Total("INSERT INTO 振込手数料テーブル VALUES (" + Marks(13) + ")",
                new object[] { bank, calcType, kind }.Concat(baseMoney.Select(m => (object)m)).Concat(fee.Select(m => (object)m)).ToArray());
        }

        internal DBMoveBackup Bank(string code, string name, string kana, string connection, string accessNo, string branch, string branchName, string branchKana)
        {
            return Total("INSERT INTO 金融機関テーブル VALUES (?, ?, ?, ?, ?, ?, ?, ?)", code, name, kana, connection, accessNo, branch, branchName, branchKana);
        }

        /// <summary>
        /// An account; a null PIN leaves its flag off and its cells empty. Kind is the internal
        /// deposit kind code (M_Yokin_Kind: 1–6, 9). <paramref name="brokenInquiryPin"/> stores an
        /// inquiry PIN that cannot be restored.
        /// </summary>
        internal DBMoveBackup Account(string code, string division, string bank, string branch, string kind, string number, bool eachDeposit,
            string inquiryPin, string transferPin, string cancelPin, string approvalPin, bool brokenInquiryPin = false)
        {
            List<object> values = new List<object> { code, division, bank, branch, "メモ" + code, "0" + kind, kind, KindName(kind), kind + "-" + number, number, "1", eachDeposit, "0", "S" + code, "ｺｳｻﾞ " + code };
            values.Add(inquiryPin != null || brokenInquiryPin);
            values.AddRange(brokenInquiryPin ? Undecryptable(9) : Cells(inquiryPin, 9));
            foreach (string pin in new[] { transferPin, cancelPin, approvalPin })
            {
                values.Add(pin != null);
                values.AddRange(Cells(pin, 14));
            }
            return Total("INSERT INTO 口座情報テーブル VALUES (" + Marks(values.Count) + ")", values.ToArray());
        }

        private static string KindName(string kind)
        {
            switch (kind)
            {
                case "1": return "普通";
                case "2": return "当座";
                case "5": return "通知";
                default: return "その他";
            }
        }

        internal DBMoveBackup Receiver(string from, string to, string number)
        {
            return Total("INSERT INTO 受取人番号テーブル VALUES (?, ?, ?)", from, to, number);
        }

        /// <summary>
        /// A group of one kind (残高照会, 振込振替, 入出金明細, 通知入金, 通知支払) and its own table
        /// (prefix + number) with the given columns and rows.
        /// </summary>
        internal DBMoveBackup Group(string kind, string number, string name, DateTime updated, string columns, params object[][] rows)
        {
            Total("INSERT INTO " + kind + "グループ管理テーブル VALUES (?, ?, ?, ?)", number, name, updated.Date, new DateTime(1899, 12, 30) + updated.TimeOfDay);
            Total("CREATE TABLE " + kind + "グループテーブル" + number + " (" + columns + ")");
            foreach (object[] row in rows)
            {
                Total("INSERT INTO " + kind + "グループテーブル" + number + " VALUES (" + Marks(row.Length) + ")", row);
            }
            return this;
        }

        internal DBMoveBackup AccessPoint(string number, string area, string zone)
        {
            constant.Add("INSERT INTO アクセスポイントテーブル VALUES (?, ?, ?)");
            constantValues.Add(new object[] { number, area, zone });
            return this;
        }

        private static string Marks(int count)
        {
            return string.Join(", ", Enumerable.Repeat("?", count));
        }

        /// <summary>The cells of an encrypted password (length + 1 bytes), or empty cells for none.</summary>
        private static IEnumerable<object> Cells(string password, int length)
        {
            return password == null
                ? Enumerable.Repeat((object)DBNull.Value, length + 1)
                : Encrypt(password, length).Select(b => (object)(int)b);
        }

        /// <summary>
        /// The old system's password cells, made so that DBMoveBusiness.RestoreEncryptedData(cells,
        /// length) gives <paramref name="text"/> back: its three steps (pair swap, type-1 mask from
        /// position 0, type-2 mask from the position held in the last byte) run backwards. Position
        /// length - 1 holds the character count; a count above length - 2 is refused by the restore,
        /// which <see cref="Undecryptable"/> uses.
        /// </summary>
        internal static byte[] Encrypt(string text, int length, int count = -1)
        {
            byte[] xor1 = Encoding.ASCII.GetBytes("0918273645");
            byte[] xor2 = { 36, 85, 95, 72, 159, 2, 220, 23, 99, 142 };
            byte[] data = new byte[length + 1];
            for (int i = 0; i < text.Length; i++)
            {
                data[i] = (byte)text[i];
            }
            const int start = 3;
            data[length - 1] = (byte)(count < 0 ? text.Length : count);
            data[length] = start;
            for (int i = length - 1; i >= 0; i--)
            {
                data[i] ^= xor2[(start + length - 1 - i) % 10];
            }
            for (int i = length; i >= 0; i--)
            {
                data[i] ^= xor1[(length - i) % 10];
            }
            for (int i = length; i >= 1; i -= 2)
            {
                byte swap = data[i];
                data[i] = data[i - 1];
                data[i - 1] = swap;
            }
            return data;
        }

        /// <summary>Cells of a PIN whose character count is out of range, so it cannot be restored.</summary>
        private static object[] Undecryptable(int length)
        {
            return Encrypt("", length, length - 1).Select(b => (object)(int)b).ToArray();
        }

        /// <summary>
        /// Writes ASTBKUP.ASB, ASConst.as_ and (with <see cref="Ini"/>) ASTBKUP.in_ into
        /// <paramref name="folder"/> and returns the path of the .ASB file.
        /// </summary>
        internal string WriteTo(string folder)
        {
            Directory.CreateDirectory(folder);
            string asb = Path.Combine(folder, "ASTBKUP.ASB");
            File.WriteAllBytes(asb, Szdd(Database(total, totalValues)));
            File.WriteAllBytes(Path.Combine(folder, "ASConst.as_"), Szdd(Database(constant, constantValues)));
            string ini = Path.Combine(folder, "ASTBKUP.in_");
            File.Delete(ini);
            if (Ini != null)
            {
                File.WriteAllBytes(ini, Szdd(Encoding.UTF8.GetBytes(Ini)));
            }
            return asb;
        }

        private static byte[] Database(List<string> statements, List<object[]> values)
        {
            string file = Path.GetTempFileName();
            try
            {
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
                {
                    connection.Open();
                    using (SqliteTransaction transaction = connection.BeginTransaction())
                    {
                        for (int i = 0; i < statements.Count; i++)
                        {
                            using (SqliteCommand command = new SqliteCommand(statements[i], connection, transaction))
                            {
                                foreach (object value in values[i])
                                {
                                    object stored = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : value is bool ? ((bool)value ? 1 : 0) : value;
                                    command.Parameters.Add(new SqliteParameter { Value = stored });
                                }
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                return File.ReadAllBytes(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// MS COMPRESS (SZDD, mode 'A') with literal blocks only: a flag byte 0xFF (eight
        /// literals), then up to eight bytes, as stubs/native/lz32.c expands it.
        /// </summary>
        internal static byte[] Szdd(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            output.Write(new byte[] { (byte)'S', (byte)'Z', (byte)'D', (byte)'D', 0x88, 0xF0, 0x27, 0x33, (byte)'A', 0 }, 0, 10);
            output.Write(BitConverter.GetBytes(data.Length), 0, 4);
            for (int i = 0; i < data.Length; i += 8)
            {
                output.WriteByte(0xFF);
                output.Write(data, i, Math.Min(8, data.Length - i));
            }
            return output.ToArray();
        }
    }
}
