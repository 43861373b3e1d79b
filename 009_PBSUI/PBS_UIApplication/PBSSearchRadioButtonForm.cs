/*
 * Filters the rows a grid shows by a text match on one chosen column. It works through the row
 * filter of the view behind the grid, so the data itself stays unchanged. DataGridViewControl must
 * be set before use; it fills the radio buttons from the grid's columns. Search builds a LIKE
 * filter from the checked column and the escaped input, and restores the previous filter when
 * nothing matches. Clear empties the filter. Both close the form with OK, while a search that
 * finds nothing keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;

namespace PBS_UIApplication
{
    /// <summary>
    /// グリッドの行を、選んだ列の値で絞り込む画面です。
    /// </summary>
    /// <remarks>
    /// グリッドに表示されている列をラジオボタンで選び、入力した文字列を含む行だけを表示します（グリッドの
    /// データのビューの行フィルタを使うので、データそのものは変わりません）。「解除」ですべての行の表示に
    /// 戻します。当てはまる行が無い場合は、今の表示のままにします。
    /// </remarks>
    public class PBSSearchRadioButtonForm : PBSBaseForm
    {
        #region フィールド

        /// <summary>対象のグリッド</summary>
        private DataGridView targetGrid;

        private PBSLabel columnTitleLabel;
        private FlowLayoutPanel columnPanel;
        private PBSLabel searchTitleLabel;
        private PBSTextBox searchTextBox;
        private PBSButton searchButton;
        private PBSButton clearButton;
        private PBSButton closeButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 絞込画面を生成します。
        /// </summary>
        public PBSSearchRadioButtonForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 絞り込むグリッドを設定します（表示されている列が選べます）。
        /// </summary>
        public DataGridView DataGridViewControl
        {
            set
            {
                this.targetGrid = value;
                // Clearing first lets the same form be pointed at another grid without keeping the
                // old grid's columns.
                this.columnPanel.Controls.Clear();
                List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
                foreach (DataGridViewColumn column in value.Columns)
                {
                    // Only visible, data-bound columns that are not checkbox columns are offered,
                    // because each radio button's name must be a data column name for the filter.
                    if (column.Visible && !(column is DataGridViewCheckBoxColumn) && column.DataPropertyName != "")
                    {
                        columns.Add(column);
                    }
                }
                // Sorting by DisplayIndex lists the columns in the order the user sees them, which
                // can differ from their order in the collection.
                columns.Sort((left, right) => left.DisplayIndex.CompareTo(right.DisplayIndex));
                foreach (DataGridViewColumn column in columns)
                {
                    PBSRadioButton radioButton = new PBSRadioButton();
                    radioButton.AutoSize = true;
                    radioButton.Name = column.DataPropertyName;
                    radioButton.Text = column.HeaderText;
                    // Only the first radio button added starts checked. If no column qualifies, no
                    // radio buttons exist and searching does nothing.
                    radioButton.Checked = this.columnPanel.Controls.Count == 0;
                    this.columnPanel.Controls.Add(radioButton);
                }
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 選んだ列の値が入力した文字列を含む行だけを表示します。
        /// </summary>
        /// <param name="sender">絞込ボタン</param>
        /// <param name="e">イベント引数</param>
        private void searchButton_Click(object sender, EventArgs e)
        {
            DataView view = this.GetView();
            string columnName = null;
            // Radio buttons in one panel exclude each other, so at most one is checked.
            foreach (Control control in this.columnPanel.Controls)
            {
                RadioButton radioButton = control as RadioButton;
                if (radioButton != null && radioButton.Checked)
                {
                    columnName = radioButton.Name;
                }
            }
            // With no bound table or view, or with no column chosen, the click is ignored and the
            // form stays open.
            if (view == null || columnName == null)
            {
                return;
            }

            string text = this.searchTextBox.Text;
            // The column's DataType decides whether commas are stripped. An empty input gives LIKE
            // '%%', which matches every row.
            Type dataType = view.Table.Columns[columnName].DataType;
            if (dataType != typeof(string) && dataType != typeof(DateTime))
            {
                // 数値の列はカンマ区切りで表示しているので、入力のカンマは外して比べる
                text = text.Replace(",", "");
            }

            // The old filter is saved so a search with no hits leaves the grid as it was. The new
            // filter replaces any earlier filter rather than narrowing it.
            string previousFilter = view.RowFilter;
            // CONVERT turns any column type into text, so the same contains-match works for
            // numbers and dates. For column Amount and input 1,200, the filter becomes
            // CONVERT([Amount], 'System.String') LIKE '%1200%'.
            view.RowFilter = string.Format("CONVERT([{0}], 'System.String') LIKE '%{1}%'", columnName, EscapeLikeValue(text));
            if (view.Count == 0)
            {
                view.RowFilter = previousFilter;
                PBSMessageBox.ShowInformation("I0004:\n該当するデータがありません。");
                this.searchTextBox.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 絞込を解除して、すべての行を表示します。
        /// </summary>
        /// <param name="sender">解除ボタン</param>
        /// <param name="e">イベント引数</param>
        private void clearButton_Click(object sender, EventArgs e)
        {
            DataView view = this.GetView();
            if (view != null)
            {
                view.RowFilter = "";
            }
            // Clearing closes the form even when no view was found.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// グリッドに表示しているデータのビューを取得します。
        /// </summary>
        /// <returns>ビュー（無い場合は null）</returns>
        private DataView GetView()
        {
            if (this.targetGrid == null)
            {
                return null;
            }
            // A table source is filtered through its DefaultView and a view source is used
            // directly; any other source type, such as a binding source, gives null.
            DataTable table = this.targetGrid.DataSource as DataTable;
            return table != null ? table.DefaultView : this.targetGrid.DataSource as DataView;
        }

        /// <summary>
        /// LIKE の比較文字列の中で、特別な意味を持つ文字を文字そのものとして扱うようにします。
        /// </summary>
        /// <param name="value">入力された文字列</param>
        /// <returns>行フィルタに書ける文字列</returns>
        private static string EscapeLikeValue(string value)
        {
            System.Text.StringBuilder escaped = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                // In a view's LIKE, * and % are wildcards and brackets enclose a literal
                // character, so each of these four is wrapped in brackets to match as itself; for
                // example, a*b becomes a[*]b.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    escaped.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    // A single quote is doubled because the value sits inside a quoted string
                    // literal in the filter: it's becomes it''s.
                    escaped.Append("''");
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.columnTitleLabel = new PBS_UIControl.PBSLabel();
            this.columnPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.searchTitleLabel = new PBS_UIControl.PBSLabel();
            this.searchTextBox = new PBS_UIControl.PBSTextBox();
            this.searchButton = new PBS_UIControl.PBSButton();
            this.clearButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // columnTitleLabel
            // 
            this.columnTitleLabel.AutoSize = true;
            this.columnTitleLabel.Location = new System.Drawing.Point(12, 12);
            this.columnTitleLabel.Name = "columnTitleLabel";
            this.columnTitleLabel.TabIndex = 6;
            this.columnTitleLabel.Text = "絞込項目";
            // 
            // columnPanel
            // 
            this.columnPanel.AutoScroll = true;
            this.columnPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.columnPanel.Location = new System.Drawing.Point(12, 32);
            this.columnPanel.Name = "columnPanel";
            this.columnPanel.Size = new System.Drawing.Size(440, 180);
            this.columnPanel.TabIndex = 0;
            // 
            // searchTitleLabel
            // 
            this.searchTitleLabel.AutoSize = true;
            this.searchTitleLabel.Location = new System.Drawing.Point(12, 228);
            this.searchTitleLabel.Name = "searchTitleLabel";
            this.searchTitleLabel.TabIndex = 7;
            this.searchTitleLabel.Text = "絞込文字列（含む）";
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(140, 224);
            this.searchTextBox.MaxLength = 40;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(312, 20);
            this.searchTextBox.TabIndex = 1;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(200, 260);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(80, 30);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "絞込";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(286, 260);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(80, 30);
            this.clearButton.TabIndex = 3;
            this.clearButton.Text = "解除";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(372, 260);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 30);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // PBSSearchRadioButtonForm
            // 
            this.AcceptButton = this.searchButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(464, 302);
            this.Controls.Add(this.columnTitleLabel);
            this.Controls.Add(this.columnPanel);
            this.Controls.Add(this.searchTitleLabel);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSSearchRadioButtonForm";
            this.ShowInTaskbar = false;
            this.Text = "絞込";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
