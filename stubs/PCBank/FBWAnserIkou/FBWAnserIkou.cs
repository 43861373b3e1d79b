// Stand-in for the sister "Zengin" (全銀) system's PCBank.FBWAnserIkou (see README): the
// migration ("移行") entry points DBMove calls — users, fee tables, start/end/rollback — and the
// branch groups, kept in the stand-in's own data file (PCBankData).
using System;
using System.Collections.Generic;
using System.IO;

using PCBank.FBWCommon;

namespace PCBank.FBWAnserIkou
{
    /// <summary>
    /// 移行: 利用者情報の登録。UserInfo を設定して SetInfo() を呼ぶ。
    /// </summary>
    public class SetUserInfo
    {
        /// <summary>利用者1件(GetUserInfo.strUserInfo と同じ形)。</summary>
        public struct strUserInfo
        {
            /// <summary>利用者ID(空文字なら利用者名から決める)</summary>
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

        /// <summary>登録する利用者</summary>
        public List<strUserInfo> UserInfo = new List<strUserInfo>();

        /// <summary>失敗時のメッセージ(成功時は空文字)</summary>
        public string MessegeResult = "";

        /// <summary>
        /// UserInfo の利用者を登録する。同じ利用者IDが既にあれば置き換え、無ければ追加する。
        /// <para>
        /// 移行元(旧システムのパスワードテーブル)には操作者名しか無く、UserID は空で渡される。
        /// 旧システムでは操作者名でログオンしていたので、UserID が空のときは利用者名(前後の空白を除く)を
        /// そのまま利用者IDにする。
        /// </para>
        /// 1件でも不正なら何も書かずに false を返す。
        /// </summary>
        /// <returns>true:成功 false:失敗(MessegeResult に理由)</returns>
        public bool SetInfo()
        {
            MessegeResult = "";
            if (UserInfo == null || UserInfo.Count == 0)
            {
                MessegeResult = "登録する利用者情報がありません。";
                return false;
            }
            try
            {
                PCBankData data = PCBankData.Load();
                foreach (strUserInfo source in UserInfo)
                {
                    string id = string.IsNullOrEmpty(source.UserID) ? (source.UserName ?? "").Trim() : source.UserID;
                    if (id == "")
                    {
                        MessegeResult = "利用者名が空の利用者は登録できません。";
                        return false;
                    }
                    if (!PCBankData.IsStorable(id) || !PCBankData.IsStorable(source.UserName)
                        || !PCBankData.IsStorable(source.Password) || !PCBankData.IsStorable(source.KenriPassword))
                    {
                        MessegeResult = string.Format("利用者({0})の情報にタブ・改行が含まれています。", id);
                        return false;
                    }

                    GetUserInfo.strUserInfo user = new GetUserInfo.strUserInfo();
                    user.UserID = id;
                    user.UserName = source.UserName ?? "";
                    user.Password = source.Password ?? "";
                    user.KenriPassword = source.KenriPassword ?? "";
                    user.AdminKengen = source.AdminKengen;
                    user.ReferKengen = source.ReferKengen;
                    user.TransKengen = source.TransKengen;
                    user.EachTransKengen = source.EachTransKengen;

                    int index = data.Users.FindIndex(u => u.UserID == id);
                    if (index >= 0)
                    {
                        data.Users[index] = user;
                    }
                    else
                    {
                        data.Users.Add(user);
                    }
                }
                data.Save();
                return true;
            }
            catch (Exception ex)
            {
                MessegeResult = "利用者情報の登録に失敗しました。" + ex.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// 移行: 振込手数料情報の登録。SetStart() → SetInfo()(ChargeInfo を設定して何度でも) → SetEnd()。
    /// SetStart で手数料表を空から作り直し始め、SetInfo で金融機関ごとに加え、SetEnd でデータファイルの
    /// 手数料表をまとめて置き換える。
    /// </summary>
    public class SetChargeInfo
    {
        /// <summary>手数料表(5段階、GetChargeInfo.strChargeFeeInfo と同じ形)。</summary>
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

        /// <summary>金融機関1件の手数料情報(GetChargeInfo.strChargeInfo と同じ形)。</summary>
        public struct strChargeInfo
        {
            /// <summary>金融機関コード</summary>
            public string BankCode;
            /// <summary>最低支払金額</summary>
            public long MinimumCharge;
            /// <summary>計算方式</summary>
            public short CalcType;
            /// <summary>同行同店</summary>
            public strChargeFeeInfo ChargeFeeInfo_dd;
            /// <summary>同行他店</summary>
            public strChargeFeeInfo ChargeFeeInfo_dt;
            /// <summary>他行</summary>
            public strChargeFeeInfo ChargeFeeInfo_t;
        }

        /// <summary>SetInfo() で登録する手数料情報</summary>
        public List<strChargeInfo> ChargeInfo = new List<strChargeInfo>();

        /// <summary>失敗時のメッセージ(成功時は空文字)</summary>
        public string MessegeResult = "";

        /// <summary>SetStart から SetEnd までに登録された手数料表(null は未開始)</summary>
        private List<GetChargeInfo.strChargeInfo> pending;

        /// <summary>
        /// 手数料情報の登録を始める。これまでの手数料表は SetEnd で今回登録した分に置き換わる。
        /// </summary>
        /// <returns>true:成功 false:データファイルが読めない</returns>
        public bool SetStart()
        {
            MessegeResult = "";
            try
            {
                PCBankData.Load();
                pending = new List<GetChargeInfo.strChargeInfo>();
                return true;
            }
            catch (Exception ex)
            {
                pending = null;
                MessegeResult = "手数料情報の登録開始に失敗しました。" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// ChargeInfo の手数料情報を加える。同じ金融機関コード・計算方式が既に登録済みなら置き換える。
        /// </summary>
        /// <returns>true:成功 false:未開始、または不正なデータ(MessegeResult に理由)</returns>
        public bool SetInfo()
        {
            MessegeResult = "";
            if (pending == null)
            {
                MessegeResult = "手数料情報の登録が開始されていません(SetStart 未実行)。";
                return false;
            }
            if (ChargeInfo == null || ChargeInfo.Count == 0)
            {
                MessegeResult = "登録する手数料情報がありません。";
                return false;
            }
            foreach (strChargeInfo source in ChargeInfo)
            {
                if (string.IsNullOrEmpty(source.BankCode) || !PCBankData.IsStorable(source.BankCode))
                {
                    MessegeResult = "金融機関コードが正しくありません。";
                    return false;
                }
            }
            foreach (strChargeInfo source in ChargeInfo)
            {
                GetChargeInfo.strChargeInfo charge = new GetChargeInfo.strChargeInfo();
                charge.BankCode = source.BankCode;
                charge.MinimumCharge = source.MinimumCharge;
                charge.CalcType = source.CalcType;
                charge.ChargeFeeInfo_dd = ToStored(source.ChargeFeeInfo_dd);
                charge.ChargeFeeInfo_dt = ToStored(source.ChargeFeeInfo_dt);
                charge.ChargeFeeInfo_t = ToStored(source.ChargeFeeInfo_t);

                int index = pending.FindIndex(c => c.BankCode == charge.BankCode && c.CalcType == charge.CalcType);
                if (index >= 0)
                {
                    pending[index] = charge;
                }
                else
                {
                    pending.Add(charge);
                }
            }
            return true;
        }

        /// <summary>
        /// 手数料情報の登録を終え、データファイルの手数料表を SetStart 以降に登録した分で置き換えて保存する。
        /// </summary>
        /// <returns>true:成功 false:未開始、または保存失敗</returns>
        public bool SetEnd()
        {
            MessegeResult = "";
            if (pending == null)
            {
                MessegeResult = "手数料情報の登録が開始されていません(SetStart 未実行)。";
                return false;
            }
            try
            {
                PCBankData data = PCBankData.Load();
                data.Charges = pending;
                data.Save();
                return true;
            }
            catch (Exception ex)
            {
                MessegeResult = "手数料情報の保存に失敗しました。" + ex.Message;
                return false;
            }
            finally
            {
                pending = null;
            }
        }

        /// <summary>手数料表を保存用の形に移す。</summary>
        private static GetChargeInfo.strChargeFeeInfo ToStored(strChargeFeeInfo f)
        {
            GetChargeInfo.strChargeFeeInfo fee = new GetChargeInfo.strChargeFeeInfo();
            fee.BaseMoney1 = f.BaseMoney1; fee.ChargeFee1 = f.ChargeFee1;
            fee.BaseMoney2 = f.BaseMoney2; fee.ChargeFee2 = f.ChargeFee2;
            fee.BaseMoney3 = f.BaseMoney3; fee.ChargeFee3 = f.ChargeFee3;
            fee.BaseMoney4 = f.BaseMoney4; fee.ChargeFee4 = f.ChargeFee4;
            fee.BaseMoney5 = f.BaseMoney5; fee.ChargeFee5 = f.ChargeFee5;
            return fee;
        }
    }

    /// <summary>
    /// 支店グループ情報の取得。適用フラグ 1 の組は(適用開始年月日以降)同一店扱い。
    /// </summary>
    public class GetBranchGroupInfo
    {
        /// <summary>支店グループ1件。</summary>
        public struct strBranchGroupInfo
        {
            /// <summary>金融機関コード</summary>
            public string BankCode;
            /// <summary>From支店コード</summary>
            public string FromBranchCode;
            /// <summary>To支店コード</summary>
            public string ToBranchCode;
            /// <summary>適用フラグ(1:適用)</summary>
            public short TekiyouFlg;
            /// <summary>適用開始年月日(yyyyMMdd、0 は常時)</summary>
            public long TekiyouYMD;
        }

        /// <summary>取得した支店グループ</summary>
        public List<strBranchGroupInfo> BranchGroupInfo = new List<strBranchGroupInfo>();

        /// <summary>失敗時のメッセージ(成功時は空文字)</summary>
        public string MessegeResult = "";

        /// <summary>
        /// 支店グループ情報を取得する。
        /// </summary>
        /// <returns>true:成功 false:失敗(MessegeResult に理由)</returns>
        public bool GetInfo()
        {
            MessegeResult = "";
            try
            {
                BranchGroupInfo = PCBankData.Load().BranchGroups;
                return true;
            }
            catch (Exception ex)
            {
                BranchGroupInfo = new List<strBranchGroupInfo>();
                MessegeResult = "支店グループ情報の取得に失敗しました。" + ex.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// 移行処理開始宣言: データファイルの控えを取る(以降の登録は AnserIkouRollback で取り消せる)。
    /// </summary>
    public class AnserIkouStart
    {
        /// <summary>
        /// 移行を開始する。前回の控えが残っていれば今の内容で取り直す。
        /// </summary>
        /// <returns>true:成功 false:控えを取れない</returns>
        public bool IkouStart()
        {
            try
            {
                PCBankData.EnsureDataFile();
                File.Copy(PCBankData.DataFilePath, PCBankData.BackupFilePath, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 移行処理終了宣言: 移行結果を確定し、控えを捨てる。
    /// </summary>
    public class AnserIkouEnd
    {
        /// <summary>
        /// 移行を終了する。
        /// </summary>
        /// <returns>true:成功 false:移行が開始されていない、または控えを消せない</returns>
        public bool IkouEnd()
        {
            try
            {
                if (!File.Exists(PCBankData.BackupFilePath))
                {
                    return false;
                }
                File.Delete(PCBankData.BackupFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 移行処理取消: 控えからデータファイルを戻し、移行中の登録を取り消す。
    /// </summary>
    public class AnserIkouRollback
    {
        /// <summary>
        /// 移行を取り消す。
        /// </summary>
        /// <returns>true:成功 false:控えが無い(移行が開始されていない)、または戻せない</returns>
        public bool IkouRollback()
        {
            try
            {
                if (!File.Exists(PCBankData.BackupFilePath))
                {
                    return false;
                }
                File.Copy(PCBankData.BackupFilePath, PCBankData.DataFilePath, true);
                File.Delete(PCBankData.BackupFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
