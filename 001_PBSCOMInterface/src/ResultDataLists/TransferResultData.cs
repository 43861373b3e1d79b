/*
 * Turns a COM result for a transfer request or a balance inquiry into the stored state of
 * T_COM_Result_Transfer, by overriding three steps of ResultData. LoadTargetData reads the current
 * status code and status text of one detail row into statusCD and status. SetNextStatusCD maps the
 * COM result code on comResultData to a new status text, acceptance division and status code.
 * UpdateResultTable writes those fields back. isBalanceInquiry picks the mode in the last two
 * steps. None means a transfer request keyed by detail number; any other value means a balance
 * inquiry that also refreshes balance data and updates the account's pending rows.
 */
using System;
using System.Text;

using COMIF;
using TorreVan;

namespace PBS_COMInterface.ResultDataLists
{
    /// <summary>
    /// 000.振込依頼用処理中情報クラス
    /// </summary>
    internal class TransferResultData : ResultData
    {

        /// <summary>
        /// ステータスコード設定
        /// </summary>
        /// <remarks>
        /// 処理中のステータスから、次のステータスを求める
        /// </remarks>
        protected override void SetNextStatusCD()
        {
            // 実行結果を設定
            this.comResultCD = this.comResultData.ComResultCd;
            // The result code and message are copied before any mode or status check, so they are
            // set even when the status code is left alone or the method throws.
            this.comResultMessage = this.comResultData.ComResultMessage;

            // None means a real transfer request; any other balance-inquiry value takes the
            // inquiry branch below.
            if (this.isBalanceInquiry == COMInterfaceBalanceInquiry.None)
            {
                // A transition happens only from status 00 or 10. For any other stored code,
                // status, acceptance division and status code keep their earlier values. This
                // makes the code read by LoadTargetData decide whether this result moves the row
                // at all.
                if (this.statusCD == "00" || this.statusCD == "10")
                {
                    // Result codes 01 to 06, 10 and 11 set only the status text, so the row stays
                    // at 00 or 10. Codes 07 to 09 move it to 19, 12 to 20 or 95, 13 to 30 and 14
                    // back to 00.
                    switch (this.comResultData.ComResultCd)
                    {
                        case "00":
                            // 実行成功の場合
                            this.status = this.comResultData.Status;
                            this.accept_DIV = this.comResultData.AcceptDivMessage;

                            // ステータスコードの取得
                            if (this.comResultData.Status == "受付")
                            {
                                // For example, ComResultCd 00 with Status 受付 and AcceptDivMessage
                                // 予約 gives status code 60, while 受付 with 実施済 gives 50.
                                switch (comResultData.AcceptDivMessage)
                                {
                                    // An empty acceptance division counts as an accepted,
                                    // completed transfer, just like 受付 and 実施済.
                                    case "":
                                    case "受付":
                                    case "実施済":
                                        this.statusCD = "50";
                                        break;
                                    // These divisions mean the transfer is accepted for a later
                                    // date, so they get the separate code 60.
                                    case "翌営業日":
                                    case "予約":
                                    case "指定日":
                                    case "受付日":
                                        this.statusCD = "60";
                                        break;
                                    // An unknown acceptance division on an accepted result falls
                                    // to 95 instead of throwing.
                                    default:
                                        this.statusCD = "95";
                                        break;
                                }
                            }
                            else
                            {
                                // A successful call whose status text is not 受付 also ends at 95.
                                this.statusCD = "95";
                            }
                            break;
                        // These failures clear the acceptance division but keep the status code
                        // unchanged.
                        case "01":
                            this.status = "通信異常";
                            this.accept_DIV = "";
                            break;
                        case "02":
                            this.status = "手順異常";
                            this.accept_DIV = "";
                            break;
                        case "03":
                            this.status = "拒否";
                            this.accept_DIV = "";
                            break;
                        case "04":
                            this.status = "拒否";
                            this.accept_DIV = "";
                            break;
                        case "05":
                            this.status = "ﾃﾞｰﾀｴﾗｰ";
                            this.accept_DIV = "";
                            break;
                        case "06":
                            this.status = "暗証誤り";
                            this.accept_DIV = "";
                            break;
                        case "07":
                            this.status = "結果ｴﾗｰ";
                            this.accept_DIV = "";
                            this.statusCD = "19";
                            break;
                        case "08":
                            this.status = "手順相違";
                            this.accept_DIV = "";
                            this.statusCD = "19";
                            break;
                        case "09":
                            this.status = "ﾌｧｲﾙ障害";
                            this.accept_DIV = "";
                            this.statusCD = "19";
                            break;
                        case "10":
                            this.status = "ｻｰﾋﾞｽｴﾗｰ";
                            this.accept_DIV = "";
                            break;
                        case "11":
                            this.status = "振込中止";
                            this.accept_DIV = "";
                            break;
                        // Unlike the other failure codes, 12 takes the status text and acceptance
                        // division from the COM result. Only a status of 取消 maps to 20.
                        case "12":
                            this.status = comResultData.Status;
                            this.accept_DIV = comResultData.AcceptDivMessage;

                            // ステータスコードの取得
                            if (comResultData.Status == "取消")
                            {
                                // 「取消」
                                this.statusCD = "20";
                            }
                            else
                            {
                                this.statusCD = "95";
                            }
                            break;
                        // Code 13 gets its own status code, 30, distinct from both success and the
                        // 19 group.
                        case "13":
                            this.status = "振込不明";
                            this.accept_DIV = "";
                            this.statusCD = "30";
                            break;
                        // Code 14 explicitly resets the status code to 00, even when the row was
                        // at 10.
                        case "14":
                            this.status = "結果ｴﾗｰ";
                            this.accept_DIV = "";
                            this.statusCD = "00";
                            break;
                        // 99 keeps the status code but rewrites comResultCD to 01. The later
                        // update therefore stores 01 and keeps the error message, because 01 is in
                        // the message list.
                        case "99":
                            this.status = "結果ｴﾗｰ";
                            this.accept_DIV = "";
                            this.comResultCD = "01";
                            break;

                        // The result code and message were already copied above when this throws,
                        // but status and status code are untouched.
                        default:
                            // パラメータエラー
                            throw new ArgumentException("comResultData.ComResultCd");
                    }
                }
            }
            else
            {
                // 残高照会の場合は、ステータスコードは明細照会
                if (this.statusCD == "00" || this.statusCD == "10")
                {
                    // In inquiry mode the acceptance division is never touched. Every listed
                    // result code also sets the status code.
                    switch (this.comResultData.ComResultCd)
                    {
                        // A successful inquiry always moves to 10, whether the row was at 00 or
                        // 10.
                        case "00":
                            this.status = "照会済";
                            this.statusCD = "10";
                            break;
                        case "01":
                            this.status = "通信異常";
                            this.statusCD = "00";
                            break;
                        case "02":
                            this.status = "手順異常";
                            this.statusCD = "00";
                            break;
                        case "03":
                            this.status = "拒否";
                            this.statusCD = "00";
                            break;
                        case "04":
                            this.status = "拒否";
                            this.statusCD = "00";
                            break;
                        case "05":
                            this.status = "ﾃﾞｰﾀｴﾗｰ";
                            this.statusCD = "00";
                            break;
                        case "06":
                            this.status = "暗証誤り";
                            this.statusCD = "00";
                            break;
                        // Codes 07 to 09 go to 09 here instead of the 19 used for transfers. The
                        // other failures go back to 00.
                        case "07":
                            this.status = "結果ｴﾗｰ";
                            this.statusCD = "09";
                            break;
                        case "08":
                            this.status = "手順相違";
                            this.statusCD = "09";
                            break;
                        case "09":
                            this.status = "ﾌｧｲﾙ障害";
                            this.statusCD = "09";
                            break;
                        case "10":
                            this.status = "ｻｰﾋﾞｽｴﾗｰ";
                            this.statusCD = "00";
                            break;
                        case "11":
                            this.status = "照会中止";
                            this.statusCD = "00";
                            break;
                        // As in transfer mode, 99 is stored as result code 01.
                        case "99":
                            this.status = "結果ｴﾗｰ";
                            this.statusCD = "00";
                            this.comResultCD = "01";
                            break;

                        // Codes 12, 13 and 14 are handled only in transfer mode, so in inquiry
                        // mode they throw here.
                        default:
                            // パラメータエラー
                            throw new ArgumentException("comResultData.ComResultCd");
                    }
                }
            }
        }

        /// <summary>
        /// 更新対象レコードを取得します
        /// </summary>
        /// <remarks>
        /// T_COM_Result_Transfer から、更新対象レコードを取得し
        /// ステータスコードと、ステータスをメンバに格納します。
        /// </remarks>
        protected override void LoadTargetData()
        {
            // The query is built with positional ? placeholders, so the parameters below must be
            // added in the same order as the placeholders appear.
            StringBuilder sql = new StringBuilder();
            PBSSQLStatement SQLStatement = new PBSSQLStatement();

            sql.Append("select");
            sql.Append(" Status_CD");
            sql.Append(" ,Transfer_Status");
            sql.Append(" from T_COM_Result_Transfer ");
            // The detail number and branch number together select the row for this target account.
            sql.Append(" where Detail_NO = ?");
            sql.Append(" and Detail_Branch_NO = ?");

            SQLStatement.SqlParameterList.Add(
               new PBSSQLParameter(SQLDbType.NUMBER, this.targetAccount.DetailNO));

            SQLStatement.SqlParameterList.Add(
               new PBSSQLParameter(SQLDbType.NUMBER, this.targetAccount.DetailBranchNO));

            SQLStatement.Sql = sql.ToString();

            System.Data.DataTable dataTable = new System.Data.DataTable();
            this.database.FillDataTable(dataTable, SQLStatement);

            // Only the first row is used. When no row matches, statusCD and status keep whatever
            // values they already held.
            if (dataTable.Rows.Count > 0)
            {
                System.Data.DataRow row = dataTable.Rows[0];
                // A DBNull cell comes back as an empty string through Convert.ToString, and an
                // empty code matches neither 00 nor 10 in SetNextStatusCD.
                this.statusCD = RowData.GetString(row, "Status_CD");
                this.status = RowData.GetString(row, "Transfer_Status");
            }

        }

        /// <summary>
        /// テーブルの更新を行う
        /// </summary>
        protected override void UpdateResultTable()
        {
            // Both branches build one UPDATE whose SET list varies with the result code. Each
            // appended ? must be followed at once by its parameter to keep the positional order
            // intact.
            if (this.isBalanceInquiry == COMInterfaceBalanceInquiry.None)
            {
                // Amounts are parsed before any SQL is built, so a non-numeric amount throws
                // before the update runs. An empty string becomes null, for example "12000"
                // becomes 12000 and "" becomes null.
                long? moveMoney = null;
                if (comResultData.MoveMoney != "")
                {
                    moveMoney = long.Parse(comResultData.MoveMoney);
                }
                long? transferFee = null;
                if (comResultData.TransferFee != "")
                {
                    transferFee = long.Parse(comResultData.TransferFee);
                }

                // COM情報への登録SQLを作成
                StringBuilder sql = new StringBuilder();
                // This update writes the request time, the status text into both status columns,
                // the result code and the status code.
                PBSSQLStatement SQLStatement = new PBSSQLStatement();

                sql.Append("update T_COM_Result_Transfer set ");

                sql.Append(" Transfer_REQ_Datetime = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.DATE, this.updateDateTime));

                // Finalized_Status and Transfer_Status receive the same status text.
                sql.Append(",Finalized_Status = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.status));

                sql.Append(",Transfer_Status = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.status));

                sql.Append(",COM_Result_CD = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.comResultCD));

                sql.Append(",Status_CD = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.statusCD));

                // Only these result codes keep the COM message. Any other code, including 00,
                // clears Error_Message with a literal and adds no parameter.
                if (comResultCD == "01"
                    || comResultCD == "02"
                    || comResultCD == "06"
                    || comResultCD == "07"
                    || comResultCD == "08"
                    || comResultCD == "10"
                    || comResultCD == "14")
                {
                    sql.Append(",Error_Message = ? ");
                    SQLStatement.SqlParameterList.Add(
                       new PBSSQLParameter(SQLDbType.STRING, this.comResultData.ComResultMessage));
                }
                else
                {
                    // The empty literal takes no placeholder, so nothing is added to the parameter
                    // list here.
                    sql.Append(",Error_Message = '' ");
                }

                // Both acceptance-division columns get the same value, which is empty for every
                // failure code.
                sql.Append(",Finalized_Accept_DIV = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.accept_DIV));

                sql.Append(",Transfer_Accept_DIV = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.accept_DIV));

                // 完了日を更新
                if (comResultCD == "00"
                    || comResultCD == "12")
                {
                    // The completion date is written only for results 00 and 12 with service codes
                    // 7600 or 8600. Otherwise the column is left as stored.
                    if (comResultData.ServiceCd1 == "7600"
                     || comResultData.ServiceCd1 == "8600")
                    {
                        // COMから受け取った予約完了日を更新(7600同一行内,8600同一行内)
                        if (comResultData.TransferFinalizedDate.Trim() == "")
                        {
                            // 予約完了日なし(処理済のケース)
                            comResultData.TransferFinalizedDate = "";
                        }
                        sql.Append(",Transfer_Finalized_Date = ?");
                        SQLStatement.SqlParameterList.Add(
                           new PBSSQLParameter(SQLDbType.STRING, comResultData.TransferFinalizedDate));
                    }
                }

                // Accept number, amounts and fee division are written only on success, so a failed
                // retry does not overwrite values from an earlier success.
                if (comResultCD == "00")
                {
                    //成功の場合のみの更新項目
                    sql.Append(",Accept_NO = ?");
                    SQLStatement.SqlParameterList.Add(
                       new PBSSQLParameter(SQLDbType.STRING, this.comResultData.OutAcceptNo));

                    sql.Append(",Transfer_Money = ?");
                    SQLStatement.SqlParameterList.Add(
                       new PBSSQLParameter(SQLDbType.CURRENCY, moveMoney));

                    sql.Append(",Transfer_Fee_DIV = ?");
                    SQLStatement.SqlParameterList.Add(
                       new PBSSQLParameter(SQLDbType.STRING, this.comResultData.TransferFeeDiv));

                    sql.Append(",Transfer_Fee = ?");
                    SQLStatement.SqlParameterList.Add(
                       new PBSSQLParameter(SQLDbType.CURRENCY, transferFee));

                    // An empty transfer message leaves the stored message unchanged instead of
                    // clearing it.
                    if (this.comResultData.TransferMessage != "")
                    {
                        sql.Append(",Transfer_Message = ?");
                        SQLStatement.SqlParameterList.Add(
                           new PBSSQLParameter(SQLDbType.STRING, this.comResultData.TransferMessage));

                    }

                }
                // The WHERE parameters come last, matching their placeholders at the end of the
                // statement.
                sql.Append(" WHERE Detail_NO = ? ");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.NUMBER, this.targetAccount.DetailNO));

                sql.Append(" AND Detail_Branch_NO = ? ");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.INT, this.targetAccount.DetailBranchNO));

                SQLStatement.Sql = sql.ToString();

                this.database.ExecuteSql(SQLStatement);
            }
            else
            {
                // COMの実行結果が成功の場合は、
                // T_COM_Balance の口座情報と残高を更新する
                if (this.comResultCD == "00")
                {
                    // Only the first balance entry is applied, and only when the inquiry
                    // succeeded.
                    if (balanceDetailData != null && balanceDetailData.Count > 0)
                    {
                        this.SetBalance(balanceDetailData[0]);
                        this.UpdateBalanceDataTable(balanceDetailData[0]);
                    }
                    else
                    {
                        // A successful inquiry with no balance data is logged, and the status
                        // update below still runs.
                        COMInterfaceLog.WriteErrorLog("UpdateResultTable: balanceDetailData == null");
                    }
                }

                // Unlike the transfer branch, this update leaves the request time, acceptance
                // division and amount columns untouched.
                StringBuilder sql = new StringBuilder();
                PBSSQLStatement SQLStatement = new PBSSQLStatement();

                sql.Append("update T_COM_Result_Transfer set ");
                sql.Append(" Finalized_Status = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.status));

                sql.Append(",Transfer_Status = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.status));

                sql.Append(",COM_Result_CD = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.comResultCD));

                sql.Append(",Status_CD = ?");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, this.statusCD));

                if (comResultCD == "01"
                    || comResultCD == "02"
                    || comResultCD == "06"
                    || comResultCD == "07"
                    || comResultCD == "08"
                    || comResultCD == "10"
                    || comResultCD == "14")
                {
                    sql.Append(",Error_Message = ? ");
                    SQLStatement.SqlParameterList.Add(
                       new PBSSQLParameter(SQLDbType.STRING, this.comResultMessage));
                }
                else
                {
                    sql.Append(",Error_Message = '' ");
                }

                // The update targets every row of the outgoing account that is still at 00 or 10,
                // not just the target detail row. One inquiry result therefore updates all of that
                // account's pending details.
                sql.Append(" WHERE Out_Account_ID = ? ");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.NUMBER, this.targetAccount.OutAccountID));

                // The two status codes are bound as parameters in the same order as the two
                // placeholders in the IN list.
                sql.Append(" AND (Status_CD in (?,?) )");
                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, "00"));

                SQLStatement.SqlParameterList.Add(
                   new PBSSQLParameter(SQLDbType.STRING, "10"));

                SQLStatement.Sql = sql.ToString();

                this.database.ExecuteSql(SQLStatement);
            }

        }
    }
}
