/*
 * Tests TorreVan's business functions directly, without any screen. The constructor rebuilds the
 * program folder from the schema and signs in as ADMIN before every fact. Each fact then writes
 * through PBSBusiness, PBSIniFileIO, PBSCOMSettingLoader or PBSCOMLogFile and reads the result
 * back with TestEnvironment.Scalar. xUnit builds a new instance for each fact, and parallel runs
 * are switched off for the assembly, so no fact sees another's rows or files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// TorreVan's own functions on a fresh database made from the schema.
    /// </summary>
    public class TorreVanTests
    {
        /// <summary>
        /// Runs before every fact because xUnit creates the class anew for each one.
        /// </summary>
        public TorreVanTests()
        {
            TestEnvironment.FreshDatabase();
            // The sign-in has to succeed: the operate log fact expects User_ID "ADMIN" and
            // User_DIV "1" on the rows it writes.
            Assert.True(PBSZenginFunction.GetUserSecurityInfo("ADMIN"));
        }

        [Fact]
        public void SettingRowsAreWrittenOnceAndUpdatedInPlace()
        {
            // Before any write, the default "0" comes back. The write of "1" and then "2" must
            // update the one ENV row in place, so the count below stays 1 rather than 2.
            Assert.Equal("0", PBSBusiness.ReadIniTableData("ENV", "AutoMode", "0"));
            PBSBusiness.WriteIniTableData("ENV", "AutoMode", "1");
            PBSBusiness.WriteIniTableData("ENV", "AutoMode", "2");
            Assert.Equal("2", PBSBusiness.ReadIniTableData("ENV", "AutoMode", "0"));
            Assert.Equal(1, Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(*) FROM T_Setting_Info WHERE Section_Name = ?", "ENV")));
            // SchemaVersion is already in the settings table of a fresh database, so it reads back
            // without being written here.
            Assert.Equal("7.00", PBSBusiness.ReadIniTableData("DataBase", "SchemaVersion", ""));
        }

        [Fact]
        public void OperateLogKeepsTheNewestLogTblRows()
        {
            // The limit is written to syscon.ini, not to the settings table. With 3 as the limit,
            // five writes leave 操作3 to 操作5, and 操作1 and 操作2 are trimmed.
            PBSIniFileIO.WriteIniData("DataSave", "LogTbl", "3");
            for (int i = 1; i <= 5; i++)
            {
                PBSBusiness.WriteDeleteOperateLog("集合入金", "操作" + i);
            }
            Assert.Equal(3, Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(*) FROM T_Operate_Log")));
            Assert.Equal(0, Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(*) FROM T_Operate_Log WHERE Operate_Name = ?", "操作2")));
            Assert.Equal("ADMIN", TestEnvironment.Scalar("SELECT User_ID FROM T_Operate_Log WHERE Operate_Name = ?", "操作5"));
            Assert.Equal("1", TestEnvironment.Scalar("SELECT User_DIV FROM T_Operate_Log WHERE Operate_Name = ?", "操作5"));
        }

        [Fact]
        public void BalanceDataIsKeptPerAccountAndInquiryKind()
        {
            // A fixed request time, so the datetime read back can be compared exactly.
            DateTime asked = new DateTime(2026, 12, 14, 9, 30, 0);
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                // The key is account 7 with inquiry division "1". GetBalanceData later finds the
                // row by that same pair.
                PBSBalanceData sameDay = new PBSBalanceData(7, "1");
                sameDay.BalanceREQDatetime = asked;
                sameDay.Balance = 500000;
                sameDay.BalanceDIV = "預金残高";
                sameDay.DrawMoneyDIV = "1";
                sameDay.DrawMoney = 200000;
                // From the balance 500000 and the draw 200000 in mode "1", PaidBalance comes to
                // 200000, the smaller of the two, as the calculation fact also shows with 150000
                // against 200000.
                sameDay.PaidBalance = PBSBusiness.CalcPaidBalance(sameDay.BalanceDIV, sameDay.Balance, sameDay.DrawMoneyDIV, sameDay.DrawMoney);
                PBSBusiness.SetBalanceData(database, sameDay);
                // The second SetBalanceData on the same key must replace the first: the read gets
                // 450000. PaidBalance stays 200000 because it is not worked out again after
                // Balance changes.
                sameDay.Balance = 450000;
                PBSBusiness.SetBalanceData(database, sameDay);

                PBSBalanceData read = new PBSBalanceData(7, "1");
                PBSBusiness.GetBalanceData(database, read);
                Assert.Equal(450000L, read.Balance);
                Assert.Equal(200000L, read.PaidBalance);
                Assert.Equal(asked, read.BalanceREQDatetime);
                Assert.Equal("預金残高", read.BalanceDIV);

                // DeleteBalanceData is given only the account. After it, a read on that key leaves
                // Balance null rather than failing.
                PBSBusiness.DeleteBalanceData(database, 7);
                PBSBalanceData gone = new PBSBalanceData(7, "1");
                PBSBusiness.GetBalanceData(database, gone);
                Assert.Null(gone.Balance);
            }
        }

        [Fact]
        public void PaidBalanceFollowsTheBalanceKindAndDrawMode()
        {
            // A null balance gives a null result whatever the draw mode.
            Assert.Null(PBSBusiness.CalcPaidBalance("預金残高", null, "1", 100));
            // A 融資残高 balance comes back negated, 300000 giving -300000. A 残高 balance of -5 comes
            // back unchanged.
            Assert.Equal(-300000L, PBSBusiness.CalcPaidBalance("融資残高", 300000, "1", 100));
            Assert.Equal(-5L, PBSBusiness.CalcPaidBalance("残高", -5, "1", 100));
            Assert.Equal(150000L, PBSBusiness.CalcPaidBalance("貯金残高", 150000, "1", 200000));
            // Mode "2" gives 0 when the draw exceeds the balance (100000 against 200000). Mode "3"
            // gives the balance less the draw: 500000 - 200000 = 300000.
            Assert.Equal(0L, PBSBusiness.CalcPaidBalance("預金残高", 100000, "2", 200000));
            Assert.Equal(300000L, PBSBusiness.CalcPaidBalance("預金残高", 500000, "3", 200000));
            Assert.Equal(500000L, PBSBusiness.CalcPaidBalance("預金残高", 500000, "0", null));
            // Mode "0" with no draw gives the whole balance for 預金残高, and 0 for a balance kind
            // outside the known ones.
            Assert.Equal(0L, PBSBusiness.CalcPaidBalance("その他", 500000, "0", null));
        }

        [Fact]
        public void ResultGroupDeletesRemoveOnlyThatGroup()
        {
            // Each delete function is paired with the table stem of its kind. A result group of
            // that kind spans a manage table, a detail table and a balance table.
            Dictionary<string, Action<int, PBSDatabase>> kinds = new Dictionary<string, Action<int, PBSDatabase>>
            {
                { "Transfer", PBSBusiness.DeleteGroupRKTransfer },
                { "Deposit", PBSBusiness.DeleteGroupRKDeposit },
                { "Paid", PBSBusiness.DeleteGroupRKPaid },
            };
            foreach (KeyValuePair<string, Action<int, PBSDatabase>> kind in kinds)
            {
                string[] tables = { "T_Group_RK_Manage_" + kind.Key, "T_Group_RK_Detail_" + kind.Key, "T_Group_RK_" + kind.Key + "_Balance" };
                foreach (string table in tables)
                {
                    foreach (int group in new[] { 1, 2 })
                    {
                        // Only Result_Group_NO is set. Each of the three tables gets one row for
                        // group 1 and one for group 2.
                        TestEnvironment.Scalar("INSERT INTO " + table + " (Result_Group_NO) VALUES (?)", group);
                    }
                }
                using (PBSDatabase database = new PBSDatabase())
                {
                    database.DBOpen(PBSBusiness.GetConnectionString());
                    // The delete function works on a database it is handed already open. It is
                    // given group number 1.
                    kind.Value(1, database);
                }
                foreach (string table in tables)
                {
                    // Group 1 must be gone from all three tables, while group 2's row must survive
                    // in each.
                    Assert.Equal(0, Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(*) FROM " + table + " WHERE Result_Group_NO = ?", 1)));
                    Assert.Equal(1, Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(*) FROM " + table + " WHERE Result_Group_NO = ?", 2)));
                }
            }
        }

        [Fact]
        public void LineSettingsComeFromSysconOnlyForLinesInUse()
        {
            // HU is switched on and SPC off, so Load("0") returns HU's settings and Load("1")
            // returns null.
            PBSIniFileIO.WriteIniData("HU", "Use", "1");
            PBSIniFileIO.WriteIniData("SPC", "Use", "0");
            PBSIniFileIO.WriteIniData("HU", "ComPort", "3");
            PBSIniFileIO.WriteIniData("HU", "Pbx", "1");
            PBSIniFileIO.WriteIniData("ENV", "LogLevel", "Debug");
            COMIF.ComSetting hu = PBSCOMSettingLoader.Load("0");
            Assert.Equal(3, hu.Comport);
            Assert.True(hu.HUPbx);
            // TelNo1 is not written here, so it comes from the syscon.ini that FreshDatabase lays.
            Assert.Equal("000,000,5550100", hu.TelNo1);
            // The text "Debug" from the ENV section comes back as the LogLevel enum's integer
            // value.
            Assert.Equal((int)LogLevel.Debug, hu.LogLevel);
            // The program builds Windows paths with backslashes. The test converts them with
            // ToLocal only where it touches the files itself.
            Assert.EndsWith(@"Data\HU\ComTraceLog", hu.ComTraceLogFileName);
            Assert.Null(PBSCOMSettingLoader.Load("1"));
        }

        [Fact]
        public void LineLogFilesAreImportedInOrderAndRemoved()
        {
            string folder = TestEnvironment.ToLocal(PBSBusiness.GetFolderPathHUCOM(DivideMark.Add));
            Directory.CreateDirectory(folder);
            DateTime now = new DateTime(2026, 12, 14, 10, 0, 0);
            // Records are written with BinaryFormatter, one Serialize per record, into files
            // opened for append, as the line library writes them.
            BinaryFormatter formatter = new BinaryFormatter();
            for (int i = 1; i <= 3; i++)
            {
                // The line library appends one record at a time and closes the file in between.
                using (FileStream stream = new FileStream(folder + "ComTraceLog", FileMode.Append))
                {
                    formatter.Serialize(stream, new COMIF.ComTraceLogFile { DateNow = now, Details = "送信" + i });
                }
            }
            using (FileStream stream = new FileStream(folder + "ComErrorLog", FileMode.Append))
            {
                formatter.Serialize(stream, new COMIF.ComErrorLogFile { DateNow = now, ScreenImage = "エラー画面" });
            }

            // The import reads every record of both files, stores them under COM_Type "0" (the HU
            // folder) and deletes the files. The third trace record lands at Trace_SEQ 3, so the
            // numbering follows the order in the file.
            PBSCOMLogFile.ImportComLogFiles();

            Assert.False(File.Exists(folder + "ComTraceLog"));
            Assert.False(File.Exists(folder + "ComErrorLog"));
            Assert.Equal("送信3", TestEnvironment.Scalar("SELECT Trace_Data FROM T_COM_Trace_Log WHERE COM_Type = ? AND Trace_SEQ = ?", "0", 3));
            Assert.Equal("エラー画面", TestEnvironment.Scalar("SELECT Receive_Data FROM T_COM_Error_Log WHERE COM_Type = ?", "0"));
        }
    }
}
