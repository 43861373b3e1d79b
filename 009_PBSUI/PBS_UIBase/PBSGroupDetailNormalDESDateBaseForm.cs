/*
 * Base for editable send forms. The derived constructor supplies the layout name, the query and
 * the toolbar names. OnLoad turns these into toolbar buttons, a loaded grid layout and rows from
 * PBSFormData.Fill, and OnFormClosed saves the layout back under the same name. Two flags,
 * settingServiceItems and bindingData, together with a null check on the grid's DataSource, stop
 * the private handlers from forwarding combo and selection events to the virtual hooks while items
 * or rows are being set up. All other grid events go straight to empty virtual methods, except
 * DataError, which this class handles itself by warning the user and cancelling the edit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIBase
{
    /// <summary>
    /// グループの口座の組を編集して送信する画面（通知入金・通知支払・振込振替）の基底フォームです。
    /// </summary>
    /// <remarks>
    /// 上部に業務のコンボボックス、業務選択（指定日）ボタン、指定日の表示と結果メモ、その下に明細の
    /// グリッドを置きます。派生画面はコンストラクタで gridStyleFileName、sqlStatement、itemList（"SEPARATER"
    /// は区切り）と業務の項目を設定します。表示時（Load）にツールバーを作り、レイアウトを読み込んで明細を
    /// 表示します。業務の変更（desServiceComboBox_SelectedIndexChanged）は明細の表示後にだけ派生画面へ
    /// 渡します。参照ボタン（ReferenceButtonClick）は口座の組を選ぶ画面を開き、選ばれた組を AccountSelect に
    /// 渡します（false が返ると登録の上限なので画面を閉じます）。組の候補は業務の項目から決まります
    /// （通知入金：通知預金以外の取引口座から通知預金口座へ、通知支払：通知預金の取引口座から通知預金以外の
    /// 口座へ、その他：取引口座から他の口座へ）。
    /// </remarks>
    public class PBSGroupDetailNormalDESDateBaseForm : PBSToolBarBaseForm
    {
        #region 定数宣言

        /// <summary>通知入金の業務名</summary>
        private const string SERVICE_NOTICE_DEPOSIT = "通知入金";

        /// <summary>通知支払の業務名</summary>
        private const string SERVICE_NOTICE_PAID = "通知支払";

        #endregion

        #region フィールド

        /// <summary>グリッドのレイアウト名（.fmt ファイル名）</summary>
        protected string gridStyleFileName;

        /// <summary>明細を読み込む SQL 文</summary>
        protected PBSSQLStatement sqlStatement;

        /// <summary>ツールバーのボタンの名前（並び順がボタンの順）</summary>
        protected List<string> itemList = new List<string>();

        /// <summary>明細のグリッド</summary>
        protected PBSDataGridView detailDataGridView;

        /// <summary>業務の項目</summary>
        private List<PBSDESServiceComboBoxItem> serviceItems = new List<PBSDESServiceComboBoxItem>();

        /// <summary>業務の項目を設定している間 true（業務の変更を派生画面に渡さない）</summary>
        private bool settingServiceItems;

        /// <summary>明細を読み込んでいる間 true（選択の変更を派生画面に渡さない）</summary>
        private bool bindingData;

        /// <summary>
        /// Controls built by the designer. Only the grid is exposed to derived forms; the others
        /// are reached through the properties and Set methods below.
        /// </summary>
        private PBSLabel serviceTitleLabel;
        private PBSComboBox desServiceComboBox;
        private PBSButton selectServiceButton;
        private PBSLabel desDateLabel;
        private PBSLabel resultMemoTitleLabel;
        private PBSTextBox resultMemoTextBox;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PBSGroupDetailNormalDESDateBaseForm クラスの新しいインスタンスを生成します。
        /// </summary>
        public PBSGroupDetailNormalDESDateBaseForm()
        {
            // Builds the controls and wires every event. Combo changes and grid selection changes
            // go through the private ...Base handlers, not straight to the virtual hooks.
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 明細のグリッドの上端の位置を（画面の設計の単位で）設定します（下端の位置は変わりません）。
        /// </summary>
        protected int DataGridViewTop
        {
            get
            {
                return this.detailDataGridView.Top;
            }
            set
            {
                // The value is in design units like the designer's positions, so it is scaled as they
                // were when the form's font measures differently (Mono's fonts): by how far the memo
                // label, designed at y=89, has moved.
                int top = (int)(value * this.resultMemoTitleLabel.Top / 89.0);
                // Bottom is read before Top changes, so the lower edge stays put and only the
                // height absorbs the move; setting Top alone would shift the whole grid down.
                int bottom = this.detailDataGridView.Bottom;
                this.detailDataGridView.Top = top;
                this.detailDataGridView.Height = bottom - top;
            }
        }

        /// <summary>
        /// 業務のコンボボックスの項目を設定します。先頭の項目が選ばれます。
        /// </summary>
        protected List<PBSDESServiceComboBoxItem> DESServiceComboBoxItem
        {
            set
            {
                // The flag is raised before the items and selection change, so
                // desServiceComboBox_SelectedIndexChangedBase drops the SelectedIndexChanged
                // events this causes. The finally block lowers it again even if adding an item
                // throws.
                this.settingServiceItems = true;
                try
                {
                    // The list is kept by reference. GetAccountPairKind reads it later, so it sees
                    // any later changes the caller makes to this list.
                    this.serviceItems = value;
                    this.desServiceComboBox.Items.Clear();
                    foreach (PBSDESServiceComboBoxItem item in value)
                    {
                        this.desServiceComboBox.Items.Add(item);
                    }
                    // An empty list leaves nothing selected (-1), so
                    // DESServiceComboBoxSelectedValue then returns "". Otherwise the first item is
                    // selected without notifying the derived form.
                    this.desServiceComboBox.SelectedIndex = value.Count > 0 ? 0 : -1;
                }
                finally
                {
                    this.settingServiceItems = false;
                }
            }
        }

        /// <summary>
        /// 選ばれている業務の値を取得します（選ばれていない場合は ""）。
        /// </summary>
        protected string DESServiceComboBoxSelectedValue
        {
            get
            {
                // SelectedItem is null when nothing is selected, and the as-cast also gives null
                // for an item of any other type; both cases return "".
                PBSDESServiceComboBoxItem item = this.desServiceComboBox.SelectedItem as PBSDESServiceComboBoxItem;
                return item != null ? item.Value : "";
            }
        }

        /// <summary>
        /// 結果メモを取得または設定します。
        /// </summary>
        protected string ResultMemoTextBoxText
        {
            get
            {
                return this.resultMemoTextBox.Text;
            }
            set
            {
                this.resultMemoTextBox.Text = value;
            }
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// 選ばれた業務の指定日を表示します。
        /// </summary>
        /// <param name="isServiceSelected">指定日を持つ業務（資金移動）が選ばれている場合は true</param>
        /// <param name="isDesDate">指定日がある場合は true</param>
        /// <param name="desMonth">指定日の月（"MM"）</param>
        /// <param name="desDay">指定日の日（"dd"）</param>
        protected void SelectService(bool isServiceSelected, bool isDesDate, string desMonth, string desDay)
        {
            // When no dated service is selected, the whole label is hidden. Its text is still set,
            // so it is correct once the label is shown again.
            this.desDateLabel.Visible = isServiceSelected;
            // The month and day are inserted as given, with no parsing or check. For example, "04"
            // and "15" give 指定日：04月15日.
            this.desDateLabel.Text = isDesDate
                ? string.Format("指定日：{0}月{1}日", desMonth, desDay)
                : "指定日：なし（当日扱い）";
        }

        /// <summary>
        /// 明細を読み込み直して表示します。
        /// </summary>
        protected void DisplayData()
        {
            // bindingData makes detailDataGridView_SelectionChangedBase ignore the selection
            // changes caused by the new DataSource. The finally block clears it even when the
            // query throws, and the old DataSource then stays bound.
            this.bindingData = true;
            try
            {
                // Each call runs sqlStatement again and binds a new DataTable in place of the
                // previous one, so unsaved edits in the old table disappear from view.
                this.detailDataGridView.DataSource = PBSFormData.Fill(this.sqlStatement);
            }
            finally
            {
                this.bindingData = false;
            }
        }

        /// <summary>
        /// 口座の組を選ぶ画面を開きます。選ばれた組は AccountSelect に渡します。
        /// </summary>
        protected void ReferenceButtonClick()
        {
            // The pair kind is worked out from the current service items when the button is
            // pressed. AccountSelect is handed to the selector as a callback, and the using block
            // disposes the selector after ShowDialog returns.
            using (PBSAccountPairSelectForm selectForm = new PBSAccountPairSelectForm(this.GetAccountPairKind(), this.AccountSelect))
            {
                // Passing false opens the selector as a popup. By PBSBaseForm.OnFormClosed, a
                // ReturnToMenu in the selector then does not close this form.
                selectForm.ShowDialog(this, false);
            }
        }

        /// <summary>
        /// 業務のコンボボックスを使用可または使用不可にします。
        /// </summary>
        /// <param name="enabled">使用可にする場合は true</param>
        protected void SetDESServiceComboBoxEnalbed(bool enabled)
        {
            this.desServiceComboBox.Enabled = enabled;
        }

        /// <summary>
        /// 業務選択ボタンを使用可または使用不可にします。
        /// </summary>
        /// <param name="enabled">使用可にする場合は true</param>
        protected void SetSelectServiceButtonEnalbed(bool enabled)
        {
            this.selectServiceButton.Enabled = enabled;
        }

        /// <summary>
        /// 業務が変わったときの処理です（明細の表示後にだけ呼ばれます）。
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント引数</param>
        protected virtual void desServiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 業務選択ボタンが押されたときの処理です。
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">イベント引数</param>
        protected virtual void selectServiceButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 明細のセルの編集が終わったときの処理です。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        protected virtual void detailDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 明細のセルが編集状態になったときの処理です。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        protected virtual void detailDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        /// <summary>
        /// 明細のセルの内容（チェックボックスなど）がクリックされたときの処理です。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        protected virtual void detailDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 明細の選択が変わったときの処理です（明細を読み込んでいる間は呼ばれません）。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        protected virtual void detailDataGridView_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 口座の組を選ぶ画面で選ばれた組を受け取ります。
        /// </summary>
        /// <param name="selectAccountData">選ばれた組（1件以上）</param>
        /// <returns>続けて選べる場合は true、登録の上限に達した場合は false</returns>
        protected virtual bool AccountSelect(List<PBSSelectAccountData> selectAccountData)
        {
            // By default every selection is accepted and the selector is never told to stop.
            return true;
        }

        /// <summary>
        /// 表示時にツールバーを作り、レイアウトを読み込んで明細を表示します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // Buttons are added in list order, and only once here, so itemList has to be filled
            // before Load; names added to it later do not appear.
            foreach (string buttonName in this.itemList)
            {
                this.ButtonAdd(buttonName);
            }
            // The layout is read under gridStyleFileName before the first rows are bound, and it
            // is saved under the same name in OnFormClosed.
            this.detailDataGridView.Load(this.gridStyleFileName);
            // From here on the grid's DataSource is non-null, and only then can combo changes
            // reach desServiceComboBox_SelectedIndexChanged. A selection made in the derived
            // constructor therefore never notifies the derived form.
            this.DisplayData();
            // base.OnLoad raises Load last, so Load handlers in derived forms already see the
            // toolbar and the rows.
            base.OnLoad(e);
        }

        /// <summary>
        /// 閉じるときにレイアウトを保存します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The layout is saved before base.OnFormClosed, which during a ReturnToMenu posts the
            // close of the owner. The save runs however the form is closed.
            this.detailDataGridView.Save(this.gridStyleFileName);
            base.OnFormClosed(e);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 業務の項目から、選べる口座の組の種類を決めます。
        /// </summary>
        /// <returns>口座の組の種類</returns>
        private PBSAccountPairSelectForm.PairKind GetAccountPairKind()
        {
            // The first item whose text is 通知入金 or 通知支払 decides the kind. For example, items [X,
            // 通知支払, 通知入金] give NoticePaid; a list with neither text, or an empty list, gives
            // Transfer.
            foreach (PBSDESServiceComboBoxItem item in this.serviceItems)
            {
                if (item.Text == SERVICE_NOTICE_DEPOSIT)
                {
                    return PBSAccountPairSelectForm.PairKind.NoticeDeposit;
                }
                if (item.Text == SERVICE_NOTICE_PAID)
                {
                    return PBSAccountPairSelectForm.PairKind.NoticePaid;
                }
            }
            return PBSAccountPairSelectForm.PairKind.Transfer;
        }

        /// <summary>
        /// 業務の変更を、明細の表示後で項目の設定中でなければ派生画面に渡します。
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント引数</param>
        private void desServiceComboBox_SelectedIndexChangedBase(object sender, EventArgs e)
        {
            // Both checks are needed. The flag covers later assignments to DESServiceComboBoxItem,
            // and the null DataSource covers selections made before OnLoad first calls
            // DisplayData.
            if (!this.settingServiceItems && this.detailDataGridView.DataSource != null)
            {
                this.desServiceComboBox_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// 選択の変更を、明細を読み込んでいる間でなければ派生画面に渡します。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        private void detailDataGridView_SelectionChangedBase(object sender, EventArgs e)
        {
            // bindingData covers rebinding in DisplayData, and the null check covers selection
            // events raised before any rows have been bound.
            if (!this.bindingData && this.detailDataGridView.DataSource != null)
            {
                this.detailDataGridView_SelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// 数値の列に数値でない値が入力されたとき、警告して編集前の値に戻します。
        /// </summary>
        /// <param name="sender">グリッド</param>
        /// <param name="e">イベント引数</param>
        private void detailDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Clearing ThrowException keeps the error from escaping as an exception in every
            // context. Contexts other than commit and parsing get no further handling.
            e.ThrowException = false;
            // Commit and parsing errors, such as typing "abc" into a numeric column, show the
            // warning and restore the value from before the edit.
            if ((e.Context & DataGridViewDataErrorContexts.Commit) != 0 || (e.Context & DataGridViewDataErrorContexts.Parsing) != 0)
            {
                PBSMessageBox.ShowWarning("W0054:\n数字で入力してください。");
                this.detailDataGridView.CancelEdit();
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceTitleLabel = new PBS_UIControl.PBSLabel();
            this.desServiceComboBox = new PBS_UIControl.PBSComboBox();
            this.selectServiceButton = new PBS_UIControl.PBSButton();
            this.desDateLabel = new PBS_UIControl.PBSLabel();
            this.resultMemoTitleLabel = new PBS_UIControl.PBSLabel();
            this.resultMemoTextBox = new PBS_UIControl.PBSTextBox();
            this.detailDataGridView = new PBS_UIControl.PBSDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.detailDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // serviceTitleLabel
            // 
            this.serviceTitleLabel.AutoSize = true;
            this.serviceTitleLabel.Location = new System.Drawing.Point(12, 56);
            this.serviceTitleLabel.Name = "serviceTitleLabel";
            this.serviceTitleLabel.TabIndex = 10;
            this.serviceTitleLabel.Text = "業務：";
            // 
            // desServiceComboBox
            // 
            this.desServiceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.desServiceComboBox.FormattingEnabled = true;
            this.desServiceComboBox.Location = new System.Drawing.Point(84, 52);
            this.desServiceComboBox.Name = "desServiceComboBox";
            this.desServiceComboBox.Size = new System.Drawing.Size(160, 21);
            this.desServiceComboBox.TabIndex = 1;
            this.desServiceComboBox.SelectedIndexChanged += new System.EventHandler(this.desServiceComboBox_SelectedIndexChangedBase);
            // 
            // selectServiceButton
            // 
            this.selectServiceButton.Location = new System.Drawing.Point(256, 49);
            this.selectServiceButton.Name = "selectServiceButton";
            this.selectServiceButton.Size = new System.Drawing.Size(90, 27);
            this.selectServiceButton.TabIndex = 2;
            this.selectServiceButton.Text = "業務選択";
            this.selectServiceButton.UseVisualStyleBackColor = true;
            this.selectServiceButton.Click += new System.EventHandler(this.selectServiceButton_Click);
            // 
            // desDateLabel
            // 
            this.desDateLabel.AutoSize = true;
            this.desDateLabel.Location = new System.Drawing.Point(360, 56);
            this.desDateLabel.Name = "desDateLabel";
            this.desDateLabel.TabIndex = 11;
            // 
            // resultMemoTitleLabel
            // 
            this.resultMemoTitleLabel.AutoSize = true;
            this.resultMemoTitleLabel.Location = new System.Drawing.Point(12, 89);
            this.resultMemoTitleLabel.Name = "resultMemoTitleLabel";
            this.resultMemoTitleLabel.TabIndex = 12;
            this.resultMemoTitleLabel.Text = "結果メモ：";
            // 
            // resultMemoTextBox
            // 
            this.resultMemoTextBox.Location = new System.Drawing.Point(84, 85);
            this.resultMemoTextBox.MaxLength = 40;
            this.resultMemoTextBox.Name = "resultMemoTextBox";
            this.resultMemoTextBox.Size = new System.Drawing.Size(360, 20);
            this.resultMemoTextBox.TabIndex = 3;
            // 
            // detailDataGridView
            // 
            this.detailDataGridView.AllowUserToAddRows = false;
            this.detailDataGridView.AllowUserToDeleteRows = false;
            this.detailDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.detailDataGridView.Location = new System.Drawing.Point(12, 120);
            this.detailDataGridView.MultiSelect = true;
            this.detailDataGridView.Name = "detailDataGridView";
            this.detailDataGridView.RowHeadersWidth = 24;
            this.detailDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.detailDataGridView.Size = new System.Drawing.Size(760, 431);
            this.detailDataGridView.TabIndex = 4;
            this.detailDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.detailDataGridView_CellContentClick);
            this.detailDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.detailDataGridView_CellEndEdit);
            this.detailDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.detailDataGridView_DataError);
            this.detailDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.detailDataGridView_EditingControlShowing);
            this.detailDataGridView.SelectionChanged += new System.EventHandler(this.detailDataGridView_SelectionChangedBase);
            // 
            // PBSGroupDetailNormalDESDateBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Controls.Add(this.serviceTitleLabel);
            this.Controls.Add(this.desServiceComboBox);
            this.Controls.Add(this.selectServiceButton);
            this.Controls.Add(this.desDateLabel);
            this.Controls.Add(this.resultMemoTitleLabel);
            this.Controls.Add(this.resultMemoTextBox);
            this.Controls.Add(this.detailDataGridView);
            this.Name = "PBSGroupDetailNormalDESDateBaseForm";
            ((System.ComponentModel.ISupportInitialize)(this.detailDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
