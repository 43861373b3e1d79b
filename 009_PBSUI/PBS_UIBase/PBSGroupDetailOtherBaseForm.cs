/*
 * Base for read-only result screens. The derived constructor sets the header through SetService,
 * along with the layout name, the query and the toolbar names. OnLoad adds the buttons, loads the
 * grid layout and binds rows from PBSFormData.Fill, and OnFormClosed saves the layout again. The
 * grid is ReadOnly and no grid events are wired, so the form only displays results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBS_UIControl;
using TorreVan;

namespace PBS_UIBase
{
    /// <summary>
    /// 送信済みの結果（取引結果）を表示する画面の基底フォームです。
    /// </summary>
    /// <remarks>
    /// 上部に業務名、指定日と結果メモ（表示のみ）、その下に結果のグリッドを置きます。派生画面はコンストラクタで
    /// SetService、gridStyleFileName、sqlStatement と itemList（"SEPARATER" は区切り）を設定します。表示時
    /// （Load）にツールバーを作り、レイアウトを読み込んで結果を表示します。
    /// </remarks>
    public class PBSGroupDetailOtherBaseForm : PBSToolBarBaseForm
    {
        #region フィールド

        /// <summary>グリッドのレイアウト名（.fmt ファイル名）</summary>
        protected string gridStyleFileName;

        /// <summary>結果を読み込む SQL 文</summary>
        protected PBSSQLStatement sqlStatement;

        /// <summary>ツールバーのボタンの名前（並び順がボタンの順）</summary>
        protected List<string> itemList = new List<string>();

        /// <summary>結果のグリッド</summary>
        protected PBSDataGridView detailDataGridView;

        /// <summary>
        /// These header labels are filled only by SetService and stay blank until it is called.
        /// </summary>
        private PBSLabel serviceLabel;
        private PBSLabel desDateLabel;
        private PBSLabel resultMemoLabel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PBSGroupDetailOtherBaseForm クラスの新しいインスタンスを生成します。
        /// </summary>
        public PBSGroupDetailOtherBaseForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 結果のグリッドの上端の位置を（画面の設計の単位で）設定します（下端の位置は変わりません）。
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
                // label, designed at y=88, has moved.
                int top = (int)(value * this.resultMemoLabel.Top / 88.0);
                // Bottom is read first, so the lower edge stays put and only the height changes.
                int bottom = this.detailDataGridView.Bottom;
                this.detailDataGridView.Top = top;
                this.detailDataGridView.Height = bottom - top;
            }
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// 画面上部に業務名、指定日と結果メモを表示します。
        /// </summary>
        /// <param name="serviceName">業務名</param>
        /// <param name="dateDisplayFlag">指定日の行を表示する場合は true</param>
        /// <param name="desDisplayFlag">指定日がある場合は true</param>
        /// <param name="desDate">指定日（"MMdd"）</param>
        /// <param name="resultMemo">結果メモ</param>
        protected void SetService(string serviceName, bool dateDisplayFlag, bool desDisplayFlag, string desDate, string resultMemo)
        {
            // A null name still leaves the "業務：" prefix, because string concatenation treats null
            // as empty.
            this.serviceLabel.Text = "業務：" + serviceName;
            this.desDateLabel.Visible = dateDisplayFlag;
            // The date is shown only for a four-character string split as MMdd; for example,
            // "0415" gives 04月15日. Null, any other length or a false desDisplayFlag fall back to
            // the no-date text.
            this.desDateLabel.Text = desDisplayFlag && desDate != null && desDate.Length == 4
                ? string.Format("指定日：{0}月{1}日", desDate.Substring(0, 2), desDate.Substring(2, 2))
                : "指定日：なし（当日扱い）";
            this.resultMemoLabel.Text = "結果メモ：" + resultMemo;
        }

        /// <summary>
        /// 結果を読み込み直して表示します。
        /// </summary>
        protected void DisplayData()
        {
            // Each call reruns the query into a new table. No flag is raised here because this
            // form has no selection hook.
            this.detailDataGridView.DataSource = PBSFormData.Fill(this.sqlStatement);
        }

        /// <summary>
        /// 表示時にツールバーを作り、レイアウトを読み込んで結果を表示します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            foreach (string buttonName in this.itemList)
            {
                this.ButtonAdd(buttonName);
            }
            // The layout is read under gridStyleFileName before the rows are bound, and it is
            // saved under the same name in OnFormClosed.
            this.detailDataGridView.Load(this.gridStyleFileName);
            this.DisplayData();
            // base.OnLoad raises Load last, so derived Load handlers already see the toolbar and
            // the results.
            base.OnLoad(e);
        }

        /// <summary>
        /// 閉じるときにレイアウトを保存します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The layout is saved before base.OnFormClosed runs the menu-return logic, whatever
            // the reason for closing.
            this.detailDataGridView.Save(this.gridStyleFileName);
            base.OnFormClosed(e);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceLabel = new PBS_UIControl.PBSLabel();
            this.desDateLabel = new PBS_UIControl.PBSLabel();
            this.resultMemoLabel = new PBS_UIControl.PBSLabel();
            this.detailDataGridView = new PBS_UIControl.PBSDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.detailDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // serviceLabel
            // 
            this.serviceLabel.AutoSize = true;
            this.serviceLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.serviceLabel.Location = new System.Drawing.Point(12, 52);
            this.serviceLabel.Name = "serviceLabel";
            this.serviceLabel.TabIndex = 1;
            // 
            // desDateLabel
            // 
            this.desDateLabel.AutoSize = true;
            this.desDateLabel.Location = new System.Drawing.Point(260, 56);
            this.desDateLabel.Name = "desDateLabel";
            this.desDateLabel.TabIndex = 2;
            // 
            // resultMemoLabel
            // 
            this.resultMemoLabel.AutoSize = true;
            this.resultMemoLabel.Location = new System.Drawing.Point(12, 88);
            this.resultMemoLabel.Name = "resultMemoLabel";
            this.resultMemoLabel.TabIndex = 3;
            // 
            // detailDataGridView
            // 
            this.detailDataGridView.AllowUserToAddRows = false;
            this.detailDataGridView.AllowUserToDeleteRows = false;
            this.detailDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.detailDataGridView.Location = new System.Drawing.Point(12, 120);
            this.detailDataGridView.Name = "detailDataGridView";
            this.detailDataGridView.ReadOnly = true;
            this.detailDataGridView.RowHeadersWidth = 24;
            this.detailDataGridView.Size = new System.Drawing.Size(760, 431);
            this.detailDataGridView.TabIndex = 0;
            // 
            // PBSGroupDetailOtherBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Controls.Add(this.serviceLabel);
            this.Controls.Add(this.desDateLabel);
            this.Controls.Add(this.resultMemoLabel);
            this.Controls.Add(this.detailDataGridView);
            this.Name = "PBSGroupDetailOtherBaseForm";
            ((System.ComponentModel.ISupportInitialize)(this.detailDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
