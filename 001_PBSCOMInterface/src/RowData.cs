/*
 * Reads a named column from a DataRow as a string, int or long. The numeric readers fall back to
 * parsing the string form, and every reader returns the given default when the column is absent.
 */
using System;
using System.Data;
using TorreVan;

namespace PBS_COMInterface
{
    /// <summary>
    /// 行データ操作
    /// </summary>
    internal static class RowData
    {
        /// <summary>
        /// 行データから指定のフィールドを文字列で取得する
        /// </summary>
        /// <param name="row">行データ</param>
        /// <param name="fieldName">フィールド名</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns></returns>
        internal static string GetString(DataRow row, string fieldName, string defaultValue)
        {
            // The default is returned only when the row's table has no column by that name. A
            // present column always yields its converted value.
            string returnValue = defaultValue;
            if (row.Table.Columns.Contains(fieldName))
            {
                if (row[fieldName] == null)
                {
                    returnValue = null;
                }
                else
                {
                    // A DBNull cell converts to an empty string here, not to the default.
                    returnValue = Convert.ToString(row[fieldName]);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 行データから指定のフィールドを文字列で取得する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        internal static string GetString(DataRow row, string fieldName)
        {
            return GetString(row, fieldName, null);
        }

        /// <summary>
        /// 行データから指定のフィールドを数値で取得する
        /// </summary>
        /// <param name="row">行データ</param>
        /// <param name="fieldName">フィールド名</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns></returns>
        internal static int? GetInt(DataRow row, string fieldName, int? defaultValue)
        {
            int? returnValue = defaultValue;
            if (row.Table.Columns.Contains(fieldName))
            {
                // Int and short columns go to PBSCommon directly. Any other column type, including
                // decimal, is parsed from its text.
                if (row.Table.Columns[fieldName].DataType == typeof(int) && row[fieldName] != null)
                {
                    returnValue = PBSCommon.ConvertDBValueToInt(row[fieldName]);
                }
                else if (row.Table.Columns[fieldName].DataType == typeof(short) && row[fieldName] != null)
                {
                    returnValue = PBSCommon.ConvertDBValueToInt(row[fieldName]);
                }
                else
                {
                    // Text that does not parse gives the default. For example, "abc" or an empty
                    // string from DBNull gives the default, and a decimal 5.00 becomes "5.00",
                    // which int.TryParse rejects.
                    string convertedString = GetString(row, fieldName, null);
                    int result;
                    if (!int.TryParse(convertedString, out result))
                    {
                        returnValue = defaultValue;
                    }
                    else
                    {
                        returnValue = result;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 行データから指定のフィールドを数値で取得する
        /// </summary>
        /// <param name="row">行データ</param>
        /// <param name="fieldName">フィールド名</param>
        /// <returns></returns>
        internal static int? GetInt(DataRow row, string fieldName)
        {
            return GetInt(row, fieldName, null);
        }

        /// <summary>
        /// 行データから指定のフィールドを数値で取得する
        /// </summary>
        /// <param name="row">行データ</param>
        /// <param name="fieldName">フィールド名</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns></returns>
        internal static long? GetLong(DataRow row, string fieldName, long? defaultValue)
        {
            long? returnValue = defaultValue;
            if (row.Table.Columns.Contains(fieldName))
            {
                // Only decimal columns use the direct conversion. An int column holding 7 goes
                // through the text "7" and parses to 7.
                if (row.Table.Columns[fieldName].DataType == typeof(decimal) && row[fieldName] != null)
                {
                    returnValue = PBSCommon.ConvertDBValueToLong(row[fieldName]);
                }
                else
                {
                    // As in GetInt, text that does not parse, including the empty string from
                    // DBNull, returns the default.
                    string convertedString = GetString(row, fieldName, null);
                    long result;
                    if (!long.TryParse(convertedString, out result))
                    {
                        returnValue = defaultValue;
                    }
                    else
                    {
                        returnValue = result;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 行データから指定のフィールドを数値で取得する
        /// </summary>
        /// <param name="row">行データ</param>
        /// <param name="fieldName">フィールド名</param>
        /// <returns></returns>
        internal static long? GetLong(DataRow row, string fieldName)
        {
            return GetLong(row, fieldName, null);
        }
    }
}
