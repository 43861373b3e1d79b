/*
 * Restricts and reformats what a user types into a text box. Typed characters are converted and
 * checked one at a time in OnKeyPress, while text arriving any other way, such as by pasting, is
 * filtered as a whole in OnTextChanged; both paths share ConvertInput and IsAllowedCharacter. The
 * isSettingText flag, raised by the Text setter, tells OnTextChanged to leave program-set values
 * alone, which also lets the filter write its own result back without filtering it again. OnEnter
 * and OnLeave remove and apply the display format around editing.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using TorreVan;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のテキストボックスです。
    /// </summary>
    /// <remarks>
    /// InputLimitMode は利用者が入力した文字（キー入力も貼り付けも）を制限します。プログラムから
    /// Text に設定した値はそのまま保持します。DisplayTypeMode はフォーカスを失ったときに Text を
    /// 整形します（カンマ区切りは入力中に外します）。空欄は空欄のままです。
    /// </remarks>
    public class PBSTextBox : TextBox
    {
        #region フィールド

        /// <summary>入力制限</summary>
        private InputLimit inputLimitMode = InputLimit.None;

        /// <summary>表示形式</summary>
        private DisplayType displayTypeMode = DisplayType.None;

        /// <summary>プログラムから Text を設定している間 true（入力制限を掛けない）</summary>
        private bool isSettingText;

        #endregion

        #region プロパティ

        /// <summary>
        /// 入力できる文字の制限を取得または設定します。
        /// </summary>
        [DefaultValue(InputLimit.None)]
        public InputLimit InputLimitMode
        {
            get
            {
                return this.inputLimitMode;
            }
            set
            {
                this.inputLimitMode = value;
            }
        }

        /// <summary>
        /// フォーカスを失ったときの表示形式を取得または設定します。
        /// </summary>
        [DefaultValue(DisplayType.None)]
        public DisplayType DisplayTypeMode
        {
            get
            {
                return this.displayTypeMode;
            }
            set
            {
                this.displayTypeMode = value;
            }
        }

        /// <summary>
        /// テキストを取得または設定します。設定した値は入力制限を受けません。
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Restoring the earlier flag value, instead of setting it to false, keeps the flag
                // raised when a TextChanged handler sets Text again during an outer set.
                bool outerSetting = this.isSettingText;
                this.isSettingText = true;
                try
                {
                    base.Text = value;
                }
                finally
                {
                    // Because this runs in finally, the flag is lowered even if base.Text or a
                    // TextChanged handler throws; otherwise filtering would stay off for later
                    // user input.
                    this.isSettingText = outerSetting;
                }
            }
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// キー入力された文字を入力制限に従って変換または破棄します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through untouched, so editing keys keep
            // working in every mode.
            if (this.inputLimitMode != InputLimit.None && !char.IsControl(e.KeyChar))
            {
                string converted = this.ConvertInput(e.KeyChar.ToString());
                // A conversion that yields anything other than exactly one character cannot go
                // into KeyChar, so that key is discarded, as is any disallowed character.
                if (converted.Length == 1 && this.IsAllowedCharacter(converted[0]))
                {
                    e.KeyChar = converted[0];
                }
                else
                {
                    // Handled stops the base TextBox from inserting the character, while
                    // base.OnKeyPress still runs so KeyPress handlers are raised.
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 利用者の操作（貼り付けなど）で入った文字を入力制限に従って変換または除去します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // By this point the change is already in base.Text, so the whole string is filtered
            // again, not just the inserted part.
            if (this.inputLimitMode != InputLimit.None && !this.isSettingText)
            {
                string text = base.Text;
                string filtered = this.FilterInput(text);
                if (filtered != text)
                {
                    // The caret keeps its place among the characters that remain.
                    int caret = Math.Min(this.SelectionStart, text.Length);
                    // Example in Number mode: in '12a3' with the caret after 'a', caret is 3 and
                    // the prefix '12a' filters to '12', so the caret lands at 2 in '123'.
                    int newCaret = this.FilterInput(text.Substring(0, caret)).Length;
                    // Assigning through this.Text raises the flag, so the nested OnTextChanged
                    // skips filtering and raises the event once, for the cleaned text.
                    this.Text = filtered;
                    this.SelectionStart = Math.Min(newCaret, filtered.Length);
                    this.SelectionLength = 0;
                    // The event for the filtered text has been raised by the assignment above.
                    return;
                }
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// フォーカスを得たとき、カンマ区切りの表示を外します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnEnter(EventArgs e)
        {
            if (this.displayTypeMode == DisplayType.Comma)
            {
                // The plain value is assigned through Text, so InputLimitMode does not filter it,
                // and SelectAll runs only when commas were actually removed.
                string plain = PBSCommon.ConvertCommaDisplayCancel(this.Text);
                if (plain != this.Text)
                {
                    this.Text = plain;
                    this.SelectAll();
                }
            }
            base.OnEnter(e);
        }

        /// <summary>
        /// フォーカスを失ったとき、表示形式に従って Text を整形します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLeave(EventArgs e)
        {
            // Empty text stays empty in both display modes.
            string text = this.Text;
            if (text.Length > 0)
            {
                switch (this.displayTypeMode)
                {
                    case DisplayType.Comma:
                        // ConvertCommaDisplay leaves anything that is not a number unchanged.
                        this.Text = PBSCommon.ConvertCommaDisplay(text);
                        break;
                    case DisplayType.ZeroPadding:
                        // Example: with MaxLength 5, '42' becomes '00042'; text already at
                        // MaxLength is left alone.
                        if (text.Length < this.MaxLength)
                        {
                            this.Text = text.PadLeft(this.MaxLength, '0');
                        }
                        break;
                }
            }
            base.OnLeave(e);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 入力された文字列を入力制限に従って変換します（テレ為替文字は英大文字・並字に）。
        /// </summary>
        /// <param name="input">入力された文字列</param>
        /// <returns>変換後の文字列</returns>
        private string ConvertInput(string input)
        {
            switch (this.inputLimitMode)
            {
                // Only the two HalfKana modes convert; every other mode returns the input
                // unchanged.
                case InputLimit.HalfKana:
                case InputLimit.HalfKanaName:
                    return PBSCommon.ConvertTeleExchange(input);
                default:
                    return input;
            }
        }

        /// <summary>
        /// 入力された文字列を変換し、入力制限で許されない文字を除きます。
        /// </summary>
        /// <param name="input">入力された文字列</param>
        /// <returns>許された文字だけの文字列</returns>
        private string FilterInput(string input)
        {
            string converted = this.ConvertInput(input);
            StringBuilder result = new StringBuilder(converted.Length);
            // Filtering happens after conversion, so a character that the conversion maps into the
            // allowed set is kept.
            foreach (char character in converted)
            {
                if (this.IsAllowedCharacter(character))
                {
                    result.Append(character);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 文字が入力制限で許されるかどうかを判定します。
        /// </summary>
        /// <param name="character">文字</param>
        /// <returns>許される場合は true</returns>
        private bool IsAllowedCharacter(char character)
        {
            switch (this.inputLimitMode)
            {
                case InputLimit.Number:
                    // Only ASCII digits are allowed, so full-width digits and signs such as '-' or
                    // '.' are rejected.
                    return character >= '0' && character <= '9';
                case InputLimit.AlphaNumeric:
                    return (character >= '0' && character <= '9')
                        || (character >= 'A' && character <= 'Z')
                        || (character >= 'a' && character <= 'z');
                case InputLimit.HalfKana:
                    return PBSCommon.CheckTeleExchange(character.ToString());
                case InputLimit.HalfKanaName:
                    return PBSCommon.CheckTeleExchangeForAccountName(character.ToString());
                // Any mode not listed above allows every character.
                default:
                    return true;
            }
        }

        #endregion
    }
}
