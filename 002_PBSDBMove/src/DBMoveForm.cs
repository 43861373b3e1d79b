/*
 * Runs a wizard-style Windows Forms dialog that moves data from a chosen backup file into the
 * application's database. It does this either by migrating an older backup table by table or by
 * applying a version-up package. The constructor copies the existing syscon.ini and Astotal.dat to
 * new paths and reports through CanExecute whether that worked. The back and next buttons then
 * step formState through the wizard, and ChangeFormFace redraws the controls after each change. On
 * the file step, MoveDataCheck inspects the chosen file and asks any needed questions, after which
 * MoveData or VersionUpData does the work while advancing the progress bar. Work files are deleted
 * at construction and again when the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TorreVan;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_DBMove
{
    /// <summary>
    /// Holds the wizard state in formState and the migration flags oldIniExist and verInfo.
    /// MoveDataCheck sets the flags, and MoveData and its helpers read them; the controls are
    /// created in InitializeComponent.
    /// </summary>
    internal class DBMoveForm : PBSBaseForm
    {
        //---------------------------------------------
        //   バージョン
        //---------------------------------------------
        internal enum VersionInfo
        {
            /// <summary>
            /// None is the value a VersionInfo field holds until DBMoveBusiness.CheckVersion
            /// assigns it through its out parameter.
            /// </summary>
            None = 0,
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6
        }

        //---------------------------------------------
        //   フォーム状態列挙型
        //---------------------------------------------
        private enum FormState
        {
            /// <summary>
            /// Steps in forward order. nextButton_Click moves one step forward, returnButton_Click
            /// one step back from Process, FileSelect or Move, and Finish is reached only after
            /// MoveData or VersionUpData returns true.
            /// </summary>
            Initial,
            Process,
            FileSelect,
            Move,
            Finish
        }

        //---------------------------------------------
        //   フィールドの宣言
        //---------------------------------------------
        private FormState formState;            // フォーム状態
        /// <summary>
        /// Reset to true at the start of every MoveDataCheck. It becomes false only on the
        /// migration path when the backup's .in_ file is missing and the user chooses to continue,
        /// which makes MoveData skip the settings step.
        /// </summary>
        private bool oldIniExist = true;        // 外部バックアップ用初期値
        /// <summary>
        /// Filled by DBMoveBusiness.CheckVersion on the migration path of MoveDataCheck and passed
        /// on to MoveMAccount and MoveTGroupDetailTransfer; the version-up path does not assign it.
        /// </summary>
        private VersionInfo verInfo;            // 外部バックアップ用情報
        /// <summary>
        /// Starts false and turns true only on the constructor's last line, after both source files
        /// were found and copied; every early return leaves it false.
        /// </summary>
        private bool canExecute;                // コンストラクタの状態を返す

        /// <summary>
        /// Default location of the backup: the file dialog opens here when the folder exists, and
        /// ChangeFormFace writes BASE_FOLDER + FILE_NAME into the text box each time FileSelect is
        /// shown.
        /// </summary>
        private const string BASE_FOLDER = "C:\\SMBCSHIFTBK\\";
        private const string FILE_NAME = "ASTBKUP.ASB";

        /// <summary>
        /// 圧縮データ拡張子
        /// </summary>
        private const string ZIP_DB_EXTENSION = ".ASB";

        /// <summary>
        /// 圧縮後のファイル名（固定）
        /// </summary>
        internal const string ZIP_CONST_NAME = "ASConst.as_";
        /// <summary>
        /// 圧縮後の拡張子（未変更）
        /// </summary>
        internal const string ZIP_INI_EXTENSION = ".in_";

        /// <summary>
        /// Connection string for the ACE OLEDB provider: placeholder 0 is the database file path
        /// and placeholder 1 the password. nextButton_Click fills it twice to build the two
        /// connections handed to PBSVersionUp.
        /// </summary>
        private const string CONNECTION_FORMAT = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};";
        private const string DB_PASSWORD = "YOUR_DB_PASSWORD";

        //---------------------------------------------
        //   コントロール
        //---------------------------------------------
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the guidance text of the current step; ChangeFormFace replaces the wide
        /// placeholder text set in InitializeComponent.
        /// </summary>
        private PBSLabel messageLabel;
        private PBSButton fileSelectButton;
        /// <summary>
        /// Visible only in the Move state. MoveData sets its range to 0..21 and VersionUpData to
        /// 0..4 before they start counting.
        /// </summary>
        private PBSProgressBar moveStateProgressBar;
        /// <summary>
        /// Holds the backup file path that MoveDataCheck reads, trimmed, and that the file dialog
        /// starts from.
        /// </summary>
        private PBSTextBox fileSelectTextBox;
        private PBSButton returnButton;
        private PBSButton nextButton;
        private PBSButton finishButton;
        private PBSButton cancelButton;
        private PBSLabel lineLabel;

        //=================================
        //   コンストラクタ
        //=================================
        internal DBMoveForm()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
            // Set before any check so that each early return below reports failure through
            // CanExecute.
            canExecute = false;

            // 前回のゴミファイルを削除
            DBMoveBusiness.DeleteWorkFiles();

            // Both source files are looked up in the folder from GetFolderPathInit. Each is
            // checked for existence before anything is copied, so a missing INI stops the
            // constructor before the database file is looked at.
            string oldIni = System.IO.Path.Combine(PBSBusiness.GetFolderPathInit(DivideMark.None), "syscon.ini");
            string oldDB = System.IO.Path.Combine(PBSBusiness.GetFolderPathInit(DivideMark.None), "Astotal.dat");

            // INIファイルが無かったら終了
            if (!File.Exists(oldIni))
            {
                // The same W0074 text is used when the INI copy fails below, so the user sees one
                // message for a missing INI and for one that could not be copied.
                string msg = "W0074:\nINIファイルの読み込みに失敗しました。";
                DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                PBSMessageBox.ShowWarning(msg);
                return;
            }

            // データベースファイルがなかったら終了
            if (!File.Exists(oldDB))
            {
                // Only the file name goes into the message, here Astotal.dat, not the full folder
                // path.
                string msg = string.Format("W0075:\nデータベースファイル（{0}）に正しくアクセスできませんでした。",
                                           System.IO.Path.GetFileName(oldDB));
                DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                PBSMessageBox.ShowWarning(msg);
                return;
            }

            // 移行元INIを相手にしているINIに上書きコピー
            try
            {
                // The true argument overwrites any file already at NewIniPath. Only IOException is
                // caught, so other exceptions from File.Copy propagate out of the constructor.
                File.Copy(oldIni, DBMoveBusiness.NewIniPath(), true);
            }
            catch (IOException ex)
            {
                string msg = "W0074:\nINIファイルの読み込みに失敗しました。";
                DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                DBMoveLog.WriteFatalLog(ex);
                PBSMessageBox.ShowWarning(msg);
                return;
            }

            // 移行元Astotal.datを相手にしているAstotal.datに上書きコピー
            try
            {
                // Runs only after the INI copy succeeded, overwriting any file already at
                // NewDBPath; a failure here gives the W0075 message used for a missing database.
                File.Copy(oldDB, DBMoveBusiness.NewDBPath(), true);
            }
            catch (IOException ex)
            {
                string msg = string.Format("W0075:\nデータベースファイル（{0}）に正しくアクセスできませんでした。",
                                           System.IO.Path.GetFileName(oldDB));
                DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                DBMoveLog.WriteFatalLog(ex);
                PBSMessageBox.ShowWarning(msg);
                return;
            }

            // ここまで来たら可
            canExecute = true;
        }

        //=================================
        //   プロパティ
        //=================================
        internal bool CanExecute
        {
            // Read-only view of canExecute: true only when the constructor completed both copies.
            get
            {
                return canExecute;
            }
        }

        //--------------------------------------------------
        //   フォーム初期化
        //--------------------------------------------------
        private void DBMoveForm_Load(object sender, EventArgs e)
        {
            // フォームをクリアー
            formState = FormState.Initial;
            // Every load starts at Initial, so the first screen hides the file controls and
            // disables the back button.
            ChangeFormFace();
        }

        //---------------------------------------------
        //   Formクローズ処理
        //---------------------------------------------
        private void DBMoveForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // コピーしたファイルを消して終わる
            DBMoveBusiness.DeleteWorkFiles();
        }

        //--------------------------------------------------
        //   戻る処理
        //--------------------------------------------------
        private void returnButton_Click(object sender, EventArgs e)
        {
            // The wait cursor is put back in finally, so it returns to normal even if a state
            // change throws.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Initial and Finish have no case, so back does nothing there. Move can step back
                // to FileSelect here, although ChangeFormFace disables the back button while in
                // Move.
                switch (formState)
                {
                    case FormState.Process:
                        formState = FormState.Initial;
                        ChangeFormFace();
                        break;

                    case FormState.FileSelect:
                        formState = FormState.Process;
                        ChangeFormFace();
                        break;

                    case FormState.Move:
                        formState = FormState.FileSelect;
                        ChangeFormFace();
                        break;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //--------------------------------------------------
        //   次に進む処理
        //--------------------------------------------------
        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Initial and Process only advance the screen; the real work happens only in the
                // FileSelect case.
                switch (formState)
                {
                    case FormState.Initial:
                        formState = FormState.Process;
                        ChangeFormFace();
                        break;

                    case FormState.Process:
                        formState = FormState.FileSelect;
                        ChangeFormFace();
                        break;

                    // Builds a PBSVersionUp with two connections: one on Data\Astotal.dat under
                    // the temp folder and one on Init\Astotal.dat under the data folder. It then
                    // validates the chosen file and runs either the migration or the version-up.
                    case FormState.FileSelect:

                        // 存在確認
                        PBSVersionUp versionUp = new PBSVersionUp(DBMoveLog.LogObject,
                                                                  string.Format(CONNECTION_FORMAT,
                                                                                System.IO.Path.GetTempPath() + "Data\\Astotal.dat",
                                                                                DB_PASSWORD),
                                                                  string.Format(CONNECTION_FORMAT,
                                                                                PBSBusiness.GetFolderPathData(DivideMark.Yen) + "Init\\Astotal.dat",
                                                                                DB_PASSWORD));

                        // If any check fails or the user declines a question, the form stays on
                        // FileSelect and nothing is changed.
                        if (MoveDataCheck(versionUp))
                        {
                            // Switches to Move before the work starts, so the progress bar is
                            // visible and every button is disabled while the steps run on the UI
                            // thread.
                            formState = FormState.Move;
                            ChangeFormFace();

                            // A version of "0" selects the table-by-table migration, and any other
                            // value the version-up. The migration branch of MoveDataCheck does not
                            // touch versionUp, so its version comes only from versionUp itself.
                            if (Convert.ToString(versionUp.version) == "0") // 移行
                            {
                                if (MoveData()) // 移行
                                {
                                    formState = FormState.Finish;
                                    ChangeFormFace();
                                }
                                else
                                {
                                    PBSMessageBox.ShowError(string.Format("E0006:\nデータ移行中にエラーが発生しました。移行処理を終了します。\n詳細は以下のログファイルを参照してください。\n{0}", DBMoveLog.GetLogFileName()));
                                    // After a failure the form stays in Move with every button
                                    // disabled except close, so the user can only leave the
                                    // wizard; the log file name in the message points to the
                                    // details.
                                    cancelButton.Enabled = true;
                                }
                            }
                            else
                            {
                                if (VersionUpData(versionUp)) // バージョンアップ
                                {
                                    formState = FormState.Finish;
                                    ChangeFormFace();
                                }
                                else
                                {
                                    PBSMessageBox.ShowError(string.Format("E0006:\nデータ移行中にエラーが発生しました。移行処理を終了します。\n詳細は以下のログファイルを参照してください。\n{0}", DBMoveLog.GetLogFileName()));
                                    cancelButton.Enabled = true;
                                }
                            }
                        }
                        break;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //--------------------------------------------------
        //　移行ツールを閉じる処理
        //--------------------------------------------------
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The form closes only after Yes; No leaves the state and every control as they
                // were.
                if (PBSMessageBox.ShowQuestionYesNo("Q0013:\n移行ツールを終了しますか？") ==
                                                                DialogResult.Yes)
                {
                    // Close raises FormClosing, whose handler deletes the work files.
                    this.Close();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //--------------------------------------------------
        //   完了処理
        //--------------------------------------------------
        private void finishButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Finish closes without a question, since it is shown only after a successful run.
                this.Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //--------------------------------------------------
        //   ファイル選択ボタン1　処理
        //--------------------------------------------------
        private void fileSelectButton_Click(object sender, EventArgs e)
        {
            StringBuilder fileFilter = new StringBuilder();

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Set by the first of three sources that supplies a starting folder. They are
                // tried in order: the typed path, then BASE_FOLDER, then the data folder.
                bool initializeDirectory = false;

                using (OpenFileDialog sfDlg = new OpenFileDialog())
                {
                    // 指定ファイルまたは既定の場所があるか確認する
                    // A typed path counts only when it names a folder: a bare file name, a drive
                    // root or a path with invalid characters falls through to the default folders.
                    if (fileSelectTextBox.Text != ""
                        && fileSelectTextBox.Text.IndexOfAny(System.IO.Path.GetInvalidPathChars()) < 0
                        && !string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(fileSelectTextBox.Text)))
                    {
                        // 指定ファイル
                        DirectoryInfo filedir = new DirectoryInfo(System.IO.Path.GetDirectoryName(fileSelectTextBox.Text));
                        // If the typed folder does not exist, the default folders are tried
                        // instead.
                        if (filedir.Exists)
                        {
                            // The dialog starts in the typed folder with its file name
                            // preselected; for example, C:\Work\ASTBKUP.ASB gives the folder
                            // C:\Work and the name ASTBKUP.ASB.
                            sfDlg.InitialDirectory = System.IO.Path.GetDirectoryName(fileSelectTextBox.Text);
                            sfDlg.FileName = System.IO.Path.GetFileName(fileSelectTextBox.Text);
                            initializeDirectory = true;
                        }
                    }

                    // 指定が無ければエクスポート用の既定のフォルダ
                    if (!initializeDirectory)
                    {
                        DirectoryInfo formDir = new DirectoryInfo(BASE_FOLDER);
                        if (formDir.Exists)
                        {
                            sfDlg.InitialDirectory = BASE_FOLDER;
                            sfDlg.FileName = FILE_NAME;
                            initializeDirectory = true;
                        }
                    }

                    // 既定のディレクトリがない場合
                    if (!initializeDirectory)
                    {
                        // Last resort, used without an existence check, so initializeDirectory is
                        // always true from here on.
                        sfDlg.InitialDirectory = PBSBusiness.GetFolderPathData(DivideMark.None);
                        sfDlg.FileName = FILE_NAME;
                        initializeDirectory = true;
                    }

                    // Builds the filter "バックアップファイル(*.asb)|*.asb"; both the shown description and
                    // the matching pattern use the lower-cased extension.
                    fileFilter.Append("バックアップファイル(*");
                    fileFilter.Append(ZIP_DB_EXTENSION.ToLower());
                    fileFilter.Append(")|*");
                    fileFilter.Append(ZIP_DB_EXTENSION.ToLower());

                    sfDlg.Filter = fileFilter.ToString();
                    sfDlg.Title = "ファイルを開く";
                    // RestoreDirectory puts the process's current directory back after the dialog.
                    // CheckFileExists and CheckPathExists make the dialog refuse names that do not
                    // exist.
                    sfDlg.RestoreDirectory = true;
                    sfDlg.CheckFileExists = true;
                    sfDlg.CheckPathExists = true;

                    if (sfDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only an OK result changes the text box; cancelling keeps whatever path
                        // was there.
                        fileSelectTextBox.Text = sfDlg.FileName;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //--------------------------------------------------
        //   フォームの表示を変更
        //--------------------------------------------------
        private void ChangeFormFace()
        {
            // Each case sets the visibility and enabled state of all seven controls, then the
            // guidance text and focus, and logs the screen at DEBUG level.
            switch (formState)
            {
                case FormState.Initial:
                    moveStateProgressBar.Visible = false;
                    fileSelectTextBox.Visible = false;
                    returnButton.Visible = true;
                    nextButton.Visible = true;
                    cancelButton.Visible = true;
                    finishButton.Visible = false;
                    fileSelectButton.Visible = false;

                    // Back is disabled on the first screen because there is no earlier step.
                    returnButton.Enabled = false;
                    nextButton.Enabled = true;
                    cancelButton.Enabled = true;
                    finishButton.Enabled = false;
                    fileSelectButton.Enabled = false;

                    messageLabel.Text = DBMoveMessageInitial.GetGuidance;
                    nextButton.Focus();
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "DB移行初期画面表示");
                    break;
                case FormState.Process:
                    moveStateProgressBar.Visible = false;
                    fileSelectTextBox.Visible = false;
                    returnButton.Visible = true;
                    nextButton.Visible = true;
                    cancelButton.Visible = true;
                    finishButton.Visible = false;
                    fileSelectButton.Visible = false;

                    returnButton.Enabled = true;
                    nextButton.Enabled = true;
                    cancelButton.Enabled = true;
                    finishButton.Enabled = false;
                    fileSelectButton.Enabled = false;

                    messageLabel.Text = DBMoveMessageProcess.GetGuidance;
                    nextButton.Focus();
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "DB移行手順画面表示");
                    break;
                case FormState.FileSelect:
                    moveStateProgressBar.Visible = false;
                    fileSelectTextBox.Visible = true;
                    returnButton.Visible = true;
                    nextButton.Visible = true;
                    cancelButton.Visible = true;
                    finishButton.Visible = false;
                    fileSelectButton.Visible = true;

                    // Writes the default path each time this state is shown, replacing any path
                    // typed or chosen before.
                    string filePath = BASE_FOLDER + FILE_NAME;
                    fileSelectTextBox.Text = filePath;
                    returnButton.Enabled = true;
                    nextButton.Enabled = true;
                    cancelButton.Enabled = true;
                    finishButton.Enabled = false;
                    fileSelectButton.Enabled = true;

                    messageLabel.Text = DBMoveMessageFileSelect.GetGuidance;
                    nextButton.Focus();
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "DBファイル指定画面表示");
                    break;
                case FormState.Move:
                    moveStateProgressBar.Visible = true;
                    fileSelectTextBox.Visible = false;
                    returnButton.Visible = true;
                    nextButton.Visible = true;
                    cancelButton.Visible = true;
                    finishButton.Visible = false;
                    fileSelectButton.Visible = false;

                    // While data moves every button is disabled; after a failure nextButton_Click
                    // re-enables only the close button.
                    returnButton.Enabled = false;
                    nextButton.Enabled = false;
                    cancelButton.Enabled = false;
                    finishButton.Enabled = false;
                    fileSelectButton.Enabled = false;

                    messageLabel.Text = DBMoveMessageMove.GetGuidance;
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "DB移行中画面表示");
                    break;
                case FormState.Finish:
                    moveStateProgressBar.Visible = false;
                    fileSelectTextBox.Visible = false;
                    // The last screen hides all navigation buttons except finish.
                    returnButton.Visible = false;
                    nextButton.Visible = false;
                    cancelButton.Visible = false;
                    finishButton.Visible = true;
                    fileSelectButton.Visible = false;

                    returnButton.Enabled = false;
                    nextButton.Enabled = false;
                    cancelButton.Enabled = false;
                    finishButton.Enabled = true;
                    fileSelectButton.Enabled = false;

                    messageLabel.Text = DBMoveMessageFinish.GetGuidance;
                    finishButton.Focus();
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "DB移行完了画面表示");
                    break;
            }

            // Repaints at once, because the work that follows runs in the same click handler
            // without returning to the message loop.
            this.Refresh();
        }

        //--------------------------------------------------
        //   移行データのチェック
        //--------------------------------------------------
        private bool MoveDataCheck(PBSVersionUp versionUp)
        {
            // 指定パスの取得
            string versionedFileName = fileSelectTextBox.Text.Trim();
            // 外部バックアップ用ini初期値
            oldIniExist = true;

            DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, string.Format("指定パス = {0}", versionedFileName));
            string msg;

            // The text is trimmed first, so a path made only of spaces counts as empty.
            if (versionedFileName == "")
            {
                msg = "W0011:\nファイル名を指定してください。";
                DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                PBSMessageBox.ShowWarning(msg);
                fileSelectTextBox.Focus();
                return false;
            }

            FileInfo versionedFileInfo = new FileInfo(versionedFileName);

            // ファイルが無かったら入力エラー
            if (!versionedFileInfo.Exists)
            {
                // A missing file gets the same W0077 message as a file that is not a usable
                // backup.
                msg = "W0077:\n本ソフトで使用可能なデータではありません。";
                DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                PBSMessageBox.ShowWarning(msg);
                fileSelectTextBox.Focus();
                return false;
            }

            DBMoveLog.WriteLog(LogLevel.DEBUG_, "DB移行関数クラスの解凍処理実行");

            // バージョンアップ分岐
            if (DBMoveBusiness.DecompressVersionUpFile(versionedFileName,
                                                       DBMoveBusiness.WorkFolderPath()))
            {
                // 解凍できたら、バージョンアップファイル
                DBMoveLog.WriteLog(LogLevel.DEBUG_, "バージョンアップ処理を実行");
                // Successful decompression into the work folder marks the file as a version-up
                // package, whose version must then pass versionUp.CheckVersion.
                if (!versionUp.CheckVersion())
                {
                    msg = "W0076:\nバージョンが一致していません。";
                    DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                    PBSMessageBox.ShowWarning(msg);
                    return false;
                }
                else
                {
                    DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, string.Format("バージョン'{0}'としてバージョンアップ", versionUp.version));
                }
            }
            else
            {
                // 解凍出来なかったら、移行ファイル
                DBMoveLog.WriteLog(LogLevel.DEBUG_, "移行処理を実行");
                // The migration path requires ZIP_CONST_NAME in the folder of the chosen file; for
                // example, C:\Work\ASTBKUP.ASB needs C:\Work\ASConst.as_.
                if (!System.IO.File.Exists(System.IO.Path.Combine(versionedFileInfo.DirectoryName,
                                                                  ZIP_CONST_NAME)))
                {
                    msg = "W0077:\n本ソフトで使用可能なデータではありません。";
                    DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                    PBSMessageBox.ShowWarning(msg);
                    return false;
                }

                // 外部バックアップ用iniファイルの存在確認
                oldIniExist = System.IO.File.Exists(System.IO.Path.ChangeExtension(versionedFileInfo.FullName,
                                                                                   ZIP_INI_EXTENSION));
                // The settings file is the chosen file with its extension changed to .in_, so
                // C:\Work\ASTBKUP.ASB is paired with C:\Work\ASTBKUP.in_. If it is absent, the
                // user may still continue after a warning.
                if (!oldIniExist)
                {
                    msg = "Q0014:\nバックアップ設定ファイル(.in_)が見つかりませんでした。\nこのまま移行を継続すると、結果データが不整合となる\n場合があります。\n移行を継続しますか？";
                    if (PBSMessageBox.ShowQuestionYesNo(msg) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // 移行データ準備処理
                if (!DBMoveBusiness.InitalizeDBMove(versionedFileName, oldIniExist))
                {
                    // Returns false without showing a message of its own.
                    return false;
                }

                // 移行元データのバージョンチェック
                if (!DBMoveBusiness.CheckVersion(DBMoveBusiness.OldIniPath(), oldIniExist, out verInfo))
                {
                    msg = "W0076:\nバージョンが一致していません。";
                    DBMoveLog.WriteLog(LogLevel.ERROR_, msg);
                    PBSMessageBox.ShowWarning(msg);
                    return false;
                }
                else
                {
                    // Logged as the numeric value of the enum, 0 to 6.
                    DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, string.Format("バージョン'{0}'として移行", (int)verInfo));
                }
            }

            // データが登録されていた場合上書きしますか？
            if (File.Exists(System.IO.Path.Combine(PBSBusiness.GetFolderPathData(DivideMark.None), "Astotal.dat")))
            {
                // Runs on both paths. If Astotal.dat exists in the data folder, any row in
                // M_Account counts as existing data, and overwriting it needs the user's consent.
                using (PBSDatabase database = new PBSDatabase())
                {
                    StringBuilder strBuilder = new StringBuilder();
                    PBSSQLStatement pBNoScheme = new PBSSQLStatement();
                    // 口座データを全件取得
                    strBuilder.Append("SELECT");
                    strBuilder.Append(" Account_ID ");
                    strBuilder.Append("FROM");
                    strBuilder.Append(" M_Account ");
                    pBNoScheme.Sql = strBuilder.ToString();
                    // Opens with PBSBusiness.GetConnectionString, not with either connection
                    // string given to PBSVersionUp.
                    database.DBOpen(PBSBusiness.GetConnectionString());
                    System.Data.DataTable mAccount = new System.Data.DataTable("M_Account");
                    database.FillDataTable(mAccount, pBNoScheme);
                    // 件数が0ではない場合のみ以下を実行する
                    if (mAccount.Rows.Count > 0)
                    {
                        // 既に登録データが存在します。上書きしますか？
                        if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0003:\n{0}がすでに存在します。上書きしてもよろしいですか？", "データ")) == DialogResult.No)
                        {
                            // Declining returns false, which leaves the form on FileSelect.
                            return false;
                        }
                    }
                }
            }

            // True means every check passed and the user agreed to every question asked.
            return true;
        }

        //--------------------------------------------------
        //   移行データ処理
        //--------------------------------------------------
        private bool MoveData()
        {
            // Decides whether the finally block rolls back. Each step below first resets it to
            // false and then stores its result, so a step that fails or throws leaves it false and
            // IkouRollback runs.
            bool transactionResult = false;
            // Receives database.IsUnconformityData. When it is true after a successful run, the
            // finally block warns that some inconsistent rows were not migrated.
            bool latotOverWriteSuccess = false;

            moveStateProgressBar.Minimum = 0;
            // The maximum is 21 units: MoveZENGINData adds 2, MoveMasterData 5 and MoveGroupData
            // 10. The settings step or its skip adds 2 more and the file swap 1, which makes 20,
            // and the bar jumps to Maximum after IkouEnd.
            moveStateProgressBar.Maximum = 21;
            moveStateProgressBar.Value = 0;

            // ログレベルを強制的に変更
            DBMoveLog.ForceChangeLogLevel();

            DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, "============================== 移行処理開始 ==============================");

            // These three objects bracket the migration. IkouStart must succeed first and IkouEnd
            // runs after the files are swapped; IkouRollback runs from finally when the run did
            // not finish.
            PCBank.FBWAnserIkou.AnserIkouStart StartClass = new PCBank.FBWAnserIkou.AnserIkouStart();
            PCBank.FBWAnserIkou.AnserIkouEnd EndClass = new PCBank.FBWAnserIkou.AnserIkouEnd();
            PCBank.FBWAnserIkou.AnserIkouRollback RollbackClass = new PCBank.FBWAnserIkou.AnserIkouRollback();

            StringBuilder errMsg;

            try
            {
                //-----全銀 移行処理-----
                // Start部分
                transactionResult = StartClass.IkouStart();
                DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, string.Format("【Start】移行処理開始宣言(全銀DB)　Result = {0}", transactionResult));
                if (!transactionResult)
                {
                    // The exception still reaches finally with transactionResult false, so the
                    // rollback runs before the exception leaves MoveData.
                    throw new DBMoveZenginException("全銀DLL側の移行処理開始宣言に失敗しました");
                }

                using (DBMoveDataBase database = new DBMoveDataBase())
                {
                    //-----移行データベースオープン-----
                    database.OpenDBs();

                    //-----全銀データの移行-----
                    transactionResult = false;
                    // Steps run in this order, with settings last as the comment below requires.
                    // The first failure returns at once, and finally then rolls back.
                    transactionResult = MoveZENGINData(database);
                    if (transactionResult == false)
                    {
                        return false;
                    }

                    //-----マスタ関連データの移行-----
                    transactionResult = false;
                    transactionResult = MoveMasterData(database);
                    if (transactionResult == false)
                    {
                        return false;
                    }

                    //-----グループ管理データの移行-----
                    transactionResult = false;
                    transactionResult = MoveGroupData(database);
                    if (transactionResult == false)
                    {
                        return false;
                    }

                    // Settings are migrated only when the backup's .in_ file existed or the check
                    // found it.
                    if (oldIniExist)
                    {
                        //-----その他設定の移行（最後に移行すること）-----
                        transactionResult = false;
                        transactionResult = MoveSettingInfoData(database);
                        if (transactionResult == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // 外部バックアップ用要素無し
                        DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, "【Skip 】移行元設定ファイルが存在しない為、設定ファイルの移行は行わない");
                        // Adds the two units MoveSettingInfoData would have added, so the bar
                        // still reaches 20 before the final jump.
                        moveStateProgressBar.Value = moveStateProgressBar.Value + 2;
                        this.Refresh();
                    }

                    // データ整合性がとれなかった場合は通知を行う
                    latotOverWriteSuccess = database.IsUnconformityData;
                }

                //-----ファイル入れ替え-----
                transactionResult = false;
                // Runs after the database object is disposed at the end of the using block. A
                // false result returns with transactionResult false and so triggers the rollback.
                transactionResult = DBMoveBusiness.ReplaceWorkFileToNewFile();
                if (!transactionResult)
                {
                    return false;
                }

                moveStateProgressBar.Value += 1;
                this.Refresh();

                //-----全銀 移行終了-----
                // End部分
                transactionResult = EndClass.IkouEnd();
                DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, string.Format("【End  】移行処理終了宣言(全銀DB)　Result = {0}", transactionResult));
                if (!transactionResult)
                {
                    // A failed IkouEnd also leaves transactionResult false, so finally calls
                    // IkouRollback even though the files were already swapped.
                    return false;
                }

                moveStateProgressBar.Value = moveStateProgressBar.Maximum;
                this.Refresh();

                DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, "============================== 移行処理終了 ==============================");
                // ログレベルを元に戻す
                DBMoveLog.RecoverLogLevel();

                return true;
            }
            finally
            {
                //-----全銀 完了処理-----
                // もしも未完了なら・・・ロールバックを実行する
                if (transactionResult == false)
                {
                    // The rollback result replaces transactionResult only for the log line; the
                    // return value of MoveData is already fixed by this point.
                    transactionResult = RollbackClass.IkouRollback();
                    DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, string.Format("【Rollback】移行処理取消(全銀DB)　Result = {0}", transactionResult));
                }
                else if (latotOverWriteSuccess)
                {
                    // 整合性のとれないデータが存在したら教えてあげる
                    errMsg = new StringBuilder();
                    // Shown only after a fully successful run, since this branch is reached only
                    // when transactionResult is true.
                    errMsg.AppendFormat("W0087:\n" +
                                        "整合性のとれないデータが存在します。\n" +
                                        "整合性のとれないデータは移行されませんでした。\n" +
                                        "詳細は以下のログファイルを参照してください。\n" +
                                        "{0}", DBMoveLog.GetLogFileName());

                    DBMoveLog.WriteLog(LogLevel.ERROR_, errMsg.ToString());

                    PBSMessageBox.ShowWarning(errMsg.ToString());
                }

                // ★クラスのNothing化★
                StartClass = null;
                EndClass = null;
                RollbackClass = null;
            }
        }

        //--------------------------------------------------
        //    全銀関連のマスタデータ移行処理
        //--------------------------------------------------
        private bool MoveZENGINData(DBMoveDataBase database)
        {
            // 全銀ユーザ
            if (database.MoveZENGINUserInfo())
            {
                // Each step that succeeds adds one unit to the bar and repaints. The first failing
                // step returns false at once and the later steps do not run; MoveMasterData,
                // MoveGroupData and MoveSettingInfoData follow the same pattern.
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 依頼料
            if (database.MoveZENGINChargeInfo())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            return true;
        }

        //--------------------------------------------------
        //   マスタ群データ移行処理
        //--------------------------------------------------
        private bool MoveMasterData(DBMoveDataBase database)
        {
            // 金融機関
            if (database.MoveMBank())
            {
                // Five steps, worth 5 of MoveData's 21 units. Only MoveMAccount needs verInfo,
                // which comes from the version check in MoveDataCheck.
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 支店
            if (database.MoveMBranch())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // アクセスポイント
            if (database.MoveMAccessPoint())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 口座
            if (database.MoveMAccount(verInfo))
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 振替先情報
            if (database.MoveMReceiverNO())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            return true;
        }

        //--------------------------------------------------
        //   グループ管理群データ移行処理
        //--------------------------------------------------
        private bool MoveGroupData(DBMoveDataBase database)
        {
            // 残高
            if (database.MoveTGroupManageBalance())
            {
                // Ten steps in manage and detail pairs for balance, transfer, IO, deposit and paid
                // data, worth 10 units. Only the transfer detail step needs verInfo.
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }
            if (database.MoveTGroupDetailBalance())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 振込
            if (database.MoveTGroupManageTransfer())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }
            if (database.MoveTGroupDetailTransfer(verInfo))
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 入出金
            if (database.MoveTGroupManageIO())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }
            if (database.MoveTGroupDetailIO())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 入金照会
            if (database.MoveTGroupManageDeposit())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }
            if (database.MoveTGorupDetailDeposit())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // 支払照会
            if (database.MoveTGroupManagePaid())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }
            if (database.MoveTGorupDetailPaid())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            return true;
        }

        //--------------------------------------------------
        //   設定情報移行処理
        //--------------------------------------------------
        private bool MoveSettingInfoData(DBMoveDataBase database)
        {
            // Migrates the settings rows and then the INI file, worth 2 units. MoveData calls this
            // only when oldIniExist is true.
            if (database.MoveTSettingInfo())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            // INIファイルの移行
            if (database.MoveINIFile())
            {
                moveStateProgressBar.Value += 1;
                this.Refresh();
            }
            else
            {
                return false;
            }

            return true;
        }

        //--------------------------------------------------
        //   バージョンアップ処理
        //--------------------------------------------------
        private bool VersionUpData(PBSVersionUp versionUp)
        {
            // The bar range is 0..4: one unit is added before any work and one after each of the
            // two version-up steps. A full run therefore leaves the bar at 3, because the file
            // copies do not advance it.
            try
            {
                moveStateProgressBar.Minimum = 0;
                moveStateProgressBar.Maximum = 4;
                moveStateProgressBar.Value = 0;

                DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, "============================== バージョンアップ処理開始 ==============================");

                // ログレベルを強制的に変更
                DBMoveLog.ForceChangeLogLevel();

                moveStateProgressBar.Value += 1;

                DBMoveLog.WriteLog(LogLevel.DEBUG_, "モデムバージョンアップ実行");
                // A failed step logs and returns false; the finally block below still restores the
                // log level.
                if (versionUp.VersionUpMModem())
                {
                    moveStateProgressBar.Value += 1;
                    this.Refresh();
                }
                else
                {
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "バージョンアップクラスのモデムバージョンアップ失敗");
                    return false;
                }

                DBMoveLog.WriteLog(LogLevel.DEBUG_, "設定情報バージョンアップ実行");
                if (versionUp.VersionUpTInfo())
                {
                    moveStateProgressBar.Value += 1;
                    this.Refresh();
                }
                else
                {
                    DBMoveLog.WriteLog(LogLevel.DEBUG_, "バージョンアップクラスの設定情報バージョンアップ失敗");
                    return false;
                }

                DBMoveLog.WriteLog(LogLevel.DEBUG_, "移行データの上書き移動");
                // Copies Data\Astotal.dat, Data\syscon.ini and the Grid folder from the temp
                // folder to the common base folder, overwriting existing files. A copy that throws
                // leaves this method before the deletes below.
                string pathbefore = System.IO.Path.GetTempPath();
                string pathafter = PBSBusiness.GetFolderPathCommonBase(DivideMark.None);
                DBMoveLog.WriteLog(LogLevel.DEBUG_, "データファイル(astotal.dat) のコピー");
                System.IO.File.Copy(pathbefore + "\\Data\\Astotal.dat", pathafter + "\\Data\\Astotal.dat", true);
                DBMoveLog.WriteLog(LogLevel.DEBUG_, "設定ファイル(syscon.ini) のコピー");
                System.IO.File.Copy(pathbefore + "\\Data\\syscon.ini", pathafter + "\\Data\\syscon.ini", true);
                DBMoveLog.WriteLog(LogLevel.DEBUG_, "グリッドフォルダ(Grid) のコピー");
                // Copies the whole Grid folder tree; the true argument overwrites existing files.
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(pathbefore + "\\Grid", pathafter + "\\Grid", true);

                DBMoveLog.WriteLog(LogLevel.DEBUG_, "作業データの削除");
                // Reached only after every copy succeeded, so the temp Data and Grid folders are
                // removed only once their contents are in place.
                System.IO.Directory.Delete(pathbefore + "\\Data", true);
                System.IO.Directory.Delete(pathbefore + "\\Grid", true);

                return true;
            }
            finally
            {
                // ログレベルを元に戻す
                DBMoveLog.RecoverLogLevel();
                // The log level is restored in finally, so it is also restored after a failed step
                // or an exception.
                DBMoveLog.WriteLog(LogLevel.INFORMATIONAL_, "============================== バージョンアップ処理終了 ==============================");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null when no designer container was created; base.Dispose runs
            // either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the nine controls and wires the Click handlers of all five buttons plus the Load
        /// and FormClosing handlers. The text box and the progress bar sit at nearly the same spot,
        /// which works because ChangeFormFace never shows both at once. The 2-pixel black lineLabel
        /// separates the buttons from the content, and SuspendLayout with ResumeLayout batches the
        /// layout work.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new PBSLabel();
            this.fileSelectButton = new PBSButton();
            this.moveStateProgressBar = new PBSProgressBar();
            this.fileSelectTextBox = new PBSTextBox();
            this.returnButton = new PBSButton();
            this.nextButton = new PBSButton();
            this.finishButton = new PBSButton();
            this.cancelButton = new PBSButton();
            this.lineLabel = new PBSLabel();
            this.SuspendLayout();
            //
            // messageLabel
            //
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new Point(24, 16);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(436, 13);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "ＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷＷ";
            //
            // fileSelectButton
            //
            this.fileSelectButton.Location = new Point(366, 133);
            this.fileSelectButton.Name = "fileSelectButton";
            this.fileSelectButton.Size = new Size(76, 35);
            this.fileSelectButton.TabIndex = 4;
            this.fileSelectButton.Text = "参照";
            this.fileSelectButton.UseVisualStyleBackColor = true;
            this.fileSelectButton.Click += new EventHandler(this.fileSelectButton_Click);
            //
            // moveStateProgressBar
            //
            this.moveStateProgressBar.Location = new Point(42, 108);
            this.moveStateProgressBar.Name = "moveStateProgressBar";
            this.moveStateProgressBar.Size = new Size(400, 23);
            this.moveStateProgressBar.TabIndex = 3;
            //
            // fileSelectTextBox
            //
            this.fileSelectTextBox.ImeMode = ImeMode.NoControl;
            this.fileSelectTextBox.Location = new Point(42, 107);
            this.fileSelectTextBox.MaxLength = 254;
            this.fileSelectTextBox.Name = "fileSelectTextBox";
            this.fileSelectTextBox.Size = new Size(400, 20);
            this.fileSelectTextBox.TabIndex = 2;
            //
            // returnButton
            //
            this.returnButton.Location = new Point(40, 222);
            this.returnButton.Name = "returnButton";
            this.returnButton.Size = new Size(76, 35);
            this.returnButton.TabIndex = 5;
            this.returnButton.Text = "<戻る";
            this.returnButton.UseVisualStyleBackColor = true;
            this.returnButton.Click += new EventHandler(this.returnButton_Click);
            //
            // nextButton
            //
            this.nextButton.Location = new Point(140, 222);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(76, 35);
            this.nextButton.TabIndex = 6;
            this.nextButton.Text = "次へ>";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            //
            // finishButton
            //
            this.finishButton.Location = new Point(270, 222);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new Size(76, 35);
            this.finishButton.TabIndex = 7;
            this.finishButton.Text = "完了";
            this.finishButton.UseVisualStyleBackColor = true;
            this.finishButton.Click += new EventHandler(this.finishButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.Location = new Point(368, 222);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(76, 35);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "閉じる";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            //
            // lineLabel
            //
            this.lineLabel.BackColor = Color.Black;
            this.lineLabel.BorderStyle = BorderStyle.Fixed3D;
            this.lineLabel.Location = new Point(2, 218);
            this.lineLabel.Name = "lineLabel";
            this.lineLabel.Size = new Size(480, 2);
            this.lineLabel.TabIndex = 17;
            //
            // DBMoveForm
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(484, 263);
            this.Controls.Add(this.lineLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.returnButton);
            this.Controls.Add(this.fileSelectTextBox);
            this.Controls.Add(this.moveStateProgressBar);
            this.Controls.Add(this.fileSelectButton);
            this.Controls.Add(this.messageLabel);
            this.Name = "DBMoveForm";
            this.Text = "DB移行 - ＳＭＢＣパソコンバンクサービス（ＡＮＳＥＲ）";
            this.Load += new EventHandler(this.DBMoveForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.DBMoveForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
