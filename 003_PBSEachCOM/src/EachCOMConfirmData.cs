/*
 * Carries the settings for an execution-confirmation step: a list of confirmation screen entries
 * and the minimum and maximum length of the approval password, all stored exactly as the
 * properties receive them.
 */
using TorreVan;

namespace PBS_EachCOM
{
    /// <summary>
    /// 各行COMの実行確認データを保持するクラスです。
    /// </summary>
    internal class EachCOMConfirmData
    {
        /// <summary>
        /// Stays null until ConfirmScreenList is assigned; the constructor does not create a list.
        /// </summary>
        private System.Collections.Generic.List<string> confirmScreenList;                  // 実行確認画面リスト
        /// <summary>
        /// Both lengths default to 0 and the setters do no checks, so keeping the minimum no
        /// greater than the maximum is left to the code that sets them.
        /// </summary>
        private int approvalPasswordMinLen;                     // 承認パスワード最小桁数
        private int approvalPasswordLen;                        // 承認パスワード最大桁数

        internal EachCOMConfirmData()
        {
            EachCOMLog.LogObject.WriteLog(
                LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// 実行確認画面リスト
        /// </summary>
        internal System.Collections.Generic.List<string> ConfirmScreenList
        {
            set
            {
                this.confirmScreenList = value;
            }
            get
            {
                return this.confirmScreenList;
            }
        }

        /// <summary>
        /// 承認パスワード最小桁数
        /// </summary>
        internal int ApprovalPasswordMinLen
        {
            set
            {
                this.approvalPasswordMinLen = value;
            }
            get
            {
                return this.approvalPasswordMinLen;
            }
        }

        /// <summary>
        /// 承認パスワード最大桁数
        /// </summary>
        internal int ApprovalPasswordLen
        {
            set
            {
                this.approvalPasswordLen = value;
            }
            get
            {
                return this.approvalPasswordLen;
            }
        }

    }
}
