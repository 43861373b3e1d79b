/*
 * Adds a credit account name, empty by default, to the AccountInformation base type.
 */
using System.Text;

namespace PBS_COMInterface
{
    /// <summary>
    /// COMｲﾝﾀｰﾌｪｰｽ
    /// 貸方科目情報
    /// </summary>
    internal class InAccountInformation : AccountInformation
    {
        /// <summary>貸方科目名称</summary>
        private string accountName = "";

        /// <summary>
        /// 貸方科目名称
        /// </summary>
        internal string AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ出力
        /// </summary>
        /// <returns></returns>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Only AccountName is written and nothing from the base type appears, so the output is
            // AccountName= followed by the name.
            sb.AppendFormat("AccountName={0}", accountName);

            return sb.ToString();
        }
    }
}
