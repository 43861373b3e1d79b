/*
 * Provides one shared PBSLog for this assembly, which the data classes here use for their TRACE
 * creation entries.
 */
using System.Diagnostics;
using TorreVan;

namespace PBS_EachCOM
{
    /// <summary>
    /// PBSログ用クラス
    /// </summary>
    internal static class EachCOMLog
    {
        /// <summary>
        /// ログオブジェクトプロパティ(読み取り専用)
        /// </summary>
        internal static PBSLog LogObject
        {
            // There is no setter; the object is fetched once, at type initialization, from
            // PBSBusiness.GetLogObject using this assembly's name.
            get { return EachCOMLog.logObject; }
        }

        /// <summary>
        /// ファイルログ制御オブジェクト
        /// </summary>
        private static PBSLog logObject = PBSBusiness.GetLogObject(new StackFrame(true).GetMethod().ReflectedType.Assembly.GetName().Name);
    }
}
