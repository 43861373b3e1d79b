/*
 * Defines the shared enumerations: log levels, permitted numeric input marks, a field-formatting
 * mark, a position switch, SQL parameter types and a service choice. Many members are aliases that
 * reuse another member's value, so code written with any spelling compares equal and behaves
 * identically. PBSVersionUp, for one, builds parameters with SQLDbType.String and writes
 * LogLevel.Info and LogLevel.Debug.
 */
using System;
using System.Windows.Forms;

namespace TorreVan
{
    /// <summary>
    /// ログのレベル
    /// </summary>
    public enum LogLevel
    {
        /// <summary>レベル指定なし（画面のログには表示されない）</summary>
        None,
        /// <summary>致命的なエラー</summary>
        Fatal,
        /// <summary>一般的なエラー</summary>
        Error,
        /// <summary>警告（処理は継続される）</summary>
        Warning,
        /// <summary>画面に表示させる情報等</summary>
        Info,
        /// <summary>画面には表示させない情報</summary>
        Debug,
        /// <summary>メソッドの開始・終了の追跡（Debugより詳細）</summary>
        Trace,
        // 各パートで使われている別の綴り
        FATAL = Fatal,
        /// <summary>
        /// Aliases carry no value of their own, so LogLevel.ERROR_ == LogLevel.Error is true.
        /// Because several names share one value, turning a value back into a name with
        /// Enum.ToString is not guaranteed to give the name that was written.
        /// </summary>
        ERROR = Error, ERROR_ = Error,
        WARN = Warning, Warn = Warning, WARNING = Warning,
        /// <summary>
        /// Initial resolves to the same value as Info, not to a separate level.
        /// </summary>
        INFO = Info, INFORMATION = Info, INFORMATIONAL_ = Info, Initial = Info,
        DEBUG = Debug, DEBUG_ = Debug,
        TRACE = Trace
    }


    /// <summary>
    /// 数値形式の入力限度
    /// </summary>
    [Flags]
    public enum NumericPermitTypes
    {
        /// <summary>何も許可しません</summary>
        None = 0,
        /// <summary>マイナス記号の入力を許可する</summary>
        Minus = 1,
        /// <summary>コンマ記号の入力を許可する</summary>
        Comma = 2
    }


    /// <summary>
    /// テキストフィールドへの残金相殺の場所の指示
    /// </summary>
    public enum DivideMark
    {
        /// <summary>整形しない</summary>
        None = 0,
        /// <summary>残金相殺の付加（前方に付加）</summary>
        Add = 1,
        // 各パートで使われている別の綴り（区切りを付加）
        Yen = Add, DataFolder = Add
    }


    /// <summary>
    /// 位置(ローカルDBのDB接続の切り替えで使ってます)
    /// </summary>
    public enum Position
    {
        /// <summary>フォワードシーケンシャルで取得</summary>
        Foward = 0,
        /// <summary>Backで取得</summary>
        Back = 1
    }


    /// <summary>
    /// SQLServerの型
    /// </summary>
    public enum SQLDbType
    {
        /// <summary>文字列(16)</summary>
        String = 16,
        /// <summary>日付(6)</summary>
        Date = 6,
        /// <summary>SMALLINT(10)</summary>
        Int16 = 10,
        /// <summary>INT(11)</summary>
        Int = 11,
        /// <summary>BIGINT(4)</summary>
        Int64 = 4,
        /// <summary>真偽値(3)</summary>
        Boolean = 3,
        // 各パートで使われている別の綴り
        VarChar = String, VARCHAR = String, NVarChar = String, NVARCHAR = String, Nvarchar = String,
        STRING = String, VAR = String, Char = String, CHAR = String, NChar = String,
        T_Group_Manage_Deposit_Group_NO = String,
        /// <summary>
        /// Column-like names such as Result_Group_NO here and T_Group_Manage_Deposit_Group_NO above
        /// are also plain aliases. They select the same parameter type as Int or String
        /// respectively.
        /// </summary>
        INT = Int, Integer = Int, V11INT = Int, NUMBER = Int, Result_Group_NO = Int,
        SmallInt = Int16, SMALLINT = Int16, V10INT = Int16,
        /// <summary>
        /// MONEY, CURRENCY and Decimal all resolve to Int64, so a parameter declared with them is
        /// typed exactly as a BIGINT parameter.
        /// </summary>
        BigInt = Int64, BIGINT = Int64, MONEY = Int64, CURRENCY = Int64, Currency = Int64, CMD = Int64, Decimal = Int64,
        DATE = Date, DateTime = Date, DATETIME = Date, Datetime = Date,
        Bit = Boolean, LOGICAL = Boolean
    }


    /// <summary>
    /// 使用するサービスの選択
    /// </summary>
    public enum ServiceSelect
    {
        /// <summary>残高照会</summary>
        BalanceInquiry = 0,
        /// <summary>再度最新状態で残高照会</summary>
        BalanceAgainInquiry,
        /// <summary>振込依頼</summary>
        Transfer
    }
}
