/*
 * Builds the communication data for scheduled deposits in one group and sets their service codes.
 * LoadComData reads each detail of the group with both its out account and its in account, each
 * with its bank and branch. It also reads the unit count, the sum, the transfer message and any
 * receiver number registered for that account pair. It matches target accounts by detail and
 * branch number and builds a COMData for each match. When the run is not a balance inquiry, each
 * item gets its own service code based on the designated date. SetServiceCode sets the process
 * division, and for a balance inquiry it also sets both service codes.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TorreVan;

namespace PBS_COMInterface.COMDataLists
{
    /// <summary>
    /// 予約入金データリスト、該当の口座リストＣＯＭＤａｔａの表示ラベル等 
    /// </summary>
    internal class NoticeDepositCOMDataList : COMDataList
    {
        /// <summary>
        /// 初期化処理。
        /// </summary>
        /// <param name="comTarget">終了処理のインターフェースコンポーネント</param>
        protected override COMDataList LoadComData(COMInterfaceTarget comTarget)
        {
            //データリストを作成
            Dictionary<string, COMDataList> comDataList = new Dictionary<string, COMDataList>();

            // The buckets are keyed by the out account's ComType. Any ComType other than "0" or
            // "1" throws KeyNotFoundException below.
            comDataList.Add("0", new COMDataList());
            comDataList.Add("1", new COMDataList());

            //SQL文を設定
            StringBuilder commandText = new StringBuilder();
            commandText.Append("select");
            // These aliases must resolve to Detail_NO and Detail_Branch_NO, the names used in the
            // row filter.
            commandText.AppendFormat(" T2.Detail_NO as {0}", DETAIL_NO);
            commandText.AppendFormat(",T2.Detail_Branch_NO as {0}", DETAIL_BRANCH_NO);
            commandText.AppendFormat(",Out_Account.Account_ID as {0}", OUT_ACCOUNT_ID);
            commandText.AppendFormat(",Out_Account.Account_CD as {0}", OUT_ACCOUNT_CD);
            commandText.AppendFormat(",Out_Account.Bank_CD as {0}", OUT_BANK_CD);
            commandText.AppendFormat(",Out_Bank.Bank_Name as {0}", OUT_BANK_NAME);
            commandText.AppendFormat(",Out_Account.Branch_NO as {0}", OUT_BRANCH_NO);
            commandText.AppendFormat(",Out_Branch.Branch_Name as {0}", OUT_BRANCH_NAME);
            commandText.AppendFormat(",Out_Account.Original_Yokin_Kind_CD as {0}", OUT_YOKIN_KIND_CD);
            commandText.AppendFormat(",Out_Account.Yokin_Kind as {0}", OUT_YOKIN_KIND);
            commandText.AppendFormat(",Out_Account.Yokin_Kind_Account_NO as {0}", OUT_YOKIN_KIND_ACCOUNT_NO);
            commandText.AppendFormat(",Out_Account.Account_NO as {0}", OUT_ACCOUNT_NO);
            commandText.AppendFormat(",Out_Account.Method_DIV as {0}", OUT_METHOD_DIV);
            commandText.AppendFormat(",Out_Account.Subscriber_NO as {0}", OUT_CUSTOMER_NO);
            commandText.AppendFormat(",Out_Account.Inquiry_Password as {0}", OUT_INQUIRY_PASSWORD);
            commandText.AppendFormat(",Out_Account.Transfer_Password as {0}", OUT_TRANSFER_PASSWORD);
            commandText.AppendFormat(",Out_Account.Cancel_Password_DIV as {0}", OUT_CANCEL_PASSWORD_DIV);
            commandText.AppendFormat(",Out_Account.Cancel_Password as {0}", OUT_CANCEL_PASSWORD);
            commandText.AppendFormat(",Out_Account.Approval_Password_DIV as {0}", OUT_APPROVAL_PASSWORD_DIV);
            commandText.AppendFormat(",Out_Account.Approval_Password as {0}", OUT_APPROVAL_PASSWORD);
            commandText.AppendFormat(",Out_Account.Com_Type as {0}", OUT_COM_TYPE);
            commandText.AppendFormat(",Out_Bank.Connection_DIV as {0}", OUT_CONNECTION_DIV);
            commandText.AppendFormat(",Out_Bank.Access_NO as {0}", OUT_ACCESS_NO);
            // The in account uses a second alias of M_Account, joined through T2.In_Account_ID, so
            // both sides of the deposit come from the same master tables.
            commandText.AppendFormat(",In_Account.Account_ID as {0}", IN_ACCOUNT_ID);
            commandText.AppendFormat(",In_Account.Account_CD as {0}", IN_ACCOUNT_CD);
            commandText.AppendFormat(",In_Account.Bank_CD as {0}", IN_BANK_CD);
            commandText.AppendFormat(",In_Bank.Bank_Name as {0}", IN_BANK_NAME);
            commandText.AppendFormat(",In_Account.Branch_NO as {0}", IN_BRANCH_NO);
            commandText.AppendFormat(",In_Branch.Branch_Name as {0}", IN_BRANCH_NAME);
            commandText.AppendFormat(",In_Account.Original_Yokin_Kind_CD as {0}", IN_YOKIN_KIND_CD);
            commandText.AppendFormat(",In_Account.Account_NO as {0}", IN_ACCOUNT_NO);
            commandText.AppendFormat(",In_Account.Account_Name as {0}", IN_ACCOUNT_NAME);
            commandText.AppendFormat(",T2.Unitcount as {0}", UNIT_COUNT);
            // MOVE_MONEY is taken from T2.Sum_Money.
            commandText.AppendFormat(",T2.Sum_Money as {0}", MOVE_MONEY);
            commandText.AppendFormat(",T2.Transfer_Message as {0}", TRANSFER_MESSAGE);
			
			// RECEIVER_NO comes from an outer join. It is null when no receiver row exists for the
			// account pair.
			commandText.AppendFormat(",Receiver.Receiver_NO as {0}", RECEIVER_NO);
			
            // The eight opening parentheses match the eight joins, so each join wraps the previous
            // result.
            commandText.Append(" from ((((((((T_Group_Detail_Deposit T1");
            commandText.Append(" inner join T_COM_Result_Deposit T2 ");
            commandText.Append(" on T1.Detail_NO = T2.Detail_NO)");
            commandText.Append(" inner join M_Account Out_Account");
            commandText.Append(" on T2.Out_Account_ID = Out_Account.Account_ID)");
            commandText.Append(" inner join M_Bank Out_Bank");
            commandText.Append(" on Out_Account.Bank_CD = Out_Bank.Bank_CD)");
            commandText.Append(" inner join M_Branch Out_Branch");
            commandText.Append(" on Out_Account.Bank_CD = Out_Branch.Bank_CD");
            commandText.Append(" and Out_Account.Branch_NO = Out_Branch.Branch_NO)");
            // Detail rows whose in account, bank or branch row is missing are dropped by these
            // inner joins, the same as for the out side.
            commandText.Append(" inner join M_Account In_Account");
            commandText.Append(" on T2.In_Account_ID = In_Account.Account_ID)");
            commandText.Append(" inner join M_Bank In_Bank");
            commandText.Append(" on In_Account.Bank_CD = In_Bank.Bank_CD)");
            commandText.Append(" inner join M_Branch In_Branch");
            commandText.Append(" on In_Account.Bank_CD = In_Branch.Bank_CD");
            commandText.Append(" and In_Account.Branch_NO = In_Branch.Branch_NO)");
			
			// The receiver is matched on both the from account and the to account. Because this is
			// a left join, details without a receiver still appear.
			commandText.Append(" left outer join M_Receiver_NO Receiver");            
			commandText.Append(" on T2.Out_Account_ID = Receiver.From_Account_ID ");
			commandText.Append(" and T2.In_Account_ID = Receiver.To_Account_ID)");
			
            commandText.Append(" where T2.COM_Target = ?");
            commandText.Append(" and T1.Group_NO = ?");
            // The placeholders are positional: first the bit true for COM_Target, then the group
            // number as VarChar for Group_NO.
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Bit, true));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, comTarget.GroupNO));
            sqlStatement.Sql = commandText.ToString();

            //仮データを作成
            DataTable target = new DataTable();

            //SQL文を実行
            using (PBSDatabase database = new PBSDatabase())
            {
                // The table is filled while the connection is open. The matching below runs after
                // the connection has been disposed.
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
                    // Both numbers are inserted unquoted. For example, DetailNO 4 and
                    // DetailBranchNO 1 give Detail_NO=4 and Detail_Branch_NO=1.
                    rows = target.Select(string.Format("Detail_NO={0} and Detail_Branch_NO={1}", account.DetailNO, account.DetailBranchNO));

                    // An unmatched account is skipped. If several rows match, only the first is
                    // used.
                    if (rows != null && rows.Length > 0)
                    {
                        comData = this.CreateCOMData(rows[0], account);

                        comDataList[comData.OutAccount.ComType].Add(comData);

                        // A per-item service code is set only when the run is not a balance
                        // inquiry. In a balance inquiry, items keep whatever CreateCOMData gave
                        // them.
                        if (comTarget.IsBalanceInquiry == PreInterface.IS_BALANCEINQUIRY_NO)
                        {
                            // A DesDate that is null or empty gives 7400. Any other value gives
                            // 7700.
                            if (comTarget.DesDate != null && comTarget.DesDate != "")
                            {
                                comData.ServiceCD1 = "7700"; //順送の場合
                            }
                            else
                            {
                                comData.ServiceCD1 = "7400"; //通常受付の場合
                            }
                        }
                    }
                }
            }

            //リストをマージして戻り値とする
            COMDataList ret = comDataList["0"];
            // Type "0" items come first and then type "1" items, each in target account order. An
            // empty query result gives an empty list.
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
            // When the run is not a balance inquiry, only process division 4 is set here, because
            // each item receives its own code in LoadComData. A balance inquiry sets process
            // division 1 with service codes 1100 and 1000.
            if (target.IsBalanceInquiry == PreInterface.IS_BALANCEINQUIRY_NO)
            {
                this.processDIV = 4;
            }
            else
            {
                this.processDIV = 1;
                serviceCD1 = "1100";
                serviceCD2 = "1000";
            }
        }

    }
}
