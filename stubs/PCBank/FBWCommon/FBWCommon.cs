// Stand-in for the sister "Zengin" (全銀) system's PCBank.FBWCommon (see README): user rights,
// transfer-fee tables and bank groups, read from the stand-in's own data file (PCBankData).
using System;
using System.Collections.Generic;

namespace PCBank.FBWCommon
{
    /// <summary>
    /// 振込手数料情報の取得。GetInfo() で全金融機関の手数料情報を ChargeInfo に入れる。
    /// </summary>
    public class GetChargeInfo
    {
        /// <summary>手数料表(5段階)。基準金額 99999999999 はストッパ(以降の段は同じ値)。</summary>
        public struct strChargeFeeInfo
        {
            /// <summary>基準金額1</summary>
            public long BaseMoney1;
            /// <summary>基準金額2</summary>
            public long BaseMoney2;
            /// <summary>基準金額3</summary>
            public long BaseMoney3;
            /// <summary>基準金額4</summary>
            public long BaseMoney4;
            /// <summary>基準金額5</summary>
            public long BaseMoney5;
            /// <summary>手数料1</summary>
            public long ChargeFee1;
            /// <summary>手数料2</summary>
            public long ChargeFee2;
            /// <summary>手数料3</summary>
            public long ChargeFee3;
            /// <summary>手数料4</summary>
            public long ChargeFee4;
            /// <summary>手数料5</summary>
            public long ChargeFee5;
        }

        /// <summary>金融機関1件の手数料情報。</summary>
        public struct strChargeInfo
        {
            /// <summary>金融機関コード</summary>
            public string BankCode;
            /// <summary>最低支払金額(これ未満の指定額からは手数料を差し引かない)</summary>
            public long MinimumCharge;
            /// <summary>計算方式(1:通常 2:基準金額に自段の手数料を加算 3:次段の手数料を加算)</summary>
            public short CalcType;
            /// <summary>同行同店</summary>
            public strChargeFeeInfo ChargeFeeInfo_dd;
            /// <summary>同行他店</summary>
            public strChargeFeeInfo ChargeFeeInfo_dt;
            /// <summary>他行</summary>
            public strChargeFeeInfo ChargeFeeInfo_t;
        }

        /// <summary>取得した手数料情報(データファイルの順)</summary>
        public List<strChargeInfo> ChargeInfo = new List<strChargeInfo>();

        /// <summary>失敗時のメッセージ(成功時は空文字)</summary>
        public string MessegeResult = "";

        /// <summary>
        /// 全金融機関の手数料情報を取得する。
        /// </summary>
        /// <returns>true:成功 false:失敗(MessegeResult に理由)</returns>
        public bool GetInfo()
        {
            MessegeResult = "";
            try
            {
                ChargeInfo = new List<strChargeInfo>(PCBankData.Load().Charges);
                return true;
            }
            catch (Exception ex)
            {
                ChargeInfo = new List<strChargeInfo>();
                MessegeResult = "手数料情報の取得に失敗しました。" + ex.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// 金融機関グループ情報の取得。同じグループの金融機関どうしは手数料上「同行他店」扱い。
    /// </summary>
    public class GetBankGroupInfo
    {
        /// <summary>金融機関グループ1件。</summary>
        public struct strBankGroupInfo
        {
            /// <summary>グループID</summary>
            public short GroupID;
            /// <summary>グループに属する金融機関コード</summary>
            public string[] BankCode;
        }

        /// <summary>取得した金融機関グループ</summary>
        public List<strBankGroupInfo> BankGroupInfo = new List<strBankGroupInfo>();

        /// <summary>失敗時のメッセージ(成功時は空文字)</summary>
        public string MessegeResult = "";

        /// <summary>
        /// 金融機関グループ情報を取得する。
        /// </summary>
        /// <returns>true:成功 false:失敗(MessegeResult に理由)</returns>
        public bool GetInfo()
        {
            MessegeResult = "";
            try
            {
                BankGroupInfo = PCBankData.Load().BankGroups;
                return true;
            }
            catch (Exception ex)
            {
                BankGroupInfo = new List<strBankGroupInfo>();
                MessegeResult = "金融機関グループ情報の取得に失敗しました。" + ex.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// 利用者(ログオンユーザー)のセキュリティ情報の取得。GetUserID を設定して GetInfo() を呼ぶ。
    /// </summary>
    public class GetUserInfo
    {
        /// <summary>利用者1件。権限は 1 が有り。</summary>
        public struct strUserInfo
        {
            /// <summary>利用者ID</summary>
            public string UserID;
            /// <summary>利用者名</summary>
            public string UserName;
            /// <summary>ログオンパスワード</summary>
            public string Password;
            /// <summary>権利(資金移動)パスワード</summary>
            public string KenriPassword;
            /// <summary>管理者権限</summary>
            public short AdminKengen;
            /// <summary>取引口座照会権限</summary>
            public short ReferKengen;
            /// <summary>振込・振替権限</summary>
            public short TransKengen;
            /// <summary>都度指定振込権限</summary>
            public short EachTransKengen;
        }

        /// <summary>取得する利用者ID(完全一致)</summary>
        public string GetUserID = "";

        /// <summary>取得した利用者情報</summary>
        public strUserInfo UserInfo;

        /// <summary>失敗時のメッセージ(成功時は空文字)</summary>
        public string MessegeResult = "";

        /// <summary>
        /// GetUserID の利用者情報を取得する。
        /// </summary>
        /// <returns>true:成功 false:利用者が居ない、または読み込み失敗(MessegeResult に理由)</returns>
        public bool GetInfo()
        {
            MessegeResult = "";
            UserInfo = new strUserInfo();
            try
            {
                foreach (strUserInfo user in PCBankData.Load().Users)
                {
                    if (user.UserID == GetUserID)
                    {
                        UserInfo = user;
                        return true;
                    }
                }
                MessegeResult = string.Format("利用者ID({0})は登録されていません。", GetUserID);
                return false;
            }
            catch (Exception ex)
            {
                MessegeResult = "利用者情報の取得に失敗しました。" + ex.Message;
                return false;
            }
        }
    }
}
