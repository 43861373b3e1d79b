/*
 * Base form with a flat toolbar docked at the top. Derived forms add buttons by name: the name
 * becomes the button's Name, which is later used to find it for enabling or toggling, and it is
 * also the key into a fixed caption table. Clicks go to an overridable handler that does nothing
 * here. On load the form adds up the button widths and widens itself when the buttons do not fit
 * on one row, keeping roughly the same centre.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PBS_UIBase
{
    /// <summary>
    /// 上部にツールバーを持つ画面の基底フォームです。
    /// </summary>
    /// <remarks>
    /// ボタンは名前（"BUTTON_NAME_PRINT" など）で追加し、クリックは baseFormToolBar_ButtonClick に
    /// 渡されます（e.Button.Name がボタンの名前です）。名前 "SEPARATER" は区切りです。
    /// </remarks>
    public class PBSToolBarBaseForm : PBSBaseForm
    {
        #region 定数宣言

        /// <summary>区切りの名前</summary>
        private const string SEPARATOR_NAME = "SEPARATER";

        /// <summary>ボタンの名前と表示文字列</summary>
        private static readonly Dictionary<string, string> ButtonCaptions = new Dictionary<string, string>
        {
            { "BUTTON_NAME_NEW", "新規" },
            { "BUTTON_NAME_EDIT", "変更" },
            { "BUTTON_NAME_DELETE", "削除" },
            { "BUTTON_NAME_COPY", "複写" },
            { "BUTTON_NAME_COM_SETTING", "口座情報" },
            { "BUTTON_NAME_RESULT", "取引結果" },
            { "BUTTON_NAME_THEDATE", "当日設定" },
            { "BUTTON_NAME_PREDATE", "前日設定" },
            { "BUTTON_NAME_MENU", "メニューへ戻る" },
            { "BUTTON_NAME_PRINT", "印刷" },
            { "BUTTON_NAME_SEARCH", "検索" },
            { "BUTTON_NAME_NORMAL", "通常時" },
            { "BUTTON_NAME_DETAIL", "詳細" },
            { "BUTTON_NAME_COM", "通信開始" },
            { "BUTTON_NAME_SELECT_ALL", "全通信対象" },
            { "BUTTON_NAME_CANCEL_ALL", "通信対象解除" },
            { "BUTTON_NAME_INQUIRY_ONLY", "照会済みのみ" },
            { "BUTTON_NAME_NOT_INQUIRY_ONLY", "未照会のみ" },
            { "BUTTON_NAME_OUTPUT_FILE", "ファイル出力" },
            { "BUTTON_NAME_BALANCE_DATA_DISPLAY", "当日残高データ表示" },
            { "BUTTON_NAME_PREVIOUS", "前画面" },
            { "BUTTON_NAME_REFERENCE", "参照" },
            { "BUTTON_NAME_REGIST_METHOD", "登録方式" },
            { "BUTTON_NAME_EACH_METHOD", "都度方式" },
            { "BUTTON_NAME_CLOSE", "閉じる" },
            { "BUTTON_NAME_RESERVE_CANCEL", "予約取消" },
        };

        #endregion

        #region フィールド

        /// <summary>ツールバー</summary>
        private System.Windows.Forms.ToolBar baseFormToolBar;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PBSToolBarBaseForm クラスの新しいインスタンスを生成します。
        /// </summary>
        public PBSToolBarBaseForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// ツールバーのボタンがクリックされたときの処理です。派生画面で e.Button.Name により処理します。
        /// </summary>
        /// <param name="sender">ツールバー</param>
        /// <param name="e">イベント引数</param>
        protected virtual void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// 名前のボタン（"SEPARATER" の場合は区切り）をツールバーの末尾に追加します。
        /// </summary>
        /// <param name="buttonName">ボタンの名前</param>
        protected void ButtonAdd(string buttonName)
        {
            // Names are not checked for duplicates, so adding one name twice gives two buttons,
            // and EnabledSet then changes both.
            ToolBarButton button = new ToolBarButton();
            button.Name = buttonName;
            // The comparison is exact and case-sensitive, so only the spelling SEPARATER produces
            // a separator.
            if (buttonName == SEPARATOR_NAME)
            {
                button.Style = ToolBarButtonStyle.Separator;
            }
            else
            {
                string caption;
                // An unknown name falls back to being shown as its own caption, for example
                // BUTTON_NAME_FOO appears as that text.
                button.Text = ButtonCaptions.TryGetValue(buttonName, out caption) ? caption : buttonName;
            }
            this.baseFormToolBar.Buttons.Add(button);
        }

        /// <summary>
        /// 名前のボタンを使用可または使用不可にします（無い名前は無視します）。
        /// </summary>
        /// <param name="buttonName">ボタンの名前</param>
        /// <param name="enabled">使用可にする場合は true</param>
        protected void EnabledSet(string buttonName, bool enabled)
        {
            // Every button with a matching name is updated, and an unknown name changes nothing.
            foreach (ToolBarButton button in this.baseFormToolBar.Buttons)
            {
                if (button.Name == buttonName)
                {
                    button.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// 通常時・詳細のどちらの表示かを、そのボタンを押された状態にして示します。
        /// </summary>
        /// <param name="buttonName">押された状態にするボタンの名前（"BUTTON_NAME_NORMAL" か "BUTTON_NAME_DETAIL"）</param>
        protected void ChangeNormalDetail(string buttonName)
        {
            foreach (ToolBarButton button in this.baseFormToolBar.Buttons)
            {
                // Only the two view-switch buttons are touched, and each call also makes them
                // toggle buttons; passing any other name leaves both of them unpushed.
                if (button.Name == "BUTTON_NAME_NORMAL" || button.Name == "BUTTON_NAME_DETAIL")
                {
                    button.Style = ToolBarButtonStyle.ToggleButton;
                    button.Pushed = button.Name == buttonName;
                }
            }
        }

        /// <summary>
        /// 表示時に、ツールバーのボタンが1行に収まらなければ、収まる幅まで画面を広げます（ボタンが2行になると、
        /// ツールバーの下に置いた項目が隠れるため）。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Rectangle gives each button's laid-out bounds, so the sum only covers buttons
            // already added, which derived forms do before calling the base OnLoad.
            int width = 0;
            foreach (ToolBarButton button in this.baseFormToolBar.Buttons)
            {
                width += button.Rectangle.Width;
            }
            // The first button starts a little in from the edge; the same margin is kept on the right.
            if (this.baseFormToolBar.Buttons.Count > 0)
            {
                // Example: buttons 60, 60 and 80 wide, with the first starting at 3, give 200 + 6
                // = 206; in a toolbar 190 wide the shortfall is 16, so the form moves 8 left and
                // grows by 16.
                width += 2 * this.baseFormToolBar.Buttons[0].Rectangle.Left;
            }
            int shortfall = width - this.baseFormToolBar.ClientSize.Width;
            if (shortfall > 0)
            {
                // Moving left by half the shortfall keeps the form near its old centre; with an
                // odd shortfall, integer division puts the extra pixel on the right.
                this.SetBounds(this.Left - shortfall / 2, this.Top, this.Width + shortfall, this.Height);
            }
            base.OnLoad(e);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.baseFormToolBar = new System.Windows.Forms.ToolBar();
            this.SuspendLayout();
            // 
            // baseFormToolBar
            // 
            this.baseFormToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.baseFormToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseFormToolBar.DropDownArrows = false;
            this.baseFormToolBar.Name = "baseFormToolBar";
            this.baseFormToolBar.ShowToolTips = true;
            this.baseFormToolBar.TabIndex = 0;
            this.baseFormToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Underneath;
            this.baseFormToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.baseFormToolBar_ButtonClick);
            // 
            // PBSToolBarBaseForm
            // 
            this.Controls.Add(this.baseFormToolBar);
            this.Name = "PBSToolBarBaseForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
