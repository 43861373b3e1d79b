/*
 * Describes one entry of the group list toolbar. The parameterless constructor makes a separator
 * named SEPARATER, enabled in every selection state. The other constructor makes a button whose
 * name the toolbar base form uses as its key for the caption. The two flags give the enabled state
 * for zero and for two or more selected rows, while one selected row always enables the button.
 * The setters are private, so an item does not change after it is built.
 */
namespace PBS_UIBase
{
    /// <summary>
    /// グループ管理画面（PBSGroupManageBaseForm）のツールバーに並べる項目です。
    /// </summary>
    /// <remarks>
    /// 引数なしで作った項目は区切りです。ボタンは行が1つ選ばれているときは常に使用可で、
    /// 行が選ばれていないとき（一覧が空のときも）と、行が複数選ばれているときの可否を指定します。
    /// </remarks>
    public class PBSGroupManageItemCollections
    {
        #region 定数宣言

        /// <summary>区切りの名前</summary>
        private const string SEPARATOR_NAME = "SEPARATER";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 区切りの項目を生成します。
        /// </summary>
        public PBSGroupManageItemCollections()
            : this(SEPARATOR_NAME, true, true)
        {
        }

        /// <summary>
        /// ボタンの項目を生成します。
        /// </summary>
        /// <param name="buttonName">ボタンの名前（"BUTTON_NAME_NEW" など）</param>
        /// <param name="enabledWithoutSelection">行が選ばれていないときに使用可にする場合は true</param>
        /// <param name="enabledWithMultiSelection">行が複数選ばれているときに使用可にする場合は true</param>
        public PBSGroupManageItemCollections(string buttonName, bool enabledWithoutSelection, bool enabledWithMultiSelection)
        {
            this.ButtonName = buttonName;
            this.EnabledWithoutSelection = enabledWithoutSelection;
            this.EnabledWithMultiSelection = enabledWithMultiSelection;
        }

        #endregion

        #region プロパティ

        /// <summary>ボタンの名前</summary>
        internal string ButtonName { get; private set; }

        /// <summary>行が選ばれていないときに使用可かどうか</summary>
        internal bool EnabledWithoutSelection { get; private set; }

        /// <summary>行が複数選ばれているときに使用可かどうか</summary>
        internal bool EnabledWithMultiSelection { get; private set; }

        #endregion
    }
}
