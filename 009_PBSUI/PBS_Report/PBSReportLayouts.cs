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
