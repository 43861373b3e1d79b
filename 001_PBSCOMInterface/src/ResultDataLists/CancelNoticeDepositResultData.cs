/*
 * Applies the reply to a cancellation of a deposit transfer notice. The reply code sets the status
 * text, the accept text and the status code, and then the group row and the matching detail row
 * are updated. No stored state is read first, so the new status depends only on the reply. Amounts
 * returned as text are parsed into nullable numbers and written, together with the transfer
 * details, only when the cancellation succeeded.
 */
using System;
using System.Text;
using TorreVan;
using COMIF;

namespace PBS_COMInterface.ResultDataLists
{
	/// <summary>
	/// 振込み入金取消しの通信結果を管理するクラス
	/// </summary>
	internal class CancelNoticeDepositResultData : ResultData
	{
		/// <summary>
		/// Codes 00 and 12 take the status and accept text from the reply and check the status: 00
		/// gives 90 only for 取消, 12 gives 70 only for 継続, and either gives 95 otherwise. Code 13
		/// gives 80, codes 07 to 09 give 69, the other listed codes give 60, and an unlisted code
		/// throws before any write.
		/// </summary>
		protected override void SetNextStatusCD()
		{
			this.comResultCD = this.comResultData.ComResultCd;
			this.comResultMessage = this.comResultData.ComResultMessage;
			switch (this.comResultData.ComResultCd)
			{
				case "00":															// 取消完了
					this.status = this.comResultData.Status;
					this.accept_DIV = this.comResultData.AcceptDivMessage;
					if (this.comResultData.Status == "取消")
					{
						this.statusCD = "90";
					}
					else
					{
						this.statusCD = "95";
					}
					break;
				case "01":
					this.status = "取消異常";
					// Failure codes clear the accept text, so the detail row's two accept columns
					// are overwritten with an empty string.
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "02":
					this.status = "取消異常";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "03":
					this.status = "取消拒否";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "04":
					this.status = "取消拒否";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "05":
					this.status = "取消拒否";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "06":
					this.status = "暗証誤り";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "07":
					this.status = "取消ｴﾗｰ";
					this.accept_DIV = "";
					this.statusCD = "69";
					break;
				case "08":
					this.status = "取消相違";
					this.accept_DIV = "";
					this.statusCD = "69";
					break;
				case "09":
					this.status = "ﾌｧｲﾙ障害";
					this.accept_DIV = "";
					this.statusCD = "69";
					break;
				case "10":
					this.status = "取消ｴﾗｰ";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "11":
					this.status = "取消中止";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "12":															// 取消継続
					this.status = this.comResultData.Status;
					this.accept_DIV = this.comResultData.AcceptDivMessage;
					if (this.comResultData.Status == "継続")
					{
						this.statusCD = "70";
					}
					else
					{
						this.statusCD = "95";
					}
					break;
				case "13":												// ｽﾃｰﾀｽ不明
					this.status = "取消不明";
					this.accept_DIV = "";
					this.statusCD = "80";
					break;
				case "14":
					this.status = "取消ｴﾗｰ";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				case "99":
					this.status = "取消ｴﾗｰ";
					this.accept_DIV = "";
					this.statusCD = "60";
					break;
				default:
					throw new ArgumentException("comResultData.ComResultCd");
			}
		}

		protected override void UpdateResultTable()
		{
			StringBuilder sb = new StringBuilder();
			PBSSQLStatement Statement = new PBSSQLStatement();

			// グループ情報の情報を更新
			sb.Append("update T_Group_RK_Manage_Deposit set ");
			sb.Append(" Update_Datetime = ?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATETIME, this.updateDateTime));
			sb.Append(" where Result_Group_NO = ? ");
			// Only the group row's update time changes here, whatever the reply code.
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.resultGroup));

			Statement.Sql = sb.ToString();
			this.database.ExecuteSql(Statement);

			// 通信部返却値の編集
			Int16? noticeUnitCount = null;
			// An empty string means no value and becomes null; non-empty text that isn't a number
			// makes Parse throw, which stops the run before commit. These values are parsed for
			// every reply code but written only on success.
			if (this.comResultData.NoticeUnitCount != "")
			{
				noticeUnitCount = Int16.Parse(this.comResultData.NoticeUnitCount);
			}

			long? moveMoney = null;
			if (this.comResultData.MoveMoney != "")
			{
				moveMoney = long.Parse(this.comResultData.MoveMoney);
			}

			long? transferFee = null;
			if (this.comResultData.TransferFee != "")
			{
				transferFee = long.Parse(this.comResultData.TransferFee);
			}

			// 明細情報の情報を更新
			sb = new StringBuilder();
			Statement = new PBSSQLStatement();

			sb.Append("update T_Group_RK_Detail_Deposit set ");
			sb.Append(" Cancel_Datetime = ?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATETIME, this.updateDateTime));

			if (this.comResultCD == "00")
			{
				// An empty transfer message adds no column, so the stored message is kept.
				if (this.comResultData.TransferMessage != "")
				{
					sb.Append(",Transfer_Message = ?");
					Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultData.TransferMessage));
				}
				sb.Append(",Unitcount = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SMALLINT, noticeUnitCount));
				sb.Append(",Sum_Money = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, moveMoney));
				sb.Append(",Fee_DIV = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultData.TransferFeeDiv));
				sb.Append(",Transfer_Fee = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.MONEY, transferFee));
			}

			// A 99 reply leaves both status columns as they were, while the accept, status code
			// and result code columns below are still written.
			if (this.comResultCD != "99")
			{
				sb.Append(",Finalized_Status = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.status));
				sb.Append(",Cancel_Status = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.status));
			}

			// Both accept columns always receive the same value, which is empty for every code
			// except 00 and 12.
			sb.Append(",Finalized_Accept_DIV = ?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.accept_DIV));
			sb.Append(",Cancel_Accept_DIV = ?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.accept_DIV));

			// On 00 and 12 both date columns receive the reply's finalized date. Text made only of
			// spaces, for example three spaces, first overwrites the reply object's date field
			// with an empty string.
			if (this.comResultCD == "00" || this.comResultCD == "12")
			{
				// 資金移動日が空文字だったら、空文字を継続日付として設定
				if (this.comResultData.TransferFinalizedDate.Trim() == "")
				{
					// 資金移動日がなければ、空白で継続日付を更新
					this.comResultData.TransferFinalizedDate = "";
				}
				sb.Append(",Cancel_Finalized_Date = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultData.TransferFinalizedDate));
				sb.Append(",Finalized_Date = ?");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultData.TransferFinalizedDate));
			}
			sb.Append(",COM_Result_CD = ?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultCD));
			sb.Append(",Status_CD = ?");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.statusCD));

			// The same code list as the balance inquiry: these codes store the reply message, and
			// all others clear it.
			if (this.comResultCD == "01"
				|| this.comResultCD == "02"
				|| this.comResultCD == "06"
				|| this.comResultCD == "07"
				|| this.comResultCD == "08"
				|| this.comResultCD == "10"
				|| this.comResultCD == "14"
				)
			{
				// エラーメッセージ
				sb.Append(",Error_Message = ? ");
				Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, this.comResultMessage));
			}
			else
			{
				sb.Append(",Error_Message = '' ");
			}

			// The detail row is identified by group number, detail number and branch number, added
			// in the same order as their placeholders.
			sb.Append(" where Result_Group_NO = ? ");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.resultGroup));
			sb.Append(" and Detail_NO = ? ");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, this.targetAccount.DetailNO));
			sb.Append(" and Detail_Branch_NO = ? ");
			Statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SMALLINT, this.targetAccount.DetailBranchNO));

			Statement.Sql = sb.ToString();
			this.database.ExecuteSql(Statement);
		}
	}
}
