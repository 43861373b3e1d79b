/*
 * Handles the outcome of a cancel request for a transfer record, using the same result-code
 * mapping as the paid variant. SetNextStatusCD sets comResultCD, comResultMessage, status,
 * accept_DIV and statusCD from comResultData. UpdateResultTable then writes those fields to the
 * transfer group management table and to the matching detail row, so it has to follow
 * SetNextStatusCD. Under code 00 only the transfer amount, the fee division and the fee are
 * stored.
 */
using System;
using System.Text;
using TorreVan;

namespace PBS_COMInterface.ResultDataLists
{
    /// <summary>
    /// Supplies the transfer-table overrides of ResultData, using the inherited comResultData,
    /// updateDateTime, resultGroup, targetAccount and database members.
    /// </summary>
    internal class CancelTransferResultData : ResultData 
    {
        #region -- ステータスCD取得 --
        /// <summary>
        /// Codes 00 and 12 take the status text and accept division from the response. Every other
        /// listed code uses a fixed text, an empty accept_DIV and a fixed statusCD. For example,
        /// code 13 gives 取消不明 with statusCD 80, and code 09 gives ﾌｧｲﾙ障害 with 69.
        /// </summary>
        protected override void SetNextStatusCD()
        {
            comResultCD = comResultData.ComResultCd;
            comResultMessage = comResultData.ComResultMessage;

            // Codes 01-06, 10, 11, 14 and 99 give 60, and codes 07-09 give 69. Any code not listed
            // reaches the default branch and throws ArgumentException, leaving no status set.
            switch (comResultData.ComResultCd)
            {
                case "00":

                    status = comResultData.Status;
                    accept_DIV = comResultData.AcceptDivMessage;
                    // Under code 00 only the exact status 取消 yields 90; any other text, including
                    // an empty one, yields 95.
                    if (comResultData.Status == "取消")
                    {
                        this.statusCD = "90";
                    }
                    else
                    {
                        //comResultNGの場合
                        //送金状態は確定済になっている場合があるので一括処理だけを正常とする
                        this.statusCD = "95";
                    }
                    break;

                case "01":
                    status = "取消異常";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                case "02":
                    status = "取消異常";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                case "03":
                    status = "取消拒否";
                    accept_DIV = "";
                    this.statusCD = "60";                
                    break;
                case "04":
                    status = "取消拒否";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                case "05":
                    status = "取消拒否";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                case "06":
                    status = "暗証誤り";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                case "07":
                    status = "取消ｴﾗｰ";
                    accept_DIV = "";
                    this.statusCD = "69";
                    break;
                case "08":
                    status = "取消相違";
                    accept_DIV = "";
                    this.statusCD = "69";
                    break;

                case "09":
                    status = "ﾌｧｲﾙ障害";
                    accept_DIV = "";
                    this.statusCD = "69";
                    break;

                case "10":
                    status = "取消ｴﾗｰ";
                    accept_DIV = "";
                    this.statusCD = "60";               
                    break;
                case "11":
                    status = "取消中止";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;

                case "12":
                     // Under code 12 the status 継続 yields 70 and any other text yields 95.
                     status = comResultData.Status;
                    accept_DIV = comResultData.AcceptDivMessage;
                    //「中断（継続）」の場合はcomResultNGとする
                    if (comResultData.Status == "継続")
                    {
                        this.statusCD = "70";
                    }
                    else
                    {
                        //comResultNGの場合
                        //送金状態は確定済になっている場合があるので一括処理だけを正常とする
                        this.statusCD = "95";
                    }

                    break;

                case "13":
                    status = "取消不明";
                    accept_DIV = "";
                    this.statusCD = "80";
                    break;

                case "14":
                    status = "取消ｴﾗｰ";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                case "99":
                    status = "取消ｴﾗｰ";
                    accept_DIV = "";
                    this.statusCD = "60";
                    break;
                default:
                    throw new System.ArgumentException("comResultData.ComResultCd");
            }

        }
        #endregion

        #region -- テーブル更新 --
        /// <summary>
        /// Updates the group row's timestamp first, then builds one detail update whose column list
        /// depends on the result code. Amounts are added only for code 00, status texts for every
        /// code except 99, finalized dates for codes 00 and 12, and the COM message for a fixed set
        /// of error codes.
        /// </summary>
        protected override void UpdateResultTable()
        {
            StringBuilder sql = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            //送金管理テーブルの更新
            sql.Append("update T_Group_RK_Manage_Transfer set ");
            sql.Append(" Update_Datetime = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Datetime, this.updateDateTime));
            sql.Append(" where Result_Group_NO = ? ");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.V11INT, this.resultGroup));

            sqlStatement.Sql = sql.ToString();

            // This runs before the amounts are parsed, so a parse exception below comes after the
            // group row is already updated.
            database.ExecuteSql(sqlStatement);

            //送金詳細テーブルの更新
            long? moveMoney = null;
            // Empty strings become null, and any other text must parse as a long or long.Parse
            // throws. This happens for every result code, even though the values are bound only
            // under code 00.
            if (comResultData.MoveMoney != "")
            {
                moveMoney = long.Parse(comResultData.MoveMoney);
            }

            long? transferFee = null;
            if (comResultData.TransferFee != "")
            {
                transferFee = long.Parse(comResultData.TransferFee);
            }



            sql = new StringBuilder();
            sqlStatement = new PBSSQLStatement();

            //送金詳細テーブルの更新
            sql.Append("update T_Group_RK_Detail_Transfer set ");
            // Every ? is appended together with its parameter, keeping the list in placeholder
            // order. Splitting an Append from its Add would shift every later value.
            sql.Append(" Cancel_Datetime = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Datetime, this.updateDateTime));

            //結果コードが正常の場合
            if (comResultCD == "00")
            {
                // An empty message adds no column, so the stored message stays as it was.
                if (comResultData.TransferMessage != "")
                {
                    sql.Append(",Transfer_Message = ?");
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.TransferMessage));
                }

                //送金金額更新
                sql.Append(",Transfer_Money = ?");
                // A null moveMoney, which comes from an empty MoveMoney string, is sent as the
                // Decimal parameter value.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, moveMoney));

                //送金手数料負担区分更新
                sql.Append(",Transfer_Fee_DIV = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.TransferFeeDiv));

                //送金手数料更新
                sql.Append(",Transfer_Fee = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, transferFee));
            }



            //ステータス名更新
            if ((comResultCD != "99"))
            {
                // Code 99 skips both status columns and leaves their previous values, while the
                // accept division, result code and statusCD are still written.
                sql.Append(",Finalized_Status = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, status));

                sql.Append(",Cancel_Status = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, status));
            }

            //取扱区分更新
            sql.Append(",Finalized_Accept_DIV = ?");
            // accept_DIV is empty for all codes other than 00 and 12, so these columns are cleared
            // on error results.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, accept_DIV));

            sql.Append(",Cancel_Accept_DIV = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, accept_DIV));

            //最終照会のみ送金確定日、確定済ステータスのみ更新する
            if (comResultCD == "00"
                || comResultCD == "12")
            {
                // A date of only spaces is replaced with an empty string inside comResultData
                // itself before it is bound.
                if (comResultData.TransferFinalizedDate.Trim() == "")
                {
                    comResultData.TransferFinalizedDate = "";
                }
                
                //送金確定日更新
                sql.Append(",Cancel_Finalized_Date = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.TransferFinalizedDate));

                sql.Append(",Finalized_Date = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.TransferFinalizedDate));

            }

            //結果コード更新
            sql.Append(",COM_Result_CD = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultCD));

            //処理結果ステータス更新
            sql.Append(",Status_CD = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, statusCD));

            //COMエラーメッセージ更新
            if (comResultCD == "01"                
                || comResultCD == "02"
                || comResultCD == "06"
                || comResultCD == "07"
                || comResultCD == "08"
                || comResultCD == "10"
                || comResultCD == "14"
                )
            {
                // Only codes 01, 02, 06, 07, 08, 10 and 14 store comResultMessage. For instance,
                // code 03 maps to statusCD 60 like code 02, but its message is blanked by the
                // literal below.
                sql.Append(",Error_Message = ? ");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultMessage));
            }
            else
            {
                //エラーメッセージをブランクにする
                sql.Append(",Error_Message = '' ");
            }

            sql.Append(" where Result_Group_NO = ? ");
            // The update targets rows matching the group number and the target account's detail
            // and branch numbers.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.V11INT, this.resultGroup));

            sql.Append(" and Detail_NO = ? ");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.V11INT, this.targetAccount.DetailNO));

            sql.Append(" and Detail_Branch_NO = ? ");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.V10INT, this.targetAccount.DetailBranchNO));



            sqlStatement.Sql = sql.ToString();

            database.ExecuteSql(sqlStatement);
        }
        #endregion


    }
}
