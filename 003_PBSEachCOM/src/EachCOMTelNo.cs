/*
 * Holds a main and a sub telephone number as strings, both starting empty and set through plain
 * properties, and logs a TRACE entry when an instance is created.
 */
namespace PBS_EachCOM
{
    /// <summary>
    /// 電話番号結果用データ
    /// </summary>
    internal class EachCOMTelNo
    {
        /// <summary>メイン電話番号</summary>
        private string mainTelNo = "";
        /// <summary>サブ電話番号</summary>
        private string subTelNo = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal EachCOMTelNo()
        {
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.TRACE, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// メイン電話番号 プロパティ
        /// </summary>
        internal string MainTelNo
        {
            // Stored as given with no format check; an unset number reads as an empty string, not
            // null.
            get { return this.mainTelNo; }
            set { this.mainTelNo = value; }
        }

        /// <summary>
        /// サブ電話番号 プロパティ
        /// </summary>
        internal string SubTelNo
        {
            get { return this.subTelNo; }
            set { this.subTelNo = value; }
        }
    }
}
