/*
 * Supplies the one-line message reporting that the file migration has finished, with no trailing
 * line break.
 */
using System.Text;

namespace PBS_DBMove
{
    internal static class DBMoveMessageFinish
    {
        private const string LINE1 = "ファイルの移行が終了しました。";

        internal static string GetGuidance
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(LINE1);
                return sb.ToString();
            }
        }
    }
}
