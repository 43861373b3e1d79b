/*
 * Wraps the PCBank library calls for transfer fees, logon user security, bank groups and branch
 * groups. Each result is copied into this program's own PBS types and cached in a static field, so
 * after a successful load the library is not called again for that data. A null cache field means
 * the data is not yet loaded or the last load failed, and a failed load leaves errorMessage set to
 * the library's MessegeResult; every public loader clears errorMessage first. The class also opens
 * the bank and branch search form and keeps the chosen entry in serchedBankInfo. All state is
 * static and shared by every caller, with no locking.
 */
using System;
using System.Collections.Generic;

using PCBank.FBWCommon;
using PCBank.FBWAnserIkou;

namespace TorreVan
{
    /// <summary>
    /// FBW用のPBSでは使用できない全銀協画面・処理を呼び出します。
    /// FBWＶ３のTorreVanのPCBank.TorreVan　→　[PCBank](DLL)
    /// </summary>
    public static class PBSZenginFunction
    {
        #region メンバ


        /// <summary>ログオンユーザー情報</summary>
        private static PBSUserInfo logOnUserInfo;

        /// <summary>取得に失敗した時の、メッセージが入ります</summary>
        private static string errorMessage;

        /// <summary>振込を行う金融機関の手数料情報</summary>
        private static PBSChargeInfo bankTransferFeeInfo;

        /// <summary>金融機関グループ一覧情報</summary>
        private static List<PBSBankGroupInfo> bankGroupInfoList;

        /// <summary>支店グループ一覧情報</summary>
        private static List<PBSBranchGroupInfo> branchGroupInfoList;

        /// <summary>手数料一覧情報</summary>
        private static List<PBSChargeInfo> transferFeeInfoList;

        /// <summary>検索画面で選択された金融機関情報</summary>
        private static PBSZenginBankInformation serchedBankInfo = null;

        /// <summary>検索モード：金融機関・支店</summary>
        private static short selectModeBankBranch = 0;

        /// <summary>検索モード：金融機関のみ</summary>
        private static short selectModeBank = 1;
        #endregion

        #region 戻り値
        /// <summary>
        /// ログオンユーザー情報取得
        /// </summary>
        public static PBSUserInfo LogOnUserInfo
        {
            // Returns the cached object itself, not a copy, so changes made through it alter what
            // later callers see. Before a successful load it returns null.
            get { return logOnUserInfo; }
        }

        /// <summary>
        /// 取得に失敗した時の、メッセージを取得
        /// </summary>
        public static string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// 振込を行う金融機関の手数料情報取得
        /// </summary>
        public static PBSChargeInfo BankTransferFeeInfo
        {
            get { return bankTransferFeeInfo; }
        }

        /// <summary>
        /// 金融機関グループ一覧情報取得
        /// </summary>
        public static List<PBSBankGroupInfo> BankGroupInfoList
        {
            // Returns the cached list itself, so adding or removing entries changes the cache that
            // GetBankGroupInfo will keep returning.
            get { return bankGroupInfoList; }
        }

        /// <summary>
        /// 金融機関、金融機関・支店検索時に選択した金融機関情報を返却
        /// </summary>
        public static PBSZenginBankInformation SerchedBankInfo
        {
            // Holds the result of the most recent search; it is null after a cancelled or failed
            // search.
            get { return serchedBankInfo; }
        }

        /// <summary>
        /// 支店グループ一覧情報取得
        /// </summary>
        public static List<PBSBranchGroupInfo> BranchGroupInfoList
        {
            get { return branchGroupInfoList; }
        }
        #endregion


        #region メソッド
        /// <summary>
        /// 指定した金融機関の振込手数料情報を取得します。
        /// このメソッド内で全銀手数料一覧情報取得(GetTransferFeeInfo())を一度だけ実行し、
        /// 引数の金融機関を手数料一覧情報からチェックします。
        /// </summary>
        /// <param name="bankCD">調べたい金融機関コード</param>
        /// <returns>true:成功　false;失敗</returns>
        public static bool GetTransferFeeInfo(string bankCD)
        {
            errorMessage = "";
            // 手数料一覧情報を取得してない場合は取得
            if (transferFeeInfoList == null)
            {
                // Loads the full fee list on the first call only. After a failed load the list
                // stays null, so the next call tries again.
                if (!GetTransferFeeInfo())
                {
                    return false;
                }
            }
            else
            {
                FunctionLog.WriteLog(LogLevel.Debug, "☆手数料情報取得済み☆");
            }

            // 入力された金融機関データが手数料一覧情報の中に存在するかどうかのチェック
            bankTransferFeeInfo = null;
            // Linear search that stops at the first entry whose BankCode equals bankCD exactly,
            // using ordinal string comparison with no trimming or padding.
            foreach (PBSChargeInfo tmp in transferFeeInfoList)
            {
                if (tmp.BankCode == bankCD)
                {
                    bankTransferFeeInfo = tmp;
                    break;
                }
            }

            // 一番最初に取得する金融機関一覧情報に存在しない金融機関が来た時の対応
            // 中止となっている金融機関も出ます
            if (bankTransferFeeInfo == null)
            {
                FunctionLog.WriteLog(LogLevel.Error, "手数料情報取得（金融機関指定）(GetTransferFeeInfo)　失敗");
                FunctionLog.WriteLog(LogLevel.Error, "指定された金融機関(" + bankCD + ")の手数料情報はありません。");
            }
            // Returns true even when the bank was not found; that case is only logged, so a caller
            // must check BankTransferFeeInfo for null. False means only that the list could not be
            // loaded.
            return true;
        }

        /// <summary>
        /// 手数料情報を取得します。このメソッドでfieldに一度だけ情報取得を行います。
        /// </summary>
        private static bool GetTransferFeeInfo()
        {
            GetChargeInfo info = new GetChargeInfo();
            if (!info.GetInfo())
            {
                // Keeps the cache null so the next GetTransferFeeInfo(bankCD) call retries the
                // load.
                transferFeeInfoList = null;
                errorMessage = info.MessegeResult;
                FunctionLog.WriteLog(LogLevel.Error, "手数料情報取得(GetTransferFeeInfo)　失敗");
                FunctionLog.WriteLog(LogLevel.Error, errorMessage);
                return false;
            }

            // FBW専用手数料情報を持つクラスに移し変え
            transferFeeInfoList = new List<PBSChargeInfo>();
            foreach (GetChargeInfo.strChargeInfo tmp in info.ChargeInfo)
            {
                PBSChargeInfo swap = new PBSChargeInfo();
                swap.BankCode = tmp.BankCode;
                swap.MinimumCharge = tmp.MinimumCharge;
                swap.CalcType = tmp.CalcType;
                // Each of the three fee tables (dd, dt, t) is converted separately into its own
                // five-entry list.
                swap.ChargeFeeInfoList_dd = ConvertFeeInfo(tmp.ChargeFeeInfo_dd);
                swap.ChargeFeeInfoList_dt = ConvertFeeInfo(tmp.ChargeFeeInfo_dt);
                swap.ChargeFeeInfoList_t = ConvertFeeInfo(tmp.ChargeFeeInfo_t);
                transferFeeInfoList.Add(swap);
            }
            return true;
        }

        /// <summary>
        /// ChargeFeeInfo(基準金額と手数料)のクラス変更
        /// </summary>
        /// <param name="zennginnChargeFeeInfo">全銀手数料情報クラスに定義された構造体（strChargeFeeInfo)</param>
        /// <returns>FBW専用手数料情報を持つクラスに移し変えた、手数料情報リスト</returns>
        private static List<PBSChargeFeeInfo> ConvertFeeInfo(GetChargeInfo.strChargeFeeInfo zennginnChargeFeeInfo)
        {
            // Expands the fixed five pairs BaseMoney1..5/ChargeFee1..5 into a list in that order,
            // so index 0 holds pair 1 and index 4 holds pair 5.
            List<PBSChargeFeeInfo> list = new List<PBSChargeFeeInfo>();
            PBSChargeFeeInfo swap = new PBSChargeFeeInfo();
            swap.BaseMoney = zennginnChargeFeeInfo.BaseMoney1;
            swap.ChargeFee = zennginnChargeFeeInfo.ChargeFee1;
            list.Add(swap);

            swap = new PBSChargeFeeInfo();
            swap.BaseMoney = zennginnChargeFeeInfo.BaseMoney2;
            swap.ChargeFee = zennginnChargeFeeInfo.ChargeFee2;
            list.Add(swap);

            swap = new PBSChargeFeeInfo();
            swap.BaseMoney = zennginnChargeFeeInfo.BaseMoney3;
            swap.ChargeFee = zennginnChargeFeeInfo.ChargeFee3;
            list.Add(swap);

            swap = new PBSChargeFeeInfo();
            swap.BaseMoney = zennginnChargeFeeInfo.BaseMoney4;
            swap.ChargeFee = zennginnChargeFeeInfo.ChargeFee4;
            list.Add(swap);

            swap = new PBSChargeFeeInfo();
            swap.BaseMoney = zennginnChargeFeeInfo.BaseMoney5;
            swap.ChargeFee = zennginnChargeFeeInfo.ChargeFee5;
            list.Add(swap);

            // 取得データの中に金融機関中止の情報も入って来てしまうので
            // データが正しいかどうかのチェック
            for (int loop = 0; loop < list.Count - 1; loop++)
            {
                // 取得データ内に『基準金額99999999999』が存在した場合、
                // 以降の基準金額と手数料をその値で埋める。
                if (list[loop].BaseMoney == 99999999999)
                {
                    // Copies a tier whose BaseMoney is 99999999999 into the next one. Because the
                    // copy has the same BaseMoney, the next pass copies it again, so every later
                    // tier ends up equal to the first such tier. Example: bases 30000,
                    // 99999999999, 0, 0, 0 with fees 220, 440, 0, 0, 0 become bases 30000 followed
                    // by four 99999999999 values, with fees 220, 440, 440, 440, 440. The loop
                    // stops at Count - 1, so the fifth tier is only ever a target.
                    list[loop + 1].BaseMoney = list[loop].BaseMoney;
                    list[loop + 1].ChargeFee = list[loop].ChargeFee;
                }
            }
            return list;
        }


        /// <summary>
        /// 金融機関検索のみの画面を呼び出します。
        /// </summary>
        /// <returns>選択された金融機関のデータ</returns>
        public static bool SerchBankInfo()
        {
            // Mode 1 (selectModeBank) asks the form for a bank only.
            return ShowBankBranchInfo(selectModeBank);
        }

        /// <summary>
        /// 金融機関・支店検索画面を呼び出します。
        /// </summary>
        /// <returns>選択された金融機関の情報</returns>
        public static bool SerchBankBranchInfo()
        {
            // Mode 0 (selectModeBankBranch) asks the form for a bank and a branch.
            return ShowBankBranchInfo(selectModeBankBranch);
        }

        /// <summary>
        /// 金融機関・支店検索画面の表示をします。
        /// </summary>
        /// <returns>選択された金融機関のデータ</returns>
        private static bool ShowBankBranchInfo(short serchMode)
        {
            errorMessage = "";

            // 画面インスタンスを作成
            FMZ_0007 bankBranchform = new FMZ_0007();

            // 画面モード取得
            bankBranchform.SelectMode = serchMode;

            // 金融機関情報の呼び出し
            if (!bankBranchform.ShowSelectBankBranch())
            {
                serchedBankInfo = null;
                // A false result from the form clears any earlier selection and returns false.
                return false;
            }

            // ① 金融機関+支店,「OK」ボタン押下時
            // ・金融機関特定情報－支店
            // ② 支店のみ
            // ・支店のみの特定情報－支店
            // ③ 金融機関＋支店，「CLOSE」ボタン押下時
            // ・金融機関のみの特定情報－支店
            switch (bankBranchform.ButtonResult)
            {
                // 「取消」ボタン押下時
                case 0:
                    // ButtonResult 0 clears the selection, but the method still returns true, so
                    // callers must check SerchedBankInfo for null. A value other than 0, 1 or 2
                    // matches no case and leaves serchedBankInfo holding whatever the previous
                    // search stored.
                    serchedBankInfo = null;
                    break;
                // 「OK」ボタン押下時,「CLOSE」ボタン押下
                case 1:
                case 2:
                    // Results 1 and 2 both build a new entry with the bank code and the bank
                    // names, cut by PBSCommon.GetCutLengthData to 12 characters for kanji and 15
                    // for kana.
                    serchedBankInfo = new PBSZenginBankInformation();
                    serchedBankInfo.BankCD = bankBranchform.BankCode;
                    serchedBankInfo.BankName = PBSCommon.GetCutLengthData(bankBranchform.BankNameKanji, 12);
                    serchedBankInfo.BankNameKana = PBSCommon.GetCutLengthData(bankBranchform.BankNameKana, 15);
                    // 「OK」ボタン押下時
                    if (bankBranchform.ButtonResult == 2)
                    {
                        // Branch data is copied only for result 2. With result 1 the branch fields
                        // keep their empty-string defaults.
                        serchedBankInfo.BranchNO = bankBranchform.BranchCode;
                        serchedBankInfo.BranchName = PBSCommon.GetCutLengthData(bankBranchform.BranchNameKanji, 12);
                        serchedBankInfo.BranchNameKana = PBSCommon.GetCutLengthData(bankBranchform.BranchNameKana, 15);
                    }
                    break;
            }
            return true;
        }





        /// <summary>
        /// 全銀協ログオンユーザー情報取得
        /// PCBank.TorreVan→他フォームはこのメソッド使ってた。
        /// </summary>
        /// <param name="userID">取得するユーザーID(変更されません)</param>
        public static bool GetUserSecurityInfo(string userID)
        {
            errorMessage = "";
            // The cached user is reused whatever userID is passed. Once a user has been loaded, a
            // later call with a different ID returns true without fetching that user.
            if (logOnUserInfo == null)
            {
                // 情報取得
                GetUserInfo info = new GetUserInfo();
                info.GetUserID = userID;
                if (!info.GetInfo())
                {
                    // errorMessage and the null cache are left for the caller, and the next call
                    // will try the fetch again.
                    errorMessage = info.MessegeResult;
                    FunctionLog.WriteLog(LogLevel.Error, "利用者セキュリティ情報取得(GetUserSecurityInfo)　失敗");
                    FunctionLog.WriteLog(LogLevel.Error, errorMessage);
                    logOnUserInfo = null;
                    return false;
                }

                // FBW専用ログオンユーザー情報を持つクラスに移し変え
                logOnUserInfo = new PBSUserInfo();
                logOnUserInfo.UserID = info.UserInfo.UserID;
                logOnUserInfo.UserName = info.UserInfo.UserName;
                logOnUserInfo.Password = info.UserInfo.Password;
                logOnUserInfo.AdminKengen = info.UserInfo.AdminKengen;
                logOnUserInfo.ReferKengen = info.UserInfo.ReferKengen;
                logOnUserInfo.TransKengen = info.UserInfo.TransKengen;
                logOnUserInfo.EachTransKengen = info.UserInfo.EachTransKengen;
                logOnUserInfo.KenriPassword = info.UserInfo.KenriPassword;
            }
            else
            {
                FunctionLog.WriteLog(LogLevel.Debug, "☆利用者セキュリティ情報取得済み☆");
            }
            return true;
        }

        /// <summary>
        /// 金融機関グループ情報取得
        /// </summary>
        public static bool GetBankGroupInfo()
        {
            errorMessage = "";

            // Fetched only while the cache is null. Once loaded, the list is reused and only a
            // Debug entry is written.
            if (bankGroupInfoList == null)
            {
                // 情報取得
                PCBank.FBWCommon.GetBankGroupInfo info = new PCBank.FBWCommon.GetBankGroupInfo();
                if (!info.GetInfo())
                {
                    errorMessage = info.MessegeResult;
                    FunctionLog.WriteLog(LogLevel.Error, "金融機関グループ情報(GetBankGroupInfo)　失敗");
                    FunctionLog.WriteLog(LogLevel.Error, errorMessage);
                    bankGroupInfoList = null;
                    return false;
                }

                // FBW専用金融機関グループ情報を持つクラスに移し変え
                bankGroupInfoList = new List<PBSBankGroupInfo>();
                foreach (PCBank.FBWCommon.GetBankGroupInfo.strBankGroupInfo tmp in info.BankGroupInfo)
                {
                    PBSBankGroupInfo swap = new PBSBankGroupInfo();
                    swap.GroupID = tmp.GroupID;
                    // A fresh list per group holds copies of that group's bank codes, taken from
                    // the library's array via AddRange.
                    swap.BankCDList = new List<String>();
                    swap.BankCDList.AddRange(tmp.BankCode);
                    bankGroupInfoList.Add(swap);
                }
            }
            else
            {
                FunctionLog.WriteLog(LogLevel.Debug, "☆金融機関グループ情報取得済み☆");
            }
            return true;
        }


        /// <summary>
        /// 支店グループ情報を取得します。
        /// </summary>
        /// <returns>true:成功　false:失敗</returns>
        public static bool GetBranchGroupInfo()
        {
            errorMessage = "";

            // Follows the same load-once pattern as the bank groups, but uses the
            // GetBranchGroupInfo class from PCBank.FBWAnserIkou rather than PCBank.FBWCommon.
            if (branchGroupInfoList == null)
            {
                // 情報取得
                PCBank.FBWAnserIkou.GetBranchGroupInfo info = new PCBank.FBWAnserIkou.GetBranchGroupInfo();
                if (!info.GetInfo())
                {
                    errorMessage = info.MessegeResult;
                    FunctionLog.WriteLog(LogLevel.Error, "支店グループ情報(GetBankGroupInfo)　失敗");
                    FunctionLog.WriteLog(LogLevel.Error, errorMessage);
                    branchGroupInfoList = null;
                    return false;
                }

                // FBW専用支店グループ情報を持つクラスに移し変え
                branchGroupInfoList = new List<PBSBranchGroupInfo>();
                foreach (PCBank.FBWAnserIkou.GetBranchGroupInfo.strBranchGroupInfo tmp in info.BranchGroupInfo)
                {
                    PBSBranchGroupInfo swap = new PBSBranchGroupInfo();
                    // Each entry carries the bank code, a From/To branch code pair and the
                    // TekiyouFlg and TekiyouYMD values, copied field by field.
                    swap.BankCode = tmp.BankCode;
                    swap.FromBranchCode = tmp.FromBranchCode;
                    swap.ToBranchCode = tmp.ToBranchCode;
                    swap.TekiyouFlg = tmp.TekiyouFlg;
                    swap.TekiyouYMD = tmp.TekiyouYMD;
                    branchGroupInfoList.Add(swap);
                }
            }
            else
            {
                FunctionLog.WriteLog(LogLevel.Debug, "☆支店グループ情報取得済み☆");
            }
            // Returns true both after a fresh load and when the cached list is reused.
            return true;
        }



        #endregion


    }
}
