using System.Collections.Generic;
using System.Text;
using PBS_UIBase;
using TorreVan;

namespace PBS_Report
{
    /// <summary>
    /// 帳票の種類ごとのレイアウト（表題、見出し、明細の読み込みと列）です。
    /// </summary>
    internal static class PBSReportLayouts
    {
        #region 通知入金

        /// <summary>
        /// 通知入金の送信画面の帳票（送信中のグループの明細と当日の残高）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（GroupNo、SortInfo と見出し）</param>
        /// <returns>帳票</returns>
        internal static PBSReport NoticeDeposit(PBSReportDataPool pool)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT T_COM_Result_Deposit.COM_Target, T_COM_Result_Deposit.Finalized_Status, T_COM_Result_Deposit.Accept_NO, ");
            sql.Append("T_COM_Result_Deposit.Deposit_REQ_Datetime, T_Data_Balance.Balance_REQ_Datetime, ");
            sql.Append("Out_M_Account.Account_CD AS Out_Account_CD, Out_M_Account.Account_Memo AS Out_Account_Memo, ");
            sql.Append("Out_M_Account.Yokin_Kind AS Out_Yokin_Kind, Out_M_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO, ");
            sql.Append("In_M_Account.Account_CD AS In_Account_CD, In_M_Account.Account_Memo AS In_Account_Memo, ");
            sql.Append("In_M_Account.Yokin_Kind AS In_Yokin_Kind, In_M_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO, ");
            sql.Append("T_Data_Balance.Balance, T_Data_Balance.Paid_Balance, T_COM_Result_Deposit.Unitcount, T_COM_Result_Deposit.Sum_Money, ");
            sql.Append("T_COM_Result_Deposit.Transfer_Fee, T_COM_Result_Deposit.Transfer_Message, T_COM_Result_Deposit.Error_Message, ");
            sql.Append("T_COM_Result_Deposit.Status_CD, T_COM_Result_Deposit.Detail_NO, T_COM_Result_Deposit.Detail_Branch_NO ");
            sql.Append("FROM (((T_Group_Detail_Deposit INNER JOIN T_COM_Result_Deposit ON T_Group_Detail_Deposit.Detail_NO = T_COM_Result_Deposit.Detail_NO) ");
            sql.Append("INNER JOIN M_Account AS Out_M_Account ON T_COM_Result_Deposit.Out_Account_ID = Out_M_Account.Account_ID) ");
            sql.Append("INNER JOIN M_Account AS In_M_Account ON T_COM_Result_Deposit.In_Account_ID = In_M_Account.Account_ID) ");
            sql.Append("LEFT JOIN T_Data_Balance ON (T_COM_Result_Deposit.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ? ");
            sql.Append("AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(),'yyyy/mm/dd')) ");
            sql.Append("WHERE T_Group_Detail_Deposit.Group_NO = ? ");
            sql.Append("ORDER BY T_COM_Result_Deposit.Detail_NO, T_COM_Result_Deposit.Detail_Branch_NO");
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = sql.ToString();
            // 当日残高照会の残高
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, pool.GroupNo));

            PBSReport report = new PBSReport("通知入金 送信一覧", HeaderLines(pool, "グループ番号：" + pool.GroupNo));
            report.SetTable(NoticeDepositColumns(), PBSFormData.Fill(statement), pool.SortInfo);
            return report;
        }

        /// <summary>
        /// 通知入金の取引結果の帳票（送信済みの結果と送信時の残高）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（ResultGroupNO、SortInfo と見出し）</param>
        /// <returns>帳票</returns>
        internal static PBSReport TradeResultNoticeDeposit(PBSReportDataPool pool)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT D.Finalized_Status, D.Finalized_Accept_DIV, D.Finalized_Date, D.Accept_NO, B.Balance_REQ_Datetime, ");
            sql.Append("D.Deposit_REQ_Datetime, D.Cancel_Datetime, D.Out_Account_CD, D.Out_Account_Memo, D.Out_Bank_Name, D.Out_Branch_Name, ");
            sql.Append("D.Out_Yokin_Kind, D.Out_Yokin_Kind_Account_NO, D.In_Account_CD, D.In_Account_Memo, D.In_Bank_Name, D.In_Branch_Name, ");
            sql.Append("D.In_Yokin_Kind, D.In_Yokin_Kind_Account_NO, B.Balance, B.Paid_Balance, D.Unitcount, D.Sum_Money, D.Transfer_Fee, ");
            sql.Append("D.Transfer_Message, D.Error_Message, D.Detail_NO, D.Detail_Branch_NO ");
            sql.Append("FROM T_Group_RK_Detail_Deposit AS D LEFT JOIN T_Group_RK_Deposit_Balance AS B ");
            sql.Append("ON (D.Out_Account_CD = B.Account_CD) AND (D.Result_Group_NO = B.Result_Group_NO) ");
            sql.Append("WHERE D.Result_Group_NO = ? ORDER BY D.Detail_NO, D.Detail_Branch_NO");
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = sql.ToString();
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, pool.ResultGroupNO));

            PBSReport report = new PBSReport("通知入金 取引結果", HeaderLines(pool, "結果グループ番号：" + pool.ResultGroupNO));
            report.SetTable(NoticeDepositColumns(), PBSFormData.Fill(statement), pool.SortInfo);
            return report;
        }

        #endregion

        #region 通知支払

        /// <summary>
        /// 通知支払の送信画面の帳票（送信中のグループの明細と、預入ごとの当日の残高）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（GroupNo、AccountID（預入残高を見出しに載せる口座）、SortInfo と見出し）</param>
        /// <returns>帳票</returns>
        internal static PBSReport NoticePaid(PBSReportDataPool pool)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT R.COM_Target, R.Finalized_Status, R.Finalized_Accept_DIV, R.Accept_NO, R.Paid_REQ_Datetime, ");
            sql.Append("Out_M_Account.Account_CD AS Out_Account_CD, Out_M_Account.Account_Memo AS Out_Account_Memo, ");
            sql.Append("Out_M_Account.Yokin_Kind AS Out_Yokin_Kind, Out_M_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO, ");
            sql.Append("In_M_Account.Account_CD AS In_Account_CD, In_M_Account.Account_Memo AS In_Account_Memo, ");
            sql.Append("In_M_Account.Yokin_Kind AS In_Yokin_Kind, In_M_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO, ");
            sql.Append("R.Deposit_NO, B.Balance, B.Paid_Balance, R.Paid_Money, R.Interest, R.Tax, R.After_Tax_Interest, R.National_Tax, R.Local_Tax, ");
            sql.Append("R.Transfer_Fee, R.Transfer_Message, R.Error_Message, R.Status_CD, R.Detail_NO, R.Detail_Branch_NO ");
            sql.Append("FROM (((T_Group_Detail_Paid AS D INNER JOIN T_COM_Result_Paid AS R ON D.Detail_NO = R.Detail_NO) ");
            sql.Append("INNER JOIN M_Account AS Out_M_Account ON R.Out_Account_ID = Out_M_Account.Account_ID) ");
            sql.Append("INNER JOIN M_Account AS In_M_Account ON R.In_Account_ID = In_M_Account.Account_ID) ");
            sql.Append("LEFT JOIN T_Data_Paid_Balance AS B ON (R.Out_Account_ID = B.Account_ID AND R.Deposit_NO = B.Account_Branch_NO AND B.Inquiry_DIV = ?) ");
            sql.Append("WHERE D.Group_NO = ? ORDER BY R.Detail_NO, R.Detail_Branch_NO");
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = sql.ToString();
            // 当日残高照会の残高
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, pool.GroupNo));

            List<string> lines = HeaderLines(pool, "グループ番号：" + pool.GroupNo);
            foreach (int accountID in pool.AccountID)
            {
                PBSSQLStatement balance = new PBSSQLStatement();
                balance.Sql = "SELECT M_Account.Account_CD, B.Account_Branch_NO, B.Balance, B.Paid_Balance FROM T_Data_Paid_Balance AS B INNER JOIN M_Account ON B.Account_ID = M_Account.Account_ID "
                    + "WHERE B.Account_ID = ? AND B.Inquiry_DIV = ? ORDER BY B.Regist_SEQ";
                balance.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, accountID));
                balance.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));
                lines.AddRange(DepositBalanceLines(PBSFormData.Fill(balance)));
            }

            PBSReport report = new PBSReport("通知支払 送信一覧", lines);
            report.SetTable(NoticePaidColumns(), PBSFormData.Fill(statement), pool.SortInfo);
            return report;
        }

        /// <summary>
        /// 通知支払の取引結果の帳票（送信済みの結果と、送信時の預入ごとの残高）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（ResultGroupNO、AccountCD（預入残高を見出しに載せる口座）、SortInfo と見出し）</param>
        /// <returns>帳票</returns>
        internal static PBSReport TradeResultNoticePaid(PBSReportDataPool pool)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT D.Finalized_Status, D.Finalized_Accept_DIV, D.Finalized_Date, D.Accept_NO, D.Paid_REQ_Datetime, D.Cancel_Datetime, ");
            sql.Append("D.Out_Account_CD, D.Out_Account_Memo, D.Out_Bank_Name, D.Out_Branch_Name, D.Out_Yokin_Kind, D.Out_Yokin_Kind_Account_NO, ");
            sql.Append("D.In_Account_CD, D.In_Account_Memo, D.In_Bank_Name, D.In_Branch_Name, D.In_Yokin_Kind, D.In_Yokin_Kind_Account_NO, ");
            sql.Append("D.Deposit_NO, B.Balance, B.Paid_Balance, D.Paid_Money, D.Interest, D.Tax, D.After_Tax_Interest, D.National_Tax, D.Local_Tax, ");
            sql.Append("D.Transfer_Fee, D.Transfer_Message, D.Error_Message, D.Detail_NO, D.Detail_Branch_NO ");
            sql.Append("FROM T_Group_RK_Detail_Paid AS D LEFT JOIN T_Group_RK_Paid_Balance AS B ");
            sql.Append("ON (D.Out_Account_CD = B.Account_CD) AND (D.Result_Group_NO = B.Result_Group_NO) AND (D.Deposit_NO = B.Account_Branch_NO) ");
            sql.Append("WHERE D.Result_Group_NO = ? ORDER BY D.Detail_NO, D.Detail_Branch_NO");
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = sql.ToString();
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, pool.ResultGroupNO));

            List<string> lines = HeaderLines(pool, "結果グループ番号：" + pool.ResultGroupNO);
            foreach (string accountCD in pool.AccountCD)
            {
                PBSSQLStatement balance = new PBSSQLStatement();
                balance.Sql = "SELECT Account_CD, Account_Branch_NO, Balance, Paid_Balance FROM T_Group_RK_Paid_Balance "
                    + "WHERE Result_Group_NO = ? AND Account_CD = ? ORDER BY Regist_SEQ";
                balance.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, pool.ResultGroupNO));
                balance.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, accountCD));
                lines.AddRange(DepositBalanceLines(PBSFormData.Fill(balance)));
            }

            PBSReport report = new PBSReport("通知支払 取引結果", lines);
            report.SetTable(NoticePaidColumns(), PBSFormData.Fill(statement), pool.SortInfo);
            return report;
        }

        #endregion

        #region 振込振替

        /// <summary>
        /// 振込振替の送信画面の帳票（送信中のグループの明細と照会区分の当日の残高）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（GroupNo、InquiryDIV、SortInfo と見出し）</param>
        /// <returns>帳票</returns>
        internal static PBSReport Transfer(PBSReportDataPool pool)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT T2.COM_Target, T2.Finalized_Status, T2.Finalized_Accept_DIV, T2.Accept_NO, T2.Transfer_REQ_Datetime, T_Data_Balance.Balance_REQ_Datetime, ");
            sql.Append("Out_M_Account.Account_CD AS Out_Account_CD, Out_M_Account.Account_Memo AS Out_Account_Memo, ");
            sql.Append("Out_M_Account.Yokin_Kind AS Out_Yokin_Kind, Out_M_Account.Yokin_Kind_Account_NO AS Out_Yokin_Kind_Account_NO, ");
            sql.Append("In_M_Account.Account_CD AS In_Account_CD, In_M_Account.Account_Memo AS In_Account_Memo, ");
            sql.Append("In_M_Account.Yokin_Kind AS In_Yokin_Kind, In_M_Account.Yokin_Kind_Account_NO AS In_Yokin_Kind_Account_NO, ");
            sql.Append("T_Data_Balance.Balance, T_Data_Balance.Paid_Balance, T1.DES_Money, T1.Fee_Share, IIF(T1.Fee_Share = ?, ?, ?) AS Fee_Share_Name, ");
            sql.Append("T2.Transfer_Money, T2.Transfer_Fee, T1.In_Account_Name, T1.Transfer_Message, T2.Error_Message, T2.Status_CD, T2.Detail_NO, T2.Detail_Branch_NO ");
            sql.Append("FROM (((T_Group_Detail_Transfer AS T1 INNER JOIN T_COM_Result_Transfer AS T2 ON T1.Detail_NO = T2.Detail_NO) ");
            sql.Append("INNER JOIN M_Account AS Out_M_Account ON T2.Out_Account_ID = Out_M_Account.Account_ID) ");
            sql.Append("INNER JOIN M_Account AS In_M_Account ON T2.In_Account_ID = In_M_Account.Account_ID) ");
            sql.Append("LEFT JOIN T_Data_Balance ON (T2.Out_Account_ID = T_Data_Balance.Account_ID AND T_Data_Balance.Inquiry_DIV = ? ");
            sql.Append("AND Format(T_Data_Balance.Balance_REQ_Datetime,'yyyy/mm/dd') = Format(Date(),'yyyy/mm/dd')) ");
            sql.Append("WHERE T1.Group_NO = ? ");
            sql.Append("ORDER BY T2.Detail_NO, T2.Detail_Branch_NO");
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = sql.ToString();
            AddFeeShareParameters(statement);
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, pool.InquiryDIV));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, pool.GroupNo));

            PBSReport report = new PBSReport("振込振替 送信一覧", HeaderLines(pool, "グループ番号：" + pool.GroupNo + (pool.InquiryDIV == "1" ? "（当日基準）" : "（前日基準）")));
            report.SetTable(TransferColumns(), PBSFormData.Fill(statement), pool.SortInfo);
            return report;
        }

        /// <summary>
        /// 振込振替の取引結果の帳票（送信済みの結果と送信時の残高）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（ResultGroupNO、SortInfo と見出し）</param>
        /// <returns>帳票</returns>
        internal static PBSReport TransferDetail(PBSReportDataPool pool)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT D.Finalized_Status, D.Finalized_Accept_DIV, D.Finalized_Date, D.Accept_NO, B.Balance_REQ_Datetime, D.Transfer_REQ_Datetime, ");
            sql.Append("D.Out_Account_CD, D.Out_Account_Memo, D.Out_Bank_Name, D.Out_Branch_Name, D.Out_Yokin_Kind, D.Out_Yokin_Kind_Account_NO, ");
            sql.Append("D.In_Account_CD, D.In_Account_Memo, D.In_Bank_Name, D.In_Branch_Name, D.In_Yokin_Kind, D.In_Yokin_Kind_Account_NO, ");
            sql.Append("B.Balance, B.Paid_Balance, D.DES_Money, D.Fee_Share, IIF(D.Fee_Share = ?, ?, ?) AS Fee_Share_Name, D.Transfer_Money, D.Transfer_Fee, ");
            sql.Append("D.In_Account_Name, D.Transfer_Message, D.Error_Message, D.Detail_NO, D.Detail_Branch_NO ");
            sql.Append("FROM T_Group_RK_Detail_Transfer AS D LEFT JOIN T_Group_RK_Transfer_Balance AS B ");
            sql.Append("ON (D.Out_Account_CD = B.Account_CD) AND (D.Result_Group_NO = B.Result_Group_NO) ");
            sql.Append("WHERE D.Result_Group_NO = ? ORDER BY D.Detail_NO, D.Detail_Branch_NO");
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = sql.ToString();
            AddFeeShareParameters(statement);
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, pool.ResultGroupNO));

            PBSReport report = new PBSReport("振込振替 取引結果", HeaderLines(pool, "結果グループ番号：" + pool.ResultGroupNO));
            report.SetTable(TransferColumns(), PBSFormData.Fill(statement), pool.SortInfo);
            return report;
        }

        /// <summary>
        /// 手数料負担の表示（"2" は先方、それ以外は当方）の IIF の値を加えます。
        /// </summary>
        /// <param name="statement">SQL 文</param>
        private static void AddFeeShareParameters(PBSSQLStatement statement)
        {
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "2"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "先方"));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "当方"));
        }

        /// <summary>
        /// 振込振替の帳票の列を作ります。
        /// </summary>
        /// <returns>列</returns>
        private static List<PBSReportColumn> TransferColumns()
        {
            return new List<PBSReportColumn>
            {
                new PBSReportColumn("出金口座", 16, "Out_Account_CD", "Out_Account_Memo"),
                new PBSReportColumn("入金口座", 16, "In_Account_CD", "In_Account_Memo"),
                new PBSReportColumn("残高", 9, "Balance") { IsNumber = true },
                new PBSReportColumn("指定金額", 9, "DES_Money") { IsNumber = true },
                new PBSReportColumn("負担", 4, "Fee_Share_Name"),
                new PBSReportColumn("振込金額", 9, "Transfer_Money") { IsNumber = true },
                new PBSReportColumn("手数料", 6, "Transfer_Fee") { IsNumber = true },
                new PBSReportColumn("入金口座名", 10, "In_Account_Name"),
                new PBSReportColumn("状態", 7, "Finalized_Status"),
                new PBSReportColumn("受付番号", 7, "Accept_NO"),
                new PBSReportColumn("エラー内容", 14, "Error_Message"),
            };
        }

        #endregion

        #region 個別通信

        /// <summary>
        /// 個別通信の結果の帳票（受信した画面を1頁ずつ）を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件（COMDatetime、COMResult）</param>
        /// <returns>帳票</returns>
        internal static PBSReport EachCOMSessionResultList(PBSReportDataPool pool)
        {
            PBSReport report = new PBSReport("個別通信 結果一覧", new List<string> { "通信日時：" + pool.COMDatetime.ToString("yyyy/MM/dd HH:mm:ss") });
            report.SetText(pool.COMResult);
            return report;
        }

        #endregion

        #region 共通

        /// <summary>
        /// 送信の帳票に共通の見出しの行を作ります。
        /// </summary>
        /// <param name="pool">帳票の条件</param>
        /// <param name="groupLine">グループを示す行</param>
        /// <returns>見出しの行</returns>
        private static List<string> HeaderLines(PBSReportDataPool pool, string groupLine)
        {
            List<string> lines = new List<string>();
            lines.Add("業務：" + (pool.ServiceName != "" ? pool.ServiceName : "（未送信）"));
            if (!string.IsNullOrEmpty(pool.DESDate))
            {
                lines.Add("指定日：" + pool.DESDate);
            }
            if (pool.HeaderDate != "")
            {
                lines.Add("送信日時：" + pool.HeaderDate + " " + pool.HeaderTime);
            }
            lines.Add(groupLine);
            lines.Add("結果メモ：" + pool.ResultMemo);
            return lines;
        }

        /// <summary>
        /// 通知預金の口座の、預入ごとの残高の見出しの行を作ります。
        /// </summary>
        /// <param name="balances">残高（Account_CD、Account_Branch_NO、Balance、Paid_Balance）</param>
        /// <returns>見出しの行（残高が無い場合は無し）</returns>
        private static List<string> DepositBalanceLines(System.Data.DataTable balances)
        {
            List<string> lines = new List<string>();
            foreach (System.Data.DataRow row in balances.Rows)
            {
                if (lines.Count == 0)
                {
                    lines.Add("預入ごとの残高（口座 " + row["Account_CD"] + "）");
                }
                lines.Add(string.Format("　預入番号 {0}　残高 {1:#,##0}　支払可能残高 {2:#,##0}", row["Account_Branch_NO"], row["Balance"], row["Paid_Balance"]));
            }
            return lines;
        }

        /// <summary>
        /// 通知支払の帳票の列を作ります。
        /// </summary>
        /// <returns>列</returns>
        private static List<PBSReportColumn> NoticePaidColumns()
        {
            return new List<PBSReportColumn>
            {
                new PBSReportColumn("出金口座", 16, "Out_Account_CD", "Out_Account_Memo"),
                new PBSReportColumn("入金口座", 16, "In_Account_CD", "In_Account_Memo"),
                new PBSReportColumn("預入番号", 5, "Deposit_NO"),
                new PBSReportColumn("預入残高", 9, "Balance") { IsNumber = true },
                new PBSReportColumn("支払金額", 9, "Paid_Money") { IsNumber = true },
                new PBSReportColumn("利息", 6, "Interest") { IsNumber = true },
                new PBSReportColumn("税金", 6, "Tax") { IsNumber = true },
                new PBSReportColumn("状態", 7, "Finalized_Status"),
                new PBSReportColumn("受付番号", 7, "Accept_NO"),
                new PBSReportColumn("メッセージ", 10, "Transfer_Message"),
                new PBSReportColumn("エラー内容", 14, "Error_Message"),
            };
        }

        /// <summary>
        /// 通知入金の帳票の列を作ります。
        /// </summary>
        /// <returns>列</returns>
        private static List<PBSReportColumn> NoticeDepositColumns()
        {
            return new List<PBSReportColumn>
            {
                new PBSReportColumn("出金口座", 16, "Out_Account_CD", "Out_Account_Memo"),
                new PBSReportColumn("入金口座", 16, "In_Account_CD", "In_Account_Memo"),
                new PBSReportColumn("残高", 9, "Balance") { IsNumber = true },
                new PBSReportColumn("支払可能残高", 9, "Paid_Balance") { IsNumber = true },
                new PBSReportColumn("口数", 4, "Unitcount") { IsNumber = true },
                new PBSReportColumn("金額", 9, "Sum_Money") { IsNumber = true },
                new PBSReportColumn("手数料", 6, "Transfer_Fee") { IsNumber = true },
                new PBSReportColumn("状態", 7, "Finalized_Status"),
                new PBSReportColumn("受付番号", 7, "Accept_NO"),
                new PBSReportColumn("メッセージ", 10, "Transfer_Message"),
                new PBSReportColumn("エラー内容", 14, "Error_Message"),
            };
        }

        #endregion
    }
}
