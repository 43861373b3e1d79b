/*
 * Holds constant log-message prefixes for begin, end, instance creation and disposal, each ending
 * in a colon and space.
 */
using System;

namespace PBS_EachCOM
{
    /// <summary>
    /// LOGで使用する共通変数
    /// </summary>
    internal static class DebugMsg
    {
        public const String BEGIN = "Begin: ";
        public const String END = "End: ";
        public const String CREATE = "【インスタンス生成】: ";
        public const String DISPOSED = "【インスタンス破棄】: ";
    }
}
