/*
 * Records the outcome of a withdrawal request or a balance inquiry in T_COM_Result_Paid, and on a
 * successful inquiry replaces the account's rows in T_Data_Paid_Balance. LoadTargetData loads the
 * row's Status_CD and Transfer_Status into the inherited statusCD and status. SetNextStatusCD maps
 * the result code to the next statusCD, status label and accept_DIV, but only while statusCD is
 * "00" or "10". UpdateResultTable writes them back with positional "?" parameters. SetNextStatusCD
 * picks its path by whether isBalanceInquiry is NextOrValidDate, while UpdateResultTable picks its
 * path by whether it is Thedate.
 */
using System;
using System.Text;
using System.Data;
using COMIF;
using TorreVan;

namespace PBS_COMInterface.ResultDataLists {
    /// <summary>
    /// 総通知用預り金引出の結果データクラス。
    /// </summary>
    internal class NoticePaidResultData : ResultData {

        /// <summary>
        /// 照会・引出結果記録処理の次回ステータスを設定します。
        /// </summary>
        protected override void SetNextStatusCD() {
            // Code and message are copied before the statusCD check, so they reach the table even
            // when the status itself is left alone.
            this.comResultCD = this.comResultData.ComResultCd;
            this.comResultMessage = this.comResultData.ComResultMessage;
            // ステータスコード設定
            if (isBalanceInquiry == COMInterfaceBalanceInquiry.NextOrValidDate) {
                // Rows outside "00"/"10" skip the switch entirely; their statusCD, status and
                // accept_DIV stay as loaded, and an unknown code does not throw.
                if (this.statusCD == "00" || this.statusCD == "10") {
                    switch (this.comResultData.ComResultCd) {
                        case "00":
                        // Success needs Status "受付". AcceptDivMessage "", "受付" or "実施済" gives
                        // "50"; "翌営業日", "予約", "指定日" or "受付日" gives "60"; anything else, or a
                        // Status other than "受付", gives "95". Example: "受付" with "指定日" yields
                        // "60".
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
                        // The reply's Status and AcceptDivMessage are kept even on "95", so the
                        // stored row shows what was actually received.
                        this.status = comResultData.Status;
                        this.accept_DIV = comResultData.AcceptDivMessage;
                        break;
                        // Codes "01" to "06", "10" and "11" set only a label and clear accept_DIV;
                        // statusCD stays "00" or "10", so the row is processed again on a later
                        // call.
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
                        // "07" to "09" move the row to "19"; because that is outside "00"/"10",
                        // this method will not change its status again.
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
                        // "12" becomes "20" only when Status is "取消"; any other Status gives "95".
                        case "12":
                        if (this.comResultData.Status == ("取消")) {
                            statusCD = "20"; // 処理完了(取消)
                        } else {
                            statusCD = "95"; // 処理中止(ﾃﾞｰﾀｴﾗｰ)
                        }
                        this.status = comResultData.Status;
                        this.accept_DIV = comResultData.AcceptDivMessage;
                        break;

                        // "13" moves the row to "30", which this method never advances.
                        case "13":
                        this.status = "振込不明";
                        this.accept_DIV = "";
                        statusCD = "30"; //プログラム、手動照会対象
                        break;
                        // "14" returns the row to "00" while recording "結果ｴﾗｰ"; UpdateResultTable
                        // also stores its message.
                        case "14":
                        this.status = "結果ｴﾗｰ";
                        this.accept_DIV = "";
                        //照会・引出のステータス制御が煩雑になるためここでは00とする
                        statusCD = "00"; // 処理再開(未処理)
                        break;
                        // "99" leaves statusCD alone and rewrites comResultCD to "01", which puts
                        // the message into Error_Message on update.
                        case "99":
                        this.status = "結果ｴﾗｰ";
                        this.accept_DIV = "";
                        this.comResultCD = "01";
                        break;
                        // Codes outside the listed set throw ArgumentException carrying the field
                        // name.
                        default:
                        throw new ArgumentException("comResultData.ComResultCd");
                    }
                }
            } else {
                // Inquiry path: "00" sets "10" with "照会済"; "07" to "09" set "09"; the other listed
                // codes set "00". accept_DIV is untouched, and "12", "13" and "14" fall to the
                // default and throw.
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
                        // "99" resets to "00" and is stored as code "01".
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
            // Reads the status of the result row for the target detail from T_COM_Result_Paid.
            StringBuilder sql = new StringBuilder();
            PBSSQLStatement sqlStmt = new PBSSQLStatement();

            sql.Append("select");
            sql.Append(" Status_CD");
            sql.Append(" ,Transfer_Status");
            sql.Append(" from T_COM_Result_Paid ");
            sql.Append(" where Detail_NO = ?");
            sql.Append(" and Detail_Branch_NO = ?");

            // Parameter order must follow the placeholders: Detail_NO first, then
            // Detail_Branch_NO.
            sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.DetailNO));
            sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.DetailBranchNO));

            sqlStmt.Sql = sql.ToString();

            DataTable dataTable = new DataTable();
            database.FillDataTable(dataTable, sqlStmt);

            // Only the first row counts; with none, statusCD and status keep their earlier values
            // for SetNextStatusCD.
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
            StringBuilder sql = new StringBuilder();

            // Only Thedate takes this inquiry path; every other value of isBalanceInquiry,
            // NextOrValidDate included, goes to the withdrawal-result branch below.
            if (isBalanceInquiry == COMInterfaceBalanceInquiry.Thedate) {

                // お引出し待ち項目、支払済金額 更新
                if (comResultCD == "00") {
                    // On success with at least one balance entry, all of the account's balance
                    // rows are deleted and then rebuilt from the new list, so the table mirrors
                    // the latest reply.
                    if (balanceDetailData != null && balanceDetailData.Count > 0) {
                        // 総通知用は過去のレコードを削除する
                        sql.Append("Delete");
                        sql.Append(" FROM");
                        sql.Append(" T_Data_Paid_Balance");
                        sql.Append(" WHERE");
                        sql.Append(" Account_ID =?");
                        PBSSQLStatement sqlStmt = new PBSSQLStatement();
                        sqlStmt.Sql = sql.ToString();
                        // The OutAccountID of the target is bound to Account_ID, so every balance
                        // row of that account is removed, not just one detail.
                        sqlStmt.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));
                        database.ExecuteSql(sqlStmt);

                        // rowNO numbers the entries from 1 in list order. As a short in the
                        // default unchecked context, it would wrap past 32767.
                        short rowNO = 0;
                        foreach (BalanceData result in balanceDetailData) {
                            rowNO++;
                            SetBalance(result);
                            UpdateNoticeBalanceDataTable(result, rowNO);
                        }
                    } else {
                        // With no balance data the delete is skipped, so the old balance rows
                        // remain, and the status update below still runs.
                        COMInterfaceLog.WriteErrorLog("UpdateResultTable: balanceDetailData == null");
                    }
                }
                
                // A fresh builder is needed because sql still holds the delete text when the
                // balance branch ran.
                sql = new StringBuilder();
                PBSSQLStatement sqlStmt2 = new PBSSQLStatement();

                // Both status columns get the same label; each parameter follows its placeholder
                // to keep the positional order.
                sql.Append("update T_COM_Result_Paid set ");
                sql.Append(" Finalized_Status = ?");
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));
                sql.Append(",Transfer_Status = ?");
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));
                sql.Append(",COM_Result_CD = ?");
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultCD));

                sql.Append(",Status_CD = ?");
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.statusCD));

                // Only "01", "02", "06", "07", "08", "10" and "14" store the message; all other
                // codes clear Error_Message with a literal that adds no parameter.
                if (comResultCD == "01" || comResultCD == "02" || comResultCD == "06" || comResultCD == "07" || comResultCD == "08" || comResultCD == "10" || comResultCD == "14") {
                    sql.Append(",Error_Message = ? ");
                    sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultMessage));
                } else {
                    sql.Append(",Error_Message = '' ");
                }

                // All rows of the account match, but only those still at "00" or "10" are updated,
                // so finished rows keep their values.
                sql.Append(" WHERE Out_Account_ID = ? ");
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));

                sql.Append(" AND (Status_CD in (?,?) )");	// ｽﾃｰﾀｽ更新対象("00","10")
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, "00"));
                sqlStmt2.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, "10"));

                sqlStmt2.Sql = sql.ToString();
                database.ExecuteSql(sqlStmt2);
            } else {
                // Withdrawal path: each empty field stays null and each non-empty one is parsed
                // with long.Parse, which throws on non-numeric text. Parsing runs before the
                // success check, so bad text fails even on error codes.
                long? moveMoney = null;
                long? transferFee = null;
                long? tax = null;
                long? interest = null;
                long? afterTaxInterest = null;
                long? nationalTax = null;
                long? localTax = null;

                if (comResultData.MoveMoney != "") {
                    moveMoney = long.Parse(comResultData.MoveMoney);
                }
                if (comResultData.TransferFee != "") {
					transferFee = long.Parse(comResultData.TransferFee);
                }
                if (comResultData.Tax != "") {
                    tax = long.Parse(comResultData.Tax);
                }
				if (comResultData.Interest != "") {
					interest = long.Parse(comResultData.Interest);
				}
				if (comResultData.AfterTaxInterest != "") {
					afterTaxInterest = long.Parse(comResultData.AfterTaxInterest);
				}
				if (comResultData.NationalTax != "") {
					nationalTax = long.Parse(comResultData.NationalTax);
				}
				if (comResultData.LocalTax != "") {
					localTax = long.Parse(comResultData.LocalTax);
                }
                sql = new StringBuilder();
                PBSSQLStatement sqlStmt3 = new PBSSQLStatement();

                sql.Append("update T_COM_Result_Paid set ");
                // Paid_REQ_Datetime always comes first, letting every later fragment start with a
                // comma.
                sql.Append(" Paid_REQ_Datetime = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, this.updateDateTime));

                // Deposit number, amounts, fee, taxes, interest and acceptance number are written
                // only on success; Paid_Money takes the parsed MoveMoney.
                if (comResultCD == "00") {

                    sql.Append(",Deposit_NO = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.DepositNo));

                    sql.Append(",Paid_Money = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, moveMoney));

                    // An empty Transfer_Message is not written, so the column keeps any earlier
                    // value.
                    if (comResultData.TransferMessage != "") {
                        sql.Append(",Transfer_Message = ?");
                        sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.TransferMessage));
                    }

                    sql.Append(",Fee_DIV = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.TransferFeeDiv));
                    sql.Append(",Transfer_Fee = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, transferFee));
                    // Each tax and interest value is bound as BigInt and is null when its field
                    // was empty.
                    sql.Append(",Tax = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, tax));
                    sql.Append(",Interest = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, interest));
                    sql.Append(",After_Tax_Interest = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, afterTaxInterest));
                    sql.Append(",National_Tax = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, nationalTax));
                    sql.Append(",Local_Tax = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, localTax));

                    sql.Append(",Accept_NO = ?");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.OutAcceptNo));
                }

                sql.Append(",Finalized_Status = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));

                sql.Append(",Transfer_Status = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.status));

                sql.Append(",Finalized_Accept_DIV = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.accept_DIV));

                sql.Append(",Transfer_Accept_DIV = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.accept_DIV));

                // Transfer_Finalized_Date is set only for "00" or "12" with ServiceCd1 "7800"; a
                // blank date becomes "".
                if (comResultCD == "00" || comResultCD == "12") {
                    if (comResultData.ServiceCd1 == "7800") {
                        if (comResultData.TransferFinalizedDate.Trim() == "") { comResultData.TransferFinalizedDate = ""; }
                        sql.Append(",Transfer_Finalized_Date = ?");
                        sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.TransferFinalizedDate));
                    }
                }

                sql.Append(",COM_Result_CD = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultCD));

                sql.Append(",Status_CD = ?");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, this.statusCD));

                // Same error-code list as above; the message is read from comResultData, matching
                // the comResultMessage copied earlier.
                if (comResultCD == "01" || comResultCD == "02" || comResultCD == "06" || comResultCD == "07" || comResultCD == "08" || comResultCD == "10" || comResultCD == "14") {
                    sql.Append(",Error_Message = ? ");
                    sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, comResultData.ComResultMessage));
                } else {
                    sql.Append(",Error_Message = '' ");
                }

                // Without a Status_CD guard, this update always overwrites the rows for this
                // Detail_NO and Detail_Branch_NO.
                sql.Append(" WHERE Detail_NO = ? ");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.DetailNO));
                sql.Append(" AND Detail_Branch_NO = ? ");
                sqlStmt3.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, targetAccount.DetailBranchNO));
                sqlStmt3.Sql = sql.ToString();
                database.ExecuteSql(sqlStmt3);

            }
        }
    }
}
