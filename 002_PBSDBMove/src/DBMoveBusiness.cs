/*
 * Supports an old-database migration: it works out which version the source data is, unpacks the
 * compressed source files into fixed names under the temp folder, and later copies the new
 * database and settings file from there into the data folder. CheckVersion reads the version from
 * an INI file when one exists, and otherwise probes the old database for known fields through
 * IsExistField. InitalizeDBMove fills the work files named by the path helpers,
 * ReplaceWorkFileToNewFile copies the new ones out, and DeleteWorkFiles removes any of the five
 * that exist. RestoreEncryptedData undoes a byte swap and two XOR passes over a small buffer,
 * using static tables that CipInit refills on each call. DecompressVersionUpFile tells newer
 * packaged data from older data by whether an lzh unpack succeeds.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;

using TorreVan;
using PBS_Message;

namespace PBS_DBMove
{
    #region DBMove業務クラス

    /// <summary>
    /// DBMove業務クラス
    /// </summary>
    sealed class DBMoveBusiness
    {
        #region コンストラクタ

        /// <summary>
        /// DBMove業務クラスのコンストラクタ
        /// </summary>
        public DBMoveBusiness()
        {
        }

        #endregion

        #region 定数・列挙型

        /// <summary>
        /// 一時ファイル名(Astotalの元ファイル)
        /// </summary>
        private const string TMP_OLD_ASTOTAL_FILE = "tmpOldAsTotal.dat";
        /// <summary>
        /// 一時ファイル名(ASCONSTの元ファイル)
        /// </summary>
        private const string TMP_OLD_ASCONST_FILE = "tmpOldAsConst.dat";
        /// <summary>
        /// 一時ファイル名(旧の設定ファイル)
        /// </summary>
        internal const string TMP_OLD_INI_FILE = "tmpOldIni.ini";
        /// <summary>
        /// 一時ファイル名(新のDB)
        /// </summary>
        internal const string TMP_NEW_ASTOTAL_FILE = "tmpNewAsTotal.dat";
        /// <summary>
        /// 一時ファイル名(新の設定ファイル)
        /// </summary>
        internal const string TMP_NEW_INI_FILE = "tmpNewIni.ini";
        /// <summary>
        /// マスクタイプ1
        /// </summary>
        private const int typeXOR1 = 1;
        /// <summary>
        /// マスクタイプ2
        /// </summary>
        private const int typeXOR2 = 2;

        /// <summary>
        /// マスクタイプ
        /// </summary>
        /// <remarks>
        /// 旧の暗号化を展開する時に使うマスクタイプの値
        /// </remarks>
        private enum MaskType
        {
            /// <summary>マスクタイプ1</summary>
            XOR1 = 1,
            /// <summary>マスクタイプ2</summary>
            XOR2
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// マスクタイプ1 復号用Byte型配列
        /// </summary>
        static string[] XOR1 = new string[10];
        /// <summary>
        /// マスクタイプ2 復号用Byte型配列
        /// </summary>
        static byte[] XOR2 = new byte[10];
            
        #endregion

        #region パブリックメソッド

        #region バージョンチェック

        /// <summary>
        /// 移行元バージョンチェック
        /// </summary>
        /// <param name="filePath">Astotalのファイルパス</param>
        /// <param name="oldIniExist">旧のiniファイルが存在するかどうか</param>
        /// <param name="verInfo">移行元バージョン</param>
        /// <returns>移行元バージョンチェック結果(True:成功, False:失敗)</returns>
        /// <remarks>
        /// 前提条件
        ///   移行処理を実行した時のチェック
        /// </remarks>
        internal static bool CheckVersion(string filePath, bool oldIniExist, out DBMoveForm.VersionInfo verInfo)
        {
            // Starts as None, so every false return leaves verInfo at None; a real version is
            // assigned only on paths that go on to return true.
            verInfo = DBMoveForm.VersionInfo.None;

            if (oldIniExist)
            {
                //iniファイルから、バージョンチェック
                string sVersion = PBSIniFileIO.ReadIniData(filePath, "Default",
                    "Version", "");
                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("バージョンチェック　[Default][Version] = '{0}'", sVersion));

                // Only the first character of the Version value is parsed, so "5.2" gives 5 and
                // "12" gives 1. An empty value, or a first character that is not a digit, leaves 0
                // and ends in the rejection branch.
                int iVersion = 0;
                if (sVersion != "")
                {
                    Int32.TryParse(sVersion.Substring(0, 1), out iVersion);
                }
                // Only 1 to 6 are accepted from the INI; a leading 0, 7, 8 or 9 returns false.
                if (iVersion == 1)
                {
                    verInfo = DBMoveForm.VersionInfo.One;
                }
                else if (iVersion == 2)
                {
                    verInfo = DBMoveForm.VersionInfo.Two;
                }
                else if (iVersion == 3)
                {
                    verInfo = DBMoveForm.VersionInfo.Three;
                }
                else if (iVersion == 4)
                {
                    verInfo = DBMoveForm.VersionInfo.Four;
                }
                else if (iVersion == 5)
                {
                    verInfo = DBMoveForm.VersionInfo.Five;
                }
                else if (iVersion == 6)
                {
                    verInfo = DBMoveForm.VersionInfo.Six;
                }
                else
                {
                    // 不正なバージョンが記録されていた場合は、バージョンアップ不可とする
                    return false;
                }
            }
            else
            {
                //DB内にあるフィールドチェックで、バージョンチェック
                using (PBSDatabase oldTotalDb = new PBSDatabase())
                {
                    // DBMoveDataBase is used here only to supply the connection string and is
                    // disposed straight after the open; oldTotalDb stays open until the outer
                    // using ends.
                    using (DBMoveDataBase dbMoveDataBase = new DBMoveDataBase())
                    {
                        oldTotalDb.DBOpen(dbMoveDataBase.GetOldTotalDBConnectionString());

                    }
                    // バージョンチェック
                    if (IsExistField("入出金明細受信データnn", "再送区分", oldTotalDb))
                    {
                        // The probes run in this order and the first field found decides. A
                        // database that has the first probe's field is Three even if the fields of
                        // the later probes also exist. A database with none of the three fields
                        // returns false.
                        verInfo = DBMoveForm.VersionInfo.Three;
                    }
                    else if (IsExistField("口座情報テーブル", "承認暗証設定ﾌﾗｸﾞ", oldTotalDb))
                    {
                        verInfo = DBMoveForm.VersionInfo.Two;
                    }
                    else if (IsExistField("口座情報テーブル", "口座コード", oldTotalDb))
                    {
                        verInfo = DBMoveForm.VersionInfo.One;
                    }
                    else
                    {
                        // 不正なバージョンが記録されていた場合は、バージョンアップ不可とする
                        return false;
                    }
                }
            }

            // Reached from either branch only after verInfo has been set.
            return true;
        }

        /// <summary>
        /// 旧DBにフィールドが存在するか
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="fieldName">フィールド名</param>
        /// <param name="oldTotalDb">旧DB</param>
        /// <returns>チェック結果(True:ある, False:ない)</returns>
        private static bool IsExistField(string tableName, string fieldName, PBSDatabase oldTotalDb)
        {
            // Existence is tested by running a query and seeing whether it fails. A query that
            // completes, even with no rows, counts as the field being present.
            try
            {
                StringBuilder sb = new StringBuilder();
                PBSSQLStatement sqlDB = new PBSSQLStatement();
                DataTable checkTable = new DataTable();
                
                // With tableName 口座情報テーブル and fieldName 口座コード this builds "SELECT 口座コード FROM
                // 口座情報テーブル".
                sb.Append("SELECT");
                sb.Append(" ").Append(fieldName);
                sb.Append(" FROM ").Append(tableName);

                // SQL文をセット
                sqlDB.Sql = sb.ToString();


                // The whole column is loaded into checkTable, which is then discarded; only
                // whether this call throws matters.
                oldTotalDb.FillDataTable(checkTable, sqlDB);
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only these two provider error codes count as "not present", matching the notes
                // on a missing table and a missing field. Any other DbException is rethrown to
                // CheckVersion's caller, and exceptions of other types are not caught here at all.
                if (ex.ErrorCode == -2147217865)
                {
                    // 該当するテーブルがありません。
                    DBMoveLog.WriteLog(LogLevel.Debug, string.Format("バージョンチェック　'{0}'テーブルは存在しない", tableName));
                    return false;
                }
                else if (ex.ErrorCode == -2147217904)
                {
                    // フィールドが見つかりません。
                    DBMoveLog.WriteLog(LogLevel.Debug, string.Format("バージョンチェック　'{0}'テーブルに、'{1}'フィールドは存在しない", tableName, fieldName));
                    return false;
                }
                else
                {
                    throw;
                }
            }
            return true;
        }

        #endregion

        #region 移行データ取得処理

        /// <summary>
        /// 暗号化されたデータを展開します。
        /// </summary>
        /// <param name="compressedBuff">展開対象バッファ</param>
        /// <param name="compressedBuffNum">展開バッファ数</param>
        /// <param name="restoredData">復元後文字列</param>
        internal static bool RestoreEncryptedData(ref byte[] compressedBuff, int compressedBuffNum, ref string restoredData)
        {
	        //Byte型配列初期設定
	        CipInit();
	        //2144集計基本情報テーブルの暗号データは1メッセージ上に1つの暗号しか持たないので、128バイトで終了できる。
	        int wLen = (int)compressedBuffNum;
	        // compressedBuffNum is the highest index touched, not a byte count: the steps below
	        // read and write indices 0 to wLen. The buffer therefore needs at least wLen + 1
	        // bytes, for example 11 bytes for a value of 10.
	        if (wLen > 128)	//異常なデータ
	        {
		        return false;
	        }
	        //暗号を元に戻す
	        SetXCHG( compressedBuff, wLen );						//2から始まるXCHG
	        // The order of steps matters. The odd-position swaps just done come first. This first
	        // XOR pass then runs over indices wLen down to 0, starting at table entry 0. It also
	        // decodes the byte at wLen, which the next step reads as its starting entry.
	        SetXOR( compressedBuff, wLen, (int)0, DBMoveBusiness.MaskType.XOR1 );	//1から始まるXOR
	        int Mask1 = (int)compressedBuff[ wLen ];
	        // Mask1 can be any byte value; SetXOR reduces it with % 10, so 23 starts the XOR2
	        // table at entry 3. This pass covers wLen - 1 down to 0, so the byte at wLen keeps its
	        // value from the first pass.
	        SetXOR( compressedBuff, wLen - 1, (int)Mask1, DBMoveBusiness.MaskType.XOR2 );
	        // After both passes, the byte at wLen - 1 holds the text length, and the text must fit
	        // in indices 0 to wLen - 2. With wLen 10, a length of 9 is rejected and a length of 8
	        // is accepted.
	        int RECKATA = (int)compressedBuff[ wLen - 1 ];
	        if ( RECKATA > (wLen - 2 ))	//異常なデータ
	        {
		        return false;
	        }
	        // restoredData is replaced only on success; both false returns leave the caller's
	        // value as it was.
	        restoredData = "";
	        for ( int i=0;i< RECKATA;i++)
	        {
                // Each byte becomes the char with the same code, so bytes above 127 become
                // characters in the U+0080 to U+00FF range rather than being read as multibyte
                // text.
                restoredData += Convert.ToChar(compressedBuff[i]);
	        }
	        return true;
        }

        /// <summary>
        /// Byte型配列初期設定
        /// </summary>
        private static void CipInit()
        {
	        // The tables are refilled on each call to RestoreEncryptedData. SetXOR reads them
	        // cyclically, so changing any entry changes every value restored.
	        XOR1[0] = "0";
	        XOR1[1] = "9";
	        XOR1[2] = "1";
	        XOR1[3] = "8";
	        XOR1[4] = "2";
	        XOR1[5] = "7";
	        XOR1[6] = "3";
	        XOR1[7] = "6";
	        XOR1[8] = "4";
	        XOR1[9] = "5";
	        XOR2[0] = 36;
	        XOR2[1] = 85;
	        XOR2[2] = 95;
	        XOR2[3] = 72;
	        XOR2[4] = 159;
	        XOR2[5] = 2;
	        XOR2[6] = 220;
	        XOR2[7] = 23;
	        XOR2[8] = 99;
	        XOR2[9] = 142;
        }

        /// <summary>
        /// 2つめのバイトから奇数回目のXCHGを行います
        /// </summary>
        /// <param name="pData">対象バッファ</param>
        /// <param name="wLen">データ長</param>
        private static void SetXCHG(byte[] pData, int wLen)
        {
	        // Swaps the pairs (wLen, wLen-1), (wLen-2, wLen-3) and so on. For wLen 4 it swaps 4↔3
	        // and 2↔1 and leaves index 0 alone. For wLen 3 it swaps 3↔2 and 1↔0. Doing it twice
	        // restores the original order.
	        while(wLen >= 1)
	        {
		        byte wBuf = pData[wLen];
		        pData[wLen] = pData[wLen -1 ];
		        pData[wLen -1] = wBuf;
		        wLen -= 2;
	        }
        }

        /// <summary>
        /// XORを行います
        /// </summary>
        /// <param name="pData">バッファ</param>
        /// <param name="wLen">データ長</param>
        /// <param name="intMaskCode">マスクコード</param>
        /// <param name="para2">マスクタイプ</param>
        private static void SetXOR(byte[] pData, int wLen, int intMaskCode, MaskType para2)
        {
	        byte btXOR;

	        // Both cases walk from index wLen down to 0 inclusive. The highest index is paired
	        // with table entry intMaskCode % 10, and each lower index with the next entry,
	        // wrapping after 9. For example, wLen 2 with a start of 8 XORs index 2 with entry 8,
	        // index 1 with entry 9 and index 0 with entry 0. A MaskType outside both cases leaves
	        // the data unchanged.
	        switch(para2)
	        {
	        case MaskType.XOR1:
		        while(wLen >= 0)
		        {
			        intMaskCode %= 10; //定数表配列の上限を超えた時に剰余をとる
                    btXOR = pData[wLen];
		            // The XOR1 table holds strings, so the mask is the character code of the
		            // entry's first character, cast to a byte.
		            char wCharXOR = Convert.ToChar(XOR1[intMaskCode].Substring(0, 1));
		            byte wByteXOR = (byte)wCharXOR;
                    pData[wLen] = (byte)(btXOR ^ wByteXOR);
			        intMaskCode += 1;
			        wLen -= 1;
		        }
		        break;
	        case MaskType.XOR2:
		        while(wLen >= 0)
		        {
			        intMaskCode %= 10; //定数表配列の上限を超えた時に剰余をとる
			        btXOR = pData[wLen];
                    // The XOR2 table already holds bytes and is applied directly.
                    pData[wLen] = (byte)(btXOR ^ XOR2[intMaskCode]);
			        intMaskCode += 1;
			        wLen -= 1;
		        }
		        break;
	        }
        }

        #endregion

        #region ファイル操作関連

        /// <summary>
        /// 作業用ファイルに対するデータベース移行処理
        /// </summary>
        /// <param name="filePath">移行元データベースファイル</param>
        /// <param name="oldIniExist">旧のiniファイルが存在するかどうか</param>
        /// <returns>ファイル作成結果(True:成功, False:失敗)</returns>
        internal static bool InitalizeDBMove(string filePath, bool oldIniExist)
        {
            /*
             * チェック処理は、メッセージの表示も制御しているため、コントロール側で行います。
             * ここでは、チェック済みが前提条件となります。 
             */

            FileInfo fileInf = new FileInfo(filePath);

            // The archives are extracted in order, and the method stops at the first failure after
            // showing a warning. Files already extracted stay in the temp folder; DeleteWorkFiles
            // removes them if they exist.
            DBMoveLog.WriteLog(LogLevel.Debug, "Astotalの圧縮ファイルを作業用フォルダへ解凍");
            if (!DecompressFile(fileInf.FullName, OldTotalPath()))
            {
                string errMsg = string.Format("W0075:\nデータベースファイル（{0}）に正しくアクセスできませんでした。", fileInf.Name);
                DBMoveLog.WriteLog(LogLevel.Warn, errMsg);
                PBSMessageBox.ShowWarning(errMsg);
                return false;
            }

            DBMoveLog.WriteLog(LogLevel.Debug, "ASCONSTの圧縮ファイルを作業用フォルダへ解凍");
            // The constants archive is looked for under the fixed name ASConst.as_ in the selected
            // file's folder, whatever the selected file is called.
            if (!DecompressFile(System.IO.Path.Combine(fileInf.DirectoryName, "ASConst.as_"), OldConstPath()))
            {
                string errMsg = string.Format("W0075:\nデータベースファイル（{0}）に正しくアクセスできませんでした。", "ASConst.as_");
                DBMoveLog.WriteLog(LogLevel.Warn, errMsg);
                PBSMessageBox.ShowWarning(errMsg);
                return false;
            }

            if (oldIniExist)
            {
                DBMoveLog.WriteLog(LogLevel.Debug, "設定ファイルの圧縮ファイルを作業用フォルダへ解凍");
                // The settings archive has the selected file's name with its extension replaced,
                // so Data.as_ leads to Data.in_. It is extracted only when oldIniExist is true, so
                // a missing one is not checked otherwise.
                if (!DecompressFile(System.IO.Path.ChangeExtension(fileInf.FullName, ".in_"), OldIniPath()))
                {
                    string errMsg = "W0074:\nINIファイルの読み込みに失敗しました。";
                    DBMoveLog.WriteLog(LogLevel.Warn, errMsg);
                    PBSMessageBox.ShowWarning(errMsg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 作業用ファイルに対しファイルを本番環境用フォルダにコピー
        /// </summary>
        /// <returns>コピー結果(True:成功, False:失敗)</returns>
        internal static bool ReplaceWorkFileToNewFile()
        {
            try
            {
                // The database is copied first and overwrites any existing Astotal.dat. If the
                // settings copy then fails, the database copy has already been made and the method
                // returns false.
                DBMoveLog.WriteLog(LogLevel.Debug, "本番環境用フォルダへ新DBファイルをコピー");
                File.Copy(NewDBPath(), System.IO.Path.Combine(
                    PBSBusiness.GetFolderPathData(DivideMark.DataFolder), "Astotal.dat"), true);

                DBMoveLog.WriteLog(LogLevel.Debug, "本番環境用フォルダへ新設定ファイルをコピー");
                File.Copy(NewIniPath(), System.IO.Path.Combine(
                    PBSBusiness.GetFolderPathData(DivideMark.DataFolder), "syscon.ini"), true);
            }
            catch (IOException exp)
            {
                // Only IOException is handled here; other exception types, such as
                // UnauthorizedAccessException, propagate to the caller.
                DBMoveLog.WriteFatalLog(exp);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 作業用ファイル削除処理
        /// </summary>
        internal static void DeleteWorkFiles()
        {
            // Each of the five work files is deleted in its own try block, so an error on one is
            // logged and the rest are still attempted. Files that do not exist are skipped without
            // logging.
            try
            {
                FileInfo file = new FileInfo(OldTotalPath());
                if(file.Exists)
                {
                    DBMoveLog.WriteLog(LogLevel.Debug, "作業用フォルダの移行元Totalファイルを削除");
                    file.Delete();
                }
            }
            catch (IOException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行元Totalファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }
            catch (System.Security.SecurityException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行元Totalファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }

            try
            {
                FileInfo file = new FileInfo(OldConstPath());
                if (file.Exists)
                {
                    DBMoveLog.WriteLog(LogLevel.Debug, "作業用フォルダの移行元Constファイルを削除");
                    file.Delete();
                }
            }
            catch (IOException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行元Constファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }
            catch (System.Security.SecurityException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行元Constファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }

            try
            {
                FileInfo file = new FileInfo(OldIniPath());
                if (file.Exists)
                {
                    DBMoveLog.WriteLog(LogLevel.Debug, "作業用フォルダの移行元設定ファイルを削除");
                    file.Delete();
                }
            }
            catch (IOException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行元設定ファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }
            catch (System.Security.SecurityException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行元設定ファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }

            try
            {
                FileInfo file = new FileInfo(NewDBPath());
                if (file.Exists)
                {
                    DBMoveLog.WriteLog(LogLevel.Debug, "作業用フォルダの移行先DBファイルを削除");
                    file.Delete();
                }
            }
            catch (IOException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行先DBファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }
            catch (System.Security.SecurityException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行先DBファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }

            try
            {
                FileInfo file = new FileInfo(NewIniPath());
                if (file.Exists)
                {
                    DBMoveLog.WriteLog(LogLevel.Debug, "作業用フォルダの移行先設定ファイルを削除");
                    file.Delete();
                }
            }
            catch (IOException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行先設定ファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }
            catch (System.Security.SecurityException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "(作業用フォルダ)移行先設定ファイル削除エラー");
                DBMoveLog.WriteFatalLog(exp);
            }
             
        }

        /// <summary>
        /// 圧縮ファイルを解凍します
        /// </summary>
        /// <param name="compressedFilePath">圧縮ファイルパス</param>
        /// <param name="decompressedFilePath">解凍ファイルパス</param>
        /// <returns>解凍結果（True:成功, False:失敗）</returns>
        private static bool DecompressFile(string compressedFilePath, string decompressedFilePath)
        {
            // LZFile is disposed on every path. Its result is returned as is; on failure both
            // paths are written to the log, while the caller only receives false.
            using (LZFile lzfile = new LZFile())
            {
                DBMoveLog.WriteLog(LogLevel.Debug, string.Format("'{0}'の解凍", compressedFilePath));
                bool isResult = lzfile.DecompressFile(compressedFilePath, decompressedFilePath);
                if (!isResult)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("解凍に失敗しました");
                    sb.AppendLine(string.Format("　解凍元 = {0}", compressedFilePath));
                    sb.Append(string.Format("　解凍先 = {0}", decompressedFilePath));
                    DBMoveLog.WriteLog(LogLevel.Error, sb.ToString());
                }
                return isResult;
            }
        }

        /// <summary>
        /// 旧accessファイルのパスを返却します。
        /// </summary>
        /// <returns>旧accessのパス</returns>
        internal static string OldTotalPath()
        {
            // Every work-file path is the temp folder plus a fixed name, so each run uses the same
            // paths. If WorkFolderPath returns an empty string, Path.Combine yields the bare file
            // name, which resolves against the current directory.
            return System.IO.Path.Combine(WorkFolderPath(), TMP_OLD_ASTOTAL_FILE);
        }

        /// <summary>
        /// 旧定数DBのパスを返却します
        /// </summary>
        /// <returns>旧定数DBのパス</returns>
        internal static string OldConstPath()
        {
            return System.IO.Path.Combine(WorkFolderPath(), TMP_OLD_ASCONST_FILE);

        }

        /// <summary>
        /// 旧設定ファイルのパスを返却します。
        /// </summary>
        /// <returns>旧設定ファイルのパス</returns>
        internal static string OldIniPath()
        {
            return System.IO.Path.Combine(WorkFolderPath(), TMP_OLD_INI_FILE);

        }

        /// <summary>
        /// 新DBのパスを返却します。
        /// </summary>
        /// <returns>新DBのパス</returns>
        internal static string NewDBPath()
        {
            // ReplaceWorkFileToNewFile copies this file into the data folder as Astotal.dat.
            return System.IO.Path.Combine(WorkFolderPath(), TMP_NEW_ASTOTAL_FILE);
        }

        /// <summary>
        /// 新設定ファイルのパスを返却します。
        /// </summary>
        /// <returns>新設定ファイルのパス</returns>
        internal static string NewIniPath()
        {
            // ReplaceWorkFileToNewFile copies this file into the data folder as syscon.ini.
            return System.IO.Path.Combine(WorkFolderPath(), TMP_NEW_INI_FILE);
        }

        /// <summary>
        /// 初期パスを返却します。
        /// </summary>
        /// <returns>初期パス</returns>
        internal static string InitialDialogPath()
        {
            // This is the same data folder that ReplaceWorkFileToNewFile copies the new files
            // into.
            return PBSBusiness.GetFolderPathData(DivideMark.DataFolder);
        }

        /// <summary>
        /// Tempフォルダのパスを返却します
        /// </summary>
        /// <returns>Tempフォルダのパス(エラー時は、空文字を返却する)</returns>
        internal static string WorkFolderPath()
        {
            string tmpPath = "";
            // Only SecurityException is caught. In that case the error is logged and the empty
            // string is returned, which turns every work-file path into a bare file name.
            try
            {
                tmpPath = System.IO.Path.GetTempPath();
            }
            catch (System.Security.SecurityException exp)
            {
                DBMoveLog.WriteLog(LogLevel.Error, "テンポラリフォルダパス取得エラー");
                DBMoveLog.WriteFatalLog(exp);
                return tmpPath;
            }
            
            return tmpPath;

        }

        #endregion

        #region バージョン7以降のバージョンアップ対応

        /// <summary>
        /// 圧縮ファイルを解凍します
        /// </summary>
        /// <param name="compressedFilePath">圧縮ファイルパス</param>
        /// <param name="decompressedFolderPath">解凍フォルダパス</param>
        /// <returns>解凍結果（True:成功, False:失敗）</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static bool DecompressVersionUpFile(string compressedFilePath, string decompressedFolderPath)
        {
            DBMoveLog.WriteLog(LogLevel.Debug, "圧縮ファイルを作業用フォルダへ解凍");

            // UnPackメソッドはバージョン7と8で使用できるが
            // UnCompressメソッドはバージョン8から使用できる。
            // 互換性は確認していない。
            // UnPackメソッドはlzh形式を使用できるが
            // UnCompressメソッドはzip形式を使用できる。
            // 確実にバージョン7の圧縮ファイルであることを確認できるのがlzh形式ファイルなのでlzh形式ファイルを解凍する。
            try
            {
                // Only a successful lzh unpack marks the data as the newer format and returns
                // true. Any exception, whatever its cause, is logged as older data and yields
                // false. A damaged newer archive is therefore reported the same way as older data.
                DataBaseZip.UnPackFiles(compressedFilePath, decompressedFolderPath);
                DBMoveLog.WriteLog(LogLevel.Debug, "バージョン7以降のデータ:バージョンアップ処理を実行");
                return true;
            }
            catch (Exception )
            {
                DBMoveLog.WriteLog(LogLevel.Debug, "バージョン7以前のデータ:移行処理を実行");
            }

            return false;
        }
        #endregion

        #endregion
    }


    #endregion 

}
