using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TorreVan
{
    /// <summary>
    /// iniファイルの入出力クラス
    /// </summary>
    public static class PBSIniFileIO
    {
        // iniファイルの書き込み設定
        [DllImport("kernel32.dll")]
        private static extern UInt32 WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        // iniファイルの読み込み設定
        [DllImport("kernel32.dll")]
        private static extern UInt32 GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, UInt32 nSize, string lpFileName);

        /// <summary>
        /// iniファイルにデータを書き込む関数
        /// </summary>
        /// <param name="section">iniファイルのセクション</param>
        /// <param name="key">iniファイルのキー</param>
        /// <param name="value">書き込む値</param>
        public static void WriteIniData(string section, string key, string value)
        {
            // The path comes from PBSBusiness.GetIniFilePath, so the overload with an
            // explicit file path is needed to use any other INI file.
            WriteIniData(PBSBusiness.GetIniFilePath(), section, key, value);
        }

        /// <summary>
        /// 自分で指定した<paramref name="filePath"/>のiniファイルにデータを書き込む関数
        /// </summary>
        /// <param name="filePath">iniファイルのパス</param>
        /// <param name="section">iniファイルのセクション</param>
        /// <param name="key">iniファイルのキー</param>
        /// <param name="value">書き込む値</param>
        public static void WriteIniData(string filePath, string section, string key, string value)
        {
            //Windows APIを呼び出し、セクションにキーとその値を書き込む
            WritePrivateProfileString(section, key, value.Trim(), filePath);
        }

        /// <summary>
        /// iniファイルからデータを読み込む関数
        /// </summary>
        /// <param name="section">iniファイルのセクション</param>
        /// <param name="key">iniファイルのキー</param>
        /// <param name="defaultValue"></param>
        /// <returns>読み込んだ値</returns>
        public static string ReadIniData(string section, string key, string defaultValue)
        {
            return ReadIniData(PBSBusiness.GetIniFilePath(), section, key, defaultValue);
        }

        /// <summary>
        /// 自分で指定した<paramref name="filePath"/>のiniファイルからデータを読み込む関数
        /// </summary>
        /// <param name="filePath">iniファイルのパス</param>
        /// <param name="section">iniファイルのセクション</param>
        /// <param name="key">iniファイルのキー</param>
        /// <param name="defaultValue"></param>
        /// <returns>読み込んだ値</returns>
        public static string ReadIniData(string filePath, string section, string key, string defaultValue)
        {
            string tmpValue;

            // 受け取るのに必要なサイズのメモリを確保しておく
            StringBuilder work = new StringBuilder(256);

            // Windows APIを呼び出し、指定したセクションのキーに該当する値を取得
            GetPrivateProfileString(section, key, defaultValue, work, (uint)work.Capacity, filePath);

            // 戻す文字列を取得する
            tmpValue = work.ToString();

            return tmpValue;
        }
    }
}
