// Stand-in for the sister "Zengin" (全銀) system's bank/branch search dialog FMZ_0007 in
// PCBank.FBWCommon (see README), searching the stand-in's own bank master (PCBankData).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PCBank.FBWCommon
{
    /// <summary>
    /// 金融機関・支店検索画面。SelectMode を設定して ShowSelectBankBranch() を呼び、
    /// ButtonResult と Bank*/Branch* で結果を受け取る。
    /// </summary>
    public class FMZ_0007 : Form
    {
        #region 呼び出し側とのやりとり
        /// <summary>検索モード(0:金融機関・支店 1:金融機関のみ)</summary>
        public short SelectMode;

        /// <summary>押されたボタン(0:取消 1:金融機関のみ決定 2:金融機関・支店決定)</summary>
        public int ButtonResult;

        /// <summary>選択された金融機関コード</summary>
        public string BankCode = "";
        /// <summary>選択された金融機関名(漢字)</summary>
        public string BankNameKanji = "";
        /// <summary>選択された金融機関名(カナ)</summary>
        public string BankNameKana = "";
        /// <summary>選択された支店コード(ButtonResult 2 の時)</summary>
        public string BranchCode = "";
        /// <summary>選択された支店名(漢字)</summary>
        public string BranchNameKanji = "";
        /// <summary>選択された支店名(カナ)</summary>
        public string BranchNameKana = "";
        #endregion

        #region コントロール
        private readonly TextBox bankCodeTextBox = new TextBox();
        private readonly TextBox bankNameTextBox = new TextBox();
        private readonly Button searchButton = new Button();
        private readonly ListView bankListView = new ListView();
        private readonly Label branchLabel = new Label();
        private readonly ListView branchListView = new ListView();
        private readonly Label statusLabel = new Label();
        private readonly Button okButton = new Button();
        private readonly Button bankOnlyButton = new Button();
        private readonly Button cancelButton = new Button();
        #endregion

        /// <summary>金融機関マスタ</summary>
        private List<BankRow> banks = new List<BankRow>();

        /// <summary>支店マスタ</summary>
        private List<BranchRow> branches = new List<BranchRow>();

        /// <summary>
        /// 画面を作る。
        /// </summary>
        public FMZ_0007()
        {
            Text = "金融機関・支店検索";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 500);

            AddLabel("金融機関コード", 12, 15, 95);
            bankCodeTextBox.SetBounds(110, 12, 60, 23);
            bankCodeTextBox.MaxLength = 4;
            AddLabel("金融機関名", 185, 15, 80);
            bankNameTextBox.SetBounds(268, 12, 180, 23);
            searchButton.SetBounds(458, 10, 90, 27);
            searchButton.Text = "検索";
            searchButton.Click += delegate { SearchBanks(); };

            AddLabel("金融機関一覧", 12, 48, 200);
            SetupList(bankListView, 12, 68, 536, 160, "金融機関名", "金融機関名カナ");
            bankListView.SelectedIndexChanged += delegate { ShowBranches(); UpdateButtons(); };
            bankListView.DoubleClick += delegate
            {
                if (SelectMode == 1 && SelectedBank() != null)
                {
                    Decide(1);
                }
            };

            branchLabel.SetBounds(12, 238, 200, 18);
            branchLabel.Text = "支店一覧";
            SetupList(branchListView, 12, 258, 536, 180, "支店名", "支店名カナ");
            branchListView.SelectedIndexChanged += delegate { UpdateButtons(); };
            branchListView.DoubleClick += delegate
            {
                if (SelectedBranch() != null)
                {
                    Decide(2);
                }
            };

            statusLabel.SetBounds(12, 455, 250, 18);
            okButton.Text = "選択";
            okButton.Click += delegate { Decide(SelectMode == 1 ? 1 : 2); };
            bankOnlyButton.Text = "金融機関のみ";
            bankOnlyButton.Click += delegate { Decide(1); };
            cancelButton.Text = "取消";
            cancelButton.Click += delegate { ButtonResult = 0; Close(); };

            Controls.AddRange(new Control[] { bankCodeTextBox, bankNameTextBox, searchButton, bankListView,
                branchLabel, branchListView, statusLabel, okButton, bankOnlyButton, cancelButton });
            // Enter: 入力欄では検索、一覧では選択
            bankCodeTextBox.Enter += delegate { AcceptButton = searchButton; };
            bankNameTextBox.Enter += delegate { AcceptButton = searchButton; };
            bankListView.Enter += delegate { AcceptButton = okButton; };
            branchListView.Enter += delegate { AcceptButton = okButton; };
            AcceptButton = searchButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// 画面をモーダルで表示する。
        /// </summary>
        /// <returns>
        /// true:画面を表示した(何が選ばれたかは ButtonResult。取消は 0)
        /// false:金融機関マスタを読めず表示できなかった
        /// </returns>
        public bool ShowSelectBankBranch()
        {
            ButtonResult = 0;
            BankCode = BankNameKanji = BankNameKana = "";
            BranchCode = BranchNameKanji = BranchNameKana = "";
            try
            {
                PCBankData data = PCBankData.Load();
                banks = data.Banks;
                branches = data.Branches;
            }
            catch (Exception)
            {
                return false;
            }

            // 金融機関のみのモードでは支店一覧を出さない
            bool withBranch = SelectMode != 1;
            branchLabel.Visible = withBranch;
            branchListView.Visible = withBranch;
            bankOnlyButton.Visible = withBranch;
            int bottom = withBranch ? 450 : 240;
            statusLabel.Top = bottom + 5;
            cancelButton.SetBounds(458, bottom, 90, 30);
            bankOnlyButton.SetBounds(356, bottom, 96, 30);
            okButton.SetBounds(withBranch ? 260 : 362, bottom, 90, 30);
            ClientSize = new Size(560, bottom + 42);
            Text = withBranch ? "金融機関・支店検索" : "金融機関検索";

            SearchBanks();
            ShowDialog();
            return true;
        }

        #region 検索・表示
        /// <summary>
        /// 金融機関コード(前方一致)と金融機関名(漢字・カナの部分一致、全角半角を問わない)で一覧を絞る。
        /// </summary>
        private void SearchBanks()
        {
            string code = bankCodeTextBox.Text.Trim();
            string name = Fold(bankNameTextBox.Text.Trim());
            bankListView.BeginUpdate();
            bankListView.Items.Clear();
            foreach (BankRow bank in banks)
            {
                if (code != "" && !bank.Code.StartsWith(code, StringComparison.Ordinal))
                {
                    continue;
                }
                if (name != "" && Fold(bank.NameKanji).IndexOf(name, StringComparison.Ordinal) < 0
                    && Fold(bank.NameKana).IndexOf(name, StringComparison.Ordinal) < 0)
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(new string[] { bank.Code, bank.NameKanji, bank.NameKana });
                item.Tag = bank;
                bankListView.Items.Add(item);
            }
            bankListView.EndUpdate();
            statusLabel.Text = bankListView.Items.Count == 0 ? "該当する金融機関はありません。" : bankListView.Items.Count + " 件";
            ShowBranches();
            UpdateButtons();
        }

        /// <summary>選択中の金融機関の支店を一覧に出す。</summary>
        private void ShowBranches()
        {
            branchListView.BeginUpdate();
            branchListView.Items.Clear();
            BankRow bank = SelectedBank();
            if (bank != null && SelectMode != 1)
            {
                foreach (BranchRow branch in branches)
                {
                    if (branch.BankCode == bank.Code)
                    {
                        ListViewItem item = new ListViewItem(new string[] { branch.Code, branch.NameKanji, branch.NameKana });
                        item.Tag = branch;
                        branchListView.Items.Add(item);
                    }
                }
            }
            branchListView.EndUpdate();
        }

        /// <summary>選択状態に合わせてボタンを使える/使えないにする。</summary>
        private void UpdateButtons()
        {
            bool bankChosen = SelectedBank() != null;
            bankOnlyButton.Enabled = bankChosen;
            okButton.Enabled = bankChosen && (SelectMode == 1 || SelectedBranch() != null);
        }

        /// <summary>結果を設定して閉じる。</summary>
        /// <param name="result">1:金融機関のみ 2:金融機関・支店</param>
        private void Decide(int result)
        {
            BankRow bank = SelectedBank();
            BranchRow branch = SelectedBranch();
            if (bank == null || (result == 2 && branch == null))
            {
                return;
            }
            BankCode = bank.Code;
            BankNameKanji = bank.NameKanji;
            BankNameKana = bank.NameKana;
            if (result == 2)
            {
                BranchCode = branch.Code;
                BranchNameKanji = branch.NameKanji;
                BranchNameKana = branch.NameKana;
            }
            ButtonResult = result;
            Close();
        }

        /// <summary>選択中の金融機関(無ければ null)</summary>
        private BankRow SelectedBank()
        {
            return bankListView.SelectedItems.Count > 0 ? (BankRow)bankListView.SelectedItems[0].Tag : null;
        }

        /// <summary>選択中の支店(無ければ null)</summary>
        private BranchRow SelectedBranch()
        {
            return SelectMode != 1 && branchListView.SelectedItems.Count > 0 ? (BranchRow)branchListView.SelectedItems[0].Tag : null;
        }

        /// <summary>比較用に全角・半角をそろえる(半角カナ→全角カナ、全角英数→半角)。</summary>
        private static string Fold(string text)
        {
            return (text ?? "").Normalize(NormalizationForm.FormKC);
        }
        #endregion

        #region 画面部品
        /// <summary>ラベルを置く。</summary>
        private void AddLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y, width, 18);
            Controls.Add(label);
        }

        /// <summary>コード・名称・カナの3列の一覧を用意する。</summary>
        private static void SetupList(ListView list, int x, int y, int width, int height, string nameHeader, string kanaHeader)
        {
            list.SetBounds(x, y, width, height);
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            list.Columns.Add("コード", 70);
            list.Columns.Add(nameHeader, 230);
            list.Columns.Add(kanaHeader, 210);
        }
        #endregion
    }
}
