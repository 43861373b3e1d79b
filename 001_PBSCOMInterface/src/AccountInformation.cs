/*
 * Holds the bank, branch, deposit-kind and number details of one account as plain settable fields,
 * and renders them as one comma-separated key=value line for logging. Every property reads and
 * writes its backing field directly with no checks, so any field may be null. COMData reads these
 * kinds of values when it fills a COMIF.ComExecuteData, and it embeds this text in its own debug
 * log line.
 */
using System.Text;
using TorreVan;

namespace PBS_COMInterface
{
    /// <summary>
    /// 相手先口座情報のクラス
    /// </summary>
    class AccountInformation
    {
        #region フィールド
        /// <summary>
        /// Nullable, so an account with no ID stays distinct from an ID of 0; a null ID prints as
        /// an empty value in ToString.
        /// </summary>
        private int? accountID;
        private string accountCD;
        private string bankCD;
        private string bankName;
        private string branchNO;
        private string branchName;
        private string yokinKind;
        private string yokinKindName;
        private string yokinKindAccountNO;
        private string accountNO;
        #endregion フィールド

        #region プロパティ
        /// <summary>
        /// 口座ID
        /// </summary>
        internal int? AccountID
        {
            get { return this.accountID; }
            set { this.accountID = value; }
        }

        /// <summary>
        /// 口座コード
        /// </summary>
        internal string AccountCD
        {
            get { return accountCD; }
            set { accountCD = value; }
        }

        /// <summary>
        /// 銀行コード
        /// </summary>
        internal string BankCD
        {
            get { return bankCD; }
            set { bankCD = value; }
        }

        /// <summary>
        /// 銀行名称
        /// </summary>
        internal string BankName
        {
            get { return bankName; }
            set { bankName = value; }
        }

        /// <summary>
        /// 支店番号
        /// </summary>
        internal string BranchNO
        {
            get { return branchNO; }
            set { branchNO = value; }
        }

        /// <summary>
        /// 支店名称
        /// </summary>
        internal string BranchName
        {
            get { return branchName; }
            set { branchName = value; }
        }

        /// <summary>
        /// 預金種別
        /// </summary>
        internal string YokinKind
        {
            get { return yokinKind; }
            set { yokinKind = value; }
        }

        /// <summary>
        /// 預金種別名称
        /// </summary>
        internal string YokinKindName
        {
            get { return yokinKindName; }
            set { yokinKindName = value; }
        }

        /// <summary>
        /// 預金種別口座番号
        /// </summary>
        internal string YokinKindAccountNO
        {
            get { return yokinKindAccountNO; }
            set { yokinKindAccountNO = value; }
        }

        /// <summary>
        /// 口座番号
        /// </summary>
        internal string AccountNO
        {
            get { return accountNO; }
            set { accountNO = value; }
        }
        #endregion プロパティ
        #region メソッド
        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <returns>文字列</returns>
        public string ToString()
        {
            // Builds the line field by field in declaration order, with a comma before every entry
            // but the first, e.g. AccountID=5,AccountCD=A01,BankCD=0001,...; AppendFormat writes a
            // null argument as empty text, so unset fields appear as "Name=" instead of failing.
            StringBuilder sb = new StringBuilder();
            // Declared without override, so only calls made through a reference of this class or a
            // derived type bind to this method; a call through an object reference reaches
            // Object.ToString instead.
            sb.AppendFormat("AccountID={0}", this.accountID);
            sb.AppendFormat(",AccountCD={0}", this.accountCD);
            sb.AppendFormat(",BankCD={0}", this.bankCD);
            sb.AppendFormat(",BankName={0}", this.bankName);
            sb.AppendFormat(",BranchNO={0}", this.branchNO);
            sb.AppendFormat(",BranchName={0}", this.branchName);
            sb.AppendFormat(",YokinKind={0}", this.yokinKind);
            sb.AppendFormat(",YokinKindName={0}", this.yokinKindName);
            sb.AppendFormat(",YokinKindAccountNO={0}", this.yokinKindAccountNO);
            sb.AppendFormat(",AccountNO={0}", this.accountNO);
            return sb.ToString();
        }
        #endregion メソッド
    }
}
