/*
 * Turns one deposit/withdrawal statement inquiry result into database rows. SetNextStatusCD maps
 * the communication result code to a status text and a status code. UpdateDetailTable walks the
 * received records and inserts one T_Data_IO row for each detail, cancel and special record,
 * keeping paid and deposit totals and the reported balance in fields. It then appends one summary
 * row built from those fields. UpdateResultTable updates the account's T_COM_Result_IO row with
 * the status, the header outline and the account number. These values are shared through fields,
 * so they reach the result table only if UpdateDetailTable runs after SetNextStatusCD and before
 * UpdateResultTable.
 */
using System;
using System.Text;

using TorreVan;
using COMIF;

namespace PBS_COMInterface.ResultDataLists
{
    /// <summary>
    /// 入出金明細照会結果判定クラス
    /// </summary>
    /// <br>Note       : 入出金明細照会結果判定クラスです</br>
    internal class IOInquiryResultData : ResultData
    {
        /// <summary>
        /// Counts the rows inserted for screen kinds 1, 2 and 4, and fills the "{0,6:N0}件" status
        /// once the loop ends; being private, it is only ever added to within this class.
        /// </summary>
        private int detailCount;
        /// <summary>
        /// Sum of the parsed Money of paid-side detail records (出金, 引落し), written as Paid_Money of
        /// the summary row.
        /// </summary>
        private long paidSumMoney;
        /// <summary>
        /// Sum of the parsed Money of deposit-side detail records (振込入金, 取立, 取立入金, 入金, 振込), written
        /// as Deposit_Money of the summary row.
        /// </summary>
        private long depositSumMoney;
        /// <summary>
        /// Number of paid-side detail records whose Money parsed, written as Paid_Sum_Count.
        /// </summary>
        private int paidSumNum;
        /// <summary>
        /// Number of deposit-side detail records whose Money parsed, written as Deposit_Sum_Count.
        /// </summary>
        private int depositSumNum;
        /// <summary>
        /// Set once a deposit amount was added to the totals. It chooses between the total and
        /// DBNull in the summary row and, together with the next two flags, decides whether that
        /// row is inserted at all.
        /// </summary>
        private bool existDepositRecord;
        /// <summary>
        /// Paid-side flag, with the same role as the deposit flag above.
        /// </summary>
        private bool existPaidRecord;
        /// <summary>
        /// Set when a screen-kind 3 record with TradeDiv "残高" arrives, even if its Money does not
        /// parse, and it makes the summary row carry sumRecordBalance instead of DBNull.
        /// </summary>
        private bool existReceiveSumRecord;
        /// <summary>
        /// TradeDiv of the last balance record whose Money parsed. It stays "" otherwise and is
        /// written as the summary row's Trade_DIV.
        /// </summary>
        private string sumRecordTrandeDIV = "";
        /// <summary>
        /// Becomes "*" as soon as any detail, cancel, balance or special record has ResendDiv '*';
        /// nothing in this class sets it back to "", and it becomes the summary row's Resend_DIV.
        /// </summary>
        private string sumRecordResendDIV = "";
        /// <summary>
        /// Last parsed balance amount. Its initial 0 is what the summary row gets if a balance
        /// record arrived but its Money never parsed.
        /// </summary>
        private Int64? sumRecordBalance = 0;

        /// <summary>ヘッダ摘要内容格納変数</summary>
        private string headOutline = "";
        /// <summary>ヘッダ口座番号格納変数</summary>
        private string headAccountNO = "";


        #region 抽象メソッドの実装

        /// <summary>
        /// 次状態のセットメソッド
        /// </summary>
        /// <br>Note       : 照会結果DataSetをみて照会結果状態、通信結果状態、照会結果状態コードをセットする</br>
        protected override void SetNextStatusCD()
        {

            // ここでそれぞれの状態をセット
            comResultCD = comResultData.ComResultCd;
            // The message is kept for UpdateResultTable, which writes it only for the error codes
            // listed there.
            comResultMessage = comResultData.ComResultMessage;
            // For codes 01 to 05, the error text and status code 00 are used only when no detail
            // record was received; with at least one record, the status is "******件" with 25. Any
            // code not listed below throws, so a new result code needs its own case.
            switch (comResultData.ComResultCd)
            {

                // Code 00 stores a composite format string, not final text: UpdateDetailTable
                // compares status with this exact literal and fills in the row count, e.g. 1234
                // rows give " 1,234件" (N0 adds the group separator, and width 6 right-aligns).
                // Change both places together.
                case "00":
                    this.status = "{0,6:N0}件";
                    this.statusCD = "15";
                    break;
                case "01":
                    // The null test comes first, so a null ioDetailData is treated like an empty
                    // one instead of throwing.
                    if (ioDetailData == null || ioDetailData.Count == 0)
                    {
                        this.status = "通信異常";
                        this.statusCD = "00";
                    }
                    else
                    {
                        this.status = "******件";
                        this.statusCD = "25";
                    }
                    break;
                case "02":
                    if (ioDetailData == null || ioDetailData.Count == 0)
                    {
                        this.status = "手順異常";
                        this.statusCD = "00";
                    }
                    else
                    {
                        this.status = "******件";
                        this.statusCD = "25";
                    }
                    break;
                case "03":
                    if (ioDetailData == null || ioDetailData.Count == 0)
                    {
                        this.status = "拒否";
                        this.statusCD = "00";
                    }
                    else
                    {
                        this.status = "******件";
                        this.statusCD = "25";
                    }
                    break;
                case "04":
                    if (ioDetailData == null || ioDetailData.Count == 0)
                    {
                        this.status = "拒否";
                        this.statusCD = "00";
                    }
                    else
                    {
                        this.status = "******件";
                        this.statusCD = "25";
                    }
                    break;
                case "05":
                    if (ioDetailData == null || ioDetailData.Count == 0)
                    {
                        this.status = "ﾃﾞｰﾀｴﾗｰ";
                        this.statusCD = "00";
                    }
                    else
                    {
                        this.status = "******件";
                        this.statusCD = "25";
                    }
                    break;
                // From code 06 on, the text and status code do not depend on how many detail
                // records arrived.
                case "06":
                    this.status = "暗証誤り";
                    this.statusCD = "00";
                    break;
                case "07":
                    this.status = "結果ｴﾗｰ";
                    this.statusCD = "25";
                    break;
                case "08":
                    this.status = "手順相違";
                    this.statusCD = "25";
                    break;
                case "09":
                    this.status = "ﾌｧｲﾙ障害";
                    this.statusCD = "25";
                    break;
                case "10":
                    this.status = "ｻｰﾋﾞｽｴﾗｰ";
                    this.statusCD = "00";
                    break;
                case "11":
                    this.status = "照会中止";
                    this.statusCD = "25";
                    break;
                case "14":
                    this.status = "結果ｴﾗｰ";
                    this.statusCD = "00";
                    break;
                // For 99, the code stored in comResultCD is replaced after it was copied at the
                // top. The result table then gets "01" as COM_Result_CD, and because 01 is in
                // UpdateResultTable's error list, the received message is written as
                // Error_Message.
                case "99":
                    this.status = "結果ｴﾗｰ";
                    this.statusCD = "00";
                    comResultCD = "01";
                    break;
                default:
                    // ここにこないはずだが、念のため
                    throw new System.ArgumentException("comResultData.ComResultCd");
            }

        }

        /// <summary>
        /// 照会結果(T_COM_Result_IO)テーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果更新クラスを使用して照会結果テーブルの指定口座データを更新する</br>
        protected override void UpdateResultTable()
        {
            // The placeholders are positional "?", so every Add below must match one "?" in sb, in
            // the same order as the SET list.
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sb.Append("update T_COM_Result_IO set ");
            sb.Append("Inquiry_REQ_Datetime = ? ");
            sb.Append(", Status = ? ");
            sb.Append(",COM_Result_CD = ? ");
            sb.Append(",Status_CD = ? ");
            sb.Append(",Head_Outline = ? ");
            sb.Append(",Account_NO = ? ");
            // Only these codes get an Error_Message placeholder; for all others (00, 03, 04, 05,
            // 09, 11) the column is cleared with a literal. The same list is tested again before
            // the parameters are added, and the two lists must stay identical, or the parameter
            // count no longer matches the placeholders.
            if (comResultCD =="01" || comResultCD == "02" || comResultCD == "06" || comResultCD == "07" || comResultCD == "08" || comResultCD == "10" || comResultCD == "14")
            {
                sb.Append(",Error_Message = ? ");
            }
            else
            {
                sb.Append(",Error_Message = '' ");
            }
            sb.Append(" WHERE Account_id = ? ");
            // status holds the formatted row count for code 00 only if UpdateDetailTable already
            // ran; headOutline and headAccountNO are likewise filled only there and otherwise go
            // out as "".
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATETIME, updateDateTime));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, status));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, comResultCD));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, statusCD));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, headOutline));
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, headAccountNO));


            if (comResultCD == "01" || comResultCD == "02" || comResultCD == "06" || comResultCD == "07" || comResultCD == "08" || comResultCD == "10" || comResultCD == "14")
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, comResultMessage));
            }

            // Added last because the WHERE placeholder follows every SET placeholder.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));
            sqlStatement.Sql = sb.ToString();
            database.ExecuteSql(sqlStatement);
        }

        /// <summary>
        /// 照会明細データ(T_Data_IO)テーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果ｻｰﾋﾞｽﾚｲﾔｰから取得した明細データをﾜｰｸﾃｰﾌﾞﾙに登録する</br>
        protected override void UpdateDetailTable()
        {
            // 詳細データインデックス用
            Int16 index = 0;
            // Lets only the first record of kind 1, 2 or 4 set headOutline; later records never
            // overwrite it.
            bool headMaked = false;
            // 入出金明細データ処理
            if (ioDetailData == null)
            {
                // A null list is only logged, and the method returns before the summary row and
                // before the row count is put into status.
                COMInterfaceLog.WriteErrorLog("UpdateDetailTable: ioDetailData == null");
                return;
            }
            // index numbers inserted rows 1, 2, 3… in arrival order across kinds 1, 2 and 4. Kind
            // 3 and unknown kinds take no number, so Regist_SEQ has no gaps. Int16 matches the
            // SmallInt column.
            foreach (DetailRecordBase st in ioDetailData)
            {
                // ScreenDiv picks the record kind, and each case casts to the matching subclass:
                // DetailRecordDetail for 1 and 2, DetailRecordSum for 3 and DetailRecordSpecial
                // for 4. A record of another type under that kind throws InvalidCastException.
                switch (st.ScreenDiv)
                {
                    case 1:
                        // Incremented before the insert, so the first row gets Regist_SEQ 1.
                        index++;
                        detailCount++;
                        TakeDetailTableDetail((DetailRecordDetail)st, index);
                        //先頭行の摘要をヘッダにセット
                        if (!headMaked)
                        {
                            // A DetailDiv of 1 puts "取消 " before the header outline, the same rule
                            // TakeDetailTableDetail applies to the row's Outline column.
                            if (((DetailRecordDetail)st).DetailDiv == 1)
                                headOutline = "取消 " + ((DetailRecordDetail)st).OutlineMessage;
                            else
                                headOutline = ((DetailRecordDetail)st).OutlineMessage;

                            headMaked = true;
                        }

                        //口座番号をセット
                        if(headAccountNO == null || headAccountNO == "")
                        {
                            // Takes the account number from the first record that has one; an
                            // empty ArsAccountNo leaves the field empty, so a later record can
                            // still fill it.
                            headAccountNO = ((DetailRecordBase)((DetailRecordDetail)st)).ArsAccountNo;
                        }

                        break;
                    case 2:
                        index++;
                        detailCount++;
                        // Kind 2 rows go in with REC_DIV "2" and no amounts, and they leave the
                        // paid and deposit totals untouched.
                        TakeDetailTableCancel((DetailRecordDetail)st, index);
                        //先頭行の摘要をヘッダにセット
                        if (!headMaked)
                        {
                            if (((DetailRecordDetail)st).DetailDiv == 1)
                                headOutline = "取消 " + ((DetailRecordDetail)st).OutlineMessage;
                            else
                                headOutline = ((DetailRecordDetail)st).OutlineMessage;

                            headMaked = true;
                        }

                        //口座番号をセット
                        if (headAccountNO == null || headAccountNO == "")
                        {
                            headAccountNO = ((DetailRecordBase)((DetailRecordDetail)st)).ArsAccountNo;
                        }
                        break;
                    case 3:
                        // Only a sum record whose TradeDiv is exactly "残高" is used; other kind-3
                        // records are skipped, including their ResendDiv. It receives index but
                        // inserts no row, so index is not advanced.
                        if (((DetailRecordSum)st).TradeDiv == "残高")
                        {
                            existReceiveSumRecord = true;
                            TakeDetailTableSum((DetailRecordSum)st, index);
                        }
                        break;
                    case 4:
                        index++;
                        detailCount++;
                        TakeDetailTableSpecial((DetailRecordSpecial)st, index);
                        //先頭行の摘要をヘッダにセット
                        if (!headMaked)
                        {
                            // Special records set the header from SpecialMessage with no 取消
                            // prefix.
                            headOutline = ((DetailRecordSpecial)st).SpecialMessage;
                            headMaked = true;
                        }

                        //口座番号をセット
                        if (headAccountNO == null || headAccountNO == "")
                        {
                            headAccountNO = ((DetailRecordBase)((DetailRecordSpecial)st)).ArsAccountNo;
                        }
                        break;
                    // Unknown ScreenDiv values leave no row and change no counter.
                    default:
                        // 不正なデータは読み捨てる
                        break;
                }
            }

            // 合計データ登録トライ
            if (existDepositRecord || existPaidRecord || existReceiveSumRecord)
            {
                // The summary row takes the number after the last inserted row. Example: 出金 1000,
                // 入金 2000 and a 残高 record of 50000 give rows 1 and 2, then summary row 3 with Paid
                // 1000, Deposit 2000, Balance 50000 and counts 1 and 1. If only cancel or special
                // records arrived, no summary row is written.
                index++;
                UpdateDetailTableSum(index);
            }
            // Only the code-00 template is formatted, and the count includes cancel and special
            // rows; every other status text stays as SetNextStatusCD left it.
            if (status == "{0,6:N0}件")
            {
                status = String.Format(status, detailCount);
            }    
        }


        /// <summary>
        /// 照会明細データ(T_Data_IO)明細データテーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果ｻｰﾋﾞｽﾚｲﾔｰから取得した明細データをﾜｰｸﾃｰﾌﾞﾙに登録する</br>
        private void TakeDetailTableDetail(DetailRecordDetail record, Int16 seq)
        {
            // Builds a 23-column insert. GetSQLParamString(23) supplies the value list, and the 23
            // Adds below must follow the column order exactly.
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sb.Append("insert into T_Data_IO ");
            sb.Append("(Account_ID");					// 口座ID
            sb.Append(",Regist_SEQ");					// 登録SEQ
            sb.Append(",REC_DIV");						// レコード区分
            sb.Append(",Trade_DIV");					// 取引区分
            sb.Append(",Trade_NO");						// 取引No
            sb.Append(",Trade_Detail_DIV");				// 取引詳細区分
            sb.Append(",Handling_Date");				// 取扱日
            sb.Append(",Reckon_Date");					// 決済日
            sb.Append(",Paid_Money");					// 支払金額
            sb.Append(",Deposit_Money");				// 預入金額
            sb.Append(",Balance");						// 残高
            sb.Append(",Paycheck_DIV");					// 決済区分
            sb.Append(",Outline");						// 摘要
            sb.Append(",Collect_Count");				// 取立回数
            sb.Append(",Collect_NO");					// 取立番号
            sb.Append(",Demand_NO");					// 案件番号
            sb.Append(",Bank_Name");					// 振込先銀行名
            sb.Append(",Branch_Name");					// 振込先支店名
            sb.Append(",Transfer_Message");				// 自由通信文
            sb.Append(",Notes");						// 備考(移送コード)
            sb.Append(",Paid_Sum_Count");				// 支払合計筆数
            sb.Append(",Deposit_Sum_Count");			// 預入合計筆数
            sb.Append(",Resend_DIV");					// 再送区分
            sb.Append(") values (");
            sb.Append(PBSCommon.GetSQLParamString(23));
            sb.Append(")");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));				// 口座ID
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, seq));								// 登録SEQ
            // REC_DIV "1" mirrors ScreenDiv 1.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "1"));									// レコード区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.TradeDiv));						// 取引区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.TradeNo));						// 取引No
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.DetailDiv.ToString()));			// 取引詳細区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ArsDate));						// 取扱日
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ReckonDate));					// 決済日
            // Money fills at most one of Paid_Money and Deposit_Money, chosen by trade kind; a
            // TradeDiv in neither list leaves both DBNull but still gets a row. Money is passed as
            // its string to a BigInt parameter.
            switch (record.TradeDiv)
            {
                case "出金":					// 出金
				case "引落し":					// 引落し
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, record.Money));					// 支払金額
                    break;
                default:
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));					// 支払金額
                    break;
            }
            // This list must match the deposit list used for the totals below, or a row's amount
            // and the summary totals disagree.
            switch (record.TradeDiv)
            {
                case "振込入金":				// 入金
                case "取立":					// 取立
                case "取立入金":				// 取立入金
                case "入金":					// 入金
                case "振込":					// 振込
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, record.Money));					// 預入金額
                    break;
                default:
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));					// 預入金額
                    break;
            }
            // Detail rows never carry a balance; only the summary row does.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));							// 残高
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.PaycheckDiv));					// 決済区分
            // Outline gets "取消 " before the message when DetailDiv is 1, the same rule used for
            // headOutline.
            if (record.DetailDiv == 1)
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "取消 " + record.OutlineMessage));	// 摘要 
            else
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.OutlineMessage));			// 摘要 
                
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, record.CollectCount));					// 取立回数					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.CollectNo));					// 取立番号		
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.DemandNo));						// 案件番号		
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.BankName));						// 振込先銀行名	
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.BranchName));					// 振込先支店名	
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.TransferMessage));				// 自由通信文

            // Notes stays empty for detail rows; only special rows put their message here.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 備考
            // Per-row counts are DBNull; counts appear only on the summary row.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));							// 支払合計筆数				
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));							// 預入合計筆数				
            // ResendDiv is a char, compared with '*' below, and is stored as its one-character
            // string.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ResendDiv.ToString()));			// 再送区分

            sqlStatement.Sql = sb.ToString(); ;
            // The insert runs before the totals are updated, so if ExecuteSql throws, this record
            // adds nothing to the totals.
            database.ExecuteSql(sqlStatement);

            // 入出金明細取消レコード取り込み
            if (record.ResendDiv == '*')
            {
                // One '*' record is enough to mark the summary row.
                sumRecordResendDIV = "*";
            }

            // The totals use TryParse: an empty or non-integer Money is still inserted above but
            // adds nothing to sums, counts or flags. E.g. 出金 "1000" and 引落し "500" leave
            // paidSumMoney 1500 and paidSumNum 2.
            Int64 convValue = 0;
            // 合計用データ作成
            if (Int64.TryParse(record.Money, out convValue))
            {
                // These two lists must match the ones that choose the amount columns above.
                switch (record.TradeDiv)
                {
                    case "出金":					// 出金
                    case "引落し":					// 引落し	
                        paidSumMoney += convValue;
                        paidSumNum++;
                        existPaidRecord = true;
                        break;
                    case "振込入金":				// 入金
                    case "取立":					// 取立
                    case "取立入金":				// 取立入金
                    case "入金":					// 入金
                    case "振込":					// 振込
                        depositSumMoney += convValue;
                        depositSumNum++;
                        existDepositRecord = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 照会明細データ(T_Data_IO)明細データ他の入出金取消の場合テーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果ｻｰﾋﾞｽﾚｲﾔｰから取得した明細データを他の入出金取消の場合ﾜｰｸﾃｰﾌﾞﾙに登録する</br>
        private void TakeDetailTableCancel(DetailRecordDetail record, Int16 seq)
        {
            // Same 23-column layout as TakeDetailTableDetail, but with REC_DIV "2" and all three
            // money columns DBNull; only the resend mark carries over to the summary.
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sb.Append("insert into T_Data_IO ");
            sb.Append("(Account_ID");					// 口座ID
            sb.Append(",Regist_SEQ");					// 登録SEQ
            sb.Append(",REC_DIV");						// レコード区分
            sb.Append(",Trade_DIV");					// 取引区分
            sb.Append(",Trade_NO");						// 取引No
            sb.Append(",Trade_Detail_DIV");				// 取引詳細区分
            sb.Append(",Handling_Date");				// 取扱日
            sb.Append(",Reckon_Date");					// 決済日
            sb.Append(",Paid_Money");					// 支払金額
            sb.Append(",Deposit_Money");				// 預入金額
            sb.Append(",Balance");						// 残高
            sb.Append(",Paycheck_DIV");					// 決済区分
            sb.Append(",Outline");						// 摘要
            sb.Append(",Collect_Count");				// 取立回数
            sb.Append(",Collect_NO");					// 取立番号
            sb.Append(",Demand_NO");					// 案件番号
            sb.Append(",Bank_Name");					// 振込先銀行名
            sb.Append(",Branch_Name");					// 振込先支店名
            sb.Append(",Transfer_Message");				// 自由通信文
            sb.Append(",Notes");						// 備考(移送コード)
            sb.Append(",Paid_Sum_Count");				// 支払合計筆数
            sb.Append(",Deposit_Sum_Count");			// 預入合計筆数
            sb.Append(",Resend_DIV");					// 再送区分
            sb.Append(") values (");
            sb.Append(PBSCommon.GetSQLParamString(23));
            sb.Append(")");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));				// 口座ID
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, seq));								// 登録SEQ
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "2"));									// レコード区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.TradeDiv.ToString()));			// 取引区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.TradeNo));						// 取引No
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.DetailDiv.ToString()));			// 取引詳細区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ArsDate));						// 取扱日
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ReckonDate));					// 決済日
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));							// 支払金額
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));							// 預入金額
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));							// 残高
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.PaycheckDiv));					// 決済区分
            // Same 取消 prefix rule as for detail rows.
            if (record.DetailDiv == 1)
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "取消 " + record.OutlineMessage));	// 摘要 
            else
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.OutlineMessage));			// 摘要 
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, record.CollectCount));						// 取立回数					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.CollectNo));					// 取立番号		
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.DemandNo));						// 案件番号		
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.BankName));						// 振込先銀行名	
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.BranchName));					// 振込先支店名	
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.TransferMessage));				// 自由通信文		
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 備考
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));							// 支払合計筆数				
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));							// 預入合計筆数				
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ResendDiv.ToString()));			// 再送区分

            sqlStatement.Sql = sb.ToString(); ;
            // No totals are touched here, so cancelled amounts never reach the summary row.
            database.ExecuteSql(sqlStatement);

            // 入出金明細取消レコード取り込み
            if (record.ResendDiv == '*')
            {
                sumRecordResendDIV = "*";
            }
        }

        /// <summary>
        /// 照会明細データ(T_Data_IO)明細データ合計レコードの場合テーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果ｻｰﾋﾞｽﾚｲﾔｰから取得した合計レコードの残高を保存する</br>
        private void TakeDetailTableSum(DetailRecordSum record, Int16 seq)
        {

            // Writes nothing to T_Data_IO, and seq is not used. Only a parsable Money replaces the
            // stored balance and trade kind, so with several balance records the last parsable one
            // wins.
            Int64 convValue = 0;
            // 残高保存
            if (Int64.TryParse(record.Money, out convValue))
            {
                sumRecordBalance = convValue;
                sumRecordTrandeDIV = record.TradeDiv;
            }

            // 入出金明細取消レコード取り込み
            if (record.ResendDiv == '*')
            {
                // Marks the summary row even when the Money above did not parse.
                sumRecordResendDIV = "*";
            }
        }

        /// <summary>
        /// 照会明細データ(T_Data_IO)明細データ特別レコードの場合テーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果ｻｰﾋﾞｽﾚｲﾔｰから取得した明細データを特別レコードの場合ﾜｰｸﾃｰﾌﾞﾙに登録する</br>
        private void TakeDetailTableSpecial(DetailRecordSpecial record, Int16 seq)
        {
            // Row with REC_DIV "4": only the date, the message and the resend mark come from the
            // record, and the trade, amount and transfer columns are empty strings or DBNull.
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sb.Append("insert into T_Data_IO ");
            sb.Append("(Account_ID");					// 口座ID
            sb.Append(",Regist_SEQ");					// 登録SEQ
            sb.Append(",REC_DIV");						// レコード区分
            sb.Append(",Trade_DIV");					// 取引区分
            sb.Append(",Trade_NO");						// 取引No
            sb.Append(",Trade_Detail_DIV");				// 取引詳細区分
            sb.Append(",Handling_Date");				// 取扱日
            sb.Append(",Reckon_Date");					// 決済日
            sb.Append(",Paid_Money");					// 支払金額
            sb.Append(",Deposit_Money");				// 預入金額
            sb.Append(",Balance");						// 残高
            sb.Append(",Paycheck_DIV");					// 決済区分
            sb.Append(",Outline");						// 摘要
            sb.Append(",Collect_Count");				// 取立回数
            sb.Append(",Collect_NO");					// 取立番号
            sb.Append(",Demand_NO");					// 案件番号
            sb.Append(",Bank_Name");					// 振込先銀行名
            sb.Append(",Branch_Name");					// 振込先支店名
            sb.Append(",Transfer_Message");				// 自由通信文
            sb.Append(",Notes");						// 備考(移送コード)
            sb.Append(",Paid_Sum_Count");				// 支払合計筆数
            sb.Append(",Deposit_Sum_Count");			// 預入合計筆数
            sb.Append(",Resend_DIV");					// 再送区分
            sb.Append(") values (");
            sb.Append(PBSCommon.GetSQLParamString(23));
            sb.Append(")");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));				// 口座ID
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, seq));								// 登録SEQ
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "4"));						// レコード区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 取引区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 取引No
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));	// 取引詳細区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ArsDate));				// 取扱日
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 決済日
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));					// 支払金額
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));					// 預入金額
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));					// 残高
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 決済区分
            // SpecialMessage is written to both Outline and Notes.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.SpecialMessage));		// 摘要 
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));					// 取立回数						
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 取立番号						
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 案件番号						
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 振込先銀行名					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 振込先支店名					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));				// 自由通信文					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.SpecialMessage));		// 備考							
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));					// 支払合計筆数					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));					// 預入合計筆数					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, record.ResendDiv.ToString()));// 再送区分

            sqlStatement.Sql = sb.ToString(); ;
            // Special rows do not change the paid or deposit totals.
            database.ExecuteSql(sqlStatement);

            // 入出金明細取消レコード取り込み
            if (record.ResendDiv == '*')
            {
                sumRecordResendDIV = "*";
            }
        }

        /// <summary>
        /// 照会明細データ(T_Data_IO)明細データ合計データテーブル更新メソッド
        /// </summary>
        /// <br>Note       : 照会結果ｻｰﾋﾞｽﾚｲﾔｰから取得した合計レコードデータをﾜｰｸﾃｰﾌﾞﾙに登録する</br>
        private void UpdateDetailTableSum(Int16 seq)
        {
            // Called once after the loop. It builds the REC_DIV "3" row entirely from the fields
            // that the Take methods filled.
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sb.Append("insert into T_Data_IO ");
            sb.Append("(Account_ID");					// 口座ID
            sb.Append(",Regist_SEQ");					// 登録SEQ
            sb.Append(",REC_DIV");						// レコード区分
            sb.Append(",Trade_DIV");					// 取引区分
            sb.Append(",Trade_NO");						// 取引No
            sb.Append(",Trade_Detail_DIV");				// 取引詳細区分
            sb.Append(",Handling_Date");				// 取扱日
            sb.Append(",Reckon_Date");					// 決済日
            sb.Append(",Paid_Money");					// 支払金額
            sb.Append(",Deposit_Money");				// 預入金額
            sb.Append(",Balance");						// 残高
            sb.Append(",Paycheck_DIV");					// 決済区分
            sb.Append(",Outline");						// 摘要
            sb.Append(",Collect_Count");				// 取立回数
            sb.Append(",Collect_NO");					// 取立番号
            sb.Append(",Demand_NO");					// 案件番号
            sb.Append(",Bank_Name");					// 振込先銀行名
            sb.Append(",Branch_Name");					// 振込先支店名
            sb.Append(",Transfer_Message");				// 自由通信文
            sb.Append(",Notes");						// 備考(移送コード)
            sb.Append(",Paid_Sum_Count");				// 支払合計筆数
            sb.Append(",Deposit_Sum_Count");			// 預入合計筆数
            sb.Append(",Resend_DIV");					// 再送区分
            sb.Append(") values (");
            sb.Append(PBSCommon.GetSQLParamString(23));
            sb.Append(")");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetAccount.OutAccountID));				// 口座ID
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.SmallInt, seq));								// 登録SEQ
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, "3"));									// レコード区分
            // Trade_DIV comes from the last balance record whose Money parsed, or "" if there was
            // none.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, sumRecordTrandeDIV));					// 取引区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 取引No
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 取引詳細区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 取扱日
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 決済日
            // Each money and count column is DBNull unless its flag was set, so a side with no
            // records is stored as NULL instead of 0.
            if (existPaidRecord)
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, paidSumMoney));						// 支払金額
            }
            else
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));						// 支払金額
            }
            if (existDepositRecord)
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, depositSumMoney));						// 預入金額
            }
            else
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));						// 預入金額
            }
            if (existReceiveSumRecord)
            {
                // Written when a 残高 record arrived, even if its Money did not parse;
                // sumRecordBalance is then still its initial 0.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, sumRecordBalance));						// 残高
            }
            else
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, DBNull.Value));						// 残高
            }
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 決済区分
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 摘要 
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));							// 取立回数						
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 取立番号						
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 案件番号						
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 振込先銀行名					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 振込先支店名					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 自由通信文					
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, string.Empty));						// 備考							
            if (existPaidRecord)
            {
                // Only counts records whose Money parsed, so it can be lower than the number of
                // paid-side rows inserted.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, paidSumNum));						// 支払合計筆数	
            }
            else
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));						// 支払合計筆数	
            }
            if (existDepositRecord)
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, depositSumNum));						// 預入合計筆数					
            }
            else
            {
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, DBNull.Value));						// 預入合計筆数					
            }
            // "*" if any processed record had ResendDiv '*', otherwise "".
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, sumRecordResendDIV));						// 再送区分

            sqlStatement.Sql = sb.ToString(); ;
            database.ExecuteSql(sqlStatement);
        }
        #endregion
    }
}
