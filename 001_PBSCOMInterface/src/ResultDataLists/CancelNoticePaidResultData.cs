/*
 * Handles the outcome of a cancel request for a paid record. It maps the returned result code to a
 * status text, an accept division and a processing status code. It then writes them to the paid
 * group management table and to the matching detail row. SetNextStatusCD fills the inherited
 * fields comResultCD, comResultMessage, status, accept_DIV and statusCD from comResultData, and
 * UpdateResultTable reads them, so UpdateResultTable has to run after SetNextStatusCD. An unlisted
 * result code throws in SetNextStatusCD, which then sets no status for it.
 */
using System;
using System.Text;
using TorreVan;

namespace PBS_COMInterface.ResultDataLists
{
    /// <summary>
    /// Supplies the paid-table version of the two ResultData overrides, using the inherited
    /// comResultData, updateDateTime, resultGroup, targetAccount and database members.
    /// </summary>
    internal class CancelNoticePaidResultData : ResultData 
    {
        
        #region -- ステータスCD取得 --
        /// <summary>
        /// Codes 00 and 12 copy Status and AcceptDivMessage from the response and pick statusCD
        /// from that status text. Every other listed code uses a fixed status text, an empty
        /// accept_DIV and a fixed statusCD. For example, code 07 gives 取消ｴﾗｰ with statusCD 69,
        /// while code 10 gives the same text with 60.
        /// </summary>
        protected override void SetNextStatusCD()
        {
            comResultCD = comResultData.ComResultCd;
            comResultMessage = comResultData.ComResultMessage;

            // Codes 01-06, 10, 11, 14 and 99 map to 60, codes 07-09 map to 69, and code 13 maps to
            // 80. Any other code reaches the default branch and throws ArgumentException.
            switch (comResultData.ComResultCd)
            {
                case "00":

                    status = comResultData.Status;
                    accept_DIV = comResultData.AcceptDivMessage;
                    // Only an exact 取消 status yields 90; any other text under code 00, including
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
                     // Under code 12 the status 継続 yields 70 and any other text yields 95. Code 12
                     // is also one of the two codes for which UpdateResultTable writes the
                     // finalized dates.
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
                    // The exception message is the literal text comResultData.ComResultCd, not the
                    // value that was received.
                    throw new System.ArgumentException("comResultData.ComResultCd");
            }

        }
        #endregion

        #region -- テーブル更新 --
        /// <summary>
        /// Runs two updates: first a timestamp on the group row, then an update of the detail row.
        /// The detail update always sets Cancel_Datetime, both accept division columns, the result
        /// code, statusCD and Error_Message. It adds amounts only for code 00, status texts for
        /// every code except 99, and finalized dates only for codes 00 and 12.
        /// </summary>
        protected override void UpdateResultTable()
        {
            StringBuilder sql = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            //送金管理テーブルの更新
            sql.Append("update T_Group_RK_Manage_Paid set ");
            sql.Append(" Update_Datetime = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Datetime, this.updateDateTime));
            sql.Append(" where Result_Group_NO = ? ");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.V11INT, this.resultGroup));

            sqlStatement.Sql = sql.ToString();

            // This statement runs before any amount is parsed, so a parse exception further down
            // happens after the group row has already been written.
            database.ExecuteSql(sqlStatement);

            //送金詳細テーブルの更新
            long? moveMoney = null;
            // Each amount string becomes null when empty and a long otherwise. long.Parse throws
            // on a null string, on text that is not an integer and on a value outside the long
            // range. Parsing happens for every result code, although the values are bound only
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

            long? tax = null;
            if (comResultData.Tax != "")
            {
                tax = long.Parse(comResultData.Tax);
            }

            long? interest = null;
            if (comResultData.Interest != "")
            {
                interest = long.Parse(comResultData.Interest);
            }

            long? afterTaxInterest = null;
            if (comResultData.AfterTaxInterest != "")
            {
                afterTaxInterest = long.Parse(comResultData.AfterTaxInterest);
            }

            long? nationalTax = null;
            if (comResultData.NationalTax != "")
            {
                nationalTax = long.Parse(comResultData.NationalTax);
            }

            long? localTax = null;
            if (comResultData.LocalTax != "")
            {
                localTax = long.Parse(comResultData.LocalTax);
            }



            sql = new StringBuilder();
            sqlStatement = new PBSSQLStatement();

            //送金詳細テーブルの更新
            sql.Append("update T_Group_RK_Detail_Paid set ");
            // Each ? is appended together with its parameter, so the parameter list keeps the
            // order of the placeholders. Moving an Append without its Add would shift every later
            // value.
            sql.Append(" Cancel_Datetime = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Datetime, this.updateDateTime));

            //結果コードが正常の場合
            if (comResultCD == "00")
            {
                // An empty transfer message adds no column, so the stored message keeps its
                // previous value.
                if (comResultData.TransferMessage != "")
                {
                    sql.Append(",Transfer_Message = ?");
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.TransferMessage));
                }

                //預金通知書番号更新
                sql.Append(",Deposit_NO = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.DepositNo));

                //払戻金額更新
                sql.Append(",Paid_Money = ?");
                // An empty MoveMoney string passes a null value here, and a parsed long is sent
                // with SQLDbType.Decimal.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, moveMoney));

                //払戻手数料負担区分更新
                sql.Append(",Fee_DIV = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultData.TransferFeeDiv));

                //払戻手数料更新
                sql.Append(",Transfer_Fee = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, transferFee));

                //税金更新
                sql.Append(",Tax = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, tax));

                //払戻利息更新
                sql.Append(",Interest = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, interest));

                //税引後払戻利息更新
                sql.Append(",After_Tax_Interest = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, afterTaxInterest));

                //源泉徴収税（所得税）更新
                sql.Append(",National_Tax = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, nationalTax));

                //源泉徴収税（住民税）更新
                sql.Append(",Local_Tax = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Decimal, localTax));


            }



            //ステータス名更新
            if ((comResultCD != "99"))
            {
                // For code 99 both status columns are left unchanged, while the accept division,
                // result code and statusCD are still written.
                sql.Append(",Finalized_Status = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, status));

                sql.Append(",Cancel_Status = ?");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, status));
            }

            //取扱区分更新
            sql.Append(",Finalized_Accept_DIV = ?");
            // accept_DIV is empty for every code except 00 and 12, so both accept division columns
            // are cleared on error results.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, accept_DIV));

            sql.Append(",Cancel_Accept_DIV = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, accept_DIV));

            //最終照会のみ送金確定日、確定済ステータスのみ更新する
            if (comResultCD == "00"
                || comResultCD == "12")
            {
                // A date made only of spaces is replaced by an empty string, and the replacement
                // is stored back into comResultData itself.
                if (comResultData.TransferFinalizedDate.Trim() == "")
                {
                    comResultData.TransferFinalizedDate = "";
                }
                
                //送金確定日更新
                sql.Append(",Cancel_Finalized_Date = ?");
                // Both date columns receive the same value and are written only for codes 00 and
                // 12.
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
                // Only codes 01, 02, 06, 07, 08, 10 and 14 store comResultMessage. For example,
                // code 08 stores it, while code 09, which also maps to statusCD 69, has the
                // message blanked by the literal below.
                sql.Append(",Error_Message = ? ");
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVARCHAR, comResultMessage));
            }
            else
            {
                //エラーメッセージをブランクにする
                sql.Append(",Error_Message = '' ");
            }

            sql.Append(" where Result_Group_NO = ? ");
            // The update is limited to rows matching the group number and the target account's
            // detail and branch numbers.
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
