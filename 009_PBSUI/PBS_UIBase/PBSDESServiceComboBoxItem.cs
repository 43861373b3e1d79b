/*
 * Holds one entry for the business combo box: the name shown and the value passed to derived
 * forms. ToString returns that name, which is what the combo box displays. The send form's
 * GetAccountPairKind matches on Text.
 */
namespace PBS_UIBase
{
    /// <summary>
    /// 送信画面（PBSGroupDetailNormalDESDateBaseForm）の業務コンボボックスの項目です。
    /// </summary>
    public class PBSDESServiceComboBoxItem
    {
        /// <summary>
        /// 業務の項目を生成します。
        /// </summary>
        /// <param name="displayText">表示する業務名</param>
        /// <param name="value">業務の値（選ばれた値として派生画面に返します）</param>
        public PBSDESServiceComboBoxItem(string displayText, string value)
        {
            this.Text = displayText;
            this.Value = value;
        }

        /// <summary>表示する業務名</summary>
        internal string Text { get; private set; }

        /// <summary>業務の値</summary>
        internal string Value { get; private set; }

        /// <summary>
        /// コンボボックスに表示する業務名を返します。
        /// </summary>
        /// <returns>業務名</returns>
        public override string ToString()
        {
            // An object item in a ComboBox is drawn with its ToString, so this text is the visible
            // label.
            return this.Text;
        }
    }
}
