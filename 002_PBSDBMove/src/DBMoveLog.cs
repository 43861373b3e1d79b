/*
 * Sends log output through one PBSLog, fetched once at type initialization for the name of this
 * class's assembly. Exceptions become a single Fatal entry of message plus stack trace, and the
 * day's log file path is built from the logger's settings. ForceChangeLogLevel saves the current
 * level in a static field and raises it to Info at least. RecoverLogLevel writes that saved level
 * back, so it restores only what an earlier ForceChangeLogLevel stored.
 */
using System;
using TorreVan;

namespace PBS_DBMove
{
    internal static class DBMoveLog
    {
        // 呼出元のアセンブリ名をロガークラスに設定
        private static PBSLog log = PBSBusiness.GetLogObject(new System.Diagnostics.StackFrame(true).GetMethod().ReflectedType.Assembly.GetName().Name);
        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="logLevel">LogLevel</param>
        /// <param name="contents">メッセージ内容</param>
        internal static void WriteLog(LogLevel logLevel, string contents)
        {
            log.WriteLog(logLevel, contents);
        }
        /// <summary>
        /// ログ出力(Fatal)
        /// </summary>
        /// <param name="e">Exception</param>
        internal static void WriteFatalLog(Exception e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(e.Message);
            sb.Append(e.StackTrace);
            log.WriteLog(LogLevel.Fatal, sb.ToString());
        }
        /// <summary>
        /// ログファイル名取得
        /// </summary>
        /// <returns>ログファイル名(データ作成日_アセンブリ名_PORT番号_ユーザID.log)</returns>
        internal static string GetLogFileName()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The directory is joined with no separator, so SaveDirectory must already end in one;
            // for example, directory C:\log\, module M, port 5 and user u give
            // C:\log\yyyyMMdd_M5_u.log.
            sb.AppendFormat("{0}{1}_{2}{3}_{4}.log"
                , log.SaveDirectory
                , DateTime.Now.ToString("yyyyMMdd")
                , log.SaveModuleName
                , log.PortNo
                , Environment.UserName);
            return sb.ToString();
        }

        // 強制的にログレベルをInfoに変更する
        private static TorreVan.LogLevel logLevel;
        internal static void ForceChangeLogLevel()
        {
            // 現在のログレベルを取得
            LogLevel saveLogLevel = log.SaveLogLevel;
            // Levels already at Info or above are left unchanged, but the level is saved in either
            // case.
            if (saveLogLevel < LogLevel.Info)
            {
                log.SaveLogLevel = LogLevel.Info;
            }

            // クラス変数に退避
            logLevel = saveLogLevel;
        }

        // ログレベルを戻す
        internal static void RecoverLogLevel()
        {
            log.SaveLogLevel = logLevel;
        }

        internal static PBSLog LogObject
        {
            get
            {
                return log;
            }
        }

    }
}
