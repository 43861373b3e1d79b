/*
 * Records the outcome of one communication request in the database. A static entry point picks the
 * handler subclass for the request type, copies the account, the reply and the returned record
 * lists into it, and runs a fixed sequence inside one transaction. The sequence is: load target
 * data, decide the next status, update detail rows, then update result rows. The base versions of
 * these four steps do nothing, so each subclass overrides only the ones it needs. Shared balance
 * helpers parse the returned balance text into nullable amounts, pick a withdrawal source code,
 * compute the payable balance and write balance rows through the open connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorreVan;
using COMIF;

namespace PBS_COMInterface
{
	internal class ResultData
	{
		protected COMInterfaceTargetAccount targetAccount = null;
		protected COMIF.ComExecuteData comResultData = null;
		protected List<DetailRecordBase> ioDetailData = null;
		protected List<BalanceData> balanceDetailData = null;
		/// <summary>
		/// Stamped again when UpdateTables starts, so every row written in one run carries the same
		/// timestamp.
		/// </summary>
		protected DateTime updateDateTime = DateTime.Now;
		protected COMInterfaceBalanceInquiry isBalanceInquiry = COMInterfaceBalanceInquiry.Unspecified;
		protected string comResultCD = "";
		protected string comResultMessage = "";
		protected string status = "";
		protected string statusCD = "";
		protected string accept_DIV = "";
		/// <summary>
		/// Null when the returned text didn't parse as a whole number; after CalculateBalance it is
		/// negated for the two debit-type balance codes.
		/// </summary>
		protected long? balance = null;
		protected string balanceDIV = "";
		/// <summary>
		/// Starts at 0 rather than null, so a run that never reaches CalculateBalance writes 0
		/// wherever this is stored.
		/// </summary>
		protected long? paidBalance = 0;
		protected string drawMoneyDIV = "";
		protected long? drawMoney = null;
		/// <summary>
		/// Filled only by a same-day inquiry; CalculateBalance falls back to this and the next
		/// field when drawMoney is null.
		/// </summary>
		private long? checkBalance = null;
		private long? anotherTicketBalance = null;
		protected int resultGroup = 0;
		/// <summary>
		/// Assigned and opened only inside UpdateTables; the step methods and balance helpers all
		/// use it, so they only work while that block is running.
		/// </summary>
		protected PBSDatabase database = null;

        private PBSBalanceData pbsBalanceData = null;

		internal static void Update(COMInterfaceExecuteType executeType, COMInterfaceTargetAccount targetAccount, COMIF.ComExecuteData resultData,
			List<DetailRecordBase> ioRecord, List<BalanceData> balanceRecord, COMInterfaceBalanceInquiry balanceInquiry, int resultGroupNO)
		{
			ResultData executeData = null;
			switch (executeType)
			{
				case COMInterfaceExecuteType.BalanceInquiry:
					executeData = new ResultDataLists.BalanceInquiryResultData();
					break;
				case COMInterfaceExecuteType.Transfer:
					executeData = new ResultDataLists.TransferResultData();
					break;
				case COMInterfaceExecuteType.NoticeDeposit:
					executeData = new ResultDataLists.NoticeDepositResultData();
					break;
				case COMInterfaceExecuteType.NoticePaid:
					executeData = new ResultDataLists.NoticePaidResultData();
					break;
				case COMInterfaceExecuteType.CancelTransfer:
					executeData = new ResultDataLists.CancelTransferResultData();
					break;
				case COMInterfaceExecuteType.CancelNoticeDeposit:
					executeData = new ResultDataLists.CancelNoticeDepositResultData();
					break;
				case COMInterfaceExecuteType.CancelNoticePaid:
					executeData = new ResultDataLists.CancelNoticePaidResultData();
					break;
				case COMInterfaceExecuteType.IOInquiry:
					executeData = new ResultDataLists.IOInquiryResultData();
					break;
			}

			// The fields are set directly on the new handler before UpdateTables because every
			// step reads them instead of taking parameters.
			executeData.targetAccount = targetAccount;
			executeData.comResultData = resultData;
			executeData.ioDetailData = ioRecord;
			executeData.balanceDetailData = balanceRecord;
			executeData.isBalanceInquiry = balanceInquiry;
			executeData.resultGroup = resultGroupNO;

			executeData.UpdateTables();
		}

		protected void UpdateTables()
		{
			this.updateDateTime = DateTime.Now;
			using (this.database = new PBSDatabase())
			{
				// The one connection carries the load, the status decision and both writes, so
				// they commit together; if any step throws, CommitTransaction is not reached.
				this.database.DBOpen(PBSBusiness.GetConnectionString());
				this.database.BeginTransaction();
				
				// 対象口座情報と通信結果情報を更新
				this.LoadTargetData();
				// SetNextStatusCD must come after LoadTargetData, which may supply the stored
				// status it starts from, and before both updates, which write the status and
				// result code it sets.
				this.SetNextStatusCD();
				this.UpdateDetailTable();
				this.UpdateResultTable();

				this.database.CommitTransaction();
			}
		}

		protected virtual void SetNextStatusCD()
		{
		}

		protected virtual void LoadTargetData()
		{
		}

		protected virtual void UpdateResultTable()
		{
		}

		protected virtual void UpdateDetailTable()
		{
		}

		protected virtual void SetBalance(BalanceData updateData)
		{
			// TryParse leaves 0 in these on failure, so the branches below store null instead of
			// that 0 to mark a missing amount.
			long updateBalance = 0;
			long updateDrawMoney = 0;
			long updateCheckBalance = 0;
			long updateAnotherTicketBalance = 0;

			switch (this.isBalanceInquiry)
			{
				// A same-day inquiry reads four amounts; the previous-day and previous-month cases
				// read only the balance, so the withdrawal fields keep their earlier values, which
				// are null on a newly created handler.
				case COMInterfaceBalanceInquiry.Thedate:
                    this.balanceDIV = updateData.ThedateBalanceDiv;
					if (long.TryParse(updateData.ThedateBalance, out updateBalance))
					{
						this.balance = updateBalance;
					}
					else
					{
						this.balance = null;
					}

					if (long.TryParse(updateData.ThedateDrawMoney, out updateDrawMoney))
					{
						this.drawMoney = updateDrawMoney;
					}
					else
					{
						this.drawMoney = null;
					}

					if (long.TryParse(updateData.ThedatePaycheck, out updateCheckBalance))
					{
						this.checkBalance = updateCheckBalance;
					}
					else
					{
						this.checkBalance = null;
					}

					if (long.TryParse(updateData.ThedateOtherBalance, out updateAnotherTicketBalance))
					{
						this.anotherTicketBalance = updateAnotherTicketBalance;
					}
					else
					{
						this.anotherTicketBalance = null;
					}

					break;

				case COMInterfaceBalanceInquiry.Predate:
                    this.balanceDIV = updateData.PredateBalanceDiv;
					if (long.TryParse(updateData.PredateBalance, out updateBalance))
					{
						this.balance = updateBalance;
					}
					else
					{
						this.balance = null;
					}
					break;

				case COMInterfaceBalanceInquiry.Premonth:
                    this.balanceDIV = updateData.PremonthBalanceDiv;
					if (long.TryParse(updateData.PremonthBalance, out updateBalance))
					{
						this.balance = updateBalance;
					}
					else
					{
						this.balance = null;
					}
					break;
			}

			// 払戻可能残高の取得
			this.CalculateBalance();
		}

		protected void CalculateBalance()
		{
			// Picks the withdrawal source in priority order: a returned draw amount gives code 1,
			// else a paycheck amount gives 2 and is copied into drawMoney, else an another-ticket
			// amount gives 3 and is copied, else 0 with drawMoney left null. Example: drawMoney
			// null, checkBalance 5000, anotherTicketBalance 200 gives code 2 and drawMoney 5000.
			if (this.drawMoney == null && this.checkBalance == null && this.anotherTicketBalance == null)
			{
				this.drawMoneyDIV = "0";
			}
			else if (this.drawMoney == null && this.checkBalance == null && this.anotherTicketBalance != null)
			{
				this.drawMoneyDIV = "3";
				this.drawMoney = this.anotherTicketBalance;
			}
			else if (this.drawMoney == null && this.checkBalance != null)
			{
				this.drawMoneyDIV = "2";
				this.drawMoney = this.checkBalance;
			}
			else if (this.drawMoney != null)
			{
				this.drawMoneyDIV = "1";
			}
			COMInterfaceLog.WriteDebugLog(String.Format("call CalcPaidBalance: balanceDIV={0}, balance={1}, drawMoneyDIV={2}, drawMoney={3}", this.balanceDIV, this.balance.ToString(), this.drawMoneyDIV, this.drawMoney.ToString()));
			// Runs before the sign change below, so the payable amount is derived from the balance
			// as the reply returned it.
			this.paidBalance = PBSBusiness.CalcPaidBalance(this.balanceDIV, this.balance, this.drawMoneyDIV, this.drawMoney);

			if (this.balance != null)
			{
				// For these two balance codes the stored balance becomes negative; for example, a
				// returned 120000 is kept as -120000.
				if (this.balanceDIV == "融資残高" || this.balanceDIV == "貸越残高")
				{
					this.balance = this.balance * -1;
				}
			}
		}

		protected void UpdateBalanceDataTable(BalanceData updateData)
		{
            // 残高照会結果、残高情報が設定されていた場合に処理。
            if (this.comResultCD == "00")                       // 取引成功した場合のみ
            {
                // Only same-day results (data code 1) and previous-day results (data code 2) are
                // saved through SetBalanceData; previous-month results are not.
                if (this.isBalanceInquiry == COMInterfaceBalanceInquiry.Thedate || this.isBalanceInquiry == COMInterfaceBalanceInquiry.Predate)
                {
                    // PBSBalanceData作成
                    string dataDiv = "";
                    switch (this.isBalanceInquiry)
                    {
                        case COMInterfaceBalanceInquiry.Thedate:
                            dataDiv = "1";
                            break;
                        case COMInterfaceBalanceInquiry.Predate:
                            dataDiv = "2";
                            break;
                    }
                    // Built from the fields that SetBalance and CalculateBalance filled, so those
                    // must already have run on this handler.
                    this.pbsBalanceData = new PBSBalanceData(this.targetAccount.OutAccountID, dataDiv);
                    this.pbsBalanceData.Balance = this.balance;
                    this.pbsBalanceData.BalanceDIV = this.balanceDIV;
                    this.pbsBalanceData.BalanceREQDatetime = this.updateDateTime;
                    this.pbsBalanceData.DrawMoney = this.drawMoney;
                    this.pbsBalanceData.DrawMoneyDIV = this.drawMoneyDIV;
                    this.pbsBalanceData.PaidBalance = this.paidBalance;

                    COMInterfaceLog.WriteDebugLog(String.Format("call SetBalanceData: Balance={0}, BalanceDIV={1}, BalanceREQDatetime={2}, DrawMoney={3} , DrawMoneyDIV={4}, PaidBalance~{5}", this.pbsBalanceData.Balance.ToString(), this.pbsBalanceData.BalanceDIV, this.pbsBalanceData.BalanceREQDatetime.ToString(), this.pbsBalanceData.DrawMoney.ToString(), this.pbsBalanceData.DrawMoneyDIV, this.pbsBalanceData.PaidBalance.ToString()));
                    PBSBusiness.SetBalanceData(this.database, this.pbsBalanceData);
                }
            }
		}

		protected void UpdateNoticeBalanceDataTable(BalanceData updateData, short seq)
		{
			// Only same-day inquiries insert a row here; seq becomes Regist_SEQ next to the
			// account ID.
			if (this.isBalanceInquiry == COMInterfaceBalanceInquiry.Thedate)
			{
				StringBuilder sb = new StringBuilder();
				PBSSQLStatement Statement = new PBSSQLStatement();

				string inquiryDiv = "1";

				sb.Append("INSERT INTO T_Data_Paid_Balance");
				sb.Append(" (Account_ID,Regist_SEQ,Inquiry_DIV,");
				sb.Append(" Account_Branch_NO,Balance_REQ_Datetime,Balance,");
				sb.Append(" Balance_DIV,Paid_Balance,Draw_Money_DIV,Draw_Money)");
				sb.Append(" VALUES(");
				// Ten placeholders for the ten columns listed above; the parameters below must be
				// added in the same order as those columns.
				sb.Append(PBSCommon.GetSQLParamString(10));
				sb.Append(" )");

				Statement.Sql = sb.ToString();
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.targetAccount.OutAccountID));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SMALLINT, seq));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, inquiryDiv));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, updateData.AccountBranchNo));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATETIME, this.updateDateTime));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, this.balance));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.balanceDIV));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, this.paidBalance));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.drawMoneyDIV));
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, this.drawMoney));
				this.database.ExecuteSql(Statement);
			}
		}

	}
}
