/*
 * Holds one bank and branch chosen in the search form. ShowBankBranchInfo in PBSZenginFunction
 * fills it and exposes it through SerchedBankInfo; the class itself is a plain holder with get/set
 * properties over string fields.
 */
namespace TorreVan
{
    /// <summary>
    /// 金融機関情報クラス
    /// FBW_Functionの金融機関情報クラスと差し替え可能な処理の場合、ほぼ同様の事が行えます。
    /// </summary>
    public class PBSZenginBankInformation
    {
        #region プロパティ
        /// <summary>
        /// 金融機関コードを設定します。
        /// </summary>
        public string BankCD
        {
            // Setters store any value, null included, without checking length. The 12- and
            // 15-character limits are applied by the caller through PBSCommon.GetCutLengthData
            // before assignment.
            set { this.bankCD = value; }
            // Returns an empty string until a value is set.
            get { return this.bankCD; }
        }

        /// <summary>
        /// 金融機関名を設定します。
        /// </summary>
        public string BankName
        {
            set { this.bankName = value; }
            get { return this.bankName; }
        }

        /// <summary>
        /// 金融機関名カナを設定します。
        /// </summary>
        public string BankNameKana
        {
            set { this.bankNameKana = value; }
            get { return this.bankNameKana; }
        }

        /// <summary>
        /// 支店番号を設定します。
        /// </summary>
        public string BranchNO
        {
            // The branch properties stay empty strings when the search only set the bank, since
            // every field starts as an empty string rather than null.
            set { this.branchNO = value; }
            get { return this.branchNO; }
        }

        /// <summary>
        /// 支店名を設定します。
        /// </summary>
        public string BranchName
        {
            set { this.branchName = value; }
            get { return this.branchName; }
        }

        /// <summary>
        /// 支店名カナを設定します。
        /// </summary>
        public string BranchNameKana
        {
            set { this.branchNameKana = value; }
            get { return this.branchNameKana; }
        }
        #endregion

        #region フィールド
        /// <summary>金融機関コード</summary>
        private string bankCD = "";
        /// <summary>金融機関名－漢字、12文字。取得用</summary>
        private string bankName = "";
        /// <summary>金融機関名カナ、15文字。取得用</summary>
        private string bankNameKana = "";
        /// <summary>支店番号</summary>
        private string branchNO = "";
        /// <summary>支店名－漢字、12文字。取得用</summary>
        private string branchName = "";
        /// <summary>支店名カナ、15文字。取得用</summary>
        private string branchNameKana = "";

        #endregion
    }
}
