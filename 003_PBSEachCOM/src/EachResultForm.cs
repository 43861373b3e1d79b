/*
 * Shows a communication result as a numbered list of text lines in a grid, with one of five button
 * panels chosen by the display mode, and records the user's choice in properties rather than in a
 * dialog result. A caller, possibly on another thread, creates the form with a mode, the lines and
 * an owner form, and sets ResultError and the PIN flags and lengths. It then calls DisplayResult,
 * EnableForm and Close, each of which runs its UI work through Invoke when the calling thread is
 * not the UI thread. Button handlers write answer codes (AnserYesNo, AnserOkCancel, AutoInquiryOk)
 * or a ReturnMode, and only the service-menu and account buttons close the form themselves. Every
 * property reads and writes its field under lockObj.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PBS_EachCOM
{
    /// <summary>
    /// 通信結果画面を表示します。
    /// </summary>
    internal partial class EachResultForm : PBS_UIBase.PBSToolBarBaseForm
    {
        /// <summary>
        /// 結果表示モード
        /// </summary>
        public enum DisplayResultType
        {
            /// <summary>
            /// Each value selects one panel in the private DisplayResult. Complete shows
            /// completePanel, with the service-menu and account buttons, and is the only mode that
            /// enables the toolbar menu button. Confirm shows confirmPanel, Cancel shows
            /// cancelPanel, AutoInquiry shows autoInquiryPanel and Deterrence shows
            /// deterrencePanel. The shown code never reads the numeric values.
            /// </summary>
            Complete = 0,
            Confirm = 1,
            Cancel = 2,
            AutoInquiry = 3,
            Deterrence = 4
        }

        /// <summary>排他オブジェクト </summary>
        private object lockObj = new object();
        /// <summary>結果表示モード</summary>
        private DisplayResultType displayResult;
        /// <summary>表示データ</summary>
        private List<string> imageStringList;
        /// <summary>親フォーム参照</summary>
        private Form ownerForm;

        /// <summary>閉じるタイミング制御</summary>
        private bool closeDisplay = true;

        /// <summary>暗証番号入力有無</summary>
        private bool isApprovalPassword;
        /// <summary>確認番号入力有無</summary>
        private bool isConfirmPassword;
        /// <summary>意思確認結果(1:YES, 2:NO)</summary>
        private int anserYesNo = 0;
        /// <summary>承認暗証番号</summary>
        private string approvalPassword = "";
        /// <summary>確認暗証番号</summary>
        private string confirmPassword = "";
        /// <summary>承認暗証番号最小長</summary>
        private int approvalPasswordMinLen = 0;
        /// <summary>承認暗証番号最大長</summary>
        private int approvalPasswordLen = 0;
        /// <summary>(支払通信)自動振込振替通信結果</summary>
        private int autoInquiryOk = 0;
        /// <summary>月中引落抑止結果(1:OK, 2:中止)</summary>
        private int anserOkCancel = 0;
        /// <summary>エラーメッセージ</summary>
        private string resultError = "";
        /// <summary>画面の終了方法</summary>
        private EachCOMConnection.ReturnModeType returnMode;
        /// <summary>COM処理日時</summary>
        private DateTime comDateTime;

        #region プロパティ
        /// <summary>
        /// 閉じるタイミング制御
        /// </summary>
        internal bool CloseDisplay
        {
            // The field is copied into a local while lockObj is held and returned after the lock
            // is released. Every property in this region follows the same pattern, so a worker
            // thread reading a value and the UI thread writing it take turns on the single lock
            // object.
            get
            {
                bool wRet;
                lock (lockObj)
                {
                    wRet = closeDisplay;
                }
                return wRet;
            }
            // Writes take the same lock as reads, so a reader never sees a value from the middle
            // of an assignment made on another thread.
            set
            {
                lock (lockObj)
                {
                    closeDisplay = value;
                }
            }
        }
        /// <summary>
        /// 暗証番号入力有無
        /// </summary>
        internal bool IsApprovalPassword
        {
            // When true, requestButton_Click and cancelButton_Click each ask for the approval PIN,
            // bounded by ApprovalPasswordMinLen and ApprovalPasswordLen, before they record a YES
            // answer.
            get
            {
                bool wRet;
                lock (lockObj)
                {
                    wRet = isApprovalPassword;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    isApprovalPassword = value;
                }
            }
        }
        /// <summary>
        /// 確認暗証番号入力有無
        /// </summary>
        internal bool IsConfirmPassword
        {
            // When true, only requestButton_Click asks for the confirmation PIN, and it does so
            // before the approval PIN.
            get
            {
                bool wRet;
                lock (lockObj)
                {
                    wRet = isConfirmPassword;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    isConfirmPassword = value;
                }
            }
        }
        /// <summary>
        /// 意思確認結果(1:YES, 2:NO)
        /// </summary>
        internal int AnserYesNo
        {
            // Starts at 0 and stays 0 until a Confirm-panel or Cancel-panel button completes.
            // requestButton and cancelButton write 1 only after every required PIN dialog has been
            // filled in, and breakButton and cancelAbortButton write 2. A cancelled PIN dialog
            // leaves the earlier value in place.
            get
            {
                int wRet;
                lock (lockObj)
                {
                    wRet = anserYesNo;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    anserYesNo = value;
                }
            }
        }
        /// <summary>
        /// 承認暗証番号最小長
        /// </summary>
        internal int ApprovalPasswordMinLen
        {
            // Passed as the first constructor argument of the approval PIN dialog. The form does
            // no length check of its own.
            get
            {
                int wRet;
                lock (lockObj)
                {
                    wRet = approvalPasswordMinLen;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    approvalPasswordMinLen = value;
                }
            }
        }
        /// <summary>
        /// 承認暗証番号最大長
        /// </summary>
        internal int ApprovalPasswordLen
        {
            // Passed as the second constructor argument of the approval PIN dialog, paired with
            // ApprovalPasswordMinLen.
            get
            {
                int wRet;
                lock (lockObj)
                {
                    wRet = approvalPasswordLen;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    approvalPasswordLen = value;
                }
            }
        }
        /// <summary>
        /// 承認暗証番号
        /// </summary>
        internal string ApprovalPassword
        {
            // Holds the EnterdPassword text returned by the approval PIN dialog. It keeps its
            // previous value, initially empty, when that dialog is cancelled.
            get
            {
                string wRet;
                lock (lockObj)
                {
                    wRet = approvalPassword;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    approvalPassword = value;
                }
            }
        }
        /// <summary>
        /// 確認暗証番号
        /// </summary>
        internal string ConfirmPassword
        {
            // Filled only by requestButton_Click from the confirmation PIN dialog, so it stays
            // empty whenever IsConfirmPassword is false.
            get
            {
                string wRet;
                lock (lockObj)
                {
                    wRet = confirmPassword;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    confirmPassword = value;
                }
            }
        }
        /// <summary>
        /// 自動通信OK/キャンセル情報呼び出す
        /// </summary>
        internal int AutoInquiryOk
        {
            // Written only by okOnlyButton_Click, and always with 1. A value of 0 means the
            // AutoInquiry panel's OK button has not been pressed yet.
            get
            {
                int wRet;
                lock (lockObj)
                {
                    wRet = autoInquiryOk;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    autoInquiryOk = value;
                }
            }
        }
        /// <summary>
        /// 引落抑止通信OK/中止情報呼び出す
        /// </summary>
        internal int AnserOkCancel
        {
            // Holds the Deterrence panel's answer: okButton writes 1, abortButton writes 2, and 0
            // means neither has been pressed.
            get
            {
                int wRet;
                lock (lockObj)
                {
                    wRet = anserOkCancel;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    anserOkCancel = value;
                }
            }
        }
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        internal string ResultError
        {
            // Must be set before DisplayResult, which copies it into errorMessageLabel. With the
            // default empty string the label shows nothing, which replaces the designer's text.
            get
            {
                string wRet;
                lock (lockObj)
                {
                    wRet = resultError;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    resultError = value;
                }
            }
        }
        /// <summary>
        /// 終了方法
        /// </summary>
        internal EachCOMConnection.ReturnModeType ReturnMode
        {
            // Set to Service or Account just before the form closes itself. The toolbar menu
            // button sets it to MainMenu, which disables the form but does not close it.
            get
            {
                EachCOMConnection.ReturnModeType wRet;
                lock (lockObj)
                {
                    wRet = returnMode;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    returnMode = value;
                }
            }
        }
        /// <summary>
        /// COM処理日時
        /// </summary>
        internal DateTime COMDateTime
        {
            // Used only as the timestamp placed in the report data when the toolbar print button
            // is pressed. DisplayResult does not show it.
            get
            {
                DateTime wRet;
                lock (lockObj)
                {
                    wRet = comDateTime;
                }
                return wRet;
            }
            set
            {
                lock (lockObj)
                {
                    comDateTime = value;
                }
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 通信結果画面のインスタンスを生成します。
        /// </summary>
        /// <param name="paramDisplayResult"></param>
        /// <param name="paramScreenList"></param>
        /// <param name="owner"></param>
        internal EachResultForm(DisplayResultType paramDisplayResult, List<string> paramScreenList, Form owner)
        {
            // InitializeComponent must run first so that the panels, the grid and the button event
            // hookups exist before the toolbar buttons are added.
            InitializeComponent();

            // このクラス名を取得する
            this.MyClassName = new StackFrame(true).GetMethod().ReflectedType.Name;

            // インスタンスの生成ログ出力
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "【インスタンス生成】: " + this.GetType().Name);

            // ボタンを定義できるようにする
            this.ButtonAdd("BUTTON_NAME_PRINT");
            // The toolbar button names added here are the ones baseFormToolBar_ButtonClick
            // switches on; DisplayResult also enables or disables the menu button through
            // EnabledSet.
            this.ButtonAdd("BUTTON_NAME_MENU");

            // The mode and the lines are only stored here. Nothing is displayed until
            // DisplayResult is called, and at that point ownerForm decides which thread builds the
            // screen.
            displayResult = paramDisplayResult;
            imageStringList = paramScreenList;
            ownerForm = owner;
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 結果を表示する
        /// </summary>
        internal void DisplayResult()
        {
            // The log name joins the runtime type name and the current method name, for example
            // "EachResultForm.DisplayResult", and brackets each Begin/End log pair in this class.
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            // InvokeRequired is checked on ownerForm, not on this form, so the screen is built on
            // the owner's creating thread. Invoke is synchronous, so this call returns only after
            // the private overload has finished. The finally logs End even if marshalling or
            // display throws.
            try
            {
                // InvokeRequiredプロパティがtrueの場合
                if (ownerForm.InvokeRequired)
                {
                    // 「コントロールを作成したスレッド」から "自分自身" を操作して…
                    ownerForm.Invoke(new MethodInvoker(
                        delegate ()
                        {
                            // …自分自身の画面制御メソッドをコールして画面表示する
                            DisplayResult(displayResult, imageStringList);
                        }
                    )
                    );
                }
                else
                {
                    // 通常どおり画面制御メソッドをコールして画面表示する
                    DisplayResult(displayResult, imageStringList);
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// メインスレッドから処理できるようにするための制御
        /// </summary>
        /// <param name="paramDisplayResult"></param>
        /// <param name="paramScreenList"></param>
        private void DisplayResult(DisplayResultType paramDisplayResult, List<string> paramScreenList)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);
            // The wait cursor set at the start is reset in finally, including when the grid load
            // or the data binding throws.
            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // 制御しているパネルを全て不可視
                completePanel.Visible = false;
                cancelPanel.Visible = false;
                deterrencePanel.Visible = false;
                autoInquiryPanel.Visible = false;
                cancelPanel.Visible = false;

                // パネルの可視を制御
                switch (paramDisplayResult)
                {
                    // Each mode turns on one panel. A value cast from outside the five members
                    // matches no case, so no panel is turned on here.
                    case DisplayResultType.Complete:
                        completePanel.Visible = true;
                        break;
                    case DisplayResultType.Confirm:
                        confirmPanel.Visible = true;
                        break;
                    case DisplayResultType.Deterrence:
                        deterrencePanel.Visible = true;
                        break;
                    case DisplayResultType.AutoInquiry:
                        autoInquiryPanel.Visible = true;
                        break;
                    case DisplayResultType.Cancel:
                        cancelPanel.Visible = true;
                        break;
                }

                // メニューボタンは完了時のみ有効
                if (paramDisplayResult != DisplayResultType.Complete)
                {
                    // The toolbar menu button is disabled for every mode except Complete, so the
                    // MainMenu path in baseFormToolBar_ButtonClick can only be reached from the
                    // Complete screen.
                    this.EnabledSet("BUTTON_NAME_MENU", false);
                }
                else
                {
                    this.EnabledSet("BUTTON_NAME_MENU", true);
                }

                // エラーメッセージのセット
                errorMessageLabel.Text = ResultError;

                // DataGridViewの制御
                pbsDataGridView.Load("EachCOM_EachResultForm");

                //--------------------------------
                // pbsDataGridView へのデータセット
                //--------------------------------
                //列を作成する
                DataColumn pageNo = new DataColumn("Page_NO", System.Type.GetType("System.String"));
                // Both columns are typed as strings, so the page number is stored as text, for
                // example "10".
                DataColumn comData = new DataColumn("COM_Data", System.Type.GetType("System.String"));

                //行を追加する
                using (DataTable wTable = new DataTable())
                {
                    // The columns are added as page number, then line text, which matches the
                    // order of the object array passed to Rows.Add below.
                    wTable.Columns.AddRange(new DataColumn[] { pageNo, comData });
                    // Rows are numbered from 1: the list ["A", "B", "C"] gives the rows ("1","A"),
                    // ("2","B") and ("3","C"). An empty list gives a table with columns and no
                    // rows. A null list throws in the foreach before the grid receives a source.
                    int i = 1;
                    foreach (string str in paramScreenList)
                    {
                        wTable.Rows.Add(
                              new object[] { (i).ToString(), str }
                            );
                        i++;
                    }

                    //DataGridView設定
                    pbsDataGridView.DataSource = wTable;
                }

                // The form is made visible only after the grid has its data, and only if it is not
                // visible yet. A repeated call therefore refreshes the content of the same window.
                if (Visible != true)
                {
                    Visible = true;
                }

                // Focus is set only after the form is visible, because a control on a hidden form
                // cannot take focus.
                switch (paramDisplayResult)
                {
                    case DisplayResultType.Confirm:
                        // 確認はデフォルトを「依頼」（承認ボタン）にする
                        requestButton.Focus();
                        break;
                    case DisplayResultType.AutoInquiry:
                        // 自動振込振替　照会はデフォルトを「OK」にする
                        okOnlyButton.Focus();
                        break;
                    case DisplayResultType.Cancel:
                        // 取消はデフォルトを「取消」にする
                        cancelButton.Focus();
                        break;
                    default:
                        // 完了・抑止は何もしない（「次の処理に行く」を押してもらわないとだめ）
                        break;
                }

            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);

            }
        }


        /// <summary>
        /// フォームを終了する
        /// </summary>
        internal void Close()
        {
            // This Close hides Form.Close, so the Close() calls in the button handlers, and those
            // made by callers holding an EachResultForm reference, come here. base.Close runs on
            // the form's own thread, and the caller is blocked until it has run when the call is
            // marshalled.
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);
            try
            {
                // InvokeRequiredプロパティがtrueの場合
                if (this.InvokeRequired)
                {
                    // 「コントロールを作成したスレッド」から "自分自身" を操作して…
                    this.Invoke(new MethodInvoker(
                        delegate ()
                        {
                            // …画面を閉じる
                            base.Close();
                        }
                    )
                    );
                }
                else
                {
                    // 通常どおり画面を閉じる
                    base.Close();
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }

        }


        /// <summary>
        ///　画面入力を制御する
        /// </summary>
        /// <param name="val">TRUE:入力可 FALSE:入力不可</param>
        internal void EnableForm(bool val)
        {
            // Enabled is set on the form's own thread, through a blocking Invoke when needed.
            // Disabling the form also blocks clicks on every panel button and toolbar button,
            // because they are child controls.
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);
            try
            {
                // InvokeRequiredプロパティがtrueの場合
                if (this.InvokeRequired)
                {
                    // 「コントロールを作成したスレッド」から "自分自身" を操作して…
                    this.Invoke(new MethodInvoker(
                        delegate ()
                        {
                            // …入力可否を設定する
                            this.Enabled = val;
                        }
                    )
                    );
                }
                else
                {
                    // 通常どおり入力可否を設定する
                    this.Enabled = val;
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        private void EachResultForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// サービスメニューへボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
        private void serviceMenuButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // ReturnMode is written before Close, so anything that reacts to the form closing
                // reads Service rather than the previous value.
                ReturnMode = EachCOMConnection.ReturnModeType.Service;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("終了方法を設定: ReturnMode={0}", ReturnMode);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());

                Close();
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);

            }
        }

        /// <summary>
        /// 口座設定へボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
        private void accountSettingButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Follows the same sequence as the service-menu handler, with Account as the exit
                // mode.
                ReturnMode = EachCOMConnection.ReturnModeType.Account;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("終了方法を設定: ReturnMode={0}", ReturnMode);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());

                Close();
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// 依頼へボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
		private void requestButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("確認暗証番号入力={0}, 承認暗証番号入力={1}", IsConfirmPassword, IsApprovalPassword);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
                // The PIN prompts run in a fixed order: confirmation first, then approval. If both
                // flags are false, the YES answer is recorded at once.
                if (IsConfirmPassword)
                {
                    using (PBS_UIApplication.PBSCOMPasswordForm dispForm = new PBS_UIApplication.PBSCOMPasswordForm(PBS_UIApplication.PBSCOMPasswordForm.PasswordType.ConfirmPassword))
                    {
                        // 暗証番号の入力

                        if (dispForm.ShowDialog(this) == DialogResult.Cancel)
                        {
                            // Cancelling the confirmation dialog returns before the approval
                            // prompt and before AnserYesNo is written, so the answer stays
                            // unchanged and the button can be pressed again. The finally block
                            // still resets the cursor and logs End.
                            return;
                        }

                        // The entered text is read inside the using block, before the dialog is
                        // disposed.
                        this.ConfirmPassword = dispForm.EnterdPassword;
                    }
                }
                if (IsApprovalPassword)
                {
                    // The approval dialog uses the length-range constructor, while the
                    // confirmation dialog above is chosen by PasswordType.
                    using (PBS_UIApplication.PBSCOMPasswordForm dispForm = new PBS_UIApplication.PBSCOMPasswordForm(ApprovalPasswordMinLen, ApprovalPasswordLen))
                    {
                        // 暗証番号の入力

                        if (dispForm.ShowDialog(this) == DialogResult.Cancel)
                        {
                            // Cancelling here keeps any ConfirmPassword already stored from the
                            // first dialog but leaves AnserYesNo unchanged.
                            return;
                        }

                        this.ApprovalPassword = dispForm.EnterdPassword;
                    }
                }

                // YES is recorded only after every required PIN has been entered. The form is not
                // closed here, so the answer can only be read through AnserYesNo.
                AnserYesNo = 1;
                logMsg = new StringBuilder();
                logMsg.AppendFormat("意思確認結果(YES)を設定: AnserYesNo={0}", AnserYesNo);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// 取消へボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
		private void breakButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // NO is recorded with no PIN prompt and without closing the form.
                AnserYesNo = 2;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("意思確認結果(NO)を設定: AnserYesNo={0}", AnserYesNo);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// 取消へボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Unlike the request handler, this one can only ask for the approval PIN.
                // IsConfirmPassword is not consulted on the Cancel panel.
                if (IsApprovalPassword)
                {
                    using (PBS_UIApplication.PBSCOMPasswordForm dispForm = new PBS_UIApplication.PBSCOMPasswordForm(ApprovalPasswordMinLen, ApprovalPasswordLen))
                    {
                        // 暗証番号の入力
                        if (dispForm.ShowDialog(this) == DialogResult.Cancel)
                        {
                            // Cancelling the PIN dialog leaves AnserYesNo unchanged, so neither
                            // YES nor NO is recorded.
                            return;
                        }

                        this.ApprovalPassword = dispForm.EnterdPassword;
                    }
                }

                // The Cancel panel's confirm button writes the same code, 1, as the Confirm
                // panel's request button, so AnserYesNo alone does not tell the two panels apart.
                AnserYesNo = 1;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("意思確認結果(YES)を設定: AnserYesNo={0}", AnserYesNo);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// 取消し中止へボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
		private void cancelAbortButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Writes 2, the same NO code that breakButton writes.
                AnserYesNo = 2;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("意思確認結果(NO)を設定: AnserYesNo={0}", AnserYesNo);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// OKへボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
        private void okButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // A value of 1 means OK on the Deterrence panel, and the form stays open.
                AnserOkCancel = 1;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("抑止確認結果(OK)を設定: AnserOkCancel={0}", AnserOkCancel);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// 中止へボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
        private void abortButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // A value of 2 means abort on the Deterrence panel, and again the form is not
                // closed.
                AnserOkCancel = 2;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("抑止確認結果(中止)を設定: AnserOkCancel={0}", AnserOkCancel);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// ＯＫへボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
		private void okOnlyButton_Click(object sender, EventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // The AutoInquiry panel has only this button, so AutoInquiryOk can only change
                // from 0 to 1.
                AutoInquiryOk = 1;
                StringBuilder logMsg = new StringBuilder();
                logMsg.AppendFormat("自動振込振替照会確認結果(OK)を設定: AutoInquiryOk={0}", AutoInquiryOk);
                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        /// <summary>
        /// メニューボタンクリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント パラメータ</param>
        /// <returns>なし</returns>
		protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            string processName = this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "Begin: " + processName);

            try
            {
                // ウェイトカーソルを表示する
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Toolbar clicks are told apart by the name given to ButtonAdd in the constructor.
                // Any other button name matches no case, so only the cursor and logging steps run.
                switch (e.Button.Name)
                {
                    case "BUTTON_NAME_PRINT":

                        // The print data carries the processing time and the same list shown in
                        // the grid. The page numbers added to the grid are not part of that list.
                        PBS_Report.PBSReportDataPool pool = new PBS_Report.PBSReportDataPool();
                        pool.COMDatetime = this.COMDateTime;
                        pool.COMResult = imageStringList;
                        using (PBS_UIApplication.PBSPrintDialogForm dispForm = new PBS_UIApplication.PBSPrintDialogForm(PBS_UIApplication.PBSPrintDialogForm.ControlProcessType.EachCOMSessionResultList, pool))
                        {
                            // The modal print dialog blocks here. The break leaves the switch, and
                            // the using block disposes the dialog on the way out.
                            dispForm.ShowDialog(this);        // 画面表示
                            break;
                        }
                    case "BUTTON_NAME_MENU":
                        // The form is disabled before ReturnMode is set, so no further button can
                        // change the answers. The form is not closed here.
                        this.Enabled = false;
                        this.ReturnMode = EachCOMConnection.ReturnModeType.MainMenu;
                        StringBuilder logMsg = new StringBuilder();
                        logMsg.AppendFormat("終了方法プロパティにメインメニューを設定: ReturnMode={0}", this.ReturnMode);
                        EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, logMsg.ToString());
                        break;
                }

            }
            finally
            {
                // ウェイトカーソルを解除する
                this.Cursor = System.Windows.Forms.Cursors.Default;

                EachCOMLog.LogObject.WriteLog(TorreVan.LogLevel.Info, "End: " + processName);
            }
        }

        #endregion

        /// <summary>
        /// Reaches Form.Close directly, skipping both the InvokeRequired check and the logging done
        /// by this class's own Close.
        /// </summary>
        private void CloseBase()
        {
            base.Close();
        }

    }
}
