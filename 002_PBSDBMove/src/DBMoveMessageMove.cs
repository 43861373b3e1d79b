/*
 * Supplies the wait message shown while the master files are being migrated.
 */
using System.Text;

namespace PBS_DBMove
{
    internal static class DBMoveMessageMove
    {
        private const string LINE_BREAK_CODE = "\r\n";

        /// <summary>
        /// 「マスターファイルの移行中です。」
        /// </summary>
        private const string LINE1 = "マスターファイルの移行中です。" + LINE_BREAK_CODE;
        private const string LINE2 = LINE_BREAK_CODE;
        /// <summary>
        /// 「しばらくお待ちください。」
        /// </summary>
        private const string LINE3 = "しばらくお待ちください。";

        /// <summary>
        /// 表示ガイダンスメッセージ取得
        /// </summary>
        internal static string GetGuidance
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(LINE1);
                // LINE1 already ends in CRLF, so this break leaves one blank line before the
                // request to wait. The text has no trailing break.
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE3);

                return sb.ToString();
            }
        }
    }
}
