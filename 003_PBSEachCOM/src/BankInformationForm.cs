/*
 * Runs a two-step bank and branch lookup dialog backed by a service call. informationStatus moves
 * from None to Bank to Branch. In None, searchButton_Click sends the bank-name text and the
 * checked institution kind. In Bank, it sends the selected bank code and the branch text, and
 * after that search the button is disabled. Each search refills bankBranchlistView from
 * eachCOMConnection.BankInformationList, and listView1_SelectedIndexChanged copies the selected
 * row into the bank or branch labels by state. EachCOMConnection and ComExecuteData must be set
 * before any search, and the caller reads the four label-backed properties after OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using COMIF;
using TorreVan;
using PBS_Message;
using PBS_UIBase;

namespace PBS_EachCOM
{
    internal partial class BankInformationForm : PBSApplicationBaseForm
    {
        /// <summary>案内対象案内状態</summary>
        internal enum InformationStatusType
        {
            /// <summary>未設定</summary>
            None = 0,
            /// <summary>金融機関</summary>
            Bank,
            /// <summary>支店</summary>
            Branch
        };

        //========================================
        // private 定数
        //========================================
        /// <summary>CD列幅</summary>
        private const int CD_COLUMN_SIZE = 40;
        /// <summary>名称列幅</summary>
        private const int NAME_COLUMN_SIZE = 310;
        /// <summary>CD列表示文字</summary>
        private const string CD_COLUM_STR = "コード";
        /// <summary>名称列表示文字</summary>
        private const string NAME_COLUM_STR = "名称";

        /// <summary>検索種別が銀行</summary>
        private const int BANK_KIND_BANK = 1;
        /// <summary>検索種別が信金</summary>
        private const int BANK_KIND_CREDIT_AS_CN = 2;
        /// <summary>検索種別が信組</summary>
        private const int BANK_KIND_CREDIT_UNION = 3;
        /// <summary>検索種別が労金</summary>
        private const int BANK_KIND_WORKERS_CREDIT_AS_CN = 4;
        /// <summary>検索種別が農協・漁協</summary>
        private const int BANK_KIND_COOPERATIVE_SOCIETY = 5;

        //========================================
        // private メンバ
        //========================================
        /// <summary>案内対象案内状態</summary>
        private InformationStatusType informationStatus;
        /// <summary>業務接続</summary>
        private EachCOMConnection eachCOMConnection;

        /// <summary>業務実行データ</summary>
        protected ComExecuteData comExecuteData;

        // <summary>銀行コード取得プロパティ</summary>
        internal string BankCD
        {
            get
            {
                // Load clears this label, so the designer's sample code never reaches a caller; it
                // stays "" until a row is selected in the Bank state, including when OK is pressed
                // with nothing chosen.
                return bankCDLabel.Text;
            }
        }

        // <summary>銀行名取得プロパティ</summary>
        internal string BankName
        {
            get
            {
                return bankNameLabel.Text;
            }
        }

        // <summary>支店コード取得プロパティ</summary>
        internal string BranchCD
        {
            get
            {
                // Filled only by a row selection in the Branch state, so it is "" if the dialog is
                // committed after the bank step alone.
                return branchNOLabel.Text;
            }
        }

        // <summary>支店名取得プロパティ</summary>
        internal string BranchName
        {
            get
            {
                return branchNameLabel.Text;
            }
        }

        // <summary>業務接続設定プロパティ</summary>
        internal EachCOMConnection EachCOMConnection
        {
            set
            {
                // searchButton_Click dereferences this field without a null check, so it must be
                // assigned before the user can search.
                this.eachCOMConnection = value;
            }
        }

        // <summary>業務実行データ設定プロパティ</summary>
        internal ComExecuteData ComExecuteData
        {
            set
            {
                // Used as the request object for both search steps, so values set in the first
                // step, such as SearchBankKind, are still present in the second.
                this.comExecuteData = value;
            }
        }

        //========================================
        // メソッド
        //========================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal BankInformationForm()
        {
            this.InitializeComponent();

            //クラス名
            this.MyClassName = new System.Diagnostics.StackTrace(true).GetFrame(0).GetMethod().ReflectedType.Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }

        /// <summary>
        /// Load時処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント引数</param>
        private void BankInformationForm_Load(object sender, EventArgs e)
        {
            // メソッド名記憶
            string methodName = this.GetType().Name + "." + (System.Reflection.MethodBase.GetCurrentMethod().Name);

            // 開始ログ出力
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + methodName);

            // The finally only logs, so an exception here still reaches the caller.
            try
            {
                //----------------------
                // 画面の初期化
                //----------------------
                this.bankRadioButton.Checked = true;

                // Clearing all four result labels makes "" the marker for nothing selected, which
                // the Bank-state check in searchButton_Click relies on.
                this.bankNameLabel.Text = "";
                this.branchNameLabel.Text = "";
                this.bankCDLabel.Text = "";
                this.branchNOLabel.Text = "";

                // Overrides the ImeMode.Off set in the designer for both search boxes.
                this.searchBankTextBox.ImeMode = ImeMode.KatakanaHalf;
                this.searchBranchTextBox.ImeMode = ImeMode.KatakanaHalf;

                // Branch search stays disabled until a bank search has succeeded and moved the
                // state to Bank.
                this.searchBranchLabel.Enabled = false;
                this.searchBranchTextBox.Enabled = false;

                // FullRowSelect設定
                this.bankBranchlistView.FullRowSelect = true;

                // 並び順
                this.bankBranchlistView.Sorting = SortOrder.Ascending;
                // Details view replaces the designer's List view; the code and name columns added
                // below only show as columns in Details view.
                this.bankBranchlistView.View = View.Details;

                // ヘッダは非表示にする
                this.bankBranchlistView.HeaderStyle = ColumnHeaderStyle.None;

                // リストビューのヘッダ（項目）を作成する
                ColumnHeader colHeader = new ColumnHeader();
                // Column order matches the item arrays built in searchButton_Click: index 0 holds
                // the code and index 1 the name.
                ColumnHeader colName = new ColumnHeader();
                colHeader.Text = CD_COLUM_STR;
                colHeader.Width = CD_COLUMN_SIZE;

                colName.Text = NAME_COLUM_STR;
                colName.Width = NAME_COLUMN_SIZE;

                this.bankBranchlistView.Columns.AddRange(new ColumnHeader[] { colHeader, colName });
                this.bankBranchlistView.Items.Clear();
            }
            finally
            {
                // 終了ログ出力
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + methodName);
            }
        }

        /// <summary>
        /// 検索ボタンクリック時処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント引数</param>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // メソッド名記憶
            string methodName = this.GetType().Name + "." + (System.Reflection.MethodBase.GetCurrentMethod().Name);

            // 開始ログ出力
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + methodName);

            try
            {
                // Every early return below passes through the finally, which restores the cursor
                // and re-enables the form.
                this.Cursor = Cursors.WaitCursor;

                //----------------------
                // 画面入力チェック処理
                //----------------------
                if (this.informationStatus == InformationStatusType.None)
                {
                    // Rejects empty text and any text with a half-width space; for example "ab c"
                    // fails here, while a full-width space is not caught by this test.
                    if (this.searchBankTextBox.Text.Length <= 0 || this.searchBankTextBox.Text.Contains(" "))
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.Error, "W0035:\n金融機関名が誤っています。");
                        PBSMessageBox.ShowWarning("W0035:\n金融機関名が誤っています。");

                        this.searchBankTextBox.Focus();
                        return;
                    }
                }
                else if (this.informationStatus == InformationStatusType.Bank)
                {
                    // The label is still "" when the bank search returned no rows, because no
                    // first row could be auto-selected; the user must then close and reopen, since
                    // the bank box is already disabled.
                    if (this.bankCDLabel.Text == "")
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.Error, "W0014:\n金融機関を選択してください。");
                        PBSMessageBox.ShowWarning("W0014:\n金融機関を選択してください。");

                        return;
                    }

                    if (this.searchBranchTextBox.Text.Length <= 0 || this.searchBranchTextBox.Text.Contains(" "))
                    {
                        EachCOMLog.LogObject.WriteLog(LogLevel.Error, "W0038:\n支店名が誤っています。");
                        PBSMessageBox.ShowWarning("W0038:\n支店名が誤っています。");

                        this.searchBranchTextBox.Focus();
                        return;
                    }
                }

                //----------------------
                // パラメータを設定する
                //----------------------
                comExecuteData.ServiceCd1 = "6400";
                // Both steps send the same service and process values; only the search fields set
                // below differ between them.
                comExecuteData.ProcessDiv = 8;

                if (this.informationStatus == InformationStatusType.None)
                {
                    // Load checks bankRadioButton, so one of these branches normally sets the
                    // kind; the value is sent only in the None step.
                    if (this.bankRadioButton.Checked)
                    {
                        // 銀行
                        comExecuteData.SearchBankKind = BANK_KIND_BANK;
                    }
                    else if (this.creditASCNRadioButton.Checked)
                    {
                        // 信金
                        comExecuteData.SearchBankKind = BANK_KIND_CREDIT_AS_CN;
                    }
                    else if (this.creditUnionRadioButton.Checked)
                    {
                        // 信組
                        comExecuteData.SearchBankKind = BANK_KIND_CREDIT_UNION;
                    }
                    else if (this.workersCreditASCNRadioButton.Checked)
                    {
                        // 労金
                        comExecuteData.SearchBankKind = BANK_KIND_WORKERS_CREDIT_AS_CN;
                    }
                    else if (this.cooperativeSocietyRadioButton.Checked)
                    {
                        // 農協・漁協
                        comExecuteData.SearchBankKind = BANK_KIND_COOPERATIVE_SOCIETY;
                    }

                    // An empty bank code goes with the bank-name search; the Bank step below fills
                    // it with the chosen code instead.
                    comExecuteData.SearchBankCd = "";
                    comExecuteData.SearchStrings = this.searchBankTextBox.Text;
                }
                else if (this.informationStatus == InformationStatusType.Bank)
                {
                    comExecuteData.SearchBankCd = this.bankCDLabel.Text;
                    comExecuteData.SearchStrings = this.searchBranchTextBox.Text;
                }

                // 業務実行データの内容を記録
                StringBuilder strBuilderLog = new StringBuilder();
                strBuilderLog.AppendFormat("画面入力値を業務実行データに設定{0}", comExecuteData.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, strBuilderLog.ToString());


                //----------------------
                // ComIFを呼び出す
                //----------------------
                this.eachCOMConnection.OwnerForm = this;
                // The form is disabled while the service call runs, so no second search or commit
                // can start meanwhile.
                this.Enabled = false;

                this.eachCOMConnection.ComExecuteData = comExecuteData;
                // On false the method returns at once, leaving the list, the labels and
                // informationStatus unchanged.
                bool isRet = this.eachCOMConnection.EachCOMExecuteProcess(this);
                this.Enabled = true;

                if (!isRet)
                {
                    return;
                }

                //----------------------
                // 画面に情報を反映する
                //----------------------
                this.bankBranchlistView.Items.Clear();

                // Each result becomes one row whose first cell is the code and second the name;
                // the list's ascending sort orders rows by the code text.
                foreach (BankInformation bankInformation in this.eachCOMConnection.BankInformationList)
                {
                    string[] items = { bankInformation.BankBranchCD, bankInformation.BankBranchName };
                    this.bankBranchlistView.Items.Add(new ListViewItem(items));
                }

                // The state moves forward only after a successful call. This happens even when
                // zero rows come back, which then blocks the next step at the W0014 check.
                if (this.informationStatus == InformationStatusType.None)
                {
                    this.bankTypeGroupBox.Enabled = false;

                    this.searchBankLabel.Enabled = false;
                    this.searchBankTextBox.Enabled = false;
                    this.searchBranchLabel.Enabled = true;
                    this.searchBranchTextBox.Enabled = true;

                    this.informationStatus = InformationStatusType.Bank;
                }
                else if (this.informationStatus == InformationStatusType.Bank)
                {
                    this.bankTypeGroupBox.Enabled = false;

                    this.searchBranchLabel.Enabled = false;
                    this.searchBranchTextBox.Enabled = false;

                    // There is no step after Branch, so searching is switched off; only row
                    // selection, commit and close remain.
                    this.searchButton.Enabled = false;

                    this.informationStatus = InformationStatusType.Branch;
                }

                // Guards Items[0] on an empty result. The state was already advanced above, so
                // selecting row 0 raises SelectedIndexChanged and fills the labels of the new
                // state. For example, after a bank search the first bank's code lands in
                // bankCDLabel.
                if (this.eachCOMConnection.BankInformationList.Count > 0)
                {
                    this.bankBranchlistView.Focus();
                    this.bankBranchlistView.Items[0].Selected = true;
                }

                if (this.informationStatus == InformationStatusType.Bank)
                {
                    // Placed after the list focus so that, in the Bank step, input focus ends on
                    // the branch box.
                    this.searchBranchTextBox.Focus();
                }

                strBuilderLog = new StringBuilder();
                strBuilderLog.AppendFormat("案内状態プロパティ設定: informationStatus={0}", this.informationStatus);
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, strBuilderLog.ToString());

            }
            finally
            {
                // Repeats the re-enable so the form is not left disabled if the service call
                // throws.
                this.Enabled = true;
                this.Cursor = Cursors.Default;

                // 終了ログ出力
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + methodName);
            }
        }

        /// <summary>
        /// 確定ボタンクリック時処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント引数</param>
        private void commitButton_Click(object sender, EventArgs e)
        {
            // メソッド名記憶
            string methodName = this.GetType().Name + "." + (System.Reflection.MethodBase.GetCurrentMethod().Name);

            // 開始ログ出力
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + methodName);

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Commits without checking that anything was selected; the caller gets OK together
                // with whatever the labels hold, possibly "".
                this.DialogResult = DialogResult.OK;
                Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;

                // 終了ログ出力
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + methodName);
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント引数</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // メソッド名記憶
            string methodName = this.GetType().Name + "." + (System.Reflection.MethodBase.GetCurrentMethod().Name);

            // 開始ログ出力
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + methodName);

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Resets the lookup state before closing with Cancel.
                this.informationStatus = InformationStatusType.None;
                 
                StringBuilder strBuilderLog = new StringBuilder();
                strBuilderLog.AppendFormat("案内状態プロパティ初期化: informationStatus={0}", this.informationStatus);
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, strBuilderLog.ToString());
                
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;

                // 終了ログ出力
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + methodName);
            }
        }

        /// <summary>
        /// リストビュー選択行変更時処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント引数</param>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // メソッド名記憶
            string methodName = this.GetType().Name + "." + (System.Reflection.MethodBase.GetCurrentMethod().Name);

            // 開始ログ出力
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + methodName);

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // SelectedIndexChanged can also fire while nothing is selected, for example when a
                // selection is cleared, so the count check avoids indexing an empty collection.
                if (this.bankBranchlistView.SelectedItems.Count > 0)
                {
                    if (this.informationStatus == InformationStatusType.Bank)
                    {
                        // In the Bank state each new selection overwrites the bank labels. Once
                        // the state is Branch, the bank labels stay fixed and only the branch
                        // labels follow the selection.
                        this.bankCDLabel.Text = bankBranchlistView.SelectedItems[0].SubItems[0].Text;
                        this.bankNameLabel.Text = bankBranchlistView.SelectedItems[0].SubItems[1].Text;
                    }
                    else if (this.informationStatus == InformationStatusType.Branch)
                    {
                        this.branchNOLabel.Text = bankBranchlistView.SelectedItems[0].SubItems[0].Text;
                        this.branchNameLabel.Text = bankBranchlistView.SelectedItems[0].SubItems[1].Text;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;

                // 終了ログ出力
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + methodName);
            }
        }
    }
}
