/*
 * Shows a dialog where the user picks an access point number and a connection division, either
 * from the rows of M_Access_Point or by typing them. On load it reads the table into the grid and
 * fills both text boxes from the caller's properties, using fixed defaults when they are empty. It
 * then selects the grid row whose number matches. Clicking a row copies its number into the text
 * box, and the OK button stays enabled only while both boxes hold text. OK zero-pads the number,
 * stores both values back into the properties and closes. The caller reads the properties only
 * after an OK result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// ＳＰＣ手順の接続設定（アクセスポイント番号と接続先区分）を指定する画面です。
    /// </summary>
    /// <remarks>
    /// アクセスポイントマスタ（M_Access_Point）の一覧から選ぶか、番号を直接入力します。
    /// 指定した値は OK で閉じたときに AccessPointNo と ConnectionDIV（数字）に設定され、呼出し元が
    /// その通信でだけ使います。この画面はデータベースにもファイルにも書き込みません
    /// （呼出し元は SettingType に「１」（登録しない）だけを指定します）。
    /// キャンセルや×で閉じた場合、AccessPointNo と ConnectionDIV は渡された値のままです。
    /// </remarks>
    public class PBSAccessPointSettingForm : PBSBaseForm
    {
        #region 定数宣言

        /// <summary>アクセスポイント番号の既定値</summary>
        private const string DEFAULT_ACCESS_POINT_NO = "01";

        /// <summary>接続先区分の既定値</summary>
        private const string DEFAULT_CONNECTION_DIV = "1";

        #endregion

        #region フィールド

        /// <summary>登録種別</summary>
        private string settingType = "";

        /// <summary>アクセスポイント番号</summary>
        private string accessPointNo = "";

        /// <summary>接続先区分</summary>
        private string connectionDIV = "";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 接続設定画面を生成します。
        /// </summary>
        public PBSAccessPointSettingForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 登録種別を取得または設定します（「１」：指定した値を登録しない）。
        /// </summary>
        public string SettingType
        {
            get
            {
                return this.settingType;
            }
            set
            {
                // Null is stored as an empty string, so OnLoad's `!= ""` test is enough to choose
                // the default.
                this.settingType = value ?? "";
            }
        }

        /// <summary>
        /// アクセスポイント番号を取得または設定します。
        /// </summary>
        public string AccessPointNo
        {
            get
            {
                return this.accessPointNo;
            }
            set
            {
                this.accessPointNo = value ?? "";
            }
        }

        /// <summary>
        /// 接続先区分（数字）を取得または設定します。
        /// </summary>
        public string ConnectionDIV
        {
            get
            {
                return this.connectionDIV;
            }
            set
            {
                this.connectionDIV = value ?? "";
            }
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 表示の前にアクセスポイントの一覧を読み込み、渡された値（無ければ既定値）を入力欄に表示します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The database object is disposed once the table is filled, and the grid is bound only
            // to the filled DataTable.
            DataTable table = new DataTable();
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = "SELECT Access_Point_NO, Area_Name, Zone_Name FROM M_Access_Point ORDER BY Access_Point_NO";
                database.FillDataTable(table, statement);
            }
            this.accessPointDataGridView.DataSource = table;

            // Setting the text raises TextChanged and so enables OK. Example: a caller that passes
            // nothing gets "01" and "1".
            this.accessPointNoTextBox.Text = this.accessPointNo != "" ? this.accessPointNo : DEFAULT_ACCESS_POINT_NO;
            this.connectionDivTextBox.Text = this.connectionDIV != "" ? this.connectionDIV : DEFAULT_CONNECTION_DIV;
            // This must run after the grid is bound and the text box is set, because it searches
            // the bound rows for the text shown.
            this.SelectAccessPointRow(this.accessPointNoTextBox.Text);
        }

        #endregion

        #region イベント

        /// <summary>
        /// 一覧で選んだアクセスポイントの番号を入力欄に表示します。
        /// </summary>
        /// <param name="sender">一覧</param>
        /// <param name="e">イベント引数</param>
        private void accessPointDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header-row click arrives with RowIndex -1 and has no data row to read.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataRowView rowView = this.accessPointDataGridView.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (rowView != null)
            {
                this.accessPointNoTextBox.Text = Convert.ToString(rowView.Row["Access_Point_NO"]);
            }
        }

        /// <summary>
        /// 両方の入力欄に値がある間だけ OK ボタンを使用可にします。
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">イベント引数</param>
        private void settingTextBox_TextChanged(object sender, EventArgs e)
        {
            // Both handlers share this check, so editing either box re-evaluates OK. AcceptButton
            // lets Enter press OK only while it is enabled.
            this.okButton.Enabled = this.accessPointNoTextBox.Text.Length > 0 && this.connectionDivTextBox.Text.Length > 0;
        }

        /// <summary>
        /// 入力された値を保持して閉じます（アクセスポイント番号は2桁に0詰めします）。
        /// </summary>
        /// <param name="sender">OK ボタン</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The pad width comes from the designer's MaxLength of 2. Example: "5" becomes "05",
            // and "12" stays "12".
            this.accessPointNo = this.accessPointNoTextBox.Text.PadLeft(this.accessPointNoTextBox.MaxLength, '0');
            // The connection division is kept exactly as typed, one digit at most by its
            // MaxLength.
            this.connectionDIV = this.connectionDivTextBox.Text;
            // Setting DialogResult closes a form shown with ShowDialog. This is the only place the
            // properties change, so Cancel and × return the caller's original values.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 番号が一致するアクセスポイントの行を選択します（無ければ何も選択しません）。
        /// </summary>
        /// <param name="accessPointNumber">アクセスポイント番号</param>
        private void SelectAccessPointRow(string accessPointNumber)
        {
            // The selection is cleared first, so when no number matches, no row stays selected.
            this.accessPointDataGridView.ClearSelection();
            foreach (DataGridViewRow row in this.accessPointDataGridView.Rows)
            {
                DataRowView rowView = row.DataBoundItem as DataRowView;
                // The comparison is an exact string match. Example: a row "05" matches the text
                // "05" but not "5".
                if (rowView != null && Convert.ToString(rowView.Row["Access_Point_NO"]) == accessPointNumber)
                {
                    row.Selected = true;
                    // Making the row's first cell current also scrolls it into view.
                    this.accessPointDataGridView.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.accessPointDataGridView = new PBS_UIControl.PBSDataGridView();
            this.accessPointNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.areaNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zoneNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listLabel = new PBS_UIControl.PBSLabel();
            this.accessPointNoLabel = new PBS_UIControl.PBSLabel();
            this.accessPointNoTextBox = new PBS_UIControl.PBSTextBox();
            this.connectionDivLabel = new PBS_UIControl.PBSLabel();
            this.connectionDivTextBox = new PBS_UIControl.PBSTextBox();
            this.okButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            ((System.ComponentModel.ISupportInitialize)(this.accessPointDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // accessPointDataGridView
            // 
            this.accessPointDataGridView.AllowSort = false;
            this.accessPointDataGridView.AllowUserToAddRows = false;
            this.accessPointDataGridView.AllowUserToDeleteRows = false;
            this.accessPointDataGridView.AllowUserToResizeRows = false;
            this.accessPointDataGridView.AutoGenerateColumns = false;
            this.accessPointDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.accessPointDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.accessPointNoColumn,
            this.areaNameColumn,
            this.zoneNameColumn});
            this.accessPointDataGridView.Location = new System.Drawing.Point(16, 32);
            this.accessPointDataGridView.MultiSelect = false;
            this.accessPointDataGridView.Name = "accessPointDataGridView";
            this.accessPointDataGridView.ReadOnly = true;
            this.accessPointDataGridView.RowHeadersVisible = false;
            this.accessPointDataGridView.RowTemplate.Height = 21;
            this.accessPointDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.accessPointDataGridView.Size = new System.Drawing.Size(380, 200);
            this.accessPointDataGridView.StandardTab = true;
            this.accessPointDataGridView.TabIndex = 0;
            this.accessPointDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.accessPointDataGridView_CellClick);
            // 
            // accessPointNoColumn
            // 
            this.accessPointNoColumn.DataPropertyName = "Access_Point_NO";
            this.accessPointNoColumn.HeaderText = "番号";
            this.accessPointNoColumn.Name = "Access_Point_NO";
            this.accessPointNoColumn.Width = 60;
            // 
            // areaNameColumn
            // 
            this.areaNameColumn.DataPropertyName = "Area_Name";
            this.areaNameColumn.HeaderText = "エリア名";
            this.areaNameColumn.Name = "Area_Name";
            this.areaNameColumn.Width = 150;
            // 
            // zoneNameColumn
            // 
            this.zoneNameColumn.DataPropertyName = "Zone_Name";
            this.zoneNameColumn.HeaderText = "地区名";
            this.zoneNameColumn.Name = "Zone_Name";
            this.zoneNameColumn.Width = 150;
            // 
            // listLabel
            // 
            this.listLabel.AutoSize = true;
            this.listLabel.Location = new System.Drawing.Point(16, 12);
            this.listLabel.Name = "listLabel";
            this.listLabel.Size = new System.Drawing.Size(150, 13);
            this.listLabel.TabIndex = 7;
            this.listLabel.Text = "アクセスポイント一覧";
            // 
            // accessPointNoLabel
            // 
            this.accessPointNoLabel.AutoSize = true;
            this.accessPointNoLabel.Location = new System.Drawing.Point(16, 248);
            this.accessPointNoLabel.Name = "accessPointNoLabel";
            this.accessPointNoLabel.Size = new System.Drawing.Size(150, 13);
            this.accessPointNoLabel.TabIndex = 8;
            this.accessPointNoLabel.Text = "アクセスポイント番号：";
            // 
            // accessPointNoTextBox
            // 
            this.accessPointNoTextBox.DisplayTypeMode = PBS_UIControl.DisplayType.ZeroPadding;
            this.accessPointNoTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.accessPointNoTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.accessPointNoTextBox.Location = new System.Drawing.Point(180, 245);
            this.accessPointNoTextBox.MaxLength = 2;
            this.accessPointNoTextBox.Name = "accessPointNoTextBox";
            this.accessPointNoTextBox.Size = new System.Drawing.Size(30, 20);
            this.accessPointNoTextBox.TabIndex = 1;
            this.accessPointNoTextBox.TextChanged += new System.EventHandler(this.settingTextBox_TextChanged);
            // 
            // connectionDivLabel
            // 
            this.connectionDivLabel.AutoSize = true;
            this.connectionDivLabel.Location = new System.Drawing.Point(16, 276);
            this.connectionDivLabel.Name = "connectionDivLabel";
            this.connectionDivLabel.Size = new System.Drawing.Size(150, 13);
            this.connectionDivLabel.TabIndex = 9;
            this.connectionDivLabel.Text = "接続先区分：";
            // 
            // connectionDivTextBox
            // 
            this.connectionDivTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.connectionDivTextBox.InputLimitMode = PBS_UIControl.InputLimit.Number;
            this.connectionDivTextBox.Location = new System.Drawing.Point(180, 273);
            this.connectionDivTextBox.MaxLength = 1;
            this.connectionDivTextBox.Name = "connectionDivTextBox";
            this.connectionDivTextBox.Size = new System.Drawing.Size(30, 20);
            this.connectionDivTextBox.TabIndex = 2;
            this.connectionDivTextBox.TextChanged += new System.EventHandler(this.settingTextBox_TextChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(238, 306);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(76, 35);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "ＯＫ";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(320, 306);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 35);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PBSAccessPointSettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(412, 354);
            this.Controls.Add(this.accessPointDataGridView);
            this.Controls.Add(this.listLabel);
            this.Controls.Add(this.accessPointNoLabel);
            this.Controls.Add(this.accessPointNoTextBox);
            this.Controls.Add(this.connectionDivLabel);
            this.Controls.Add(this.connectionDivTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "PBSAccessPointSettingForm";
            this.ShowInTaskbar = false;
            this.Text = "接続設定";
            ((System.ComponentModel.ISupportInitialize)(this.accessPointDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// These are the designer-created controls. The text boxes' MaxLength values feed the
        /// padding in okButton_Click.
        /// </summary>
        private PBS_UIControl.PBSDataGridView accessPointDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn accessPointNoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn areaNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn zoneNameColumn;
        private PBS_UIControl.PBSLabel listLabel;
        private PBS_UIControl.PBSLabel accessPointNoLabel;
        private PBS_UIControl.PBSTextBox accessPointNoTextBox;
        private PBS_UIControl.PBSLabel connectionDivLabel;
        private PBS_UIControl.PBSTextBox connectionDivTextBox;
        private PBS_UIControl.PBSButton okButton;
        private PBS_UIControl.PBSButton cancelButton;
    }
}
