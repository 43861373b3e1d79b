/*
 * Describes a query and carries its account list: a group number, a list of
 * COMInterfaceTargetAccount entries and, depending on the constructor, a balance-inquiry kind, a
 * settlement date string or an integer result group number. Each constructor fills only its own
 * subset of fields and leaves the rest at their initial values. ToString writes every field and
 * lists each account through that account's own ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PBS_COMInterface
{
    /// <summary>
    /// COMｲﾝﾀｰﾌｪｰｽ
    /// 検索結果ｸﾗｽ(指定した科目の財務情報及び残高情報)
    /// </summary>
    public class COMInterfaceTarget
    {
        /// <summary>検索結果ｸﾞﾙｰﾌﾟｺｰﾄﾞ</summary>
        private int resultGroupNO;
        /// <summary>ｸﾞﾙｰﾌﾟｺｰﾄﾞ</summary>
        private string groupNO = "";
        /// <summary>決算処理日付</summary>
        private string desDate = "";
        /// <summary>指定科目ののリスト</summary>
        private List<COMInterfaceTargetAccount> targetAccountList
                = new List<COMInterfaceTargetAccount>();
        /// <summary>残高取引区分</summary>
        private COMInterfaceBalanceInquiry isBalanceInquiry;

        /// <summary>
        /// 検索結果ｸﾞﾙｰﾌﾟｺｰﾄﾞ
        /// </summary>
        public int ResultGroupNO
        {
            get { return resultGroupNO; }
            set { resultGroupNO = value; }
        }

        /// <summary>
        /// ｸﾞﾙｰﾌﾟｺｰﾄﾞ
        /// </summary>
        public string GroupNO
        {
            get { return groupNO; }
            set { groupNO = value; }
        }

        /// <summary>
        /// 決算処理日付
        /// </summary>
        public string DesDate
        {
            get { return desDate; }
            set { desDate = value; }
        }

        /// <summary>
        /// 残高取引区分
        /// </summary>
        public COMInterfaceBalanceInquiry IsBalanceInquiry
        {
            // Unless the three-argument balance constructor or this setter assigns it, the value
            // is the enum's default (zero) value.
            get { return isBalanceInquiry; }
            set { isBalanceInquiry = value; }
        }

        /// <summary>
        /// 指定科目ののリスト
        /// </summary>
        public List<COMInterfaceTargetAccount> TargetAccountList
        {
            get { return targetAccountList; }
            // The list is kept by reference, so the caller and this object share it; a null here
            // makes ToString throw at the Count check.
            set { targetAccountList = value; }
        }

        /// <summary>
        /// 残高取引区分の定数
        /// </summary>
        public static class IsBalanceInquiryType
        {
            /// <summary>残高照会（当日）</summary>
            public const COMInterfaceBalanceInquiry IsBalanceInquiry = COMInterfaceBalanceInquiry.Thedate;
        }

        /// <summary>
        /// ﾃﾞﾌｫﾙﾄｺﾝｽﾄﾗｸﾀ
        /// </summary>
        [Obsolete]
        public COMInterfaceTarget() { }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="groupNO">ｸﾞﾙｰﾌﾟｺｰﾄﾞ</param>
        /// <param name="targetAccount">指定した科目のリスト</param>
        public COMInterfaceTarget(string groupNO, List<COMInterfaceTargetAccount> targetAccount)
        {
            // Leaves resultGroupNO at 0, desDate empty and isBalanceInquiry at its default; the
            // list is stored as passed, not copied.
            this.groupNO = groupNO;
            this.targetAccountList = targetAccount;
        }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ(残高検索用)
        /// </summary>
        /// <param name="groupNO">ｸﾞﾙｰﾌﾟｺｰﾄﾞ</param>
        /// <param name="targetAccountList">指定した科目のリスト</param>
        /// <param name="balanceInquiry">残高取引区分</param>
        public COMInterfaceTarget(string groupNO, List<COMInterfaceTargetAccount> targetAccountList, COMInterfaceBalanceInquiry balanceInquiry)
        {
            this.groupNO = groupNO;
            this.targetAccountList = targetAccountList;
            this.isBalanceInquiry = balanceInquiry;
        }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ(決算日取得用)
        /// </summary>
        /// <param name="groupNO">ｸﾞﾙｰﾌﾟｺｰﾄﾞ</param>
        /// <param name="targetAccounList">指定した科目のリスト</param>
        /// <param name="desDate">決算処理日付</param>
        public COMInterfaceTarget(string groupNO, List<COMInterfaceTargetAccount> targetAccounList, string desDate)
        {
            // Settlement-date form: isBalanceInquiry stays at its default and resultGroupNO at 0.
            this.groupNO = groupNO;
            this.targetAccountList = targetAccounList;
            this.desDate = desDate;
        }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="groupNO">検索結果ｸﾞﾙｰﾌﾟｺｰﾄﾞ</param>
        /// <param name="targetAccounList">指定した科目のリスト</param>
        public COMInterfaceTarget(int groupNO, List<COMInterfaceTargetAccount> targetAccounList)
        {
            // The int argument goes to resultGroupNO, not to groupNO, which stays empty; the
            // argument's type alone picks this overload over the string one.
            this.resultGroupNO = groupNO;
            this.targetAccountList = targetAccounList;
        }

        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ出力
        /// </summary>
        /// <returns></returns>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("resultGroupNO={0}", resultGroupNO);
            sb.AppendFormat(",groupNO={0}", groupNO);
            for (int i = 0; i < targetAccountList.Count; i++)
            {
                // The tripled braces escape to literal braces around the account text. If index 0
                // holds an account built with ID 5, this prints
                // ,targetAccountList[0]={OutAccountID=5,InAccountID=0,...}; an empty list adds
                // nothing here.
                sb.AppendFormat(",targetAccountList[{0}]={{{1}}}", i, targetAccountList[i].ToString());
            }
            sb.AppendFormat(",desDate={0}", desDate);
            // An enum value formats as its member name, or as the number if no member matches.
            sb.AppendFormat(",isBalanceInquiry={0}", isBalanceInquiry);

            return sb.ToString();
        }
    }
}
