/*
 * Applies a balance-inquiry reply to the account's result row. The stored status code is read
 * first. The next status is then derived from that code and the reply code, and the result row is
 * updated, storing the first balance record when the reply succeeded.
 */
using System;
using System.Text;
using TorreVan;
using COMIF;

namespace PBS_COMInterface.ResultDataLists
{
	/// <summary>
	/// 残高照会の通信結果を管理するクラス
	/// </summary>
	internal class BalanceInquiryResultData : ResultData
	{
		/// <summary>
		/// Maps the reply code to a status text and status code only when the stored code is 00 or
		/// 10. For any other stored code, including the empty string left when no row was found,
		/// the status text stays at its empty default and the status code stays as loaded. The
		/// result code and message are still taken from the reply.
		/// </summary>
		protected override void SetNextStatusCD()
		{
			this.comResultCD = this.comResultData.ComResultCd;
			this.comResultMessage = this.comResultData.ComResultMessage;

			//エラーステータスの場合、ステータスを変更しない
			if (this.statusCD == "00" || this.statusCD == "10")
			{
				switch (this.comResultData.ComResultCd)
				{
					case "00":
						this.status = "照会済";
						this.statusCD = "10";							// 照会済
						break;
					case "01":
						this.status = "通信異常";
						this.statusCD = "00";							// 未照会
						break;
					case "02":
						this.status = "手順異常";
						this.statusCD = "00";							// 未照会
						break;
					case "03":
						this.status = "拒否";
						this.statusCD = "00";							// 未照会
						break;
					case "04":
						this.status = "拒否";
						this.statusCD = "00";							// 未照会
						break;
					case "05":
						this.status = "ﾃﾞｰﾀｴﾗｰ";
						this.statusCD = "00";							// 未照会
						break;
					case "06":
						this.status = "暗証誤り";
						this.statusCD = "00";							// 未照会
						break;
					case "07":
						this.status = "結果ｴﾗｰ";
						this.statusCD = "09";							// ステータス異常
						break;
					case "08":
						this.status = "手順相違";
						this.statusCD = "09";							// ステータス異常
						break;
					case "09":
						this.status = "ﾌｧｲﾙ障害";
						this.statusCD = "09";							// ステータス異常
						break;
					case "10":
						this.status = "ｻｰﾋﾞｽｴﾗｰ";
						this.statusCD = "00";							// 未照会
						break;
					case "11":
						this.status = "照会中止";
						this.statusCD = "00";							// 未照会
						break;
					// Keeps the loaded status code but rewrites the result code to 01, so
					// UpdateResultTable stores the reply message as an error, as it does for a
					// real 01.
					case "99":
						this.status = "結果ｴﾗｰ";
						this.comResultCD = "01";
						break;
					// An unlisted code throws before anything is written, so the transaction is
					// not committed.
					default:
						throw new ArgumentException("comResultData.ComResultCd");
				}
			}
		}

		/// <summary>
		/// Reads the account's current status code; with no row, statusCD stays empty, and with
		/// several rows the first is used.
		/// </summary>
		protected override void LoadTargetData()
		{
			StringBuilder sb = new StringBuilder();
			PBSSQLStatement Statement = new PBSSQLStatement();

			// 口座情報の取得
			sb.Append("select");
			sb.Append(" T1.Status_CD");
			sb.Append(" from T_COM_Result_Balance T1");
			sb.Append(" where T1.Account_ID=?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.targetAccount.OutAccountID));

			Statement.Sql = sb.ToString();
			System.Data.DataTable dt = new System.Data.DataTable();
			this.database.FillDataTable(dt, Statement);
			
			if (dt.Rows.Count > 0)
			{
				System.Data.DataRow dr = dt.Rows[0];
				this.statusCD = RowData.GetString(dr, "Status_CD");
			}
		}

		protected override void UpdateResultTable()
		{
			// A successful result with zero balance records stores no balance but still updates
			// the result row.
			if (this.comResultCD == "00")
			{
				// A successful reply with no record list returns before the update below, so the
				// result row keeps its old status and result code.
				if (this.balanceDetailData == null)
				{
					return;
				}					// BalanceData が返ってきていない場合は処理しない

				if (this.balanceDetailData.Count > 0)
				{
					// Only the first record feeds the balance fields and the balance data row.
					this.SetBalance(this.balanceDetailData[0]);
					this.UpdateBalanceDataTable(this.balanceDetailData[0]);
				}
				// 前年同月日残高情報はDBに格納しない。
			}
			StringBuilder sb = new StringBuilder();
			PBSSQLStatement Statement = new PBSSQLStatement();

			sb.Append("update T_COM_Result_Balance set ");
			sb.Append(" Status = ? ");													// ステータス
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.status));
			sb.Append(",COM_Result_CD = ? ");											// 通信部からの通信結果CD
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultCD));
			sb.Append(",Status_CD = ? ");												// ステータスCD
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.statusCD));
			// The balance columns are set only when records were supplied; otherwise their stored
			// values stay as they were.
			if (!(this.balanceDetailData == null) && this.balanceDetailData.Count > 0)
			{
				sb.Append(",Balance_REQ_Datetime = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATETIME, this.updateDateTime));
				sb.Append(",Balance = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, this.balance));
				sb.Append(",Balance_DIV = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.balanceDIV));
				sb.Append(",Paid_Balance = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, this.paidBalance));
				sb.Append(",Draw_Money_DIV = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.drawMoneyDIV));
				sb.Append(",Draw_Money = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, this.drawMoney));
			}

			// Only these reply codes store the reply message; every other code clears the error
			// message column.
			if (this.comResultCD == "01"
				|| this.comResultCD == "02"
				|| this.comResultCD == "06"
				|| this.comResultCD == "07"
				|| this.comResultCD == "08"
				|| this.comResultCD == "10"
				|| this.comResultCD == "14"
				)
			{																			// エラーメッセージ
				sb.Append(",Error_Message = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultMessage));
			}
			else
			{
				sb.Append(",Error_Message = '' ");
			}

			// Placeholders and parameters are appended together, so the account ID comes last
			// here, matching its placeholder.
			sb.Append(" WHERE Account_id = ? ");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.targetAccount.OutAccountID));

			Statement.Sql = sb.ToString();
			this.database.ExecuteSql( Statement );

		}
	}
}
