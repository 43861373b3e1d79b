/*
 * A grid that keeps a column layout and a sort for each layout name in .fmt files and reapplies
 * them whenever the data is rebound. Load reads the user's saved layout, falls back to the copy
 * beside the assembly, and then either applies it at once or marks it as pending. Data-source
 * changes, column additions and binding completion all set or check that pending flag, ApplyLayout
 * clears it, and a second flag blocks re-entry while it works. Save takes a snapshot of the live
 * columns and sort, keeping each column's kind and combo items from the layout it had. The sort is
 * kept as a DataView.Sort string, taken from header clicks and reapplied after each layout. Row
 * heights, combo display text and one display-index detail are handled separately for Mono.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorreVan;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のデータグリッドビューです。
    /// </summary>
    /// <remarks>
    /// 列のレイアウト（見出し、幅、表示、表示順、読取専用、列固定、列の種類、並べ替え）をレイアウト名ごとの
    /// .fmt ファイル（PBSGridLayout）に保存し、読み込んだレイアウトをデータのバインド時に適用します。
    /// 利用者が保存したファイル（グリッド情報フォルダ）が無い場合は、PBSUI.dll と同じフォルダの
    /// Grid フォルダにある既定のレイアウトを使います。DataSource には DataTable を設定します。
    /// </remarks>
    public class PBSDataGridView : DataGridView
    {
        #region 定数宣言

        /// <summary>レイアウトファイルの拡張子</summary>
        private const string LAYOUT_FILE_EXTENSION = ".fmt";

        /// <summary>既定のレイアウトを置くフォルダ名</summary>
        private const string DEFAULT_LAYOUT_FOLDER = "Grid";

        /// <summary>数値列の書式</summary>
        private const string NUMBER_FORMAT = "#,##0";

        /// <summary>日時列の書式</summary>
        private const string DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>並べ替えの昇順</summary>
        private const string SORT_ASC = "ASC";

        /// <summary>並べ替えの降順</summary>
        private const string SORT_DESC = "DESC";

        /// <summary>行の高さに文字列の行数分の高さより足す余白（ピクセル、Mono 用）</summary>
        private const int ROW_TEXT_MARGIN = 6;

        #endregion

        #region フィールド

        /// <summary>列見出しのクリックで並べ替えるかどうか</summary>
        private bool allowSort = true;

        /// <summary>読み込んだ（または保存した）レイアウト</summary>
        private PBSGridLayout layout;

        /// <summary>並べ替えの設定（DataView.Sort の形式）</summary>
        private string sortSetting = "";

        /// <summary>Mono で実行しているかどうか</summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>バインド後にレイアウトの適用が必要なとき true</summary>
        private bool layoutPending;

        /// <summary>レイアウトの適用中は true</summary>
        private bool applyingLayout;

        #endregion

        #region プロパティ

        /// <summary>
        /// 列見出しのクリックで並べ替えできるかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool AllowSort
        {
            get
            {
                return this.allowSort;
            }
            set
            {
                this.allowSort = value;
                // Applies to the existing columns at once; columns added later pick the setting up
                // in OnColumnAdded.
                foreach (DataGridViewColumn column in this.Columns)
                {
                    this.SetSortMode(column);
                }
            }
        }

        /// <summary>
        /// 現在の並べ替えを SQL の ORDER BY 句の形式（"列名 ASC,列名 DESC"）で取得します。
        /// 並べ替えていない場合は空文字列です。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SortInformation
        {
            get
            {
                // Null is turned into an empty string so callers can trim and split without a
                // check; the setting is only checked against the data in SortFromSetting.
                return this.sortSetting ?? "";
            }
        }

        /// <summary>
        /// 現在並べ替えのキーになっている列の名前を取得します。並べ替えていない場合は空文字列です。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrevSorted
        {
            get
            {
                // Only the first key counts: for "[Amount] DESC, Name ASC" this returns Amount.
                string sort = this.SortInformation.Trim();
                if (sort.Length == 0)
                {
                    return "";
                }
                string firstEntry = sort.Split(',')[0].Trim();
                return GetSortColumnName(firstEntry);
            }
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// レイアウト名のレイアウトを読み込みます。列があればすぐに、無ければ次のバインド時に適用します。
        /// </summary>
        /// <param name="layoutName">レイアウト名（例: "COMInterface_COMInterfaceForm"）</param>
        public void Load(string layoutName)
        {
            // A null result from the user folder falls back to the default layout; if both are
            // null, no layout is applied and the sort is cleared.
            this.layout = PBSGridLayout.Read(GetLayoutFilePath(layoutName));
            if (this.layout == null)
            {
                this.layout = PBSGridLayout.Read(GetDefaultLayoutFilePath(layoutName));
            }
            // The stored sort replaces any sort the user chose earlier in this session.
            this.sortSetting = this.layout != null ? this.layout.Sort : "";

            // With columns present the layout applies now; otherwise the flag defers it to the
            // next binding, as happens when a list loads its layout before the first fill.
            if (this.Columns.Count > 0)
            {
                this.ApplyLayout();
            }
            else
            {
                this.layoutPending = true;
            }
        }

        /// <summary>
        /// 現在の列のレイアウトと並べ替えをレイアウト名で保存します。
        /// 保存したレイアウトは、以後のバインドでも適用されます。
        /// </summary>
        /// <param name="layoutName">レイアウト名</param>
        public void Save(string layoutName)
        {
            // Before the first binding there are no columns and nothing to keep.
            if (this.Columns.Count == 0)
            {
                return;
            }

            // The new layout is built only from the live columns, so entries of the old layout
            // that are not bound now are dropped from the file.
            PBSGridLayout current = new PBSGridLayout();
            current.Sort = this.SortInformation;
            foreach (DataGridViewColumn column in this.Columns)
            {
                // Kind and combo items cannot be read back from a grid column, so they are copied
                // from the loaded layout, and a column that layout does not list is saved as Text.
                PBSGridColumnLayout stored = this.layout != null ? this.layout.Find(column.Name) : null;
                PBSGridColumnLayout columnLayout = new PBSGridColumnLayout();
                columnLayout.Name = column.Name;
                columnLayout.HeaderText = column.HeaderText;
                columnLayout.Width = column.Width;
                columnLayout.Visible = column.Visible;
                columnLayout.DisplayIndex = column.DisplayIndex;
                columnLayout.ReadOnly = column.ReadOnly;
                columnLayout.Frozen = column.Frozen;
                columnLayout.Kind = stored != null ? stored.Kind : PBSGridColumnKind.Text;
                if (stored != null)
                {
                    columnLayout.Items.AddRange(stored.Items);
                }
                current.Columns.Add(columnLayout);
            }

            // The folder is created if it is missing; the path joins folder and name the same way
            // GetLayoutFilePath does, so Load finds what Save wrote.
            string folder = PBSBusiness.GetFolderPathGridInformation(DivideMark.Add);
            Directory.CreateDirectory(folder);
            current.Write(folder + layoutName + LAYOUT_FILE_EXTENSION);
            // Later bindings and the next Save work from this snapshot, so a column's kind
            // survives repeated saves.
            this.layout = current;
        }

        /// <summary>
        /// 並べ替えの設定をバインドされているデータに適用し直します（設定が無い場合は並べ替えを解除します）。
        /// </summary>
        public void SortFromSetting()
        {
            // Only a DataTable or DataView source can be sorted; with any other source the sort
            // and the header glyphs stay unchanged.
            DataView view = this.GetDataView();
            if (view == null)
            {
                return;
            }

            string sort = this.SortInformation;
            // A sort that names a column the view lacks cannot be assigned to DataView.Sort, so it
            // is dropped and forgotten; a saved "Old_Col DESC" after the SQL no longer returns
            // Old_Col ends up unsorted.
            if (!this.IsValidSort(view, sort))
            {
                sort = "";
                this.sortSetting = "";
            }
            // The view is sorted directly rather than through the grid, so the header glyphs are
            // set by hand below.
            view.Sort = sort;

            string sortColumnName = this.PrevSorted;
            // The direction comes from the first key only, and an entry without a suffix counts as
            // ascending; for "Amount DESC,Name" the Amount header shows a descending glyph and all
            // others show none.
            SortOrder order = sort.Trim().Split(',')[0].Trim().EndsWith(" " + SORT_DESC, StringComparison.OrdinalIgnoreCase)
                ? SortOrder.Descending
                : SortOrder.Ascending;
            foreach (DataGridViewColumn column in this.Columns)
            {
                // The length check stops an empty sort name from marking a column whose Name is
                // empty.
                column.HeaderCell.SortGlyphDirection = column.Name == sortColumnName && sortColumnName.Length > 0
                    ? order
                    : SortOrder.None;
            }
        }

        /// <summary>
        /// 編集中のセルの値を確定させ、行の編集もデータソース（DataTable）まで確定させます。
        /// </summary>
        /// <returns>確定できた場合は true</returns>
        /// <remarks>
        /// 画面はツールバーのボタンでこれを呼んでから DataTable をデータベースに書き込みます。ツールバーは
        /// フォーカスを取らないので、行の編集（DataRowView の編集中の値）はここで確定させないと書き込まれません。
        /// </remarks>
        public new bool EndEdit()
        {
            // The row edit is pushed through the currency manager for the same source and member
            // only when the cell commit succeeds. This method is declared with new, so a caller
            // holding the control as a plain DataGridView gets the base EndEdit and not this row
            // commit.
            bool ended = base.EndEdit();
            if (ended && this.DataSource != null && this.BindingContext != null)
            {
                this.BindingContext[this.DataSource, this.DataMember].EndCurrentEdit();
            }
            return ended;
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// データソースが変わったとき、生成された列にレイアウトを適用します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // The flag is set before the base call because the base call regenerates the columns;
            // if something during that call already applied the layout, the flag is clear again
            // and the layout is not applied twice.
            this.layoutPending = true;
            base.OnDataSourceChanged(e);
            if (this.layoutPending && this.Columns.Count > 0)
            {
                this.ApplyLayout();
            }
        }

        /// <summary>
        /// バインドが終わったとき、まだ適用していなければレイアウトを適用します。Mono では行の高さの
        /// 自動調整（AutoSizeRowsMode）が複数行の文字列に足りず、収まらない行の文字は描かれないため、
        /// 行の高さを文字列の行数に合わせます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // Applies layouts left pending when columns appeared after the data-source change,
            // such as columns that Mono rebuilds when the handle is created.
            if (this.layoutPending && this.Columns.Count > 0)
            {
                this.ApplyLayout();
            }
            // Runs only on Mono with row autosizing on, and it only raises row heights, never
            // lowers them.
            if (IsMono && this.AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.None)
            {
                this.FitRowHeightsToLines();
            }
            base.OnDataBindingComplete(e);
        }

        /// <summary>
        /// 列が追加されたとき、並べ替えの可否を設定します。列が作り直された場合（Mono はハンドルの作成時にも
        /// 列を作り直します）は、次のバインド完了時にレイアウトを適用し直します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // Columns inserted by PrepareColumn during ApplyLayout do not set the flag; otherwise
            // every replacement would queue the layout again.
            this.SetSortMode(e.Column);
            if (!this.applyingLayout)
            {
                this.layoutPending = true;
            }
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Mono のコンボボックス列はセルに値をそのまま表示するため、レイアウトの選択肢の表示文字列にします。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Row header cells (index -1) and null values are skipped; keys are compared as
            // strings, so a value 1 matches an item key "1", and a value with no matching key is
            // shown as it is.
            if (IsMono && this.layout != null && e.ColumnIndex >= 0 && e.Value != null
                && this.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                PBSGridColumnLayout columnLayout = this.layout.Find(this.Columns[e.ColumnIndex].Name);
                if (columnLayout != null)
                {
                    string value = e.Value.ToString();
                    foreach (KeyValuePair<string, string> item in columnLayout.Items)
                    {
                        if (item.Key == value)
                        {
                            e.Value = item.Value;
                            e.FormattingApplied = true;
                            break;
                        }
                    }
                }
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// 利用者が列見出しで並べ替えたとき、並べ替えの設定を記憶します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnSorted(EventArgs e)
        {
            // A header-click sort is recorded as "Name ASC" or "Name DESC" using the column name,
            // which replaces any multi-key setting; nothing is recorded while a layout is being
            // applied.
            if (this.SortedColumn != null && !this.applyingLayout)
            {
                this.sortSetting = this.SortedColumn.Name + " "
                    + (this.SortOrder == SortOrder.Descending ? SORT_DESC : SORT_ASC);
            }
            base.OnSorted(e);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 読み込んだレイアウトを現在の列に適用し、並べ替えの設定を反映します。
        /// </summary>
        private void ApplyLayout()
        {
            // Column replacement and display-index changes raise events while this runs, and this
            // guard keeps a nested call from starting a second pass.
            if (this.applyingLayout)
            {
                return;
            }
            // Cleared first, and OnColumnAdded leaves it clear while applyingLayout is set, so
            // columns replaced here do not queue the layout again.
            this.layoutPending = false;
            this.applyingLayout = true;
            try
            {
                if (this.layout != null)
                {
                    List<KeyValuePair<int, DataGridViewColumn>> order = new List<KeyValuePair<int, DataGridViewColumn>>();
                    foreach (PBSGridColumnLayout columnLayout in this.layout.Columns)
                    {
                        // Layout entries for columns the data no longer has are skipped, and data
                        // columns missing from the layout keep their generated settings.
                        if (!this.Columns.Contains(columnLayout.Name))
                        {
                            continue;
                        }
                        // The column may be swapped for a checkbox or combo column, so the
                        // returned column is the one used from here on.
                        DataGridViewColumn column = this.PrepareColumn(this.Columns[columnLayout.Name], columnLayout);
                        column.HeaderText = columnLayout.HeaderText;
                        column.Width = columnLayout.Width;
                        column.Visible = columnLayout.Visible;
                        column.ReadOnly = columnLayout.ReadOnly;
                        // Example: a Number column holding 1234567 is shown right-aligned as
                        // 1,234,567; CheckBox, ComboBox and Text kinds get no format here.
                        if (columnLayout.Kind == PBSGridColumnKind.Number)
                        {
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            column.DefaultCellStyle.Format = NUMBER_FORMAT;
                        }
                        else if (columnLayout.Kind == PBSGridColumnKind.DateTime)
                        {
                            column.DefaultCellStyle.Format = DATETIME_FORMAT;
                        }
                        // Only the order of the stored display indexes matters, not their values,
                        // so gaps in a saved layout are harmless.
                        order.Add(new KeyValuePair<int, DataGridViewColumn>(columnLayout.DisplayIndex, column));
                    }

                    // The columns are moved to the end one by one: first those of the layout in its order,
                    // then the others in their current order, so the layout's order builds up from the
                    // left. .NET shifts the other columns and takes at most Count - 1; Mono only re-sorts
                    // by display index, so there a position past the last one is needed to move a column
                    // to the end without a tie.
                    foreach (DataGridViewColumn column in this.Columns)
                    {
                        // Frozen columns restrict where columns can move, so freezing is cleared
                        // before reordering and set again afterwards.
                        column.Frozen = false;
                    }
                    // List.Sort is not stable, so two columns with the same stored index may end
                    // up in either order.
                    order.Sort((left, right) => left.Key.CompareTo(right.Key));
                    List<DataGridViewColumn> moveOrder = order.ConvertAll(entry => entry.Value);
                    List<DataGridViewColumn> others = new List<DataGridViewColumn>();
                    foreach (DataGridViewColumn column in this.Columns)
                    {
                        if (!moveOrder.Contains(column))
                        {
                            others.Add(column);
                        }
                    }
                    others.Sort((left, right) => left.DisplayIndex.CompareTo(right.DisplayIndex));
                    moveOrder.AddRange(others);
                    // Example with columns A, B, C and layout order C, A: on .NET each column is
                    // set to 2 in turn, first C, then A, then B, which gives C, A, B; on Mono the
                    // target index is 3.
                    int lastIndex = IsMono ? this.Columns.Count : this.Columns.Count - 1;
                    foreach (DataGridViewColumn column in moveOrder)
                    {
                        column.DisplayIndex = lastIndex;
                    }

                    // Frozen columns must be a run from the left, so they are set in display order.
                    List<DataGridViewColumn> displayed = new List<DataGridViewColumn>();
                    // Collected and sorted by the display indexes just set, so freezing proceeds
                    // from left to right.
                    foreach (DataGridViewColumn column in this.Columns)
                    {
                        displayed.Add(column);
                    }
                    displayed.Sort((left, right) => left.DisplayIndex.CompareTo(right.DisplayIndex));
                    foreach (DataGridViewColumn column in displayed)
                    {
                        PBSGridColumnLayout columnLayout = this.layout.Find(column.Name);
                        // In WinForms, freezing a column also freezes the columns to its left, so
                        // a layout that freezes a later column but not an earlier one ends up with
                        // both frozen.
                        column.Frozen = columnLayout != null && columnLayout.Frozen;
                    }
                }

                // Covers replacement columns and every column the layout left alone, using the
                // current AllowSort.
                foreach (DataGridViewColumn column in this.Columns)
                {
                    this.SetSortMode(column);
                }

                // An empty setting leaves the view's existing order untouched.
                if (this.SortInformation.Length > 0)
                {
                    this.SortFromSetting();
                }
            }
            finally
            {
                // Cleared in finally, so an exception while applying does not leave the grid
                // permanently ignoring added columns and header sorts.
                this.applyingLayout = false;
            }
        }

        /// <summary>
        /// レイアウトが求める種類の列（チェックボックス、コンボボックス）でなければ、同じデータにバインドした
        /// その種類の列に置き換えます。
        /// </summary>
        /// <param name="column">生成された列</param>
        /// <param name="columnLayout">列のレイアウト</param>
        /// <returns>レイアウトを適用する列</returns>
        private DataGridViewColumn PrepareColumn(DataGridViewColumn column, PBSGridColumnLayout columnLayout)
        {
            DataGridViewColumn replacement = null;
            // Only the CheckBox and ComboBox kinds replace the column; for Text, Number and
            // DateTime the generated column is kept and only formatted by the caller.
            if (columnLayout.Kind == PBSGridColumnKind.CheckBox && !(column is DataGridViewCheckBoxColumn))
            {
                replacement = new DataGridViewCheckBoxColumn();
            }
            else if (columnLayout.Kind == PBSGridColumnKind.ComboBox && !(column is DataGridViewComboBoxColumn))
            {
                // The choices come from the layout's Items, with the key as Value and the display
                // text as Text, the same column names PBSComboBoxCell reads when parsing.
                DataTable items = new DataTable();
                items.Columns.Add("Value", typeof(string));
                items.Columns.Add("Text", typeof(string));
                foreach (KeyValuePair<string, string> item in columnLayout.Items)
                {
                    items.Rows.Add(item.Key, item.Value);
                }
                DataGridViewComboBoxColumn comboColumn = new DataGridViewComboBoxColumn();
                comboColumn.CellTemplate = new PBSComboBoxCell();
                comboColumn.DataSource = items;
                comboColumn.ValueMember = "Value";
                comboColumn.DisplayMember = "Text";
                replacement = comboColumn;
            }

            if (replacement == null)
            {
                return column;
            }

            replacement.Name = column.Name;
            replacement.DataPropertyName = column.DataPropertyName;
            // The new column is inserted at the same index with the same name and data property,
            // so the caller's lookups by name and the bound cell values still line up.
            int index = column.Index;
            this.Columns.RemoveAt(index);
            this.Columns.Insert(index, replacement);
            return replacement;
        }

        /// <summary>
        /// 各行を、表示している列の文字列が（折り返す列では折り返した分も）全部の行まで収まる高さ以上に
        /// します（Mono 用）。
        /// </summary>
        private void FitRowHeightsToLines()
        {
            foreach (DataGridViewRow row in this.Rows)
            {
                int height = 0;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (!cell.OwningColumn.Visible)
                    {
                        continue;
                    }
                    DataGridViewCellStyle style = cell.InheritedStyle;
                    // Usable text width is the column width minus horizontal padding minus the
                    // fixed margin; a column 100 wide with no padding leaves 94.
                    int width = cell.OwningColumn.Width - style.Padding.Horizontal - ROW_TEXT_MARGIN;
                    // A drawn line can take more than Font.Height (IPAPGothic 12pt: 17 against 16), so a line is measured.
                    int lineHeight = TextRenderer.MeasureText(" ", style.Font).Height;
                    int lines = 0;
                    foreach (string line in Convert.ToString(cell.FormattedValue).Split('\n'))
                    {
                        // A line wider than the column takes as many lines as it is wrapped into.
                        int lineWidth = TextRenderer.MeasureText(line.TrimEnd('\r'), style.Font).Width;
                        // With wrapping on, the line count is a ceiling division: a 200-pixel line
                        // in 94 pixels gives (200 + 93) / 94 = 3. Without wrapping, or when no
                        // width is left, each line counts once, and an empty line also counts
                        // once.
                        lines += style.WrapMode == DataGridViewTriState.True && width > 0 ? Math.Max(1, (lineWidth + width - 1) / width) : 1;
                    }
                    // Example: 3 lines of 17 pixels with no padding need 3 * 17 + 0 + 6 = 57; the
                    // tallest visible cell sets the height for the row.
                    height = Math.Max(height, lines * lineHeight + style.Padding.Vertical + ROW_TEXT_MARGIN);
                }
                // Rows only grow here, so a row already taller than needed keeps its height.
                if (row.Height < height)
                {
                    row.Height = height;
                }
            }
        }

        /// <summary>
        /// AllowSort に従って列の並べ替えモードを設定します。
        /// </summary>
        /// <param name="column">列</param>
        private void SetSortMode(DataGridViewColumn column)
        {
            // NotSortable turns off sorting by header click, so while AllowSort is false, clicks
            // record no sort through OnSorted.
            column.SortMode = this.allowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// バインドされているデータのビューを取得します。
        /// </summary>
        /// <returns>ビュー（DataTable または DataView 以外の場合は null）</returns>
        private DataView GetDataView()
        {
            DataTable table = this.DataSource as DataTable;
            if (table != null)
            {
                // A grid bound to a DataTable shows its DefaultView, so sorting that view reorders
                // the grid.
                return table.DefaultView;
            }
            return this.DataSource as DataView;
        }

        /// <summary>
        /// 並べ替えの設定がビューの列だけを指しているかどうかを判定します。
        /// </summary>
        /// <param name="view">ビュー</param>
        /// <param name="sort">並べ替えの設定</param>
        /// <returns>適用できる場合は true</returns>
        private bool IsValidSort(DataView view, string sort)
        {
            if (sort.Trim().Length == 0)
            {
                return true;
            }
            foreach (string entry in sort.Split(','))
            {
                // Names are checked against the view's table: "[Amount] DESC, Name" is valid only
                // if both Amount and Name exist, and a trailing comma produces an empty name,
                // which fails.
                if (!view.Table.Columns.Contains(GetSortColumnName(entry.Trim())))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 並べ替えの1項目（"[列名] DESC" など）から列名を取り出します。
        /// </summary>
        /// <param name="entry">並べ替えの1項目</param>
        /// <returns>列名</returns>
        private static string GetSortColumnName(string entry)
        {
            string name = entry;
            // The suffix must follow a space and its case is ignored: "Name desc" gives Name,
            // while "NameDESC" stays whole.
            if (name.EndsWith(" " + SORT_DESC, StringComparison.OrdinalIgnoreCase) || name.EndsWith(" " + SORT_ASC, StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.LastIndexOf(' '));
            }
            // Cutting at the last space keeps names that contain spaces, so "[Group NO] ASC" gives
            // Group NO once the brackets are trimmed.
            return name.Trim().TrimStart('[').TrimEnd(']');
        }

        /// <summary>
        /// 利用者が保存したレイアウトファイルのパスを取得します。
        /// </summary>
        /// <param name="layoutName">レイアウト名</param>
        /// <returns>グリッド情報フォルダのファイルのパス</returns>
        private static string GetLayoutFilePath(string layoutName)
        {
            // The name is appended directly to the returned folder string, the same way Save
            // builds the path it writes.
            return PBSBusiness.GetFolderPathGridInformation(DivideMark.Add) + layoutName + LAYOUT_FILE_EXTENSION;
        }

        /// <summary>
        /// 既定のレイアウトファイル（PBSUI.dll と一緒に配布）のパスを取得します。
        /// </summary>
        /// <param name="layoutName">レイアウト名</param>
        /// <returns>既定のレイアウトファイルのパス</returns>
        private static string GetDefaultLayoutFilePath(string layoutName)
        {
            // Resolved from the location of the assembly that contains this control, so the
            // default layouts sit in a Grid folder beside it.
            string assemblyFolder = Path.GetDirectoryName(typeof(PBSDataGridView).Assembly.Location);
            return Path.Combine(Path.Combine(assemblyFolder, DEFAULT_LAYOUT_FOLDER), layoutName + LAYOUT_FILE_EXTENSION);
        }

        #endregion

        #region 入れ子の型

        /// <summary>
        /// コンボボックス列のセルです。Mono は編集の確定で選択肢の表示文字列をそのままセルの値にするため、
        /// 表示文字列を選択肢の値に戻します（.NET ではもともと値になります）。
        /// </summary>
        private class PBSComboBoxCell : DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // The lookup only applies when the cell's DataSource is the DataTable built in
                // PrepareColumn. The first row whose Text equals the edited text supplies its
                // Value, so duplicate display texts map to the first key, and any other text is
                // parsed by the base cell.
                DataTable items = this.DataSource as DataTable;
                if (items != null && formattedValue != null)
                {
                    foreach (DataRow item in items.Rows)
                    {
                        if (Convert.ToString(item["Text"]) == formattedValue.ToString())
                        {
                            return item["Value"];
                        }
                    }
                }
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        #endregion
    }
}
