/*
 * Loads one group's transfer details that are flagged for COM processing and turns each requested
 * target account into a COMData item. It also sets the process and service codes for the run.
 * LoadComData runs one parameterized query over the transfer detail and result tables, joined to
 * both accounts with their banks and branches and an optional receiver number. It then matches
 * rows to comTarget.TargetAccountList by detail and branch number, groups items by the paying
 * account's ComType with "0" first, and picks a per-item ServiceCD1 from the transfer method and
 * DesDate. SetServiceCode picks processDIV and, for balance inquiries, service codes that depend
 * on the inquiry date.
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
    internal class TransferCOMDataList : COMDataList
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

            // The amount comes from Transfer_Money under MOVE_MONEY, while the payee name and
            // transfer method come from the group detail T1 rather than the account master.
            sb.AppendFormat(",T2.Transfer_Money as {0}", MOVE_MONEY);
            sb.AppendFormat(",T2.Transfer_Message as {0}", TRANSFER_MESSAGE);
            sb.AppendFormat(",T1.In_Account_Name as {0}", IN_ACCOUNT_NAME);
            // TRANSFER_METHOD is read back below to choose ServiceCD1, so dropping this column
            // changes every item's code.
            sb.AppendFormat(",T1.Transfer_Method as {0}", TRANSFER_METHOD);
            sb.AppendFormat(",Receiver.Receiver_NO as {0}", RECEIVER_NO);

            // There is one opening parenthesis per join, eight in all, and each join's ON clause
            // closes one, so adding or removing a join means changing this count.
            sb.Append(" from ((((((((T_Group_Detail_Transfer T1");
            sb.Append(" inner join T_COM_Result_Transfer T2 ");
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
                // follows TargetAccountList within each bucket. Targets without a matching row are
                // skipped.
                foreach (COMInterfaceTargetAccount tac in comTarget.TargetAccountList)
                {
                    // Values go in unquoted and are compared as numbers; only the first matching
                    // row is used.
                    DataRow[] rows = dt.Select(string.Format("Detail_NO={0} and Detail_Branch_NO={1}", tac.DetailNO, tac.DetailBranchNO));
                    if (rows != null && rows.Length != 0)
                    {
                        COMData comData = this.CreateCOMData(rows[0], tac);
                        comDataListHashTable[comData.OutAccount.ComType].Add(comData);

                        // 残高照会でない場合は、振込方法と指定日の有無で分岐する
                        if (comTarget.IsBalanceInquiry == COMInterfaceBalanceInquiry.No)
                        {
                            // The transfer method is checked before DesDate. Method "1" gets 8600
                            // even with a DesDate; method "2" with DesDate "x" gets 7600; method
                            // "2" with a null or empty DesDate gets 7100.
                            if (RowData.GetString(rows[0], TRANSFER_METHOD) == "1")
                            {
                                // 即時振込
                                comData.ServiceCD1 = "8600";
                            }
                            else if (comTarget.DesDate != null && comTarget.DesDate != "")
                            {
                                // 定日払
                                comData.ServiceCD1 = "7600";
                            }
                            else
                            {
                                // 通常振込
                                comData.ServiceCD1 = "7100";
                            }
                        }
                    }
                }
            }
            // The "0" bucket is returned with "1" appended; for example, targets A(1), B(0) come
            // back as B, A.
            COMDataList comDataList = comDataListHashTable["0"];
            comDataList.AddRange(comDataListHashTable["1"]);
            return comDataList;
        }

        /// <summary>
        /// サービスコードをセットする
        /// </summary>
        protected override void SetServiceCode(COMInterfaceExecuteType executeType, COMInterfaceTarget target)
        {
            // This branch returns early, leaving the service codes unchanged, because the per-item
            // ServiceCD1 is set in LoadComData instead.
            if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.No)
            {
                this.processDIV = 2;
                return;
            }

            // 残高照会の場合（当日）
            if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.Thedate)
            {
                // The three inquiry branches differ only in serviceCD1 (1100, 1200, 1300). An
                // inquiry value matching none of the branches leaves processDIV and both codes as
                // they were.
                this.processDIV = 1;
                this.serviceCD1 = "1100";
                this.serviceCD2 = "1000";
            }
            // 残高照会の場合（前日）
            else if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.Predate)
            {
                this.processDIV = 1;
                this.serviceCD1 = "1200";
                this.serviceCD2 = "1000";
            }
            // 残高照会の場合（前月）
            else if (target.IsBalanceInquiry == COMInterfaceBalanceInquiry.Premonth)
            {
                this.processDIV = 1;
                this.serviceCD1 = "1300";
                this.serviceCD2 = "1000";
            }
        }
        #endregion
    }
}
