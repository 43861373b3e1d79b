/*
 * Appends timestamped text entries to a log file chosen by day, module name, port number and
 * Windows user, and drops any entry whose level is above the configured threshold. Both
 * constructors go through SetLogParameters, which stores the level, directory and module name; the
 * string constructor first parses the level text. Every public write, including the hex dump,
 * takes the same lock and ends in OutputFile. OutputFile builds the path, creates the directory if
 * needed, formats the entry and opens the file in append mode for that one entry.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace TorreVan
{
    /// <summary>
    /// ログ管理クラス
    /// </summary>
    public class PBSLog
    {
        #region Constant Fields(定数)
        /// <summary>
        /// インデント
        /// </summary>
        protected const string INDENT = "\t";
        #endregion
        
        #region Private Fields(メンバー変数)
        /// <summary>
        /// ログレベル
        /// </summary>
        private LogLevel saveLogLevel;

        /// <summary>
        /// 出力先フォルダ
        /// </summary>
        private string saveDirectory;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string saveModuleName;
        #endregion

        /// <summary>
        /// Serializes writes and SetLogParameters so that entries from several threads do not
        /// interleave. DumpLog enters it a second time through WriteLog, which Monitor allows on
        /// the same thread.
        /// </summary>
        private readonly object thisLock = new object(); 

        #region Public Properties(プロパティ)
        /// <summary>
        /// ログレベル
        /// </summary>
        public LogLevel SaveLogLevel
        {
            get
            {
                return this.saveLogLevel;
            }
            set
            {
                this.saveLogLevel = value;
            }
        }

        /// <summary>
        /// 出力先フォルダ
        /// </summary>
        public string SaveDirectory
        {
            get
            {
                return this.saveDirectory;
            }
            set
            {
                this.saveDirectory = value;
            }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string SaveModuleName
        {
            get
            {
                return this.saveModuleName;
            }
            set
            {
                this.saveModuleName = value;
            }
        }

        /// <summary>
        /// 使用COMポート番号
        /// </summary>
        public string PortNo
        {
            get
            {
                return this.portNo;
            }
            set
            {
                // Changing the port number sends later entries to a different file. The empty
                // default adds nothing to the file name.
                this.portNo = value;
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PBSLog(LogLevel logLevel, string directory, string moduleName)
        {
            // A value outside the known LogLevel members is replaced by Error in SetLogParameters.
            SetLogParameters(logLevel, directory, moduleName);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal PBSLog(string logLevelString, string directory, string moduleName)
        {
            // ログレベル指定
            LogLevel logLevel;
            int logLevelInt;
            // Text that is not an integer, such as "debug", gives None.
            if (!int.TryParse(logLevelString, out logLevelInt))
            {
                logLevel = LogLevel.None;
            }
            else if (!Enum.IsDefined(typeof(LogLevel), logLevelInt))
            {
                // An integer that matches no LogLevel member also gives None. In the enum
                // constructor, by contrast, an undefined value becomes Error.
                logLevel = LogLevel.None;
            }
            else
            {
                logLevel = (LogLevel)logLevelInt;
            }

            SetLogParameters(logLevel, directory, moduleName);
        }

        #region Private Fields(プロパティ)
        /// <summary>
        /// PortNo
        /// </summary>
        private string portNo = "";
        #endregion
        #region Public Method
        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="content">出力文字列</param>
        public void WriteLog(LogLevel logLevel, string content)
        {
            lock (this.thisLock)
            {

            // Wraps the single line in an array so that every overload shares OutputFile.
            OutputFile(logLevel, new string[] {content}, null);
            }
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="contents">出力文字列</param>
        public void WriteLog(LogLevel logLevel, string[] contents)
        {
            lock (this.thisLock)
            {
                OutputFile(logLevel, contents, null);
            }
        }

        /// <summary>
        /// ログ出力(例外情報付き)
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="content">出力文字列</param>
        /// <param name="ex">例外情報</param>
        public void WriteLog(LogLevel logLevel, string content, Exception ex)
        {
            lock (this.thisLock)
            {
                OutputFile(logLevel, new string[] {content}, ex);
            }
        }

        /// <summary>
        /// ログ出力(例外情報付き)
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="contents">出力文字列</param>
        /// <param name="ex">例外情報</param>
        public void WriteLog(LogLevel logLevel, string[] contents, Exception ex)
        {
            lock (this.thisLock)
            {
                OutputFile(logLevel, contents, ex);
            }
        }

        /// <summary>
        /// ダンプログ出力
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="msg">ログ本文</param>
        /// <param name="buf">出力内容</param>
        /// <param name="len">バイト数</param>
        public void DumpLog(LogLevel logLevel, string msg, byte[] buf, int len)
        {
            lock (this.thisLock)
            {

            StringBuilder sbOutputData;				// 出力データ格納領域
            int nOutPos;						// データ出力位置
            int nOutCnt;						// カウンタ

            // 指定レベル以上のログは出力しない
            if (this.saveLogLevel < logLevel)
            {
                // The level is checked before any formatting, so a filtered dump does no work.
                // OutputFile repeats the same check.
                return;
            }

            // ダンプば出力
            sbOutputData = new StringBuilder();

            // The header is the message, then a tab-indented Length line, then the indent that
            // begins the first hex row.
            sbOutputData.AppendFormat("{0}{1}{2}Length={3}{4}{5}", msg, Environment.NewLine, INDENT, len, Environment.NewLine, INDENT);

            nOutPos = 0;

            // Reads len bytes from buf, so len must not exceed buf.Length. When len is 0, only the
            // header is written.
            for (nOutCnt = 0; nOutCnt < len; ++nOutCnt)
            {
                // Each byte is written as two lowercase hex digits and a space, so 10 gives "0a ".
                sbOutputData.AppendFormat("{0} ", buf[nOutCnt].ToString("x02"));

                // A dash after the eighth byte splits each row into two groups of eight.
                if ((++nOutPos) == 8)
                {
                    sbOutputData.Append("- ");
                }
                if (nOutPos >= 16)
                {
                    // A new tab-indented row starts after every 16 bytes, except after the last
                    // byte. So 16 bytes fill one row with no trailing break, while 20 bytes give a
                    // full row and a second row of 4.
                    if (nOutCnt < len - 1)
                    {
                        sbOutputData.AppendFormat("{0}{1}", Environment.NewLine, INDENT);
                    }

                    nOutPos = 0;
                }
            }

            // Goes through WriteLog, which takes the lock again and repeats the level check in
            // OutputFile.
            WriteLog(logLevel, sbOutputData.ToString());
        }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// ログ情報設定
    /// </summary>
    /// <param name="logLevel">ログレベル</param>
    /// <param name="directory">出力先フォルダパス</param>
    /// <param name="moduleName">ログファイル名</param> 
    private void SetLogParameters(LogLevel logLevel, string directory, string moduleName)
    {
        lock (this.thisLock)
        {
            // Known levels are kept as given. Any other value falls back to Error.
            switch (logLevel)
                {
                    case LogLevel.None:
                    case LogLevel.Fatal:
                    case LogLevel.Error:
                    case LogLevel.Warning:
                    case LogLevel.Info:
                    case LogLevel.Debug:
                        this.saveLogLevel = logLevel;
                        break;
                    default:
                        this.saveLogLevel = LogLevel.Error;
                        break;
                }
                this.saveDirectory = directory;
                this.saveModuleName = moduleName;
        }
    }

    /// <summary>
    /// ファイル出力処理
    /// </summary>
    /// <param name="logLevel">ログレベル</param>
    /// <param name="contents">出力文字列</param>
    /// <param name="ex">例外情報</param>
    private void OutputFile(LogLevel logLevel, string[] contents, Exception ex)
    {


        // ログレベルが設定以上でない場合、ログファイルへの出力を行わない
        if (this.saveLogLevel < logLevel)
        {
            // An entry is written only when its level's numeric value is at most the configured
            // one.
            return;
        }

        //指定したログフォルダが存在しない場合、ログフォルダを生成する
        if (Directory.Exists(this.saveDirectory) == false)
        {
            // The folder check runs on every entry, so a deleted folder is recreated.
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(this.saveDirectory);
        }

        //出力用ファイルパスを作成する
        StringBuilder sbLog = new StringBuilder();
        //[日付]_[モジュール名][COMPort番号]_[username]
        sbLog.AppendFormat("{0}\\{1}_{2}{3}_{4}.log",
            this.saveDirectory, DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture), this.saveModuleName, this.portNo,
            Environment.UserName);
        // For example, directory logs, module Scan, port 3 and user user1 give
        // logs\<yyyyMMdd>_Scan3_user1.log. The invariant culture keeps the date digits fixed
        // regardless of locale.
        string path = sbLog.ToString();

        //出力用文字列の作成
        sbLog = new StringBuilder();
        // Each entry starts with a millisecond timestamp and the level name left-aligned in seven
        // characters, for example [Info   ].
        sbLog.AppendFormat("{0} {1} ",
            DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
            string.Format("[{0,-7}]", logLevel.ToString("G")));
        // The first string follows the header on the same line. Each further string goes on its
        // own tab-indented line.
        for (int index = 0; index < contents.Length; index++)
        {
            if (index != 0)
            {
                sbLog.AppendFormat("{0}{1}{2}", Environment.NewLine, INDENT, contents[index]);
            }
            else
            {
                sbLog.Append(contents[index]);
            }
        }

        if (ex != null)
        {
            Exception currentEx = ex;
            do
            {
                // Walks the InnerException chain outermost first, writing each exception's message
                // and stack trace on tab-indented lines.
                sbLog.AppendFormat("{0}{1}{2}{3}{4}{5}",
                    Environment.NewLine, INDENT, currentEx.Message, Environment.NewLine, INDENT, currentEx.StackTrace);
                currentEx = currentEx.InnerException;
            } while (currentEx != null);
        }

        //指定したファイルパスのファイルに指定した文字列を出力する
        using (StreamWriter sw = new StreamWriter(path, true))
        {
            // The file is opened in append mode and disposed for each entry, so the text is
            // flushed and the file closed before the call returns.
            sw.WriteLine(sbLog.ToString());
        }
    }
    #endregion

}
}
