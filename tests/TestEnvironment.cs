using System;
using System.IO;
using TorreVan;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PBS.Tests
{
    /// <summary>
    /// The program keeps its data under a fixed folder (PBSBusiness.GetFolderPath*), so every test
    /// starts by laying a fresh database there, made from the schema that ships with TorreVan.
    /// </summary>
    internal static class TestEnvironment
    {
        internal static string ToLocal(string windowsPath)
        {
            return windowsPath.Replace('\\', '/');
        }

        /// <summary>
        /// The program's folder anew, as PBSANSER's first start lays it (database from the schema,
        /// syscon.ini, the grid layouts as they ship).
        /// </summary>
        internal static void FreshDatabase()
        {
            string programFolder = ToLocal(PBSBusiness.GetFolderPathCommonBase(DivideMark.None));
            if (Directory.Exists(programFolder))
            {
                Directory.Delete(programFolder, true);
            }
            PBSANSER.PBSSetup.Prepare();
        }

        /// <summary>
        /// Registers an account of the stand-in host ("bank-branch-kind-number", line HU) with the
        /// masters it needs, its PINs stored as the program stores them; gives back its Account_ID.
        /// </summary>
        internal static int RegisterAccount(string key, string inquiryPassword, string transferPassword, string comType = "0")
        {
            string[] part = key.Split('-');
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM M_Bank WHERE Bank_CD = ?", part[0])) == 0)
            {
                Scalar("INSERT INTO M_Bank (Bank_CD, Bank_Name, Bank_Name_Kana, Connection_DIV, Access_NO) VALUES (?, ?, ?, '1', '01')", part[0], "銀行" + part[0], "ｷﾞﾝｺｳ");
            }
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM M_Branch WHERE Bank_CD = ? AND Branch_NO = ?", part[0], part[1])) == 0)
            {
                Scalar("INSERT INTO M_Branch (Bank_CD, Branch_NO, Branch_Name, Branch_Name_Kana) VALUES (?, ?, ?, ?)", part[0], part[1], "支店" + part[1], "ｼﾃﾝ");
            }
            Scalar("INSERT INTO M_Account (Account_CD, Account_DIV, Bank_CD, Branch_NO, Yokin_Kind_CD, Original_Yokin_Kind_CD, Yokin_Kind, Yokin_Kind_Account_NO, Account_NO, Method_DIV, Each_Transfer_Flag, COM_Type, Subscriber_NO, Account_Name,"
                + " Inquiry_Password_DIV, Inquiry_Password, Transfer_Password_DIV, Transfer_Password, Cancel_Password_DIV, Cancel_Password, Approval_Password_DIV, Approval_Password)"
                + " VALUES (?, '0', ?, ?, ?, ?, ?, ?, ?, '0', '0', ?, '', ?, '1', ?, '1', ?, '0', NULL, '0', NULL)",
                key, part[0], part[1], part[2], part[2], part[2] == "5" ? "通知" : "普通", part[2] + part[3], part[3], comType, "ｺｳｻﾞ" + part[3],
                PBSBusiness.EncryptTextPBS(inquiryPassword), PBSBusiness.EncryptTextPBS(transferPassword));
            return Convert.ToInt32(Scalar("SELECT Account_ID FROM M_Account WHERE Account_CD = ?", key));
        }

        /// <summary>The stand-in host starts again from its seed accounts.</summary>
        internal static void FreshHost()
        {
            File.Delete("/OBVATRO_PBS/FB/HOST/Host.dat");
        }

        /// <summary>Runs one statement through the program's own database class.</summary>
        internal static object Scalar(string sql, params object[] values)
        {
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = sql;
                foreach (object value in values)
                {
                    SQLDbType type = value is int ? SQLDbType.Int : value is long ? SQLDbType.Int64 : value is bool ? SQLDbType.Boolean : value is DateTime ? SQLDbType.Date : SQLDbType.String;
                    statement.SqlParameterList.Add(new PBSSQLParameter(type, value));
                }
                return sql.StartsWith("SELECT") ? database.ExecuteScalar(statement) : database.ExecuteSql(statement);
            }
        }
    }
}
