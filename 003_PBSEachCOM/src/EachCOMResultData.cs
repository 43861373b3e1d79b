/*
 * Carries the results of a COM run back to its caller: captured screen lines, the ComExecuteData
 * used for execution, detail records, balance entries and transfer-inquiry entries. Every field
 * starts as null and changes only through its property. A consumer must therefore treat a list
 * that was never assigned as absent, not empty. Constructing an instance logs a TRACE entry
 * through EachCOMLog.
 */
using System.Collections.Generic;
using COMIF;

namespace PBS_EachCOM
{
    /// <summary>
    /// 結果データ格納クラス
    /// </summary>
    internal class EachCOMResultData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal EachCOMResultData()
        {
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.TRACE, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// 画面取得情報プロパティ
        /// </summary>
        internal List<string> ScreenImageList
        {
            // Null until filled; the getter returns the stored list itself, so appending to it
            // changes this result.
            get { return this.screenImageList; }
            set { this.screenImageList = value; }
        }
        /// <summary>画面取得情報</summary>
        private List<string> screenImageList = null;

        /// <summary>
        /// COM実行用データプロパティ
        /// </summary>
        internal ComExecuteData COMExecData
        {
            get { return this.comExecData; }
            set { this.comExecData = value; }
        }
        /// <summary>COM実行用データ</summary>
        private ComExecuteData comExecData = null;

        /// <summary>
        /// 明細情報プロパティ
        /// </summary>
        internal List<DetailRecordBase> DetailData
        {
            // Typed as the base record type, so the list can hold any DetailRecordBase subtype.
            get { return this.detailData; }
            set { this.detailData = value; }
        }
        /// <summary>明細情報</summary>
        private List<DetailRecordBase> detailData = null;

        /// <summary>
        /// 残高情報プロパティ
        /// </summary>
        internal List<BalanceData> BalanceData
        {
            get { return this.balanceData; }
            set { this.balanceData = value; }
        }
        /// <summary>残高情報</summary>
        private List<BalanceData> balanceData = null;

        /// <summary>
        /// 振込照会情報プロパティ
        /// </summary>
        internal List<TransferInquiryData> TransferInquiryData
        {
            // Follows the same null-until-set rule as the other lists.
            get { return this.transferInquiryData; }
            set { this.transferInquiryData = value; }
        }
        /// <summary>振込照会情報</summary>
        private List<TransferInquiryData> transferInquiryData = null;
    }
}
