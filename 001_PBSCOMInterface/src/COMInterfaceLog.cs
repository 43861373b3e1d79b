/*
 * Sends this assembly's log output through a single shared PBSLog, with one static method per
 * severity that forwards the text at a fixed LogLevel from DEBUG through FATAL.
 */
using System;
using System.Diagnostics;
using TorreVan;

namespace PBS_COMInterface
{
    /// <summary>
    /// COMｲﾝﾀｰﾌｪｰｽ
    /// ﾛｸﾞ出力ｸﾗｽ
    /// </summary>
    internal static class COMInterfaceLog
    {
        /// <summary>ﾛﾝｸﾞ出力オブジェクト</summary>
		private static PBSLog log = PBSBusiness.GetLogObject(new StackFrame(true).GetMethod().ReflectedType.Assembly.GetName().Name);

        /// <summary>
        /// ﾃﾞﾊﾞﾂｸﾞﾛｸﾞを出力します
        /// </summary>
        /// <param name="logContent">ﾛｸﾞに出力する内容</param>
        internal static void WriteDebugLog(String logContent)
        {
            // The shared log is created once, when the class is first used. The stack frame taken
            // in the static initializer belongs to this class, so the name passed to GetLogObject
            // is the name of the assembly holding COMInterfaceLog. If that call throws, the class
            // fails to initialize and every later call here fails too.
            log.WriteLog(LogLevel.DEBUG, logContent);
        }

        /// <summary>
        /// 情報ログを出力します
        /// </summary>
        /// <param name="logContent">ﾛｸﾞに出力する内容</param>
        internal static void WriteInfoLog(String logContent)
        {
            log.WriteLog(LogLevel.INFO, logContent);
        }

        /// <summary>
        /// ﾜｰﾆﾝｸﾞﾛｸﾞを出力します
        /// </summary>
        /// <param name="logContent">ﾛｸﾞに出力する内容</param>
        internal static void WriteWarningLog(String logContent)
        {
            log.WriteLog(LogLevel.WARN, logContent);
        }

        /// <summary>
        /// 異常終了ためのエラーログを出力します
        /// </summary>
        /// <param name="logContent">ﾛｸﾞに出力する内容</param>
        internal static void WriteErrorLog(String logContent)
        {
            log.WriteLog(LogLevel.ERROR, logContent);
        }

        /// <summary>
        /// ﾌｪｰﾀﾙｴﾗｰﾛｸﾞを出力します
        /// </summary>
        /// <param name="logContent">ﾛｸﾞに出力する内容</param>
        internal static void WriteFatalLog(String logContent)
        {
            log.WriteLog(LogLevel.FATAL, logContent);
        }
    }
}
