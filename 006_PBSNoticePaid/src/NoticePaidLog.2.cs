/*
 * Writes log entries through one PBSLog object, created once in a static field for the name of the
 * assembly that contains this class.
 */
using System.Diagnostics;
using TorreVan;

namespace PBS_NoticePaid
{
    /// <summary>
    /// ｶｽﾀﾑﾛｸﾞ用ｸﾗｽ
    /// </summary>
    static class NoticePaidLog
    {
        private static PBSLog  log = PBSBusiness.GetLogObject(
            new StackFrame(true).GetMethod().ReflectedType.Assembly.GetName().Name);

        /// <summary>ﾛｸﾞ書込み</summary>
        internal static void WriteLog(LogLevel logLevel, string contents)
        {
            log.WriteLog(logLevel, contents);
        }
    }
}
