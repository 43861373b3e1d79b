using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PBS_UIBase
{
    /// <summary>
    /// PBSの全画面の基底フォームです。
    /// </summary>
    /// <remarks>
    /// 画面はメニュー（PBSANSER のメイン画面）を根とするオーナーの連鎖で開かれます。ReturnToMenu は
    /// この画面を閉じ、オーナーが PBSBaseForm の画面であればオーナーも順に閉じて、メニューまで戻ります。
    /// ShowDialog(owner, false) で開いたポップアップは、閉じてもオーナーを閉じません。
    /// </remarks>
    public class PBSBaseForm : Form
    {
        #region フィールド

        /// <summary>ウィンドウを閉じる要求のメッセージ（WM_CLOSE）</summary>
        private const int WM_CLOSE = 0x0010;

        /// <summary>Mono で実行しているかどうか</summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>画面の既定のフォント（全画面で共有）</summary>
        private static readonly Font BaseFont = new Font("ＭＳ Ｐゴシック", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

        /// <summary>画面の大きさを利用者が変えられるかどうか</summary>
        private bool formSizeCanControl;

        /// <summary>メニューへ戻るときにオーナーも閉じるかどうか</summary>
        private bool returnToMenuWithOwner = true;

        /// <summary>メニューへ戻るために閉じているとき true</summary>
        private bool returningToMenu;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PBSBaseForm クラスの新しいインスタンスを生成します。
        /// </summary>
        public PBSBaseForm()
        {
            // ウィンドウハンドルは作らない（作業スレッドで生成される画面があるため）
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 派生画面のクラス名を取得または設定します（未設定の場合は null）。
        /// </summary>
        protected string MyClassName { get; set; }

        /// <summary>
        /// 画面の大きさを利用者が変えられるかどうかを取得または設定します。
        /// false の場合は固定の大きさです。
        /// </summary>
        [DefaultValue(false)]
        public bool FormSizeCanControl
        {
            get
            {
                return this.formSizeCanControl;
            }
            set
            {
                this.formSizeCanControl = value;
                this.FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 画面をモーダルで表示します。
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="returnToMenuWithOwner">
        /// true: 画面遷移（この画面からメニューへ戻るとオーナーも閉じる）。
        /// false: ポップアップ（この画面を閉じてもオーナーは閉じない）。
        /// </param>
        /// <returns>ダイアログの結果</returns>
        public DialogResult ShowDialog(IWin32Window owner, bool returnToMenuWithOwner)
        {
            this.returnToMenuWithOwner = returnToMenuWithOwner;
            return this.ShowDialog(owner);
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// メニューへ戻ります。この画面を閉じ、オーナーの画面もメニューまで順に閉じます。
        /// </summary>
        protected void ReturnToMenu()
        {
            this.returningToMenu = true;
            this.Close();
        }

        /// <summary>
        /// 画面が閉じられたとき、メニューへ戻る途中であればオーナーの画面も閉じます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (this.returningToMenu && this.returnToMenuWithOwner)
            {
                // The menu is the root of the owner chain (it has no owner) and stays open. The owner's
                // close is posted, so it happens after this dialog has ended; code that the owner runs
                // after ShowDialog may find the owner already hidden.
                PBSBaseForm ownerForm = this.Owner as PBSBaseForm;
                if (ownerForm != null && ownerForm.Owner != null && !ownerForm.IsDisposed)
                {
                    ownerForm.BeginInvoke(new MethodInvoker(ownerForm.ReturnToMenu));
                }
            }
            this.returningToMenu = false;
        }

        /// <summary>
        /// ウィンドウメッセージを処理します。Mono は使用不可の画面（メニューへ戻る前に使用不可にする画面など）や、
        /// ほかのモーダル画面が前面にあるときの画面（作業スレッドが閉じる通信中・結果の画面など）に Close が
        /// 来ても閉じない（.NET は閉じる）ため、その場合も .NET と同じく FormClosing／FormClosed を起こして閉じます。
        /// </summary>
        /// <param name="m">メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            if (IsMono && m.Msg == WM_CLOSE && this.IsCloseIgnoredByMono())
            {
                if (this.Modal)
                {
                    // Setting the result ends the modal loop; Mono raises FormClosing and FormClosed then.
                    if (this.DialogResult == DialogResult.None)
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                    return;
                }
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                this.OnFormClosing(closing);
                if (!closing.Cancel)
                {
                    this.OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
                    this.Dispose();
                }
                return;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// Mono がこの画面への Close を無視するかどうか（使用不可、またはこの画面を含まないモーダル画面が前面）を判定します。
        /// </summary>
        /// <returns>無視する場合は true</returns>
        private bool IsCloseIgnoredByMono()
        {
            if (!this.Enabled)
            {
                return true;
            }
            Form active = Form.ActiveForm;
            return active != null && active != this && active.Modal && !active.Contains(this);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PBSBaseForm
            // 
            this.Font = BaseFont;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PBSBaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
