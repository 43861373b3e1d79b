/*
 * Base form for the group list screens. A derived form sets gridStyleFileName, sqlStatement,
 * itemList and GroupNameLabelText in its constructor. On load this class turns itemList into
 * toolbar buttons, loads the saved grid layout and fills the grid from the SQL. Each reload saves
 * the current layout, binds a new DataTable, can reselect the row whose column matches a value,
 * and then sets the button states again. Button states depend only on how many rows are selected
 * and on each item's two flags. They are refreshed on every selection change, and the layout is
 * saved once more when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIBase
{
    /// <summary>
    /// グループの一覧画面（グループ管理、取引結果のグループ一覧）の基底フォームです。
    /// </summary>
    /// <remarks>
    /// 派生画面はコンストラクタで gridStyleFileName（グリッドのレイアウト名）、sqlStatement（一覧の SQL）、
    /// itemList（ツールバーの項目）と GroupNameLabelText を設定します。表示時（Load）にツールバーを作り、
    /// レイアウトを読み込んで一覧を表示します。ボタンの使用可否は、選ばれている行の数と各項目の指定から
    /// 決まり、一覧の再表示や選択の変更のたびに設定し直します。レイアウトは閉じるときに保存します。
    /// </remarks>
    public class PBSGroupManageBaseForm : PBSToolBarBaseForm
    {
        #region 定数宣言

        /// <summary>見出しの後ろに付ける文字列</summary>
        private const string GROUP_LIST_TITLE = "　グループ一覧";

        #endregion

        #region フィールド

        /// <summary>グリッドのレイアウト名（.fmt ファイル名）</summary>
        protected string gridStyleFileName;

        /// <summary>一覧を読み込む SQL 文</summary>
        protected PBSSQLStatement sqlStatement;

        /// <summary>ツールバーの項目（並び順がボタンの順）</summary>
        protected List<PBSGroupManageItemCollections> itemList = new List<PBSGroupManageItemCollections>();

        /// <summary>グループの一覧</summary>
        protected PBSDataGridView groupDataGridView;

        /// <summary>業務名の見出し</summary>
        private PBSLabel groupNameLabel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PBSGroupManageBaseForm クラスの新しいインスタンスを生成します。
        /// </summary>
        public PBSGroupManageBaseForm()
        {
            // Builds the label and the grid before any derived constructor body runs, so the label
            // already exists when a derived form sets GroupNameLabelText.
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 見出しに表示する業務名を取得または設定します。
        /// </summary>
        protected string GroupNameLabelText
        {
            get
            {
                // The bare business name is kept in Tag, so the getter returns it without the
                // appended title; it is null if the setter has never been used.
                return this.groupNameLabel.Tag as string;
            }
            set
            {
                this.groupNameLabel.Tag = value;
                // A null value still shows the title alone, because null concatenated with a
                // string yields just the string.
                this.groupNameLabel.Text = value + GROUP_LIST_TITLE;
            }
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// 一覧を読み込み直します。選ばれていた行は選び直しません。
        /// </summary>
        protected void DisplayReload()
        {
            // Passing null for both arguments skips the reselect step, so the grid keeps whatever
            // row the binding made current.
            this.DisplayReload(null, null);
        }

        /// <summary>
        /// 一覧を読み込み直し、列の値が一致する行を選びます（列名の大文字・小文字は区別しません。
        /// 値が空か一致する行が無い場合は先頭の行のままです）。
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">選ぶ行の値</param>
        protected void DisplayReload(string columnName, string value)
        {
            // The user's column widths and sort survive the reload.
            this.groupDataGridView.Save(this.gridStyleFileName);
            // sqlStatement must be set before the first load, since every reload fetches a fresh
            // table with it.
            DataTable table = PBSFormData.Fill(this.sqlStatement);
            // Assigning a new source raises the grid's data-source change, and that reapplies the
            // saved layout to the regenerated columns.
            this.groupDataGridView.DataSource = table;

            // Columns.Contains ignores case, so the column's actual name is read back from the
            // table before the grid cells are indexed by it.
            if (!string.IsNullOrEmpty(columnName) && !string.IsNullOrEmpty(value) && table.Columns.Contains(columnName))
            {
                string dataColumnName = table.Columns[columnName].ColumnName;
                foreach (DataGridViewRow row in this.groupDataGridView.Rows)
                {
                    // The match is an exact, case-sensitive string comparison, and only the first
                    // matching row is taken; a DBNull cell converts to an empty string and can
                    // never match the non-empty value.
                    if (Convert.ToString(row.Cells[dataColumnName].Value) == value)
                    {
                        this.SelectRow(row);
                        break;
                    }
                }
            }
            // Runs after any reselection, so the buttons match the final selection, which is zero
            // rows when the table is empty.
            this.ButtonEnabledChange();
        }

        /// <summary>
        /// グループの登録・変更・複写の画面から呼ばれ、一覧を読み込み直してそのグループを選びます。
        /// </summary>
        /// <param name="groupNO">グループ番号</param>
        protected void DataGridViewReload(string groupNO)
        {
            // Group_NO must be a column of the SQL result; otherwise the list still reloads but no
            // row is reselected.
            this.DisplayReload("Group_NO", groupNO);
        }

        /// <summary>
        /// 表示時にツールバーを作り、レイアウトを読み込んで一覧を表示します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // Buttons are created only here, in itemList order, so itemList must be filled before
            // the form loads.
            foreach (PBSGroupManageItemCollections item in this.itemList)
            {
                this.ButtonAdd(item.ButtonName);
            }
            // The layout is loaded before the first bind, so it stays pending and is applied when
            // the table is bound; the Save inside that first reload finds no columns and does
            // nothing.
            this.groupDataGridView.Load(this.gridStyleFileName);
            this.DisplayReload();
            // The base load runs last, so the toolbar width check sees every added button.
            base.OnLoad(e);
        }

        /// <summary>
        /// 閉じるときにレイアウトを保存します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.groupDataGridView.Save(this.gridStyleFileName);
            base.OnFormClosed(e);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 行を現在の行にして、その行だけを選びます。
        /// </summary>
        /// <param name="row">行</param>
        private void SelectRow(DataGridViewRow row)
        {
            // CurrentCell must be a visible cell, so the first visible column in collection order
            // is used; if none is visible, the current cell stays put but the row is still
            // selected.
            foreach (DataGridViewColumn column in this.groupDataGridView.Columns)
            {
                if (column.Visible)
                {
                    this.groupDataGridView.CurrentCell = row.Cells[column.Index];
                    break;
                }
            }
            // Setting CurrentCell can select the row under full-row selection, so the selection is
            // cleared to leave exactly this row selected.
            this.groupDataGridView.ClearSelection();
            row.Selected = true;
        }

        /// <summary>
        /// 選ばれている行の数から、ツールバーのボタンの使用可否を設定します。
        /// </summary>
        private void ButtonEnabledChange()
        {
            // Example: with an item NEW(true, false) and an item EDIT(false, false), no selection
            // enables only NEW, one selected row enables both, and two or more rows enable only
            // NEW.
            int selectedCount = this.groupDataGridView.SelectedRows.Count;
            foreach (PBSGroupManageItemCollections item in this.itemList)
            {
                bool enabled = true;
                if (selectedCount == 0)
                {
                    enabled = item.EnabledWithoutSelection;
                }
                else if (selectedCount >= 2)
                {
                    enabled = item.EnabledWithMultiSelection;
                }
                this.EnabledSet(item.ButtonName, enabled);
            }
        }

        /// <summary>
        /// 選択が変わったとき、ボタンの使用可否を設定し直します。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        private void groupDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.ButtonEnabledChange();
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupNameLabel = new PBS_UIControl.PBSLabel();
            this.groupDataGridView = new PBS_UIControl.PBSDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupNameLabel
            // 
            this.groupNameLabel.AutoSize = true;
            this.groupNameLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupNameLabel.Location = new System.Drawing.Point(12, 52);
            this.groupNameLabel.Name = "groupNameLabel";
            this.groupNameLabel.TabIndex = 2;
            // 
            // groupDataGridView
            // 
            this.groupDataGridView.AllowUserToAddRows = false;
            this.groupDataGridView.AllowUserToDeleteRows = false;
            this.groupDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDataGridView.Location = new System.Drawing.Point(12, 80);
            this.groupDataGridView.MultiSelect = true;
            this.groupDataGridView.Name = "groupDataGridView";
            this.groupDataGridView.ReadOnly = true;
            this.groupDataGridView.RowHeadersWidth = 24;
            this.groupDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.groupDataGridView.Size = new System.Drawing.Size(760, 471);
            this.groupDataGridView.TabIndex = 1;
            this.groupDataGridView.SelectionChanged += new System.EventHandler(this.groupDataGridView_SelectionChanged);
            // 
            // PBSGroupManageBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Controls.Add(this.groupNameLabel);
            this.Controls.Add(this.groupDataGridView);
            this.Name = "PBSGroupManageBaseForm";
            ((System.ComponentModel.ISupportInitialize)(this.groupDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
