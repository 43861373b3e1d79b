/*
 * Exports deposit data from the database to a Shift-JIS comma-separated file. Execute picks one of
 * two exports from the output target: balance inquiry rows, or transfer detail rows filtered by
 * four status codes. It first runs a COUNT query for that export. On zero it logs, shows a message
 * and returns false without opening the file; otherwise it overwrites the file, optionally writes
 * a quoted header, then writes one line per data row. Each query method opens its own connection
 * and binds positional ? parameters in the order they are added. An empty groupNO selects
 * result-group tables; any other value selects group accounts with today's balance requests.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorreVan;
using PBS_UIApplication;
using PBS_Message;
using System.Windows.Forms;
using System.Data;
using System.IO;
using PBS_UIControl;
using System.Text.RegularExpressions;
using PBS_Report;

namespace PBS_NoticeDeposit
{
    /// <summary>
    /// 預金情報ファイル出力
    /// </summary>
    internal class NoticeDepositFileOutput
    {
        /// <summary>
        /// 処理の実行
        /// </summary>
        /// <param name="outPutTarget">出力対象</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="columnNameFlag">列名出力フラグ</param>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="sortInformation">ソート条件</param>
        /// <param name="groupNO">グループ番号</param>
        /// <returns>True or False</returns>
        internal static bool Execute(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag, int resultGroupNO, string sortInformation, string groupNO)
        {
            // Only the ReceiptData target produces the balance file; every other value of the enum
            // takes the else branch and produces the transfer result file.
            if (outPutTarget == PBSFileOutputMessageForm.OutPutTargetDiv.ReceiptData)
            {
                #region 残高照会実績データの出力

                // The count is checked before the StreamWriter is created, so when nothing
                // matches, an existing file at fileName is left as it was and the caller gets
                // false. The count only decides whether to export; the rows actually written come
                // from the separate query in WriteBalanceData.
                if (GetTargetBalanceCount(resultGroupNO, groupNO) == 0)
                {
                    // The same I0003 text goes to the log and to a modal information box, so false
                    // reaches the caller only after the user dismisses the box.
                    NoticeDepositLog.WriteLog(LogLevel.Info, "I0003:\n" + "出力データがありません。");
                    PBSMessageBox.ShowInformation("I0003:\n" + "出力データがありません。");
                    return false;
                }

                // Passing false for append truncates any existing file. The Shift-JIS encoding
                // turns the Japanese header labels and kana names into bytes. The using block
                // disposes the writer, which flushes buffered text even when a query below throws;
                // in that case a partly written file remains.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, Encoding.GetEncoding("shift-jis")))
                {
                    if (columnNameFlag)
                    {
                        // The header is one line of fifteen quoted labels whose order must stay
                        // aligned with the fields appended for each row in WriteBalanceData.
                        WriteBalanceHeader(sw);
                    }
                    // sortInformation is passed on, but WriteBalanceData reads only the direction
                    // word of its first key.
                    WriteBalanceData(sw, resultGroupNO, groupNO, sortInformation);        
                }

                #endregion
            }
            else
            {
                #region 預金情報取込結果データの出力

                // The count filters on the same result group and the same four status codes as the
                // WHERE clause of WriteNoticeDepositData.
                if (GetNoticeDepositCount(resultGroupNO) == 0)
                {
                    NoticeDepositLog.WriteLog(LogLevel.Info, "I0003:\n" + "出力データがありません。");
                    PBSMessageBox.ShowInformation("I0003:\n" + "出力データがありません。");
                    return false;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, Encoding.GetEncoding("shift-jis")))
                {
                    if (columnNameFlag)
                    {
                        // Twenty-five header labels; their order must match the twenty-five fields
                        // appended per row in WriteNoticeDepositData.
                        WriteNoticeDepositHeader(sw);
                    }
                    WriteNoticeDepositData(sw, resultGroupNO, sortInformation);   
                }

                #endregion
            }

            // true is returned only after the using block has disposed the writer, so the file is
            // closed by the time the caller sees the result.
            return true;
        }

        /// <summary>
        /// 出力対象データ件数の取得
        /// </summary>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="groupNO">グループ番号</param>
        /// <returns>出力行数</returns>
        private static int GetTargetBalanceCount(int resultGroupNO, string groupNO)
        {
            // The statement object is filled after the connection opens. The using block closes
            // the connection when the count is returned or when the query throws.
            PBSSQLStatement state = new PBSSQLStatement();
            using (PBSDatabase db = new PBSDatabase())
            {
                db.DBOpen(PBSBusiness.GetConnectionString());

                #region "SQL文構築"

                // Only the exact empty string selects the result-group query; a null groupNO fails
                // this comparison and takes the group branch.
                if (groupNO == "")
                {
                    #region ｢グループ条件その他｣選択時
                    // Rows whose Balance is null are not counted, which matches the Balance Is Not
                    // Null filter in the data query for this branch.
                    state.Sql = "SELECT COUNT(*) FROM T_Group_RK_Deposit_Balance WHERE Result_Group_NO = ? AND Balance Is Not Null";
                    state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, resultGroupNO));
                    #endregion
                }
                else
                {

                    #region ｢グループ条件その他｣選択以外時
                    // Joins group members to balance requests by account ID. It keeps only
                    // inquiries whose request date, formatted as year/month/day on the database
                    // side, equals today's date, so inquiries from earlier days give a count of
                    // zero.
                    state.Sql = "SELECT Count(*) FROM T_Group_Detail_Deposit INNER JOIN T_Data_Balance ON T_Group_Detail_Deposit.Out_Account_ID = T_Data_Balance.Account_ID WHERE T_Group_Detail_Deposit.Group_NO = ? AND T_Data_Balance.Inquiry_DIV = ?" +
                        " AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd')= Format(Date(),'yyyy/mm/dd')";
                    // Parameters bind by position. groupNO fills Group_NO and the constant "1"
                    // fills Inquiry_DIV, in that order because Group_NO comes first in this WHERE
                    // clause. The data query puts the two conditions the other way round and adds
                    // the values in reverse.
                    state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));
                    state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
                    #endregion
                }

                #endregion

                //ファイル出力対象データカウント
                return (int)db.ExecuteScalar(state);
            }

        }

        /// <summary>
        /// 預金情報取込結果出力対象データ件数の取得
        /// </summary>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <returns>出力行数</returns>
        private static int GetNoticeDepositCount(int resultGroupNO)
        {
            PBSSQLStatement state = new PBSSQLStatement();
            using (PBSDatabase db = new PBSDatabase())
            {
                db.DBOpen(PBSBusiness.GetConnectionString());

                #region "SQL文構築"

                // The first placeholder takes the result group. The four status codes fill the IN
                // list in the order they are added, and rows with any other status are not
                // counted.
                state.Sql = "SELECT COUNT(*) FROM T_Group_RK_Detail_Deposit WHERE Result_Group_NO = ? AND Status_CD IN (?, ?, ?, ?)";
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, resultGroupNO));
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD50));
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD60));
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD69));
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD70));

                #endregion

                //ファイル出力対象データカウント
                return (int)db.ExecuteScalar(state);
            }
        }

        /// <summary>
        /// 残高照会情報実績データ見出しの書き込み
        /// </summary>
        /// <param name="writer">書き込み先</param>
        private static void WriteBalanceHeader(StreamWriter writer)
        {
            // Each label is wrapped in double quotes and followed by a comma, except the last one.
            // The line ends with Environment.NewLine so that data rows start on the next line.
            StringBuilder output = new StringBuilder();

            output.AppendFormat("\"{0}\"", "照会日付");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "口座コード");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "口座メモ");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "金融機関コード");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "金融機関名");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "支店番号");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "支店名");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "預金種別");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "口座番号");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "預金残高区分");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "預金残高");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "引出可能金額区分");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "引出可能金額");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "他店券残高");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "支払可能残高");
            output.Append(System.Environment.NewLine);

            writer.Write(output.ToString());
        }

        /// <summary>
        /// 預金情報取込結果見出し出力
        /// </summary>
        /// <param name="writer">書き込み先</param>
        private static void WriteNoticeDepositHeader(StreamWriter writer)
        {
            // Labels follow the same quoting and comma rule as the balance header: withdrawal-side
            // account columns first, then the matching deposit-side ones.
            StringBuilder output = new StringBuilder();

            output.AppendFormat("\"{0}\"", "振込振替日付");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "指定日");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "口数");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "合計金額");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "振込手数料区分");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "振込手数料");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "受付区分");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "受付番号");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "EDI情報");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金口座コード");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金口座メモ");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金金融機関コード");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金金融機関名");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金支店番号");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金支店名");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金預金種別");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "出金口座番号");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金口座コード");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金口座メモ");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金金融機関コード");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金金融機関名");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金支店番号");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金支店名");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金預金種別");
            output.Append(",");
            output.AppendFormat("\"{0}\"", "入金口座番号");
            output.Append(System.Environment.NewLine);

            writer.Write(output.ToString());
        }

        /// <summary>
        /// 残高照会実績データ部の追加
        /// </summary>
        /// <param name="writer">書き込み先</param>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="groupNO">グループ番号</param>
        /// <param name="sortInformation">ソート条件</param>
        private static void WriteBalanceData(StreamWriter writer, int resultGroupNO, string groupNO, string sortInformation)
        {
            // The SQL text and its parameters are assembled first. They are then executed once
            // into a DataTable in the using block below.
            PBSSQLStatement state = new PBSSQLStatement();
            StringBuilder sql = new StringBuilder();
            
            #region "データ抽出クエリ構築"
            // Same rule as in the count query: only the exact empty string selects the
            // result-group tables.
            if (groupNO == "")
            {
                #region ｢グループ条件その他｣選択時
                // The join matches balance rows to detail rows by account code and result group.
                // DISTINCT drops identical rows produced when several detail rows share the same
                // Out_Account_CD in one result group. The clause ends in "order by Account_CD "
                // with a trailing space so that DESC can be appended directly.
                sql.Append("SELECT DISTINCT"
                                 + "       T_Group_RK_Deposit_Balance.Balance_REQ_Datetime"
                                 + "      ,T_Group_RK_Deposit_Balance.Account_CD"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Account_Memo"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Bank_CD"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Bank_Name_Kana"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Branch_NO"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Branch_Name_Kana"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Yokin_Kind_DIV"
                                 + "      ,T_Group_RK_Detail_Deposit.Out_Yokin_Kind_Account_NO"

                                 + "      ,T_Group_RK_Deposit_Balance.Balance_DIV"
                                 + "      ,T_Group_RK_Deposit_Balance.Balance"
                                 + "      ,T_Group_RK_Deposit_Balance.Draw_Money_DIV"
                                 + "      ,T_Group_RK_Deposit_Balance.Draw_Money"
                                 + "      ,T_Group_RK_Deposit_Balance.Paid_Balance"
                                 + "   FROM  "
                                 + "        T_Group_RK_Deposit_Balance"
                                 + "        INNER JOIN "
                                 + "        T_Group_RK_Detail_Deposit"
                                 + "      ON  T_Group_RK_Deposit_Balance.Account_CD = T_Group_RK_Detail_Deposit.Out_Account_CD"
                                 + "     AND  T_Group_RK_Deposit_Balance.Result_Group_NO = T_Group_RK_Detail_Deposit.Result_Group_NO"
                                 + "  WHERE  T_Group_RK_Deposit_Balance.Result_Group_NO=?"
                                 + "    AND  T_Group_RK_Deposit_Balance.Balance Is Not Null"
                                 + " order by Account_CD ");

                // Only the first comma-separated sort key is inspected, and its column name is
                // ignored, so rows are always ordered by Account_CD. Example: "Account_CD
                // DESC,Balance" gives "Account_CD DESC", which splits into two parts, so DESC is
                // appended. "Account_CD", "Account_CD desc" or "Account_CD  DESC" (two spaces,
                // three parts) stay ascending. sortInformation must not be null, because Split is
                // called on it directly.
                string[] array = sortInformation.Split(',');
                string[] array2 = array[0].Split(' ');
                if (array2.Length == 2)
                {
                    if (array2[1] == "DESC")
                    {
                        sql.Append("DESC");
                    }
                }

                state.Sql = sql.ToString();

                // The only placeholder in this query is Result_Group_NO.
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, resultGroupNO));

                #endregion
            }
            else
            {
                #region ｢グループ条件その他｣選択以外時
                // Aliases give this query the same column names as the result-group query, so one
                // row loop below reads either result. The nested inner joins attach bank, deposit
                // kind and branch masters to each account; branch matches on both branch number
                // and bank code. An account missing any master row is left out.
                sql.Append("SELECT DISTINCT"
                                 + "	     T_Data_Balance.Balance_REQ_Datetime"
                                 + "	    ,M_Account.Account_CD"
                                 + "	    ,M_Account.Account_Memo AS Out_Account_Memo"
                                 + "	    ,M_Account.Bank_CD AS Out_Bank_CD"
                                 + "	    ,M_Bank.Bank_Name_Kana AS Out_Bank_Name_Kana"
                                 + "	    ,M_Account.Branch_NO AS Out_Branch_NO"
                                 + "	    ,M_Branch.Branch_Name_Kana AS Out_Branch_Name_Kana"
                                 + "	    ,M_Yokin_Kind.Yokin_Kind_DIV AS Out_Yokin_Kind_DIV"
                                 + "	    ,M_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO"

                                 + "	    ,T_Data_Balance.Balance_DIV"
                                 + "	    ,T_Data_Balance.Balance"
                                 + "	    ,T_Data_Balance.Draw_Money_DIV"
                                 + "	    ,T_Data_Balance.Draw_Money"
                                 + "	    ,T_Data_Balance.Paid_Balance"
                                 + "    FROM"
                                 + "	   T_Group_Detail_Deposit"
                                 + "	   INNER JOIN"
                                 + "	   ((T_Data_Balance"
                                 + "	   INNER JOIN"
                                 + "	   ((M_Account"
                                 + "	   INNER JOIN"
                                 + "	   M_Bank"
                                 + "	      ON"
                                 + "	   M_Account.Bank_CD = M_Bank.Bank_CD)"
                                 + "	   INNER JOIN"
                                 + "	   M_Yokin_Kind"
                                 + "	      ON"
                                 + "	   M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD)"
                                 + "	      ON"
                                 + "	   T_Data_Balance.Account_ID = M_Account.Account_ID)"
                                 + "	   INNER JOIN"
                                 + "	   M_Branch"
                                 + "	     ON"
                                 + "	    (M_Account.Branch_NO = M_Branch.Branch_NO)"
                                 + "	AND"
                                 + "	    (M_Account.Bank_CD = M_Branch.Bank_CD))"
                                 + "	     ON"
                                 + "	   T_Group_Detail_Deposit.Out_Account_ID = T_Data_Balance.Account_ID"
                                 + "  WHERE  Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd')= Format(Date(),'yyyy/mm/dd')" 
                                 + "    AND  T_Data_Balance.Inquiry_DIV = ?"
                                 + "    AND  T_Group_Detail_Deposit.Group_NO = ?"
                                 + " order by Account_CD ");

                // The same direction rule applies here: only an exact second word "DESC" in the
                // first key reverses the Account_CD order.
                string[] array = sortInformation.Split(',');
                string[] array2 = array[0].Split(' ');
                if (array2.Length == 2)
                {
                    if (array2[1] == "DESC")
                    {
                        sql.Append("DESC");
                    }
                }

                state.Sql = sql.ToString();

                // Inquiry_DIV comes before Group_NO in this WHERE clause, so "1" is added first.
                // This is the reverse of the count query.
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
                state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, groupNO));

                #endregion
            }

            #endregion

            using (PBSDatabase db = new PBSDatabase())
            {
                db.DBOpen(PBSBusiness.GetConnectionString());

                // The whole result set is loaded into memory before any line is written.
                DataTable dtOut = new DataTable();

                // A single builder is reused for every row and cleared at the end of each
                // iteration.
                StringBuilder output = new StringBuilder();

                db.FillDataTable(dtOut, state);


                // Text fields are written quoted with a trailing comma, and amounts are unquoted
                // with F0 (no decimals). The request date is formatted yyyyMMdd, giving an
                // eight-digit year-month-day field with no separators.
                foreach (DataRow dr in dtOut.Rows)
                {
                    //各フィールドの書込み

                    //----照会日付
                    output.AppendFormat("\"{0:yyyyMMdd}\",", dr["Balance_REQ_Datetime"]);
                    //----口座コード
                    output.AppendFormat("\"{0}\",", dr["Account_CD"]);
                    //----口座メモ
                    output.AppendFormat("\"{0}\",", dr["Out_Account_Memo"]);
                    //----金融機関コード
                    output.AppendFormat("\"{0}\",", dr["Out_Bank_CD"]);
                    //----金融機関名
                    output.AppendFormat("\"{0}\",", dr["Out_Bank_Name_Kana"]);
                    //----支店番号
                    output.AppendFormat("\"{0}\",", dr["Out_Branch_NO"]);
                    //----支店名
                    output.AppendFormat("\"{0}\",", dr["Out_Branch_Name_Kana"]);
                    //----預金種別
                    output.AppendFormat("\"{0}\",", dr["Out_Yokin_Kind_DIV"]);
                    //----口座番号
                    output.AppendFormat("\"{0}\",", dr["Out_Yokin_Kind_Account_NO"]);
                    //----預金残高区分
                    if (dr["Balance_DIV"].ToString() == "預金残高")
                    {
                        // Balance_DIV labels are matched exactly and mapped to codes: 預金残高→1,
                        // 融資残高→2, 貸越残高→3, 残高→4, 貯金残高→5.
                        output.AppendFormat("\"{0}\",", "1");
                    }
                    else if (dr["Balance_DIV"].ToString() == "融資残高")
                    {
                        output.AppendFormat("\"{0}\",", "2");
                    }
                    else if (dr["Balance_DIV"].ToString() == "貸越残高")
                    {
                        output.AppendFormat("\"{0}\",", "3");
                    }
                    else if (dr["Balance_DIV"].ToString() == "残高")
                    {
                        output.AppendFormat("\"{0}\",", "4");
                    }
                    else if (dr["Balance_DIV"].ToString() == "貯金残高")
                    {
                        output.AppendFormat("\"{0}\",", "5");
                    }
                    else
                    {
                        // Any other label, including a null column whose ToString is empty, writes
                        // an empty quoted field. The column count therefore stays at fifteen.
                        output.AppendFormat("\"{0}\",", "");
                    }

                    //----預金残高
                    output.AppendFormat("{0:F0},", dr["Balance"]);
                    //----引出可能金額区分
                    output.AppendFormat("\"{0}\",", dr["Draw_Money_DIV"]);
                    //----引出可能金額
                    switch (dr["Draw_Money_DIV"].ToString())
                    {
                        // Draw_Money_DIV decides which of the two following columns (引出可能金額,
                        // 他店券残高) gets Draw_Money. "1" puts the amount in the first column and
                        // leaves the second empty.
                        case "1":
                            output.AppendFormat("{0:F0},,", dr["Draw_Money"]);
                            break;

                        case "2":
                        case "3":

                            // "2" or "3" leaves the first column empty and puts the amount in the
                            // second. Example: Draw_Money_DIV "2" with Draw_Money 1500 gives
                            // "2",,1500, before Paid_Balance.
                            output.AppendFormat(",{0:F0},", dr["Draw_Money"]);
                            break;

                        default:
                            // Any other value, including empty, writes two empty fields so that
                            // Paid_Balance still lands in the fifteenth column.
                            output.Append(",,");

                            break;
                    }

                    //----支払可能残高
                    output.AppendFormat("{0:F0}", dr["Paid_Balance"]);

                    // Paid_Balance is the last field, so it has no trailing comma; the line break
                    // closes the row.
                    output.Append(System.Environment.NewLine);
                    writer.Write(output.ToString());

                    // The builder is emptied after each write so the next row does not repeat this
                    // row's text.
                    output.Remove(0, output.Length);
                }
            }
        }

        /// <summary>
        /// 預金情報取込結果データ部の追加
        /// </summary>
        /// <param name="writer">書き込み先</param>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="sortInformation">ソート条件</param>
        private static void WriteNoticeDepositData(StreamWriter writer, int resultGroupNO, string sortInformation)
        {
            // Unlike the balance export, this method has a single query shape and takes no
            // groupNO.
            PBSSQLStatement state = new PBSSQLStatement();

            StringBuilder sql = new StringBuilder();

            #region "データ抽出クエリ構築"

            // There is no DISTINCT, so each matching detail row becomes one line. The inner join
            // to the manage table drops a detail row with no manage row for its Result_Group_NO,
            // and it repeats a detail row for each manage row that matches.
            sql.Append("SELECT"
                             + "        T_Group_RK_Detail_Deposit.Deposit_REQ_Datetime"
                             + "       ,T_Group_RK_Manage_Deposit.DES_Date"
                             + "       ,T_Group_RK_Detail_Deposit.Unitcount"
                             + "       ,T_Group_RK_Detail_Deposit.Sum_Money"
                             + "       ,T_Group_RK_Detail_Deposit.Fee_DIV"
                             + "       ,T_Group_RK_Detail_Deposit.Transfer_Fee"
                             + "       ,T_Group_RK_Detail_Deposit.Status_CD"
                             + "       ,T_Group_RK_Detail_Deposit.Accept_NO"
                             + "       ,T_Group_RK_Detail_Deposit.Transfer_Message"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Account_CD"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Account_Memo"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Bank_CD"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Bank_Name_Kana"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Branch_NO"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Branch_Name_Kana"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Yokin_Kind_DIV"
                             + "       ,T_Group_RK_Detail_Deposit.Out_Yokin_Kind_Account_NO"
                             + "       ,T_Group_RK_Detail_Deposit.In_Account_CD"
                             + "       ,T_Group_RK_Detail_Deposit.In_Account_Memo"
                             + "       ,T_Group_RK_Detail_Deposit.In_Bank_CD"
                             + "       ,T_Group_RK_Detail_Deposit.In_Bank_Name_Kana"
                             + "       ,T_Group_RK_Detail_Deposit.In_Branch_NO"
                             + "       ,T_Group_RK_Detail_Deposit.In_Branch_Name_Kana"
                             + "       ,T_Group_RK_Detail_Deposit.In_Yokin_Kind_DIV"
                             + "       ,T_Group_RK_Detail_Deposit.In_Yokin_Kind_Account_NO"
                             + "   FROM"
                             + "        T_Group_RK_Detail_Deposit"
                             + "        INNER JOIN"
                             + "        T_Group_RK_Manage_Deposit"
                             + "     ON  T_Group_RK_Detail_Deposit.Result_Group_NO = T_Group_RK_Manage_Deposit.Result_Group_NO"
                             + "  WHERE  T_Group_RK_Detail_Deposit.Result_Group_NO= ?"
                             + "    AND  Status_CD IN (?, ?, ?, ?)");

            // sortInformation is appended verbatim as the ORDER BY only when every character is a
            // word character, whitespace, comma, period or square bracket. A null becomes "",
            // which fails the one-or-more match, so no ORDER BY is added and rows come in database
            // order. Example: "Out_Account_CD DESC, Accept_NO" is appended as given, while any
            // text with a quote, semicolon or hyphen is dropped whole.
            if (Regex.IsMatch(sortInformation ?? "", @"^[\w\s,.\[\]]+$"))
            {
                sql.Append(" order by " + sortInformation);
            }

            state.Sql = sql.ToString();

            // The parameter order mirrors the placeholders: the result group first, then the four
            // status codes filling the IN list.
            state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, resultGroupNO));
            state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD50));
            state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD60));
            state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD69));
            state.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, NoticeDepositBusiness.Status_CD70));

            #endregion

            using (PBSDatabase db = new PBSDatabase())
            {
                db.DBOpen(PBSBusiness.GetConnectionString());

                DataTable dtOut = new DataTable();
                
                StringBuilder output = new StringBuilder();

                db.FillDataTable(dtOut, state);

                // blank records whether the fee type was unrecognised, so that the following fee
                // amount column can be left empty.
                bool blank;
                // Each row yields twenty-five fields. DES_Date is written as stored, without date
                // formatting. Accept_NO is formatted with 0###-###; if it is numeric, 1234567
                // becomes 1234-567 and 123 becomes 0-123, while a string value is written
                // unchanged.
                foreach (DataRow dr in dtOut.Rows)
                {
                    //各フィールドの書込み
                    //----振込振替年月日
                    output.AppendFormat("\"{0:yyyyMMdd}\",", dr["Deposit_REQ_Datetime"]);
                    //----指定日
                    output.AppendFormat("\"{0}\",", dr["DES_Date"]);
                    //----口数
                    output.AppendFormat("\"{0}\",", dr["Unitcount"]);
                    //----合計金額
                    output.AppendFormat("{0:F0},", dr["Sum_Money"]);
                    //----振込手数料区分
                    blank = false;
                    // Fee_DIV labels are matched exactly and mapped to codes: 税込手数料→1, 手数料後払→2,
                    // 手数料→3, 料金相手払→4, 税抜手数料→5.
                    switch (dr["Fee_DIV"].ToString())
                    {
                        case "税込手数料":

                            output.AppendFormat("\"{0}\",", "1");
                            break;

                        case "手数料後払":

                            output.AppendFormat("\"{0}\",", "2");
                            break;

                        case "税抜手数料":

                            output.AppendFormat("\"{0}\",", "5");
                            break;

                        case "手数料":

                            output.AppendFormat("\"{0}\",", "3");
                            break;

                        case "料金相手払":

                            output.AppendFormat("\"{0}\",", "4");
                            break;

                        default:
                            // An unrecognised or null fee type writes code "0" and sets blank.
                            // Example: a null Fee_DIV produces "0",, so the fee amount column
                            // stays empty.
                            output.AppendFormat("\"{0}\",", "0");
                            blank = true;
                            break;
                    }
                    //----振込手数料
                    if (blank)
                    {
                        output.Append(",");
                    }
                    else
                    {
                        // A recognised fee type writes Transfer_Fee unquoted with no decimals.
                        output.AppendFormat("{0:F0},", dr["Transfer_Fee"]);
                    }
                     
                    //----受付区分
                    if (dr["Status_CD"].ToString() == NoticeDepositBusiness.Status_CD50)
                    {
                        // Status code 50 maps to 1. Because the query admits only four codes, the
                        // "2" below covers exactly codes 60, 69 and 70.
                        output.Append("\"1\",");
                    }
                    else
                    {
                        output.Append("\"2\",");
                    }
                    //----受付区分番号
                    output.AppendFormat("\"{0:0###-###}\",", dr["Accept_NO"]);
                    //----EDI情報
                    output.AppendFormat("\"{0}\",", dr["Transfer_Message"]);
                    //----出金口座コード
                    output.AppendFormat("\"{0}\",", dr["Out_Account_CD"]);
                    //----出金口座メモ
                    output.AppendFormat("\"{0}\",", dr["Out_Account_Memo"]);
                    //----出金金融機関コード
                    output.AppendFormat("\"{0}\",", dr["Out_Bank_CD"]);
                    //----出金金融機関名
                    output.AppendFormat("\"{0}\",", dr["Out_Bank_Name_Kana"]);
                    //----出金支店番号
                    output.AppendFormat("\"{0}\",", dr["Out_Branch_NO"]);
                    //----出金支店名
                    output.AppendFormat("\"{0}\",", dr["Out_Branch_Name_Kana"]);
                    //----出金預金種別
                    output.AppendFormat("\"{0}\",", dr["Out_Yokin_Kind_DIV"]);
                    //----出金口座番号
                    output.AppendFormat("\"{0}\",", dr["Out_Yokin_Kind_Account_NO"]);
                    //----入金口座コード
                    output.AppendFormat("\"{0}\",", dr["In_Account_CD"]);
                    //----入金口座メモ
                    output.AppendFormat("\"{0}\",", dr["In_Account_Memo"]);
                    //---入金金融機関コード
                    output.AppendFormat("\"{0}\",", dr["In_Bank_CD"]);
                    //---入金金融機関名
                    output.AppendFormat("\"{0}\",", dr["In_Bank_Name_Kana"]);
                    //---入金支店番号
                    output.AppendFormat("\"{0}\",", dr["In_Branch_NO"]);
                    //---入金支店名
                    output.AppendFormat("\"{0}\",", dr["In_Branch_Name_Kana"]);
                    //---入金預金種別
                    output.AppendFormat("\"{0}\",", dr["In_Yokin_Kind_DIV"]);
                    //---入金口座番号
                    output.AppendFormat("\"{0}\"", dr["In_Yokin_Kind_Account_NO"]);
                    // In_Yokin_Kind_Account_NO is the last field and has no trailing comma;
                    // Environment.NewLine ends the row.
                    output.Append(System.Environment.NewLine);
                    writer.Write(output.ToString());

                    // Clearing the builder keeps each row's text separate before the next
                    // iteration appends to it.
                    output.Remove(0, output.Length);
                    
                }
            }
        }
    }

}
