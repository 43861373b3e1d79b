/*
 * Builds the communication data for deposit and withdrawal detail inquiries and picks the service
 * code that the whole batch uses. LoadComData loads every account row flagged for communication,
 * along with its bank and branch data and its trade number range. It keeps the row for each target
 * account, matched by out account ID, and orders the items by communication type, "0" before "1".
 * SetServiceCode sets process division 3. It then chooses one of four service codes from the
 * group's first From_Trade_NO and from whether a designated date is given.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TorreVan;

namespace PBS_COMInterface.COMDataLists
{
    /// <summary>
    /// 入出金明細紹介データリスト、該当の口座リストＣＯＭＤａｔａの表示ラベル等 
    /// </summary>
    internal class IOInquiryCOMDataList : COMDataList
    {
        /// <summary>
        /// 初期化処理。
        /// </summary>
        /// <param name="target">終了処理のインターフェースコンポーネント</param>
        protected override COMDataList LoadComData(COMInterfaceTarget target)
        {
            //データリストを作成
            Dictionary<string, COMDataList> comDataList = new Dictionary<string, COMDataList>();

            // The buckets are keyed by ComType. Any value other than "0" or "1" throws
            // KeyNotFoundException when it is used as a key below.
            comDataList.Add("0", new COMDataList());
            comDataList.Add("1", new COMDataList());

            //SQL文を設定
            StringBuilder commandText = new StringBuilder();
            commandText.Append("select");
            // The row filter below uses Out_Account_ID, so OUT_ACCOUNT_ID must resolve to that
            // column name.
            commandText.AppendFormat(" M_Account.Account_ID as {0}", OUT_ACCOUNT_ID);
            commandText.AppendFormat(",M_Account.Account_CD as {0}", OUT_ACCOUNT_CD);
            commandText.AppendFormat(",M_Account.Bank_CD as {0}", OUT_BANK_CD);
            commandText.AppendFormat(",M_Bank.Bank_Name as {0}", OUT_BANK_NAME);
            commandText.AppendFormat(",M_Account.Branch_NO as {0}", OUT_BRANCH_NO);
            commandText.AppendFormat(",M_Branch.Branch_Name as {0}", OUT_BRANCH_NAME);
            commandText.AppendFormat(",M_Account.Original_Yokin_Kind_CD as {0}", OUT_YOKIN_KIND_CD);
            commandText.AppendFormat(",M_Account.Yokin_Kind as {0}", OUT_YOKIN_KIND);
            commandText.AppendFormat(",M_Account.Yokin_Kind_Account_NO as {0}", OUT_YOKIN_KIND_ACCOUNT_NO);
            commandText.AppendFormat(",M_Account.Account_NO as {0}", OUT_ACCOUNT_NO);
            commandText.AppendFormat(",M_Account.Method_DIV as {0}", OUT_METHOD_DIV);
            commandText.AppendFormat(",M_Account.Subscriber_NO as {0}", OUT_CUSTOMER_NO);
            commandText.AppendFormat(",M_Account.Inquiry_Password as {0}", OUT_INQUIRY_PASSWORD);
            commandText.AppendFormat(",M_Account.Com_Type as {0}", OUT_COM_TYPE);
            commandText.AppendFormat(",M_Bank.Connection_DIV as {0}", OUT_CONNECTION_DIV);
            commandText.AppendFormat(",M_Bank.Access_NO as {0}", OUT_ACCESS_NO);
            // From_Trade_NO and To_Trade_NO are combined with & into the single TRADE_NO column.
            commandText.AppendFormat(",T1.From_Trade_NO & T1.To_Trade_NO as {0}", TRADE_NO);
            // The inner joins require each T_COM_Result_IO row to have an account, a bank and a
            // branch row. The branch is matched on both bank code and branch number, and rows
            // lacking any of these are dropped.
            commandText.Append(" from (((T_COM_Result_IO T1");
            commandText.Append(" inner join M_Account ");
            commandText.Append(" on T1.Account_ID = M_Account.Account_ID)");
            commandText.Append(" inner join M_Bank");
            commandText.Append(" on M_Account.Bank_CD = M_Bank.Bank_CD)");
            commandText.Append(" inner join M_Branch");
            commandText.Append(" on M_Account.Bank_CD = M_Branch.Bank_CD");
            commandText.Append(" and M_Account.Branch_NO = M_Branch.Branch_NO)");
            // The query has no group condition. Every flagged row is loaded, and the per-account
            // filter below narrows the rows to this target's accounts.
            commandText.Append(" where T1.COM_Target = ?");
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            // The single ? binds positionally to this bit value true.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Bit, true));
            sqlStatement.Sql = commandText.ToString();

            //仮データを作成
            DataTable target2 = new DataTable();

            //SQL文を実行
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                database.FillDataTable(target2, sqlStatement);
            }
            //口座情報を取得、リストにセットを実行する
            if (target2.Rows.Count > 0)
            {
                DataRow[] rows;
                COMData comData;

                foreach (COMInterfaceTargetAccount account in target.TargetAccountList)
                {
                    // The ID is inserted unquoted, so OutAccountID 105 gives the filter
                    // Out_Account_ID=105.
                    rows = target2.Select(string.Format("Out_Account_ID={0}", account.OutAccountID));

                    // Accounts without a flagged row are skipped. Only the first matching row is
                    // used.
                    if (rows != null && rows.Length > 0)
                    {
                        comData = this.CreateCOMData(rows[0], account);

                        comDataList[comData.OutAccount.ComType].Add(comData);
                    }
                }
            }

            //リストをマージして戻り値とする
            COMDataList ret = comDataList["0"];
            // The merged list keeps type "0" items ahead of type "1" items, and each part stays in
            // target account order.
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
            this.processDIV = 3;
            string fromTradeNO = "";
            StringBuilder commandText = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            // The query takes the From_Trade_NO of the lowest Account_ID row of the group. That one
            // value decides the service code for the whole batch.
            commandText.Append("select TOP 1 From_Trade_NO");
            commandText.Append(" from T_COM_Result_IO ");
            commandText.Append(" where Account_ID in (select Account_ID from T_Group_Detail_IO where Group_NO = ?) ");
            // The group number is bound as VarChar to the only placeholder. Appending the order by
            // clause afterwards does not affect binding.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, target.GroupNO));
            commandText.Append(" order by Account_ID ");
            sqlStatement.Sql = commandText.ToString();

            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());

                // A missing row or a null column gives an empty string.
                fromTradeNO = database.ExecuteScalar(sqlStatement) as string ?? "";
            }

            // There are four outcomes. An empty DesDate with an empty trade number gives 2400, and
            // with a non-empty trade number gives 3400. A non-empty DesDate with an empty trade
            // number gives 2700, and with a non-empty trade number gives 3700. A null DesDate
            // counts as empty.
            if (target.DesDate == null || target.DesDate == "")
            {
                if (fromTradeNO == "")
                    serviceCD1 = "2400";
                else
                    serviceCD1 = "3400";
            }
            else
            {
                if (fromTradeNO == "")
                    serviceCD1 = "2700";
                else
                    serviceCD1 = "3700";
            }

        }

    }
}
