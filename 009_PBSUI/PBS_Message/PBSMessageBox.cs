using System.Windows.Forms;

namespace PBS_Message
{
    /// <summary>
    /// PBS共通のメッセージボックスです。
    /// </summary>
    /// <remarks>
    /// メッセージは呼出し元が渡したまま表示します（"W0019:\n通信異常" のようにメッセージIDを含みます）。
    /// 種類ごとのアイコンとボタンでモーダル表示し、押されたボタンを返します。
    /// オーナーを指定しない場合は、このスレッドのアクティブなフォームをオーナーとします
    /// （フォームが無い場合はオーナーなしで表示します）。
    /// </remarks>
    public static class PBSMessageBox
    {
        #region 定数宣言

        /// <summary>タイトル（警告）</summary>
        private const string CAPTION_WARNING = "警告";

        /// <summary>タイトル（確認）</summary>
        private const string CAPTION_QUESTION = "確認";

        /// <summary>タイトル（情報）</summary>
        private const string CAPTION_INFORMATION = "情報";

        /// <summary>タイトル（エラー）</summary>
        private const string CAPTION_ERROR = "エラー";

        /// <summary>タイトル（例外）</summary>
        private const string CAPTION_EXCEPTION = "例外エラー";

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 警告メッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult ShowWarning(string message)
        {
            return Show(null, message, CAPTION_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// オーナーを指定して警告メッセージを表示します。
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult ShowWarning(IWin32Window owner, string message)
        {
            return Show(owner, message, CAPTION_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// はい／いいえの確認メッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult.Yes または DialogResult.No</returns>
        public static DialogResult ShowQuestionYesNo(string message)
        {
            return Show(null, message, CAPTION_QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// はい／いいえ／キャンセルの確認メッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult.Yes、DialogResult.No または DialogResult.Cancel</returns>
        public static DialogResult ShowQuestionYesNoCancel(string message)
        {
            return Show(null, message, CAPTION_QUESTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 情報メッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult ShowInformation(string message)
        {
            return Show(null, message, CAPTION_INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult ShowError(string message)
        {
            return Show(null, message, CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 例外の内容を表示します。
        /// </summary>
        /// <param name="message">例外のメッセージ</param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult ShowException(string message)
        {
            return Show(null, message, CAPTION_EXCEPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// メッセージボックスをモーダル表示します。
        /// </summary>
        /// <param name="owner">オーナー（null の場合はアクティブなフォーム）</param>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="buttons">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <returns>押されたボタン</returns>
        private static DialogResult Show(IWin32Window owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (owner == null)
            {
                // A form of another thread cannot own the box, so it is shown without an owner.
                Form activeForm = Form.ActiveForm;
                if (activeForm != null && !activeForm.InvokeRequired)
                {
                    owner = activeForm;
                }
            }

            if (owner == null)
            {
                return MessageBox.Show(message, caption, buttons, icon);
            }
            return MessageBox.Show(owner, message, caption, buttons, icon);
        }

        #endregion
    }
}
