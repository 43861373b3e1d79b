/*
 * Builds balance-inquiry records by reading every pending balance result row joined to its
 * account, bank and branch master data. It then picks the row for each requested target account
 * and groups the records by communication type. Records of type "0" come first and type "1" after,
 * each group in TargetAccountList order. SetServiceCode sets process code 1 and picks the first
 * service code from the requested inquiry period.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TorreVan;

namespace PBS_COMInterface.COMDataLists
{
    /// <summary>
    /// 残高照会COMデータリストのクラス
    /// </summary>
    class BalanceInquiryCOMDataList : COMDataList
    {
        #region メソッド
        /// <summary>
        /// COMデータを作成する
        /// </summary>
        /// <param name="comTarget">ターゲット</param>
        /// <returns>COMDataList</returns>
        protected override COMDataList LoadComData(COMInterfaceTarget comTarget)
        {
            // 返却データ
            Dictionary<string, COMDataList> comDataSummary = new Dictionary<string, COMDataList>();

            // おのおのCOM区分
            comDataSummary.Add("0", new COMDataList());
            // Only types "0" and "1" have buckets; a record whose Com_Type holds any other value,
            // or none, makes the indexer below throw.
            comDataSummary.Add("1", new COMDataList());

            // 取得SQLステートメント
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sql = new PBSSQLStatement();

            sb.Append("select");
            sb.AppendFormat(" M_Account.Account_ID as {0}", OUT_ACCOUNT_ID);
            sb.AppendFormat(",M_Account.Account_CD as {0}", OUT_ACCOUNT_CD);
            sb.AppendFormat(",M_Account.Bank_CD as {0}", OUT_BANK_CD);
            sb.AppendFormat(",M_Bank.Bank_Name as {0}", OUT_BANK_NAME);
            sb.AppendFormat(",M_Account.Branch_NO as {0}", OUT_BRANCH_NO);
            sb.AppendFormat(",M_Branch.Branch_Name as {0}", OUT_BRANCH_NAME);
            sb.AppendFormat(",M_Account.Original_Yokin_Kind_CD as {0}", OUT_YOKIN_KIND_CD);
            sb.AppendFormat(",M_Account.Yokin_Kind as {0}", OUT_YOKIN_KIND);
            sb.AppendFormat(",M_Account.Yokin_Kind_Account_NO as {0}", OUT_YOKIN_KIND_ACCOUNT_NO);
            sb.AppendFormat(",M_Account.Account_NO as {0}", OUT_ACCOUNT_NO);
            sb.AppendFormat(",M_Account.Method_DIV as {0}", OUT_METHOD_DIV);
            sb.AppendFormat(",M_Account.Subscriber_NO as {0}", OUT_CUSTOMER_NO);
            sb.AppendFormat(",M_Account.Inquiry_Password as {0}", OUT_INQUIRY_PASSWORD);
            sb.AppendFormat(",M_Account.Transfer_Password as {0}", OUT_TRANSFER_PASSWORD);
            sb.AppendFormat(",M_Account.Com_Type as {0}", OUT_COM_TYPE);
            sb.AppendFormat(",M_Bank.Connection_DIV as {0}", OUT_CONNECTION_DIV);
            sb.AppendFormat(",M_Bank.Access_NO as {0}", OUT_ACCESS_NO);
            sb.Append(" from (((T_COM_Result_Balance T1");// 残高照会結果
            sb.Append(" inner join M_Account ");// 口座マスタ
            sb.Append(" on T1.Account_ID = M_Account.Account_ID)");
            sb.Append(" inner join M_Bank");// 銀行マスタ
            sb.Append(" on M_Account.Bank_CD = M_Bank.Bank_CD)");
            sb.Append(" inner join M_Branch");// 支店マスタ
            sb.Append(" on M_Account.Bank_CD = M_Branch.Bank_CD");
            sb.Append(" and M_Account.Branch_NO = M_Branch.Branch_NO)");
            sb.Append(" where T1.COM_Target = ?");// COM通信対象
            // The single positional parameter binds to the ? in the WHERE clause and selects only
            // rows flagged as COM targets.
            sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Bit, true));
            sql.Sql = sb.ToString();

            // テーブル初期化
            DataTable table = new DataTable();

            // DB接続
            using (PBSDatabase db = new PBSDatabase())
            {
                // The using block closes the connection once the table is filled; the matching
                // below works only on the in-memory table.
                db.DBOpen(PBSBusiness.GetConnectionString());
                // データ取得
                db.FillDataTable(table, sql);
            }

            if (table.Rows.Count > 0)
            {
                foreach (COMInterfaceTargetAccount target in comTarget.TargetAccountList)
                {
                    // Filter text looks like "Out_Account_ID=12"; only the first matching row is
                    // used, and targets with no row are skipped without error.
                    DataRow[] rows = table.Select(string.Format("{0}={1}", OUT_ACCOUNT_ID, target.OutAccountID));

                    if (rows != null && rows.Length > 0)
                    {
                        COMData wk = this.CreateCOMData(rows[0], target);
                        // データリストに追加
                        comDataSummary[wk.OutAccount.ComType].Add(wk);
                    }
                }
            }

            // The "0" bucket itself is returned with the "1" records appended; for example,
            // targets A (type 1), B (type 0) and C (type 0) come out as B, C, A.
            COMDataList dataList = comDataSummary["0"];
            // リストに追加
            dataList.AddRange(comDataSummary["1"]);

            return dataList;
        }

        /// <summary>
        /// サービスコードをセットする
        /// </summary>
        /// <param name="executeType">実行タイプ</param>
        /// <param name="target">ターゲット</param>
        protected override void SetServiceCode(COMInterfaceExecuteType executeType, COMInterfaceTarget target)
        {
            this.processDIV = 1;
            // Thedate, Predate and Premonth map to 1100, 1200 and 1300; any other setting leaves
            // serviceCD1 at its prior value, which is empty for a fresh list.
            if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.Thedate)
            {
                this.serviceCD1 = "1100";
            }
            else if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.Predate)
            {
                this.serviceCD1 = "1200";
            }
            else if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.Premonth)
            {
                this.serviceCD1 = "1300";
            }
            // The second service code is 1000 for every balance inquiry.
            this.serviceCD2 = "1000";
        }
        #endregion メソッド
    }
}
