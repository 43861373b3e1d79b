/*
 * Records the outcome of a deposit transfer request or a balance inquiry in T_COM_Result_Deposit.
 * LoadTargetData reads the row's Status_CD and Transfer_Status into the inherited statusCD and
 * status fields. SetNextStatusCD then turns the communication result code into a new statusCD,
 * status label and accept_DIV, but only while statusCD is "00" or "10". UpdateResultTable writes
 * those fields back with positional "?" parameters. Both methods split on isBalanceInquiry:
 * NextOrValidDate means a transfer result, updated by Detail_NO and Detail_Branch_NO, and any
 * other value means an inquiry result, updated by Out_Account_ID.
 */
using System;
using System.Text;
using System.Data;
using COMIF;
using TorreVan;

namespace PBS_COMInterface.ResultDataLists {
    /// <summary>
    /// 総通知用預り金振込の結果データクラス。
    /// </summary>
    internal class NoticeDepositResultData : ResultData {

        /// <summary>
        /// 照会・振込結果記録処理の次回ステータスを設定します。
        /// </summary>
        protected override void SetNextStatusCD() {
            // The raw code and message are copied before the statusCD check, so they are recorded
            // even when the row is outside "00"/"10" and nothing else changes.
            this.comResultCD = this.comResultData.ComResultCd;
            this.comResultMessage = this.comResultData.ComResultMessage;
            // ステータスコード設定
            if (isBalanceInquiry == COMInterfaceBalanceInquiry.NextOrValidDate) {
                // Only rows still at "00" or "10" advance; any other statusCD, such as "50" from
                // an earlier acceptance, is left as is, and an unknown result code is then not
                // rejected because the switch is skipped.
                if (this.statusCD == "00" || this.statusCD == "10") {
                    switch (this.comResultData.ComResultCd) {
                        case "00":
                        // "00" counts as success only when Status is "受付"; AcceptDivMessage then
                        // picks "50" for "", "受付" or "実施済", "60" for the four dated kinds, and
                        // "95" for any other text. Example: Status "受付" with "予約" gives "60",
                        // while Status "取消" gives "95".
                        if (this.comResultData.Status == ("受付")) {
                            switch (this.comResultData.AcceptDivMessage) {
                                case "":
                                case "受付":
                                case "実施済":
                                statusCD = "50"; // 処理完了(受付)
                                break;
                                case "翌営業日":
                                case "予約":
                                case "指定日":
                                case "受付日":
                                statusCD = "60"; // 処理完了(予約)
                                break;
                                default:
                                statusCD = "95"; // 処理中止(ﾃﾞｰﾀｴﾗｰ)
                                break;
                            }
                        } else {
                            statusCD = "95"; // 処理中止(ﾃﾞｰﾀｴﾗｰ)
                        }
                        // The reply's own Status and AcceptDivMessage are stored even when
                        // statusCD became "95", so the table keeps the unexpected text.
                        status = comResultData.Status;
                        accept_DIV = comResultData.AcceptDivMessage;
                        break;
                        // Codes "01" to "06", "10" and "11" only set a label and clear accept_DIV;
                        // statusCD keeps its loaded "00" or "10", so this method will process the
                        // row again.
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
                        // Codes "07" to "09" move the row to "19", outside "00"/"10", so later
                        // calls of this method leave its status alone.
                        case "07":
                        this.status = "結果ｴﾗｰ";
                        this.accept_DIV = "";
                        statusCD = "19"; // 処理再開(通信異常)
                        break;
                        case "08":
                        this.status = "手順相違";
                        this.accept_DIV = "";
                        statusCD = "19"; // 処理再開(通信異常)
                        break;
                        case "09":
                        this.status = "ﾌｧｲﾙ障害";
                        this.accept_DIV = "";
                        statusCD = "19"; // 処理再開(通信異常)
                        break;
                        case "10":
                        this.status = "ｻｰﾋﾞｽｴﾗｰ";
                        this.accept_DIV = "";
                        break;
                        case "11":
                        this.status = "振込中止";
                        this.accept_DIV = "";
                        break;
                        case "12":
                        // "12" counts as a cancellation only when Status reads "取消"; the reply's
                        // Status and AcceptDivMessage are stored in both outcomes.
                        if (this.comResultData.Status == ("取消")) {
                            statusCD = "20"; // 処理完了(取消)
                        } else {
                            statusCD = "95"; // 処理中止(ﾃﾞｰﾀｴﾗｰ)
                        }
                        this.status = comResultData.Status;
                        this.accept_DIV = comResultData.AcceptDivMessage;
                        break;

                        // "13" moves the row to "30", outside the "00"/"10" range, so this method
                        // will not touch it again.
                        case "13":
                        this.status = "振込不明";
                        this.accept_DIV = "";
                        statusCD = "30"; //プログラム、手動照会対象
                        break;
                        case "14":
                        this.status = "結果ｴﾗｰ";
                        this.accept_DIV = "";
                        //照会・振込制御のステータス制御が煩雑になるためここでは00とする
                        statusCD = "00"; // 処理再開(未処理)
                        break;
                        // "99" keeps statusCD but rewrites comResultCD to "01", so
                        // UpdateResultTable stores "01" and, since "01" is in its error list, also
                        // stores the message.
                        case "99":
                        this.status = "結果ｴﾗｰ";
                        this.accept_DIV = "";
                        this.comResultCD = "01";
                        break;
                        // Any other code throws ArgumentException whose text is the field name.
                        default:
                        throw new ArgumentException("comResultData.ComResultCd");
                    }
                }
            } else {
                // Inquiry path: success sets "10"; "07" to "09" set "09"; the other listed codes
                // reset to "00". accept_DIV is not touched, and codes "12", "13" and "14" have no
                // case here, so they throw.
                if (this.statusCD == "00" || this.statusCD == "10") {
                    switch (this.comResultData.ComResultCd) {
                        case "00":
                        this.status = "照会済";
                        statusCD = "10";
                        break;
                        case "01":
                        this.status = "通信異常";
                        statusCD = "00";
                        break;
                        case "02":
                        this.status = "手順異常";
                        statusCD = "00";
                        break;
                        case "03":
                        this.status = "拒否";
                        statusCD = "00";
                        break;
                        case "04":
                        this.status = "拒否";
                        statusCD = "00";
                        break;
                        case "05":
                        this.status = "ﾃﾞｰﾀｴﾗｰ";
                        statusCD = "00";
                        break;
                        case "06":
                        this.status = "暗証誤り";
                        statusCD = "00";
                        break;
                        case "07":
                        this.status = "結果ｴﾗｰ";
                        statusCD = "09";
                        break;
                        case "08":
                        this.status = "手順相違";
                        statusCD = "09";
                        break;
                        case "09":
                        this.status = "ﾌｧｲﾙ障害";
                        statusCD = "09";
                        break;
                        case "10":
                        this.status = "ｻｰﾋﾞｽｴﾗｰ";
                        statusCD = "00";
                        break;
                        case "11":
                        this.status = "照会中止";
                        statusCD = "00";
                        break;
                        // As in the transfer path, "99" is stored as "01", here with statusCD
                        // reset to "00".
                        case "99":
                        this.status = "結果ｴﾗｰ";
                        statusCD = "00";
                        comResultCD = "01";
                        break;
                        default:
                        throw new ArgumentException("comResultData.ComResultCd");
                    }
                }
            }
        }

        /// <summary>
        /// 入出金マスタからデータを読み込みます。
        /// </summary>
        protected override void LoadTargetData() {
            // Reads the current state of the result row for the target detail.
            StringBuilder sql = new StringBuilder();
            PBSSQLStatement sqlStmt = new PBSSQLStatement();

            sql.Append("select");
            sql.Append(" Status_CD");
            sql.Append(" ,Transfer_Status");
            sql.Append(" from T_COM_Result_Deposit ");
            sql.Append(" where Detail_NO = ?");
            sql.Append(" and Detail_Branch_NO = ?");

            // Placeholders are positional, so these parameters must stay in the order Detail_NO,
            // Detail_Branch_NO.
            sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.DetailNO));
            sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.DetailBranchNO));

            sqlStmt.Sql = sql.ToString();

            DataTable dataTable = new DataTable();
            database.FillDataTable(dataTable, sqlStmt);

            // Only the first row is used; with no row, statusCD and status keep their earlier
            // values and SetNextStatusCD acts on those.
            if (dataTable.Rows.Count > 0) {
                DataRow dr = dataTable.Rows[0];

                statusCD = RowData.GetString(dr, "Status_CD");
                status = RowData.GetString(dr, "Transfer_Status");
            }
        }

        /// <summary>
        /// 結果データをマスタにUPDATEします。
        /// </summary>
        protected override void UpdateResultTable() {
            StringBuilder sql;
            PBSSQLStatement sqlStmt;

			// Any value other than NextOrValidDate takes the inquiry path, which may also store
			// balance data.
			if (isBalanceInquiry != COMInterfaceBalanceInquiry.NextOrValidDate) {
                // お引出し待ち項目、支払済金額 更新
                if (comResultCD == "00") {
                    // Balance data is stored only on success, and only its first entry is used;
                    // missing or empty data is logged and the status update below still runs.
                    if (balanceDetailData != null && balanceDetailData.Count > 0) {
                        // 残高照会結果格納
                        SetBalance(balanceDetailData[0]);
                        UpdateBalanceDataTable(balanceDetailData[0]);
                    } else {
                        COMInterfaceLog.WriteErrorLog("UpdateResultTable: balanceDetailData == null");
                    }
                }
                
                sql = new StringBuilder();
                sqlStmt = new PBSSQLStatement();

                // Each placeholder's parameter is added right after it, so the positional order
                // stays matched; status goes into both status columns.
                sql.Append("update T_COM_Result_Deposit set ");
                sql.Append(" Finalized_Status = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));
                sql.Append(",Transfer_Status = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));
                sql.Append(",COM_Result_CD = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultCD));

                sql.Append(",Status_CD = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.statusCD));

                // Error_Message gets the message only for "01", "02", "06", "07", "08", "10" and
                // "14"; every other code, success included, clears it with a literal that takes no
                // parameter.
                if (comResultCD == "01" || comResultCD == "02" || comResultCD == "06" || comResultCD == "07" || comResultCD == "08" || comResultCD == "10" || comResultCD == "14") {
                    sql.Append(",Error_Message = ? ");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultMessage));
                } else {
                    sql.Append(",Error_Message = '' ");
                }

                // This matches every row of the account, but the Status_CD guard limits it to rows
                // still at "00" or "10", so rows finished earlier are not overwritten.
                sql.Append(" WHERE Out_Account_ID = ? ");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));

                sql.Append(" AND (Status_CD in (?,?) )");	// ｽﾃｰﾀｽ更新対象("00","10")
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, "00"));
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, "10"));

                sqlStmt.Sql = sql.ToString();
                database.ExecuteSql(sqlStmt);
            } else {
                // Transfer path: an empty field stays null, while non-numeric text makes Parse
                // throw, and a count over 32767 overflows short. Parsing runs before comResultCD
                // is checked, so it happens on failure codes too.
                short? noticeUnitCount = null;
				long? moveMoney = null;
                long? transferFee = null;

                if (comResultData.NoticeUnitCount != "") {
                    noticeUnitCount = short.Parse(comResultData.NoticeUnitCount);
                }
                if (comResultData.MoveMoney != "") {
                    moveMoney = long.Parse(comResultData.MoveMoney);
                }
                if (comResultData.TransferFee != "") {
                    transferFee = long.Parse(comResultData.TransferFee);
                }
                sql = new StringBuilder();
                sqlStmt = new PBSSQLStatement();

                sql.Append("update T_COM_Result_Deposit set ");
                // Deposit_REQ_Datetime is always the first column, so every later fragment can
                // begin with a comma whichever branches run.
                sql.Append(" Deposit_REQ_Datetime = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, this.updateDateTime));

                // Count, amount, fee and acceptance number are written only on success; on other
                // codes these columns keep their old values.
                if (comResultCD == "00") {
                    sql.Append(",Unitcount = ?");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, noticeUnitCount));

                    sql.Append(",Sum_Money = ?");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, moveMoney));

                    // An empty Transfer_Message is skipped rather than written, so an earlier
                    // message is kept.
                    if (comResultData.TransferMessage != "") {
                        sql.Append(",Transfer_Message = ?");
                        sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.TransferMessage));
                    }

                    sql.Append(",Fee_DIV = ?");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.TransferFeeDiv));

                    sql.Append(",Transfer_Fee = ?");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, transferFee));

                    sql.Append(",Accept_NO = ?");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.OutAcceptNo));
                }

                sql.Append(",Finalized_Status = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));

                sql.Append(",Transfer_Status = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));

                sql.Append(",Finalized_Accept_DIV = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.accept_DIV));

                sql.Append(",Transfer_Accept_DIV = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.accept_DIV));

                // Transfer_Finalized_Date is written only for "00" or "12" with ServiceCd1 "7700";
                // an all-blank date is cut to "" first.
                if (comResultCD == "00" || comResultCD == "12") {
                    if (comResultData.ServiceCd1 == "7700") {
                        if (comResultData.TransferFinalizedDate.Trim() == "") { comResultData.TransferFinalizedDate = ""; }
                        sql.Append(",Transfer_Finalized_Date = ?");
                        sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.TransferFinalizedDate));
                    }
                }

                sql.Append(",COM_Result_CD = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultCD));

                sql.Append(",Status_CD = ?");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.statusCD));

                // Uses the same error-code list as the inquiry path; the message comes straight
                // from comResultData, which holds the same text SetNextStatusCD copied.
                if (comResultCD == "01" || comResultCD == "02" || comResultCD == "06" || comResultCD == "07" || comResultCD == "08" || comResultCD == "10" || comResultCD == "14") {
                    sql.Append(",Error_Message = ? ");
                    sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.ComResultMessage));
                } else {
                    sql.Append(",Error_Message = '' ");
                }

                // No Status_CD guard here: the rows for this Detail_NO and Detail_Branch_NO are
                // overwritten whatever their current status.
                sql.Append(" WHERE Detail_NO = ? ");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.DetailNO));
                sql.Append(" AND Detail_Branch_NO = ? ");
                sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, targetAccount.DetailBranchNO));
                sqlStmt.Sql = sql.ToString();
                database.ExecuteSql(sqlStmt);
            }
        }
    }
}
