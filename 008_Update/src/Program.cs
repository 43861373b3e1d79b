/*
 * Updates an installed application's files. A named mutex allows only one running copy, and the
 * user must confirm before anything happens. The install drive is read from an INI file in the
 * Windows directory. The version of an executable under that drive is checked. Then a fixed list
 * of files is copied from a local DLL folder into the target System folder, overwriting what is
 * there. The steps must run in this order: the drive builds the base path, the version check uses
 * that path, and copying starts only after the check passes. Each failure shows an error box and
 * ends the program.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;

namespace Update
{
    /// <summary>
    /// メイン処理クラス
    /// </summary>
    class Program
    {
        /// <summary>
        /// 全銀制御ファイル
        /// </summary>
        private const string ZENGIN_INI_FILE = @"\SMBCPBSF.ini";

        /// <summary>
        /// 全銀制御ファイルセクション（ドライブ）
        /// </summary>
        private const string ZENGIN_SECTION_DRIVE = "Drive";

        /// <summary>
        /// 全銀制御ファイルキー（ドライブ）
        /// </summary>
        private const string ZENGIN_KEY_DRIVE = "Drive";

        /// <summary>
        /// ベースフォルダ
        /// </summary>
        private const string BASE_FOLDER = @":\OBVATRO_PBS\FB\ANSER\";

        /// <summary>
        /// コピー元フォルダ
        /// </summary>
        private const string COPY_FROM_FOLDER = @"DLL\";

        /// <summary>
        /// コピー先フォルダ
        /// </summary>
        private const string COPY_TO_FOLDER = @"System\";

        /// <summary>
        /// バージョンチェック用ファイル名
        /// </summary>
        private const string VERSION_CHECK_FILE_NAME = "PBSANSER.exe";

        /// <summary>
        /// メッセージ定数：開始
        /// </summary>
        private const string START_MESSAGE = "パッチを実行します。よろしいですか？";

        /// <summary>
        /// メッセージ定数：終了
        /// </summary>
        private const string END_MESSAGE = "パッチは正常に終了しました。";

        /// <summary>
        /// メッセージ定数：ドライブ取得失敗
        /// </summary>
        private const string DRIVE_ERROR_MESSAGE = "インストールドライブの取得に失敗しました。";

        /// <summary>
        /// メッセージ定数：ファイル書込失敗
        /// </summary>
        private const string DLL_WRITE_ERROR_MESSAGE = "ファイルの上書きに失敗しました。";

        /// <summary>
        /// メッセージ定数：プログラム多重起動
        /// </summary>
        private const string MULTIPLE_ACTIVATION_MESSAGE = "プログラムがすでに起動しています。";

        /// <summary>
        /// メッセージ定数：他のバージョンがインストールされている
        /// </summary>
        private const string OTHER_VERSION_INSTALLED_MESSAGE = "インストールされているANSERのバージョンには実行できません。";

        /// <summary>
        /// メッセージボックスのタイトル
        /// </summary>
        private const string MESSAGE_BOX_TITLE = "PBS ANSER Office2016アップデート対応パッチ";

        /// <summary>
        /// DLLファイル名リスト
        /// </summary>
        private static readonly string[] DLL_FILES = { "PBS_COMInterface.dll", "PBS_DBMove.exe", "PBS_EachCOM.dll", "TorreVan.dll", "PBS_NoticeDeposit.dll", "PBS_NoticePaid.dll", "PBS_Transfer.dll" };


        /// <summary>
        /// プロファイルの文字列取得関数
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpDefault"></param>
        /// <param name="lpReturnedString"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);

        /// <summary>
        /// メイン処理
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args)
        {

            // プログラム実行の可否を判定するためのミューテックス
            using (Mutex mutex = new Mutex(false, "PBS_ANSER_OFFICE2016_UPDATE_PATCH"))
            {

                #region プログラムの多重起動防止

                // ミューテックスが取得できなかった場合は、プログラムの多重起動なので終了する。
                if (!mutex.WaitOne(0, false))
                {

                    // WaitOne with a zero timeout returns at once. It returns false when another
                    // process already owns the same named mutex, so a second copy reports the
                    // error and exits without waiting.
                    MessageBox.Show(
                        MULTIPLE_ACTIVATION_MESSAGE,
                        MESSAGE_BOX_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    return;

                }

                #endregion

                #region 開始確認

                // The default button is Button2 (No), so pressing Enter cancels the patch instead
                // of starting it.
                if (MessageBox.Show(
                        START_MESSAGE,
                        MESSAGE_BOX_TITLE,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.No)
                {

                    return;

                }
                #endregion

                // インストールドライブ
                string drive = ReadIniData(
                    Environment.GetEnvironmentVariable("windir") + ZENGIN_INI_FILE,
                    ZENGIN_SECTION_DRIVE,
                    ZENGIN_KEY_DRIVE,
                    "");

                // ドライブ取得エラー
                if (drive == "")
                {
                    // ReadIniData gets "" as its default, so an empty result means the INI file,
                    // the section or the key was missing or empty. Later only the first character
                    // is kept, so a value such as "D:\" becomes "D" and the base path becomes
                    // "D:\OBVATRO_PBS\FB\ANSER\".
                    MessageBox.Show(
                        DRIVE_ERROR_MESSAGE,
                        MESSAGE_BOX_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // ドライブの先頭のみ取得する
                drive = drive.Substring(0, 1);

                // コピー先ベースフォルダ
                String basePath = drive + BASE_FOLDER;

                // バージョンチェック不正
                if (!CheckVersion(basePath))
                {

                    // The version check fails when the executable is missing or its version is
                    // outside the accepted range, and no file is copied in that case.
                    MessageBox.Show(
                        OTHER_VERSION_INSTALLED_MESSAGE,
                        MESSAGE_BOX_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // The catch takes any exception from File.Copy, such as a missing source file, a
                // locked target or a denied access, and turns it into one generic error message.
                try
                {

                    // 全てのDLLファイルを上書きコピー
                    foreach (string dllfile in DLL_FILES)
                    {

                        // The source path is relative to the current working directory, not to the
                        // executable's folder. Overwrite is true, so existing targets are
                        // replaced. With drive "C", TorreVan.dll goes to
                        // "C:\OBVATRO_PBS\FB\ANSER\System\TorreVan.dll". Files are copied in list
                        // order, so a failure leaves earlier files replaced and later ones
                        // untouched.
                        File.Copy(@".\" + COPY_FROM_FOLDER + dllfile, basePath + COPY_TO_FOLDER + dllfile, true);

                    }

                }
                catch
                {

                    MessageBox.Show(
                        DLL_WRITE_ERROR_MESSAGE,
                        MESSAGE_BOX_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // 終了メッセージ
                MessageBox.Show(
                    END_MESSAGE,
                    MESSAGE_BOX_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// バージョンチェック
        /// </summary>
        /// <param name="basePath">ベースフォルダ</param>
        private static bool CheckVersion(String basePath)
        {

            // Builds the path to the executable inside the System subfolder of the base path.
            string filePath = basePath + "\\System\\" + VERSION_CHECK_FILE_NAME;

            string major = "";

            string minor = "";

            // ファイル存在チェック
            if (File.Exists(filePath))
            {

                major = FileVersionInfo.GetVersionInfo(filePath).FileMajorPart.ToString();
                minor = FileVersionInfo.GetVersionInfo(filePath).FileMinorPart.ToString();

                if (major.Equals("10"))
                {

                    // Only minor versions 3 and 4 of major version 10 are accepted.
                    if (minor.Equals("3") || minor.Equals("4"))
                    {

                        return true;
                    }
                }
            }


            // Reached when the file does not exist or its version is not 10.3 or 10.4.
            return false;
        }

        /// <summary>
        /// プロファイルの文字列取得を行う
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns></returns>
        private static string ReadIniData(
            string filePath,
            string section,
            string key,
            string defaultValue)
        {

            String value;

            // The buffer's capacity of 256 is passed as nSize. A longer value is cut off by the
            // API, so the result holds at most 255 characters plus the terminator.
            StringBuilder lpReturnedString = new StringBuilder(256);

            // The return value, the number of characters copied, is ignored. The result is read
            // from the buffer instead, and it holds the default value when the key is not found.
            GetPrivateProfileString(
                section,
                key,
                defaultValue,
                lpReturnedString,
                (uint)lpReturnedString.Capacity,
                filePath);
            // The marshaled buffer ends at the API's null terminator, so ToString returns only the
            // text that was read.
            value = lpReturnedString.ToString();

            return value;
        }
    }

}
