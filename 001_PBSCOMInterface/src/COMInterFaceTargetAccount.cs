/*
 * Holds one account selection for a query: either numeric debit and credit IDs or string codes,
 * plus two branch numbers. One of three constructors sets the values, and plain properties then
 * read and write them. Fields a constructor does not set keep their defaults, 0 for the ints and
 * an empty string for the codes, so which values are filled shows which form was used. ToString
 * flattens all six values into one comma-separated line.
 */
using System.Text;

namespace PBS_COMInterface
{
    /// <summary>
    /// COMｲﾝﾀｰﾌｪｰｽ
    /// 指定科目情報
    /// </summary>
    public class COMInterfaceTargetAccount
    {
        /// <summary>借方科目ｺｰﾄﾞ</summary>
        private int outAccountID;

        /// <summary>貸方科目ｺｰﾄﾞ</summary>
        private int inAccountID;

        /// <summary>子科目枝番</summary>
        private int detailNO;

        /// <summary>孫科目枝番</summary>
        private int detailBranchNO;

        /// <summary>借方科目CD</summary>
        private string outAccountCD = "";

        /// <summary>貸方科目CD</summary>
        private string inAccountCD = "";

        /// <summary>
        /// 指定科目情報
        /// </summary>
        /// <param name="accountID">借方科目ｺｰﾄﾞ</param>
        public COMInterfaceTargetAccount(int accountID)
        {
            // Only the debit ID is set here; InAccountID, DetailNO and DetailBranchNO stay 0 and
            // both codes stay empty.
            this.outAccountID = accountID;
        }

        /// <summary>
        /// 指定科目情報
        /// </summary>
        /// <param name="outAccountID">借方科目ｺｰﾄﾞ</param>
        /// <param name="inAccountID">貸方科目ｺｰﾄﾞ</param>
        /// <param name="detailNO">子科目枝番</param>
        /// <param name="detailBranchNO">孫科目枝番</param>
        public COMInterfaceTargetAccount(int outAccountID, int inAccountID, int detailNO, int detailBranchNO)
        {
            // ID form: both code fields keep their empty-string initial values.
            this.outAccountID = outAccountID;
            this.inAccountID = inAccountID;
            this.detailNO = detailNO;
            this.detailBranchNO = detailBranchNO;
        }

        /// <summary>
        /// 指定科目情報
        /// </summary>
        /// <param name="outAccountCD">借方科目CD</param>
        /// <param name="inAccountCD">貸方科目CD</param>
        /// <param name="detailNO">子科目枝番</param>
        /// <param name="detailBranchNO">孫科目枝番</param>
        public COMInterfaceTargetAccount(string outAccountCD,
            string inAccountCD, int detailNO, int detailBranchNO)
        {
            // Code form: OutAccountID and InAccountID stay 0. The codes are stored as given with
            // no check, so a null argument replaces the empty default.
            this.outAccountCD = outAccountCD;
            this.inAccountCD = inAccountCD;
            this.detailNO = detailNO;
            this.detailBranchNO = detailBranchNO;
        }

        /// <summary>
        /// 借方科目ｺｰﾄﾞ
        /// </summary>
        public int OutAccountID
        {
            get { return outAccountID; }
            // Setters take any value, so after construction the object can hold both an ID and a
            // code at once.
            set { this.outAccountID = value; }
        }
        /// <summary>
        /// 貸方科目ｺｰﾄﾞ
        /// </summary>
        public int InAccountID
        {
            get { return inAccountID; }
            set { this.inAccountID = value; }
        }
        /// <summary>
        /// 借方科目CD
        /// </summary>
        public string OutAccountCD
        {
            get { return outAccountCD; }
            set { this.outAccountCD = value; }
        }
        /// <summary>
        /// 貸方科目CD
        /// </summary>
        public string InAccountCD
        {
            get { return inAccountCD; }
            set { this.inAccountCD = value; }
        }
        /// <summary>
        /// 子科目枝番
        /// </summary>
        public int DetailNO
        {
            get { return detailNO; }
            set { this.detailNO = value; }
        }
        /// <summary>
        /// 孫科目枝番
        /// </summary>
        public int DetailBranchNO
        {
            get { return detailBranchNO; }
            set { this.detailBranchNO = value; }
        }

        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ出力
        /// </summary>
        /// <returns></returns>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Writes the six fields in a fixed order, each as Name=value, with a comma before
            // every entry after the first; a null code prints as nothing. For example, new
            // COMInterfaceTargetAccount(5) gives
            // OutAccountID=5,InAccountID=0,OutAccountCD=,InAccountCD=,DetailNO=0,DetailBranchNO=0.
            sb.AppendFormat("OutAccountID={0}", outAccountID);
            sb.AppendFormat(",InAccountID={0}", inAccountID);
            sb.AppendFormat(",OutAccountCD={0}", outAccountCD);
            sb.AppendFormat(",InAccountCD={0}", inAccountCD);
            sb.AppendFormat(",DetailNO={0}", detailNO);
            sb.AppendFormat(",DetailBranchNO={0}", detailBranchNO);

            return sb.ToString();
        }
    }
}
