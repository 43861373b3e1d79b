/*
 * Forwards leveled log messages to one shared log object, obtained once at type initialization for
 * this assembly's name, so callers such as the cancel warning in the detail form need no log
 * instance.
 */
using TorreVan;
using System.Diagnostics;

namespace PBS_Transfer
{
    /// <summary>
    /// 事業承継振込振替ログクラス
    /// </summary>
    internal static class TransferLog
    {
        #region メンバ変数
        /// <summary>
        /// ログオブジェクト
        /// </summary>
        private static PBSLog log = PBSBusiness.GetLogObject(new StackFrame(true).GetMethod().ReflectedType.Assembly.GetName().Name);
        #endregion

        #region メソッド

        /// <summary>
        /// ログの書き込みを行います
        /// </summary>
        /// <param name="level">出力するログレベル</param>
        /// <param name="logContent">ログに出力する内容</param>
        internal static void WriteLog(LogLevel level, string logContent)
        {
            log.WriteLog(level, logContent);
        }
        #endregion
    }
}
