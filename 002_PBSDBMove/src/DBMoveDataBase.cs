/*
 * Moves the data of an older installation into a new database and a new settings file. User and
 * transfer-fee records go to the PCBank.FBWAnserIkou components. Bank, branch, access point,
 * account, receiver number, settings and group tables are rewritten in the new database from two
 * source databases and the old INI file. OpenDBs must run before the database moves, and CloseDBs,
 * also reached through Dispose, releases the three connections afterwards. GetAccountInfo and
 * GetReceiverNoExist read back from the new database, so accounts and then receiver numbers must
 * be moved before the group detail tables that check against them.
 */
namespace PBS_DBMove
{
    using TorreVan;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    /// <summary>
    /// Holds the three connections for a whole migration run, and the Move methods share them
    /// without opening their own. Calling any move except MoveINIFile before OpenDBs fails on a
    /// null connection field.
    /// </summary>
    internal class DBMoveDataBase : IDisposable
    {
        /// <summary>
        /// Target database, opened with the ACE provider. Every DELETE, INSERT and transaction goes
        /// through this connection, and so do the lookups in GetAccountInfo and GetReceiverNoExist.
        /// </summary>
        private TorreVan.PBSDatabase tmpNewDb;
        /// <summary>
        /// Main source database. Most moves read from it, including the user passwords, the fee
        /// tables, the banks, the accounts and every group table.
        /// </summary>
        private TorreVan.PBSDatabase tmpOldTotalDb = null;
        /// <summary>
        /// Second source database. Only MoveMAccessPoint reads from it.
        /// </summary>
        private TorreVan.PBSDatabase tmpOldConstDb = null;
        #region OLDDBを開くための接続文字列
        /// <summary>
        /// Jet 4.0 OLE DB template used for both source databases. {0} takes the file path and {1}
        /// the database password; the two GetOld... builders fill them in.
        /// </summary>
        private const string OLDDB_CONNECTION_STRING = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};Jet OLEDB:Database Password={1};";
        #endregion
        #region デフォルト手数料計算用定数設定
        /// <summary>
        /// Stopper value in a fee band table: a band whose base amount equals it closes the table.
        /// CheckUnconformityOnlyZENGINChargeInfo exempts it from the digit limit, and
        /// ReconstructionStrChargeInfo keeps no band after it. It has eleven digits, which matches
        /// the {0, 11} width used in the fee log.
        /// </summary>
        private const long DEFAULT_CHARGE_FEE = 99999999999;
        #endregion
        #region 全銀DB手数料システム不整合データ判定フラグ
        /// <summary>
        /// Starts false and is only ever set to true. MoveZENGINChargeInfo and the four group
        /// detail moves set it when they reject rows, and nothing in this class resets it. It
        /// therefore tells whether any of those moves dropped data during the life of this
        /// instance.
        /// </summary>
        private bool isUnconformityData;
        #endregion

        /// <summary>
        /// Read-only view of isUnconformityData, meant to be checked by the caller once the moves
        /// have run.
        /// </summary>
        internal bool IsUnconformityData
        {
            get
            {
                return this.isUnconformityData;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached through a using block or an
        /// IDisposable reference. It delegates to CloseDBs, which also handles fields that were
        /// never opened.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.CloseDBs();
        }

        /// <summary>
        /// Opens the target first and then the two sources, each stored in its own field as soon as
        /// it is created. If a later DBOpen throws, the earlier instances stay in their fields, so
        /// a following CloseDBs or Dispose still closes them.
        /// </summary>
        internal void OpenDBs()
        {
            this.tmpNewDb = new TorreVan.PBSDatabase();
            this.tmpNewDb.DBOpen(this.GetNewDBConnectionString());
            this.tmpOldTotalDb = new TorreVan.PBSDatabase();
            this.tmpOldTotalDb.DBOpen(this.GetOldTotalDBConnectionString());
            this.tmpOldConstDb = new TorreVan.PBSDatabase();
            this.tmpOldConstDb.DBOpen(this.GetOldConstDBConnectionString());
        }

        /// <summary>
        /// Null-safe and idempotent. Each connection is closed, disposed and nulled, so calling
        /// this twice, or after a failed OpenDBs, does nothing more. The new database is disposed
        /// before it is closed, so a transaction left open by a failed step is rolled back while
        /// its connection is still open.
        /// </summary>
        internal void CloseDBs()
        {
            if (this.tmpNewDb != null)
            {
                this.tmpNewDb.Dispose();
                this.tmpNewDb.DBClose();
                this.tmpNewDb = null;
            }
            if (this.tmpOldTotalDb != null)
            {
                this.tmpOldTotalDb.DBClose();
                this.tmpOldTotalDb.Dispose();
                this.tmpOldTotalDb = null;
            }
            if (this.tmpOldConstDb != null)
            {
                this.tmpOldConstDb.DBClose();
                this.tmpOldConstDb.Dispose();
                this.tmpOldConstDb = null;
            }
        }

        /// <summary>
        /// Fills the shared Jet template with the path returned by DBMoveBusiness.OldTotalPath.
        /// Unlike the other two builders, this one is internal.
        /// </summary>
        internal string GetOldTotalDBConnectionString()
        {
            return string.Format(OLDDB_CONNECTION_STRING, DBMoveBusiness.OldTotalPath(), "<DB_PASSWORD>");
        }

        /// <summary>
        /// Same Jet template, pointed at the path from DBMoveBusiness.OldConstPath. Only OpenDBs
        /// uses it, for tmpOldConstDb.
        /// </summary>
        private string GetOldConstDBConnectionString()
        {
            return string.Format(OLDDB_CONNECTION_STRING, DBMoveBusiness.OldConstPath(), "<DB_PASSWORD>");
        }

        /// <summary>
        /// Builds the target string with the ACE 12.0 provider rather than Jet. It keeps the same
        /// Jet OLEDB:Database Password property name and takes its path from
        /// DBMoveBusiness.NewDBPath.
        /// </summary>
        private string GetNewDBConnectionString()
        {
            return string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", DBMoveBusiness.NewDBPath(), "<DB_PASSWORD>");
        }

        #region 移行用メイン処理

        #region ユーザ情報(全銀DB)
        /// <summary>
        /// Reads every row of the source password table, decrypts both passwords of each user, and
        /// hands the whole list to SetUserInfo.SetInfo in one call. It returns false on the first
        /// decryption failure, on an empty table, or when SetInfo reports failure. In the first two
        /// cases SetInfo is never called, so no user is registered. Exceptions from reading or
        /// converting columns propagate, but the finally block still writes the end log line.
        /// </summary>
        internal bool MoveZENGINUserInfo()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】全銀DBユーザ情報移行");
            PCBank.FBWAnserIkou.SetUserInfo zenginDbUserInfo = new PCBank.FBWAnserIkou.SetUserInfo();
            bool retValue = false;
            try
            {
                //全銀DB登録用ユーザ情報の取得
                TorreVan.PBSSQLStatement sqlStatement = new PBSSQLStatement();
                // Each password is stored as fifteen separate numeric columns, one byte value per
                // column. This holds for both the login password and the fund-transfer password
                // read below.
                sqlStatement.Sql = "SELECT 操作者名, 区分, 振込振替の権利, 都度振込の権利, パスワード1, パスワード2, パスワード3, パスワード4, パスワード5, パスワード6, パスワード7, パスワード8, パスワード9, パスワード10, パスワード11, パスワード12, パスワード13, パスワード14, パスワード15, 資金移動パスワード1, 資金移動パスワード2, 資金移動パスワード3, 資金移動パスワード4, 資金移動パスワード5, 資金移動パスワード6, 資金移動パスワード7, 資金移動パスワード8, 資金移動パスワード9, 資金移動パスワード10, 資金移動パスワード11, 資金移動パスワード12, 資金移動パスワード13, 資金移動パスワード14, 資金移動パスワード15 FROM パスワードテーブル ";
                DataTable passwordTable = new DataTable("パスワードテーブル");
                this.tmpOldTotalDb.FillDataTable(passwordTable, sqlStatement);
                List<PCBank.FBWAnserIkou.SetUserInfo.strUserInfo> zenginDBtmpUserInfo = new List<PCBank.FBWAnserIkou.SetUserInfo.strUserInfo>();
                StringBuilder logUserInfo = new StringBuilder();
                logUserInfo.AppendLine("--- 移行ユーザ情報 ---");
                foreach (DataRow dr in passwordTable.Rows)
                {
                    // Only 区分 "0" gives administrator rights (1). Every other value, including an
                    // empty field, gives 0.
                    short tmpAdminKengen = 0;
                    if (dr["区分"].ToString() == "0")
                    {
                        tmpAdminKengen = 1;
                    }
                    // Fifteen bytes, one per password column. The array goes to
                    // RestoreEncryptedData by ref, and a new array is allocated before the second
                    // password so the two never share bytes. The second argument of each
                    // RestoreEncryptedData call is one less than the array length: 14 here, and 9
                    // for the ten-byte inquiry password in MoveMAccount.
                    byte[] plainbyte = new byte[15];
                    string tmpPassword = "";
                    bool isValidData = true;
                    // Fills the byte array column by column. The first empty column ends the loop
                    // and marks the password as absent. An absent password is not decrypted and
                    // migrates as an empty string.
                    for (int pCount = 0; pCount < 15; pCount++)
                    {
                        string tmpEncPass = dr[string.Format("パスワード{0}", pCount + 1)].ToString();
                        if (tmpEncPass == "")
                        {
                            isValidData = false;
                            break;
                        }
                        // The column text is parsed as a decimal first, so a stored value with a
                        // fractional part is accepted. Convert.ToByte then rounds it to the
                        // nearest whole number. Any value outside 0 to 255 makes it throw
                        // OverflowException, which aborts the whole method.
                        plainbyte[pCount] = Convert.ToByte(Convert.ToDecimal(tmpEncPass));
                    }
                    if (isValidData)
                    {
                        //暗号化データの復号化
                        if (!DBMoveBusiness.RestoreEncryptedData(ref plainbyte, 14, ref tmpPassword))
                        {
                            // One password that cannot be decrypted stops the migration of every
                            // user. The method returns false before SetInfo is reached, so none of
                            // the users collected so far is registered.
                            DBMoveLog.WriteLog(LogLevel.Warn, string.Format("{0}の復号化に失敗しました　【ユーザ名】{1}", "パスワード", dr["操作者名"].ToString()));
                            return false;
                        }
                    }
                    // Saves the login password before tmpPassword is reset for the fund-transfer
                    // password.
                    string tmpPasswordP = tmpPassword;

                    // Same procedure for the fifteen 資金移動パスワード columns. An empty column leaves
                    // KenriPassword empty instead of failing.
                    plainbyte = new byte[15];
                    tmpPassword = "";
                    isValidData = true;
                    for (int pCount = 0; pCount < 15; pCount++)
                    {
                        string tmpEncPass = dr[string.Format("資金移動パスワード{0}", pCount + 1)].ToString();
                        if (tmpEncPass == "")
                        {
                            isValidData = false;
                            break;
                        }
                        plainbyte[pCount] = Convert.ToByte(Convert.ToDecimal(tmpEncPass));
                    }
                    if (isValidData)
                    {
                        //暗号化データの復号化
                        if (!DBMoveBusiness.RestoreEncryptedData(ref plainbyte, 14, ref tmpPassword))
                        {
                            DBMoveLog.WriteLog(LogLevel.Warn, string.Format("{0}の復号化に失敗しました　【ユーザ名】{1}", "資金移動パスワード", dr["操作者名"].ToString()));
                            return false;
                        }
                    }
                    string tmpKenriPass = tmpPassword;

                    PCBank.FBWAnserIkou.SetUserInfo.strUserInfo tmpStrUserInfo = new PCBank.FBWAnserIkou.SetUserInfo.strUserInfo();
                    // UserID is always sent empty and ReferKengen is always 1. Only the name, the
                    // two passwords and the three other rights come from the source row.
                    tmpStrUserInfo.UserID = "";
                    tmpStrUserInfo.UserName = dr["操作者名"].ToString();
                    tmpStrUserInfo.Password = tmpPasswordP;
                    tmpStrUserInfo.AdminKengen = tmpAdminKengen;
                    tmpStrUserInfo.ReferKengen = 1;
                    // Convert.ToInt16 throws on a DBNull field. A row with an empty rights column
                    // therefore aborts the method with an exception rather than a false return.
                    tmpStrUserInfo.TransKengen = Convert.ToInt16(dr["振込振替の権利"]);
                    tmpStrUserInfo.EachTransKengen = Convert.ToInt16(dr["都度振込の権利"]);
                    tmpStrUserInfo.KenriPassword = tmpKenriPass;
                    // The per-user log line records the ID, name and rights, but leaves out both
                    // passwords.
                    logUserInfo.AppendLine(string.Format("　ユーザID = {0}, ユーザ名 = {1}, 管理者権限 = {2}, 取引口座照会権限 = {3}, 振込・振替権限 = {4}, 都度指定権限 = {5}", tmpStrUserInfo.UserID, tmpStrUserInfo.UserName, tmpStrUserInfo.AdminKengen, tmpStrUserInfo.ReferKengen, tmpStrUserInfo.TransKengen, tmpStrUserInfo.EachTransKengen));
                    zenginDBtmpUserInfo.Add(tmpStrUserInfo);
                }

                // An empty source table counts as failure, so the caller sees false rather than a
                // successful move of zero users.
                if (zenginDBtmpUserInfo.Count <= 0)
                {
                    DBMoveLog.WriteLog(LogLevel.Warn, "全銀DBへの移行データなし");
                    return false;
                }

                logUserInfo.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Info, logUserInfo.ToString());

                zenginDbUserInfo.UserInfo = zenginDBtmpUserInfo;
                // A single SetInfo call registers the whole list. On success, MessegeResult is
                // logged only when it is non-empty; on failure it is always logged.
                retValue = zenginDbUserInfo.SetInfo();
                StringBuilder logMessageSetInfo = new StringBuilder();
                logMessageSetInfo.Append(string.Format("ユーザ情報登録　Result = {0}", retValue));
                if (retValue)
                {
                    if (zenginDbUserInfo.MessegeResult != "")
                    {
                        logMessageSetInfo.AppendLine();
                        logMessageSetInfo.AppendFormat("　【MessegeResult】{0}", zenginDbUserInfo.MessegeResult);
                    }
                    DBMoveLog.WriteLog(LogLevel.Info, logMessageSetInfo.ToString());
                }
                else
                {
                    logMessageSetInfo.AppendLine();
                    logMessageSetInfo.AppendLine("　ユーザ情報登録に失敗しました");
                    logMessageSetInfo.AppendFormat("　【MessegeResult】{0}", zenginDbUserInfo.MessegeResult);
                    DBMoveLog.WriteLog(LogLevel.Warn, logMessageSetInfo.ToString());
                    return false;
                }
                return true;
            }
            finally
            {
                // Runs on every exit path, including the early false returns and exceptions, so
                // each start marker in the log is followed by an end marker.
                zenginDbUserInfo = null;
                DBMoveLog.WriteLog(LogLevel.Info, "【End  】全銀DBユーザ情報移行");
            }
        }
        #endregion

        #region 振込手数料情報(全銀DB)
        /// <summary>
        /// Moves the fee tables one (bank code, calculation type) pair at a time. For each pair it
        /// assembles the three band sets, validates them, drops bands after the stopper, and
        /// registers the pair with its own SetInfo call between SetStart and SetEnd. Pairs that
        /// fail validation are not registered; they go into one error log and raise
        /// isUnconformityData. The method returns false only when SetStart fails. A failed SetInfo
        /// for one pair is logged and the loop moves on to the next pair.
        /// </summary>
        internal bool MoveZENGINChargeInfo()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】全銀DB振込手数料情報移行");
            PCBank.FBWAnserIkou.SetChargeInfo zenginDbChargeInfo = new PCBank.FBWAnserIkou.SetChargeInfo();
            bool retValue = false;
            // Collects the log text of every pair that fails validation. If it is non-empty at the
            // end, the unconformity flag is set.
            StringBuilder ionconformitylog = new StringBuilder();
            try
            {
                //振込手数料DataTable作成
                PBSSQLStatement sqlStatement = new PBSSQLStatement();
                // GROUP BY with ORDER BY gives one row per distinct bank code and calculation
                // type, in code order. The band query inside the loop therefore runs once per
                // pair.
                sqlStatement.Sql = "SELECT 金融機関コード, 計算方式 FROM 振込手数料テーブル GROUP BY 金融機関コード, 計算方式 ORDER BY 金融機関コード, 計算方式 ";

                DataTable dt = new DataTable("振込手数料テーブル");
                this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);

                // SetStart has to come before any SetInfo. If it fails the method returns at once,
                // but the finally block still calls SetEnd.
                retValue = zenginDbChargeInfo.SetStart();
                DBMoveLog.WriteLog(LogLevel.Info, string.Format("手数料情報移行開始　Result = {0}", retValue));
                if (!retValue)
                {
                    return false;
                }

                //振込手数料DataTable+DataTable作成
                foreach (DataRow dataR in dt.Rows)
                {
                    // A new statement for each pair, so parameters from the previous pair do not
                    // pile up. The two parameters bind in order to the two ? placeholders.
                    sqlStatement = new PBSSQLStatement();
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dataR["金融機関コード"].ToString()));
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dataR["計算方式"].ToString()));
                    sqlStatement.Sql = "SELECT 手数料区分, 据置_基準金額１, 据置_基準金額２, 据置_基準金額３, 据置_基準金額４, 据置_基準金額５, 手数料１, 手数料２, 手数料３, 手数料４, 手数料５ FROM 振込手数料テーブル WHERE 金融機関コード = ?  AND 計算方式 = ? ";

                    DataTable feeDataTable = new DataTable("振込手数料テーブル");
                    this.tmpOldTotalDb.FillDataTable(feeDataTable, sqlStatement);

                    // One band set per 手数料区分: _dd holds "1", _dt holds "2" and _t holds "3". Going
                    // by the log headings below, these are same bank and branch, same bank other
                    // branch, and other bank. A category with no source row keeps the values of a
                    // newly created instance.
                    PCBank.FBWAnserIkou.SetChargeInfo.strChargeFeeInfo tmpChargeFeeInfo_dd = new PCBank.FBWAnserIkou.SetChargeInfo.strChargeFeeInfo();
                    PCBank.FBWAnserIkou.SetChargeInfo.strChargeFeeInfo tmpChargeFeeInfo_dt = new PCBank.FBWAnserIkou.SetChargeInfo.strChargeFeeInfo();
                    PCBank.FBWAnserIkou.SetChargeInfo.strChargeFeeInfo tmpChargeFeeInfo_t = new PCBank.FBWAnserIkou.SetChargeInfo.strChargeFeeInfo();

                    foreach (DataRow dataRow in feeDataTable.Rows)
                    {
                        // Rows with any other 手数料区分 value are ignored. If two rows share a
                        // category, the later row in result order overwrites the earlier one.
                        // Convert.ToInt64 throws on an empty amount; the exception propagates
                        // after SetEnd has run.
                        switch (dataRow["手数料区分"].ToString())
                        {
                            case "1":
                                tmpChargeFeeInfo_dd.BaseMoney1 = Convert.ToInt64(dataRow["据置_基準金額１"]);
                                tmpChargeFeeInfo_dd.BaseMoney2 = Convert.ToInt64(dataRow["据置_基準金額２"]);
                                tmpChargeFeeInfo_dd.BaseMoney3 = Convert.ToInt64(dataRow["据置_基準金額３"]);
                                tmpChargeFeeInfo_dd.BaseMoney4 = Convert.ToInt64(dataRow["据置_基準金額４"]);
                                tmpChargeFeeInfo_dd.BaseMoney5 = Convert.ToInt64(dataRow["据置_基準金額５"]);
                                tmpChargeFeeInfo_dd.ChargeFee1 = Convert.ToInt64(dataRow["手数料１"]);
                                tmpChargeFeeInfo_dd.ChargeFee2 = Convert.ToInt64(dataRow["手数料２"]);
                                tmpChargeFeeInfo_dd.ChargeFee3 = Convert.ToInt64(dataRow["手数料３"]);
                                tmpChargeFeeInfo_dd.ChargeFee4 = Convert.ToInt64(dataRow["手数料４"]);
                                tmpChargeFeeInfo_dd.ChargeFee5 = Convert.ToInt64(dataRow["手数料５"]);
                                break;
                            case "2":
                                tmpChargeFeeInfo_dt.BaseMoney1 = Convert.ToInt64(dataRow["据置_基準金額１"]);
                                tmpChargeFeeInfo_dt.BaseMoney2 = Convert.ToInt64(dataRow["据置_基準金額２"]);
                                tmpChargeFeeInfo_dt.BaseMoney3 = Convert.ToInt64(dataRow["据置_基準金額３"]);
                                tmpChargeFeeInfo_dt.BaseMoney4 = Convert.ToInt64(dataRow["据置_基準金額４"]);
                                tmpChargeFeeInfo_dt.BaseMoney5 = Convert.ToInt64(dataRow["据置_基準金額５"]);
                                tmpChargeFeeInfo_dt.ChargeFee1 = Convert.ToInt64(dataRow["手数料１"]);
                                tmpChargeFeeInfo_dt.ChargeFee2 = Convert.ToInt64(dataRow["手数料２"]);
                                tmpChargeFeeInfo_dt.ChargeFee3 = Convert.ToInt64(dataRow["手数料３"]);
                                tmpChargeFeeInfo_dt.ChargeFee4 = Convert.ToInt64(dataRow["手数料４"]);
                                tmpChargeFeeInfo_dt.ChargeFee5 = Convert.ToInt64(dataRow["手数料５"]);
                                break;
                            case "3":
                                tmpChargeFeeInfo_t.BaseMoney1 = Convert.ToInt64(dataRow["据置_基準金額１"]);
                                tmpChargeFeeInfo_t.BaseMoney2 = Convert.ToInt64(dataRow["据置_基準金額２"]);
                                tmpChargeFeeInfo_t.BaseMoney3 = Convert.ToInt64(dataRow["据置_基準金額３"]);
                                tmpChargeFeeInfo_t.BaseMoney4 = Convert.ToInt64(dataRow["据置_基準金額４"]);
                                tmpChargeFeeInfo_t.BaseMoney5 = Convert.ToInt64(dataRow["据置_基準金額５"]);
                                tmpChargeFeeInfo_t.ChargeFee1 = Convert.ToInt64(dataRow["手数料１"]);
                                tmpChargeFeeInfo_t.ChargeFee2 = Convert.ToInt64(dataRow["手数料２"]);
                                tmpChargeFeeInfo_t.ChargeFee3 = Convert.ToInt64(dataRow["手数料３"]);
                                tmpChargeFeeInfo_t.ChargeFee4 = Convert.ToInt64(dataRow["手数料４"]);
                                tmpChargeFeeInfo_t.ChargeFee5 = Convert.ToInt64(dataRow["手数料５"]);
                                break;
                        }
                    }

                    PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo tmpChargeInfo = new PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo();
                    tmpChargeInfo.BankCode = dataR["金融機関コード"].ToString();
                    tmpChargeInfo.CalcType = Convert.ToInt16(dataR["計算方式"]);
                    // MinimumCharge is not read from the source and is always registered as 0.
                    tmpChargeInfo.MinimumCharge = 0;
                    tmpChargeInfo.ChargeFeeInfo_dd = tmpChargeFeeInfo_dd;
                    tmpChargeInfo.ChargeFeeInfo_dt = tmpChargeFeeInfo_dt;
                    tmpChargeInfo.ChargeFeeInfo_t = tmpChargeFeeInfo_t;

                    // One slot per category, in the order dd, dt, t. The checker writes a message
                    // only into the slot of a category that failed, and each slot is appended to
                    // the matching log heading.
                    string[] errorMessage = { "", "", "" };
                    // True means at least one category broke a rule. Only pairs that pass are
                    // trimmed and registered; failing pairs are logged with their untrimmed bands.
                    bool isUnconformity = this.CheckUnconformityAllZENGINChargeInfo(tmpChargeInfo, ref errorMessage);
                    if (!isUnconformity)
                    {
                        // Trims the bands after the first stopper in each category. This happens
                        // before the values are logged, so the success log shows exactly what
                        // SetInfo receives.
                        ReconstructionStrChargeInfo(ref tmpChargeInfo);
                    }

                    // The detail text is built once and used in both branches: on its own as the
                    // success log, or as part of the unconformity log.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("　金融機関コード = {0}, 計算方式 = {1}, 最低支払金額 = {2}", tmpChargeInfo.BankCode, tmpChargeInfo.CalcType, tmpChargeInfo.MinimumCharge));
                    sb.AppendLine(string.Format("　　- {0}{1}", "手数料詳細情報(同行同店)", errorMessage[0]));
                    // {0, 11} right-aligns base amounts in eleven characters, the width of the
                    // stopper value, and {0, 4} right-aligns fees in four. The five bands of each
                    // category therefore line up in the log.
                    sb.AppendLine(string.Format("　　　基準金額1 = {0}, 手数料金額1 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney1), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee1)));
                    sb.AppendLine(string.Format("　　　基準金額2 = {0}, 手数料金額2 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney2), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee2)));
                    sb.AppendLine(string.Format("　　　基準金額3 = {0}, 手数料金額3 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney3), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee3)));
                    sb.AppendLine(string.Format("　　　基準金額4 = {0}, 手数料金額4 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney4), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee4)));
                    sb.AppendLine(string.Format("　　　基準金額5 = {0}, 手数料金額5 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney5), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee5)));
                    sb.AppendLine(string.Format("　　- {0}{1}", "手数料詳細情報(同行他店)", errorMessage[1]));
                    sb.AppendLine(string.Format("　　　基準金額1 = {0}, 手数料金額1 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney1), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee1)));
                    sb.AppendLine(string.Format("　　　基準金額2 = {0}, 手数料金額2 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney2), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee2)));
                    sb.AppendLine(string.Format("　　　基準金額3 = {0}, 手数料金額3 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney3), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee3)));
                    sb.AppendLine(string.Format("　　　基準金額4 = {0}, 手数料金額4 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney4), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee4)));
                    sb.AppendLine(string.Format("　　　基準金額5 = {0}, 手数料金額5 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney5), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee5)));
                    sb.AppendLine(string.Format("　　- {0}{1}", "手数料詳細情報(　他行　)", errorMessage[2]));
                    sb.AppendLine(string.Format("　　　基準金額1 = {0}, 手数料金額1 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_t.BaseMoney1), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_t.ChargeFee1)));
                    sb.AppendLine(string.Format("　　　基準金額2 = {0}, 手数料金額2 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_t.BaseMoney2), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_t.ChargeFee2)));
                    sb.AppendLine(string.Format("　　　基準金額3 = {0}, 手数料金額3 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_t.BaseMoney3), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_t.ChargeFee3)));
                    sb.AppendLine(string.Format("　　　基準金額4 = {0}, 手数料金額4 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_t.BaseMoney4), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_t.ChargeFee4)));
                    // The last band uses Append rather than AppendLine, so the text has no
                    // trailing newline. The unconformity branch adds its own newline through
                    // AppendLine.
                    sb.Append(string.Format("　　　基準金額5 = {0}, 手数料金額5 = {1}", string.Format("{0, 11}", tmpChargeInfo.ChargeFeeInfo_t.BaseMoney5), string.Format("{0, 4}", tmpChargeInfo.ChargeFeeInfo_t.ChargeFee5)));

                    if (!isUnconformity)
                    {
                        StringBuilder logPost = new StringBuilder();
                        logPost.AppendLine("--- 移行手数料情報 ---");
                        logPost.Append(sb.ToString());
                        DBMoveLog.WriteLog(LogLevel.Info, logPost.ToString());

                        // A new one-element list is assigned before each SetInfo, so each call
                        // registers only the current pair.
                        List<PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo> chargeInfoList = new List<PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo>();
                        chargeInfoList.Add(tmpChargeInfo);
                        zenginDbChargeInfo.ChargeInfo = chargeInfoList;
                        // retValue is overwritten for each pair and again by SetEnd. It is used
                        // only for logging and does not decide the method's return value.
                        retValue = zenginDbChargeInfo.SetInfo();
                        StringBuilder logMessageSetInfo = new StringBuilder();
                        logMessageSetInfo.Append(string.Format("手数料情報登録　Result = {0}", retValue));
                        if (retValue)
                        {
                            if (zenginDbChargeInfo.MessegeResult != "")
                            {
                                logMessageSetInfo.AppendLine();
                                logMessageSetInfo.AppendFormat("　【MessegeResult】{0}", zenginDbChargeInfo.MessegeResult);
                            }
                            DBMoveLog.WriteLog(LogLevel.Info, logMessageSetInfo.ToString());
                        }
                        else
                        {
                            logMessageSetInfo.AppendLine();
                            logMessageSetInfo.AppendLine("　手数料情報登録に失敗しました");
                            logMessageSetInfo.AppendFormat("　【MessegeResult】{0}", zenginDbChargeInfo.MessegeResult);
                            // Logged at Error level, but the loop carries on with the remaining
                            // pairs.
                            DBMoveLog.WriteLog(LogLevel.Error, logMessageSetInfo.ToString());
                        }
                    }
                    else
                    {
                        ionconformitylog.AppendLine(sb.ToString());
                    }
                }

                // Any rejected pair makes the builder non-empty. The flag is then set, and one
                // error block lists every rejected pair with its messages.
                if (ionconformitylog.ToString() != "")
                {
                    this.isUnconformityData = true;
                    StringBuilder logpreUnconformity = new StringBuilder();
                    logpreUnconformity.AppendLine("■ 不整合データの為、移行対象外データ(全銀DB振込手数料情報) ■");
                    logpreUnconformity.Append(ionconformitylog.ToString());
                    logpreUnconformity.Append("　End");
                    DBMoveLog.WriteLog(LogLevel.Error, logpreUnconformity.ToString());
                }

                // Returned whenever SetStart succeeded, whatever the individual SetInfo results
                // were.
                return true;
            }
            finally
            {
                // Runs on every exit, even when SetStart failed or was never reached because the
                // pair query threw. Its result is only logged.
                retValue = zenginDbChargeInfo.SetEnd();
                DBMoveLog.WriteLog(LogLevel.Info, string.Format("手数料情報移行終了　Result = {0}", retValue));
                zenginDbChargeInfo = null;
                DBMoveLog.WriteLog(LogLevel.Info, "【End  】全銀DB振込手数料情報移行");
            }
        }

        /// <summary>
        /// Runs the single-category check on the dd, dt and t band sets in turn and returns true if
        /// any of them fails. All three are checked even after a failure, so errorMessage can end
        /// up holding up to three messages at indexes 0, 1 and 2.
        /// </summary>
        private bool CheckUnconformityAllZENGINChargeInfo(PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo chargeInfo, ref string[] errorMessage)
        {
            //基準金額 手数料金額 配列設定
            List<long> baseMoneyList = new List<long>();
            // Both lists are reused for all three categories, each time cleared and refilled with
            // bands 1 to 5 in order. Index i therefore always pairs base amount i+1 with fee i+1,
            // which the stopper rule in the checker depends on.
            List<long> chargeFeeList = new List<long>();
            bool isStrictionCheckError = false;
            string errorMessageBox = "";

            baseMoneyList.Clear();
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dd.BaseMoney1);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dd.BaseMoney2);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dd.BaseMoney3);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dd.BaseMoney4);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dd.BaseMoney5);
            chargeFeeList.Clear();
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dd.ChargeFee1);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dd.ChargeFee2);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dd.ChargeFee3);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dd.ChargeFee4);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dd.ChargeFee5);
            // The checker returns true on failure and fills errorMessageBox with the reason. The
            // reason is wrapped with the 【Message】 prefix before it is stored.
            if (this.CheckUnconformityOnlyZENGINChargeInfo(baseMoneyList, chargeFeeList, ref errorMessageBox))
            {
                errorMessage[0] = string.Format("　【Message】{0}", errorMessageBox);
                isStrictionCheckError = true;
            }

            // Cleared before each category so a message from an earlier category cannot be
            // attached to a later one.
            errorMessageBox = "";
            baseMoneyList.Clear();
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dt.BaseMoney1);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dt.BaseMoney2);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dt.BaseMoney3);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dt.BaseMoney4);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_dt.BaseMoney5);
            chargeFeeList.Clear();
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dt.ChargeFee1);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dt.ChargeFee2);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dt.ChargeFee3);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dt.ChargeFee4);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_dt.ChargeFee5);
            if (this.CheckUnconformityOnlyZENGINChargeInfo(baseMoneyList, chargeFeeList, ref errorMessageBox))
            {
                errorMessage[1] = string.Format("　【Message】{0}", errorMessageBox);
                isStrictionCheckError = true;
            }

            errorMessageBox = "";
            baseMoneyList.Clear();
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_t.BaseMoney1);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_t.BaseMoney2);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_t.BaseMoney3);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_t.BaseMoney4);
            baseMoneyList.Add(chargeInfo.ChargeFeeInfo_t.BaseMoney5);
            chargeFeeList.Clear();
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_t.ChargeFee1);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_t.ChargeFee2);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_t.ChargeFee3);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_t.ChargeFee4);
            chargeFeeList.Add(chargeInfo.ChargeFeeInfo_t.ChargeFee5);
            if (this.CheckUnconformityOnlyZENGINChargeInfo(baseMoneyList, chargeFeeList, ref errorMessageBox))
            {
                errorMessage[2] = string.Format("　【Message】{0}", errorMessageBox);
                isStrictionCheckError = true;
            }
            return isStrictionCheckError;
        }

        /// <summary>
        /// Walks the bands in order and returns true, with a message, at the first broken rule. A
        /// base amount that is not the stopper and has seven or more characters is rejected. So is
        /// a band right after the first stopper whose fee differs from the stopper band's fee.
        /// Example: bases 30000, 99999999999, 0, 0, 0 with fees 100, 200, 200, 0, 0 pass, because
        /// band 3 repeats fee 200 and the loop stops. With band 3's fee at 0, the pair fails.
        /// </summary>
        private bool CheckUnconformityOnlyZENGINChargeInfo(List<long> baseMoneyList, List<long> chargeFeeList, ref string resultMessage)
        {
            // Cleared first so a passing check hands back an empty message.
            resultMessage = "";
            for (int loop = 0; loop < baseMoneyList.Count; loop++)
            {
                if (baseMoneyList[loop] != DEFAULT_CHARGE_FEE)
                {
                    // The length is counted on the decimal text. Any value from 1,000,000 upward
                    // fails, and a minus sign counts as a character, so -100000 fails as well.
                    if (baseMoneyList[loop].ToString().Length >= 7)
                    {
                        resultMessage = "ストッパ(99,999,999,999)以外で基準金額が7桁以上のデータが存在している";
                        return true;
                    }
                }

                // Band 1 has no band before it, so the stopper comparison starts at band 2.
                if (loop != 0)
                {
                    if (baseMoneyList[loop - 1] == DEFAULT_CHARGE_FEE)
                    {
                        if (chargeFeeList[loop - 1] != chargeFeeList[loop])
                        {
                            resultMessage = "ストッパ(99,999,999,999)後の手数料金額が異なる値である";
                            return true;
                        }
                        else
                        {
                            // Leaves the loop at the first band after a stopper whose fee matches.
                            // Later bands are no longer checked, not even for digit length.
                            break;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds each category from band 1 and copies the next band only while the band just
        /// copied is not the stopper, so the stopper band is the last one kept. Example: bases
        /// 10000, 30000, 99999999999, 0, 0 keep bands 1 to 3, while bands 4 and 5 keep the values
        /// of a new instance. A category with no stopper is copied in full. Only the three band
        /// sets are written back; BankCode, CalcType and MinimumCharge keep their original values.
        /// </summary>
        private void ReconstructionStrChargeInfo(ref PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo chargeInfo)
        {
            // Scratch instance whose band sets start at their initial values. Those initial values
            // fill every band that is dropped.
            PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo tmpChargeInfo = new PCBank.FBWAnserIkou.SetChargeInfo.strChargeInfo();
            //同行同店
            tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney1 = chargeInfo.ChargeFeeInfo_dd.BaseMoney1;
            tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee1 = chargeInfo.ChargeFeeInfo_dd.ChargeFee1;
            if (tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney1 != DEFAULT_CHARGE_FEE)
            {
                tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney2 = chargeInfo.ChargeFeeInfo_dd.BaseMoney2;
                tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee2 = chargeInfo.ChargeFeeInfo_dd.ChargeFee2;
                if (tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney2 != DEFAULT_CHARGE_FEE)
                {
                    tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney3 = chargeInfo.ChargeFeeInfo_dd.BaseMoney3;
                    tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee3 = chargeInfo.ChargeFeeInfo_dd.ChargeFee3;
                    if (tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney3 != DEFAULT_CHARGE_FEE)
                    {
                        tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney4 = chargeInfo.ChargeFeeInfo_dd.BaseMoney4;
                        tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee4 = chargeInfo.ChargeFeeInfo_dd.ChargeFee4;
                        if (tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney4 != DEFAULT_CHARGE_FEE)
                        {
                            tmpChargeInfo.ChargeFeeInfo_dd.BaseMoney5 = chargeInfo.ChargeFeeInfo_dd.BaseMoney5;
                            tmpChargeInfo.ChargeFeeInfo_dd.ChargeFee5 = chargeInfo.ChargeFeeInfo_dd.ChargeFee5;
                        }
                    }
                }
            }

            //同行他店
            tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney1 = chargeInfo.ChargeFeeInfo_dt.BaseMoney1;
            tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee1 = chargeInfo.ChargeFeeInfo_dt.ChargeFee1;
            if (tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney1 != DEFAULT_CHARGE_FEE)
            {
                tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney2 = chargeInfo.ChargeFeeInfo_dt.BaseMoney2;
                tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee2 = chargeInfo.ChargeFeeInfo_dt.ChargeFee2;
                if (tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney2 != DEFAULT_CHARGE_FEE)
                {
                    tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney3 = chargeInfo.ChargeFeeInfo_dt.BaseMoney3;
                    tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee3 = chargeInfo.ChargeFeeInfo_dt.ChargeFee3;
                    if (tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney3 != DEFAULT_CHARGE_FEE)
                    {
                        tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney4 = chargeInfo.ChargeFeeInfo_dt.BaseMoney4;
                        tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee4 = chargeInfo.ChargeFeeInfo_dt.ChargeFee4;
                        if (tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney4 != DEFAULT_CHARGE_FEE)
                        {
                            tmpChargeInfo.ChargeFeeInfo_dt.BaseMoney5 = chargeInfo.ChargeFeeInfo_dt.BaseMoney5;
                            tmpChargeInfo.ChargeFeeInfo_dt.ChargeFee5 = chargeInfo.ChargeFeeInfo_dt.ChargeFee5;
                        }
                    }
                }
            }

            //他行
            tmpChargeInfo.ChargeFeeInfo_t.BaseMoney1 = chargeInfo.ChargeFeeInfo_t.BaseMoney1;
            tmpChargeInfo.ChargeFeeInfo_t.ChargeFee1 = chargeInfo.ChargeFeeInfo_t.ChargeFee1;
            if (tmpChargeInfo.ChargeFeeInfo_t.BaseMoney1 != DEFAULT_CHARGE_FEE)
            {
                tmpChargeInfo.ChargeFeeInfo_t.BaseMoney2 = chargeInfo.ChargeFeeInfo_t.BaseMoney2;
                tmpChargeInfo.ChargeFeeInfo_t.ChargeFee2 = chargeInfo.ChargeFeeInfo_t.ChargeFee2;
                if (tmpChargeInfo.ChargeFeeInfo_t.BaseMoney2 != DEFAULT_CHARGE_FEE)
                {
                    tmpChargeInfo.ChargeFeeInfo_t.BaseMoney3 = chargeInfo.ChargeFeeInfo_t.BaseMoney3;
                    tmpChargeInfo.ChargeFeeInfo_t.ChargeFee3 = chargeInfo.ChargeFeeInfo_t.ChargeFee3;
                    if (tmpChargeInfo.ChargeFeeInfo_t.BaseMoney3 != DEFAULT_CHARGE_FEE)
                    {
                        tmpChargeInfo.ChargeFeeInfo_t.BaseMoney4 = chargeInfo.ChargeFeeInfo_t.BaseMoney4;
                        tmpChargeInfo.ChargeFeeInfo_t.ChargeFee4 = chargeInfo.ChargeFeeInfo_t.ChargeFee4;
                        if (tmpChargeInfo.ChargeFeeInfo_t.BaseMoney4 != DEFAULT_CHARGE_FEE)
                        {
                            tmpChargeInfo.ChargeFeeInfo_t.BaseMoney5 = chargeInfo.ChargeFeeInfo_t.BaseMoney5;
                            tmpChargeInfo.ChargeFeeInfo_t.ChargeFee5 = chargeInfo.ChargeFeeInfo_t.ChargeFee5;
                        }
                    }
                }
            }

            // Assigning the three sets back through the ref parameter replaces the caller's band
            // sets and leaves its other fields alone.
            chargeInfo.ChargeFeeInfo_dd = tmpChargeInfo.ChargeFeeInfo_dd;
            chargeInfo.ChargeFeeInfo_dt = tmpChargeInfo.ChargeFeeInfo_dt;
            chargeInfo.ChargeFeeInfo_t = tmpChargeInfo.ChargeFeeInfo_t;
        }
        #endregion

        #region 金融機関テーブル（M_Bank）
        /// <summary>
        /// Replaces M_Bank with one row per bank code from the source bank table. That table also
        /// holds branch columns, which MoveMBranch reads, so the query groups on the bank columns
        /// and the method keeps the first row for each code. Skipped rows are logged at Error level
        /// but do not set isUnconformityData. An exception propagates with the transaction still
        /// open; this method never rolls back.
        /// </summary>
        internal bool MoveMBank()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】金融機関マスタ移行");

            //金融機関マスタ初期化
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            // The delete and all inserts share one transaction, so the table is replaced only once
            // CommitTransaction is reached.
            sqlStatement.Sql = "DELETE FROM M_Bank";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            // Rows that differ only in name, kana, connection type or access number survive the
            // GROUP BY as separate rows. Ordering by code, then kana, then connection type
            // descending decides which one comes first, and that one is kept.
            sqlStatement.Sql = "SELECT 金融機関コード, 金融機関名, 金融機関名ｶﾅ, 接続先区分, アクセス番号 FROM 金融機関テーブル GROUP BY 金融機関コード, 金融機関名, 金融機関名ｶﾅ, 接続先区分, アクセス番号 ORDER BY 金融機関コード, 金融機関名ｶﾅ, 接続先区分 DESC";
            StringBuilder log = new StringBuilder();
            string errorLogMsg = "　金融機関コード = {0}\n　　　【Message】{1}";
            DataTable dt = new DataTable("金融機関テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            // Codes already inserted. A later row with the same code is reported as a duplicate
            // and skipped.
            List<string> tmpSaveBankCd = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                string tmpBankCD = dr["金融機関コード"].ToString();
                // Whitespace-only codes count as empty and are skipped.
                if (tmpBankCD.Trim().Length == 0)
                {
                    log.AppendFormat(errorLogMsg, tmpBankCD, "金融機関コードが空");
                    continue;
                }
                if (tmpSaveBankCd.Contains(tmpBankCD))
                {
                    log.AppendFormat(errorLogMsg, tmpBankCD, "金融機関コードが重複");
                    continue;
                }
                tmpSaveBankCd.Add(tmpBankCD);
                //接続先区分がNullの時は初期値を入れる
                string tmpConnectionDiv = "1";
                // The defaults "1" and "01" stay unless both source columns have text; if either
                // is empty, neither source value is used. A DataRow returns DBNull rather than
                // null for an empty field, so it is the comparison with "" that catches missing
                // values.
                string tmpAccessNo = "01";
                if (dr["接続先区分"] != null &&
                    dr["接続先区分"].ToString() != "" &&
                    dr["アクセス番号"] != null &&
                    dr["アクセス番号"].ToString() != "")
                {
                    tmpConnectionDiv = dr["接続先区分"].ToString();
                    tmpAccessNo = dr["アクセス番号"].ToString();
                }

                //金融機関マスタにデータを登録する
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpBankCD));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["金融機関名"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["金融機関名ｶﾅ"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpConnectionDiv));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpAccessNo));
                // Parameters bind to the five placeholders in the order they were added above.
                sqlStatement.Sql = "INSERT INTO M_Bank ( Bank_CD, Bank_Name, Bank_Name_Kana, Connection_DIV, Access_NO  )VALUES (?, ?, ?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }
            if (log.ToString() != "")
            {
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(金融機関マスタ) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            // Commits only after every row is inserted. An exception before this point leaves both
            // the delete and the inserts uncommitted.
            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】金融機関マスタ移行");
            return true;
        }
        #endregion

        #region 支店テーブル（M_Branch）
        /// <summary>
        /// Replaces M_Branch with every source row that has both a bank code and a branch number.
        /// Unlike MoveMBank, it does not filter duplicates and does not check that the bank exists
        /// in M_Bank. Skipped rows are logged at Error level without setting isUnconformityData.
        /// </summary>
        internal bool MoveMBranch()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】支店マスタ移行");

            //支店マスタ初期化
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM M_Branch";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            // No GROUP BY, so every row of the source table becomes a candidate branch row.
            sqlStatement.Sql = "SELECT 金融機関コード, 支店番号, 支店名, 支店名ｶﾅ FROM 金融機関テーブル ";
            DataTable dt = new DataTable("金融機関テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            StringBuilder log = new StringBuilder();
            string errorLogMsg = "　金融機関コード = {0}, 支店番号 = {1}\n　　　【Message】{2}";
            foreach (DataRow dr in dt.Rows)
            {
                // Empty or whitespace-only codes and branch numbers are skipped. The bank code is
                // checked first, so a row missing both is reported only as an empty code.
                if (dr["金融機関コード"].ToString().Trim().Length == 0)
                {
                    log.AppendFormat(errorLogMsg, dr["金融機関コード"].ToString(), dr["支店番号"].ToString(), "金融機関コードが空");
                    continue;
                }
                if (dr["支店番号"].ToString().Trim().Length == 0)
                {
                    log.AppendFormat(errorLogMsg, dr["金融機関コード"].ToString(), dr["支店番号"].ToString(), "支店番号が空");
                    continue;
                }
                //支店マスタにデータを登録する
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["金融機関コード"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["支店番号"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["支店名"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["支店名ｶﾅ"].ToString()));
                // The four parameters bind by position in the order added, bank code first.
                sqlStatement.Sql = "INSERT INTO M_Branch ( Bank_CD, Branch_NO, Branch_Name, Branch_Name_Kana  )VALUES (?, ?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }
            if (log.ToString() != "")
            {
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(支店マスタ) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】支店マスタ移行");

            return true;
        }
        #endregion

        #region アクセスポイトテーブル(M_Access_Point)
        /// <summary>
        /// Replaces M_Access_Point with every row of the second source database's access point
        /// table. Values are copied as text, with no validation, filtering or per-row logging.
        /// </summary>
        internal bool MoveMAccessPoint()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】アクセスポイントマスタ移行");

            //アクセスポートマスタ初期化
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM M_Access_Point";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT 地区番号, エリア名, 地区名 FROM アクセスポイントテーブル ";
            DataTable dt = new DataTable("アクセスポイントテーブル");
            // The only read from tmpOldConstDb in this class.
            this.tmpOldConstDb.FillDataTable(dt, sqlStatement);
            foreach (DataRow dr in dt.Rows)
            {
                //アクセスポイントマスタにデータを登録する
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["地区番号"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["エリア名"].ToString()));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["地区名"].ToString()));
                sqlStatement.Sql = "INSERT INTO M_Access_Point ( Access_Point_NO, Area_Name, Zone_Name  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】アクセスポイントマスタ移行");

            return true;
        }
        #endregion

        #region 口座情報テーブル（M_Account）
        /// <summary>
        /// Replaces M_Account with every source account and re-encrypts four kinds of account
        /// password. When a kind's flag is set and all its byte columns are filled, the bytes are
        /// decrypted with RestoreEncryptedData and the plain text is encrypted again with
        /// PBSBusiness.EncryptTextPBS. Otherwise an empty string is encrypted and stored. A
        /// decryption failure returns false at once, leaving the delete and the rows inserted so
        /// far in an uncommitted transaction.
        /// </summary>
        internal bool MoveMAccount(DBMoveForm.VersionInfo verInfo)
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】口座情報マスタ移行");
            //口座情報マスタ初期化
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM M_Account";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            // Version One sources have no approval password columns. The approval flag check below
            // tests for the column before reading it.
            if (verInfo == DBMoveForm.VersionInfo.One)
            {
                sqlStatement.Sql = "SELECT 口座コード, 口座区分, 金融機関コード, 支店番号, 口座メモ, 預金種別コード, 預金種別内部コード, 預金種別, 預金種別口座番号, 口座番号, 方式区分, 都度入金ﾌﾗｸﾞ, 通信手順, 加入者番号, 口座名, 照会暗証設定ﾌﾗｸﾞ, 照会暗証番号1, 照会暗証番号2, 照会暗証番号3, 照会暗証番号4, 照会暗証番号5, 照会暗証番号6, 照会暗証番号7, 照会暗証番号8, 照会暗証番号9, 照会暗証番号10, 振込暗証設定ﾌﾗｸﾞ, 振込暗証番号1, 振込暗証番号2, 振込暗証番号3, 振込暗証番号4, 振込暗証番号5, 振込暗証番号6, 振込暗証番号7, 振込暗証番号8, 振込暗証番号9, 振込暗証番号10, 振込暗証番号11, 振込暗証番号12, 振込暗証番号13, 振込暗証番号14, 振込暗証番号15, 取消暗証設定ﾌﾗｸﾞ, 取消暗証番号1, 取消暗証番号2, 取消暗証番号3, 取消暗証番号4, 取消暗証番号5, 取消暗証番号6, 取消暗証番号7, 取消暗証番号8, 取消暗証番号9, 取消暗証番号10, 取消暗証番号11, 取消暗証番号12, 取消暗証番号13, 取消暗証番号14, 取消暗証番号15 FROM 口座情報テーブル";
            }
            else if (verInfo == DBMoveForm.VersionInfo.Two
                   || verInfo == DBMoveForm.VersionInfo.Three
                   || verInfo == DBMoveForm.VersionInfo.Four
                   || verInfo == DBMoveForm.VersionInfo.Five
                   || verInfo == DBMoveForm.VersionInfo.Six)
            {
                // Versions Two to Six add the 承認 flag and fifteen approval password columns to the
                // same list.
                sqlStatement.Sql = "SELECT 口座コード, 口座区分, 金融機関コード, 支店番号, 口座メモ, 預金種別コード, 預金種別内部コード, 預金種別, 預金種別口座番号, 口座番号, 方式区分, 都度入金ﾌﾗｸﾞ, 通信手順, 加入者番号, 口座名, 照会暗証設定ﾌﾗｸﾞ, 照会暗証番号1, 照会暗証番号2, 照会暗証番号3, 照会暗証番号4, 照会暗証番号5, 照会暗証番号6, 照会暗証番号7, 照会暗証番号8, 照会暗証番号9, 照会暗証番号10, 振込暗証設定ﾌﾗｸﾞ, 振込暗証番号1, 振込暗証番号2, 振込暗証番号3, 振込暗証番号4, 振込暗証番号5, 振込暗証番号6, 振込暗証番号7, 振込暗証番号8, 振込暗証番号9, 振込暗証番号10, 振込暗証番号11, 振込暗証番号12, 振込暗証番号13, 振込暗証番号14, 振込暗証番号15, 取消暗証設定ﾌﾗｸﾞ, 取消暗証番号1, 取消暗証番号2, 取消暗証番号3, 取消暗証番号4, 取消暗証番号5, 取消暗証番号6, 取消暗証番号7, 取消暗証番号8, 取消暗証番号9, 取消暗証番号10, 取消暗証番号11, 取消暗証番号12, 取消暗証番号13, 取消暗証番号14, 取消暗証番号15, 承認暗証設定ﾌﾗｸﾞ, 承認暗証番号1, 承認暗証番号2, 承認暗証番号3, 承認暗証番号4, 承認暗証番号5, 承認暗証番号6, 承認暗証番号7, 承認暗証番号8, 承認暗証番号9, 承認暗証番号10, 承認暗証番号11, 承認暗証番号12, 承認暗証番号13, 承認暗証番号14, 承認暗証番号15 FROM 口座情報テーブル";
            }
            DataTable dt = new DataTable("口座情報テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            //口座情報データを移行する
            foreach (DataRow dr in dt.Rows)
            {
                //都度入金フラグ
                string tmpEachTransferFlag = ((short)0).ToString();
                // The flag columns are cast straight to bool, so a DBNull value throws
                // InvalidCastException and aborts the move.
                if ((bool)dr["都度入金ﾌﾗｸﾞ"])
                {
                    // Stored as the string "1" or "0". MoveTGroupDetailTransfer later reads it
                    // back through GetAccountInfo and compares it with "0".
                    tmpEachTransferFlag = ((short)1).ToString();
                }
                //照会暗証設定フラグ
                string tmpNinshoFlag = "0";
                if ((bool)dr["照会暗証設定ﾌﾗｸﾞ"])
                {
                    tmpNinshoFlag = "1";
                }
                //振込暗証設定フラグ
                string tmpFurikomiFlag = "0";
                if ((bool)dr["振込暗証設定ﾌﾗｸﾞ"])
                {
                    tmpFurikomiFlag = "1";
                }
                //取消暗証設定フラグ
                string tmpCancelFlag = "0";
                if ((bool)dr["取消暗証設定ﾌﾗｸﾞ"])
                {
                    tmpCancelFlag = "1";
                }
                //承認暗証設定フラグ
                string tmpSyouninFlag = "0";
                // The column test comes first, and && stops before the missing column is read.
                // Version One rows therefore keep the flag at "0".
                if (dt.Columns.Contains("承認暗証設定ﾌﾗｸﾞ") && (bool)(dr["承認暗証設定ﾌﾗｸﾞ"]))
                {
                    tmpSyouninFlag = "1";
                }

                //照会暗証番号
                byte[] plainbyte = new byte[10];
                // The inquiry password uses ten columns and a ten-byte array, unlike the fifteen
                // used by the other three kinds.
                string tmpPassword = "";
                bool isValidData = true;
                // When the flag is "0", the columns are never read, tmpPassword stays empty, and
                // the encrypted empty string is stored.
                if (tmpNinshoFlag == "1")
                {
                    for (int pCount = 0; pCount < 10; pCount++)
                    {
                        string tmpEncPass = dr[string.Format("照会暗証番号{0}", pCount + 1)].ToString();
                        if (tmpEncPass == "")
                        {
                            isValidData = false;
                            break;
                        }
                        // As in the user move, a value outside 0 to 255 makes Convert.ToByte throw
                        // and aborts the whole move.
                        plainbyte[pCount] = Convert.ToByte(Convert.ToDecimal(tmpEncPass));
                    }
                    if (isValidData)
                    {
                        //暗号化データの復号化
                        if (!DBMoveBusiness.RestoreEncryptedData(ref plainbyte, 9, ref tmpPassword))
                        {
                            DBMoveLog.WriteLog(LogLevel.Warn, string.Format("{0}の復号化に失敗しました　【口座コード】{1}", "照会暗証番号", dr["口座コード"].ToString()));
                            // Returns with the transaction still open. The delete and the earlier
                            // inserts are neither committed nor rolled back here.
                            return false;
                        }
                    }
                    //データが存在しない場合は復号化せずにデータベースへ格納する
                }
                // Runs for every account, so an account without this password still gets the
                // encrypted form of an empty string.
                string tmpNinshoPass = PBSBusiness.EncryptTextPBS(tmpPassword);

                //振込暗証番号
                plainbyte = new byte[15];
                // A new fifteen-byte array for each kind keeps bytes from the previous password
                // out of this one.
                tmpPassword = "";
                isValidData = true;
                if (tmpFurikomiFlag == "1")
                {
                    for (int pCount = 0; pCount < 15; pCount++)
                    {
                        string tmpEncPass = dr[string.Format("振込暗証番号{0}", pCount + 1)].ToString();
                        if (tmpEncPass == "")
                        {
                            isValidData = false;
                            break;
                        }
                        plainbyte[pCount] = Convert.ToByte(Convert.ToDecimal(tmpEncPass));
                    }
                    if (isValidData)
                    {
                        //暗号化データの復号化
                        if (!DBMoveBusiness.RestoreEncryptedData(ref plainbyte, 14, ref tmpPassword))
                        {
                            DBMoveLog.WriteLog(LogLevel.Warn, string.Format("{0}の復号化に失敗しました　【口座コード】{1}", "振込暗証番号", dr["口座コード"].ToString()));
                            return false;
                        }
                    }
                    //データが存在しない場合は復号化せずにデータベースへ格納する
                }
                string tmpFurikomiPass = PBSBusiness.EncryptTextPBS(tmpPassword);

                //取消暗証番号
                plainbyte = new byte[15];
                tmpPassword = "";
                isValidData = true;
                if (tmpCancelFlag == "1")
                {
                    for (int pCount = 0; pCount < 15; pCount++)
                    {
                        string tmpEncPass = dr[string.Format("取消暗証番号{0}", pCount + 1)].ToString();
                        if (tmpEncPass == "")
                        {
                            isValidData = false;
                            break;
                        }
                        plainbyte[pCount] = Convert.ToByte(Convert.ToDecimal(tmpEncPass));
                    }
                    if (isValidData)
                    {
                        //暗号化データの復号化
                        if (!DBMoveBusiness.RestoreEncryptedData(ref plainbyte, 14, ref tmpPassword))
                        {
                            DBMoveLog.WriteLog(LogLevel.Warn, string.Format("{0}の復号化に失敗しました　【口座コード】{1}", "取消暗証番号", dr["口座コード"].ToString()));
                            return false;
                        }
                    }
                    //データが存在しない場合は復号化せずにデータベースへ格納する
                }
                string tmpCancelPass = PBSBusiness.EncryptTextPBS(tmpPassword);

                //承認暗証番号
                plainbyte = new byte[15];
                tmpPassword = "";
                isValidData = true;
                if (tmpSyouninFlag == "1")
                {
                    for (int pCount = 0; pCount < 15; pCount++)
                    {
                        string tmpEncPass = dr[string.Format("承認暗証番号{0}", pCount + 1)].ToString();
                        if (tmpEncPass == "")
                        {
                            isValidData = false;
                            break;
                        }
                        plainbyte[pCount] = Convert.ToByte(Convert.ToDecimal(tmpEncPass));
                    }
                    if (isValidData)
                    {
                        //暗号化データの復号化
                        if (!DBMoveBusiness.RestoreEncryptedData(ref plainbyte, 14, ref tmpPassword))
                        {
                            DBMoveLog.WriteLog(LogLevel.Warn, string.Format("{0}の復号化に失敗しました　【口座コード】{1}", "承認暗証番号", dr["口座コード"].ToString()));
                            return false;
                        }
                    }
                    //データが存在しない場合は復号化せずにデータベースへ格納する
                }
                string tmpSyouninPass = PBSBusiness.EncryptTextPBS(tmpPassword);

                //口座情報マスタにデータを登録する
                sqlStatement = new PBSSQLStatement();
                // Parameters bind by position to the INSERT column list below. So 預金種別内部コード goes
                // into Yokin_Kind_CD and 預金種別コード goes into Original_Yokin_Kind_CD. Reordering
                // either list changes which value lands in which column.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["口座コード"].ToString()));//口座コード 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["口座区分"].ToString()));//口座区分 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["金融機関コード"].ToString()));//金融機関コード 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["支店番号"].ToString()));//支店番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["口座メモ"].ToString()));//口座メモ 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["預金種別内部コード"].ToString()));//預金種別内部コード 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["預金種別コード"].ToString()));//預金種別コード 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["預金種別"].ToString()));//預金種別 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["預金種別口座番号"].ToString()));//預金種別口座番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["口座番号"].ToString()));//口座番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["方式区分"].ToString()));//方式区分 
                // The flags are inserted as the "0"/"1" strings computed above, not as the source
                // bool values.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpEachTransferFlag));//都度入金ﾌﾗｸﾞ 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["通信手順"].ToString()));//通信手順 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["加入者番号"].ToString()));//加入者番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["口座名"].ToString()));//口座名 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpNinshoFlag));//照会暗証設定ﾌﾗｸﾞ 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpNinshoPass));//照会暗証番号
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpFurikomiFlag));//ＦＢ振込暗証設定ﾌﾗｸﾞ 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpFurikomiPass));//ＦＢ振込暗証番号
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpCancelFlag));//ＦＢ取消暗証設定ﾌﾗｸﾞ 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpCancelPass));//ＦＢ取消暗証番号
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpSyouninFlag));//承認暗証設定ﾌﾗｸﾞ 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpSyouninPass));//承認暗証番号
                sqlStatement.Sql = "INSERT INTO M_Account ( Account_CD, Account_DIV, Bank_CD, Branch_NO, Account_Memo, Yokin_Kind_CD, Original_Yokin_Kind_CD, Yokin_Kind, Yokin_Kind_Account_NO, Account_NO, Method_DIV, Each_Transfer_Flag, COM_Type, Subscriber_NO, Account_Name, Inquiry_Password_DIV, Inquiry_Password, Transfer_Password_DIV, Transfer_Password, Cancel_Password_DIV, Cancel_Password, Approval_Password_DIV, Approval_Password  )VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }
            // The group detail and receiver number moves look accounts up here through
            // GetAccountInfo, so this move has to run before them.
            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】口座情報マスタ移行");

            return true;
        }
        #endregion

        #region 受取人番号マスタ（M_Receiver_NO）
        /// <summary>
        /// Replaces M_Receiver_NO, translating each source pair of account codes into the
        /// Account_ID values that the new M_Account assigned. A pair whose paying or receiving
        /// account is not found is skipped and logged at Error level, without setting
        /// isUnconformityData. It must run after MoveMAccount and before the transfer, deposit and
        /// payment group moves, which check this table through GetReceiverNoExist.
        /// </summary>
        internal bool MoveMReceiverNO()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】受取人番号マスタ移行");
            //受取人番号マスタ初期化
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM M_Receiver_NO";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT 出金口座コード, 入金口座コード, 受取人番号 FROM 受取人番号テーブル ";
            DataTable dt = new DataTable("受取人番号テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            StringBuilder log = new StringBuilder();
            string errorLogMsg = "　出金口座コード = {0}, 入金口座コード = {1}\n　　　【Message】{2}";
            foreach (DataRow dr in dt.Rows)
            {
                // inAccountId receives the ID of the 出金口座コード account and is stored as
                // From_Account_ID. outAccountId receives the 入金口座コード account's ID and is stored as
                // To_Account_ID.
                int inAccountId = 0;
                // GetAccountInfo needs three string outputs. They are unused here and are reset
                // before the second lookup.
                string dammyStr1 = "";
                string dammyStr2 = "";
                string dammyStr3 = "";
                // The lookup also fails for an account whose Yokin_Kind_CD has no row in
                // M_Yokin_Kind, because GetAccountInfo uses an inner join.
                bool isInAccountCorrect = this.GetAccountInfo(dr["出金口座コード"].ToString(), ref inAccountId, ref dammyStr1, ref dammyStr2, ref dammyStr3);

                int outAccountId = 0;
                dammyStr1 = "";
                dammyStr2 = "";
                dammyStr3 = "";
                bool isOutAccountCorrect = this.GetAccountInfo(dr["入金口座コード"].ToString(), ref outAccountId, ref dammyStr1, ref dammyStr2, ref dammyStr3);

                // Both lookups run before either result is checked. A missing paying account is
                // reported first, so a row missing both accounts produces a single log entry.
                if (!isInAccountCorrect)
                {
                    log.AppendLine(string.Format(errorLogMsg, dr["出金口座コード"].ToString(), dr["入金口座コード"].ToString(), "出金口座が存在しない"));
                    continue;
                }
                if (!isOutAccountCorrect)
                {
                    log.AppendLine(string.Format(errorLogMsg, dr["出金口座コード"].ToString(), dr["入金口座コード"].ToString(), "入金口座が存在しない"));
                    continue;
                }

                //受取人番号マスタにデータを登録する
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, inAccountId));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, outAccountId));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["受取人番号"].ToString()));

                sqlStatement.Sql = "INSERT INTO M_Receiver_NO ( From_Account_ID, To_Account_ID, Receiver_NO  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }
            if (log.ToString() != "")
            {
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(受取人番号マスタ) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】受取人番号マスタ移行");

            return true;
        }
        #endregion

        #region 設定情報テーブル　（T_Setting_Info）
        /// <summary>
        /// Writes two settings rows into the new database through PBSBusiness.WriteIniTableData,
        /// inside one transaction. The first is the automatic mode from the old INI file; the
        /// second is the last update date of the source account table, stored as the account update
        /// time.
        /// </summary>
        internal bool MoveTSettingInfo()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】設定情報テーブル移行");

            this.tmpNewDb.BeginTransaction();
            //「自動モード」(ENV.AUTOMODE)
            //→　「自動モード」
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            // Only the exact text "YES" turns automatic mode on. The default "0", "NO", lowercase
            // "yes" and any other text are all stored as "0".
            string readData = PBSIniFileIO.ReadIniData(DBMoveBusiness.OldIniPath(), "Default", "AutoMode", "0");
            if (readData == "YES")
            {
                readData = "1";
            }
            else
            {
                readData = "0";
            }
            PBSBusiness.WriteIniTableData("ENV", "AutoMode", readData, this.tmpNewDb);

            //「残高照会更新日時」(R_口座管理テーブル.更新日付)
            //→「アカウント管理更新日時」
            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT 更新日付 FROM R_口座管理テーブル";
            DataTable dt = new DataTable("R_口座管理テーブル");
            // Only the first row's 更新日付 is used. An empty table makes Rows[0] throw
            // IndexOutOfRangeException, which leaves the transaction open.
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            DateTime tmpNowTime;
            string tmpUpdataTime = "";
            // An empty or unparsable value stores today's date instead. In the custom format, "/"
            // is replaced by the current culture's date separator.
            if (DateTime.TryParse(dt.Rows[0]["更新日付"].ToString(), out tmpNowTime))
            {
                tmpUpdataTime = tmpNowTime.ToString("yyyy/MM/dd");
            }
            else
            {
                tmpUpdataTime = DateTime.Now.ToString("yyyy/MM/dd");
            }
            PBSBusiness.WriteIniTableData("UpdateTime", "Account", tmpUpdataTime, this.tmpNewDb);
            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】設定情報テーブル移行");

            return true;
        }
        #endregion

        #region 設定ファイル
        /// <summary>
        /// Copies the modem and line settings from the old INI file to the new one, renaming keys
        /// as it goes; it touches neither database. Every read has a default for a missing key. The
        /// YES/NO switches for line use and PBX connection, in both the HU and SPC sections, become
        /// 1 or 0. Any other text in those keys writes nothing, so the new key keeps whatever it
        /// already held.
        /// </summary>
        internal bool MoveINIFile()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】設定ファイル移行");

            string oldIniPath = DBMoveBusiness.OldIniPath();
            string newIniPath = DBMoveBusiness.NewIniPath();

            //COMMON

            //「モード」(HU.TERMINALVER)
            //→　「モード」(DEFAULT.TERMINALVER)
            string readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "Terminalver", "32120102");
            PBSIniFileIO.WriteIniData(newIniPath, "Default", "Terminalver", readData);

            //HITACHI


            //「HU回線接続」(HU.LINEHU)
            //→「HU回線接続」(HU.USE)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "LineHU", "NO");
            // The default "NO" means a missing key still writes "0".
            if (readData == "YES")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "HU", "Use", "1");
            }
            else if (readData == "NO")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "HU", "Use", "0");
            }

            //「HUメインダイアル」(HU.MAINDIALNO1)
            //→　「HUメインダイアル」(HU.MAINDIALNO)
            //※優先はHU.MAINDIALNOとする
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "MainDialNo", "");
            // The old MainDialNo key takes priority. MainDialNo1, with its own default, is read
            // only when MainDialNo is missing or empty.
            if (readData == "")
            {//HU.MAINDIALNOが存在しない時はHU.MAINDIALNO1から取る
                readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "MainDialNo1", "000,000,0000000");
            }
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "MainDialNo", readData);

            //「HUサブダイアル」(HU.SUBDIALNO1)
            //→　「HUサブダイアル」(HU.SUBDIALNO)
            //※優先はHU.SUBDIALNOとする
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "SubDialNo", "");
            // Same fallback for the sub dial number, with SubDialNo1 supplying the value.
            if (readData == "")
            {
                readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "SubDialNo1", "000,000,0000001");
            }
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "SubDialNo", readData);

            //「HUダイアル先」(HU.MODEMNAME)
            //→　「HUダイアル先」(HU.MODEMNAME) 
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "ModemName", "");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "ModemName", readData);

            //「HU 初期コマンド」(HU.INITCOMMAND)
            //→　「HU初期コマンド」(HU.INITCOMMAND)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "InitCommand", "");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "InitCommand", readData);

            //「HU回線種別」(HU.LINEKIND)
            //→　「HU回線種別」(HU.LINEKIND)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "LineKind", "0");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "LineKind", readData);

            //「HU交換機接続」(HU.HUPBX)
            //→　「HU交換器接続」(HU.PBX)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "HUPbx", "NO");
            if (readData == "YES")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "HU", "Pbx", "1");
            }
            else if (readData == "NO")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "HU", "Pbx", "0");
            }

            //「HU交換機アクセス番号」（HU.HUPBXNO）
            //→　「HU交換器アクセス番号」(HU.PBXNO)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "HUPbxNo", "0,");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "PbxNo", readData);

            //「HU通信ポート」（HU.COMMPORT)
            //→　「HU通信ポート」（HU.COMPORT)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "CommPort", "1");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "ComPort", readData);

            //「HU通信速度」（HU.COMMSPEED)
            //→　「HU通信速度」（HU.COMSPEED)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "CommSpeed", "2400");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "ComSpeed", readData);

            //「HUストップビット」(HU.STOPBIT)
            //→　「HUストップビット」(HU.STOPBIT)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "HU", "StopBit", "1");
            PBSIniFileIO.WriteIniData(newIniPath, "HU", "StopBit", readData);


            //WIN_XP
            //「SPC回線接続」（SPC.LINESPC）
            //→　「SPC回線接続」（SPC.USE）
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "SPC", "LineSPC", "NO");
            if (readData == "YES")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "SPC", "Use", "1");
            }
            else if (readData == "NO")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "SPC", "Use", "0");
            }

            //「SPCネットワーク」（SPC.NETWORK)
            //→　「SPCネットワーク」(SPC.NETWORK)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "SPC", "NetWork", "0");
            PBSIniFileIO.WriteIniData(newIniPath, "SPC", "NetWork", readData);

            //「SPC機器タイプ」（SPC.DEVICETYPE)
            //→　「SPC機器タイプ」(SPC.DEVICETYPE)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "SPC", "DeviceType", "modem");
            PBSIniFileIO.WriteIniData(newIniPath, "SPC", "DeviceType", readData);

            //「SPC機器名」（SPC.DEVICENAME)
            //→　「SPC機器名」(SPC.DEVICENAME)
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "SPC", "DeviceName", "");
            PBSIniFileIO.WriteIniData(newIniPath, "SPC", "DeviceName", readData);

            //「SPC交換機接続」（SPC.SPCPBX)
            //→　「SPC交換機接続」（SPC.PBX)
            //※「SPC交換機接続」がNoの場合は「SPC交換機アクセス番号」も空に設定する
            readData = PBSIniFileIO.ReadIniData(oldIniPath, "SPC", "SPCPbx", "NO");
            // readData keeps the SPCPbx value after this block, and that value decides what is
            // written for PbxNo below.
            if (readData == "YES")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "SPC", "Pbx", "1");
            }
            else if (readData == "NO")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "SPC", "Pbx", "0");
            }

            //「SPC交換機アクセス番号」（SPC.SPCPBXNO)
            //→　「SPC交換機アクセス番号」（SPC.PBXNO)
            string bufReadData = PBSIniFileIO.ReadIniData(oldIniPath, "SPC", "SPCPbxNo", "");
            // The number is copied only when PBX connection is YES and written empty when it is
            // NO. With any other value, PbxNo is not written at all.
            if (readData == "YES")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "SPC", "PbxNo", bufReadData);
            }
            else if (readData == "NO")
            {
                PBSIniFileIO.WriteIniData(newIniPath, "SPC", "PbxNo", "");
            }

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】設定ファイル移行");

            return true;
        }
        #endregion

        #region 残高照会グループ管理テーブル（T_Group_Manage_Balance）
        /// <summary>
        /// Replaces T_Group_Manage_Balance with every source balance group header. The separate
        /// source date and time columns are merged into one Update_Datetime.
        /// </summary>
        internal bool MoveTGroupManageBalance()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】残高照会グループ管理テーブル移行");
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Manage_Balance";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 残高照会グループ管理テーブル ";
            DataTable dt = new DataTable("残高照会グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            foreach (DataRow dr in dt.Rows)
            {
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ名"].ToString()));//グループ名 
                StringBuilder sb = new StringBuilder();
                // The timestamp takes the date from 更新日付 and the hours and minutes from 更新時刻, with
                // seconds forced to zero, so 13:45:27 becomes 13:45:00. Both casts throw on
                // DBNull.
                sb.Append(((DateTime)dr["更新日付"]).ToString("yyyy/MM/dd"));
                sb.Append(" ");
                sb.Append(((DateTime)dr["更新時刻"]).ToString("HH:mm:00"));
                DateTime tmpDateTime;
                // The TryParse result is ignored. If parsing fails, tmpDateTime is
                // DateTime.MinValue, and that value is inserted. Both formatting and parsing use
                // the current culture.
                DateTime.TryParse(sb.ToString(), out tmpDateTime);
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, tmpDateTime));//更新日時 
                sqlStatement.Sql = "INSERT INTO T_Group_Manage_Balance ( Group_NO, Group_Name, Update_Datetime  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】残高照会グループ管理テーブル移行");

            return true;
        }
        #endregion

        #region 残高照会グループ明細テーブル（T_Group_Detail_Balance）
        /// <summary>
        /// Rebuilds T_Group_Detail_Balance from the per-group source tables. For each header in the
        /// source balance group table, it reads the table named 残高照会グループテーブル followed by the group
        /// number and inserts every account that may be used for balance inquiry. Accounts missing
        /// from the new M_Account, deposit-only accounts (Account_DIV "1") and accounts whose
        /// deposit kind is "0" or "5" are skipped. Skipped accounts are logged and raise
        /// isUnconformityData.
        /// </summary>
        internal bool MoveTGroupDetailBalance()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】残高照会グループ明細テーブル移行");
            this.tmpNewDb.BeginTransaction();

            //初期化
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Detail_Balance";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            //残高照会グループ管理テーブルを取得
            sqlStatement = new PBSSQLStatement();
            // Reads the source header table, not T_Group_Manage_Balance, so it does not depend on
            // MoveTGroupManageBalance having run. ORDER BY keeps the log in group number order.
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 残高照会グループ管理テーブル ORDER BY グループ番号";
            DataTable dt = new DataTable("残高照会グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);


            StringBuilder log = new StringBuilder();
            
            //残高照会グループ明細テーブルから明細情報取得
            foreach (DataRow dr in dt.Rows)
            {
                //明細テーブル名(グループ番号連結）
                StringBuilder sbtableName = new StringBuilder("残高照会グループテーブル");
                // The group number is appended as text, so group 3 reads the table 残高照会グループテーブル3.
                sbtableName.Append(dr["グループ番号"].ToString());

                sqlStatement = new PBSSQLStatement();
                // The name is put in brackets and any "]" in it is doubled, so the whole composed
                // name is read as one identifier.
                sqlStatement.Sql = string.Format("SELECT 口座コード FROM [{0}]", sbtableName.ToString().Replace("]", "]]"));
                DataTable dtAccount = new DataTable("残高照会グループテーブル");
                this.tmpOldTotalDb.FillDataTable(dtAccount, sqlStatement);
                
                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("移行元対象グループテーブル = {0}", sbtableName.ToString()));

                //口座明細データを取得
                foreach (DataRow drAccount in dtAccount.Rows)
                {
                    //新口座ID取得
                    int accountId = 0;
                    string accountDIV = "";
                    string eachTransferFlag = "";
                    string yokinKindDIV = "";
                    // Looks the account up by code in the new database. The ID it returns is the
                    // value stored in the detail row.
                    bool isExist = this.GetAccountInfo(drAccount["口座コード"].ToString(), ref accountId, ref accountDIV, ref eachTransferFlag, ref yokinKindDIV);

                    if (!isExist)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "口座が存在しない"));
                        continue;
                    }

                    // The checks run in a fixed order, and only the first one that fails is logged
                    // for the account.
                    if (accountDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "口座区分が”1：入金専用口座”（残高照会不可の口座区分）である"));
                        continue;
                    }

                    if (yokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "預金種別区分が”0：その他”（残高照会不可の預金種別）である"));
                        continue;
                    }

                    if (yokinKindDIV == "5")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "預金種別区分が”5：通知預金/通知貯金”（残高照会不可の預金種別）である"));
                        continue;
                    }
                    //残高照会グループ明細テーブルにデータを登録する
                    sqlStatement = new PBSSQLStatement();
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, accountId));//口座ID 
                    sqlStatement.Sql = "INSERT INTO T_Group_Detail_Balance ( Group_NO, Account_ID  )VALUES (?, ?)";
                    this.tmpNewDb.ExecuteSql(sqlStatement);
                }
            }

            if (log.ToString() != "")
            {
                this.isUnconformityData = true;
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(残高照会グループ明細テーブル) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】残高照会グループ明細テーブル移行");

            return true;
        }
        #endregion

        #region 振込振替グループ管理テーブル（T_Group_Manage_Transfer）
        /// <summary>
        /// Replaces T_Group_Manage_Transfer with every source transfer group header.
        /// Update_Datetime is built by the same date and time merge as in the balance header move.
        /// </summary>
        internal bool MoveTGroupManageTransfer()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】振込振替グループ管理テーブル移行");
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Manage_Transfer";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 振込振替グループ管理テーブル ";
            DataTable dt = new DataTable("振込振替グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            foreach (DataRow dr in dt.Rows)
            {
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ名"].ToString()));//グループ名 
                StringBuilder sb = new StringBuilder();
                sb.Append(((DateTime)dr["更新日付"]).ToString("yyyy/MM/dd"));
                sb.Append(" ");
                sb.Append(((DateTime)dr["更新時刻"]).ToString("HH:mm:00"));
                DateTime tmpDateTime;
                // A failed parse inserts DateTime.MinValue, as in the other header moves.
                DateTime.TryParse(sb.ToString(), out tmpDateTime);
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, tmpDateTime));//更新日時 
                sqlStatement.Sql = "INSERT INTO T_Group_Manage_Transfer ( Group_NO, Group_Name, Update_Datetime  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】振込振替グループ管理テーブル移行");

            return true;
        }
        #endregion

        #region 振込振替グループ明細テーブル（T_Group_Detail_Transfer）
        /// <summary>
        /// Rebuilds T_Group_Detail_Transfer from the per-group source tables, checking each paying
        /// and receiving account pair before inserting it. A pair is skipped, logged, and raises
        /// isUnconformityData when an account is missing or unusable. It is also skipped when a
        /// per-transfer entry targets an account whose per-transfer flag is "0", or when a
        /// registered entry has no receiver number. M_Account and M_Receiver_NO must be filled
        /// first.
        /// </summary>
        internal bool MoveTGroupDetailTransfer(DBMoveForm.VersionInfo verInfo)
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】振込振替グループ明細テーブル移行");

            this.tmpNewDb.BeginTransaction();

            //初期化
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Detail_Transfer";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            //振込振替グループ管理テーブルを取得
            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 振込振替グループ管理テーブル ORDER BY グループ番号";
            DataTable dt = new DataTable("振込振替グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);


            StringBuilder log = new StringBuilder();
            //振込振替グループ明細テーブルから明細情報取得
            foreach (DataRow dr in dt.Rows)
            {
                //明細テーブル名(グループ番号連結）
                StringBuilder sbtableName = new StringBuilder("振込振替グループテーブル");
                sbtableName.Append(dr["グループ番号"].ToString());

                sqlStatement = new PBSSQLStatement();
                // Version One tables have no 手数料負担 column. The fee bearer below then falls back to
                // "1".
                if (verInfo == DBMoveForm.VersionInfo.One)
                {
                    sqlStatement.Sql = string.Format("SELECT 出金口座コード, 入金口座コード, 指定額, 都度入金フラグ, 入金先口座名, 振込メッセージ FROM [{0}]", sbtableName.ToString().Replace("]", "]]"));
                }
                else if (verInfo == DBMoveForm.VersionInfo.Two
                      || verInfo == DBMoveForm.VersionInfo.Three
                      || verInfo == DBMoveForm.VersionInfo.Four
                      || verInfo == DBMoveForm.VersionInfo.Five
                      || verInfo == DBMoveForm.VersionInfo.Six)
                {
                    sqlStatement.Sql = string.Format("SELECT 出金口座コード, 入金口座コード, 指定額, 都度入金フラグ, 手数料負担,  入金先口座名, 振込メッセージ FROM [{0}]", sbtableName.ToString().Replace("]", "]]"));
                }

                DataTable dtAccount = new DataTable("振込振替グループテーブル");
                this.tmpOldTotalDb.FillDataTable(dtAccount, sqlStatement);
                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("移行元対象グループテーブル = {0}", sbtableName.ToString()));
                //口座明細データを取得
                foreach (DataRow drAccount in dtAccount.Rows)
                {
                    //都度フラグ
                    string tmpEachTransferFlag = "0";
                    // A DBNull flag makes this cast throw and aborts the move.
                    if ((bool)drAccount["都度入金フラグ"])
                    {
                        tmpEachTransferFlag = "1";
                    }
                    
                    //手数料負担
                    string tmpFeeShare = "1";
                    // Only the exact text 先方 gives "2". Any other text, an empty value, or a
                    // missing column gives "1".
                    if (dtAccount.Columns.Contains("手数料負担") && drAccount["手数料負担"].ToString() == "先方")
                    {
                        tmpFeeShare = "2";
                    }
                    
                    //新口座ID取得
                    int outAccountId = 0;
                    string outAccountDIV = "";
                    string outEachTransferFlag = "";
                    string outYokinKindDIV = "";
                    // Both lookups run before any check. All paying-account checks come before the
                    // first receiving-account check.
                    bool isExistOutAccount = this.GetAccountInfo(drAccount["出金口座コード"].ToString(), ref outAccountId, ref outAccountDIV, ref outEachTransferFlag, ref outYokinKindDIV);

                    int inAccountId = 0;
                    string inAccountDIV = "";
                    string inEachTransferFlag = "";
                    string inYokinKindDIV = "";
                    bool isExistInAccount = this.GetAccountInfo(drAccount["入金口座コード"].ToString(), ref inAccountId, ref inAccountDIV, ref inEachTransferFlag, ref inYokinKindDIV);

                    if (!isExistOutAccount)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座が存在しない"));
                        continue;
                    }
                    
                    // The paying account must not be deposit-only (Account_DIV "1"), and its
                    // deposit kind must be neither "0" nor "5".
                    if (outAccountDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の口座区分が”1：入金専用口座”（出金不可の口座区分）である"));
                        continue;
                    }

                    if (outYokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”0：その他”（出金不可の預金種別）である"));
                        continue;
                    }

                    if (outYokinKindDIV == "5")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”5：通知預金/通知貯金”（出金不可の預金種別）である"));
                        continue;
                    }

                    if (!isExistInAccount)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座が存在しない"));
                        continue;
                    }

                    // A per-transfer entry ("1") needs a receiving account whose stored flag is
                    // not "0". Registered entries skip this check.
                    if (tmpEachTransferFlag == "1" && inEachTransferFlag == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金方式が”1：都度方式”で、かつ入金口座の都度入金フラグが”0：都度の入金しない”である"));
                        continue;
                    }

                    // Only kind "0" is refused for the receiving account; kind "5" is accepted.
                    if (inYokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”0：その他”（入金不可の預金種別）である"));
                        continue;
                    }

                    // A registered entry ("0") needs a receiver number from the paying account ID
                    // to the receiving account ID in the new M_Receiver_NO.
                    if (tmpEachTransferFlag == "0" && !this.GetReceiverNoExist(outAccountId, inAccountId))
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金方式が”0：登録方式”で、かつ受取人番号が存在しない"));
                        continue;
                    }
                    
                    //振込振替グループ明細テーブルにデータを登録する
                    sqlStatement = new PBSSQLStatement();
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, outAccountId));//出金口座ID 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, inAccountId));//入金口座ID 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpEachTransferFlag));//入金方式 
                    // The source amount is passed as-is, without conversion, as a BigInt
                    // parameter.
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.BigInt, drAccount["指定額"]));//指定額 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, tmpFeeShare));//手数料負担 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, drAccount["入金先口座名"].ToString()));//入金先口座名 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, drAccount["振込メッセージ"].ToString()));//振込メッセージ 
                    sqlStatement.Sql = "INSERT INTO T_Group_Detail_Transfer ( Group_NO, Out_Account_ID, In_Account_ID, Transfer_Method, DES_Money, Fee_Share, In_Account_Name, Transfer_Message  )VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
                    this.tmpNewDb.ExecuteSql(sqlStatement);
                }
            }

            if (log.ToString() != "")
            {
                this.isUnconformityData = true;
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(振込振替グループ明細テーブル) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】振込振替グループ明細テーブル移行");

            return true;
        }
        #endregion

        #region 入出金明細照会グループ管理テーブル（T_Group_Manage_IO）
        /// <summary>
        /// Replaces T_Group_Manage_IO with every source statement inquiry group header, merging
        /// date and time into Update_Datetime in the same way as the other header moves.
        /// </summary>
        internal bool MoveTGroupManageIO()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】入出金明細照会グループ管理テーブル移行");
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Manage_IO";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 入出金明細グループ管理テーブル ";
            DataTable dt = new DataTable("入出金明細グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            foreach (DataRow dr in dt.Rows)
            {
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ名"].ToString()));//グループ名 
                StringBuilder sb = new StringBuilder();
                sb.Append(((DateTime)dr["更新日付"]).ToString("yyyy/MM/dd"));
                sb.Append(" ");
                sb.Append(((DateTime)dr["更新時刻"]).ToString("HH:mm:00"));
                DateTime tmpDateTime;
                // As in the other header moves, an unparsable value inserts DateTime.MinValue.
                DateTime.TryParse(sb.ToString(), out tmpDateTime);
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, tmpDateTime));//更新日時 
                sqlStatement.Sql = "INSERT INTO T_Group_Manage_IO ( Group_NO, Group_Name, Update_Datetime  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】入出金明細照会グループ管理テーブル移行");

            return true;
        }
        #endregion

        #region 入出金明細照会グループ明細テーブル（T_Group_Detail_IO）
        /// <summary>
        /// Rebuilds T_Group_Detail_IO from the tables named 入出金明細グループテーブル followed by the group
        /// number. It applies the same account checks as the balance detail move: the account must
        /// exist, must not be deposit-only, and must not be of deposit kind "0" or "5". Skipped
        /// accounts are logged and raise isUnconformityData.
        /// </summary>
        internal bool MoveTGroupDetailIO()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】入出金明細照会グループ明細テーブル移行");
            this.tmpNewDb.BeginTransaction();

            //初期化
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Detail_IO";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            //入出金明細照会グループ管理テーブルを取得
            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 入出金明細グループ管理テーブル ORDER BY グループ番号";
            DataTable dt = new DataTable("入出金明細グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);


            StringBuilder log = new StringBuilder();
            //入出金明細照会グループ明細テーブルから明細情報取得
            foreach (DataRow dr in dt.Rows)
            {
                //明細テーブル名(グループ番号連結）
                StringBuilder sbtableName = new StringBuilder("入出金明細グループテーブル");
                sbtableName.Append(dr["グループ番号"].ToString());

                sqlStatement = new PBSSQLStatement();
                // Bracketed like the other group tables, with any "]" in the composed name
                // doubled.
                sqlStatement.Sql = string.Format("SELECT 口座コード FROM [{0}]", sbtableName.ToString().Replace("]", "]]"));
                DataTable dtAccount = new DataTable("入出金明細グループテーブル");
                this.tmpOldTotalDb.FillDataTable(dtAccount, sqlStatement);

                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("移行元対象グループテーブル = {0}", sbtableName.ToString()));
                
                //口座明細データを取得
                foreach (DataRow drAccount in dtAccount.Rows)
                {
                    //新口座ID取得
                    int accountId = 0;
                    string accountDIV = "";
                    string eachTransferFlag = "";
                    string yokinKindDIV = "";
                    bool isExist = this.GetAccountInfo(drAccount["口座コード"].ToString(), ref accountId, ref accountDIV, ref eachTransferFlag, ref yokinKindDIV);

                    if (!isExist)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "口座が存在しない"));
                        continue;
                    }

                    // The first failing check is the only reason logged, and the account is
                    // skipped.
                    if (accountDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "口座区分が”1：入金専用口座”（入出金明細照会不可の口座区分）である"));
                        continue;
                    }

                    if (yokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "預金種別区分が”0：その他”（入出金明細照会不可の預金種別）である"));
                        continue;
                    }

                    if (yokinKindDIV == "5")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 口座コード = {1}\n　　　【Message】{2}", dr["グループ番号"].ToString(), drAccount["口座コード"].ToString(), "預金種別区分が”5：通知預金/通知貯金”（入出金明細照会不可の預金種別）である"));
                        continue;
                    }
                    //入出金明細グループ明細テーブルにデータを登録する
                    sqlStatement = new PBSSQLStatement();
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, accountId));//口座ID 
                    sqlStatement.Sql = "INSERT INTO T_Group_Detail_IO ( Group_NO, Account_ID  )VALUES (?, ?)";
                    this.tmpNewDb.ExecuteSql(sqlStatement);
                }
            }

            if (log.ToString() != "")
            {
                this.isUnconformityData = true;
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(入出金明細照会グループ明細テーブル) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】入出金明細照会グループ明細テーブル移行");

            return true;
        }
        #endregion

        #region 通知預金グループ管理テーブル（T_Group_Manage_Deposit）
        /// <summary>
        /// Replaces T_Group_Manage_Deposit with every source notice deposit group header, using the
        /// same date and time merge as the other header moves.
        /// </summary>
        internal bool MoveTGroupManageDeposit()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】通知預金入金グループ管理テーブル移行");
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Manage_Deposit";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 通知入金グループ管理テーブル ";
            DataTable dt = new DataTable("通知入金グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            foreach (DataRow dr in dt.Rows)
            {
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ名"].ToString()));//グループ名 
                StringBuilder sb = new StringBuilder();
                sb.Append(((DateTime)dr["更新日付"]).ToString("yyyy/MM/dd"));
                sb.Append(" ");
                sb.Append(((DateTime)dr["更新時刻"]).ToString("HH:mm:00"));
                DateTime tmpDateTime;
                // An unparsable timestamp inserts DateTime.MinValue.
                DateTime.TryParse(sb.ToString(), out tmpDateTime);
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, tmpDateTime));//更新日時 
                sqlStatement.Sql = "INSERT INTO T_Group_Manage_Deposit ( Group_NO, Group_Name, Update_Datetime  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】通知預金入金グループ管理テーブル移行");

            return true;
        }
        #endregion

        #region 通知預金グループ明細テーブル（T_Group_Detail_Deposit）
        /// <summary>
        /// Rebuilds T_Group_Detail_Deposit from the tables named 通知入金グループテーブル followed by the group
        /// number. The paying account is checked as in the transfer move. The receiving account is
        /// refused for deposit kinds "0" to "4", so "5" passes, and so does any value outside 0 to
        /// 5. A receiver number is always required. Skipped pairs are logged and raise
        /// isUnconformityData.
        /// </summary>
        internal bool MoveTGorupDetailDeposit()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】通知預金入金グループ明細テーブル移行");
            this.tmpNewDb.BeginTransaction();

            //初期化
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Detail_Deposit";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            //通知入金グループ管理テーブルを取得
            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 通知入金グループ管理テーブル ORDER BY グループ番号";
            DataTable dt = new DataTable("通知入金グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);


            StringBuilder log = new StringBuilder();
            //通知入金グループ明細テーブルから明細情報取得
            foreach (DataRow dr in dt.Rows)
            {
                //明細テーブル名(グループ番号連結）
                StringBuilder sbtableName = new StringBuilder("通知入金グループテーブル");
                sbtableName.Append(dr["グループ番号"].ToString());

                sqlStatement = new PBSSQLStatement();
                // Only the two account codes are read; the deposit detail rows carry no amount or
                // flag.
                sqlStatement.Sql = string.Format("SELECT 出金口座コード, 入金口座コード FROM [{0}]", sbtableName.ToString().Replace("]", "]]"));
                DataTable dtAccount = new DataTable("通知入金グループテーブル");
                this.tmpOldTotalDb.FillDataTable(dtAccount, sqlStatement);

                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("移行元対象グループテーブル = {0}", sbtableName.ToString()));

                //口座明細データを取得
                foreach (DataRow drAccount in dtAccount.Rows)
                {
                    //新口座ID取得
                    int outAccountId = 0;
                    string outAccountDIV = "";
                    string outEachTransferFlag = "";
                    string outYokinKindDIV = "";
                    bool isExistOutAccount = this.GetAccountInfo(drAccount["出金口座コード"].ToString(), ref outAccountId, ref outAccountDIV, ref outEachTransferFlag, ref outYokinKindDIV);

                    int inAccountId = 0;
                    string inAccountDIV = "";
                    string inEachTransferFlag = "";
                    string inYokinKindDIV = "";
                    bool isExistInAccount = this.GetAccountInfo(drAccount["入金口座コード"].ToString(), ref inAccountId, ref inAccountDIV, ref inEachTransferFlag, ref inYokinKindDIV);
                    
                    // Paying-account checks come first, then the receiving account, then the
                    // receiver number. Only the first failure is logged for each pair.
                    if (!isExistOutAccount)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座が存在しない"));
                        continue;
                    }
                    if (outAccountDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の口座区分が”1：入金専用口座”（出金不可の口座区分）である"));
                        continue;
                    }
                    if (outYokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”0：その他”（出金不可の預金種別）である"));
                        continue;
                    }
                    if (outYokinKindDIV == "5")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”5：通知預金/通知貯金”（出金不可の預金種別）である"));
                        continue;
                    }
                    if (!isExistInAccount)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座が存在しない"));
                        continue;
                    }
                    // These five checks each refuse one deposit kind, from "0" to "4".
                    if (inYokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”0：その他”（入金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (inYokinKindDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”1：普通預金/普通貯金”（入金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (inYokinKindDIV == "2")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”2：当座/当座貯金”（入金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (inYokinKindDIV == "3")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”3：納税準備”（入金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (inYokinKindDIV == "4")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”4：貯蓄預金/貯蓄貯金”（入金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    // Unlike the transfer move, every entry here needs a receiver number, with no
                    // per-transfer exception.
                    if (!this.GetReceiverNoExist(outAccountId, inAccountId))
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "受取人番号が存在しない"));
                        continue;
                    }
                    //通知預金入金グループ明細テーブルにデータを登録する
                    sqlStatement = new PBSSQLStatement();
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, outAccountId));//出金口座ID 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, inAccountId));//入金口座ID 
                    sqlStatement.Sql = "INSERT INTO T_Group_Detail_Deposit ( Group_NO, Out_Account_ID, In_Account_ID  )VALUES (?, ?, ?)";
                    this.tmpNewDb.ExecuteSql(sqlStatement);
                }
            }

            if (log.ToString() != "")
            {
                this.isUnconformityData = true;
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(通知預金入金グループ明細テーブル) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】通知預金入金グループ明細テーブル移行");

            return true;
        }
        #endregion

        #region 通知支払グループ管理テーブル
        /// <summary>
        /// Replaces T_Group_Manage_Paid with every source notice payment group header, using the
        /// same date and time merge and the same DateTime.MinValue result on a failed parse.
        /// </summary>
        internal bool MoveTGroupManagePaid()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】通知預金支払グループ管理テーブル移行");
            this.tmpNewDb.BeginTransaction();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Manage_Paid";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 通知支払グループ管理テーブル ";
            DataTable dt = new DataTable("通知支払グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);
            foreach (DataRow dr in dt.Rows)
            {
                sqlStatement = new PBSSQLStatement();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ名"].ToString()));//グループ名 
                StringBuilder sb = new StringBuilder();
                sb.Append(((DateTime)dr["更新日付"]).ToString("yyyy/MM/dd"));
                sb.Append(" ");
                sb.Append(((DateTime)dr["更新時刻"]).ToString("HH:mm:00"));
                DateTime tmpDateTime;
                DateTime.TryParse(sb.ToString(), out tmpDateTime);
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DateTime, tmpDateTime));//更新日時 
                sqlStatement.Sql = "INSERT INTO T_Group_Manage_Paid ( Group_NO, Group_Name, Update_Datetime  )VALUES (?, ?, ?)";
                this.tmpNewDb.ExecuteSql(sqlStatement);
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】通知預金支払グループ管理テーブル移行");

            return true;
        }
        #endregion

        #region 通知支払グループ明細テーブル（T_Group_Detail_Paid）
        /// <summary>
        /// Rebuilds T_Group_Detail_Paid from the tables named 通知支払グループテーブル followed by the group
        /// number. This reverses the deposit move's kind rules. The paying account must exist, must
        /// not be deposit-only, and must not be of kind "0" to "4". The receiving account must
        /// exist and must not be of kind "0" or "5". A receiver number is required. Skipped pairs
        /// are logged and raise isUnconformityData.
        /// </summary>
        internal bool MoveTGorupDetailPaid()
        {
            DBMoveLog.WriteLog(LogLevel.Info, "【Start】通知預金支払グループ明細テーブル移行");
            this.tmpNewDb.BeginTransaction();

            //初期化
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "DELETE FROM T_Group_Detail_Paid";
            this.tmpNewDb.ExecuteSql(sqlStatement);

            //通知支払グループ管理テーブルを取得
            sqlStatement = new PBSSQLStatement();
            sqlStatement.Sql = "SELECT グループ番号, グループ名, 更新日付, 更新時刻 FROM 通知支払グループ管理テーブル ORDER BY グループ番号";
            DataTable dt = new DataTable("通知支払グループ管理テーブル");
            this.tmpOldTotalDb.FillDataTable(dt, sqlStatement);


            StringBuilder log = new StringBuilder();
            //通知支払グループ明細テーブルから明細情報取得
            foreach (DataRow dr in dt.Rows)
            {
                //明細テーブル名(グループ番号連結）
                StringBuilder sbtableName = new StringBuilder("通知支払グループテーブル");
                sbtableName.Append(dr["グループ番号"].ToString());

                sqlStatement = new PBSSQLStatement();
                // The table name is bracketed, with any "]" doubled, like the other group tables.
                sqlStatement.Sql = string.Format("SELECT 出金口座コード, 入金口座コード FROM [{0}]", sbtableName.ToString().Replace("]", "]]"));
                DataTable dtAccount = new DataTable("通知支払グループテーブル");
                this.tmpOldTotalDb.FillDataTable(dtAccount, sqlStatement);

                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("移行元対象グループテーブル = {0}", sbtableName.ToString()));

                //口座明細データを取得
                foreach (DataRow drAccount in dtAccount.Rows)
                {
                    //新口座ID取得
                    int outAccountId = 0;
                    string outAccountDIV = "";
                    string outEachTransferFlag = "";
                    string outYokinKindDIV = "";
                    bool isExistOutAccount = this.GetAccountInfo(drAccount["出金口座コード"].ToString(), ref outAccountId, ref outAccountDIV, ref outEachTransferFlag, ref outYokinKindDIV);

                    int inAccountId = 0;
                    string inAccountDIV = "";
                    string inEachTransferFlag = "";
                    string inYokinKindDIV = "";
                    bool isExistInAccount = this.GetAccountInfo(drAccount["入金口座コード"].ToString(), ref inAccountId, ref inAccountDIV, ref inEachTransferFlag, ref inYokinKindDIV);
                    
                    // All paying-account checks run before the receiving account is looked at.
                    if (!isExistOutAccount)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座が存在しない"));
                        continue;
                    }
                    if (outAccountDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の口座区分が”1：入金専用口座”（出金不可の口座区分）である"));
                        continue;
                    }
                    // These five checks each refuse one paying-account kind, from "0" to "4", so
                    // "5" and any other value pass.
                    if (outYokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”0：その他”（出金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (outYokinKindDIV == "1")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”1：普通預金/普通貯金”（出金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (outYokinKindDIV == "2")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”2：当座/当座貯金”（出金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (outYokinKindDIV == "3")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”3：納税準備”（出金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (outYokinKindDIV == "4")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "出金口座の預金種別区分が”4：貯蓄預金/貯蓄貯金”（出金口座は”5：通知預金/通知貯金”以外不可）である"));
                        continue;
                    }
                    if (!isExistInAccount)
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座が存在しない"));
                        continue;
                    }
                    // The receiving account may be of any kind except "0" and "5".
                    if (inYokinKindDIV == "0")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”0：その他”（入金不可の預金種別）である"));
                        continue;
                    }
                    if (inYokinKindDIV == "5")
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "入金口座の預金種別区分が”5：通知預金/通知貯金”（入金不可の預金種別）である"));
                        continue;
                    }
                    // Looked up with the paying account ID as From_Account_ID and the receiving
                    // account ID as To_Account_ID.
                    if (!this.GetReceiverNoExist(outAccountId, inAccountId))
                    {
                        log.AppendLine(string.Format("　グループ番号 = {0}, 出金口座コード = {1}, 入金口座コード = {2}\n　　　【Message】{3}", dr["グループ番号"].ToString(), drAccount["出金口座コード"].ToString(), drAccount["入金口座コード"].ToString(), "受取人番号が存在しない"));
                        continue;
                    }
                    //通知預金支払グループ明細テーブルにデータを登録する
                    sqlStatement = new PBSSQLStatement();
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, dr["グループ番号"].ToString()));//グループ番号 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, outAccountId));//出金口座ID 
                    sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, inAccountId));//入金口座ID 
                    sqlStatement.Sql = "INSERT INTO T_Group_Detail_Paid ( Group_NO, Out_Account_ID, In_Account_ID  )VALUES (?, ?, ?)";
                    this.tmpNewDb.ExecuteSql(sqlStatement);
                }
            }

            if (log.ToString() != "")
            {
                this.isUnconformityData = true;
                StringBuilder logpre = new StringBuilder();
                logpre.AppendLine("■ 不整合データの為、移行対象外データ(通知預金支払グループ明細テーブル) ■");
                logpre.Append(log.ToString());
                logpre.Append("　End");
                DBMoveLog.WriteLog(LogLevel.Error, logpre.ToString());
            }

            this.tmpNewDb.CommitTransaction();

            DBMoveLog.WriteLog(LogLevel.Info, "【End  】通知預金支払グループ明細テーブル移行");

            return true;
        }
        #endregion

        #region private 口座テーブルから情報を取る
        /// <summary>
        /// Looks one account up by code in the new database. It returns the account's ID, type,
        /// per-transfer flag, and the deposit kind class from M_Yokin_Kind. When no row matches, it
        /// returns false and leaves every ref argument unchanged. Because of the inner join, this
        /// also happens for accounts whose Yokin_Kind_CD has no M_Yokin_Kind row. If several rows
        /// match, the first is used.
        /// </summary>
        private bool GetAccountInfo(string accountCd, ref int accountId, ref string accountDIV, ref string eachTransferFlag, ref string yokinKindDIV)
        {
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            sb = new StringBuilder();
            sqlStatement = new PBSSQLStatement();
            sb.Append("SELECT");
            sb.Append(" M_Account.Account_ID,");
            sb.Append(" M_Account.Account_DIV,");
            sb.Append(" M_Account.Yokin_Kind_CD,");
            sb.Append(" M_Account.Each_Transfer_Flag,");
            sb.Append(" M_Yokin_Kind.Yokin_Kind_DIV ");
            sb.Append("FROM");
            sb.Append(" M_Account");
            sb.Append(" INNER JOIN M_Yokin_Kind");
            sb.Append("  ON M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD ");
            sb.Append("WHERE");
            sb.Append(" M_Account.Account_CD = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, accountCd));
            sqlStatement.Sql = sb.ToString();
            DataTable dt = new DataTable("Account");

            //口座情報マスタからデータを取得する
            this.tmpNewDb.FillDataTable(dt, sqlStatement);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            // The direct cast needs Account_ID to come back as an Int32; any other numeric type
            // throws InvalidCastException.
            accountId = (int)dt.Rows[0]["Account_ID"];
            accountDIV = dt.Rows[0]["Account_DIV"].ToString();
            eachTransferFlag = dt.Rows[0]["Each_Transfer_Flag"].ToString();
            yokinKindDIV = dt.Rows[0]["Yokin_Kind_DIV"].ToString();
            return true;
        }
        #endregion

        #region private 受取人番号マスタに存在チェック
        /// <summary>
        /// Returns true when M_Receiver_NO holds at least one row from outAccountId to inAccountId.
        /// The receiver number itself is not returned.
        /// </summary>
        private bool GetReceiverNoExist(int outAccountId, int inAccountId)
        {
            StringBuilder sb = new StringBuilder();
            PBSSQLStatement sqlStatement = new PBSSQLStatement();

            sb = new StringBuilder();
            sqlStatement = new PBSSQLStatement();
            sb.Append("SELECT");
            sb.Append(" Receiver_NO ");
            sb.Append("FROM");
            sb.Append(" M_Receiver_NO ");
            sb.Append("WHERE");
            sb.Append(" From_Account_ID = ?");
            // Each parameter is added right after its placeholder is appended, so the binding
            // order matches the order of the ? marks.
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, outAccountId));
            sb.Append(" AND To_Account_ID = ?");
            sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, inAccountId));
            sqlStatement.Sql = sb.ToString();
            DataTable dt = new DataTable("M_Receiver_NO");

            //受取人番号マスタからデータを取得する
            this.tmpNewDb.FillDataTable(dt, sqlStatement);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
