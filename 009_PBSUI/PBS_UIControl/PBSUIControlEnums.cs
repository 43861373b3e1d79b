namespace PBS_UIControl
{
    /// <summary>
    /// PBSTextBox の入力制限の種類です。
    /// </summary>
    /// <remarks>
    /// 画面ごとに同じ制限が別の名前で指定されているため、同じ制限の名前は同じ値の別名にしています。
    /// </remarks>
    public enum InputLimit
    {
        /// <summary>制限なし</summary>
        None = 0,

        /// <summary>半角数字のみ（金額、日付、コード、番号）</summary>
        Number = 1,
        /// <summary>半角数字のみ（Number の別名）</summary>
        Numeric = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        Num = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        NumericFull = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        OnlyNumeric = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        NumberOnly = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        NUMBER = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        Numbers = Number,
        /// <summary>半角数字のみ（Number の別名）</summary>
        InputNumberOnly = Number,

        /// <summary>半角英数字（振込暗証番号、預金種目）</summary>
        AlphaNumeric = 2,
        /// <summary>半角英数字（AlphaNumeric の別名）</summary>
        ALNUM = AlphaNumeric,
        /// <summary>半角英数字（AlphaNumeric の別名）</summary>
        HalfAlphabetNumSymbol = AlphaNumeric,
        /// <summary>半角英数字（AlphaNumeric の別名）</summary>
        HalfSize = AlphaNumeric,
        /// <summary>半角英数字（AlphaNumeric の別名）</summary>
        NumericHalf = AlphaNumeric,
        /// <summary>半角英数字（AlphaNumeric の別名。預金種目は退出時に大文字化されます）</summary>
        AccountKind = AlphaNumeric,

        /// <summary>
        /// 全銀テレ為替文字（振込メッセージ、金融機関名・支店名の検索文字列）：
        /// 半角カナ、数字、英大文字、空白、( ) - . /。英小文字と小書きカナは大文字・並字に変換します。
        /// </summary>
        HalfKana = 3,
        /// <summary>全銀テレ為替文字（HalfKana の別名）</summary>
        JCode = HalfKana,
        /// <summary>全銀テレ為替文字（HalfKana の別名）</summary>
        AlphaKanaNumericFull = HalfKana,
        /// <summary>全銀テレ為替文字（HalfKana の別名）</summary>
        ALL = HalfKana,
        /// <summary>全銀テレ為替文字（HalfKana の別名）</summary>
        InputZenkakuOnly = HalfKana,
        /// <summary>全銀テレ為替文字（HalfKana の別名）</summary>
        NUMERIC_SYMBOLS = HalfKana,

        /// <summary>口座名義（全銀テレ為替文字とカンマ）</summary>
        HalfKanaName = 4,
        /// <summary>口座名義（HalfKanaName の別名）</summary>
        InputDepositorOnly = HalfKanaName,
    }

    /// <summary>
    /// PBSTextBox の表示形式です。フォーカスを失ったときに Text を整形します。
    /// </summary>
    /// <remarks>
    /// 画面ごとに同じ形式が別の名前で指定されているため、同じ形式の名前は同じ値の別名にしています。
    /// </remarks>
    public enum DisplayType
    {
        /// <summary>整形しない</summary>
        None = 0,

        /// <summary>3桁カンマ区切り（入力中はカンマを外します）</summary>
        Comma = 1,
        /// <summary>3桁カンマ区切り（Comma の別名）</summary>
        Money = Comma,

        /// <summary>MaxLength 桁まで前ゼロ埋め（空欄は空欄のまま）</summary>
        ZeroPadding = 2,
        /// <summary>前ゼロ埋め（ZeroPadding の別名）</summary>
        Number = ZeroPadding,
        /// <summary>前ゼロ埋め（ZeroPadding の別名）</summary>
        HalfNum = ZeroPadding,
        /// <summary>前ゼロ埋め（ZeroPadding の別名）</summary>
        Month = ZeroPadding,
        /// <summary>前ゼロ埋め（ZeroPadding の別名）</summary>
        Both = ZeroPadding,
        /// <summary>前ゼロ埋め（ZeroPadding の別名）</summary>
        INT = ZeroPadding,
        /// <summary>前ゼロ埋め（ZeroPadding の別名）</summary>
        RightAlignment = ZeroPadding,
    }

    /// <summary>
    /// PBSButton のツールチップの種類です。
    /// </summary>
    public enum ToolTipType
    {
        /// <summary>ツールチップなし</summary>
        None = 0,
        /// <summary>「検索」</summary>
        Search = 1,
    }

    /// <summary>
    /// PBSButton のアイコンの種類です。
    /// </summary>
    public enum ButtonIconType
    {
        /// <summary>アイコンなし</summary>
        None = 0,
        /// <summary>検索（虫めがね）</summary>
        Search = 1,
    }
}
