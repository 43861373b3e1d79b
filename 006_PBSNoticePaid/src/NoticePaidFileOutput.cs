/*
 * Exports the rows of one result group to a CSV file in Shift-JIS: either account balance rows or
 * notice-deposit payment detail rows. Execute is the entry point. It picks the target and runs a
 * COUNT query first. On zero rows it logs a warning, shows an information box and returns false
 * without creating the file. Otherwise it opens the file for overwrite, writes the optional quoted
 * header row, then writes one line per database row. Each header writer must match its data writer
 * in column count and order: 16 columns for balances, 30 for payment details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using TorreVan;
using PBS_UIApplication;
using PBS_Message;
namespace PBS_NoticePaid
{
    class NoticePaidFileOutput
    {

        /// <summary>
        /// Returns true once a file has been written and false when the chosen target has no rows
        /// for resultGroupNO. Any target other than Balance takes the payment-detail path. The
        /// count check runs before a StreamWriter is created, so an existing file at fileName is
        /// left untouched when there is nothing to export.
        /// </summary>
        internal static bool Execute(
            PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget,
            string fileName,
            bool columnNameFlag,
            int resultGroupNO,
            string sortInformation)
        {
            if (outPutTarget == PBSFileOutputMessageForm.OutPutTargetDiv.Balance)
            {
                // The count only decides whether to export. The data query joins and removes
                // duplicates, so the number of lines written can differ from this count.
                int Count = GetTargetBalanceCount(resultGroupNO);
                if (Count == 0)
                {
                    NoticePaidLog.WriteLog(LogLevel.Warning, "I0003:\n出力データがありません。");
                    PBSMessageBox.ShowInformation("I0003:\n出力データがありません。");
                    return false;
                }

                //ファイル出力
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.GetEncoding("shift-jis")))
                {
                    // The writer was opened with append set to false, so any existing file is
                    // replaced. The header row is written first, and only when the caller asked
                    // for column names.
                    if (columnNameFlag)
                    {
                        WriteBalanceHeader(writer);
                    }

                    WriteBalanceData(writer, resultGroupNO, sortInformation);
                }
            }
            else
            {
                // Counts with the same group and the same four status codes that
                // WriteNoticePaidData filters on, but without its join to T_Group_RK_Manage_Paid.
                int Count = GetNoticePaidCount(resultGroupNO);
                if (Count == 0)
                {
                    NoticePaidLog.WriteLog(LogLevel.Warning, "I0003:\n出力データがありません。");
                    PBSMessageBox.ShowInformation("I0003:\n出力データがありません。");
                    return false;
                }

                //ファイル出力
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.GetEncoding("shift-jis")))
                {
                    if (columnNameFlag)
                    {
                        WriteNoticePaidHeader(writer);
                    }
                    WriteNoticePaidData(writer, resultGroupNO, sortInformation);
                }
            }

            return true;

        }


        /// <summary>
        /// 残高明細データ件数取得
        /// </summary>
        /// <param name="resultGroupNO">結果ｸﾞﾙｰﾌﾟ管理番号</param>
        /// <returns>件数</returns>
        private static int GetTargetBalanceCount(int resultGroupNO)
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            using (PBSDatabase dataBase = new PBSDatabase())
            {
                // Each count method opens and disposes its own connection, separate from the one
                // the data writer uses later.
                dataBase.DBOpen(PBSBusiness.GetConnectionString());

                // Counts every balance row of the group without the join to payment details that
                // WriteBalanceData applies.
                statement.Sql = "SELECT COUNT(*) FROM T_Group_RK_Paid_Balance "
                    + "WHERE Result_Group_NO = ?";
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));

                // The scalar is unboxed straight to int, so COUNT(*) must come back as a 32-bit
                // integer; a boxed value of any other numeric type throws InvalidCastException.
                return (int)dataBase.ExecuteScalar(statement);
            }
        }

        /// <summary>
        /// 対象通知預金の支払明細件数取得
        /// </summary>
        /// <param name="resultGroupNO">結果ｸﾞﾙｰﾌﾟ管理番号</param>
        /// <returns>件数</returns>
        private static int GetNoticePaidCount(int resultGroupNO)
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            using (PBSDatabase dataBase = new PBSDatabase())
            {
                dataBase.DBOpen(PBSBusiness.GetConnectionString());

                statement.Sql = "SELECT COUNT(*) FROM T_Group_RK_Detail_Paid "
                    + "WHERE Result_Group_NO = ? AND Status_CD IN (?, ?, ?, ?)";

                // Parameters are added in the order of the ? markers: the group number first, then
                // the four status codes.
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));

                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "50"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "60"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "69"));
                statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "70"));

                return (int)dataBase.ExecuteScalar(statement);
            }
        }


        /// <summary>
        /// 残高ﾃﾞｰﾀ出力時の項目行出力
        /// </summary>
        /// <param name="writer"></param>
        private static void WriteBalanceHeader(StreamWriter writer)
        {
            // Builds the 16 quoted column titles, separated by commas with no trailing comma, and
            // writes them as one line. Their order must match the fields WriteBalanceData emits
            // per row.
            StringBuilder strBuffer = new StringBuilder();


            //①照会日付
            strBuffer.AppendFormat(@"""{0}""", "照会日付");

            strBuffer.Append(",");

            //②口座ｺｰﾄﾞ
            strBuffer.AppendFormat(@"""{0}""", "口座コード");

            strBuffer.Append(",");

            //③口座ﾒﾓ
            strBuffer.AppendFormat(@"""{0}""", "口座メモ");

            strBuffer.Append(",");

            //④金融機関ｺｰﾄﾞ
            strBuffer.AppendFormat(@"""{0}""", "金融機関コード");

            strBuffer.Append(",");

            //⑤金融機関名
            strBuffer.AppendFormat(@"""{0}""", "金融機関名");

            strBuffer.Append(",");

            //⑥支店番号
            strBuffer.AppendFormat(@"""{0}""", "支店番号");

            strBuffer.Append(",");

            //⑦支店名
            strBuffer.AppendFormat(@"""{0}""", "支店名");

            strBuffer.Append(",");

            //⑧預金種別
            strBuffer.AppendFormat(@"""{0}""", "預金種別");

            strBuffer.Append(",");

            //⑨口座番号
            strBuffer.AppendFormat(@"""{0}""", "口座番号");

            strBuffer.Append(",");

            //⑩枝番号
            strBuffer.AppendFormat(@"""{0}""", "枝番号");

            strBuffer.Append(",");

            //⑪預金残高区分
            strBuffer.AppendFormat(@"""{0}""", "預金残高区分");

            strBuffer.Append(",");

            //⑫預金残高
            strBuffer.AppendFormat(@"""{0}""", "預金残高");

            strBuffer.Append(",");

            //⑬引出可能金額区分
            strBuffer.AppendFormat(@"""{0}""", "引出可能金額区分");

            strBuffer.Append(",");

            //⑭引出可能金額
            strBuffer.AppendFormat(@"""{0}""", "引出可能金額");

            strBuffer.Append(",");

            //⑮他店券残高
            strBuffer.AppendFormat(@"""{0}""", "他店券残高");

            strBuffer.Append(",");

            //⑯支払可能残高
            strBuffer.AppendFormat(@"""{0}""", "支払可能残高");

            strBuffer.Append(Environment.NewLine);

            writer.Write(strBuffer.ToString());

        }



        /// <summary>
        /// 通知明細ﾃﾞｰﾀ出力時の項目行出力
        /// </summary>
        /// <param name="writer"></param>
        private static void WriteNoticePaidHeader(StreamWriter writer)
        {
            // Follows the same pattern with 30 titles, whose order must match the fields
            // WriteNoticePaidData emits per row.
            StringBuilder strBuffer = new StringBuilder();


            //①振込振替日付
            strBuffer.AppendFormat(@"""{0}""", "振込振替日付");

            strBuffer.Append(",");

            //②指定日
            strBuffer.AppendFormat(@"""{0}""", "指定日");

            strBuffer.Append(",");

            //③預入番号
            strBuffer.AppendFormat(@"""{0}""", "預入番号");

            strBuffer.Append(",");

            //④金額
            strBuffer.AppendFormat(@"""{0}""", "金額");

            strBuffer.Append(",");

            //⑤振込手数料区分
            strBuffer.AppendFormat(@"""{0}""", "振込手数料区分");

            strBuffer.Append(",");

            //⑥振込手数料
            strBuffer.AppendFormat(@"""{0}""", "振込手数料");

            strBuffer.Append(",");

            //⑦税金
            strBuffer.AppendFormat(@"""{0}""", "税金");

            strBuffer.Append(",");

            //⑧利息
            strBuffer.AppendFormat(@"""{0}""", "利息");

            strBuffer.Append(",");

            //⑨税引後利息
            strBuffer.AppendFormat(@"""{0}""", "税引後利息");

            strBuffer.Append(",");

            //⑩国税
            strBuffer.AppendFormat(@"""{0}""", "国税");

            strBuffer.Append(",");

            //⑪地方税
            strBuffer.AppendFormat(@"""{0}""", "地方税");

            strBuffer.Append(",");

            //⑫受付区分
            strBuffer.AppendFormat(@"""{0}""", "受付区分");

            strBuffer.Append(",");

            //⑬受付番号
            strBuffer.AppendFormat(@"""{0}""", "受付番号");

            strBuffer.Append(",");

            //⑭EDI情報
            strBuffer.AppendFormat(@"""{0}""", "EDI情報");

            strBuffer.Append(",");

            //⑮出金口座ｺｰﾄﾞ
            strBuffer.AppendFormat(@"""{0}""", "出金口座コード");

            strBuffer.Append(",");

            //⑯出金口座ﾒﾓ
            strBuffer.AppendFormat(@"""{0}""", "出金口座メモ");

            strBuffer.Append(",");

            //⑰出金金融機関ｺｰﾄﾞ
            strBuffer.AppendFormat(@"""{0}""", "出金金融機関コード");

            strBuffer.Append(",");

            //⑱出金金融機関名
            strBuffer.AppendFormat(@"""{0}""", "出金金融機関名");

            strBuffer.Append(",");

            //⑲出金支店番号
            strBuffer.AppendFormat(@"""{0}""", "出金支店番号");

            strBuffer.Append(",");

            //⑳出金支店名
            strBuffer.AppendFormat(@"""{0}""", "出金支店名");

            strBuffer.Append(",");

            //㉑出金預金種別
            strBuffer.AppendFormat(@"""{0}""", "出金預金種別");

            strBuffer.Append(",");

            //㉒出金口座番号
            strBuffer.AppendFormat(@"""{0}""", "出金口座番号");

            strBuffer.Append(",");

            //㉓入金口座ｺｰﾄﾞ
            strBuffer.AppendFormat(@"""{0}""", "入金口座コード");

            strBuffer.Append(",");

            //㉔入金口座ﾒﾓ
            strBuffer.AppendFormat(@"""{0}""", "入金口座メモ");

            strBuffer.Append(",");

            //㉕入金金融機関ｺｰﾄﾞ
            strBuffer.AppendFormat(@"""{0}""", "入金金融機関コード");

            strBuffer.Append(",");

            //㉖入金金融機関名
            strBuffer.AppendFormat(@"""{0}""", "入金金融機関名");

            strBuffer.Append(",");

            //㉗入金支店番号
            strBuffer.AppendFormat(@"""{0}""", "入金支店番号");

            strBuffer.Append(",");

            //㉘入金支店名
            strBuffer.AppendFormat(@"""{0}""", "入金支店名");

            strBuffer.Append(",");

            //㉙入金預金種別
            strBuffer.AppendFormat(@"""{0}""", "入金預金種別");

            strBuffer.Append(",");

            //㉚入金口座番号
            strBuffer.AppendFormat(@"""{0}""", "入金口座番号");

            strBuffer.Append(Environment.NewLine);

            writer.Write(strBuffer.ToString());


        }

        /// <summary>
        /// 残高ﾃﾞｰﾀ出力
        /// </summary>
        /// <param name="writer">出力先</param>
        /// <param name="resultGroupNO">結果ｸﾞﾙｰﾌﾟ管理番号</param>
        /// <param name="sortInformation">ｿｰﾄ情報</param>
        private static void WriteBalanceData(StreamWriter writer, int resultGroupNO, string sortInformation)
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            StringBuilder selectCommandText = new StringBuilder();
            string SortString;
            // This string is used as a composite format string for the whole SELECT. Both {0}
            // markers receive the same direction, so Account_CD and Account_Branch_NO always sort
            // the same way. DISTINCT drops identical result rows that the join would repeat when
            // one account has several payment-detail rows in the group.
            SortString = @"SELECT DISTINCT "
                + "T_Group_RK_Paid_Balance.Balance_REQ_Datetime, "
                + "T_Group_RK_Paid_Balance.Account_CD, "
                + "T_Group_RK_Detail_Paid.Out_Account_Memo, "
                + "T_Group_RK_Detail_Paid.Out_Bank_CD, "
                + "T_Group_RK_Detail_Paid.Out_Bank_Name_Kana, "
                + "T_Group_RK_Detail_Paid.Out_Branch_NO, "
                + "T_Group_RK_Detail_Paid.Out_Branch_Name_Kana, "
                + "T_Group_RK_Detail_Paid.Out_Yokin_Kind_DIV, "
                + "T_Group_RK_Detail_Paid.Out_Yokin_Kind_Account_NO, "
                + "T_Group_RK_Paid_Balance.Account_Branch_NO, "
                + "T_Group_RK_Paid_Balance.Balance_DIV, "
                + "T_Group_RK_Paid_Balance.Balance, "
                + "T_Group_RK_Paid_Balance.Draw_Money_DIV, "
                + "T_Group_RK_Paid_Balance.Draw_Money, "
                + "T_Group_RK_Paid_Balance.Paid_Balance "
                + "FROM T_Group_RK_Paid_Balance "
                + "INNER JOIN T_Group_RK_Detail_Paid ON "
                + "T_Group_RK_Paid_Balance.Account_CD = T_Group_RK_Detail_Paid.Out_Account_CD "
                + "AND T_Group_RK_Paid_Balance.Result_Group_NO = T_Group_RK_Detail_Paid.Result_Group_NO "
                + "WHERE T_Group_RK_Paid_Balance.Result_Group_NO=? "
                + "order by Account_CD {0}, Account_Branch_NO {0}";

            string[] splitString;

            string Sort = sortInformation;
            string[] sortSplitString;
            // Only the first comma-separated sort term is read, and only its direction; its column
            // name is ignored. Example: "Balance DESC,Account_CD" gives "Balance DESC", which
            // splits into two parts ending in "DESC", so both columns sort descending. "Balance",
            // "Balance ASC", "Balance desc" (case-sensitive compare) or " Balance DESC" (three
            // parts) all leave sortMark empty, which sorts ascending.
            sortSplitString = Sort.Split(',');
            splitString = sortSplitString[0].Split(' ');
            string sortMark = "";

            //ソート情報
            if (splitString.Length == 2 && splitString[1] == "DESC")
            {
                sortMark = "DESC";
            }

            // The only text placed into the SQL here is either "DESC" or an empty string.
            selectCommandText.AppendFormat(SortString, sortMark);

            statement.Sql = selectCommandText.ToString();
            // Binds the single ? in the WHERE clause.
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));

            using (PBSDatabase dataBase = new PBSDatabase())
            {
                dataBase.DBOpen(PBSBusiness.GetConnectionString());

                // All matching rows are loaded into this table before any line is written.
                DataTable dataTable = new DataTable();

                //ファイル書き込み用文字列格納用
                StringBuilder strBuffer = new StringBuilder();

                //データベースからレコードセットに読込
                dataBase.FillDataTable(dataTable, statement);

                // Each row becomes one line of 16 fields. Text fields are wrapped in double
                // quotes. Amounts are unquoted and formatted with F0, which prints no decimal
                // places (1234.6 becomes 1235). A DBNull cell formats as an empty string, giving
                // "" in quoted fields and an empty amount field.
                foreach (DataRow dataRow in dataTable.Rows)
                {

                    //①照会日付：yyyymmdd
                    strBuffer.AppendFormat(@"""{0:yyyyMMdd}"",", dataRow["Balance_REQ_Datetime"]);


                    //②口座ｺｰﾄﾞ：10ｹﾀで右詰め
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Account_CD"]);

                    //③口座ﾒﾓ：20ｹﾀで左詰め
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Account_Memo"]);

                    //④銀行コード：4ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Bank_CD"]);

                    //⑤銀行名カナ：20ケタで左寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Bank_Name_Kana"]);

                    //⑥支店番号：3ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Branch_NO"]);

                    //⑦支店名カナ：20ケタ左寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Branch_Name_Kana"]);

                    //⑧預金種別区分
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Yokin_Kind_DIV"]);

                    //⑨口座番号：7ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Yokin_Kind_Account_NO"]);

                    //⑩枝番号：5ケタ右寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Account_Branch_NO"]);

                    //⑪預金残高区分
                    if (dataRow["Balance_DIV"].ToString() == "預金残高")
                    {
                        // Balance_DIV holds a label text. Five exact labels map to codes 1 to 5.
                        // Matching is by equality, so the bare balance label that gives 4 never
                        // catches the longer labels.
                        strBuffer.AppendFormat(@"""{0}"",", "1");
                    }
                    else if (dataRow["Balance_DIV"].ToString() == "融資残高")
                    {
                        strBuffer.AppendFormat(@"""{0}"",", "2");
                    }
                    else if (dataRow["Balance_DIV"].ToString() == "貸越残高")
                    {
                        strBuffer.AppendFormat(@"""{0}"",", "3");
                    }
                    else if (dataRow["Balance_DIV"].ToString() == "残高")
                    {
                        strBuffer.AppendFormat(@"""{0}"",", "4");
                    }
                    else if (dataRow["Balance_DIV"].ToString() == "貯金残高")
                    {
                        strBuffer.AppendFormat(@"""{0}"",", "5");
                    }
                    else
                    {
                        // Any other value, including DBNull (whose ToString is empty), still
                        // writes an empty quoted field, so the row keeps 16 columns.
                        strBuffer.AppendFormat(@"""{0}"",", "");
                    }

                    //⑫残高：14ケタ右寄せ
                    strBuffer.AppendFormat(@"{0:F0},", dataRow["Balance"]);

                    //⑬引出可能区分
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Draw_Money_DIV"]);

                    //⑭引出可能金額
                    switch (dataRow["Draw_Money_DIV"].ToString())
                    {
                        // 引出可能金額
                        case "1":
                            // Draw_Money lands in one of two columns chosen by Draw_Money_DIV.
                            // Every branch writes exactly two fields. Example with 5000: DIV "1"
                            // writes "5000,," (column 14 filled, 15 empty). DIV "2" or "3" writes
                            // ",5000," (14 empty, 15 filled). Any other value writes two empty
                            // fields.
                            strBuffer.AppendFormat("{0:F0},,", dataRow["Draw_Money"]);

                            break;
                        // 他店券残高
                        // 根保証
                        case "2":
                        case "3":
                            strBuffer.AppendFormat(",{0:F0},", dataRow["Draw_Money"]);
                            break;
                        default:
                            strBuffer.Append(",,");
                            break;
                    }

                    //⑯支払可能残高
                    strBuffer.AppendFormat("{0:F0}", dataRow["Paid_Balance"]);

                    strBuffer.Append(Environment.NewLine);

                    writer.Write(strBuffer.ToString());

                    // Clearing the builder after each write stops a row from repeating the rows
                    // written before it.
                    strBuffer.Remove(0, strBuffer.Length);

                }

            }

        }

        /// <summary>
        /// 通知明細データ出力
        /// </summary>
        /// <param name="writer">出力先</param>
        /// <param name="resultGroupNO">結果ｸﾞﾙｰﾌﾟ管理番号</param>
        /// <param name="sortInformation">ｿｰﾄ情報</param>
        private static void WriteNoticePaidData(StreamWriter writer,
            int resultGroupNO, string sortInformation)
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            StringBuilder selectCommandText = new StringBuilder();
            // Selects the 30 values in the order they are written out. The join to
            // T_Group_RK_Manage_Paid on the group number supplies DES_Date, and the WHERE clause
            // keeps only the group and the four status codes.
            selectCommandText.Append("SELECT "
                + "T_Group_RK_Detail_Paid.Paid_REQ_Datetime, "
                + "T_Group_RK_Manage_Paid.DES_Date, "
                + "T_Group_RK_Detail_Paid.Deposit_NO, "
                + "T_Group_RK_Detail_Paid.Paid_Money, "
                + "T_Group_RK_Detail_Paid.Fee_DIV, "
                + "T_Group_RK_Detail_Paid.Transfer_Fee, "
                + "T_Group_RK_Detail_Paid.Tax, "
                + "T_Group_RK_Detail_Paid.Interest, "
                + "T_Group_RK_Detail_Paid.After_Tax_Interest, "
                + "T_Group_RK_Detail_Paid.National_Tax, "
                + "T_Group_RK_Detail_Paid.Local_Tax, "
                + "T_Group_RK_Detail_Paid.Status_CD, "
                + "T_Group_RK_Detail_Paid.Accept_NO, "
                + "T_Group_RK_Detail_Paid.Transfer_Message, "
                + "T_Group_RK_Detail_Paid.Out_Account_CD, "
                + "T_Group_RK_Detail_Paid.Out_Account_Memo, "
                + "T_Group_RK_Detail_Paid.Out_Bank_CD, "
                + "T_Group_RK_Detail_Paid.Out_Bank_Name_Kana, "
                + "T_Group_RK_Detail_Paid.Out_Branch_NO, "
                + "T_Group_RK_Detail_Paid.Out_Branch_Name_Kana, "
                + "T_Group_RK_Detail_Paid.Out_Yokin_Kind_DIV, "
                + "T_Group_RK_Detail_Paid.Out_Yokin_Kind_Account_NO, "
                + "T_Group_RK_Detail_Paid.In_Account_CD, "
                + "T_Group_RK_Detail_Paid.In_Account_Memo, "
                + "T_Group_RK_Detail_Paid.In_Bank_CD, "
                + "T_Group_RK_Detail_Paid.In_Bank_Name_Kana, "
                + "T_Group_RK_Detail_Paid.In_Branch_NO, "
                + "T_Group_RK_Detail_Paid.In_Branch_Name_Kana, "
                + "T_Group_RK_Detail_Paid.In_Yokin_Kind_DIV, "
                + "T_Group_RK_Detail_Paid.In_Yokin_Kind_Account_NO "
                + "FROM T_Group_RK_Detail_Paid "
                + "INNER JOIN T_Group_RK_Manage_Paid ON T_Group_RK_Detail_Paid.Result_Group_NO "
                + "= T_Group_RK_Manage_Paid.Result_Group_NO "
                + "WHERE T_Group_RK_Detail_Paid.Result_Group_NO= ? "
                + "AND Status_CD IN (?, ?, ?, ?)");

            // The sort text comes from the caller and is filtered down to letters, digits, '_',
            // '.', ',' and space before it is appended to the SQL. A null or empty value (an
            // unsorted grid) adds no "order by".
            if (!string.IsNullOrEmpty(sortInformation))
                selectCommandText.Append(" order by " + SanitizeSortInformation(sortInformation));

            statement.Sql = selectCommandText.ToString();
            // The ? markers are bound by position. The WHERE clause comes before any appended
            // order by, so the order here is the group number, then the four status codes, the
            // same values GetNoticePaidCount uses.
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "50"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "60"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "69"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, "70"));
            using (PBSDatabase dataBase = new PBSDatabase())
            {
                dataBase.DBOpen(PBSBusiness.GetConnectionString());

                // The whole result set is read into memory before any line is written.
                DataTable dataTable = new DataTable();

                //ファイル書き込み用文字列格納用
                StringBuilder strBuffer = new StringBuilder();

                //データベースからレコードセットに読込
                dataBase.FillDataTable(dataTable, statement);

                // Builds one line of 30 fields with the same quoting, F0 and DBNull behaviour as
                // the balance export. DES_Date is written as stored, with no date format.
                // Accept_NO is formatted with 0###-###, so a numeric 1234567 prints as 1234-567; a
                // string value ignores the format and is written as is.
                foreach (DataRow dataRow in dataTable.Rows)
                {

                    //①振込振替日付yyyymmdd
                    strBuffer.AppendFormat(@"""{0:yyyyMMdd}"",", dataRow["Paid_REQ_Datetime"]);

                    //②指定日yyyymmdd
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["DES_Date"]);

                    //③預入番号
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Deposit_NO"]);

                    //④金額14ケタ右詰め
                    strBuffer.AppendFormat("{0:F0},", dataRow["Paid_Money"]);

                    //⑤振込手数料区分
                    bool null_flg = false;
                    // Fee_DIV holds a label text mapped to a code, and the codes do not follow
                    // label order: the tax-excluded fee label gives 5 and the plain fee label
                    // gives 3. Any other value, DBNull included, writes "0" and sets null_flg.
                    // That leaves the transfer fee column empty instead of printing Transfer_Fee.
                    switch (dataRow["Fee_DIV"].ToString())
                    {
                        case "税込手数料":
                            strBuffer.AppendFormat(@"""{0}"",", "1");
                            break;
                        case "手数料後払":
                            strBuffer.AppendFormat(@"""{0}"",", "2");
                            break;
                        case "税抜手数料":
                            strBuffer.AppendFormat(@"""{0}"",", "5");
                            break;
                        case "手数料":
                            strBuffer.AppendFormat(@"""{0}"",", "3");
                            break;
                        case "料金相手払":
                            strBuffer.AppendFormat(@"""{0}"",", "4");
                            break;
                        default:
                            strBuffer.AppendFormat(@"""{0}"",", "0");
                            null_flg = true;
                            break;
                    }

                    //⑥振込手数料14ケタ右詰め
                    if (null_flg == true)
                    {
                        // Writes the empty transfer-fee field so the row keeps 30 columns.
                        strBuffer.Append(",");
                    }
                    else
                    {
                        strBuffer.AppendFormat("{0:F0},", dataRow["Transfer_Fee"]);
                    }

                    //⑦税金14ケタ右詰め
                    strBuffer.AppendFormat("{0:F0},", dataRow["Tax"]);

                    //⑧利息
                    strBuffer.AppendFormat("{0:F0},", dataRow["Interest"]);

                    //⑨税引後利息
                    strBuffer.AppendFormat("{0:F0},", dataRow["After_Tax_Interest"]);

                    //⑩国税
                    strBuffer.AppendFormat("{0:F0},", dataRow["National_Tax"]);

                    //⑪地方税
                    strBuffer.AppendFormat("{0:F0},", dataRow["Local_Tax"]);

                    //⑫受付区分
                    if (dataRow["Status_CD"].ToString() == "50")
                    {
                        // Status code 50 becomes "1". Every other code becomes "2", and given the
                        // query filter those are 60, 69 or 70.
                        strBuffer.Append("\"1\",");
                    }
                    else
                    {
                        strBuffer.Append("\"2\",");
                    }

                    //⑬受付番号
                    strBuffer.AppendFormat(@"""{0:0###-###}"",", dataRow["Accept_NO"]);

                    //⑭EDI情報
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Transfer_Message"]);

                    //⑮出金口座ｺｰﾄﾞ：10ｹﾀで右詰め
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Account_CD"]);

                    //⑯出金口座ﾒﾓ：20ｹﾀで左詰め
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Account_Memo"]);

                    //⑰出金銀行ｺｰﾄﾞ：4ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Bank_CD"]);

                    //⑱出金銀行ｶﾅ名：20ケタ左寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Bank_Name_Kana"]);

                    //⑲出金支店番号：3ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Branch_NO"]);

                    //⑳出金支店ｶﾅ名：20ケタ左寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Branch_Name_Kana"]);

                    //㉑出金預金種別区分
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Yokin_Kind_DIV"]);

                    //㉒出金口座番号：7ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["Out_Yokin_Kind_Account_NO"]);

                    //㉓入金口座ｺｰﾄﾞ：10ｹﾀで右詰め
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Account_CD"]);

                    //㉔入金口座ﾒﾓ：20ｹﾀで左詰め
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Account_Memo"]);

                    //㉕入金銀行ｺｰﾄﾞ：4ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Bank_CD"]);

                    //㉖入金銀行ｶﾅ名：20ケタ左寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Bank_Name_Kana"]);

                    //㉗入金支店番号：3ケタ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Branch_NO"]);

                    //㉘入金支店ｶﾅ名：20ケタ左寄せ
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Branch_Name_Kana"]);

                    //㉙入金預金種別区分
                    strBuffer.AppendFormat(@"""{0}"",", dataRow["In_Yokin_Kind_DIV"]);

                    //㉚入金口座番号：7ケタ
                    strBuffer.AppendFormat(@"""{0}""", dataRow["In_Yokin_Kind_Account_NO"]);

                    // The thirtieth field was written without a trailing comma, so the line break
                    // follows it directly.
                    strBuffer.Append(Environment.NewLine);

                    writer.Write(strBuffer.ToString());

                    // Empties the builder so the next row starts from nothing.
                    strBuffer.Remove(0, strBuffer.Length);
                }

            }

        }

        /// <summary>
        /// ｿｰﾄ情報から列名・区切り以外の文字を除去
        /// </summary>
        /// <param name="sortInformation">ｿｰﾄ情報</param>
        /// <returns>除去後のｿｰﾄ情報</returns>
        private static string SanitizeSortInformation(string sortInformation)
        {
            // Null or empty input is returned unchanged. WriteNoticePaidData only calls this
            // method with a non-empty value.
            if (string.IsNullOrEmpty(sortInformation))
            {
                return sortInformation;
            }

            StringBuilder result = new StringBuilder();
            foreach (char c in sortInformation)
            {
                // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII.
                // Quotes, brackets, semicolons and dashes are dropped. Example: "Paid_Money DESC;
                // --x" becomes "Paid_Money DESC x", and "[Tax]" becomes "Tax".
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == ',' || c == ' ')
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

    }
}
