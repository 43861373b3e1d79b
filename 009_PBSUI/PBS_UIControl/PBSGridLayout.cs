/*
 * Reads and writes a grid's column layout as a tab-separated UTF-8 text file, and holds it in
 * memory as a sort string plus a list of per-column settings. Read goes through the file line by
 * line, skipping blank and '#' lines. It keeps the SORT field and passes each COLUMN line's split
 * fields to PBSGridColumnLayout.Parse. Write emits the header comments, one SORT line and one
 * ToRecord line per column. Parse and ToRecord use the same field order and kind names, so a
 * written file reads back to equivalent settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PBS_UIControl
{
    /// <summary>
    /// PBSDataGridView の列レイアウト（.fmt ファイル）です。
    /// </summary>
    /// <remarks>
    /// UTF-8 のテキストで、1行が1項目、項目はタブ区切りです。「#」で始まる行と空行は読み飛ばします。
    /// <code>
    /// SORT    並べ替え（DataView.Sort の形式 "列名 ASC,列名 DESC"。空欄は並べ替えなし）
    /// COLUMN  列名  見出し  幅  表示(1/0)  表示順  読取専用(1/0)  列固定(1/0)  種類
    /// </code>
    /// 種類は Text（生成された列のまま）、Number（右寄せ・3桁カンマ）、DateTime（yyyy/MM/dd HH:mm:ss）、
    /// CheckBox（チェックボックス列）、ComboBox:値=表示|値=表示（コンボボックス列）のいずれかです。
    /// </remarks>
    internal class PBSGridLayout
    {
        #region 定数宣言

        /// <summary>並べ替え行の識別子</summary>
        private const string RECORD_SORT = "SORT";

        /// <summary>列行の識別子</summary>
        private const string RECORD_COLUMN = "COLUMN";

        /// <summary>ファイルの先頭に書く説明</summary>
        private static readonly string[] HeaderComments =
        {
            "# PBSDataGridView 列レイアウト（UTF-8、タブ区切り）",
            "# SORT\t並べ替え（例: Account_CD ASC,Bank_CD DESC。空欄は並べ替えなし）",
            "# COLUMN\t列名\t見出し\t幅\t表示(1/0)\t表示順\t読取専用(1/0)\t列固定(1/0)\t種類(Text/Number/DateTime/CheckBox/ComboBox:値=表示|値=表示)",
        };

        #endregion

        #region プロパティ

        /// <summary>
        /// 並べ替えの設定（DataView.Sort の形式）を取得または設定します。
        /// </summary>
        internal string Sort { get; set; } = "";

        /// <summary>
        /// 列の設定を取得します。
        /// </summary>
        internal List<PBSGridColumnLayout> Columns { get; } = new List<PBSGridColumnLayout>();

        #endregion

        #region メソッド

        /// <summary>
        /// レイアウトファイルを読み込みます。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <returns>レイアウト（ファイルが無い場合は null）</returns>
        internal static PBSGridLayout Read(string path)
        {
            // A missing file yields null rather than an empty layout, so callers can tell a
            // missing saved layout apart from a file with no records.
            if (!File.Exists(path))
            {
                return null;
            }

            PBSGridLayout layout = new PBSGridLayout();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // The '#' test is made on the untrimmed line, so a comment indented with a space
                // is not skipped here; its first field then matches neither record name below, so
                // it is ignored.
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }

                string[] fields = line.Split('\t');
                // Record names are matched exactly and case-sensitively. With several SORT lines
                // the last one wins, and a SORT line with no second field gives an empty sort.
                if (fields[0] == RECORD_SORT)
                {
                    layout.Sort = fields.Length > 1 ? fields[1].Trim() : "";
                }
                else if (fields[0] == RECORD_COLUMN)
                {
                    // Columns are appended in file order and duplicates are kept. Parse throws if
                    // the line has fewer than eight fields or a non-numeric width or display
                    // index, and that ends the whole read.
                    layout.Columns.Add(PBSGridColumnLayout.Parse(fields));
                }
            }
            return layout;
        }

        /// <summary>
        /// レイアウトファイルを書き込みます。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        internal void Write(string path)
        {
            List<string> lines = new List<string>(HeaderComments);
            // The SORT line is written even when Sort is empty, as 'SORT' followed by a tab and
            // nothing, which Read turns back into an empty string.
            lines.Add(RECORD_SORT + "\t" + this.Sort);
            foreach (PBSGridColumnLayout column in this.Columns)
            {
                lines.Add(column.ToRecord(RECORD_COLUMN));
            }
            // UTF8Encoding(false) writes no byte-order mark; the Encoding.UTF8 used by Read
            // accepts files with or without one.
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 列名で列の設定を探します。
        /// </summary>
        /// <param name="name">列名</param>
        /// <returns>列の設定（無い場合は null）</returns>
        internal PBSGridColumnLayout Find(string name)
        {
            // List.Find returns the first match, so with duplicate names the earlier column wins;
            // the comparison is ordinal and case-sensitive.
            return this.Columns.Find(column => column.Name == name);
        }

        #endregion
    }

    /// <summary>
    /// 列の種類です。
    /// </summary>
    internal enum PBSGridColumnKind
    {
        /// <summary>生成された列のまま</summary>
        Text,
        /// <summary>右寄せ・3桁カンマ区切り</summary>
        Number,
        /// <summary>日時（yyyy/MM/dd HH:mm:ss）</summary>
        DateTime,
        /// <summary>チェックボックス列</summary>
        CheckBox,
        /// <summary>コンボボックス列</summary>
        ComboBox,
    }

    /// <summary>
    /// 1列分のレイアウトです。
    /// </summary>
    internal class PBSGridColumnLayout
    {
        #region プロパティ

        /// <summary>列名（データの列名）</summary>
        internal string Name { get; set; }

        /// <summary>見出し</summary>
        internal string HeaderText { get; set; }

        /// <summary>幅</summary>
        internal int Width { get; set; }

        /// <summary>表示するかどうか</summary>
        internal bool Visible { get; set; }

        /// <summary>表示順</summary>
        internal int DisplayIndex { get; set; }

        /// <summary>読取専用かどうか</summary>
        internal bool ReadOnly { get; set; }

        /// <summary>列固定かどうか</summary>
        internal bool Frozen { get; set; }

        /// <summary>種類</summary>
        internal PBSGridColumnKind Kind { get; set; }

        /// <summary>コンボボックスの選択肢（値と表示）</summary>
        internal List<KeyValuePair<string, string>> Items { get; } = new List<KeyValuePair<string, string>>();

        #endregion

        #region メソッド

        /// <summary>
        /// COLUMN 行の項目から列の設定を作ります。
        /// </summary>
        /// <param name="fields">タブで区切った項目</param>
        /// <returns>列の設定</returns>
        internal static PBSGridColumnLayout Parse(string[] fields)
        {
            PBSGridColumnLayout column = new PBSGridColumnLayout();
            column.Name = fields[1];
            column.HeaderText = fields[2];
            // int.Parse throws FormatException on a non-numeric width or display index.
            column.Width = int.Parse(fields[3]);
            // Only the exact text '1' means true; '0', 'true' or anything else means false.
            column.Visible = fields[4] == "1";
            column.DisplayIndex = int.Parse(fields[5]);
            column.ReadOnly = fields[6] == "1";
            column.Frozen = fields[7] == "1";

            // A missing kind field becomes empty and falls to Text. For 'ComboBox:1=Yes|0=No',
            // colon is 8 and kindName is 'ComboBox'.
            string kind = fields.Length > 8 ? fields[8] : "";
            int colon = kind.IndexOf(':');
            string kindName = colon >= 0 ? kind.Substring(0, colon) : kind;
            // Names are case-sensitive, so an unknown or differently cased name such as 'number'
            // is read as Text.
            switch (kindName)
            {
                case "Number":
                    column.Kind = PBSGridColumnKind.Number;
                    break;
                case "DateTime":
                    column.Kind = PBSGridColumnKind.DateTime;
                    break;
                case "CheckBox":
                    column.Kind = PBSGridColumnKind.CheckBox;
                    break;
                case "ComboBox":
                    column.Kind = PBSGridColumnKind.ComboBox;
                    // Without a colon, colon is -1 and Substring(0) is the whole 'ComboBox', which
                    // has no '=' and so adds no items. The item '1=Yes' gives key '1' and value
                    // 'Yes', and splitting at the first '=' lets a value contain '='.
                    foreach (string item in kind.Substring(colon + 1).Split('|'))
                    {
                        int equal = item.IndexOf('=');
                        // equal > 0 skips items with no '=' and items with an empty key such as
                        // '=Yes'.
                        if (equal > 0)
                        {
                            column.Items.Add(new KeyValuePair<string, string>(item.Substring(0, equal), item.Substring(equal + 1)));
                        }
                    }
                    break;
                default:
                    column.Kind = PBSGridColumnKind.Text;
                    break;
            }
            return column;
        }

        /// <summary>
        /// 列の設定を COLUMN 行にします。
        /// </summary>
        /// <param name="recordName">行の識別子</param>
        /// <returns>タブ区切りの行</returns>
        internal string ToRecord(string recordName)
        {
            // Enum names match the case labels in Parse, so the kind written here parses back to
            // the same kind.
            string kind = this.Kind.ToString();
            if (this.Kind == PBSGridColumnKind.ComboBox)
            {
                List<string> items = new List<string>();
                foreach (KeyValuePair<string, string> item in this.Items)
                {
                    items.Add(item.Key + "=" + item.Value);
                }
                // This gives, for example, 'ComboBox:1=Yes|0=No'. A ComboBox with no items becomes
                // 'ComboBox:', which Parse reads as a ComboBox with an empty list.
                kind += ":" + string.Join("|", items.ToArray());
            }

            // This field order must stay in step with the indices that Parse reads.
            return string.Join("\t", new string[]
            {
                recordName,
                this.Name,
                this.HeaderText,
                this.Width.ToString(),
                this.Visible ? "1" : "0",
                this.DisplayIndex.ToString(),
                this.ReadOnly ? "1" : "0",
                this.Frozen ? "1" : "0",
                kind,
            });
        }

        #endregion
    }
}
