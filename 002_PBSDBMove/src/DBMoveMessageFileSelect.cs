/*
 * Builds the guidance text shown while the user picks the old system's backup file, from fixed
 * lines joined with CRLF.
 */
using System.Text;

namespace PBS_DBMove
{
    /// <summary>
    /// ファイル選択メッセージクラス
    /// </summary>
    internal static class DBMoveMessageFileSelect
    {
        /// <summary>
        /// 「改行コード」/
        /// </summary>
        private const string LINE_BREAK_CODE = "\r\n";
        /// <summary>
        /// 「Super　AS　Totalマスタバックアップファイル、またはＳＭＢＣパソコンバンクサービス」
        /// </summary>
        private const string LINE1 = "Super As Totalマスタバックアップファイル、またはＳＭＢＣパソコンバンク"
                             + "サービス" + LINE_BREAK_CODE;
        private const string LINE2 = LINE_BREAK_CODE;
        /// <summary>
        /// "（ＡＮＳＥＲ）の旧バージョンのバックアップファイルを指定して、"
        /// </summary>
        private const string LINE3 = "（ＡＮＳＥＲ）の旧バージョンのバックアップファイルを指定して、"
                             + LINE_BREAK_CODE;
        private const string LINE4 = LINE_BREAK_CODE;
        /// <summary>
        /// 「「次へ」を押してください。」
        /// </summary>
        private const string LINE5 = "「次へ」を押してください。" + LINE_BREAK_CODE;

        /// <summary>
        /// 表示ガイダンスメッセージ取得
        /// </summary>
        internal static string GetGuidance
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // LINE1, LINE3 and LINE5 each end in CRLF, so every extra LINE_BREAK_CODE adds a
                // blank line. The result is three paragraphs separated by blank lines, with a
                // trailing line break.
                sb.Append(LINE1);
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE3);
                sb.Append(LINE_BREAK_CODE);
                sb.Append(LINE5);
                return sb.ToString();
            }
        }
    }
}
