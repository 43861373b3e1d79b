/*
 * A button that can draw its own magnifier icon and attach a search tooltip, each chosen by an
 * enum property. Setting the icon kind to Search replaces Image with a newly drawn 24-pixel
 * bitmap, and any other kind leaves the current image as it is. The tooltip component is created
 * when first needed, reused after that and disposed together with the button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のボタンです。アイコンとツールチップを種類で指定できます。
    /// </summary>
    public class PBSButton : Button
    {
        #region 定数宣言

        /// <summary>ツールチップ文字列（検索）</summary>
        private const string TOOLTIP_SEARCH = "検索";

        /// <summary>アイコンの大きさ（ピクセル）</summary>
        private const int ICON_SIZE = 24;

        #endregion

        #region フィールド

        /// <summary>アイコンの種類</summary>
        private ButtonIconType buttonIconTypeSetting = ButtonIconType.None;

        /// <summary>ツールチップの種類</summary>
        private ToolTipType toolTipTypeSetting = ToolTipType.None;

        /// <summary>ツールチップ（必要になったときに作成）</summary>
        private ToolTip toolTip;

        #endregion

        #region プロパティ

        /// <summary>
        /// ボタンに表示するアイコンの種類を取得または設定します。
        /// </summary>
        [DefaultValue(ButtonIconType.None)]
        public ButtonIconType ButtonIconTypeSetting
        {
            get
            {
                return this.buttonIconTypeSetting;
            }
            set
            {
                this.buttonIconTypeSetting = value;
                // Only Search draws an icon; setting None afterwards does not clear Image, and
                // every Search assignment creates a new bitmap.
                if (value == ButtonIconType.Search)
                {
                    this.Image = CreateSearchIcon();
                    this.ImageAlign = ContentAlignment.MiddleCenter;
                }
            }
        }

        /// <summary>
        /// マウスを重ねたときに表示するツールチップの種類を取得または設定します。
        /// </summary>
        [DefaultValue(ToolTipType.None)]
        public ToolTipType ToolTipTypeSetting
        {
            get
            {
                return this.toolTipTypeSetting;
            }
            set
            {
                this.toolTipTypeSetting = value;
                if (value == ToolTipType.Search)
                {
                    // Created on first use, so a button without a tooltip owns no ToolTip
                    // component.
                    if (this.toolTip == null)
                    {
                        this.toolTip = new ToolTip();
                    }
                    this.toolTip.SetToolTip(this, TOOLTIP_SEARCH);
                }
                else if (this.toolTip != null)
                {
                    // Null text removes this button's tooltip but keeps the component for a later
                    // Search.
                    this.toolTip.SetToolTip(this, null);
                }
            }
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Released only on explicit disposal, and the field is cleared so that a second
            // Dispose does nothing more.
            if (disposing && this.toolTip != null)
            {
                this.toolTip.Dispose();
                this.toolTip = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 検索（虫めがね）アイコンを描画します。
        /// </summary>
        /// <returns>アイコン画像</returns>
        private static Image CreateSearchIcon()
        {
            // On a 24x24 canvas the lens is a 12-pixel circle starting at (3,3), so it spans 3 to
            // 15 with its centre at (9,9); the handle runs from (14,14) to (20,20), starting at
            // the lower-right edge of the rim.
            Bitmap icon = new Bitmap(ICON_SIZE, ICON_SIZE);
            using (Graphics graphics = Graphics.FromImage(icon))
            using (Pen lensPen = new Pen(Color.FromArgb(40, 40, 40), 2.5F))
            using (Pen handlePen = new Pen(Color.FromArgb(40, 40, 40), 4F))
            using (Brush glassBrush = new SolidBrush(Color.FromArgb(200, 225, 255)))
            {
                // Anti-aliasing smooths the curves at this small size.
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillEllipse(glassBrush, 3, 3, 12, 12);
                graphics.DrawEllipse(lensPen, 3, 3, 12, 12);
                handlePen.StartCap = LineCap.Round;
                handlePen.EndCap = LineCap.Round;
                graphics.DrawLine(handlePen, 14, 14, 20, 20);
            }
            // The caller owns the returned bitmap; the using blocks dispose only the drawing
            // objects.
            return icon;
        }

        #endregion
    }
}
