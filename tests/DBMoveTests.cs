/*
 * Two tests drive the move wizard, built by reflection, against a backup that DBMoveBackup writes
 * to a temp folder. The constructor resets the database, saves the bytes of the sister system's
 * file and clears the backup folder. Dispose writes those bytes back and deletes the .ikou file
 * and the folder. One test completes the move and checks banks, accounts, groups, ini settings,
 * users and fees; the other makes the account step fail and checks that both stores are left as
 * before. A DialogDriver answers the dialogs, and small query helpers read the results back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PCBank.FBWCommon;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// PBS_DBMove's wizard (DBMoveForm) on an old system's backup made by the test: the pages are
    /// stepped with the wizard's own buttons, the backup's path is put where the file dialog puts
    /// it, and the message boxes are answered as a user would. The data comes from PBSANSER's first
    /// start (PBSSetup.Prepare): Data\Astotal.dat, Init\Astotal.dat and Init\syscon.ini.
    /// </summary>
    public class DBMoveTests : IDisposable
    {
        /// <summary>
        /// Update time of every group; the first test expects it back with the seconds cut
        /// (10:20:45 stored as 10:20:00), and its date in the settings as the account update time.
        /// </summary>
        private static readonly DateTime Updated = new DateTime(2019, 3, 31, 10, 20, 45);

        /// <summary>
        /// Both tests write their backup here, and Dispose deletes it recursively.
        /// </summary>
        private readonly string backupFolder = Path.Combine(Path.GetTempPath(), "DBMoveTests");
        /// <summary>
        /// The sister system's file sits under the root of the drive the program starts from. Its
        /// bytes are saved at construction and restored in Dispose, and the .ikou file next to it
        /// must not remain after either test.
        /// </summary>
        private readonly string sisterFile = Path.Combine(Path.GetPathRoot(Application.StartupPath), "OBVATRO_PBS", "FB", "ZENGIN", "PCBank.dat");
        private readonly byte[] sisterBefore;

        public DBMoveTests()
        {
            // A fresh database for every test, so counts in the first test, such as 3 branches or
            // 4 accounts, come from the backup alone.
            TestEnvironment.FreshDatabase();

            // The sister system's file as the other tests expect it (made from its seed if absent).
            Assert.True(new GetBankGroupInfo().GetInfo());
            // Read after GetInfo, so the saved bytes include the file GetInfo may have just made;
            // the rollback test compares the file with them byte for byte.
            sisterBefore = File.ReadAllBytes(sisterFile);
            // A leftover folder is removed so WriteTo starts from an empty one.
            if (Directory.Exists(backupFolder))
            {
                Directory.Delete(backupFolder, true);
            }
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test, so the sister file is put back even when an
            // assert fails midway. File.Delete does nothing when the .ikou file is absent.
            File.WriteAllBytes(sisterFile, sisterBefore);
            File.Delete(sisterFile + ".ikou");
            Directory.Delete(backupFolder, true);
        }

        /// <summary>Banks, branches, users, fees, receivers and access points both cases share.</summary>
        private static DBMoveBackup Masters()
        {
            // Being a long, it makes every base-amount array below infer long[]; the first test
            // expects it read back unchanged as the second base of bank 0811.
            long stopper = 99999999999;
            // For bank 0811's third fee row, the bases end at the stopper in third place. The test
            // therefore expects fee 3 as 630 and fee 4 as 0, although 630 is also given fourth.
            return new DBMoveBackup()
                .User("山田", "0", 1, 1, "PASS01", "KENRI9")
                .User("TANAKA", "1", 1, 0, "tanaka22", null)
                .Fee("0811", 1, "1", new[] { 29999, stopper, 0, 0, 0 }, new long[] { 105, 210, 210, 0, 0 })
                .Fee("0811", 1, "2", new[] { stopper, 0, 0, 0, 0 }, new long[] { 0, 0, 0, 0, 0 })
                .Fee("0811", 1, "3", new[] { 9999, 29999, stopper, 0, 0 }, new long[] { 315, 420, 630, 630, 0 })
                .Fee("0812", 2, "3", new[] { 29999, stopper, 0, 0, 0 }, new long[] { 440, 660, 660, 0, 0 })
                // A base amount of 7 digits that is not the stopper: left out of the sister system.
                .Fee("0813", 1, "1", new[] { 1000000, stopper, 0, 0, 0 }, new long[] { 100, 200, 200, 0, 0 })
                .Bank("0811", "東都中央銀行", "ﾄｳﾄﾁﾕｳｵｳ", "2", "05", "001", "本店営業部", "ﾎﾝﾃﾝｴｲｷﾞｮｳﾌﾞ")
                .Bank("0811", "東都中央銀行", "ﾄｳﾄﾁﾕｳｵｳ", "2", "05", "101", "東京支店", "ﾄｳｷｮｳ")
                .Bank("0812", "若葉銀行", "ﾜｶﾊﾞ", null, null, "200", "大阪支店", "ｵｵｻｶ")
                .Receiver("A001", "A002", "R0001")
                .Receiver("A001", "A003", "R0002")
                .Receiver("A003", "A001", "R0003")
                .Total("INSERT INTO R_口座管理テーブル VALUES (?)", Updated.Date)
                .AccessPoint("01", "関東", "東京")
                .AccessPoint("02", "関西", "大阪");
        }

        [Fact]
        public void WizardMovesTheOldBackupIntoTheDatabaseAndTheSisterSystem()
        {
            // A004 differs from A001 in its second field; it is still counted among the four rows
            // of M_Account, but the balance group comes back with A001 and A002 only.
            DBMoveBackup backup = Masters()
                .Account("A001", "0", "0811", "001", "1", "1234567", false, "1234", "567890", null, "2468")
                .Account("A002", "0", "0812", "200", "2", "7654321", true, null, null, null, null)
                .Account("A003", "0", "0811", "101", "5", "1111111", false, null, null, null, null)
                .Account("A004", "1", "0811", "001", "1", "2222222", false, null, null, null, null)
                .Group("残高照会", "1", "残高グループ", Updated, "口座コード TEXT", new object[] { "A001" }, new object[] { "A002" }, new object[] { "A004" })
                .Group("入出金明細", "1", "明細グループ", Updated, "口座コード TEXT", new object[] { "A002" })
                .Group("振込振替", "1", "振込グループ", Updated,
                    "出金口座コード TEXT, 入金口座コード TEXT, 指定額 CURRENCY, 都度入金フラグ BIT, 手数料負担 TEXT, 入金先口座名 TEXT, 振込メッセージ TEXT",
                    new object[] { "A001", "A002", 10000L, false, "先方", "ｱｵﾊﾞ ﾀﾛｳ", "4ｶﾞﾂﾌﾞﾝ" },
                    new object[] { "A001", "A002", 5000L, true, "当方", "ｱｵﾊﾞ ｼﾞﾛｳ", "" })
                .Group("通知入金", "1", "通知入金グループ", Updated, "出金口座コード TEXT, 入金口座コード TEXT", new object[] { "A001", "A003" })
                .Group("通知支払", "1", "通知支払グループ", Updated, "出金口座コード TEXT, 入金口座コード TEXT", new object[] { "A003", "A001" });
            // Old-style ini. The test expects YES/NO back as 1/0 under new key names, AutoMode
            // moved into the settings table, and the SPC PbxNo read back empty although 8 is
            // given.
            backup.Ini = "[Default]\r\nVersion=3.10\r\nAutoMode=YES\r\n[HU]\r\nTerminalver=32120199\r\nLineHU=YES\r\nMainDialNo1=03,123,4567890\r\nCommPort=2\r\nCommSpeed=9600\r\nHUPbx=YES\r\nHUPbxNo=9,\r\n[SPC]\r\nLineSPC=NO\r\nSPCPbx=NO\r\nSPCPbxNo=8\r\n";
            // WriteTo returns the backup file's path, which is typed into the wizard.
            string asb = backup.WriteTo(backupFolder);

            // The first matching answer wins, so message boxes get OK. Any other form that is not
            // the wizard, such as the file dialog that 参照 opens, is closed, which cancels it.
            using (DialogDriver driver = new DialogDriver()
                .On(IsMessageBox, box => DialogDriver.Press(box, "OK"))
                .On(form => form.GetType().Name != "DBMoveForm", form => form.Close()))
            using (Form wizard = Wizard())
            {
                // With browseFirst the file dialog is opened, and the driver records it under its
                // caption ファイルを開く.
                RunWizard(wizard, asb, true);

                Assert.Contains(driver.Seen, text => text.StartsWith("ファイルを開く|"));

                // Rows the checks leave out (A004 in a balance group, bank 0813's fees) are named.
                Assert.Contains(driver.Seen, text => text.Contains("W0087:"));
                // On success the next button is hidden, finish is enabled and the progress bar
                // stands at its maximum.
                Assert.False(DialogDriver.Find<Button>(wizard, "nextButton").Visible);
                Assert.True(DialogDriver.Find<Button>(wizard, "finishButton").Enabled);
                ProgressBar bar = DialogDriver.Find<ProgressBar>(wizard, "moveStateProgressBar");
                Assert.Equal(bar.Maximum, bar.Value);
                DialogDriver.Find<Button>(wizard, "finishButton").PerformClick();
                // Finish must leave neither temporary database copy in the temp folder.
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "tmpNewAsTotal.dat")));
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "tmpOldAsTotal.dat")));
            }

            // The new database, swapped into Data\.
            Assert.Equal("ﾄｳﾄﾁﾕｳｵｳ|2|05", Row("SELECT Bank_Name_Kana & '|' & Connection_DIV & '|' & Access_NO FROM M_Bank WHERE Bank_CD = ?", "0811"));
            // Bank 0812 has no connection values in the backup; the move is expected to fill them
            // as 1 and 01.
            Assert.Equal("若葉銀行|1|01", Row("SELECT Bank_Name & '|' & Connection_DIV & '|' & Access_NO FROM M_Bank WHERE Bank_CD = ?", "0812"));
            Assert.Equal(3, Count("M_Branch"));
            Assert.Equal("東京支店", Row("SELECT Branch_Name FROM M_Branch WHERE Bank_CD = ? AND Branch_NO = ?", "0811", "101"));
            Assert.Equal("関西|大阪", Row("SELECT Area_Name & '|' & Zone_Name FROM M_Access_Point WHERE Access_Point_NO = ?", "02"));

            Assert.Equal(4, Count("M_Account"));
            DataRow a001 = Table("SELECT * FROM M_Account WHERE Account_CD = ?", "A001").Rows[0];
            // A001's kind 1 is expected both as Yokin_Kind_CD and, two digits wide, as 01 in
            // Original_Yokin_Kind_CD.
            Assert.Equal("1|01|0811|001|1234567", string.Join("|", a001["Yokin_Kind_CD"], a001["Original_Yokin_Kind_CD"], a001["Bank_CD"], a001["Branch_NO"], a001["Account_NO"]));
            // Passwords are stored encrypted and DecryptTextPBS reads them back. The given inquiry
            // PIN has DIV 1; the missing cancel PIN has DIV 0 and decrypts to an empty string.
            Assert.Equal("1", a001["Inquiry_Password_DIV"]);
            Assert.Equal("1234", PBSBusiness.DecryptTextPBS((string)a001["Inquiry_Password"]));
            Assert.Equal("567890", PBSBusiness.DecryptTextPBS((string)a001["Transfer_Password"]));
            Assert.Equal("0", a001["Cancel_Password_DIV"]);
            Assert.Equal("", PBSBusiness.DecryptTextPBS((string)a001["Cancel_Password"]));
            Assert.Equal("2468", PBSBusiness.DecryptTextPBS((string)a001["Approval_Password"]));
            Assert.Equal("1", Row("SELECT Each_Transfer_Flag FROM M_Account WHERE Account_CD = ?", "A002"));
            // Receiver and group rows refer to accounts by the Account_ID that the move assigns,
            // so the codes are first turned into IDs.
            int id1 = AccountId("A001"), id2 = AccountId("A002"), id3 = AccountId("A003");
            Assert.Equal("R0001", Row("SELECT Receiver_NO FROM M_Receiver_NO WHERE From_Account_ID = ? AND To_Account_ID = ?", id1, id2));
            Assert.Equal(3, Count("M_Receiver_NO"));

            // The five kinds of groups, their update time to the minute.
            foreach (string kind in new[] { "Balance", "Transfer", "IO", "Deposit", "Paid" })
            {
                // Every kind of group is checked for the same update time with the seconds set to
                // zero.
                Assert.Equal(new DateTime(2019, 3, 31, 10, 20, 0), Row("SELECT Update_Datetime FROM T_Group_Manage_" + kind + " WHERE Group_NO = ?", "1"));
            }
            Assert.Equal("振込グループ", Row("SELECT Group_Name FROM T_Group_Manage_Transfer WHERE Group_NO = ?", "1"));
            Assert.Equal(new[] { id1, id2 }, Ids("SELECT Account_ID FROM T_Group_Detail_Balance WHERE Group_NO = ? ORDER BY Account_ID", "1"));
            Assert.Equal(new[] { id2 }, Ids("SELECT Account_ID FROM T_Group_Detail_IO WHERE Group_NO = ?", "1"));
            // The two transfer rows differ in the BIT field: false becomes Transfer_Method 0 with
            // 先方 as Fee_Share 2; true becomes 1 with 当方 as 1.
            Assert.Equal("0|10000|2|ｱｵﾊﾞ ﾀﾛｳ|4ｶﾞﾂﾌﾞﾝ", Row("SELECT Transfer_Method & '|' & DES_Money & '|' & Fee_Share & '|' & In_Account_Name & '|' & Transfer_Message FROM T_Group_Detail_Transfer WHERE Out_Account_ID = ? AND In_Account_ID = ? AND Transfer_Method = ?", id1, id2, "0"));
            Assert.Equal("1|5000|1", Row("SELECT Transfer_Method & '|' & DES_Money & '|' & Fee_Share FROM T_Group_Detail_Transfer WHERE Out_Account_ID = ? AND In_Account_ID = ? AND Transfer_Method = ?", id1, id2, "1"));
            Assert.Equal(new[] { id3 }, Ids("SELECT In_Account_ID FROM T_Group_Detail_Deposit WHERE Out_Account_ID = ?", id1));
            Assert.Equal(new[] { id1 }, Ids("SELECT In_Account_ID FROM T_Group_Detail_Paid WHERE Out_Account_ID = ?", id3));

            // The settings: T_Setting_Info and the old ini keys under their new names in syscon.ini.
            Assert.Equal("1", PBSBusiness.ReadIniTableData("ENV", "AutoMode", ""));
            Assert.Equal("2019/03/31", PBSBusiness.ReadIniTableData("UpdateTime", "Account", ""));
            Assert.Equal("7.00", PBSBusiness.ReadIniTableData("DataBase", "SchemaVersion", ""));
            Assert.Equal("32120199", PBSIniFileIO.ReadIniData("Default", "Terminalver", ""));
            // The HU values in key order: LineHU YES becomes Use 1, CommPort 2 becomes ComPort,
            // HUPbx YES becomes Pbx 1, and HUPbxNo keeps its trailing comma.
            Assert.Equal("1|03,123,4567890|2|9600|1|9,", string.Join("|", new[] { "Use", "MainDialNo", "ComPort", "ComSpeed", "Pbx", "PbxNo" }.Select(key => PBSIniFileIO.ReadIniData("HU", key, ""))));
            // The default "?" would show for a missing key, so an empty third value means PbxNo is
            // present but empty.
            Assert.Equal("0|0|", string.Join("|", new[] { "Use", "Pbx", "PbxNo" }.Select(key => PBSIniFileIO.ReadIniData("SPC", key, "?"))));

            // The sister system: the users (their id is the old operator name) and the fee tables.
            GetUserInfo user = new GetUserInfo { GetUserID = "山田" };
            Assert.True(user.GetInfo());
            // 山田 comes back with all four rights set to 1. TANAKA's null rights password comes
            // back empty, with admin and each-transfer 0 and refer and transfer 1.
            Assert.Equal("PASS01|KENRI9|1|1|1|1", string.Join("|", user.UserInfo.Password, user.UserInfo.KenriPassword, user.UserInfo.AdminKengen, user.UserInfo.ReferKengen, user.UserInfo.TransKengen, user.UserInfo.EachTransKengen));
            user = new GetUserInfo { GetUserID = "TANAKA" };
            Assert.True(user.GetInfo());
            Assert.Equal("tanaka22||0|1|1|0", string.Join("|", user.UserInfo.Password, user.UserInfo.KenriPassword, user.UserInfo.AdminKengen, user.UserInfo.ReferKengen, user.UserInfo.TransKengen, user.UserInfo.EachTransKengen));
            GetChargeInfo fees = new GetChargeInfo();
            Assert.True(fees.GetInfo());
            // Only two banks are listed: bank 0813's fee row has a seven-digit base that is not
            // the stopper and is left out, the case the W0087 message names.
            Assert.Equal(new[] { "0811", "0812" }, fees.ChargeInfo.Select(c => c.BankCode).ToArray());
            GetChargeInfo.strChargeInfo bank = fees.ChargeInfo[0];
            Assert.Equal(1, bank.CalcType);
            Assert.Equal("29999 105 99999999999 210 0 0", string.Join(" ", bank.ChargeFeeInfo_dd.BaseMoney1, bank.ChargeFeeInfo_dd.ChargeFee1, bank.ChargeFeeInfo_dd.BaseMoney2, bank.ChargeFeeInfo_dd.ChargeFee2, bank.ChargeFeeInfo_dd.BaseMoney3, bank.ChargeFeeInfo_dd.ChargeFee3));
            Assert.Equal(630, bank.ChargeFeeInfo_t.ChargeFee3);
            Assert.Equal(0, bank.ChargeFeeInfo_t.ChargeFee4);
            // The .ikou file must be gone after a finished move, as it must after a rollback.
            Assert.False(File.Exists(sisterFile + ".ikou"));
        }

        [Fact]
        public void StepThatFailsRollsBackTheDatabaseAndTheSisterSystem()
        {
            // A backup without its .in_ file: the old version is told by the tables and fields.
            string asb = Masters()
                .Account("A001", "0", "0811", "001", "1", "1234567", false, "1234", null, null, null)
                .Account("A002", "0", "0812", "200", "2", "7654321", true, null, null, null, null, brokenInquiryPin: true)
                .Group("残高照会", "1", "残高グループ", Updated, "口座コード TEXT", new object[] { "A001" })
                .WriteTo(backupFolder);
            // Data already in use, which the user agrees to overwrite.
            TestEnvironment.Scalar("INSERT INTO M_Account (Account_CD, Bank_CD) VALUES (?, ?)", "OLD1", "0999");

            // Only boxes captioned 確認 are answered Yes; because the first matching answer wins,
            // every other message box gets OK.
            using (DialogDriver driver = new DialogDriver()
                .On(box => IsMessageBox(box) && box.Text == "確認", box => DialogDriver.Press(box, "Yes"))
                .On(IsMessageBox, box => DialogDriver.Press(box, "OK")))
            using (Form wizard = Wizard())
            {
                RunWizard(wizard, asb);

                // The run must show these three message codes; their texts are not checked.
                Assert.Contains(driver.Seen, text => text.Contains("Q0014:"));
                Assert.Contains(driver.Seen, text => text.Contains("Q0003:"));
                Assert.Contains(driver.Seen, text => text.Contains("E0006:"));
                // Users, fees, banks, branches and access points had moved when the accounts failed.
                Assert.Equal(5, DialogDriver.Find<ProgressBar>(wizard, "moveStateProgressBar").Value);
                Assert.True(DialogDriver.Find<Button>(wizard, "cancelButton").Enabled);
                Assert.False(DialogDriver.Find<Button>(wizard, "nextButton").Enabled);

                // The log's path comes from DBMoveLog's non-public static GetLogFileName through
                // reflection and is passed through TestEnvironment.ToLocal before the file is
                // read.
                string log = File.ReadAllText(TestEnvironment.ToLocal((string)Type.GetType("PBS_DBMove.DBMoveLog, PBS_DBMove", true)
                    .GetMethod("GetLogFileName", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null)));
                Assert.Contains("照会暗証番号の復号化に失敗しました　【口座コード】A002", log);
                // The last line tagged 【Rollback】 must end with Result = True; TrimEnd strips the
                // \r that splitting on \n leaves behind.
                Assert.EndsWith("移行処理取消(全銀DB)　Result = True", log.Split('\n').Last(line => line.Contains("【Rollback】")).TrimEnd());

                // Cancelling after the failure must show Q0013 and leave the wizard closed or
                // hidden.
                DialogDriver.Find<Button>(wizard, "cancelButton").PerformClick();
                Assert.Contains(driver.Seen, text => text.Contains("Q0013:"));
                Assert.True(wizard.IsDisposed || !wizard.Visible);
            }

            // Neither the database in use nor the sister system kept anything of the migration.
            Assert.Equal(new[] { "OLD1" }, Texts("SELECT Account_CD FROM M_Account"));
            Assert.Equal(0, Count("M_Bank"));
            Assert.Equal(sisterBefore, File.ReadAllBytes(sisterFile));
            Assert.False(File.Exists(sisterFile + ".ikou"));
        }

        private static bool IsMessageBox(Form form)
        {
            // Compares the runtime type's short name, so a class of that name in any namespace
            // matches.
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>The wizard as Program.Main makes it after Q0008 (its ready check passed).</summary>
        private static Form Wizard()
        {
            // Passing true makes Type.GetType throw when the wizard's assembly or type cannot be
            // found, instead of returning null.
            Type type = Type.GetType("PBS_DBMove.DBMoveForm, PBS_DBMove", true);
            // Passing true lets Activator use a non-public constructor.
            Form wizard = (Form)Activator.CreateInstance(type, true);
            // Reads the non-public CanExecute property; the test stops here if it is false.
            Assert.True((bool)type.GetProperty("CanExecute", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard));
            return wizard;
        }

        /// <summary>
        /// Shows the wizard, goes "次へ" through the guidance pages, puts the backup's path where
        /// the file dialog puts the picked file, and goes "次へ" once more, which runs the job.
        /// </summary>
        private static void RunWizard(Form wizard, string asb, bool browseFirst = false)
        {
            // Show, not ShowDialog, so control returns to the test. DoEvents lets the first page
            // load before any click.
            wizard.Show();
            Application.DoEvents();
            Button next = DialogDriver.Find<Button>(wizard, "nextButton");
            // Two clicks pass the guidance pages, after which the file page must show its 参照
            // button.
            next.PerformClick();
            next.PerformClick();
            Assert.True(DialogDriver.Find<Button>(wizard, "fileSelectButton").Visible);
            if (browseFirst)
            {
                // A file name typed without its folder: 参照 opens the file dialog, which is cancelled.
                DialogDriver.Find<TextBox>(wizard, "fileSelectTextBox").Text = Path.GetFileName(asb);
                DialogDriver.Find<Button>(wizard, "fileSelectButton").PerformClick();
            }
            // The full path replaces whatever the box holds before the last click.
            DialogDriver.Find<TextBox>(wizard, "fileSelectTextBox").Text = asb;
            // This click runs the move. DoEvents then handles the messages still queued, including
            // the driver's timer ticks.
            next.PerformClick();
            Application.DoEvents();
        }

        private static object Row(string sql, params object[] values)
        {
            // Returns the raw object, which the asserts compare with strings, ints or DateTime as
            // the column gives.
            return TestEnvironment.Scalar(sql, values);
        }

        private static int Count(string table)
        {
            // The table name is joined into the SQL text, so only literal names are passed.
            return Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(*) FROM " + table));
        }

        private static int AccountId(string code)
        {
            return Convert.ToInt32(TestEnvironment.Scalar("SELECT Account_ID FROM M_Account WHERE Account_CD = ?", code));
        }

        private static DataTable Table(string sql, params object[] values)
        {
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = sql;
                foreach (object value in values)
                {
                    // Each value binds to the next ? in order, as Int when it is an int and as
                    // String otherwise.
                    statement.SqlParameterList.Add(new PBSSQLParameter(value is int ? SQLDbType.Int : SQLDbType.String, value));
                }
                DataTable table = new DataTable();
                database.FillDataTable(table, statement);
                return table;
            }
        }

        private static int[] Ids(string sql, params object[] values)
        {
            // Takes the first column of every row as an int, in the query's order.
            return Table(sql, values).Rows.Cast<DataRow>().Select(row => Convert.ToInt32(row[0])).ToArray();
        }

        private static string[] Texts(string sql, params object[] values)
        {
            // Takes the first column of every row as text, in the query's order.
            return Table(sql, values).Rows.Cast<DataRow>().Select(row => row[0].ToString()).ToArray();
        }
    }
}
