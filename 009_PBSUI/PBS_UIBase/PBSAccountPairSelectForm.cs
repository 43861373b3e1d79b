/*
 * Loads every account once into a DataTable and shows it through two DataViews, one per grid,
 * whose row filters depend on the pair kind. Each change of the selected out account rebuilds the
 * in view's filter so that this account drops out of the in list. The add button collects the
 * selected in rows in grid order and pairs each with the out account. It then passes the list to
 * the caller's callback. The form closes only when the callback returns false or the user closes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIBase
{
    /// <summary>
    /// 送信画面の参照ボタンで開く、出金口座と入金口座の組を選ぶ画面です。
    /// </summary>
    /// <remarks>
    /// 左の一覧で出金口座を1つ、右の一覧で入金口座を1つ以上選んで「追加」を押すと、出金口座と各入金口座の
    /// 組を送信画面の AccountSelect に渡します。画面は開いたままで続けて追加できます。AccountSelect が false
    /// （登録の上限）を返すと閉じます。
    /// </remarks>
    internal class PBSAccountPairSelectForm : PBSBaseForm
    {
        #region 列挙型

        /// <summary>
        /// 選べる口座の組の種類です。
        /// </summary>
        internal enum PairKind
        {
            /// <summary>通知入金：通知預金以外の取引口座から通知預金口座へ</summary>
            NoticeDeposit,
            /// <summary>通知支払：通知預金の取引口座から通知預金以外の口座へ</summary>
            NoticePaid,
            /// <summary>振込振替：取引口座から他の口座へ</summary>
            Transfer,
        }

        #endregion

        #region 定数宣言

        /// <summary>グリッドのレイアウト名（出金口座・入金口座の一覧で共通）</summary>
        private const string GRID_STYLE_FILE_NAME = "UI_PBSAccountPairSelectForm";

        /// <summary>預金種別区分：通知預金</summary>
        private const string YOKIN_KIND_DIV_NOTICE = "5";

        #endregion

        #region フィールド

        /// <summary>選ばれた組を受け取る処理</summary>
        private readonly Func<List<PBSSelectAccountData>, bool> accountSelect;

        /// <summary>口座の一覧（出金口座・入金口座の一覧はこのビュー）</summary>
        private readonly DataTable accountTable;

        /// <summary>入金口座の条件（出金口座を除く前の条件）</summary>
        private readonly string inFilter;

        private PBSLabel outTitleLabel;
        private PBSLabel inTitleLabel;
        private PBSDataGridView outDataGridView;
        private PBSDataGridView inDataGridView;
        private PBSButton addButton;
        private PBSButton closeButton;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 口座の組を選ぶ画面を生成します。
        /// </summary>
        /// <param name="pairKind">選べる口座の組の種類</param>
        /// <param name="accountSelect">選ばれた組を受け取る処理（続けて選べる場合は true を返す）</param>
        internal PBSAccountPairSelectForm(PairKind pairKind, Func<List<PBSSelectAccountData>, bool> accountSelect)
        {
            this.InitializeComponent();
            this.accountSelect = accountSelect;

            // Inner joins keep only accounts whose bank, branch and deposit kind rows exist;
            // ordering by Account_CD gives the order both grids show, since their views add no
            // sort.
            PBSSQLStatement statement = new PBSSQLStatement();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT M_Account.Account_ID, M_Account.Account_DIV, M_Yokin_Kind.Yokin_Kind_DIV, M_Account.Account_CD, M_Account.Account_Memo, ");
            sql.Append("M_Bank.Bank_Name, M_Branch.Branch_Name, M_Account.Yokin_Kind, M_Account.Yokin_Kind_Account_NO, M_Account.Account_Name ");
            sql.Append("FROM ((M_Account INNER JOIN M_Bank ON M_Account.Bank_CD = M_Bank.Bank_CD) ");
            sql.Append("INNER JOIN M_Branch ON (M_Account.Bank_CD = M_Branch.Bank_CD) AND (M_Account.Branch_NO = M_Branch.Branch_NO)) ");
            sql.Append("INNER JOIN M_Yokin_Kind ON M_Account.Yokin_Kind_CD = M_Yokin_Kind.Yokin_Kind_CD ");
            sql.Append("ORDER BY M_Account.Account_CD");
            statement.Sql = sql.ToString();
            // Filled once; both views read this same table, so changing a filter later does not
            // query again.
            this.accountTable = PBSFormData.Fill(statement);

            // 出金口座は取引口座（口座区分 0）
            string outFilter = "Account_DIV = '0'";
            // inFilter is empty or ends in " AND ", so an Account_ID condition can always be
            // appended; Transfer keeps it empty and adds nothing to outFilter. For NoticeDeposit
            // the in view's filter becomes "Yokin_Kind_DIV = '5' AND Account_ID <> 0".
            this.inFilter = "";
            switch (pairKind)
            {
                case PairKind.NoticeDeposit:
                    outFilter += " AND Yokin_Kind_DIV <> '" + YOKIN_KIND_DIV_NOTICE + "'";
                    this.inFilter = "Yokin_Kind_DIV = '" + YOKIN_KIND_DIV_NOTICE + "' AND ";
                    break;
                case PairKind.NoticePaid:
                    outFilter += " AND Yokin_Kind_DIV = '" + YOKIN_KIND_DIV_NOTICE + "'";
                    this.inFilter = "Yokin_Kind_DIV <> '" + YOKIN_KIND_DIV_NOTICE + "' AND ";
                    break;
            }

            // One layout name serves both grids because both views expose the same columns of
            // accountTable.
            this.outDataGridView.Load(GRID_STYLE_FILE_NAME);
            this.inDataGridView.Load(GRID_STYLE_FILE_NAME);
            this.outDataGridView.DataSource = new DataView(this.accountTable, outFilter, "", DataViewRowState.CurrentRows);
            // The in view starts with "Account_ID <> 0", the same filter
            // outDataGridView_SelectionChanged builds when no out account is selected.
            this.inDataGridView.DataSource = new DataView(this.accountTable, this.inFilter + "Account_ID <> 0", "", DataViewRowState.CurrentRows);
        }

        #endregion

        #region イベント

        /// <summary>
        /// 出金口座が変わったとき、入金口座の一覧からその口座を除きます。
        /// </summary>
        /// <param name="sender">出金口座の一覧</param>
        /// <param name="e">イベント引数</param>
        private void outDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // With out account 12 selected the in filter ends in "Account_ID <> 12", so an account
            // can never be paired with itself; with none selected the ID is 0.
            int outAccountID = this.GetSelectedOutAccountID();
            DataView inView = this.inDataGridView.DataSource as DataView;
            // The in grid gets its view after the out grid, so while the out grid is being bound
            // the in grid may not hold a DataView yet; the check skips that case.
            if (inView != null)
            {
                inView.RowFilter = this.inFilter + "Account_ID <> " + outAccountID;
            }
        }

        /// <summary>
        /// 選ばれた出金口座と各入金口座の組を送信画面に渡します。
        /// </summary>
        /// <param name="sender">追加ボタン</param>
        /// <param name="e">イベント引数</param>
        private void addButton_Click(object sender, EventArgs e)
        {
            int outAccountID = this.GetSelectedOutAccountID();
            List<PBSSelectAccountData> selectAccountData = new List<PBSSelectAccountData>();
            // SelectedRows need not follow the grid's display order, so its rows are copied into a
            // list that can be sorted by Index.
            List<DataGridViewRow> inRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.inDataGridView.SelectedRows)
            {
                inRows.Add(row);
            }
            // 画面の並び順で渡す
            inRows.Sort((left, right) => left.Index.CompareTo(right.Index));
            foreach (DataGridViewRow row in inRows)
            {
                DataRowView inAccount = (DataRowView)row.DataBoundItem;
                // Every pair carries the same out ID; with in rows at indexes 3 and 1 selected,
                // the list holds the row at index 1 first.
                selectAccountData.Add(new PBSSelectAccountData(outAccountID, Convert.ToInt32(inAccount["Account_ID"]), Convert.ToString(inAccount["Account_Name"])));
            }

            // The check runs after the list is built; 0 means no out row is selected, and in
            // either failing case the callback is not called.
            if (outAccountID == 0 || selectAccountData.Count == 0)
            {
                PBSMessageBox.ShowWarning("W0015:\n出金口座と入金口座を選択してください。");
                return;
            }

            // When the callback returns true the form stays open with its selections, ready for
            // further additions.
            if (!this.accountSelect(selectAccountData))
            {
                // 登録の上限に達したので、これ以上は選べない
                this.Close();
            }
        }

        /// <summary>
        /// 画面を閉じます。
        /// </summary>
        /// <param name="sender">閉じるボタン</param>
        /// <param name="e">イベント引数</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 選ばれている出金口座の口座IDを取得します。
        /// </summary>
        /// <returns>口座ID（選ばれていない場合は 0）</returns>
        private int GetSelectedOutAccountID()
        {
            // MultiSelect is off for this grid, so at most one row is selected and index 0 is that
            // row.
            if (this.outDataGridView.SelectedRows.Count == 0)
            {
                return 0;
            }
            DataRowView outAccount = (DataRowView)this.outDataGridView.SelectedRows[0].DataBoundItem;
            return Convert.ToInt32(outAccount["Account_ID"]);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.outTitleLabel = new PBS_UIControl.PBSLabel();
            this.inTitleLabel = new PBS_UIControl.PBSLabel();
            this.outDataGridView = new PBS_UIControl.PBSDataGridView();
            this.inDataGridView = new PBS_UIControl.PBSDataGridView();
            this.addButton = new PBS_UIControl.PBSButton();
            this.closeButton = new PBS_UIControl.PBSButton();
            ((System.ComponentModel.ISupportInitialize)(this.outDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // outTitleLabel
            // 
            this.outTitleLabel.AutoSize = true;
            this.outTitleLabel.Location = new System.Drawing.Point(12, 12);
            this.outTitleLabel.Name = "outTitleLabel";
            this.outTitleLabel.TabIndex = 4;
            this.outTitleLabel.Text = "出金口座";
            // 
            // inTitleLabel
            // 
            this.inTitleLabel.AutoSize = true;
            this.inTitleLabel.Location = new System.Drawing.Point(462, 12);
            this.inTitleLabel.Name = "inTitleLabel";
            this.inTitleLabel.TabIndex = 5;
            this.inTitleLabel.Text = "入金口座（複数選択できます）";
            // 
            // outDataGridView
            // 
            this.outDataGridView.AllowUserToAddRows = false;
            this.outDataGridView.AllowUserToDeleteRows = false;
            this.outDataGridView.Location = new System.Drawing.Point(12, 32);
            this.outDataGridView.MultiSelect = false;
            this.outDataGridView.Name = "outDataGridView";
            this.outDataGridView.ReadOnly = true;
            this.outDataGridView.RowHeadersVisible = false;
            this.outDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.outDataGridView.Size = new System.Drawing.Size(440, 380);
            this.outDataGridView.TabIndex = 0;
            this.outDataGridView.SelectionChanged += new System.EventHandler(this.outDataGridView_SelectionChanged);
            // 
            // inDataGridView
            // 
            this.inDataGridView.AllowUserToAddRows = false;
            this.inDataGridView.AllowUserToDeleteRows = false;
            this.inDataGridView.Location = new System.Drawing.Point(462, 32);
            this.inDataGridView.MultiSelect = true;
            this.inDataGridView.Name = "inDataGridView";
            this.inDataGridView.ReadOnly = true;
            this.inDataGridView.RowHeadersVisible = false;
            this.inDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.inDataGridView.Size = new System.Drawing.Size(440, 380);
            this.inDataGridView.TabIndex = 1;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(720, 424);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(88, 30);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "追加";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(814, 424);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(88, 30);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // PBSAccountPairSelectForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(914, 466);
            this.Controls.Add(this.outTitleLabel);
            this.Controls.Add(this.inTitleLabel);
            this.Controls.Add(this.outDataGridView);
            this.Controls.Add(this.inDataGridView);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.closeButton);
            this.MinimizeBox = false;
            this.Name = "PBSAccountPairSelectForm";
            this.ShowInTaskbar = false;
            this.Text = "口座選択";
            ((System.ComponentModel.ISupportInitialize)(this.outDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
