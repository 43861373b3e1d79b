/*
 * Holds the withdrawal and deposit account IDs plus the deposit account holder name. Only code in
 * this assembly can create it, and callers can read the values but not change them; the
 * constructor just copies its three arguments.
 */
namespace PBS_UIBase
{
    /// <summary>
    /// 口座選択画面で選ばれた出金口座と入金口座の組です。
    /// </summary>
    public class PBSSelectAccountData
    {
        /// <summary>
        /// 口座の組を生成します。
        /// </summary>
        /// <param name="fromAccountID">出金口座の口座ID</param>
        /// <param name="toAccountID">入金口座の口座ID</param>
        /// <param name="inAccountName">入金口座の口座名義</param>
        internal PBSSelectAccountData(int fromAccountID, int toAccountID, string inAccountName)
        {
            this.FromAccountID = fromAccountID;
            this.ToAccountID = toAccountID;
            this.InAccountName = inAccountName;
        }

        /// <summary>出金口座の口座ID</summary>
        public int FromAccountID { get; private set; }

        /// <summary>入金口座の口座ID</summary>
        public int ToAccountID { get; private set; }

        /// <summary>入金口座の口座名義</summary>
        public string InAccountName { get; private set; }
    }
}
