/*
 * Loads one group's paid-notice details that are flagged for COM processing and turns each
 * requested target account into a COMData item. It also sets the process and service codes for the
 * run. LoadComData builds one parameterized query over the detail, result, both accounts with
 * their banks and branches, and an optional receiver number. It fills a DataTable and matches the
 * rows back to comTarget.TargetAccountList by detail number and branch number. Items are grouped
 * by the paying account's ComType, with type "0" returned first. SetServiceCode fills the
 * inherited processDIV and service-code fields that apply to the whole list.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using PBS_COMInterface;
using TorreVan;

namespace PBS_COMInterface.COMDataLists
{
    /// <summary>
    /// 口座ごとのCOMデータを保持するクラス
    /// </summary>
    internal class NoticePaidCOMDataList : COMDataList
    {
        #region COMデータの読込

        /// <summary>
        /// COMデータを追加する
        /// </summary>
        /// <param name="comTarget">目標リスト</param>
        protected override COMDataList LoadComData(COMInterfaceTarget comTarget)
        {
            // Buckets are keyed by the paying account's ComType. Only "0" and "1" exist, so any
            // other ComType makes the indexer below throw KeyNotFoundException.
            Dictionary<string, COMDataList> comDataListHashTable = new Dictionary<string, COMDataList>();
            comDataListHashTable.Add("0", new COMDataList());
            comDataListHashTable.Add("1", new COMDataList());

            StringBuilder sb;
            PBSSQLStatement sqlState = new PBSSQLStatement();
            DataTable dt = new DataTable();

            sb = new StringBuilder();
            // データ読込
            sb.Append("select");
            // Each column is renamed to an inherited constant, and the row is read by those names.
            // The Select filter below also needs DETAIL_NO and DETAIL_BRANCH_NO to yield the names
            // Detail_NO and Detail_Branch_NO.
            sb.AppendFormat(" T2.Detail_NO as {0}", DETAIL_NO);
            sb.AppendFormat(",T2.Detail_Branch_NO as {0}", DETAIL_BRANCH_NO);

            sb.AppendFormat(",Out_Account.Account_ID as {0}", OUT_ACCOUNT_ID);
            sb.AppendFormat(",Out_Account.Account_CD as {0}", OUT_ACCOUNT_CD);
            sb.AppendFormat(",Out_Account.Bank_CD as {0}", OUT_BANK_CD);
            sb.AppendFormat(",Out_Bank.Bank_Name as {0}", OUT_BANK_NAME);
            sb.AppendFormat(",Out_Account.Branch_NO as {0}", OUT_BRANCH_NO);
            sb.AppendFormat(",Out_Branch.Branch_Name as {0}", OUT_BRANCH_NAME);
            sb.AppendFormat(",Out_Account.Original_Yokin_Kind_CD as {0}", OUT_YOKIN_KIND_CD);
            sb.AppendFormat(",Out_Account.Yokin_Kind as {0}", OUT_YOKIN_KIND);
            sb.AppendFormat(",Out_Account.Yokin_Kind_Account_NO as {0}", OUT_YOKIN_KIND_ACCOUNT_NO);
            sb.AppendFormat(",Out_Account.Account_NO as {0}", OUT_ACCOUNT_NO);
            sb.AppendFormat(",Out_Account.Method_DIV as {0}", OUT_METHOD_DIV);
            sb.AppendFormat(",Out_Account.Subscriber_NO as {0}", OUT_CUSTOMER_NO);
            sb.AppendFormat(",Out_Account.Inquiry_Password as {0}", OUT_INQUIRY_PASSWORD);
            sb.AppendFormat(",Out_Account.Transfer_Password as {0}", OUT_TRANSFER_PASSWORD);
            sb.AppendFormat(",Out_Account.Cancel_Password_DIV as {0}", OUT_CANCEL_PASSWORD_DIV);
            sb.AppendFormat(",Out_Account.Cancel_Password as {0}", OUT_CANCEL_PASSWORD);
            sb.AppendFormat(",Out_Account.Approval_Password_DIV as {0}", OUT_APPROVAL_PASSWORD_DIV);
            sb.AppendFormat(",Out_Account.Approval_Password as {0}", OUT_APPROVAL_PASSWORD);
            sb.AppendFormat(",Out_Account.Com_Type as {0}", OUT_COM_TYPE);
            sb.AppendFormat(",Out_Bank.Connection_DIV as {0}", OUT_CONNECTION_DIV);
            sb.AppendFormat(",Out_Bank.Access_NO as {0}", OUT_ACCESS_NO);

            sb.AppendFormat(",In_Account.Account_ID as {0}", IN_ACCOUNT_ID);
            sb.AppendFormat(",In_Account.Account_CD as {0}", IN_ACCOUNT_CD);
            sb.AppendFormat(",In_Account.Bank_CD as {0}", IN_BANK_CD);
            sb.AppendFormat(",In_Bank.Bank_Name as {0}", IN_BANK_NAME);
            sb.AppendFormat(",In_Account.Branch_NO as {0}", IN_BRANCH_NO);
            sb.AppendFormat(",In_Branch.Branch_Name as {0}", IN_BRANCH_NAME);
            sb.AppendFormat(",In_Account.Original_Yokin_Kind_CD as {0}", IN_YOKIN_KIND_CD);
            sb.AppendFormat(",In_Account.Account_NO as {0}", IN_ACCOUNT_NO);
            sb.AppendFormat(",In_Account.Account_Name as {0}", IN_ACCOUNT_NAME);

            sb.AppendFormat(",T2.Deposit_NO as {0}", DEPOSIT_NO);
            // The paid amount goes into MOVE_MONEY, and the payee name comes from the receiving
            // account's master record.
            sb.AppendFormat(",T2.Paid_Money as {0}", MOVE_MONEY);
            sb.AppendFormat(",T2.Transfer_Message as {0}", TRANSFER_MESSAGE);
            sb.AppendFormat(",Receiver.Receiver_NO as {0}", RECEIVER_NO);

            // There is one opening parenthesis per join, eight in all, and each join's ON clause
            // closes one, so adding or removing a join means changing this count.
            sb.Append(" from ((((((((T_Group_Detail_Paid T1");
            sb.Append(" inner join T_COM_Result_Paid T2 ");
            sb.Append(" on T1.Detail_NO = T2.Detail_NO)");
            sb.Append(" inner join M_Account Out_Account");
            sb.Append(" on T2.Out_Account_ID = Out_Account.Account_ID)");
            sb.Append(" inner join M_Bank Out_Bank");
            sb.Append(" on Out_Account.Bank_CD = Out_Bank.Bank_CD)");
            sb.Append(" inner join M_Branch Out_Branch");
            sb.Append(" on Out_Account.Bank_CD = Out_Branch.Bank_CD");
            sb.Append(" and Out_Account.Branch_NO = Out_Branch.Branch_NO)");
            sb.Append(" inner join M_Account In_Account");
            sb.Append(" on T2.In_Account_ID = In_Account.Account_ID)");
            sb.Append(" inner join M_Bank In_Bank");
            sb.Append(" on In_Account.Bank_CD = In_Bank.Bank_CD)");
            sb.Append(" inner join M_Branch In_Branch");
            sb.Append(" on In_Account.Bank_CD = In_Branch.Bank_CD");
            sb.Append(" and In_Account.Branch_NO = In_Branch.Branch_NO)");
            // The left outer join keeps a detail whose account pair has no receiver entry;
            // RECEIVER_NO is then null.
            sb.Append(" left outer join M_Receiver_NO Receiver");
            sb.Append(" on T2.Out_Account_ID = Receiver.From_Account_ID ");
            sb.Append(" and T2.In_Account_ID = Receiver.To_Account_ID)");

            // The ? placeholders are positional, so the parameters below must be added in this
            // order.
            sb.Append(" where T2.COM_Target = ?");
            sb.Append(" and T1.Group_NO = ?");

            // The Bit true restricts the read to rows marked as COM targets, and GroupNO limits it
            // to the requested group.
            sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Bit, true));
            sqlState.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, comTarget.GroupNO));

            sqlState.Sql = sb.ToString();
            //
            // 読み込みの実行
            //
            using (PBSDatabase db = new PBSDatabase())
            {
                db.DBOpen(PBSBusiness.GetConnectionString());
                db.FillDataTable(dt, sqlState);
            }

            // addCOMData
            if (dt.Rows.Count > 0)
            {
                // The loop walks the requested accounts, not the query rows, so output order
                // follows TargetAccountList within each ComType bucket. Targets without a matching
                // row are skipped, and rows nobody asked for are ignored.
                foreach (COMInterfaceTargetAccount tac in comTarget.TargetAccountList)
                {
                    // Values go in unquoted and are compared as numbers; for example, DetailNO 12
                    // and DetailBranchNO 3 give "Detail_NO=12 and Detail_Branch_NO=3". Only the
                    // first matching row is used.
                    DataRow[] rows = dt.Select(string.Format("Detail_NO={0} and Detail_Branch_NO={1}", tac.DetailNO, tac.DetailBranchNO));
                    if (rows != null && rows.Length != 0)
                    {
                        COMData comData = this.CreateCOMData(rows[0], tac);
                        comDataListHashTable[comData.OutAccount.ComType].Add(comData);

                        // 残高照会でない場合は、指定日の有無で分岐する
                        if (comTarget.IsBalanceInquiry == COMInterfaceBalanceInquiry.No)
                        {
                            // A null or empty DesDate picks the same-day code, and any other
                            // string, even whitespace, picks the fixed-date code. For balance
                            // inquiries, ServiceCD1 is not touched here.
                            if (comTarget.DesDate != null && comTarget.DesDate != "")
                            {
                                // 定日払
                                comData.ServiceCD1 = "7800";
                            }
                            else
                            {
                                // 普通払（当日払）
                                comData.ServiceCD1 = "7500";
                            }
                        }
                    }
                }
            }
            // The "0" bucket is returned with "1" appended; for example, targets A(1), B(0), C(0)
            // come back as B, C, A.
            COMDataList comDataList = comDataListHashTable["0"];
            comDataList.AddRange(comDataListHashTable["1"]);
            return comDataList;
        }

        /// <summary>
        /// サービスコードをセットする
        /// </summary>
        protected override void SetServiceCode(COMInterfaceExecuteType executeType, COMInterfaceTarget target)
        {
            // This branch returns early, leaving serviceCD1 and serviceCD2 unchanged, because the
            // per-item ServiceCD1 is set in LoadComData instead.
            if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.No)
            {
                this.processDIV = 5;
                return;
            }

            // 残高照会の場合
            this.processDIV = 1;
            // Every inquiry value other than No gets these same two codes here.
            this.serviceCD1 = "1100";
            this.serviceCD2 = "1000";
        }
        #endregion
    }
}
