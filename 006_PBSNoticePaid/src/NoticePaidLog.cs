/*
 * Wraps one shared PBSLog that is created in the static constructor. WriteLog stamps the current
 * transaction ID onto the log before each write.
 */
using TorreVan;

namespace PBS_NoticePaid
{
    /// <summary>
    /// 通知支払ログ管理クラス
    /// </summary>
    static class NoticePaidLog
    {
        private static PBSLog defaultLog;
        /// <summary>
        /// 記録ログ
        /// </summary>
        internal static PBSLog DefaultLog
        {
            get { return NoticePaidLog.defaultLog; }
        }

        /// <summary>
        /// 通知支払のログを作成します。
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="message">ログに書き込む内容</param>
        internal static void WriteLog(LogLevel logLevel, string message)
        {
            // The transaction ID is set again on every call, so each entry carries the ID that is
            // current when it is written.
            defaultLog.TransactionID = PBSBusiness.Transaction.ID;
            defaultLog.Write(logLevel, message);
        }

        static NoticePaidLog()
        {
            // The static constructor runs before the first access to this class, so defaultLog is
            // set before WriteLog or DefaultLog can use it.
            defaultLog = PBSLog.CreateDefaultLog();
        }
    }
}
