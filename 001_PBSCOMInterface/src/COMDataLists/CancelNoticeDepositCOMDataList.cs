/*
 * Builds records for cancelling a group deposit by reading the detail rows of one result group
 * that are flagged for communication, together with the paying bank's connection data. Each
 * requested target is then matched by detail number and detail branch number. Records are grouped
 * by communication type, "0" before "1", keeping TargetAccountList order within each group.
 * SetServiceCode fixes process code 6 and service code 7900.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TorreVan;

namespace PBS_COMInterface.COMDataLists
{
    /// <summary>
    /// 振込取消COMデータリストのクラス
    /// </summary>
    class CancelNoticeDepositCOMDataList : COMDataList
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
            // Only types "0" and "1" have buckets; an Out_COM_Type with any other value, or none,
            // makes the indexer below throw.
            comDataSummary.Add("1", new COMDataList());

            // 取得SQLステートメント
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sql = new PBSSQLStatement();

            sb.Append("select");
            sb.AppendFormat(" T2.Detail_NO as {0}", DETAIL_NO);
            sb.AppendFormat(",T2.Detail_Branch_NO as {0}", DETAIL_BRANCH_NO);
            sb.AppendFormat(",T2.Out_Account_CD as {0}", OUT_ACCOUNT_CD);
            sb.AppendFormat(",T2.Out_Bank_CD as {0}", OUT_BANK_CD);
            sb.AppendFormat(",T2.Out_Bank_Name as {0}", OUT_BANK_NAME);
            sb.AppendFormat(",T2.Out_Branch_NO as {0}", OUT_BRANCH_NO);
            sb.AppendFormat(",T2.Out_Branch_Name as {0}", OUT_BRANCH_NAME);
            sb.AppendFormat(",T2.Out_Yokin_Kind as {0}", OUT_YOKIN_KIND);
            sb.AppendFormat(",T2.Out_Yokin_Kind_Account_NO as {0}", OUT_YOKIN_KIND_ACCOUNT_NO);
            sb.AppendFormat(",T2.Out_Account_NO as {0}", OUT_ACCOUNT_NO);
            sb.AppendFormat(",T2.Out_Method_DIV as {0}", OUT_METHOD_DIV);
            sb.AppendFormat(",T2.Out_Subscriber_NO as {0}", OUT_CUSTOMER_NO);
            sb.AppendFormat(",T2.Inquiry_Password as {0}", OUT_INQUIRY_PASSWORD);
            sb.AppendFormat(",T2.Transfer_Password as {0}", OUT_TRANSFER_PASSWORD);
            // Selecting the cancel and approval password flags and values lets CreateCOMData
            // decrypt those passwords whenever their flag is "1". ToComExecuteData can then send
            // the cancel password for a cancel request.
            sb.AppendFormat(",T2.Cancel_Password_DIV as {0}", OUT_CANCEL_PASSWORD_DIV);
            sb.AppendFormat(",T2.Cancel_Password as {0}", OUT_CANCEL_PASSWORD);
            sb.AppendFormat(",T2.Approval_Password_DIV as {0}", OUT_APPROVAL_PASSWORD_DIV);
            sb.AppendFormat(",T2.Approval_Password as {0}", OUT_APPROVAL_PASSWORD);
            sb.AppendFormat(",T2.Out_COM_Type as {0}", OUT_COM_TYPE);
            sb.AppendFormat(",Out_Bank.Connection_DIV as {0}", OUT_CONNECTION_DIV);
            sb.AppendFormat(",Out_Bank.Access_NO as {0}", OUT_ACCESS_NO);
            // The acceptance number is read into InAcceptNO, and ToComExecuteData later strips its
            // hyphens.
            sb.AppendFormat(",T2.Accept_NO as {0}", IN_ACCEPT_NO);
            sb.AppendFormat(",T2.Transfer_Message as {0}", TRANSFER_MESSAGE);
            sb.Append(" from ((T_Group_RK_Manage_Deposit T1");// グループ出金管理
            sb.Append(" inner join T_Group_RK_Detail_Deposit T2 ");// グループ出金明細
            sb.Append(" on T1.Result_Group_NO = T2.Result_Group_NO)");
            sb.Append(" inner join M_Bank Out_Bank");// 銀行マスタＯＵＴ
            sb.Append(" on T2.Out_Bank_CD = Out_Bank.Bank_CD)");
            sb.Append(" where T2.COM_Target = ?");// COM通信対象
            sb.Append(" and T1.Result_Group_NO = ?");// 処理結果グループ番号
            // Parameters are added in the same order as the ? markers: the COM target flag first,
            // then the result group number.
            sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Bit, true));
            sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, comTarget.ResultGroupNO));
            sql.Sql = sb.ToString();

            // テーブル初期化
            DataTable table = new DataTable();

            // DB接続
            using (PBSDatabase db = new PBSDatabase())
            {
                // The connection closes at the end of the using block; the matching below runs on
                // the filled table only.
                db.DBOpen(PBSBusiness.GetConnectionString());
                // データ取得
                db.FillDataTable(table, sql);
            }

            if (table.Rows.Count > 0)
            {
                foreach (COMInterfaceTargetAccount target in comTarget.TargetAccountList)
                {
                    // Filter text looks like "Detail_NO=3 and Detail_Branch_NO=1"; both numbers
                    // must match, only the first matching row is used, and a target without a row
                    // is skipped.
                    DataRow[] rows = table.Select(string.Format("{0}={1} and {2}={3}",
                        DETAIL_NO, target.DetailNO, DETAIL_BRANCH_NO, target.DetailBranchNO));

                    if (rows != null && rows.Length > 0)
                    {
                        COMData wk = this.CreateCOMData(rows[0], target);
                        // データリストに追加
                        comDataSummary[wk.OutAccount.ComType].Add(wk);
                    }
                }
            }

            // The "0" bucket is returned with the "1" records appended after it.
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
            // serviceCD2 is not set here, so it stays empty for every cancel-deposit record.
            this.processDIV = 6;
            this.serviceCD1 = "7900";
        }
        #endregion メソッド
    }
}
