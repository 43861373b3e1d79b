/*
 * Builds the guidance that lists the two migration steps, choosing the backup file and then
 * migrating the masters, followed by a prompt to press Next.
 */
using System.Text;

namespace PBS_DBMove
{
    internal static class DBMoveMessageProcess
    {
        private const string LINE_BREAK_CODE = "\r\n";

        private const string LINE1 = "移行ツールでは､次の順番によってマスタの移行を行います｡" + LINE_BREAK_CODE;
        private const string LINE2 = LINE_BREAK_CODE;
        private const string LINE3 = LINE_BREAK_CODE;
        private const string LINE5 = "    1.Super As Totalマスタバックアップファイル、またはＳＭＢＣパソコンバ" + LINE_BREAK_CODE;
        private const string LINE6 = "      ンクサービス（ＡＮＳＥＲ）の旧バージョンのバックアップファイルの指定" + LINE_BREAK_CODE;
        private const string LINE7 = LINE_BREAK_CODE;
        private const string LINE8 = "    2．マスタの移行" + LINE_BREAK_CODE;
        private const string LINE9 = LINE_BREAK_CODE;
        private const string LINE10 = LINE_BREAK_CODE;
        private const string LINE11 = "これらのファイルが準備ができましたら「次へ」を押してください。";

        internal static string GetGuidance
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(LINE1);
                // LINE1 ends in CRLF, so these two breaks leave two blank lines before the
                // numbered list.
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE5);
                // Step 1 is split over LINE5 and LINE6, and the second is indented to sit under
                // the first line's text.
                sb.Append(LINE6);
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE8);
                // Two blank lines separate step 2 from the closing prompt, which has no trailing
                // break.
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE11);
                return sb.ToString();
            }
        }
    }
}
