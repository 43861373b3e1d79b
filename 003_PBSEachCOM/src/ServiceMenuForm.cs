/*
 * Shows the banking services available for one account as a tree grouped by business division,
 * swaps in a service-specific settings control when a service is picked, and runs communication
 * through an EachCOMConnection. The constructor stores the account data and the allowed service
 * codes, and saves the layout of the designer's settings placeholder. Load fills the header labels
 * and builds the tree. AfterSelect replaces the settings control and enables the buttons that fit
 * the chosen service. The communicate button validates input, checks permissions, may ask for the
 * rights-holder password, writes the operation log, fills the shared comExecuteData, hands it to
 * the connection and then navigates according to the connection's ReturnMode.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using TorreVan;
using PBS_UIControl;
using PBS_UIBase;
using PBS_UIApplication;
using PBS_Message;
using COMIF;
namespace PBS_EachCOM
{
    /// <summary>
    /// サービス選択画面Form
    /// </summary>
    class ServiceMenuForm : PBSApplicationBaseForm
    {
        /// <summary>
        /// 事業区分出力フィールド名
        /// </summary>
        private const string OUT_BUSINESS_DIV = "Business_DIV";
        /// <summary>
        /// サービスコード出力フィールド名
        /// </summary>
        private const string OUT_SERVICE_CD = "Service_CD";
        /// <summary>
        /// サービス名称出力フィールド名
        /// </summary>
        private const string OUT_SERVICE_NAME = "Service_Name";
        /// <summary>
        /// 口座コード出力フィールド名
        /// </summary>
        private const string OUT_ACCOUNT_CD = "Account_CD";
        /// <summary>
        /// 口座メモ出力フィールド名
        /// </summary>
        private const string OUT_ACCOUNT_MEMO = "Account_Memo";
        /// <summary>
        /// COM種別出力フィールド名
        /// </summary>
        private const string OUT_COM_TYPE = "COM_Type";
        /// <summary>
        /// 金融機関名称出力フィールド名
        /// </summary>
        private const string OUT_BANK_NAME = "Bank_Name";
        /// <summary>
        /// 支店名称出力フィールド名
        /// </summary>
        private const string OUT_BRANCH_NAME = "Branch_Name";
        /// <summary>
        /// 預金種別出力フィールド名
        /// </summary>
        private const string OUT_YOKIN_KIND = "Yokin_Kind";
        /// <summary>
        /// 元預金種別コード出力フィールド名
        /// </summary>
        private const string OUT_ORIGINAL_YOKIN_KIND_CD = "Original_Yokin_Kind_CD";
        /// <summary>
        /// 預金種別口座番号出力フィールド名
        /// </summary>
        private const string OUT_YOKIN_KIND_ACCOUNT_NO = "Yokin_Kind_Account_NO";
        /// <summary>
        /// 口座番号出力フィールド名
        /// </summary>
        private const string OUT_ACCOUNT_NO = "Account_NO";
        /// <summary>
        /// 加入者番号出力フィールド名
        /// </summary>
        private const string OUT_SUBSCRIBER_NO = "Subscriber_NO";
        /// <summary>
        /// 金融機関コード出力フィールド名
        /// </summary>
        private const string OUT_BANK_CD = "Bank_CD";
        /// <summary>
        /// 支店番号出力フィールド名
        /// </summary>
        private const string OUT_BRANCH_NO = "Branch_NO";
        /// <summary>
        /// 口座名義人カナ出力フィールド名
        /// </summary>
        private const string OUT_ACCOUNT_NAME = "Account_Name";
        /// <summary>
        /// 受取人番号出力フィールド名
        /// </summary>
        private const string OUT_RECEIVER_NO = "Receiver_NO";

        /// <summary>
        /// 親ノード用Tagデータ
        /// </summary>
        private const string PARENT_TAG = "ParentNode";
        /// <summary>
        /// 都度振込対象口座判断に使用する値“1”
        /// </summary>
        private const string EACH_TRANSFER_FLAG_VAL = "1";

        /// <summary>
        /// 口座情報
        /// </summary>
        private EachCOMAccountData eachCOMAccountData;
        /// <summary>
        /// サービスコードのリスト
        /// </summary>
        private List<string> serviceCD;
        /// <summary>
        /// EaChCOMConnection参照
        /// </summary>
        private EachCOMConnection eachCOMConnection;
        /// <summary>
        /// 通信データセット
        /// </summary>
        private ComExecuteData comExecuteData = new ComExecuteData();
        /// <summary>
        /// サービス設定保存用
        /// </summary>
        private UserControl saveServiceSetting = new UserControl();

        /// <summary>
        /// EaChCOMConnectionのセット
        /// </summary>
        internal EachCOMConnection EachCOMConnection
        {
            // Write-only. The caller must set this before comButton_Click runs, because that
            // handler uses eachCOMConnection without checking for null. The "8600" branch of
            // serviceTreeView_AfterSelect passes on whatever value is set at the moment of
            // selection.
            set { this.eachCOMConnection = value; }
        }

        /// <summary>
        /// ServiceMenuFormのコンストラクタ
        /// </summary>
        ///<param name="paramEachCOMAccountData"></param>
        ///<param name="paramServiceCD"></param>
        internal ServiceMenuForm(EachCOMAccountData paramEachCOMAccountData, List<string> paramServiceCD)
        {
            // Must run first: it creates the serviceSetting placeholder whose layout the lines
            // below copy.
            InitializeComponent();

            // Records the name of the class that declares this constructor, read from the current
            // stack frame.
            this.MyClassName = new System.Diagnostics.StackFrame(true).GetMethod().ReflectedType.Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "【インスタンス生成】: " + this.GetType().Name);

            // A null service list is allowed: SetTreeView then adds no child nodes, so only the
            // business-division parents appear.
            eachCOMAccountData = paramEachCOMAccountData;
            serviceCD = paramServiceCD;

            // サービス設定画面の設定を保存する
            this.saveServiceSetting.Font = serviceSetting.Font;
            // With the Font line above, these copies keep the placeholder's layout in a spare
            // UserControl. serviceTreeView_AfterSelect disposes the placeholder on the first
            // selection, and every later settings control takes its font, position, name, size and
            // tab index from this copy.
            this.saveServiceSetting.Location = serviceSetting.Location;
            this.saveServiceSetting.Name = serviceSetting.Name;
            this.saveServiceSetting.Size = serviceSetting.Size;
            this.saveServiceSetting.TabIndex = serviceSetting.TabIndex;

        }

        /// <summary>
        /// 通信用データ作成
        /// </summary>
        /// <param name="execData">通信データ</param>
        private void MakeComExeData(ComExecuteData execData)
        {
            // The method name is built once for the Begin/End trace lines. The try/finally in each
            // method below exists only so that End is always logged; exceptions still reach the
            // caller.
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            try
            {
                //デフォルトで単票を指定
                execData.SingleMultiDiv = 2;
                // comButton_Click calls this after serviceSetting.GetComExeData. Any value the
                // settings control wrote to these same properties is therefore replaced by the
                // account definition's value. SingleMultiDiv above is fixed at 2 on every call.
                execData.ConnectionDiv = eachCOMAccountData.ConnectionDiv; //接続媒体区分
                execData.AccessNo = eachCOMAccountData.AccessNo;        //アクセス番号
                execData.MethodDiv = eachCOMAccountData.MethodDiv;         //銀データは口座定義情報.識別コード1.モード名="0"
                execData.CustomerNo = eachCOMAccountData.SubscriberNO;     //加入者番号
                execData.BankCd = eachCOMAccountData.BankCD;           //金融機関コード
                execData.BranchNo = eachCOMAccountData.BranchNO;        //支店番号
                execData.YokinKindName = eachCOMAccountData.YokinKindName;   //預金種別
                execData.YokinKindAccountNo = eachCOMAccountData.YokinKindAccountNO; //預金種別口座番号
                // Both passwords are preloaded from the account definition on every call, so a
                // reused comExecuteData always carries the current account's values.
                execData.AccountPassword = eachCOMAccountData.InquiryPassword;    //あらかじめ口座定義情報から照会パスワードをセット
                execData.ApprovalPassword = eachCOMAccountData.ApprovalPassword;  //あらかじめ口座定義情報から承認パスワードをセット
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        /// <summary>
        /// サービスコードツリー表示の設定
        /// </summary>
        private void SetTreeView()
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            // wkBusinessDIV and wkParentNode track the group being built. A group's parent node is
            // added to the tree only when the division changes or the loop ends.
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            string businessDIV;
            string wkBusinessDIV = "";      //初期値必要
            TreeNode wkParentNode = null;      //初期値必要

            try
            {
                // The DataTable is disposed when this block exits. The database is closed before
                // the rows are walked, so the loop works only on the filled table.
                using (DataTable dt = new DataTable())
                {
                    //ツリーをクリアする
                    this.serviceTreeView.Nodes.Clear();

                    using (PBSDatabase db = new PBSDatabase())
                    {
                        //DBからデータを取出す
                        db.DBOpen(PBSBusiness.GetConnectionString());
                        // Rows are ordered by Display_SEQ then Service_CD, not by Business_DIV, so
                        // grouping depends on consecutive rows. Example: divisions A, A, B, A in
                        // that order produce three parents, A, B and a second A.
                        sqlStatement.Sql =
                              "SELECT Service_CD, Business_DIV, Service_Name, Display_SEQ"
                            + " FROM M_Service_Code"
                            + " ORDER BY Display_SEQ, Service_CD";
                        EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, sqlStatement.ToString());
                        // An empty master returns before any node is added. The tree stays empty
                        // and, because the return leaves the try, the TopNode line below is not
                        // reached.
                        if (db.FillDataTable(dt, sqlStatement) <= 0)
                        {
                            EachCOMLog.LogObject.WriteLog(LogLevel.ERROR, "サービスコードマスタにデータがありません");
                            return;
                        }
                    }

                    for (int rowCount = 0; rowCount < dt.Rows.Count; rowCount++)
                    {
                        // Example: rows (div X, "1000"), (div X, "2000"), (div Y, "7100") create
                        // parent X at the first row. Parent X is added to the tree when row three
                        // starts Y, and Y is added after the loop.
                        businessDIV = Convert.ToString(dt.Rows[rowCount][OUT_BUSINESS_DIV]);
                        //別の事業区分になった時の処理
                        if (wkBusinessDIV != businessDIV)
                        {
                            //親ノードを出力する
                            if (wkParentNode != null)
                            {
                                this.serviceTreeView.Nodes.Add(wkParentNode);
                            }
                            // The parent's text is the raw Business_DIV value. Its Tag,
                            // PARENT_TAG, is what serviceTreeView_AfterSelect checks to ignore
                            // clicks on group nodes.
                            wkParentNode = new TreeNode(businessDIV);
                            wkParentNode.Tag = PARENT_TAG;
                            wkBusinessDIV = businessDIV;
                        }
                        // Every row opens or continues a group, but only codes found in serviceCD
                        // get a child. Example: with serviceCD = {"1000"}, a division whose only
                        // row is "2000" still appears as an empty parent.
                        string wkServiceCD = Convert.ToString(dt.Rows[rowCount][OUT_SERVICE_CD]);
                        //サービスコードリストにあるものだけツリー表示する
                        if (this.serviceCD != null && this.serviceCD.Contains(wkServiceCD))
                        {
                            //サービス用の子ノードを出力する
                            TreeNode mfNode = new TreeNode(Convert.ToString(dt.Rows[rowCount][OUT_SERVICE_NAME]));
                            // The child's Tag carries the service code, which
                            // serviceTreeView_AfterSelect switches on to choose the settings
                            // control.
                            mfNode.Tag = wkServiceCD;
                            wkParentNode.Nodes.Add(mfNode);
                        }
                    }
                    //ループを抜けた後の親ノード
                    if (wkParentNode != null)
                    {
                        // Needed because inside the loop a group is added only when the next
                        // division begins, so the last group would otherwise be lost.
                        this.serviceTreeView.Nodes.Add(wkParentNode);
                    }
                }

                //ツリーの先頭ノードを表示する
                this.serviceTreeView.TopNode.EnsureVisible();

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        /// <summary>
        /// 指定が口座の場合は画面を閉じて口座一覧画面に戻る
        /// </summary>
        private void CloseReturn()
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            try
            {
                // Closes only this form. Unlike MenuReturn, it leaves the connection object
                // unfinished and undisposed.
                Close();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        /// <summary>
        /// メインメニュー画面へ戻る(残高照会、入出金明細照会)
        /// </summary>
        private void MenuReturn()
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            // The form is disabled while leaving and is not re-enabled here.
            this.Enabled = false;
            try
            {
                //8700画面(結果確定画面)と10200画面(通信対象選択画面)を消さないと、
                //メインメニューの前の画面に切り替わってしまう
                if (eachCOMConnection != null)
                {
                    // EachCOMFinish runs before ReturnToMenu so the intermediate screens are
                    // already gone when the menu is shown.
                    eachCOMConnection.EachCOMFinish(this);
                }
                base.ReturnToMenu();
            }
            finally
            {
                // Cleanup sits in finally, so the connection is finished and disposed even if
                // ReturnToMenu throws. Clearing the field makes a second call skip both blocks,
                // since each checks for null.
                if (eachCOMConnection != null)
                {
                    // EachCOM接続解除処理
                    eachCOMConnection.FinishEachCOMObject();

                    eachCOMConnection.Dispose();
                    eachCOMConnection = null;
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        #region -入金口座一覧ボタンクリック-

        private void depositButton_Click(object sender, EventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            try
            {
                // The wait cursor is restored in finally on every path, including a cancelled
                // dialog.
                this.Cursor = Cursors.WaitCursor;

                #region -「入金口座情報抽出処理」-

                // 通信に使用する口座以外で都度振込対象口座リストを作成する
                sqlStatement.Sql =
                    "SELECT M_Account.Account_CD, M_Account.Account_Memo, M_Account.COM_Type, M_Bank.Bank_Name, " +
                    "M_Branch.Branch_Name, M_Account.Yokin_Kind, M_Account.Original_Yokin_Kind_CD, " +
                    "M_Account.Yokin_Kind_Account_NO, M_Account.Account_No, M_Account.Subscriber_NO, M_Account.Bank_CD, " +
                    "M_Account.Branch_NO, M_Account.Account_Name " +
                    "FROM ((M_Account " +
                    "INNER JOIN M_Bank ON M_Account.Bank_CD=M_Bank.Bank_CD) " +
                    "INNER JOIN M_Branch ON M_Account.Bank_CD=M_Branch.Bank_CD AND M_Account.Branch_No=M_Branch.Branch_No) " +
                    "WHERE M_Account.Each_Transfer_Flag=? " +
                    "AND M_Account.Account_CD<>?";
                // Parameters bind by position. The first ? takes the transfer flag "1" and the
                // second takes the current account code, which keeps the communicating account out
                // of its own deposit-destination list.
                sqlStatement.SqlParameterList.Clear();
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, EACH_TRANSFER_FLAG_VAL));
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, eachCOMAccountData.AccountCd));
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, sqlStatement.ToString());
                #endregion

                // The list form runs this query itself. Only an OK result copies fields; cancel
                // leaves serviceSetting unchanged.
                using (PBSAccountListNormalForm frmAL = new PBSAccountListNormalForm(PBSAccountListNormalForm.ControlProcessType.RecieverFormAccountSelect,
                                         "EachCOM_ServiceMenuFormAccount", sqlStatement))
                {
                    if (frmAL.ShowDialog(this) == DialogResult.OK)
                    {
                        //入金銀行
                        serviceSetting.DepositBankCD = Convert.ToString(frmAL.SelectDataRow[OUT_BANK_CD]);
                        // The deposit account type comes from Original_Yokin_Kind_CD, not from the
                        // Yokin_Kind column that the query also returns.
                        serviceSetting.DepositBranchNO = Convert.ToString(frmAL.SelectDataRow[OUT_BRANCH_NO]);
                        serviceSetting.DepositYokinKind = Convert.ToString(frmAL.SelectDataRow[OUT_ORIGINAL_YOKIN_KIND_CD]);
                        serviceSetting.DepositAccountName = Convert.ToString(frmAL.SelectDataRow[OUT_ACCOUNT_NAME]);
                        serviceSetting.DepositAccountNO = Convert.ToString(frmAL.SelectDataRow[OUT_ACCOUNT_NO]);

                        StringBuilder wkMsg = new StringBuilder();
                        // Logged after the fields are set, so the trace shows exactly what was
                        // handed to the control before its own processing runs.
                        wkMsg.AppendFormat("入金口座一覧ボタンによりサービスコントロールに設定{0}", serviceSetting.ToLogString());
                        EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, wkMsg.ToString());

                        //サービス設定コントロール側の処理
                        serviceSetting.depositButton_ClickProc();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }
        #endregion

        #region -受取人番号一覧ボタンクリック-

        private void recieverButton_Click(object sender, EventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            PBSSQLStatement sqlStatement = new PBSSQLStatement();
            try
            {
                this.Cursor = Cursors.WaitCursor;

                #region -「受取人番号情報抽出処理」-

                sqlStatement.Sql =
                     "SELECT M_Receiver_NO.Receiver_NO, M_Account.Account_Memo " +
                    "FROM (M_Receiver_NO " +
                    "INNER JOIN M_Account ON M_Receiver_NO.To_Account_ID=M_Account.Account_ID) " +
                    "WHERE M_Receiver_NO.From_Account_ID=?";
                sqlStatement.SqlParameterList.Clear();
                // From_Account_ID is bound to the current account's id, so only receiver numbers
                // registered for this account are listed, each with the memo of the account it
                // points to.
                sqlStatement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.NVarChar, eachCOMAccountData.AccountId)); 

                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, sqlStatement.ToString());
                #endregion

                using (PBSAccountListNormalForm frmAL = new PBSAccountListNormalForm(PBSAccountListNormalForm.ControlProcessType.RecieverFormReceiverSelect,
                                         "EachCOM_ServiceMenuFormReceiver", sqlStatement))
                {
                    if (frmAL.ShowDialog(this) == DialogResult.OK)
                    {
                        // 受取人番号の表示
                        serviceSetting.RecieverNO = Convert.ToString(frmAL.SelectDataRow[OUT_RECEIVER_NO]);

                        StringBuilder wkMsg = new StringBuilder();
                        wkMsg.AppendFormat("受取人番号一覧ボタンによりサービスコントロールに設定{0}", serviceSetting.ToLogString());
                        EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, wkMsg.ToString());

                        // The control's own handler runs only after RecieverNO is set, so it sees
                        // the chosen number.
                        serviceSetting.recieverButton_ClickProc();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        #endregion

        /// <summary>
        /// 通信ボタンクリック(基盤通信)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comButton_Click(object sender, EventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);

            // Holds the result of EachCOMExecuteProcess. Only when it is true can a successful
            // result clear the inputs.
            bool isSystemRightsHolderPassword = false;
            // Set by the transfer-type cases below. It gates the rights-holder password dialog;
            // codes not listed in the switch skip both the permission check and the dialog.
            bool isTransferComplete = false;
            string operateLogString;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A failed check returns before anything is copied into comExecuteData or sent.
                bool inputValCheckResult = serviceSetting.InputValueCheck();
                if (!inputValCheckResult)
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "画面入力値チェックエラーにより処理中断");
                    return;
                }

                //テキストBox,ComboBox,CheckBoxの値をいったんComExeDataに取出し
                serviceSetting.GetComExeData(this.comExecuteData);

                //サービス区分（ServiceCd1）毎の権限チェック
                switch (comExecuteData.ServiceCd1)
                {
                    //予約データ送信、予約取消
                    case "7100":
                    case "7400":
                    case "7500":
                    case "7600":
                    case "7700":
                    case "7800":
                    case "7900":

                        // A TransKengen of 0 refuses the request; any other value lets it
                        // continue.
                        if (PBSZenginFunction.LogOnUserInfo.TransKengen == 0)
                        {
                            EachCOMLog.LogObject.WriteLog(LogLevel.ERROR, "W0062:\n振込振替を実行する権限がありません。");
                            PBSMessageBox.ShowWarning("W0062:\n振込振替を実行する権限がありません。");
                            return;
                        }
                        else
                        {
                            isTransferComplete = true; //権利者パスワード入力が必要な場合true
                        }

                        break;

                    //都度指定方式
                    case "8600":
                        // The "8600" service needs two rights: both TransKengen and
                        // EachTransKengen must be nonzero. Each failure shows its own warning.
                        if (PBSZenginFunction.LogOnUserInfo.TransKengen == 0)
                        {
                            EachCOMLog.LogObject.WriteLog(LogLevel.ERROR, "W0062:\n振込振替を実行する権限がありません。");
                            PBSMessageBox.ShowWarning("W0062:\n振込振替を実行する権限がありません。");
                            return;
                        }
                        if (PBSZenginFunction.LogOnUserInfo.EachTransKengen == 0)
                        {
                            EachCOMLog.LogObject.WriteLog(LogLevel.ERROR, "W0088:\n都度指定の振込を実行する権限がありません。");
                            PBSMessageBox.ShowWarning("W0088:\n都度指定の振込を実行する権限がありません。");
                            return;
                        }
                        else
                        {
                            isTransferComplete = true; //権利者パスワード入力が必要な場合true
                        }

                        break;
                }

                if (isTransferComplete)
                {
                    //権利者パスワード入力
                    using (PBSRightsHolderPasswordForm frmRH = new PBSRightsHolderPasswordForm())
                    {
                        // Only Cancel stops the request; any other dialog result continues to the
                        // send.
                        if (frmRH.ShowDialog(this) == DialogResult.Cancel)
                        {
                            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "権利者パスワード入力画面キャンセルにより処理中断");
                            return;
                        }
                    }
                }

                #region  後で送信処理が失敗した時は操作ログは削除する

                // The log text is the account's log string plus the selected tree node's text, and
                // it is written before communication starts.
                operateLogString = eachCOMAccountData.OperateLogString + ":" + this.serviceTreeView.SelectedNode.Text;
                PBSBusiness.WriteDeleteOperateLog("個別通信", operateLogString);
                StringBuilder wkMsg = new StringBuilder();
                wkMsg.AppendFormat("(共通関数)操作ログ出力削除を実行した{0}\t\t{1}", Environment.NewLine, operateLogString);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, wkMsg.ToString());

                #endregion

                //EaChCOMConnectionへの設定
                MakeComExeData(this.comExecuteData);

                // The same comExecuteData instance goes to the connection. For "8600" the settings
                // control also received it at selection time, so all three share one object.
                eachCOMConnection.ComExecuteData = this.comExecuteData;
                eachCOMConnection.ServiceName = serviceSetting.ServiceTitle; //サービス名は記録する
                eachCOMConnection.OwnerForm = this;

                // Disabled during the blocking call. The finally below re-enables the form even if
                // the call throws.
                this.Enabled = false;

                // 通信（基盤通信）が完了するまでこのメソッドで待機する
                isSystemRightsHolderPassword = eachCOMConnection.EachCOMExecuteProcess(this);

                // After the call, ReturnMode decides the next screen: MainMenu goes to MenuReturn,
                // Account goes to CloseReturn, and any other value keeps this form open.
                this.Enabled = true;

                // 基盤通信完了後の処理
                if (eachCOMConnection.ReturnMode == EachCOMConnection.ReturnModeType.MainMenu)
                {
                    //メインメニュー画面を表示する(残高照会、入出金明細照会)
                    MenuReturn();
                }
                else if (eachCOMConnection.ReturnMode == EachCOMConnection.ReturnModeType.Account)
                {
                    // 口座一覧画面を表示する
                    CloseReturn();
                }
                else
                {
                    //欄クリア(通信結果が正常のみ)
                    if (isSystemRightsHolderPassword)
                    {
                        // Inputs are cleared only when EachCOMExecuteProcess returned true and the
                        // result code read back from the connection's data is "00" or "12". Any
                        // other code keeps what the user entered.
                        if (eachCOMConnection.ComExecuteData.ComResultCd == "00" ||
                            eachCOMConnection.ComExecuteData.ComResultCd == "12")
                        {
                            serviceSetting.ClearControls();
                        }
                    }
                }
            }
            finally
            {
                // Also runs after MenuReturn or CloseReturn, so the form is re-enabled even while
                // it is closing.
                this.Enabled = true;
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        private void returnButton_Click(object sender, EventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Returns to the account list by closing. The connection is not finished here;
                // that happens only in MenuReturn.
                CloseReturn();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        private void menuButton_Click(object sender, EventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // MenuReturn finishes and disposes the connection and clears the field, so this
                // form cannot communicate again afterwards.
                MenuReturn();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        private void ServiceMenuForm_Load(object sender, EventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);

            try
            {
                // The action buttons and the placeholder control stay off until a service node is
                // selected; AfterSelect turns on what each service needs.
                this.recieverButton.Enabled = false;
                this.comButton.Enabled = false;
                this.depositButton.Enabled = false;
                serviceSetting.Visible = false;

                // The bank code is shown for every method. With MethodDiv 0, branch and account
                // number are shown and the subscriber panel is hidden. With 1, the subscriber
                // number is shown in the panel. With any other value, the labels keep their
                // designer text and the panel keeps its designer visibility.
                bankCDLabel.Text = eachCOMAccountData.BankCD;

                //銀データEDI形式なら
                if (eachCOMAccountData.MethodDiv == int.Parse("0"))
                {
                    branchNOLabel.Text = eachCOMAccountData.BranchNO;
                    yokinKindAccountNOLabel.Text = eachCOMAccountData.YokinKindAccountNO;
                    visibleControlPanel.Visible = false;
                }
                //全銀協標準custom1対応形式なら
                else if (eachCOMAccountData.MethodDiv == int.Parse("1"))
                {
                    customerNoLabel.Text = eachCOMAccountData.SubscriberNO;
                    visibleControlPanel.Visible = true;
                }

                // The tree is built last, once the header labels are filled.
                SetTreeView();

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }

        }


        private void serviceTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string functionName = this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + functionName);

            try
            {
                //はじめからあればControlsから取り除く
                if (serviceSetting != null && !serviceSetting.IsDisposed)
                {
                    // The previous settings control is removed and disposed on every selection,
                    // even for a parent node or an unlisted code. serviceSetting can therefore be
                    // null afterwards, and the null check here skips disposal next time.
                    try
                    {
                        StringBuilder wkDisposeMsg = new StringBuilder();
                        wkDisposeMsg.AppendFormat("生成済みのサービス設定コントロール[{0}]を破棄", serviceSetting);
                        EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, wkDisposeMsg.ToString());

                        this.Controls.Remove(serviceSetting);
                    }
                    finally
                    {
                        // Disposal and clearing sit in finally so the field is reset even if
                        // Remove throws.
                        serviceSetting.Dispose();
                        serviceSetting = null;
                    }
                }

                // All three action buttons are reset. Only the service branches below and the end
                // of this method turn them back on.
                recieverButton.Enabled = false;
                comButton.Enabled = false;
                depositButton.Enabled = false;

                //親ノードは無視
                if (Convert.ToString(this.serviceTreeView.SelectedNode.Tag) == PARENT_TAG)
                {
                    return;
                }

                //サービス区分(ServiceCd1)が登録されたコードのみ選択可能として表示
                string selectedServiceCD = Convert.ToString(this.serviceTreeView.SelectedNode.Tag);

                // Codes not listed reach default and return with no settings control and comButton
                // disabled.
                switch (selectedServiceCD)
                {
                    //振込振替
                    case "1000": //振込
                    case "1100": //振替
                    case "1200": //給与振込
                    case "1300": //賞与振込
                    case "1900": //口座振替
                    case "2400": //総合振込
                    case "2500": //給与・賞与総振
                    case "2600": //年金
                    case "4400": //普通契約振込
                    case "2000": //入金明細
                    case "2100": //出金明細
                    case "2200": //入出金明細
                    case "2300": //入出金明細（ロング）
                        serviceSetting = new ServiceSettingNormal();
                        break;
                    //入出金明細サービス
                    case "2700": //入金明細（日付範囲指定）
                    case "2800": //出金明細（日付範囲指定）
                    case "2900": //入出金明細（日付範囲指定）
                    case "3400": //入金明細（取引番号範囲指定）
                    case "3500": //出金明細（取引番号範囲指定）
                    case "3600": //入出金明細（取引番号範囲指定）
                    case "3700": //入金明細（日付・取引番号指定）
                    case "3800": //出金明細（日付・取引番号指定）
                    case "3900": //入出金明細（日付・取引番号指定）
                    case "3100": //入金明細ダウンロード
                    case "3200": //出金明細ダウンロード
                    case "3300": //入出金明細ダウンロード
                    case "4100": //入金明細ロングダウンロード
                    case "4200": //出金明細ロングダウンロード
                    case "4300": //入出金明細ロングダウンロード
                    case "5100": //入金明細CSV
                    case "5200": //出金明細CSV
                    case "5300": //入出金明細CSV
                        serviceSetting = new ServiceSettingTradeInquiry();
                        // Both options start off and the inner switch turns them on. Example:
                        // "2700" gets the calendar only, "3100" gets the trade number only, and
                        // "3700" gets both.
                        serviceSetting.CalendarOnOff = false;
                        serviceSetting.TradeNOOnOff = false;
                        switch (selectedServiceCD)
                        {
                            case "2700":
                            case "2800":
                            case "2900":
                                //カレンダーあり
                                serviceSetting.CalendarOnOff = true;
                                break;
                            case "3100":
                            case "3200":
                            case "3300":
                            case "3400":
                            case "3500":
                            case "3600":
                            case "4100":
                            case "4200":
                            case "4300":
                            case "5100":
                            case "5200":
                            case "5300":
                                //取引番号あり
                                serviceSetting.TradeNOOnOff = true;
                                break;
                            case "3700":
                            case "3800":
                            case "3900":
                                //カレンダーと取引番号あり
                                serviceSetting.CalendarOnOff = true;
                                serviceSetting.TradeNOOnOff = true;
                                break;
                        }
                        break;
                    //保留ファイル
                    case "4700": //保留中ファイルアクセス
                        serviceSetting = new ServiceSettingHoldingIOInquiry();
                        break;
                    //予約データ送信
                    case "7100": //振込予約
                    case "7600": //給与振込予約
                        serviceSetting = new ServiceSettingTransfer();
                        // The calendar is off for "7100" and on only for "7600". The next two
                        // reservation pairs follow the same pattern.
                        serviceSetting.CalendarOnOff = false;
                        //権利者パスワードから自動表示
                        if (eachCOMAccountData.IsSystemData)
                        {
                            // Only system data prefills the transfer password and enables the
                            // receiver list. Otherwise the receiver button stays disabled.
                            serviceSetting.TransferPassword = eachCOMAccountData.TransferPassword;
                            recieverButton.Enabled = true;
                        }
                        if (selectedServiceCD == "7600")
                        {
                            serviceSetting.CalendarOnOff = true;
                        }
                        break;
                    case "7400": //入金通知予約
                    case "7700": //給与入金通知予約
                        serviceSetting = new ServiceSettingNoticeDeposit();
                        serviceSetting.CalendarOnOff = false;
                        //権利者パスワードから自動表示
                        if (eachCOMAccountData.IsSystemData)
                        {
                            serviceSetting.TransferPassword = eachCOMAccountData.TransferPassword;
                            recieverButton.Enabled = true;
                        }
                        if (selectedServiceCD == "7700")
                        {
                            serviceSetting.CalendarOnOff = true;
                        }
                        break;
                    case "7500": //出金通知予約
                    case "7800": //給与出金通知予約
                        serviceSetting = new ServiceSettingNoticePaid();
                        serviceSetting.CalendarOnOff = false;
                        //権利者パスワードから自動表示
                        if (eachCOMAccountData.IsSystemData)
                        {
                            serviceSetting.TransferPassword = eachCOMAccountData.TransferPassword;
                            recieverButton.Enabled = true;
                        }
                        if (selectedServiceCD == "7800")
                        {
                            serviceSetting.CalendarOnOff = true;
                        }
                        break;
                    case "8600": //都度指定方式
                        serviceSetting = new ServiceSettingEachTransfer();
                        //権利者パスワードから自動表示
                        if (eachCOMAccountData.IsSystemData)
                        {
                            serviceSetting.TransferPassword = eachCOMAccountData.TransferPassword;
                            depositButton.Enabled = true;
                        }
                        // For "8600" the request data is filled and shared at selection time, so
                        // the control already has account data and the connection that is set at
                        // this moment before any communication.
                        MakeComExeData(this.comExecuteData);
                        serviceSetting.ComExecuteData = this.comExecuteData;
                        serviceSetting.EachCOMConnection = this.eachCOMConnection;
                        break;
                    case "7300": //支店コード振込情報照会
                        serviceSetting = new ServiceSettingTransferInquiry();
                        break;
                    case "7900": //予約取消
                        serviceSetting = new ServiceSettingCancel();
                        //権利者パスワードから自動表示
                        if (eachCOMAccountData.IsSystemData)
                        {
                            //予約取り消し暗証番号を使って通信をする
                            if (eachCOMAccountData.CancelPasswordDIV == true)
                            {
                                // CancelPasswordDIV chooses which stored password prefills the
                                // control. When it is false, the transfer password is used, as in
                                // the other reservation services.
                                serviceSetting.TransferPassword = eachCOMAccountData.CancelPassword;
                                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "予約取り消し暗証番号をセットした");
                            }
                            else
                            {
                                serviceSetting.TransferPassword = eachCOMAccountData.TransferPassword;
                                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "振込振替暗証番号をセットした");
                            }
                        }
                        break;
                    default:
                        return;
                }

                StringBuilder wkMsg = new StringBuilder();
                wkMsg.AppendFormat("サービス設定コントロール[{0}]インスタンス生成", serviceSetting);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, wkMsg.ToString());

                //サービス名 ※サービス名取得はServiceSettingNormal派生クラスのインスタンス生成のあと
                serviceSetting.ServiceCd = selectedServiceCD;

                // サービス設定画面の設定を流用する
                serviceSetting.Font = this.saveServiceSetting.Font;
                // The layout comes from the snapshot the constructor took, because the designer
                // placeholder has already been disposed.
                serviceSetting.Location = this.saveServiceSetting.Location;
                serviceSetting.Name = this.saveServiceSetting.Name;
                serviceSetting.Size = this.saveServiceSetting.Size;
                serviceSetting.TabIndex = this.saveServiceSetting.TabIndex;

                // The control is added to the form after its code and layout are set; its title is
                // then taken from the selected node's text.
                this.Controls.Add(serviceSetting);
                serviceSetting.ServiceTitle = this.serviceTreeView.SelectedNode.Text;
                // COMType 0 selects HU and 1 selects SPC. Any other value leaves COMTypeOption at
                // the control's default.
                int i = eachCOMAccountData.COMType;
                if (i.ToString() == "0")
                {
                    //サービスコントロールに基盤通信が使える旨指定
                    serviceSetting.COMTypeOption = ServiceSettingBase.COMType.HU;
                }
                else if (eachCOMAccountData.COMType.ToString() == "1")
                {
                    //サービスコントロールに個別通信が使える旨指定
                    serviceSetting.COMTypeOption = ServiceSettingBase.COMType.SPC;
                }

                if (selectedServiceCD == "8600")
                {
                    //都度指定だけメッセージを表示する
                    EachCOMLog.LogObject.WriteLog(LogLevel.ERROR, "W0056:\n入金先名は、他金融機関宛の場合には必ず入力してください。");
                    // Shown right after the "8600" control appears, before the user enters
                    // anything.
                    PBSMessageBox.ShowWarning("W0056:\n入金先名は、他金融機関宛の場合には必ず入力してください。");
                }
                wkMsg = new StringBuilder();
                wkMsg.AppendFormat("通信手順オプション設定{0}", serviceSetting.ToLogString());
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, wkMsg.ToString());

                // Reached only when a listed service created its control, so communication is
                // possible only with a supported service selected.
                comButton.Enabled = true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + functionName);
            }
        }

        /// <summary>
        /// 後始末処理
        /// </summary>
        /// <param name="disposing">マネージのときtrue</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose; base.Dispose then runs
            // on every path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView serviceTreeView;
        private PBSButton comButton;
        private PBSButton depositButton;    //入金口座一覧
        private PBSButton recieverButton;   //受取人番号一覧
        private PBSButton returnButton;
        private PBSButton menuButton;
        private PBSPanel pbsPanel1;
        private PBSLabel pbsLabel2;
        private PBSLabel pbsLabel1;
        private PBSLabel pbsLabel3;
        private PBSPanel visibleControlPanel;
        private PBSLabel pbsLabel7;
        private PBSLabel bankCDLabel;
        private PBSLabel branchNOLabel; //支店
        private PBSLabel yokinKindAccountNOLabel;
        private PBSLabel customerNoLabel;   //加入者番号
        /// <summary>
        /// Starts as the designer's base-type placeholder and is replaced by a service-specific
        /// subclass each time a service node is selected.
        /// </summary>
        private ServiceSettingBase serviceSetting;

        /// <summary>
        /// The placeholder layout set here is what the constructor saves. The tree's AfterSelect,
        /// the button clicks and the form's Load are wired here.
        /// </summary>
        private void InitializeComponent()
        {

            this.serviceTreeView = new System.Windows.Forms.TreeView();
            this.serviceSetting = new PBS_EachCOM.ServiceSettingBase();
            this.comButton = new PBSButton();
            this.depositButton = new PBSButton();
            this.recieverButton = new PBSButton();
            this.returnButton = new PBSButton();
            this.menuButton = new PBSButton();
            this.pbsPanel1 = new PBSPanel();
            this.pbsLabel2 = new PBSLabel();
            this.pbsLabel1 = new PBSLabel();
            this.pbsLabel3 = new PBSLabel();
            this.visibleControlPanel = new PBSPanel();
            this.customerNoLabel = new PBSLabel();
            this.pbsLabel7 = new PBSLabel();
            this.bankCDLabel = new PBSLabel();
            this.branchNOLabel = new PBSLabel();
            this.yokinKindAccountNOLabel = new PBSLabel();
            this.pbsPanel1.SuspendLayout();
            this.visibleControlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceTreeView
            // 
            this.serviceTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceTreeView.Location = new System.Drawing.Point(0, 0);
            this.serviceTreeView.Name = "serviceTreeView";
            this.serviceTreeView.Size = new System.Drawing.Size(326, 387);
            this.serviceTreeView.TabIndex = 0;
            this.serviceTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.serviceTreeView_AfterSelect);
            // 
            // serviceSetting
            // 
            this.serviceSetting.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.serviceSetting.Location = new System.Drawing.Point(344, 44);
            this.serviceSetting.Name = "serviceSetting";
            this.serviceSetting.Size = new System.Drawing.Size(375, 330);
            this.serviceSetting.TabIndex = 1;
            // 
            // comButton
            // 
            this.comButton.Location = new System.Drawing.Point(36, 451);
            this.comButton.Name = "comButton";
            this.comButton.Size = new System.Drawing.Size(76, 35);
            this.comButton.TabIndex = 4;
            this.comButton.Text = "通信";
            this.comButton.UseVisualStyleBackColor = true;
            this.comButton.Click += new System.EventHandler(this.comButton_Click);
            // 
            // depositButton
            // 
            this.depositButton.Location = new System.Drawing.Point(392, 380);
            this.depositButton.Name = "depositButton";
            this.depositButton.Size = new System.Drawing.Size(111, 35);
            this.depositButton.TabIndex = 2;
            this.depositButton.Text = "入金口座一覧";
            this.depositButton.UseVisualStyleBackColor = true;
            this.depositButton.Click += new System.EventHandler(this.depositButton_Click);
            // 
            // recieverButton
            // 
            this.recieverButton.Location = new System.Drawing.Point(540, 380);
            this.recieverButton.Name = "recieverButton";
            this.recieverButton.Size = new System.Drawing.Size(117, 35);
            this.recieverButton.TabIndex = 3;
            this.recieverButton.Text = "受取人番号一覧";
            this.recieverButton.UseVisualStyleBackColor = true;
            this.recieverButton.Click += new System.EventHandler(this.recieverButton_Click);
            // 
            // returnButton
            // 
            this.returnButton.Location = new System.Drawing.Point(134, 451);
            this.returnButton.Name = "returnButton";
            this.returnButton.Size = new System.Drawing.Size(76, 35);
            this.returnButton.TabIndex = 5;
            this.returnButton.Text = "戻る";
            this.returnButton.UseVisualStyleBackColor = true;
            this.returnButton.Click += new System.EventHandler(this.returnButton_Click);
            // 
            // menuButton
            // 
            this.menuButton.Location = new System.Drawing.Point(233, 451);
            this.menuButton.Name = "menuButton";
            this.menuButton.Size = new System.Drawing.Size(76, 35);
            this.menuButton.TabIndex = 6;
            this.menuButton.Text = "メニュー";
            this.menuButton.UseVisualStyleBackColor = true;
            this.menuButton.Click += new System.EventHandler(this.menuButton_Click);
            // 
            // pbsPanel1
            // 
            this.pbsPanel1.Controls.Add(this.serviceTreeView);
            this.pbsPanel1.Location = new System.Drawing.Point(12, 55);
            this.pbsPanel1.Name = "pbsPanel1";
            this.pbsPanel1.Size = new System.Drawing.Size(326, 387);
            this.pbsPanel1.TabIndex = 0;
            // 
            // pbsLabel2
            // 
            this.pbsLabel2.AutoSize = true;
            this.pbsLabel2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsLabel2.Location = new System.Drawing.Point(15, 22);
            this.pbsLabel2.Name = "pbsLabel2";
            this.pbsLabel2.Size = new System.Drawing.Size(97, 13);
            this.pbsLabel2.TabIndex = 7;
            this.pbsLabel2.Text = "金融機関コード：";
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsLabel1.Location = new System.Drawing.Point(176, 22);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(66, 13);
            this.pbsLabel1.TabIndex = 7;
            this.pbsLabel1.Text = "支店番号：";
            // 
            // pbsLabel3
            // 
            this.pbsLabel3.AutoSize = true;
            this.pbsLabel3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pbsLabel3.Location = new System.Drawing.Point(360, 22);
            this.pbsLabel3.Name = "pbsLabel3";
            this.pbsLabel3.Size = new System.Drawing.Size(118, 13);
            this.pbsLabel3.TabIndex = 7;
            this.pbsLabel3.Text = "預金種別口座番号：";
            // 
            // visibleControlPanel
            // 
            this.visibleControlPanel.Controls.Add(this.customerNoLabel);
            this.visibleControlPanel.Controls.Add(this.pbsLabel7);
            this.visibleControlPanel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.visibleControlPanel.Location = new System.Drawing.Point(179, 12);
            this.visibleControlPanel.Name = "visibleControlPanel";
            this.visibleControlPanel.Size = new System.Drawing.Size(435, 30);
            this.visibleControlPanel.TabIndex = 15;
            // 
            // customerNoLabel
            // 
            this.customerNoLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.customerNoLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.customerNoLabel.Location = new System.Drawing.Point(87, 9);
            this.customerNoLabel.Name = "customerNoLabel";
            this.customerNoLabel.Size = new System.Drawing.Size(93, 15);
            this.customerNoLabel.TabIndex = 7;
            this.customerNoLabel.Text = "123456789012";
            this.customerNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbsLabel7
            // 
            this.pbsLabel7.AutoSize = true;
            this.pbsLabel7.Location = new System.Drawing.Point(3, 10);
            this.pbsLabel7.Name = "pbsLabel7";
            this.pbsLabel7.Size = new System.Drawing.Size(79, 13);
            this.pbsLabel7.TabIndex = 1;
            this.pbsLabel7.Text = "加入者番号：";
            // 
            // bankCDLabel
            // 
            this.bankCDLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bankCDLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bankCDLabel.Location = new System.Drawing.Point(118, 22);
            this.bankCDLabel.Name = "bankCDLabel";
            this.bankCDLabel.Size = new System.Drawing.Size(37, 15);
            this.bankCDLabel.TabIndex = 7;
            this.bankCDLabel.Text = "0001";
            this.bankCDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // branchNOLabel
            // 
            this.branchNOLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.branchNOLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.branchNOLabel.Location = new System.Drawing.Point(248, 20);
            this.branchNOLabel.Name = "branchNOLabel";
            this.branchNOLabel.Size = new System.Drawing.Size(30, 15);
            this.branchNOLabel.TabIndex = 7;
            this.branchNOLabel.Text = "001";
            this.branchNOLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yokinKindAccountNOLabel
            // 
            this.yokinKindAccountNOLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.yokinKindAccountNOLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yokinKindAccountNOLabel.Location = new System.Drawing.Point(484, 21);
            this.yokinKindAccountNOLabel.Name = "yokinKindAccountNOLabel";
            this.yokinKindAccountNOLabel.Size = new System.Drawing.Size(72, 15);
            this.yokinKindAccountNOLabel.TabIndex = 7;
            this.yokinKindAccountNOLabel.Text = "123456789";
            this.yokinKindAccountNOLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ServiceMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 498);
            this.Controls.Add(this.serviceSetting);
            this.Controls.Add(this.visibleControlPanel);
            this.Controls.Add(this.pbsLabel3);
            this.Controls.Add(this.bankCDLabel);
            this.Controls.Add(this.branchNOLabel);
            this.Controls.Add(this.pbsLabel1);
            this.Controls.Add(this.pbsLabel2);
            this.Controls.Add(this.pbsPanel1);
            this.Controls.Add(this.menuButton);
            this.Controls.Add(this.returnButton);
            this.Controls.Add(this.recieverButton);
            this.Controls.Add(this.depositButton);
            this.Controls.Add(this.comButton);
            this.Controls.Add(this.yokinKindAccountNOLabel);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ServiceMenuForm";
            this.Text = "入力情報";
            this.Load += new System.EventHandler(this.ServiceMenuForm_Load);
            this.pbsPanel1.ResumeLayout(false);
            this.visibleControlPanel.ResumeLayout(false);
            this.visibleControlPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
