/*
 * Exports either account balance rows or transfer rows from the database into a Shift-JIS
 * comma-separated file, depending on the output target given to the constructor. The constructor
 * only stores the settings. Execute logs them and branches to OutputBalanceData or
 * OutputTransferData, and each of those calls its own query method (GetBalanceData or
 * GetTransferData). If no rows come back it stops with an information message; otherwise it writes
 * an operation log entry, an optional header line and one line per row. The sort information
 * string shapes the ORDER BY clause of both queries, and the inquiry division filters the balance
 * query and changes the layout of the balance withdrawal columns.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using PBS_UIApplication;
using TorreVan;
using PBS_Message;
namespace PBS_Transfer
{
    /// <summary>
    /// ファイル出力処理クラスです。
    /// </summary>
    class TransferFileOutput
    {
        /// <summary>
        /// 受付区分(当日指定)
        /// </summary>
        private const string ACCEPT_DIV_THEDATE = "1";

        /// <summary>
        /// 受付区分(予約)
        /// </summary>
        private const string ACCEPT_DIV_RESERVE = "2";

        /// <summary>
        /// Path of the output file; OutputBalanceData and OutputTransferData open it with append
        /// set to false, so an existing file is overwritten.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// For balance output, null switches GetBalanceData to the today-based query on
        /// T_Data_Balance. For transfer output, null ends the export with the no-data message
        /// before any query runs.
        /// </summary>
        private int? resultGroupNO;
        /// <summary>
        /// Comma-separated sort entries such as "Account_CD desc,Bank_CD". Both query methods call
        /// Trim on it, so it must not be null.
        /// </summary>
        private string sortInformation;
        /// <summary>
        /// Bound as the query parameter when balance data is read without a result group number. In
        /// every balance line, the value "1" also selects the layout that fills the
        /// withdrawable-amount columns.
        /// </summary>
        private string inquiryDIV;
        /// <summary>
        /// When true, the matching header line from GetBalanceHeader or GetTransferHeader is
        /// written before the data lines.
        /// </summary>
        private bool columnNameFlag;
        /// <summary>
        /// 取引結果画面かどうかのフラグ
        /// </summary>
        private bool isTradeResult;
        /// <summary>
        /// BALANCEDATA selects the balance export; Execute sends every other value to the transfer
        /// export.
        /// </summary>
        private PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="outPutTarget">出力対象</param>
        /// <param name="fileName">出力先ファイル名</param>
        /// <param name="columnNameFlag">項目名出力フラグ</param>
        /// <param name="resultGroupNO">結果グループ番号</param>
        /// <param name="inquiryDIV">照会区分</param>
        /// <param name="sortInformation">ソート情報(列名,ソート区分)</param>
        /// <param name="isTradeResult">取引結果画面かどうかのフラグ</param>
        internal TransferFileOutput(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag, int? resultGroupNO, string inquiryDIV, string sortInformation, bool isTradeResult)
        {
            // The values are only stored here. No database access or file access happens until
            // Execute is called.
            this.sortInformation = sortInformation;
            this.columnNameFlag = columnNameFlag;
            this.isTradeResult = isTradeResult;
            this.fileName = fileName;
            this.outPutTarget = outPutTarget;
            this.resultGroupNO = resultGroupNO;
            this.inquiryDIV = inquiryDIV;
        }

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        internal void Execute()
        {
            // Each setting is logged on its own line at DEBUG level. A null resultGroupNO is
            // logged as an empty line, because ToString on an empty int? returns an empty string.
            TransferLog.WriteLog(LogLevel.DEBUG, "ファイル出力パラメータ：");
            StringBuilder param = new StringBuilder();
            param.AppendLine(outPutTarget.ToString());
            param.AppendLine(fileName);
            param.AppendLine(columnNameFlag.ToString());
            param.AppendLine(resultGroupNO.ToString());
            param.AppendLine(sortInformation);
            param.AppendLine(inquiryDIV);
            TransferLog.WriteLog(LogLevel.DEBUG, param.ToString());

            // Only BALANCEDATA is tested explicitly; any other target falls through to the
            // transfer export.
            if (this.outPutTarget == PBSFileOutputMessageForm.OutPutTargetDiv.BALANCEDATA)
            {
                ///対象が残高データの場合
                OutputBalanceData();
            }
            else
            {
                ///対象が振込データの場合
                OutputTransferData();
            }
        }

        /// <summary>
        /// 出力対象データのデータテーブルを取得します。（残高データ）
        /// </summary>
        /// <returns>データテーブル</returns>
        private DataTable GetBalanceData()
        {
            // The DataTable is filled before the using block ends, so the caller can still read it
            // after the database object is disposed.
            using (PBSDatabase database = new PBSDatabase())
            {

                PBSSQLStatement sqlState = new PBSSQLStatement();

                StringBuilder memSql = new StringBuilder();

                //データベースをオープンします
                database.DBOpen(PBSBusiness.GetConnectionString());
                // Each branch returns the same column names, so OutputBalanceData can read either
                // result without knowing which query ran. The group-number branch aliases the Out_
                // columns of the transfer detail table to match the account-master names.
                if (resultGroupNO != null)
                {
                    //結果グループ番号指定ありの場合
                    #region sql
                    memSql.Append("SELECT");
                    memSql.Append(" T_Group_RK_Transfer_Balance.Balance_REQ_Datetime");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Account_CD");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Account_Memo AS Account_Memo");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Bank_CD AS Bank_CD");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Bank_Name_Kana AS Bank_Name_Kana");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Branch_NO AS Branch_NO");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Branch_Name_Kana AS Branch_Name_Kana");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Yokin_Kind_DIV AS Yokin_Kind_DIV");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Yokin_Kind_Account_NO AS Yokin_Kind_Account_NO");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Balance_DIV");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Balance");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Draw_Money_DIV");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Draw_Money");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Paid_Balance");
                    memSql.Append(" FROM");
                    memSql.Append(" T_Group_RK_Detail_Transfer INNER JOIN T_Group_RK_Transfer_Balance");
                    memSql.Append("    ON (T_Group_RK_Detail_Transfer.Result_Group_NO = T_Group_RK_Transfer_Balance.Result_Group_NO");
                    memSql.Append("        AND T_Group_RK_Detail_Transfer.Out_Account_CD = T_Group_RK_Transfer_Balance.Account_CD)");
                    // This positional placeholder is bound by the INT parameter added after the
                    // SQL is built.
                    memSql.Append(" WHERE T_Group_RK_Detail_Transfer.Result_Group_NO = ?");
                    // Rows without a balance value are excluded, so Convert.ToInt64 on Balance in
                    // OutputBalanceData does not meet a null from this query.
                    memSql.Append(" AND T_Group_RK_Transfer_Balance.Balance IS NOT NULL");
                    // Every selected column is grouped, which acts like DISTINCT. A result group
                    // with several transfer details for the same paying-out account would
                    // otherwise repeat the same balance row once per detail.
                    memSql.Append(" GROUP BY T_Group_RK_Transfer_Balance.Balance_REQ_Datetime");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Account_CD");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Account_Memo");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Bank_CD");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Bank_Name_Kana");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Branch_NO");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Branch_Name_Kana");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Yokin_Kind_DIV");
                    memSql.Append(" , T_Group_RK_Detail_Transfer.Out_Yokin_Kind_Account_NO");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Balance_DIV");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Balance");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Draw_Money_DIV");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Draw_Money");
                    memSql.Append(" , T_Group_RK_Transfer_Balance.Paid_Balance");
                    #endregion

                    // This is the only parameter of this branch, and it matches the single
                    // placeholder in the WHERE clause.
                    sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));

                }
                else
                {
                    //結果グループ番号指定なしの場合
                    memSql.Append("SELECT");
                    // Without a group number, balances come from T_Data_Balance, limited to
                    // accounts used as the paying-out account in T_COM_Result_Transfer. Bank,
                    // branch and deposit-kind labels are taken from the master tables.
                    memSql.Append(" T_Data_Balance.Balance_REQ_Datetime");
                    memSql.Append(" , M_Account.Account_CD");
                    memSql.Append(" , M_Account.Account_Memo");
                    memSql.Append(" , M_Account.Bank_CD");
                    memSql.Append(" , M_Bank.Bank_Name_Kana");
                    memSql.Append(" , M_Account.Branch_NO");
                    memSql.Append(" , M_Branch.Branch_Name_Kana");
                    memSql.Append(" , M_Yokin_Kind.Yokin_Kind_DIV");
                    memSql.Append(" , M_Account.Yokin_Kind_Account_NO");
                    memSql.Append(" , T_Data_Balance.Balance_DIV");
                    memSql.Append(" , T_Data_Balance.Balance");
                    memSql.Append(" , T_Data_Balance.Draw_Money_DIV");
                    memSql.Append(" , T_Data_Balance.Draw_Money");
                    memSql.Append(" , T_Data_Balance.Paid_Balance");
                    memSql.Append(" FROM");
                    // The nested parentheses wrap each INNER JOIN around the previous one, so the
                    // five tables are joined one pair at a time.
                    memSql.Append(" (((((T_COM_Result_Transfer INNER JOIN");
                    memSql.Append(" T_Data_Balance ON (T_COM_Result_Transfer.Out_Account_ID = T_Data_Balance.Account_ID AND");
                    // Only balances with the given inquiry division are joined, and the
                    // placeholder is bound at the end of this branch.
                    memSql.Append("     T_Data_Balance.Inquiry_DIV = ? AND");
                    // The date part of the request time is compared with today's date by
                    // formatting both as yyyy/mm/dd text, so only balances requested today are
                    // exported.
                    memSql.Append("     Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(), 'yyyy/mm/dd'))) ");
                    memSql.Append(" INNER JOIN M_Account ON T_COM_Result_Transfer.Out_Account_ID = M_Account.Account_ID)");
                    memSql.Append(" INNER JOIN M_Bank ON M_Account.Bank_CD = M_Bank.Bank_CD)");
                    memSql.Append(" INNER JOIN M_Branch ON M_Account.Bank_CD = M_Branch.Bank_CD AND M_Account.Branch_NO = M_Branch.Branch_NO)");
                    memSql.Append(" INNER JOIN M_Yokin_Kind ON M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD)");
                    // As in the other branch, grouping on all selected columns removes repeats
                    // caused by several transfer rows for the same account.
                    memSql.Append(" GROUP BY T_Data_Balance.Balance_REQ_Datetime");
                    memSql.Append(" , M_Account.Account_CD");
                    memSql.Append(" , M_Account.Account_Memo");
                    memSql.Append(" , M_Account.Bank_CD");
                    memSql.Append(" , M_Bank.Bank_Name_Kana");
                    memSql.Append(" , M_Account.Branch_NO");
                    memSql.Append(" , M_Branch.Branch_Name_Kana");
                    memSql.Append(", M_Yokin_Kind.Yokin_Kind_DIV");
                    memSql.Append(" , M_Account.Yokin_Kind_Account_NO");
                    memSql.Append(" , T_Data_Balance.Balance_DIV");
                    memSql.Append(" , T_Data_Balance.Balance");
                    memSql.Append(" , T_Data_Balance.Draw_Money_DIV");
                    memSql.Append(" , T_Data_Balance.Draw_Money");
                    memSql.Append(" , T_Data_Balance.Paid_Balance");

                    // This binds the inquiry division to the single placeholder in the join
                    // condition.
                    sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, inquiryDIV));
                }

                // The balance export always sorts by Account_CD; only the direction comes from the
                // first sort entry. For example, "Bank_CD desc,Account_CD" gives DESC, "Account_CD
                // asc" gives ASC, and an empty string keeps ASC.
                bool isAsc = true;
                if (this.sortInformation.Trim().Length > 0)
                {
                    string[] sortList = this.sortInformation.Split(',');
                    // The first entry is lowercased before the search, so "DESC" and "Desc" also
                    // switch the order.
                    if (sortList.Length > 0 && sortList[0].ToLower().IndexOf("desc") >= 0)
                    {
                        isAsc = false;
                    }
                }
                // The ORDER BY goes after the GROUP BY, and the unqualified Account_CD resolves to
                // the selected column in either branch.
                memSql.AppendFormat(" ORDER BY Account_CD {0}", (isAsc ? "ASC" : "DESC"));

                //抽出条件を指定して、データテーブルを取得する
                sqlState.Sql = memSql.ToString();
                DataTable dt = new DataTable();
                // The query runs here and all rows are loaded at once; the caller then checks the
                // row count.
                database.FillDataTable(dt, sqlState);

                return dt;


            }
        }


        /// <summary>
        /// 出力対象データのデータテーブルを取得します。（振込データ）
        /// </summary>
        /// <returns>データテーブル</returns>
        private DataTable GetTransferData()
        {

            // Reads the transfer details of one result group, including the paying-out and
            // receiving account data stored on each detail row.
            using (PBSDatabase database = new PBSDatabase())
            {

                DataTable dt = new DataTable();

                PBSSQLStatement sqlState = new PBSSQLStatement();
                StringBuilder memSql = new StringBuilder();

                //データベースをオープンします
                database.DBOpen(PBSBusiness.GetConnectionString());

                #region sql
                // Column names are unqualified, and OutputTransferData reads each of them back by
                // the same name.
                memSql.Append("SELECT");
                memSql.Append(" Transfer_REQ_Datetime");
                memSql.Append(", Finalized_Date");
                memSql.Append(", Transfer_Money");
                memSql.Append(", Transfer_Fee_DIV");
                memSql.Append(", Transfer_Fee");
                memSql.Append(", Accept_NO");
                memSql.Append(", Transfer_Message");
                memSql.Append(", Out_Account_CD");
                memSql.Append(", Out_Account_Memo");
                memSql.Append(", Out_Bank_CD");
                memSql.Append(", Out_Bank_Name_Kana");
                memSql.Append(", Out_Branch_NO");
                memSql.Append(", Out_Branch_Name_Kana");
                memSql.Append(", Out_Yokin_Kind_DIV");
                memSql.Append(", Out_Yokin_Kind_Account_NO");
                memSql.Append(", In_Account_CD");
                memSql.Append(", In_Account_Memo");
                memSql.Append(", In_Bank_CD");
                memSql.Append(", In_Bank_Name_Kana");
                memSql.Append(", In_Branch_NO");
                memSql.Append(", In_Branch_Name_Kana");
                memSql.Append(", In_Yokin_Kind_DIV");
                memSql.Append(", In_Yokin_Kind_Account_NO");
                memSql.Append(", Status_CD");
                // The LEFT JOIN keeps transfer details that have no matching balance row, so every
                // detail in the group with a listed status is exported.
                memSql.Append(" FROM  T_Group_RK_Detail_Transfer LEFT JOIN T_Group_RK_Transfer_Balance");
                memSql.Append(" ON (T_Group_RK_Detail_Transfer.Result_Group_NO = T_Group_RK_Transfer_Balance.Result_Group_NO AND");
                memSql.Append("	T_Group_RK_Detail_Transfer.Out_Account_CD = T_Group_RK_Transfer_Balance.Account_CD)");
                memSql.Append(" WHERE T_Group_RK_Detail_Transfer.Result_Group_NO = ?");
                // The three status placeholders are bound in the order of the parameters added
                // after the SQL is built.
                memSql.Append(" AND Status_CD IN(?, ?, ?)");
                #endregion

                //ソート情報の作成
                StringBuilder sortSql = new StringBuilder();
                // Only this query takes its sort columns from sortInformation; each entry is
                // checked before it is used.
                if (this.sortInformation.Trim().Length > 0)
                {
                    string[] sortList = this.sortInformation.Split(',');
                    // A first entry containing "com_target" in any case is blanked, which drops it
                    // from the ORDER BY.
                    if (sortList .Length > 0 && sortList[0].ToLower().IndexOf("com_target") >= 0)
                    {
                        sortList[0] = "";
                    }
                    foreach (string str in sortList)
                    {
                        // An entry is accepted only if it is a single name of word characters,
                        // dots or square brackets, optionally followed by ASC or DESC. Anything
                        // else is skipped without an error.
                        if (str != "" && Regex.IsMatch(str, @"^\s*[\w\.\[\]]+(\s+(asc|desc))?\s*$", RegexOptions.IgnoreCase))
                        {
                            // The first accepted entry opens the clause and later ones are
                            // comma-joined. For "COM_Target asc,Out_Account_CD
                            // desc,Transfer_Money" the result is " ORDER BY Out_Account_CD desc
                            // ,Transfer_Money".
                            if (sortSql.Length == 0)
                            {
                                sortSql.AppendFormat(" ORDER BY {0}", str);
                            }
                            else
                            {
                                sortSql.AppendFormat(" ,{0}", str);
                            }
                        }
                    }
                }
                // If no entry is accepted, nothing is appended and the row order is left to the
                // database.
                memSql.Append(sortSql.ToString());

                //抽出条件を指定して、データテーブルを取得する
                sqlState.Sql = memSql.ToString();
                // The parameters are positional, so they must follow the placeholder order: group
                // number first, then the three status codes. OutputTransferData ensures the group
                // number is not null before this method is called.
                sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, resultGroupNO));
                sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, "50"));
                sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, "60"));
                sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VARCHAR, "90"));
                // The ORDER BY text has no placeholders, so appending it before binding does not
                // shift the parameter positions.
                database.FillDataTable(dt, sqlState);


                return dt;
            }

        }


        /// <summary>
        /// 項目名行を取得します。（残高）
        /// </summary>
        /// <returns>項目名行</returns>
        private string GetBalanceHeader()
        {
            // Writes fifteen quoted names, one for each field of a balance line built in
            // OutputBalanceData, and ends with a line break.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("\"{0}\"", "照会日付");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "口座コード");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "口座メモ");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "金融機関コード");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "金融機関名");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "支店番号");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "支店名");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "預金種別");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "口座番号");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "預金残高区分");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "預金残高");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "引出可能金額区分");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "引出可能金額");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "他店券残高");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "支払可能残高");
            bld.Append(Environment.NewLine);

            return bld.ToString();
        }

        /// <summary>
        /// 項目名行を取得します。（振込）
        /// </summary>
        /// <returns>項目名行</returns>
        private string GetTransferHeader()
        {
            // Writes twenty-four quoted names: eight for the transfer itself, then eight each for
            // the paying-out and receiving accounts, matching the fields of each transfer line.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("\"{0}\"", "振込振替日付");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "指定日");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "取引金額");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "振込手数料区分");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "振込手数料");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "受付区分");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "受付番号");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "EDI情報");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金口座コード");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金口座メモ");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金金融機関コード");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金金融機関名");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金支店番号");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金支店名");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金預金種別");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "出金口座番号");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金口座コード");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金口座メモ");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金金融機関コード");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金金融機関名");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金支店番号");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金支店名");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金預金種別");
            bld.Append(",");
            bld.AppendFormat("\"{0}\"", "入金口座番号");
            bld.Append(Environment.NewLine);

            return bld.ToString();
        }

        /// <summary>
        /// 残高データの出力をします。
        /// </summary>
        private void OutputBalanceData()
        {
            // The table starts as null so that the finally block disposes it only if the query
            // returned.
            DataTable dt = null;
            try
            {
                //出力対象のデータテーブルを抽出する。
                dt = GetBalanceData();

                // Returning here, before the StreamWriter is created, leaves any existing output
                // file untouched and writes no operation log.
                if (dt.Rows.Count == 0)
                {
                    //出力対象が0件の場合、エラー終了する。
                    TransferLog.WriteLog(LogLevel.DEBUG, "I0003:\n出力データがありません。");
                    PBSMessageBox.ShowInformation("I0003:\n出力データがありません。");
                    return;
                }

                //操作ログの作成
                if (this.isTradeResult == true)
                {
                    // The operation log is written before the file is opened, with the screen
                    // label chosen by isTradeResult.
                    PBSBusiness.WriteDeleteOperateLog("振込振替(取引結果)", "ファイル出力");
                }
                else
                {
                    PBSBusiness.WriteDeleteOperateLog("振込振替", "ファイル出力");
                }

                // The file is created or overwritten in Shift-JIS encoding and closed when the
                // using block ends, even if a row throws.
                using (StreamWriter sw = new StreamWriter(this.fileName, false, Encoding.GetEncoding("shift-jis")))
                {
                    ///ストリームライターのインスタンス生成

                    StringBuilder bld = new StringBuilder();

                    if (this.columnNameFlag == true)
                    {
                        ///項目名出力　が指定された場合
                        sw.Write(GetBalanceHeader());
                    }

                    //明細出力
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // The yyyyMMdd format gives eight digits when the column holds a DateTime,
                        // and the value is wrapped in quotes like the other text fields.
                        bld.AppendFormat("\"{0:yyyyMMdd}\"", dr["Balance_REQ_Datetime"]);
                        bld.Append(",");
                        // Text fields are wrapped in double quotes as they are stored; numeric
                        // fields further on are written without quotes.
                        bld.AppendFormat("\"{0}\"", dr["Account_CD"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Account_Memo"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Bank_CD"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Bank_Name_Kana"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Branch_NO"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Branch_Name_Kana"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Yokin_Kind_DIV"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Yokin_Kind_Account_NO"]);
                        bld.Append(",");
                        // The balance division is stored as label text and written as a code from
                        // 1 to 5 in the order tested here. Any other label gives an empty quoted
                        // field.
                        if (dr["Balance_DIV"].ToString() == "預金残高")
                        {
                            bld.AppendFormat("\"{0}\"", "1");
                        }
                        else if (dr["Balance_DIV"].ToString() == "融資残高")
                        {
                            bld.AppendFormat("\"{0}\"", "2");
                        }
                        else if (dr["Balance_DIV"].ToString() == "貸越残高")
                        {
                            bld.AppendFormat("\"{0}\"", "3");
                        }
                        else if (dr["Balance_DIV"].ToString() == "残高")
                        {
                            bld.AppendFormat("\"{0}\"", "4");
                        }
                        else if (dr["Balance_DIV"].ToString() == "貯金残高")
                        {
                            bld.AppendFormat("\"{0}\"", "5");
                        }
                        else
                        {
                            bld.AppendFormat("\"{0}\"", "");
                        }
                        bld.Append(",");
                        // The balance is written as an unquoted whole number. Convert.ToInt64
                        // throws on a null value, so each row must carry a balance.
                        bld.Append(Convert.ToInt64(dr["Balance"]));
                        bld.Append(",");
                        // Inquiry division "1" fills columns 12 to 14 from Draw_Money_DIV.
                        // Division "1" puts the amount in column 13 (引出可能金額), while "2" or "3"
                        // puts it in column 14 (他店券残高), leaving the other column empty.
                        if (this.inquiryDIV == "1")
                        {
                            bld.AppendFormat("\"{0}\"", dr["Draw_Money_DIV"]);
                            bld.Append(",");
                            if (dr["Draw_Money_DIV"].ToString() == "1")
                            {
                                bld.Append(Convert.ToInt64(dr["Draw_Money"]));
                                bld.Append(",");
                                bld.Append(",");
                            }
                            else if (dr["Draw_Money_DIV"].ToString() == "2" || dr["Draw_Money_DIV"].ToString() == "3")
                            {
                                bld.Append(",");
                                bld.Append(Convert.ToInt64(dr["Draw_Money"]));
                                bld.Append(",");
                            }
                            else
                            {
                                // Any other withdrawal division keeps both amount columns empty,
                                // so the line still has fifteen fields.
                                bld.Append(",");
                                bld.Append(",");
                            }
                        }
                        else
                        {
                            // For other inquiry divisions the division column is a quoted "0" and
                            // both amount columns stay empty.
                            bld.AppendFormat("\"{0}\"", "0");
                            bld.Append(",");
                            bld.Append(",");
                            bld.Append(",");
                        }
                        // The paid balance is the last field and, like Balance, must not be null
                        // for Convert.ToInt64.
                        bld.Append(Convert.ToInt64(dr["Paid_Balance"]));
                        bld.Append(Environment.NewLine);
                        sw.Write(bld.ToString());
                        // The builder is cleared after each row is written, so one buffer is
                        // reused for the whole table.
                        bld.Remove(0, bld.Length);
                    }
                }
            }
            finally
            {
                // The table is disposed whether the export finished, returned early or threw.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// 振込データの出力をします。
        /// </summary>     
        private void OutputTransferData()
        {

            // Without a result group number there is nothing to query, so the same no-data message
            // is shown and no file is written.
            if (this.resultGroupNO == null)
            {
                ///結果グループ番号が未指定である場合

                //出力対象が0件の場合、エラー終了する。
                TransferLog.WriteLog(LogLevel.DEBUG, "I0003:\n出力データがありません。");
                PBSMessageBox.ShowInformation("I0003:\n出力データがありません。");
                return;
            }

            DataTable dt = null;
            try
            {
                //出力対象のデータテーブルを抽出する。
                dt = GetTransferData();

                // As in the balance export, returning before the writer is opened leaves any
                // existing file untouched and skips the operation log.
                if (dt.Rows.Count == 0)
                {
                    //出力対象が0件の場合、エラー終了する。
                    TransferLog.WriteLog(LogLevel.DEBUG, "I0003:\n出力データがありません。");
                    PBSMessageBox.ShowInformation("I0003:\n出力データがありません。");
                    return;
                }

                //操作ログの作成
                if (this.isTradeResult == true)
                {
                    PBSBusiness.WriteDeleteOperateLog("振込振替(取引結果)", "ファイル出力");
                }
                else
                {
                    PBSBusiness.WriteDeleteOperateLog("振込振替", "ファイル出力");
                }

                // The file is opened in overwrite mode with Shift-JIS encoding, the same as the
                // balance file.
                using (StreamWriter sw = new StreamWriter(this.fileName, false, Encoding.GetEncoding("shift-jis")))
                {
                    ///ストリームライターのインスタンス生成


                    StringBuilder bld = new StringBuilder();
                    //出力データの作成
                    if (this.columnNameFlag == true)
                    {
                        ///項目名出力　が指定された場合
                        sw.Write(GetTransferHeader());
                    }
                    // feeDiv is reset for each row so one row's fee code never carries over to the
                    // next.
                    string feeDiv;
                    //明細出力
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        feeDiv = "";
                        // Unlike the balance date, this field is converted with Convert.ToDateTime
                        // before formatting, so a non-date value throws here.
                        bld.AppendFormat("\"{0}\"", Convert.ToDateTime(dr["Transfer_REQ_Datetime"]).ToString("yyyyMMdd"));
                        bld.Append(",");
                        // The finalized date is written as it is stored, without date formatting.
                        bld.AppendFormat("\"{0}\"", dr["Finalized_Date"]);
                        bld.Append(",");
                        // The transfer amount is an unquoted whole number.
                        bld.Append(Convert.ToInt64(dr["Transfer_Money"]));
                        bld.Append(",");
                        //振込手数料を出力データに対応した値に変換する
                        if (dr["Transfer_Fee_DIV"].ToString() == "税込手数料")
                        {
                            feeDiv = "1";
                        }
                        else if (dr["Transfer_Fee_DIV"].ToString() == "手数料後払")
                        {
                            feeDiv = "2";
                        }
                        else if (dr["Transfer_Fee_DIV"].ToString() == "手数料")
                        {
                            feeDiv = "3";
                        }
                        else if (dr["Transfer_Fee_DIV"].ToString() == "料金相手払")
                        {
                            feeDiv = "4";
                        }
                        else if (dr["Transfer_Fee_DIV"].ToString() == "税抜手数料")
                        {
                            feeDiv = "5";
                        }
                        else
                        {
                            feeDiv = "0";
                        }
                        bld.AppendFormat("\"{0}\"", feeDiv);
                        bld.Append(",");
                        // With code "0" the fee column is left empty, so Transfer_Fee is read only
                        // when a known fee label is present.
                        if (feeDiv != "0")
                        {
                            bld.Append(Convert.ToInt64(dr["Transfer_Fee"]));
                        }
                        bld.Append(",");

                        //受付区分を出力データに対応した値に変換する
                        if (dr["Status_CD"].ToString() == "50")
                        {
                            bld.AppendFormat("\"{0}\"", "1");
                        }
                        else
                        {
                            bld.AppendFormat("\"{0}\"", "2");
                        }

                        bld.Append(",");
                        // The rest of the line is the accept number, the message and the two
                        // account blocks, each quoted as stored and in the same order as the
                        // header.
                        bld.AppendFormat("\"{0}\"", dr["Accept_NO"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Transfer_Message"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Account_CD"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Account_Memo"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Bank_CD"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Bank_Name_Kana"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Branch_NO"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Branch_Name_Kana"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Yokin_Kind_DIV"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["Out_Yokin_Kind_Account_NO"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Account_CD"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Account_Memo"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Bank_CD"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Bank_Name_Kana"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Branch_NO"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Branch_Name_Kana"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Yokin_Kind_DIV"]);
                        bld.Append(",");
                        bld.AppendFormat("\"{0}\"", dr["In_Yokin_Kind_Account_NO"]);
                        bld.Append(Environment.NewLine);
                        // Each finished line is written at once and the builder is cleared for the
                        // next row.
                        sw.Write(bld.ToString());
                        bld.Remove(0, bld.Length);
                    }
                }
            }
            finally
            {
                // The table is disposed whether the export finished, returned early or threw.
                if (dt != null)
                {
                    dt.Dispose();
                }

            }
        }
    }
}
