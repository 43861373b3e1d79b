/*
 * Gives the notice deposit screens one shared log object, obtained once when the class is first
 * used and keyed by this assembly's name. WriteLog forwards each entry to it with the given level.
 */
using TorreVan;

namespace PBS_NoticeDeposit
{
    static class NoticeDepositLog
    {
        #region メンバ

        #region "内部変数"

        /// <summary>
        /// ログ
        /// </summary>
        private static PBSLog log = TorreVan.PBSBusiness.GetLogObject((new System.Diagnostics.StackFrame(true)).GetMethod().ReflectedType.Assembly.GetName().Name);

        #endregion

        #endregion

        #region メソッド

        internal static void WriteLog(LogLevel logLevel, string contents)
        {
            // ログ書き込み
            log.WriteLog(logLevel, contents);
        }

        #endregion
    }
}
