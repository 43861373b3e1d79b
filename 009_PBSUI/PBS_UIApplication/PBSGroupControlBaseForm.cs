/*
 * Base dialog for saving a group for one of three businesses; it shows a read-only group number
 * and an editable name, and derived forms do the database work by overriding Execute. The process
 * type given at construction fixes the manage and detail table names, the copied detail columns
 * and the operation-log name. On Register, the name is checked, and then Execute, the log write
 * and the log cleanup run in one transaction on one connection. OnDataGridViewReload is raised
 * with the group number only after the commit. GetNewGroupNO reads the existing numbers on its own
 * connection, outside that transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PBS_Message;
using PBS_UIBase;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// グループの新規登録・変更・複写の画面の基底フォームです。
    /// </summary>
    /// <remarks>
    /// グループ番号（表示のみ）とグループ名を入力します。「登録」で派生画面の処理（Execute）を1つの
    /// トランザクションで実行し、操作ログを書いてコミットしてから、OnDataGridViewReload にグループ番号を
    /// 渡して閉じます。業務（ControlProcessType）ごとにグループ管理テーブルと明細テーブルが決まります。
    /// 新しいグループ番号は、既存のグループ番号（数字）の最大値の次の番号です。
    /// </remarks>
    public class PBSGroupControlBaseForm : PBSBaseForm
    {
        #region 列挙型・デリゲート

        /// <summary>
        /// グループの業務です。
        /// </summary>
        public enum ControlProcessType
        {
            /// <summary>振込振替</summary>
            Transfer,
            /// <summary>通知預金の入金</summary>
            NoticeDeposit,
            /// <summary>通知預金の支払</summary>
            Paid,
        }

        /// <summary>
        /// グループを保存したあと、一覧を読み込み直す処理です。
        /// </summary>
        /// <param name="groupNO">保存したグループのグループ番号</param>
        public delegate void DataGridViewReloadEventHandler(string groupNO);

        #endregion

        #region フィールド

        /// <summary>グループの業務</summary>
        private readonly ControlProcessType processType;

        private PBSLabel groupNOTitleLabel;
        private PBSTextBox groupNOTextBox;
        private PBSLabel groupNameTitleLabel;
        private PBSTextBox groupNameTextBox;
        private PBSLabel guideLabel;
        private PBSButton registButton;
        private PBSButton cancelButton;

        #endregion

        #region イベント

        /// <summary>
        /// グループを保存したときに発生します。
        /// </summary>
        public event DataGridViewReloadEventHandler OnDataGridViewReload;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 業務を指定して画面を生成します。
        /// </summary>
        /// <param name="processType">グループの業務</param>
        protected PBSGroupControlBaseForm(ControlProcessType processType)
        {
            this.InitializeComponent();
            // Stored after InitializeComponent; the table-name and log-name properties all read
            // it, so derived constructors can use them once this base constructor has finished.
            this.processType = processType;
        }

        #endregion

        #region プロパティ

        /// <summary>グループ番号を取得または設定します。</summary>
        protected string GroupNO
        {
            get { return this.groupNOTextBox.Text; }
            set { this.groupNOTextBox.Text = value; }
        }

        /// <summary>グループ名を取得または設定します。</summary>
        protected string GroupName
        {
            // Trimmed, so a name made only of spaces counts as empty in registButton_Click;
            // GroupNO is returned as typed.
            get { return this.groupNameTextBox.Text.Trim(); }
            set { this.groupNameTextBox.Text = value; }
        }

        /// <summary>画面の案内文を設定します。</summary>
        protected string GuideText
        {
            set { this.guideLabel.Text = value; }
        }

        /// <summary>グループ管理テーブルの名前</summary>
        protected string ManageTableName
        {
            // E.g. Paid gives T_Group_Manage_Paid, and NoticeDeposit gives T_Group_Manage_Deposit
            // through the default branch of TableSuffix.
            get { return "T_Group_Manage_" + this.TableSuffix; }
        }

        /// <summary>グループ明細テーブルの名前</summary>
        protected string DetailTableName
        {
            get { return "T_Group_Detail_" + this.TableSuffix; }
        }

        /// <summary>グループ明細テーブルの、グループ番号と明細番号以外の列（複写する列）</summary>
        protected string DetailColumns
        {
            get
            {
                // Transfer copies seven columns; both notice-deposit types copy only the two
                // account IDs.
                return this.processType == ControlProcessType.Transfer
                    ? "Out_Account_ID, In_Account_ID, Transfer_Method, DES_Money, Fee_Share, In_Account_Name, Transfer_Message"
                    : "Out_Account_ID, In_Account_ID";
            }
        }

        /// <summary>テーブル名の業務の部分</summary>
        private string TableSuffix
        {
            get
            {
                switch (this.processType)
                {
                    case ControlProcessType.Transfer:
                        return "Transfer";
                    case ControlProcessType.Paid:
                        return "Paid";
                    default:
                        return "Deposit";
                }
            }
        }

        /// <summary>操作ログの業務名</summary>
        private string OperateName
        {
            get
            {
                switch (this.processType)
                {
                    case ControlProcessType.Transfer:
                        return "振込振替";
                    case ControlProcessType.Paid:
                        return "通知預金の支払";
                    default:
                        return "通知預金の入金";
                }
            }
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// グループを保存します（派生画面で実装します）。
        /// </summary>
        /// <param name="databaseObject">トランザクション中のデータベース</param>
        /// <returns>操作ログの内容</returns>
        protected virtual string Execute(PBSDatabase databaseObject)
        {
            // The base version does no database work and returns an empty log text;
            // registButton_Click still writes the log and commits.
            return "";
        }

        /// <summary>
        /// 新しいグループ番号（既存の最大の番号の次）を取得します。
        /// </summary>
        /// <returns>グループ番号</returns>
        protected string GetNewGroupNO()
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            // Reads every Group_NO and finds the maximum in code, because the values are parsed as
            // text and non-numeric ones have to be skipped.
            statement.Sql = "SELECT Group_NO FROM " + this.ManageTableName;
            DataTable table = new DataTable();
            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                databaseObject.FillDataTable(table, statement);
            }

            int maxGroupNO = 0;
            foreach (DataRow row in table.Rows)
            {
                int groupNO;
                // DBNull converts to "" and text such as A5 fails to parse, so those rows are
                // skipped. Values beyond the int range are skipped too, and so are values not
                // above the current maximum.
                if (int.TryParse(Convert.ToString(row["Group_NO"]), out groupNO) && groupNO > maxGroupNO)
                {
                    maxGroupNO = groupNO;
                }
            }
            // An empty table gives 1; e.g. rows 1, 3 and A5 give a maximum of 3 and return 4.
            return (maxGroupNO + 1).ToString();
        }

        /// <summary>
        /// 対象のグループが無い（一覧で選ばれていない）ときは登録できないようにします。
        /// </summary>
        protected void DisableRegist()
        {
            // Disables the name box as well, so the name cannot be edited and the group cannot be
            // registered; the cancel button stays usable.
            this.registButton.Enabled = false;
            this.groupNameTextBox.Enabled = false;
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// グループ名を確かめてグループを保存し、一覧を読み込み直して閉じます。
        /// </summary>
        /// <param name="sender">登録ボタン</param>
        /// <param name="e">イベント引数</param>
        private void registButton_Click(object sender, EventArgs e)
        {
            // Checked before any connection is opened, so a blank name touches no table.
            if (this.GroupName.Length == 0)
            {
                PBSMessageBox.ShowWarning("W0012:\nグループ名を入力してください。");
                this.groupNameTextBox.Focus();
                return;
            }

            using (PBSDatabase databaseObject = new PBSDatabase())
            {
                databaseObject.DBOpen(PBSBusiness.GetConnectionString());
                // Execute receives this open transaction, so its writes, the operation log and the
                // log cleanup below are committed together.
                databaseObject.BeginTransaction();

                string operateContents = this.Execute(databaseObject);
                PBSBusiness.WriteOperateLog(this.OperateName, operateContents, databaseObject);
                PBSBusiness.DeleteOperateLog(databaseObject);

                // If any earlier step throws, this line is not reached, and the exception leaves
                // the handler with the dialog still open.
                databaseObject.CommitTransaction();
            }

            if (this.OnDataGridViewReload != null)
            {
                // Raised only after the commit and after the connection is disposed. GroupNO is
                // read at this point, so a number that Execute put in the box is the one passed.
                this.OnDataGridViewReload(this.GroupNO);
            }
            // Setting DialogResult closes the modal form; the cancel button closes it with Cancel
            // through its own DialogResult.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupNOTitleLabel = new PBS_UIControl.PBSLabel();
            this.groupNOTextBox = new PBS_UIControl.PBSTextBox();
            this.groupNameTitleLabel = new PBS_UIControl.PBSLabel();
            this.groupNameTextBox = new PBS_UIControl.PBSTextBox();
            this.guideLabel = new PBS_UIControl.PBSLabel();
            this.registButton = new PBS_UIControl.PBSButton();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.SuspendLayout();
            // 
            // guideLabel
            // 
            this.guideLabel.AutoSize = true;
            this.guideLabel.Location = new System.Drawing.Point(16, 14);
            this.guideLabel.Name = "guideLabel";
            this.guideLabel.TabIndex = 6;
            // 
            // groupNOTitleLabel
            // 
            this.groupNOTitleLabel.AutoSize = true;
            this.groupNOTitleLabel.Location = new System.Drawing.Point(16, 48);
            this.groupNOTitleLabel.Name = "groupNOTitleLabel";
            this.groupNOTitleLabel.TabIndex = 4;
            this.groupNOTitleLabel.Text = "グループ番号";
            // 
            // groupNOTextBox
            // 
            this.groupNOTextBox.Location = new System.Drawing.Point(110, 44);
            this.groupNOTextBox.Name = "groupNOTextBox";
            this.groupNOTextBox.ReadOnly = true;
            this.groupNOTextBox.Size = new System.Drawing.Size(60, 20);
            this.groupNOTextBox.TabIndex = 5;
            this.groupNOTextBox.TabStop = false;
            // 
            // groupNameTitleLabel
            // 
            this.groupNameTitleLabel.AutoSize = true;
            this.groupNameTitleLabel.Location = new System.Drawing.Point(16, 80);
            this.groupNameTitleLabel.Name = "groupNameTitleLabel";
            this.groupNameTitleLabel.TabIndex = 3;
            this.groupNameTitleLabel.Text = "グループ名";
            // 
            // groupNameTextBox
            // 
            this.groupNameTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.groupNameTextBox.Location = new System.Drawing.Point(110, 76);
            this.groupNameTextBox.MaxLength = 20;
            this.groupNameTextBox.Name = "groupNameTextBox";
            this.groupNameTextBox.Size = new System.Drawing.Size(280, 20);
            this.groupNameTextBox.TabIndex = 0;
            // 
            // registButton
            // 
            this.registButton.Location = new System.Drawing.Point(218, 116);
            this.registButton.Name = "registButton";
            this.registButton.Size = new System.Drawing.Size(84, 32);
            this.registButton.TabIndex = 1;
            this.registButton.Text = "登録";
            this.registButton.UseVisualStyleBackColor = true;
            this.registButton.Click += new System.EventHandler(this.registButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(308, 116);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 32);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PBSGroupControlBaseForm
            // 
            this.AcceptButton = this.registButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(408, 162);
            this.Controls.Add(this.guideLabel);
            this.Controls.Add(this.groupNOTitleLabel);
            this.Controls.Add(this.groupNOTextBox);
            this.Controls.Add(this.groupNameTitleLabel);
            this.Controls.Add(this.groupNameTextBox);
            this.Controls.Add(this.registButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "PBSGroupControlBaseForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
