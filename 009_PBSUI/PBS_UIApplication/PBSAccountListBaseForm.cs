/*
 * Runs a SQL statement supplied by a derived class, shows the result in a grid and returns the one
 * row the user picks. The protected constructor stores the statement and the layout name and sets
 * the title and guide from the usage type. OnLoad loads any saved column layout, then binds the
 * query result. The DataBindingComplete handler then names and hides the columns the layout left
 * alone. CellFormatting shows COM_Type codes as procedure names. Double-click, Enter and the
 * select button all go through SelectCurrentRow, which stores the bound DataRow and closes with
 * OK. Cancel leaves the row null, and any non-null layout name is saved on every close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// 口座一覧（口座を一つ選ぶ画面）の基底フォームです。
    /// </summary>
    /// <remarks>
    /// 呼出し元が渡した SQL 文を表示時に実行し、結果の行を一覧に表示します。選択ボタン（または行の
    /// ダブルクリック、Enter）で選んだ行を SelectDataRow に保持し、DialogResult.OK で閉じます。
    /// キャンセルや×で閉じた場合は DialogResult.Cancel、SelectDataRow は null です。
    /// 一覧の列はレイアウト名の列レイアウト（PBSDataGridView.Load）に従い、閉じるときに利用者の
    /// 変更（幅、並び順、並べ替え）を同じ名前で保存します。レイアウトに無い列には、口座情報の
    /// 項目名に応じた既定の見出しを付け、キーや暗証番号などの項目は表示しません。
    /// </remarks>
    public class PBSAccountListBaseForm : PBSBaseForm
    {
        #region 列挙型

        /// <summary>
        /// 一覧の用途です（画面のタイトルと案内を決めます。表示する行は呼出し元の SQL 文で決まります）。
        /// </summary>
        public enum ControlProcessType
        {
            /// <summary>取引口座の選択（個別通信）</summary>
            Forward,
            /// <summary>入金口座の選択（個別通信の都度指定方式）</summary>
            RecieverFormAccountSelect,
            /// <summary>受取人番号の選択（個別通信の振込振替・通知預金）</summary>
            RecieverFormReceiverSelect,
            /// <summary>出金口座の選択（振込振替の口座追加）</summary>
            Exclusive,
            /// <summary>都度入金口座の選択（振込振替の口座追加）</summary>
            Each,
        }

        #endregion

        #region 定数宣言

        /// <summary>ＣＯＭ種別の項目名</summary>
        private const string COLUMN_COM_TYPE = "COM_Type";

        /// <summary>ＣＯＭ種別「０：ＨＵ手順」の表示</summary>
        private const string COM_TYPE_HU_TEXT = "HU手順";

        /// <summary>ＣＯＭ種別「１：ＳＰＣ手順」の表示</summary>
        private const string COM_TYPE_SPC_TEXT = "SPC手順";

        /// <summary>
        /// レイアウトに無い列の既定の見出し（項目名は大文字小文字を区別しません）。
        /// </summary>
        private static readonly Dictionary<string, string> DefaultHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Account_CD", "口座コード" },
            { "Account_Memo", "口座メモ" },
            { "COM_Type", "通信手順" },
            { "Bank_CD", "金融機関コード" },
            { "Bank_Name", "金融機関名" },
            { "Branch_NO", "支店番号" },
            { "Branch_Name", "支店名" },
            { "Yokin_Kind", "預金種別" },
            { "Account_NO", "口座番号" },
            { "Subscriber_NO", "加入者番号" },
            { "Account_Name", "口座名義" },
            { "Receiver_NO", "受取人番号" },
        };

        /// <summary>
        /// レイアウトに無い場合は表示しない列（キー、区分、暗証番号など利用者が選ぶ手掛かりにならない項目）。
        /// </summary>
        private static readonly HashSet<string> DefaultHiddenColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Account_ID", "Account_DIV", "Yokin_Kind_CD", "Original_Yokin_Kind_CD", "Yokin_Kind_Account_NO",
            "Method_DIV", "Connection_DIV", "Access_NO", "Each_Transfer_Flag",
            "Inquiry_Password_DIV", "Inquiry_Password", "Transfer_Password_DIV", "Transfer_Password",
            "Cancel_Password_DIV", "Cancel_Password", "Approval_Password_DIV", "Approval_Password",
        };

        #endregion

        #region フィールド

        /// <summary>列レイアウトの名前（null の場合はレイアウトを使わない）</summary>
        private readonly string gridStyleName;

        /// <summary>一覧の SQL 文</summary>
        private readonly PBSSQLStatement sqlStatement;

        /// <summary>選択された行</summary>
        private DataRow selectDataRow;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 口座一覧画面を生成します。
        /// </summary>
        /// <param name="controlProcessType">一覧の用途</param>
        /// <param name="gridStyleName">列レイアウトの名前（null の場合は既定の見出しだけで表示し、保存しない）</param>
        /// <param name="sqlStatement">一覧に表示する行の SQL 文</param>
        protected PBSAccountListBaseForm(ControlProcessType controlProcessType, string gridStyleName, PBSSQLStatement sqlStatement)
        {
            // InitializeComponent runs first because it creates guideLabel, which is written
            // below.
            this.InitializeComponent();

            this.gridStyleName = gridStyleName;
            this.sqlStatement = sqlStatement;

            string guide;
            // GetTitle returns the title and hands back the guide through its out parameter in the
            // same switch, so the two always match the same usage.
            this.Text = GetTitle(controlProcessType, out guide);
            this.guideLabel.Text = guide;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 選択された行を取得します（列は SQL 文の項目名で、大文字小文字を区別せずに参照できます）。
        /// OK で閉じなかった場合は null です。
        /// </summary>
        public DataRow SelectDataRow
        {
            get
            {
                return this.selectDataRow;
            }
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 表示の前に SQL 文を実行して一覧に表示し、先頭の行を選択します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DataTable table = new DataTable();
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                // The stored statement runs as given, and this form adds no filter or ordering of
                // its own.
                database.FillDataTable(table, this.sqlStatement);
            }

            if (this.gridStyleName != null)
            {
                // Loaded before binding, so the layout is applied to the columns the binding makes.
                this.accountDataGridView.Load(this.gridStyleName);
            }
            // Binding raises DataBindingComplete, where columns without a layout header get their
            // default header and visibility.
            this.accountDataGridView.DataSource = table;

            // An empty result leaves the select button disabled. Enter and double-click then do
            // nothing either, because SelectCurrentRow finds no current row.
            this.selectButton.Enabled = table.Rows.Count > 0;
            if (table.Rows.Count > 0)
            {
                // Focus goes to the grid because Enter is handled only in the grid's KeyDown
                // handler; the form sets no AcceptButton.
                this.accountDataGridView.Focus();
            }
        }

        /// <summary>
        /// 閉じたとき、利用者が変えた列のレイアウトを保存します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.gridStyleName != null)
            {
                // The layout is saved whether the form closed with OK, Cancel or ×, so column
                // changes persist even when nothing was chosen.
                this.accountDataGridView.Save(this.gridStyleName);
            }
            base.OnFormClosed(e);
        }

        #endregion

        #region イベント

        /// <summary>
        /// バインドのたびに、レイアウトに無い列へ既定の見出しと表示を設定します。
        /// </summary>
        /// <param name="sender">一覧</param>
        /// <param name="e">イベント引数</param>
        private void accountDataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // After a column gets its default header, the header no longer equals the field name,
            // so a later rebind skips it and leaves it unchanged.
            foreach (DataGridViewColumn column in this.accountDataGridView.Columns)
            {
                // A column the layout did not name still has its field name as its header.
                if (column.HeaderText != column.DataPropertyName)
                {
                    continue;
                }
                string header;
                // Example: "Bank_Name" gets the header 金融機関名 and sizes to its cells. A field in
                // neither list keeps its field name as header and stays visible.
                if (DefaultHeaders.TryGetValue(column.DataPropertyName, out header))
                {
                    column.HeaderText = header;
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
                // Example: "Inquiry_Password" has no entry in DefaultHeaders but is in the hidden
                // set, so it is not shown.
                column.Visible = !DefaultHiddenColumns.Contains(column.DataPropertyName);
            }
        }

        /// <summary>
        /// ＣＯＭ種別の区分値を手順名で表示します。
        /// </summary>
        /// <param name="sender">一覧</param>
        /// <param name="e">イベント引数</param>
        private void accountDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column is recognised by its bound field name, ignoring case, not by its
            // position, so this still works after the user reorders columns.
            if (e.ColumnIndex < 0 || e.Value == null
                || !string.Equals(this.accountDataGridView.Columns[e.ColumnIndex].DataPropertyName, COLUMN_COM_TYPE, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            // Values are compared as text, so a number 1 and a string "1" both match. Any other
            // code is shown as it is, with FormattingApplied left false.
            string value = e.Value.ToString();
            if (value == "0")
            {
                e.Value = COM_TYPE_HU_TEXT;
                e.FormattingApplied = true;
            }
            else if (value == "1")
            {
                e.Value = COM_TYPE_SPC_TEXT;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 行のダブルクリックで、その行を選択して閉じます。
        /// </summary>
        /// <param name="sender">一覧</param>
        /// <param name="e">イベント引数</param>
        private void accountDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header has RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                this.SelectCurrentRow();
            }
        }

        /// <summary>
        /// 一覧で Enter が押されたとき、現在の行を選択して閉じます（次の行へは移りません）。
        /// </summary>
        /// <param name="sender">一覧</param>
        /// <param name="e">イベント引数</param>
        private void accountDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking the key handled stops the grid's own Enter handling. The current row
                // therefore stays the one the user was on when it is read.
                e.Handled = true;
                this.SelectCurrentRow();
            }
        }

        /// <summary>
        /// 現在の行を選択して閉じます。
        /// </summary>
        /// <param name="sender">選択ボタン</param>
        /// <param name="e">イベント引数</param>
        private void selectButton_Click(object sender, EventArgs e)
        {
            this.SelectCurrentRow();
        }

        /// <summary>
        /// 選択せずに閉じます。
        /// </summary>
        /// <param name="sender">キャンセル ボタン</param>
        /// <param name="e">イベント引数</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The cancel button's designer DialogResult is Cancel too. Setting it here as well
            // keeps the Cancel result and the null row together in this handler.
            this.selectDataRow = null;
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 現在の行（並べ替えた後でも、その行のデータ）を保持して OK で閉じます。行が無ければ何もしません。
        /// </summary>
        private void SelectCurrentRow()
        {
            DataGridViewRow row = this.accountDataGridView.CurrentRow;
            // A current row that is not bound to a DataRowView gives null, and the method returns
            // without closing.
            DataRowView rowView = row != null ? row.DataBoundItem as DataRowView : null;
            if (rowView == null)
            {
                return;
            }
            // DataBoundItem gives the row's own data, so sorting the grid cannot make this pick a
            // different record than the one shown.
            this.selectDataRow = rowView.Row;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 用途ごとの画面タイトルと案内を取得します。
        /// </summary>
        /// <param name="controlProcessType">一覧の用途</param>
        /// <param name="guide">案内</param>
        /// <returns>画面タイトル</returns>
        private static string GetTitle(ControlProcessType controlProcessType, out string guide)
        {
            // Each, and any value not listed, falls to default. Its title matches
            // RecieverFormAccountSelect, but its guide text is different.
            switch (controlProcessType)
            {
                case ControlProcessType.Forward:
                    guide = "通信する取引口座を選択してください。";
                    return "取引口座一覧";
                case ControlProcessType.RecieverFormAccountSelect:
                    guide = "入金先の口座を選択してください。";
                    return "入金口座一覧";
                case ControlProcessType.RecieverFormReceiverSelect:
                    guide = "受取人番号を選択してください。";
                    return "受取人番号一覧";
                case ControlProcessType.Exclusive:
                    guide = "出金口座を選択してください。";
                    return "出金口座一覧";
                default:
                    guide = "入金口座を選択してください。";
                    return "入金口座一覧";
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.guideLabel = new PBS_UIControl.PBSLabel();
            this.accountDataGridView = new PBS_UIControl.PBSDataGridView();
            this.selectButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            ((System.ComponentModel.ISupportInitialize)(this.accountDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // guideLabel
            // 
            this.guideLabel.AutoSize = true;
            this.guideLabel.Location = new System.Drawing.Point(12, 14);
            this.guideLabel.Name = "guideLabel";
            this.guideLabel.Size = new System.Drawing.Size(300, 13);
            this.guideLabel.TabIndex = 3;
            // 
            // accountDataGridView
            // 
            this.accountDataGridView.AllowSort = true;
            this.accountDataGridView.AllowUserToAddRows = false;
            this.accountDataGridView.AllowUserToDeleteRows = false;
            this.accountDataGridView.AllowUserToResizeRows = false;
            this.accountDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.accountDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.accountDataGridView.Location = new System.Drawing.Point(12, 38);
            this.accountDataGridView.MultiSelect = false;
            this.accountDataGridView.Name = "accountDataGridView";
            this.accountDataGridView.ReadOnly = true;
            this.accountDataGridView.RowHeadersVisible = false;
            this.accountDataGridView.RowTemplate.Height = 21;
            this.accountDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.accountDataGridView.Size = new System.Drawing.Size(836, 320);
            this.accountDataGridView.StandardTab = true;
            this.accountDataGridView.TabIndex = 0;
            this.accountDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.accountDataGridView_CellDoubleClick);
            this.accountDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.accountDataGridView_CellFormatting);
            this.accountDataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.accountDataGridView_DataBindingComplete);
            this.accountDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.accountDataGridView_KeyDown);
            // 
            // selectButton
            // 
            this.selectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectButton.Enabled = false;
            this.selectButton.Location = new System.Drawing.Point(690, 370);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new System.Drawing.Size(76, 35);
            this.selectButton.TabIndex = 1;
            this.selectButton.Text = "選択";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(772, 370);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 35);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // PBSAccountListBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(860, 417);
            this.Controls.Add(this.guideLabel);
            this.Controls.Add(this.accountDataGridView);
            this.Controls.Add(this.selectButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "PBSAccountListBaseForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.accountDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// These are the designer-created controls. The select button starts disabled, and OnLoad
        /// enables it only when the query returns rows.
        /// </summary>
        private PBS_UIControl.PBSLabel guideLabel;
        private PBS_UIControl.PBSDataGridView accountDataGridView;
        private PBS_UIControl.PBSButton selectButton;
        private PBS_UIControl.PBSButton cancelButton;
    }
}
