/*
 * Loads the communication data for one result group of paid cancellations and fixes its service
 * code. LoadComData reads the group's detail rows from T_Group_RK_Manage_Paid and
 * T_Group_RK_Detail_Paid, together with the out bank's connection settings. It pairs each target
 * account with its row by detail and branch number and builds a COMData for it. It then returns
 * the items with communication type "0" first, followed by type "1". SetServiceCode sets process
 * division 6 and service code 7900.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TorreVan;

namespace PBS_COMInterface.COMDataLists
{
    /// <summary>
    /// 取消予約出金データリスト、該当の口座リストＣＯＭＤａｔａの表示ラベル等 
    /// </summary>
    internal class CancelNoticePaidCOMDataList : COMDataList
    {
        /// <summary>
        /// 初期化処理。
        /// </summary>
        /// <param name="comTarget">終了処理のインターフェースコンポーネント</param>
        protected override COMDataList LoadComData(COMInterfaceTarget comTarget)
        {
            //データリストを作成
            Dictionary<string, COMDataList> comDataList = new Dictionary<string, COMDataList>();

            // These two buckets are keyed by the out account's ComType. The loop below indexes
            // this dictionary with that value, so any ComType other than "0" or "1" throws
            // KeyNotFoundException.
            comDataList.Add("0", new COMDataList());
            comDataList.Add("1", new COMDataList());

            //SQL文を設定
            StringBuilder commandText = new StringBuilder();
            commandText.Append("select");
            // The row filter in the loop names Detail_NO and Detail_Branch_NO. DETAIL_NO and
            // DETAIL_BRANCH_NO must therefore resolve to those column names, or no row ever
            // matches.
            commandText.AppendFormat(" T2.Detail_NO as {0}", DETAIL_NO);
            commandText.AppendFormat(",T2.Detail_Branch_NO as {0}", DETAIL_BRANCH_NO);
            commandText.AppendFormat(",T2.Out_Account_CD as {0}", OUT_ACCOUNT_CD);
            commandText.AppendFormat(",T2.Out_Bank_CD as {0}", OUT_BANK_CD);
            commandText.AppendFormat(",T2.Out_Bank_Name as {0}", OUT_BANK_NAME);
            commandText.AppendFormat(",T2.Out_Branch_NO as {0}", OUT_BRANCH_NO);
            commandText.AppendFormat(",T2.Out_Branch_Name as {0}", OUT_BRANCH_NAME);
            commandText.AppendFormat(",T2.Out_Yokin_Kind as {0}", OUT_YOKIN_KIND);
            commandText.AppendFormat(",T2.Out_Yokin_Kind_Account_NO as {0}", OUT_YOKIN_KIND_ACCOUNT_NO);
            commandText.AppendFormat(",T2.Out_Account_NO as {0}", OUT_ACCOUNT_NO);
            commandText.AppendFormat(",T2.Out_Method_DIV as {0}", OUT_METHOD_DIV);
            commandText.AppendFormat(",T2.Out_Subscriber_NO as {0}", OUT_CUSTOMER_NO);
            commandText.AppendFormat(",T2.Inquiry_Password as {0}", OUT_INQUIRY_PASSWORD);
            commandText.AppendFormat(",T2.Transfer_Password as {0}", OUT_TRANSFER_PASSWORD);
            commandText.AppendFormat(",T2.Cancel_Password_DIV as {0}", OUT_CANCEL_PASSWORD_DIV);
            commandText.AppendFormat(",T2.Cancel_Password as {0}", OUT_CANCEL_PASSWORD);
            commandText.AppendFormat(",T2.Approval_Password_DIV as {0}", OUT_APPROVAL_PASSWORD_DIV);
            commandText.AppendFormat(",T2.Approval_Password as {0}", OUT_APPROVAL_PASSWORD);
            commandText.AppendFormat(",T2.Out_COM_Type as {0}", OUT_COM_TYPE);
            commandText.AppendFormat(",Out_Bank.Connection_DIV as {0}", OUT_CONNECTION_DIV);
            commandText.AppendFormat(",Out_Bank.Access_NO as {0}", OUT_ACCESS_NO);
            commandText.AppendFormat(",T2.Accept_NO as {0}", IN_ACCEPT_NO);
            commandText.AppendFormat(",T2.Transfer_Message as {0}", TRANSFER_MESSAGE);
            // Each join is wrapped in parentheses so the joins nest pairwise. The inner join drops
            // detail rows whose Out_Bank_CD has no M_Bank row.
            commandText.Append(" from ((T_Group_RK_Manage_Paid T1");
            commandText.Append(" inner join T_Group_RK_Detail_Paid T2 ");
            commandText.Append(" on T1.Result_Group_NO = T2.Result_Group_NO)");
            commandText.Append(" inner join M_Bank Out_Bank");
            commandText.Append(" on T2.Out_Bank_CD = Out_Bank.Bank_CD)");
            commandText.Append(" where T2.COM_Target = ?");
            commandText.Append(" and T1.Result_Group_NO = ?");
            // The two ? placeholders are bound by position, so the parameters must be added in
            // this order: the bit true for COM_Target, then the result group number.
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Bit, true));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, comTarget.ResultGroupNO));
            sqlStatement.Sql = commandText.ToString();

            //仮データを作成
            DataTable target = new DataTable();

            //SQL文を実行
            using (PBSDatabase database = new PBSDatabase())
            {
                // The table is filled inside the using block, so the connection is disposed before
                // any row is matched below.
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.FillDataTable(target, sqlStatement);
            }
            //口座情報を取得、リストにセットを実行する
            if (target.Rows.Count > 0)
            {
                DataRow[] rows;
                COMData comData;

                foreach (COMInterfaceTargetAccount account in comTarget.TargetAccountList)
                {
                    // Both values are inserted unquoted and must format as numbers. For example,
                    // DetailNO 12 and DetailBranchNO 3 give the filter Detail_NO=12 and
                    // Detail_Branch_NO=3.
                    rows = target.Select(string.Format("Detail_NO={0} and Detail_Branch_NO={1}", account.DetailNO, account.DetailBranchNO));

                    // An account with no matching row is skipped and gets no COMData. If several
                    // rows match, only the first one is used.
                    if (rows != null && rows.Length > 0)
                    {
                        comData = this.CreateCOMData(rows[0], account);

                        comDataList[comData.OutAccount.ComType].Add(comData);
                    }
                }
            }

            //リストをマージして戻り値とする
            COMDataList ret = comDataList["0"];
            // The result holds every type "0" item before every type "1" item, each in target
            // account order. When the query returns no rows, both buckets stay empty and an empty
            // list comes back.
            ret.AddRange(comDataList["1"]);

            return ret;
        }

        /// <summary>
        /// サービスコード１を取得
        /// </summary>
        /// <param name="executeType">実行タイプ</param>
        /// <param name="target">インターフェース対象情報</param>
        protected  override void SetServiceCode(COMInterfaceExecuteType executeType,COMInterfaceTarget target)
        {
            this.processDIV = 6;

            // The switch has only a default branch, so every execute type gets 7900. The target
            // argument is not read.
            switch (executeType)
            {
                default:
                    serviceCD1 = "7900";
                    break;
            }
        }

    }
}
