/*
 * Entry point of the migration tool. It installs handlers for unhandled exceptions, then tries two
 * named mutexes without waiting and returns with an error if either is held elsewhere. If the user
 * confirms that the backup file is in place, it runs DBMoveForm, but only when the form reports
 * CanExecute. The mutexes are freed through DisposeMutex from Main's finally block and from both
 * exception handlers.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TorreVan;
using PBS_Message;

namespace PBS_DBMove
{
    static class Program
    {
        /// <summary>
        /// Static so that the exception handlers, as well as Main's finally block, can release it.
        /// </summary>
        private static Mutex zenginMutex;
        // 共通のMutex
        private static Mutex pbsCommonMutex = null;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                DBMoveLog.WriteLog(LogLevel.Info, "★━━━━━━━━━━━━━━━━━━━━━━━━━━━");
                DBMoveLog.WriteLog(LogLevel.Info, "DB移行 Start");
                DBMoveLog.WriteLog(LogLevel.Info, "━━━━━━━━━━━━━━━━━━━━━━━━━━━彡");

                // Hooked before any window exists, so exceptions are shown, logged as Fatal and
                // end the process.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                pbsCommonMutex = PBSBusiness.GetGlobalPBSCommonMutex();
                // WaitOne(0, false) tests ownership without blocking; false means another process
                // owns the mutex.
                if (!pbsCommonMutex.WaitOne(0, false))
                {
                    // 多重起動
                    string message = "E0002:\n選択された実行モジュールは複数起動されようとしています｡";
                    DBMoveLog.WriteLog(LogLevel.Warning, message);
                    PBSMessageBox.ShowError(message);

                    // ミューテックスをクローズし、終了する
                    pbsCommonMutex.Close();
                    // The finally block still runs DisposeMutex, which sees the closed handle,
                    // skips ReleaseMutex and closes it again; zenginMutex is still null here.
                    return;
                }

                // 全銀システム間での起動排他用Mutex取得
                zenginMutex = PBSBusiness.GetGlobalMutex("Global\\PBS_ZENGIN_ANSER_DBIKO");
                // Checked only after the shared mutex is owned, so a failure here leaves that one
                // for DisposeMutex to release.
                if (!zenginMutex.WaitOne(0, false))
                {
                    // 多重起動
                    string message = "E0007:\n全銀システムが起動されているため、起動できません。";
                    DBMoveLog.WriteLog(LogLevel.Warning, message);
                    PBSMessageBox.ShowError(message);

                    // ミューテックスをクローズし、終了する
                    zenginMutex.Close();
                    return;
                }

                // Only Yes continues; No falls through to the finally block.
                if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0008:\n旧システムのバックアップファイルは当行所定のフォルダ\n（C:\\SMBCSHIFTBK）に保存済みですか？\n\n＜ご注意事項＞\n　○バックアップファイルが保存されていない場合、データの移行は\n　　行えません。",DBMoveBusiness.InitialDialogPath())) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The form is disposed after Application.Run returns, or without being run
                    // when CanExecute is false.
                    using (DBMoveForm form = new DBMoveForm())
                    {
                        // 起動可能であれば、起動する
                        if (form.CanExecute)
                        {
                            Application.Run(form);
                        }
                    }
                }
            }
            finally
            {
                // Runs on each return from the try, including the early exits, so the end markers
                // are logged there too.
                DisposeMutex();
                DBMoveLog.WriteLog(LogLevel.Info, "★━━━━━━━━━━━━━━━━━━━━━━━━━━━");
                DBMoveLog.WriteLog(LogLevel.Info, "DB移行 End");
                DBMoveLog.WriteLog(LogLevel.Info, "━━━━━━━━━━━━━━━━━━━━━━━━━━━彡");
            }
        }
        /// <summary>
        /// スレッド例外ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">例外情報</param>
        private static void Application_ThreadException(object sender,
                ThreadExceptionEventArgs e)
        {
            // Shows and logs the error, frees the mutexes so a later start is not blocked, then
            // exits with code 0.
            PBSMessageBox.ShowException(e.Exception.Message);
            DBMoveLog.WriteFatalLog(e.Exception);

            DisposeMutex();

            // 終了
            Environment.Exit(0);
        }
        /// <summary>
        /// 未処理例外ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">例外情報</param>
        private static void Application_UnhandledException(object sender,
            UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object; when it is not an Exception, the handler returns
            // without showing, logging or exiting.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                PBSMessageBox.ShowException(ex.Message);
                DBMoveLog.WriteFatalLog(ex);

                DisposeMutex();

                // 終了
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Mutex開放
        /// </summary>
        private static void DisposeMutex()
        {
            if (pbsCommonMutex != null)
            {
                // ReleaseMutex is called only on a handle that is still open; a handle closed on
                // an early-exit path is just closed again.
                if (!pbsCommonMutex.SafeWaitHandle.IsClosed)
                {
                    pbsCommonMutex.ReleaseMutex();
                }
                pbsCommonMutex.Close();
            }

            // The same steps for the second mutex, which is still null if Main returned at the
            // first check.
            if (zenginMutex != null)
            {
                if (!zenginMutex.SafeWaitHandle.IsClosed)
                {
                    zenginMutex.ReleaseMutex();
                }
                zenginMutex.Close();
            }
        }
    }
}
