/*
 * Builds the opening guidance that says what the migration tool can move and asks the user to
 * press Next to begin.
 */
using System.Text;

namespace PBS_DBMove
{
    internal static class DBMoveMessageInitial
    {
        private const string LINE_BREAK_CODE = "\r\n";
        private const string LINE1 = "移行ツールを使うと､Super As Totalマスタファイル、または ＳＭＢＣパソコンバンク" + LINE_BREAK_CODE;
        private const string LINE2 = LINE_BREAK_CODE;
        private const string LINE3 = "サービス（ＡＮＳＥＲ）の旧バージョンのバックアップファイルの移行ができます｡" + LINE_BREAK_CODE;
        private const string LINE4 = LINE_BREAK_CODE;
        private const string LINE5 = "移行を始めるには、「次へ」を押してください。";

        internal static string GetGuidance
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(LINE1);
                // LINE1 and LINE3 carry their own CRLF, so these separators add blank lines; LINE5
                // has none, so the text ends without a break.
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE3);
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE5);
                return sb.ToString();
            }
        }
    }
}
