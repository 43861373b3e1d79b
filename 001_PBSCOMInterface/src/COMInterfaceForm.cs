/*
 * Runs one communication session on screen and collects its results. Initialize stores the execute
 * type and target, reads the AutoMode setting, sets the title and buttons, and creates an
 * InterfaceCommunication. It attaches handlers to that object's events, starts the clock and blink
 * timers, and hands it the data list from COMDataList.GetCOMDataList. The Shown event then calls
 * Start. Each event from the communication object updates the labels or grid and picks a button
 * set through ControlButtonDisplay. The user's answers go back through ConfirmReply,
 * DeterrenceReply or ResultComfirmReply. CheckFinish restarts the run on a line change, or imports
 * the log files and closes the form once no data is left or an abort was pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorreVan;
using PBS_Message;
using PBS_UIApplication;
using PBS_UIBase;
using PBS_UIControl;
using COMIF;

namespace PBS_COMInterface
{
    /// <summary>
    /// 通信中画面用フォームクラスです。
    /// </summary>
	internal class COMInterfaceForm : PBSBaseForm
    {
        #region 定数宣言

        /// <summary>
        /// サービス名称表示文字列（残高照会）
        /// </summary>
        private const string TITLE_BALANCE = "残高照会　実施中";

        /// <summary>
        /// サービス名称表示文字列（入出金明細照会）
        /// </summary>
        private const string TITLE_IO = "入出金明細照会　実施中";

        /// <summary>
        /// サービス名称表示文字列（振込振替）
        /// </summary>
        private const string TITLE_TRANSFER = "振込振替　実施中";

        /// <summary>
        /// サービス名称表示文字列（通知入金）
        /// </summary>
        private const string TITLE_DEPOSIT = "通知入金　実施中";

        /// <summary>
        /// サービス名称表示文字列（通知支払）
        /// </summary>
        private const string TITLE_PAID = "通知支払　実施中";

        /// <summary>
        /// サービス名称表示文字列（振込振替・予約取消）
        /// </summary>
        private const string TITLE_CANCEL_TRANSFER = "振込振替の予約取消　実施中";

        /// <summary>
        /// サービス名称表示文字列（通知入金・予約取消）
        /// </summary>
        private const string TITLE_CANCEL_DEPOSIT = "通知入金の予約取消　実施中";

        /// <summary>
        /// サービス名称表示文字列（通知支払・予約取消）
        /// </summary>
        private const string TITLE_CANCEL_PAID = "通知支払の予約取消　実施中";

        #endregion

        #region フォーム内部クラス

        /// <summary>
        /// 各ボタンの表示状況を切り替えるための列挙型です。
        /// </summary>
        private enum DisplayType
        {
            /// <summary>
            /// 中止ボタンのみ
            /// </summary>
            Initialize,

            /// <summary>
            /// 中止ボタンのみ
            /// </summary>
            Complete,

            /// <summary>
            /// 拒否OK/中止ボタン
            /// </summary>
            Deterrence,

            /// <summary>
            /// 中止ボタンのみ
            /// </summary>
            DeterrenceError,

            /// <summary>
            /// 中止ボタンのみ
            /// </summary>
            DeterrenceReply,

            /// <summary>
            /// 依頼/取消ボタン
            /// </summary>
            Confirm,

            /// <summary>
            /// OKボタン
            /// </summary>
            ResultConfirm,

            /// <summary>
            /// 中止ボタンのみ
            /// </summary>
            ResultConfirmEnd,

            /// <summary>
            /// 全ボタン非表示
            /// </summary>
            Finish,
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// Invokeのため、SynchronizingObjectを取得/設定
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            // Initialize copies this value into the communication object only once, so it must be
            // set before Initialize is called; a later assignment does not reach the
            // InterfaceCommunication already created.
            get 
            { 
                return this.synchronizingObject;
            }
            set
            {
                this.synchronizingObject = value; 
            }
        }

        /// <summary>
        /// 中止ボタン押下フラグを取得
        /// </summary>
        internal bool Aborted
        {
            // Set to true by AbortButton_Click and DeterrenceAbortButton_Click and never reset
            // inside the form, so after the form closes a caller can read whether the user stopped
            // the run.
            get
            {
                return this.aborted;
            }
        }
        #endregion

        #region フォームメンバ変数

        /// <summary>
        /// 通信種類
        /// </summary>
        private COMInterfaceExecuteType comInterfaceExecuteType;

        /// <summary>
        /// 通信情報
        /// </summary>
        private COMInterfaceTarget comTarget;

        /// <summary>
        /// 通信処理オブジェクト
        /// </summary>
        private InterfaceCommunication communicationObject;

        /// <summary>
        /// 現在日時更新用のオートリセットタイマーです。
        /// </summary>
        private System.Windows.Forms.Timer dateTimeUpdateTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 自動依頼処理用タイマです。
        /// </summary>
        private System.Windows.Forms.Timer autoConfirmTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// メッセージ出力用タイマです。
        /// </summary>
        private System.Windows.Forms.Timer blinkTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 自動依頼モードが設定ファイルに設定されているか（"0"：なし、"1"：あり）
        /// </summary>
        private string autoMode = "0";

        /// <summary>
        /// 拒否確認後、特定サービスで取引口座の確認を行うかどうか
        /// </summary>
        private bool doTransferCheck = false;

        /// <summary>
        /// 処理終了済みかを保持
        /// </summary>
        private bool finishProcessing = false;
        /// <summary>
        /// 最小桁数を保持
        /// </summary>
        private int minLen = 0;

        /// <summary>
        /// 最大桁数を保持
        /// </summary>
        private int maxLen = 0;

        /// <summary>
        /// 承認暗証番号を誤った場合True
        /// </summary>
        private bool passwordError = false;

        /// <summary>
        /// 拒否の解除を行う取引口座情報
        /// </summary>
        private COMIF.AutoTransferCheckData autoTransferAccountData;

        /// <summary>
        /// 取引先で発行した承認暗証番号の入力が必要かどうか
        /// </summary>
        private bool isApprovalPassword = false;

        /// <summary>
        /// 確認暗証番号の入力が必要かどうか
        /// </summary>
        private bool isConfirmPassword = false;

        /// <summary>
        /// Invokeのため、呼出し元フォームを保持
        /// </summary>
        private System.ComponentModel.ISynchronizeInvoke synchronizingObject;

        /// <summary>
        /// 中止ボタン押下フラグ
        /// </summary>
        private bool aborted = false;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// COMInterfaceFormクラスのデフォルトコンストラクタです。
        /// </summary>
        public COMInterfaceForm()
        {
            //コンポーネントの初期化
            this.InitializeComponent();

            //回線状態欄を空に
            this.lineStatusLabel.Text = "";

            //時刻クリア
            this.timerLabel.Text = "";
            // The designer puts sample text such as "99 ： 99 ：99" and "SAT" in these labels;
            // clearing them stops that text showing until the first timer tick, which comes about
            // one second after Initialize starts the timer.
            this.weekdayLabel.Text = "";

            //自動依頼モード設定中に不可視
            this.autoModeLabel.Visible = false;

            //明細データをクリア
            this.bankNameLabel.Text = "";
            // These labels also hold designer placeholder text and stay blank until
            // Interface_OnDisplayOutAccount fills them for the first target.
            this.branchNameLabel.Text = "";
            this.yokinKindLabel.Text = "";
            this.yokinKindAccountNOLabel.Text = "";

            //件数欄クリア
            this.communicatedCountLabel.Text = "0";
            // Both counters start at zero and are only overwritten by Interface_OnChangeCOMCount.
            this.comAllCountLabel.Text = "0";

            //データ受信用のデータグリッドビューに列情報を設定
            string loadLayoutFilter = "COMInterface_" + this.Name;
            // The layout key comes from the form's Name, which InitializeComponent sets to
            // "COMInterfaceForm", giving "COMInterface_COMInterfaceForm"; this line therefore has
            // to run after InitializeComponent.
            this.receiveDataGridView.Load(loadLayoutFilter);
        }

        #endregion

        #region Initializeメソッド（共通処理：初期化）

        /// <summary>
        /// ユーザーコントロールの初期化を行います。
        /// </summary>
        /// <param name="executeType">通信種類</param>
		/// <param name="target">通信情報</param>
        public void Initialize(COMInterfaceExecuteType executeType, COMInterfaceTarget target)
        {
            // Logging comes first, so a null target throws here on ToString before any field is
            // stored or any object is created.
            COMInterfaceLog.WriteDebugLog(string.Format("executeType={0}", executeType.ToString()));
			COMInterfaceLog.WriteDebugLog(string.Format("target={0}", target.ToString()));

			//通信情報を保持
            this.comInterfaceExecuteType = executeType;
            // Both fields must be set before InitializeDisplay and LoadCOMTarget, which read them.
            this.comTarget = target;

            //自動依頼モードを確認（（"0"：なし、"1"：あり））
            this.autoMode = TorreVan.PBSBusiness.ReadIniTableData("ENV", "AutoMode", "0");
            // The setting is kept as a string; only the exact value "1" turns auto mode on in
            // InitializeDisplay, the button handlers and Interface_OnConfirm, and any other value
            // leaves it off.
            COMInterfaceLog.WriteDebugLog(string.Format("autoMode={0}", this.autoMode));
            
            //画面の初期化
            this.InitializeDisplay();

			//通信オブジェクトの生成
            this.communicationObject = new InterfaceCommunication(this);
            // The communication object gets this form through its constructor and the caller's
            // synchronizing object here, before any handler is attached or any run is started.
            this.communicationObject.SynchronizingObject = this.synchronizingObject;
            
			//イベントハンドラを追加
			this.communicationObject.DisplayOutAccount += new DisplayOutAccountEventHandler(this.Interface_OnDisplayOutAccount);
            // All handlers are attached before LoadCOMTarget passes the data list on and before
            // Shown calls Start, so no event raised by the run arrives without a handler.
            this.communicationObject.ChangeLineCondition += new ChangeLineConditionEventHandler(this.Interface_OnLineConditionChanged);
            // COMComplete and Finished both end in CheckFinish, which decides whether to close the
            // form, restart on a line change or wait for the next event.
            this.communicationObject.COMComplete += new COMCompleteEventHandler(this.Interface_OnCOMComplete);
            this.communicationObject.Aborted += new AbortedEventHandler(this.Interface_OnAborted);
            this.communicationObject.Finished += new FinishedEventHandler(this.Interface_OnFinished);
            // Deterrence, Confirm, ConfirmReplyNG and ResultConfirm all need an answer from the
            // user: their handlers stop the blink, restore the normal cursor and show a button set
            // whose click handler sends the reply back.
            this.communicationObject.Deterrence += new DeterrenceEventHandler(this.Interface_OnDeterrence);
            this.communicationObject.Confirm += new ConfirmEventHandler(this.Interface_OnConfirm);
            this.communicationObject.ConfirmReplyNG += new ConfirmReplyNGEventHandler(this.Interface_OnConfirmReplyNG);
            // The ChangeCOMCount handler takes no arguments and reads the current index and the
            // total directly from the communication object.
            this.communicationObject.ChangeCOMCount += new ChangeCOMCountEventHandler(this.Interface_OnChangeCOMCount);
            this.communicationObject.ResultConfirm += new ResultConfirmEventHandler(this.Interface_OnResultConfirm);
            
            //日時更新タイマーを初期化
            this.dateTimeUpdateTimer.Tick += new System.EventHandler(this.TimeUpdateTimer_Tick);
            //1秒ごとに更新
            this.dateTimeUpdateTimer.Interval = 1000;

            //自動依頼用タイマーを初期化
            this.autoConfirmTimer.Tick += new System.EventHandler(this.AutoConfirmTimer_Elapsed);
            //3秒後に自動依頼
            this.autoConfirmTimer.Interval = 3000;

            //blink用Timerを初期化する
            this.blinkTimer.Tick += new System.EventHandler(this.BlinkTimer_Tick);
            //1秒ごとに更新
            this.blinkTimer.Interval = 1000;

            //日時表示スタート
            this.dateTimeUpdateTimer.Start();
            //メッセージ出力用タイマスタート
            this.blinkTimer.Start();

            // The wait cursor stays on while the run works without the user; handlers that wait
            // for input switch it back to Default, and each reply sets it to WaitCursor again.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // For the three cancel types only the captions change; ConfirmButton_Click still sends
            // 1 and UnConfirmButton_Click still sends 2.
            if (executeType == COMInterfaceExecuteType.CancelTransfer
                || executeType == COMInterfaceExecuteType.CancelNoticeDeposit
                || executeType == COMInterfaceExecuteType.CancelNoticePaid)
            {
                //取消中はボタンのキャプションと機能入れ替える
                this.confirmButton.Text = "取消";
                this.unConfirmButton.Text = "取消中止";
            }

            //通信対象データ、明細データ、業務データを読み込む
            this.LoadCOMTarget();
        }

        #endregion

        #region 画面コントロール

        /// <summary>
        /// 画面のクリアを行います。
        /// </summary>
        private void InitializeDisplay()
        {           
            //中止ボタンだけ表示
            this.ControlButtonDisplay(DisplayType.Initialize);
            
            //自動依頼モードを確認（"0"：なし、"1"：あり））
            if (this.autoMode == "1")
            {
                // The red auto-mode notice is visible only for the value "1".
                this.autoModeLabel.Visible = true;
            }
            else
            {
                this.autoModeLabel.Visible = false;
            }

            // A target that came from the balance inquiry screen always gets the balance title,
            // whatever its execute type, and the switch below is skipped.
            if (this.comTarget.IsBalanceInquiry == COMInterfaceTarget.IsBalanceInquiryType.IsBalanceInquiry)
            {
                //残高照会Formから移ってきていたら
                //サービス名称表示部を「残高照会 実施中」に変更
                this.comServiceLabel.Text = TITLE_BALANCE;
                return;
            }

            //サービス名称表示部を、サービス名称（XX 実施中の書式）に変更
            switch (this.comInterfaceExecuteType)
            {
                // An execute type not listed here leaves the designer caption "振込振替の予約取消 実施中" on
                // the label.
                case COMInterfaceExecuteType.BalanceInquiry:
                    this.comServiceLabel.Text = TITLE_BALANCE;
                    break;
                case COMInterfaceExecuteType.IOInquiry:
                    this.comServiceLabel.Text = TITLE_IO;
                    break;
                case COMInterfaceExecuteType.Transfer:
                    this.comServiceLabel.Text = TITLE_TRANSFER;
                    break;
                case COMInterfaceExecuteType.NoticeDeposit:
                    this.comServiceLabel.Text = TITLE_DEPOSIT;
                    break;
                case COMInterfaceExecuteType.NoticePaid:
                    this.comServiceLabel.Text = TITLE_PAID;
                    break;
                case COMInterfaceExecuteType.CancelTransfer:
                    this.comServiceLabel.Text = TITLE_CANCEL_TRANSFER;
                    break;
                case COMInterfaceExecuteType.CancelNoticeDeposit:
                    this.comServiceLabel.Text = TITLE_CANCEL_DEPOSIT;
                    break;
                case COMInterfaceExecuteType.CancelNoticePaid:
                    this.comServiceLabel.Text = TITLE_CANCEL_PAID;
                    break;
            }
        }

        /// <summary>
        /// 通信対象データ、明細データ、取引口座情報を読み込みます。
        /// </summary>
        private void LoadCOMTarget()
        {
            //通信対象データリストを取得する
            COMDataList comDataList = COMDataList.GetCOMDataList(this.comInterfaceExecuteType, this.comTarget);
            
            //通信対象データリストを通信に引き継ぐ
            this.communicationObject.Initialize(this.comInterfaceExecuteType, comDataList);
        }
        #endregion

        #region 確認画面メソッド

        /// <summary>
        /// 通信中処理を続行するためのメソッドです
        /// </summary>
        /// <param name="anserYesNo">応答 (1:依頼, 2:取消)</param>
		private void Confirm(int anserYesNo)
        {
            // Both passwords start empty, so a reply of 2, or a reply of 1 when neither dialog is
            // needed, sends two empty strings.
            string confirmPassword="";
            string approvalPassword="";

            // Only a reply of 1 can open password dialogs; a reply of 2 goes straight to
            // ConfirmReply.
            if (anserYesNo == 1)
            {
                //依頼の場合
                if (this.isConfirmPassword == true)
                {
                    // 確認暗証番号入力
                    using (PBSCOMPasswordForm inputConfirmPasswordForm = new PBSCOMPasswordForm(PBSCOMPasswordForm.PasswordType.Confirm))
                    {
                        // Cancelling the dialog returns before any reply is sent and before the
                        // buttons are disabled, so the confirm pair stays usable and the user can
                        // try again; in auto mode the timer has already stopped, so no new
                        // automatic attempt follows.
                        if (inputConfirmPasswordForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            approvalPassword = inputConfirmPasswordForm.EnterdPassword;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // The approval dialog opens when Interface_OnConfirm found it required, or when
                // ConfirmReplyNG with errorType 2 has set passwordError; for example,
                // ApprovalPasswordDIV "0" with minLen 4 sets isApprovalPassword, and the dialog
                // then uses the minLen and maxLen from that same Confirm event.
                if (this.isApprovalPassword == true || this.passwordError == true)
                {
                    // 承認暗証番号入力
                    using (PBSCOMPasswordForm inputApprovalPasswordForm = new PBSCOMPasswordForm(this.minLen, this.maxLen))
                    {
                        // As with the first dialog, a cancel leaves without replying and keeps the
                        // buttons enabled.
                        if (inputApprovalPasswordForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            confirmPassword = inputApprovalPasswordForm.EnterdPassword;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
			//依頼または取消の選択と暗証番号を通信処理に引き渡す
            this.communicationObject.ConfirmReply(anserYesNo, approvalPassword,confirmPassword);

            //多重押さないようにボタンは使用不可
            this.confirmButton.Enabled = false;
            // Disabling both buttons after the reply prevents a second reply for the same screen;
            // ControlButtonDisplay(Confirm) enables them again on the next Confirm or
            // ConfirmReplyNG event.
            this.unConfirmButton.Enabled = false;

            //メッセージ出力開始
            this.blinkTimer.Start();
            // The blink and the wait cursor show that the run is busy until the next event that
            // needs input.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }
        #endregion

        #region 通信終了処理

        /// <summary>
        /// 通信の継続、またはFormClosingを判断するためのメソッドです。
        /// </summary>
        private void CheckFinish()
        {
            // The aborted flag is checked as well, so a user abort closes the form even while the
            // communication object still reports data to process.
            if (this.communicationObject.IsCommunication == false || this.aborted == true)
            {
                // 通信対象データが無くなった or 回線中止ボタンが押下された場合
                this.FinishProcess();
            }
            else if (this.communicationObject.IsChangeLine == true)
            {
                // When the communication object reports a line change, the same run is started
                // again; if neither branch applies, nothing happens and the form waits for the
                // next event.
                COMInterfaceLog.WriteDebugLog("Line Change -> Start");
                this.communicationObject.Start();
            }
        }

        /// <summary>
        /// 呼出し元に通信終了を知らせるためのメソッドです。
        /// </summary>
        private void FinishProcess()
        {
            // CheckFinish can be reached from both COMComplete and Finished, so this method may be
            // entered more than once; the flag makes the log import and Close happen only once.
            if(this.finishProcessing == true)
            {
                return;
            }

            // The flag is set before the work begins, so any re-entry while the log files are
            // imported or the form closes returns at once.
            this.finishProcessing = true;

            //ボタンを非表示にする
            this.ControlButtonDisplay(DisplayType.Finish);

            //通信ログファイルを取り込む
            PBSCOMLogFile.ImportComLogFiles();

            // Closing ends the session screen; the caller can then read Aborted to tell a user
            // stop from a normal end.
            this.Close();
        }
        #endregion

        #region 拒否のための処理

        /// <summary>
        /// 拒否機能が使用された時に、先に進めることを通信処理に引き渡す
        /// </summary>
        /// <param name="inquiryPassword">照会暗証</param>
        private void DeterrenceReply(string inquiryPassword)
        {
            //自動依頼時の拒否を行い、拒否確認後、特定サービスで取引口座の確認を行う際
            if (this.doTransferCheck == true)
            {
                // This branch runs only when the last Deterrence event set doTransferCheck; it
                // writes an operation log entry before the reply is sent.
                string autoTransferExecuteType = "";
                string serviceCD = "";
                // The service name for a fixed code is looked up and later appended after a colon
                // to the account's log string.
                serviceCD = PBSBusiness.GetServiceName("7300");
                // The log label is chosen from the execute type; a type not listed leaves it as
                // the empty string.
                switch (this.comInterfaceExecuteType)
                {
                    case COMInterfaceExecuteType.BalanceInquiry:
                        autoTransferExecuteType = "残高照会";
                        break;
                    case COMInterfaceExecuteType.IOInquiry:
                        autoTransferExecuteType = "入出金明細の照会";
                        break;
                    case COMInterfaceExecuteType.Transfer:
                        autoTransferExecuteType = "振込振替";
                        break;
                    case COMInterfaceExecuteType.NoticeDeposit:
                        autoTransferExecuteType = "通知預金の入金";
                        break;
                    case COMInterfaceExecuteType.NoticePaid:
                        autoTransferExecuteType = "通知預金の支払";
                        break;
                    case COMInterfaceExecuteType.CancelTransfer:
                        autoTransferExecuteType = "振込振替・予約取消";
                        break;
					case COMInterfaceExecuteType.CancelNoticeDeposit:
						autoTransferExecuteType = "通知預金の入金・予約取消";
						break;
					case COMInterfaceExecuteType.CancelNoticePaid:
						autoTransferExecuteType = "通知預金の支払・予約取消";
						break;
				}
                // A database connection is opened for this single log write and released by the
                // using block; because this happens before the reply, a failure here throws before
                // DeterrenceReply reaches the communication object.
                using (PBSDatabase dbObject = new PBSDatabase())
                {
                    dbObject.DBOpen(PBSBusiness.GetConnectionString());
                    // autoTransferAccountData is the object passed by the last Deterrence event; a
                    // log string "A" and a service name "B" give "A:B", and a null account object
                    // throws here.
                    PBSBusiness.WriteOperateLog(autoTransferExecuteType, autoTransferAccountData.OperateLogString + ":" + serviceCD, dbObject);
                }
            }

            //拒否確認の結果（続行）と照会暗証を通信処理に渡す
            this.communicationObject.DeterrenceReply(1, inquiryPassword);

            //「OK」「中止」ボタンを不可視にし、メッセージを出力
            this.ControlButtonDisplay(DisplayType.DeterrenceReply);

            // The blink restarts because the run continues without the user until its next prompt.
            this.blinkTimer.Start();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        #endregion

        #region 非ＯＢＪＥＣＴメソッド（ボタンの表示 処理）

        /// <summary>
        /// 各ボタンの表示状況を切り替える処理です。
        /// </summary>
        /// <param name="display">画面の表示状況を切り替えるフラグ</param> 
        private void ControlButtonDisplay(DisplayType display)
        {
            // Each case sets the visibility of all six buttons, but Enabled only for the buttons
            // it shows, so a button that a click disabled is enabled again the next time its set
            // is shown.
            switch (display)
            {
                // Initialize, Complete, DeterrenceError and DeterrenceReply all produce the same
                // state: only the abort button, visible and enabled.
                case DisplayType.Initialize:
                    this.abortButton.Visible = true;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    // This also undoes the disable done by AbortButton_Click, so the abort button
                    // can be pressed again after any of these four states.
                    this.abortButton.Enabled = true;
                    break;
                
                case DisplayType.Complete:
                    this.abortButton.Visible = true;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    this.abortButton.Enabled = true;
                    break;
                
                // During a deterrence prompt the general abort button is hidden, so the run can
                // only be stopped through DeterrenceAbortButton.
                case DisplayType.Deterrence:
                    this.abortButton.Visible = false;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = true;
                    this.DeterrenceAbortButton.Visible = true;
                    this.ResultConfirmOKButton.Visible = false;
                    this.DeterrenceOKButton.Enabled = true;
                    this.DeterrenceAbortButton.Enabled = true;
                    break;

                case DisplayType.DeterrenceError:
                    this.abortButton.Visible = true;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    this.abortButton.Enabled = true;
                    break;

                case DisplayType.DeterrenceReply:
                    this.abortButton.Visible = true;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    this.abortButton.Enabled = true;
                    break;

                // The confirm pair is shown and enabled again after Confirm disabled it; the abort
                // button is hidden while a confirm screen waits for an answer.
                case DisplayType.Confirm:
                    this.abortButton.Visible = false;
                    this.confirmButton.Visible = true;
                    this.unConfirmButton.Visible = true;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    this.confirmButton.Enabled = true;
                    this.unConfirmButton.Enabled = true;
                    break;

                // Only the OK button is shown, so the run waits until ResultConfirmOKButton_Click
                // replies.
                case DisplayType.ResultConfirm:
                    this.abortButton.Visible = false;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = true;
                    this.ResultConfirmOKButton.Enabled = true;
                    break;

                // The abort button is made visible, but its Enabled state is not touched, so it
                // keeps whatever state it had before.
                case DisplayType.ResultConfirmEnd:
                    this.abortButton.Visible = true;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    this.abortButton.Visible = true;
                    break;

                // Every button is hidden; FinishProcess calls this before importing the log files,
                // so nothing can be clicked while the form closes.
                case DisplayType.Finish:
                    this.abortButton.Visible = false;
                    this.confirmButton.Visible = false;
                    this.unConfirmButton.Visible = false;
                    this.DeterrenceOKButton.Visible = false;
                    this.DeterrenceAbortButton.Visible = false;
                    this.ResultConfirmOKButton.Visible = false;
                    break;
            }
        }

        #endregion

        #region イベント実装メソッド

        /// <summary>
        /// Runs every 1000 ms; the time is shown in 24-hour form, and DayOfWeek.ToString() gives
        /// the English day name, which is passed to GetCutLengthData with length 3 and then to
        /// ConvertToUpper.
        /// </summary>
        private void TimeUpdateTimer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;

            this.timerLabel.Text = now.ToString("HH:mm:ss");
            this.weekdayLabel.Text = PBSCommon.ConvertToUpper(PBSCommon.GetCutLengthData(now.DayOfWeek.ToString(), 3));
        }

        /// <summary>
        /// Each tick flips the red label, so with a 1000 ms interval it is on for one second and
        /// off for the next; the handlers that wait for input stop the timer and force the label
        /// visible, so it stays lit.
        /// </summary>
        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            if (this.lineBlinkLabel.Visible == false)
            {
                this.lineBlinkLabel.Visible = true;
            }
            else
            {
                this.lineBlinkLabel.Visible = false;
            }
        }

        /// <summary>
        /// Fires 3000 ms after Interface_OnConfirm started it in auto mode; it stops itself first
        /// so it fires only once, then acts like a click on the confirm button, and any required
        /// password dialog still waits for the user.
        /// </summary>
        private void AutoConfirmTimer_Elapsed(object sender, EventArgs e)
        {
            this.autoConfirmTimer.Stop();
            //自動依頼
            this.Confirm(1);
        }

        /// <summary>
        /// The flag is set before Abort is called, so CheckFinish, run from a later COMComplete or
        /// Finished event, sees it; the form itself closes only when one of those events arrives.
        /// </summary>
        private void AbortButton_Click(object sender, EventArgs e)
        {
            this.aborted = true;
            this.communicationObject.Abort();
            this.abortButton.Enabled = false;
        }

        /// <summary>
        /// In auto mode the pending timer is stopped, so a manual click and the timer cannot both
        /// send a reply for the same screen.
        /// </summary>
        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            if (this.autoMode == "1")
            {
                this.autoConfirmTimer.Stop();
            }

            this.Confirm(1);
        }

        /// <summary>
        /// A reply of 2 skips every password dialog in Confirm.
        /// </summary>
        private void UnConfirmButton_Click(object sender, EventArgs e)
        {
            if (this.autoMode == "1")
            {
                this.autoConfirmTimer.Stop();
            }

            this.Confirm(2);
        }

        /// <summary>
        /// Both deterrence buttons are disabled together so neither can be pressed twice, and the
        /// reply is sent with an empty inquiry password.
        /// </summary>
        private void DeterrenceOKButton_Click(object sender, EventArgs e)
        {
            this.DeterrenceOKButton.Enabled = false;
            this.DeterrenceAbortButton.Enabled = false;
            this.DeterrenceReply("");
        }

        /// <summary>
        /// This path replies 2 and sets aborted, so the next CheckFinish closes the form; it never
        /// reads doTransferCheck, so no operation log is written, and the two buttons stay visible
        /// but disabled until the next ControlButtonDisplay call.
        /// </summary>
        private void DeterrenceAbortButton_Click(object sender, EventArgs e)
        {
            this.DeterrenceOKButton.Enabled = false;
            this.DeterrenceAbortButton.Enabled = false;
            //自動依頼処理の拒否(拒否解除を行わないので取引口座情報は使用しない)
            this.communicationObject.DeterrenceReply(2, "");
            this.aborted = true;

            //メッセージ出力開始
            this.blinkTimer.Start();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        /// <summary>
        /// The button is disabled before the reply so a second click cannot send a second result
        /// confirmation.
        /// </summary>
        private void ResultConfirmOKButton_Click(object sender, EventArgs e)
        {
            this.ResultConfirmOKButton.Enabled = false;

            //通信処理に結果確認完了を渡す
            this.communicationObject.ResultComfirmReply();

            this.ControlButtonDisplay(DisplayType.ResultConfirmEnd);

            //メッセージ出力開始
            this.blinkTimer.Start();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        /// <summary>
        /// Start is called only here, so Initialize must have created communicationObject before
        /// the form is shown; otherwise this line throws a NullReferenceException. The grid stays
        /// hidden until an event delivers screen data.
        /// </summary>
        private void COMInterfaceForm_Shown(object sender, EventArgs e)
        {
            //表示開始前に通信処理が終わってしまった場合を考慮する。
            this.receiveDataGridView.Visible = false;
            //処理開始
            COMInterfaceLog.WriteDebugLog("Shown -> Start");
            this.communicationObject.Start();
        }
        #endregion

        #region OBJECT

        /// <summary>
        /// 明細表示イベント
        /// </summary>
        /// <param name="outAccount"></param>
        private void Interface_OnDisplayOutAccount(OutAccountInformation outAccount)
        {
            // Each new target's account replaces the values shown for the previous one.
            this.bankNameLabel.Text = outAccount.BankName;
            this.branchNameLabel.Text = outAccount.BranchName;
            this.yokinKindLabel.Text = outAccount.YokinKindName;
            this.yokinKindAccountNOLabel.Text = outAccount.YokinKindAccountNO;
        }

        /// <summary>
        /// 通信状態変更
        /// </summary>
        /// <param name="lineCondition"></param>
        private void Interface_OnLineConditionChanged(string lineCondition)
        {
            // The text from the communication object is shown exactly as given.
            this.lineStatusLabel.Text = lineCondition;
        }

        /// <summary>
        /// Results are stored with the form's execute type and the target's IsBalanceInquiry and
        /// ResultGroupNO before CheckFinish runs, because CheckFinish may close the form.
        /// </summary>
        private void Interface_OnCOMComplete(ComExecuteData resultData, List<DetailRecordBase> detailData, List<BalanceData> balanceData, List<TransferInquiryData> transferInquiryData, COMInterfaceTargetAccount targetAccount)
        {
            //結果データを格納
            ResultData.Update(this.comInterfaceExecuteType, targetAccount, resultData, detailData, balanceData, this.comTarget.IsBalanceInquiry, this.comTarget.ResultGroupNO);
			
			//受信データリストの結果を非表示にし
            this.receiveDataGridView.Visible = false;
			
			//ボタン制御（中止ボタンのみ）
			this.ControlButtonDisplay(DisplayType.Complete);
			this.CheckFinish();
        }

        private void Interface_OnAborted()
        {
        }

        /// <summary>
        /// Finished only asks CheckFinish whether to close, restart or wait.
        /// </summary>
        private void Interface_OnFinished()
        {
            this.CheckFinish();
        }

        /// <summary>
        /// Called when the run needs a decision on a deterrence screen, or reports an error code;
        /// the flags and account data stored here are read later by DeterrenceReply.
        /// </summary>
        private void Interface_OnDeterrence(List<string> screenList, bool doTransferCheck, AutoTransferCheckData accountData, bool passwordError, string errorCode, string errorMessage)
        {
            //メッセージ出力終了、強制的に表示
            this.blinkTimer.Stop();
            // The run now waits for the user, so the blinking stops, the label stays lit and the
            // normal cursor returns.
            this.lineBlinkLabel.Visible = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;

            // Stored so DeterrenceReply, run later from the OK button or directly below, knows
            // whether to write the operation log.
            this.doTransferCheck = doTransferCheck;
            this.autoTransferAccountData = new AutoTransferCheckData();
            this.autoTransferAccountData = accountData;
            
            //拒否画面（04）、エラープロンプト（07）を受けた場合
            if (errorCode == "04" || errorCode == "07")
            {
                // For "04" and "07" only the abort button is shown and the grid is not refreshed,
                // so the run can only be ended with AbortButton_Click.
                this.ControlButtonDisplay(DisplayType.DeterrenceError);
            }
            else
            {
                //受信データ一覧を更新
                DataTable screenListTable = new DataTable();
                // The table has two string columns and page numbers start at 1; three screens give
                // rows "1", "2" and "3", and an empty list gives an empty grid that is still made
                // visible.
                DataColumn pageNOColumn = new DataColumn("Page_NO", Type.GetType("System.String"));
                DataColumn comDataColumn = new DataColumn("COM_Data", Type.GetType("System.String"));
                screenListTable.Columns.AddRange(new DataColumn[] { pageNOColumn, comDataColumn });
                int pageIndex = 1;
                foreach (string screenData in screenList)
                {
                    screenListTable.Rows.Add(new Object[] { pageIndex.ToString(), screenData });
                    pageIndex++;
                }

                this.receiveDataGridView.DataSource = screenListTable;
                this.receiveDataGridView.Visible = true;
                this.ControlButtonDisplay(DisplayType.Deterrence);
            }

            // When both doTransferCheck and passwordError are set, the inquiry password is asked
            // for at once and the reply is sent without waiting for the OK button; cancelling the
            // dialog sends an empty password.
            if (this.doTransferCheck == true)
            {
                if (passwordError == true)
                {
                    string inquiryPassowrd = "";
                    using (PBSCOMPasswordForm form = new PBSCOMPasswordForm(PBSCOMPasswordForm.PasswordType.Inquiry))
                    {
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            inquiryPassowrd = form.EnterdPassword;
                        }
                    }
                    DeterrenceReply(inquiryPassowrd);
                    // Returning here skips the warning switch below, so no error message is shown
                    // on this path.
                    return;
                }
            }

            // "00" and "13" show nothing, each listed code shows its fixed warning, and any other
            // code shows the code and errorMessage; for example "99" with "abc" gives
            // "W0031:\nエラー：99\nabc". A null code also passes this check and reaches the default
            // case.
            if (errorCode != "")
            {
                switch (errorCode)
                {
                    case "00":       //正常
                    case "13":
                        break;

                    case "01":         //通信異常
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0019:\n通信異常"));
                        PBSMessageBox.ShowWarning(this, "W0019:\n通信異常");
                        break;

                    case "02":             //手順異常
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0020:\n手順異常"));
                        PBSMessageBox.ShowWarning(this, "W0020:\n手順異常");
                        break;

                    case "03":   //拒否画面
                    case "04":   //拒否画面
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0021:\n拒否画面"));
                        PBSMessageBox.ShowWarning(this, "W0021:\n拒否画面");
                        break;

                    case "05":             //受信データエラー
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0022:\n受信データエラー"));
                        PBSMessageBox.ShowWarning(this, "W0022:\n受信データエラー");
                        break;

                    case "06":  //暗証誤り
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0023:\n暗証誤り"));
                        PBSMessageBox.ShowWarning(this, "W0023:\n暗証誤り");
                        break;

                    case "07":  //エラープロンプト受信
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0024:\nエラープロンプト受信"));
                        PBSMessageBox.ShowWarning(this, "W0024:\nエラープロンプト受信");
                        break;

                    case "08":    //手順相違
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0025:\n手順相違"));
                        PBSMessageBox.ShowWarning(this, "W0025:\n手順相違");
                        break;

                    case "09":      //受信ファイル障害
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0026:\n受信ファイル障害"));
                        PBSMessageBox.ShowWarning(this, "W0026:\n受信ファイル障害");
                        break;

                    case "10":  //サービスコードエラー
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0027:\nサービスコードエラー"));
                        PBSMessageBox.ShowWarning(this, "W0027:\nサービスコードエラー");
                        break;

                    case "11":          //照会中強制終了
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0028:\n照会中強制終了"));
                        PBSMessageBox.ShowWarning(this, "W0028:\n照会中強制終了");
                        break;

                    case "12":        //振込振替中止
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0029:\n振込振替中止"));
                        PBSMessageBox.ShowWarning(this, "W0029:\n振込振替中止");
                        break;

                    case "14":  //再実行可能エラープロンプト受信
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0030:\n再実行可能エラープロンプト受信"));
                        PBSMessageBox.ShowWarning(this, "W0030:\n再実行可能エラープロンプト受信");
                        break;

                    default:
                        string warningMessage = string.Format("W0031:\nエラー：{0}\n{1}", errorCode, errorMessage);
                        COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", warningMessage));
                        PBSMessageBox.ShowWarning(this, warningMessage);
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the received screens for a final check before the run continues; the steps match
        /// the deterrence branch, but only the OK button is offered.
        /// </summary>
        private void Interface_OnResultConfirm(List<string> screenList)
        {
            //メッセージ出力終了、強制的に表示
            this.blinkTimer.Stop();
            this.lineBlinkLabel.Visible = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;

            //受信データ一覧を更新
            DataTable screenListTable = new DataTable();
            DataColumn pageNOColumn = new DataColumn("Page_NO", Type.GetType("System.String"));
            DataColumn comDataColumn = new DataColumn("COM_Data", Type.GetType("System.String"));
            screenListTable.Columns.AddRange(new DataColumn[] { pageNOColumn, comDataColumn });

            int pageIndex = 1;
            foreach (string screenData in screenList)
            {
                screenListTable.Rows.Add(new Object[] { pageIndex.ToString(), screenData });
                pageIndex++;
            }

            this.receiveDataGridView.DataSource = screenListTable;
            this.receiveDataGridView.Visible = true;
            this.ControlButtonDisplay(DisplayType.ResultConfirm);

            // Focus moves to the single visible button, so the user can answer without using the
            // mouse.
            this.ResultConfirmOKButton.Focus();
        }

        /// <summary>
        /// Decides which password dialogs Confirm will show: ApprovalPasswordDIV "0" with minLen 1
        /// or more needs the approval password, "0" with minLen 0 does not, and any other value
        /// never does; ServiceCD1 "8600" needs the confirm password.
        /// </summary>
        private void Interface_OnConfirm(List<string> screenList, int minLen, int maxLen, COMData targetComData)
        {
            //メッセージ出力終了、強制的に表示
            this.blinkTimer.Stop();
            this.lineBlinkLabel.Visible = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;

            //取引先で発行した承認暗証番号の入力が必要かどうか
            if (targetComData.OutAccount.ApprovalPasswordDIV == "0")
            {
                // 最小桁数が1以上の場合は入力する。
                if (minLen >= 1)
                {
                    this.isApprovalPassword = true;
                }
                else
                {
                    this.isApprovalPassword = false;
                }
            }
            else
            {
                this.isApprovalPassword = false;
            }

            // 8600サービスの場合には確認暗証を入力させる。
            if (targetComData.ServiceCD1 == "8600")
            {
                this.isConfirmPassword = true;
            }
            else
            {
                this.isConfirmPassword = false;
            }

            //受信データ一覧を更新
            DataTable screenListTable = new DataTable();
            DataColumn pageNOColumn = new DataColumn("Page_NO", Type.GetType("System.String"));
            DataColumn comDataColumn = new DataColumn("COM_Data", Type.GetType("System.String"));
            screenListTable.Columns.AddRange(new DataColumn[] { pageNOColumn, comDataColumn });

            int pageIndex = 1;
            foreach (string screenData in screenList)
            {
                screenListTable.Rows.Add(new Object[] { pageIndex.ToString(), screenData });
                pageIndex++;
            }

            this.receiveDataGridView.DataSource = screenListTable;
            this.receiveDataGridView.Visible = true;
            // The length limits are kept for the approval dialog, and passwordError is cleared so
            // a wrong approval password on an earlier screen does not force the dialog on this
            // one.
            this.minLen = minLen;
            this.maxLen = maxLen;
            this.passwordError = false;

            //自動依頼モードを確認（（"0"：なし、"1"：あり））
            if (this.autoMode == "1")
            {
                //自動依頼
                this.autoConfirmTimer.Start();
            }

            // The buttons are shown and enabled in both modes; in auto mode the timer started
            // above sends reply 1 after 3 seconds unless a click stops it first.
            this.ControlButtonDisplay(DisplayType.Confirm);
            this.confirmButton.Focus();
        }

        /// <summary>
        /// Called when the communication object rejects a confirm reply; errorType 1 reports a
        /// wrong confirm password, and 2 reports a wrong approval password.
        /// </summary>
        private void Interface_OnConfirmReplyNG(int errorType)
        {
            //メッセージ出力終了、強制的に表示
            this.blinkTimer.Stop();
            this.lineBlinkLabel.Visible = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;            
            
            if (errorType == 1)
            {
                COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0001:\n確認暗証番号が誤っています。"));
                PBSMessageBox.ShowWarning(this, "W0001:\n確認暗証番号が誤っています。");
            }
            else if (errorType == 2)
            {
                COMInterfaceLog.WriteDebugLog(string.Format("メッセージ出力:[{0}]", "W0002:\n承認暗証番号が誤っています。"));
                PBSMessageBox.ShowWarning(this, "W0002:\n承認暗証番号が誤っています。");
                // This makes the next Confirm(1) ask for the approval password even when
                // Interface_OnConfirm did not require it.
                this.passwordError = true;
            }
            
            // Any other errorType shows no warning but still brings back the enabled confirm pair;
            // the auto-confirm timer is not restarted, so the next reply must be given by hand.
            this.ControlButtonDisplay(DisplayType.Confirm);
            this.confirmButton.Focus();
        }

        /// <summary>
        /// 通信件数の変更に伴って画面に情報をつめる。
        /// </summary>
        private void Interface_OnChangeCOMCount()
        {
            // The grid is hidden at each count change so screens from the previous target are not
            // shown for the next one; the labels then read as "index / total 件".
            this.receiveDataGridView.Visible = false;
            this.communicatedCountLabel.Text = this.communicationObject.COMTargetIndex.ToString();
            this.comAllCountLabel.Text = this.communicationObject.ComAllAccount.ToString();
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components and the three timers are disposed here. The timers are fields and are not
            // part of components.
            if (disposing)
            {
                // Disposing the timers also stops them, so no Tick handler runs on a disposed
                // form.
                this.dateTimeUpdateTimer.Dispose();
                this.blinkTimer.Dispose();
                this.autoConfirmTimer.Dispose();
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.lineBlinkLabel = new PBS_UIControl.PBSLabel();
            this.comServiceLabel = new PBS_UIControl.PBSLabel();
            this.lineStatusLabel = new PBS_UIControl.PBSLabel();
            this.accountInfoGroupBox = new PBS_UIControl.PBSGroupBox();
            this.branchNameLabel = new PBS_UIControl.PBSLabel();
            this.yokinKindAccountNOLabel = new PBS_UIControl.PBSLabel();
            this.yokinKindAccountNOTitleLabel = new PBS_UIControl.PBSLabel();
            this.branchNameTitleLabel = new PBS_UIControl.PBSLabel();
            this.bankNameLabel = new PBS_UIControl.PBSLabel();
            this.yokinKindLabel = new PBS_UIControl.PBSLabel();
            this.yokinKindTitleLabel = new PBS_UIControl.PBSLabel();
            this.bankNameTitleLabel = new PBS_UIControl.PBSLabel();
            this.timeGroupBox = new PBS_UIControl.PBSGroupBox();
            this.timerLabel = new PBS_UIControl.PBSLabel();
            this.weekdayLabel = new PBS_UIControl.PBSLabel();
            this.timeTitleLabel = new PBS_UIControl.PBSLabel();
            this.countGroupBox = new PBS_UIControl.PBSGroupBox();
            this.comAllCountLabel = new PBS_UIControl.PBSLabel();
            this.communicatedCountLabel = new PBS_UIControl.PBSLabel();
            this.slashLabel = new PBS_UIControl.PBSLabel();
            this.autoModeLabel = new PBS_UIControl.PBSLabel();
            this.ResultConfirmOKButton = new PBS_UIControl.PBSButton();
            this.blinkPanel = new PBS_UIControl.PBSPanel();
            this.receiveDataGridView = new PBS_UIControl.PBSDataGridView();
            this.DeterrenceOKButton = new PBS_UIControl.PBSButton();
            this.DeterrenceAbortButton = new PBS_UIControl.PBSButton();
            this.confirmButton = new PBS_UIControl.PBSButton();
            this.unConfirmButton = new PBS_UIControl.PBSButton();
            this.abortButton = new PBS_UIControl.PBSButton();
            this.pbsLabel1 = new PBS_UIControl.PBSLabel();
            this.accountInfoGroupBox.SuspendLayout();
            this.timeGroupBox.SuspendLayout();
            this.countGroupBox.SuspendLayout();
            this.blinkPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiveDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lineBlinkLabel
            // 
            this.lineBlinkLabel.BackColor = System.Drawing.Color.Red;
            this.lineBlinkLabel.Location = new System.Drawing.Point(-2, 0);
            this.lineBlinkLabel.Name = "lineBlinkLabel";
            this.lineBlinkLabel.Size = new System.Drawing.Size(34, 32);
            this.lineBlinkLabel.TabIndex = 0;
            // 
            // comServiceLabel
            // 
            this.comServiceLabel.AutoSize = true;
            this.comServiceLabel.Location = new System.Drawing.Point(68, 19);
            this.comServiceLabel.Name = "comServiceLabel";
            this.comServiceLabel.Size = new System.Drawing.Size(167, 13);
            this.comServiceLabel.TabIndex = 1;
            this.comServiceLabel.Text = "振込振替の予約取消 実施中";
            // 
            // lineStatusLabel
            // 
            this.lineStatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lineStatusLabel.Location = new System.Drawing.Point(498, 19);
            this.lineStatusLabel.Name = "lineStatusLabel";
            this.lineStatusLabel.Size = new System.Drawing.Size(213, 19);
            this.lineStatusLabel.TabIndex = 2;
            this.lineStatusLabel.Text = "データ送受信中";
            this.lineStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // accountInfoGroupBox
            // 
            this.accountInfoGroupBox.Controls.Add(this.branchNameLabel);
            this.accountInfoGroupBox.Controls.Add(this.yokinKindAccountNOLabel);
            this.accountInfoGroupBox.Controls.Add(this.yokinKindAccountNOTitleLabel);
            this.accountInfoGroupBox.Controls.Add(this.branchNameTitleLabel);
            this.accountInfoGroupBox.Controls.Add(this.bankNameLabel);
            this.accountInfoGroupBox.Controls.Add(this.yokinKindLabel);
            this.accountInfoGroupBox.Controls.Add(this.yokinKindTitleLabel);
            this.accountInfoGroupBox.Controls.Add(this.bankNameTitleLabel);
            this.accountInfoGroupBox.Location = new System.Drawing.Point(14, 74);
            this.accountInfoGroupBox.Name = "accountInfoGroupBox";
            this.accountInfoGroupBox.Size = new System.Drawing.Size(703, 89);
            this.accountInfoGroupBox.TabIndex = 3;
            this.accountInfoGroupBox.TabStop = false;
            this.accountInfoGroupBox.Text = "取引口座情報";
            // 
            // branchNameLabel
            // 
            this.branchNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.branchNameLabel.Location = new System.Drawing.Point(419, 26);
            this.branchNameLabel.Name = "branchNameLabel";
            this.branchNameLabel.Size = new System.Drawing.Size(129, 15);
            this.branchNameLabel.TabIndex = 6;
            this.branchNameLabel.Text = "WWWWWWWWWWWW";
            // 
            // yokinKindAccountNOLabel
            // 
            this.yokinKindAccountNOLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.yokinKindAccountNOLabel.Location = new System.Drawing.Point(486, 56);
            this.yokinKindAccountNOLabel.Name = "yokinKindAccountNOLabel";
            this.yokinKindAccountNOLabel.Size = new System.Drawing.Size(72, 15);
            this.yokinKindAccountNOLabel.TabIndex = 5;
            this.yokinKindAccountNOLabel.Text = "999999999";
            this.yokinKindAccountNOLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yokinKindAccountNOTitleLabel
            // 
            this.yokinKindAccountNOTitleLabel.AutoSize = true;
            this.yokinKindAccountNOTitleLabel.Location = new System.Drawing.Point(358, 57);
            this.yokinKindAccountNOTitleLabel.Name = "yokinKindAccountNOTitleLabel";
            this.yokinKindAccountNOTitleLabel.Size = new System.Drawing.Size(118, 13);
            this.yokinKindAccountNOTitleLabel.TabIndex = 3;
            this.yokinKindAccountNOTitleLabel.Text = "預金種別口座番号：";
            this.yokinKindAccountNOTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // branchNameTitleLabel
            // 
            this.branchNameTitleLabel.AutoSize = true;
            this.branchNameTitleLabel.Location = new System.Drawing.Point(358, 27);
            this.branchNameTitleLabel.Name = "branchNameTitleLabel";
            this.branchNameTitleLabel.Size = new System.Drawing.Size(53, 13);
            this.branchNameTitleLabel.TabIndex = 4;
            this.branchNameTitleLabel.Text = "支店名：";
            this.branchNameTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bankNameLabel
            // 
            this.bankNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bankNameLabel.Location = new System.Drawing.Point(109, 26);
            this.bankNameLabel.Name = "bankNameLabel";
            this.bankNameLabel.Size = new System.Drawing.Size(129, 15);
            this.bankNameLabel.TabIndex = 2;
            this.bankNameLabel.Text = "WWWWWWWWWWWW";
            // 
            // yokinKindLabel
            // 
            this.yokinKindLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.yokinKindLabel.Location = new System.Drawing.Point(109, 56);
            this.yokinKindLabel.Name = "yokinKindLabel";
            this.yokinKindLabel.Size = new System.Drawing.Size(109, 15);
            this.yokinKindLabel.TabIndex = 1;
            this.yokinKindLabel.Text = "WWWWWWWWWW";
            this.yokinKindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yokinKindTitleLabel
            // 
            this.yokinKindTitleLabel.AutoSize = true;
            this.yokinKindTitleLabel.Location = new System.Drawing.Point(24, 57);
            this.yokinKindTitleLabel.Name = "yokinKindTitleLabel";
            this.yokinKindTitleLabel.Size = new System.Drawing.Size(66, 13);
            this.yokinKindTitleLabel.TabIndex = 0;
            this.yokinKindTitleLabel.Text = "預金種別：";
            // 
            // bankNameTitleLabel
            // 
            this.bankNameTitleLabel.AutoSize = true;
            this.bankNameTitleLabel.Location = new System.Drawing.Point(24, 27);
            this.bankNameTitleLabel.Name = "bankNameTitleLabel";
            this.bankNameTitleLabel.Size = new System.Drawing.Size(79, 13);
            this.bankNameTitleLabel.TabIndex = 0;
            this.bankNameTitleLabel.Text = "金融機関名：";
            // 
            // timeGroupBox
            // 
            this.timeGroupBox.Controls.Add(this.timerLabel);
            this.timeGroupBox.Controls.Add(this.weekdayLabel);
            this.timeGroupBox.Controls.Add(this.timeTitleLabel);
            this.timeGroupBox.Location = new System.Drawing.Point(574, 207);
            this.timeGroupBox.Name = "timeGroupBox";
            this.timeGroupBox.Size = new System.Drawing.Size(143, 99);
            this.timeGroupBox.TabIndex = 5;
            this.timeGroupBox.TabStop = false;
            // 
            // timerLabel
            // 
            this.timerLabel.Location = new System.Drawing.Point(20, 44);
            this.timerLabel.Name = "timerLabel";
            this.timerLabel.Size = new System.Drawing.Size(107, 13);
            this.timerLabel.TabIndex = 2;
            this.timerLabel.Text = "99 ： 99 ：99";
            this.timerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // weekdayLabel
            // 
            this.weekdayLabel.Location = new System.Drawing.Point(54, 78);
            this.weekdayLabel.Name = "weekdayLabel";
            this.weekdayLabel.Size = new System.Drawing.Size(37, 13);
            this.weekdayLabel.TabIndex = 1;
            this.weekdayLabel.Text = "SAT";
            this.weekdayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timeTitleLabel
            // 
            this.timeTitleLabel.AutoSize = true;
            this.timeTitleLabel.Location = new System.Drawing.Point(55, 18);
            this.timeTitleLabel.Name = "timeTitleLabel";
            this.timeTitleLabel.Size = new System.Drawing.Size(35, 13);
            this.timeTitleLabel.TabIndex = 0;
            this.timeTitleLabel.Text = "TIME";
            this.timeTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // countGroupBox
            // 
            this.countGroupBox.Controls.Add(this.pbsLabel1);
            this.countGroupBox.Controls.Add(this.comAllCountLabel);
            this.countGroupBox.Controls.Add(this.communicatedCountLabel);
            this.countGroupBox.Controls.Add(this.slashLabel);
            this.countGroupBox.Location = new System.Drawing.Point(574, 341);
            this.countGroupBox.Name = "countGroupBox";
            this.countGroupBox.Size = new System.Drawing.Size(143, 45);
            this.countGroupBox.TabIndex = 6;
            this.countGroupBox.TabStop = false;
            // 
            // comAllCountLabel
            // 
            this.comAllCountLabel.Location = new System.Drawing.Point(76, 19);
            this.comAllCountLabel.Name = "comAllCountLabel";
            this.comAllCountLabel.Size = new System.Drawing.Size(28, 13);
            this.comAllCountLabel.TabIndex = 2;
            this.comAllCountLabel.Text = "999";
            // 
            // communicatedCountLabel
            // 
            this.communicatedCountLabel.Location = new System.Drawing.Point(19, 19);
            this.communicatedCountLabel.Name = "communicatedCountLabel";
            this.communicatedCountLabel.Size = new System.Drawing.Size(28, 13);
            this.communicatedCountLabel.TabIndex = 2;
            this.communicatedCountLabel.Text = "999";
            this.communicatedCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // slashLabel
            // 
            this.slashLabel.AutoSize = true;
            this.slashLabel.Location = new System.Drawing.Point(55, 19);
            this.slashLabel.Name = "slashLabel";
            this.slashLabel.Size = new System.Drawing.Size(14, 13);
            this.slashLabel.TabIndex = 1;
            this.slashLabel.Text = "/";
            this.slashLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // autoModeLabel
            // 
            this.autoModeLabel.AutoSize = true;
            this.autoModeLabel.ForeColor = System.Drawing.Color.Red;
            this.autoModeLabel.Location = new System.Drawing.Point(580, 417);
            this.autoModeLabel.Name = "autoModeLabel";
            this.autoModeLabel.Size = new System.Drawing.Size(131, 13);
            this.autoModeLabel.TabIndex = 7;
            this.autoModeLabel.Text = "自動依頼モード設定中";
            this.autoModeLabel.Visible = false;
            // 
            // ResultConfirmOKButton
            // 
            this.ResultConfirmOKButton.Location = new System.Drawing.Point(607, 459);
            this.ResultConfirmOKButton.Name = "ResultConfirmOKButton";
            this.ResultConfirmOKButton.Size = new System.Drawing.Size(76, 35);
            this.ResultConfirmOKButton.TabIndex = 8;
            this.ResultConfirmOKButton.Text = "ＯＫ";
            this.ResultConfirmOKButton.UseVisualStyleBackColor = true;
            this.ResultConfirmOKButton.Click += new System.EventHandler(this.ResultConfirmOKButton_Click);
            // 
            // blinkPanel
            // 
            this.blinkPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.blinkPanel.Controls.Add(this.lineBlinkLabel);
            this.blinkPanel.Location = new System.Drawing.Point(14, 9);
            this.blinkPanel.Name = "blinkPanel";
            this.blinkPanel.Size = new System.Drawing.Size(34, 34);
            this.blinkPanel.TabIndex = 9;
            // 
            // receiveDataGridView
            // 
            this.receiveDataGridView.AllowSort = true;
            this.receiveDataGridView.AllowUserToAddRows = false;
            this.receiveDataGridView.AllowUserToDeleteRows = false;
            this.receiveDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.receiveDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.receiveDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.receiveDataGridView.DefaultCellStyle = dataGridViewCellStyle;
            this.receiveDataGridView.EnableHeadersVisualStyles = false;
            this.receiveDataGridView.Location = new System.Drawing.Point(14, 172);
            this.receiveDataGridView.Name = "receiveDataGridView";
            this.receiveDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.receiveDataGridView.RowTemplate.Height = 21;
            this.receiveDataGridView.Size = new System.Drawing.Size(542, 335);
            this.receiveDataGridView.TabIndex = 10;
            // 
            // DeterrenceOKButton
            // 
            this.DeterrenceOKButton.Location = new System.Drawing.Point(564, 458);
            this.DeterrenceOKButton.Name = "DeterrenceOKButton";
            this.DeterrenceOKButton.Size = new System.Drawing.Size(76, 35);
            this.DeterrenceOKButton.TabIndex = 8;
            this.DeterrenceOKButton.Text = "ＯＫ";
            this.DeterrenceOKButton.UseVisualStyleBackColor = true;
            this.DeterrenceOKButton.Click += new System.EventHandler(this.DeterrenceOKButton_Click);
            // 
            // DeterrenceAbortButton
            // 
            this.DeterrenceAbortButton.Location = new System.Drawing.Point(653, 458);
            this.DeterrenceAbortButton.Name = "DeterrenceAbortButton";
            this.DeterrenceAbortButton.Size = new System.Drawing.Size(76, 35);
            this.DeterrenceAbortButton.TabIndex = 8;
            this.DeterrenceAbortButton.Text = "中止";
            this.DeterrenceAbortButton.UseVisualStyleBackColor = true;
            this.DeterrenceAbortButton.Click += new System.EventHandler(this.DeterrenceAbortButton_Click);
            // 
            // confirmButton
            // 
            this.confirmButton.Location = new System.Drawing.Point(564, 458);
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Size = new System.Drawing.Size(76, 35);
            this.confirmButton.TabIndex = 11;
            this.confirmButton.Text = "依頼";
            this.confirmButton.UseVisualStyleBackColor = true;
            this.confirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
            // 
            // unConfirmButton
            // 
            this.unConfirmButton.Location = new System.Drawing.Point(653, 458);
            this.unConfirmButton.Name = "unConfirmButton";
            this.unConfirmButton.Size = new System.Drawing.Size(76, 35);
            this.unConfirmButton.TabIndex = 12;
            this.unConfirmButton.Text = "取消";
            this.unConfirmButton.UseVisualStyleBackColor = true;
            this.unConfirmButton.Click += new System.EventHandler(this.UnConfirmButton_Click);
            // 
            // abortButton
            // 
            this.abortButton.Location = new System.Drawing.Point(607, 458);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(76, 35);
            this.abortButton.TabIndex = 13;
            this.abortButton.Text = "中止";
            this.abortButton.UseVisualStyleBackColor = true;
            this.abortButton.Click += new System.EventHandler(this.AbortButton_Click);
            // 
            // pbsLabel1
            // 
            this.pbsLabel1.AutoSize = true;
            this.pbsLabel1.Location = new System.Drawing.Point(107, 19);
            this.pbsLabel1.Name = "pbsLabel1";
            this.pbsLabel1.Size = new System.Drawing.Size(20, 13);
            this.pbsLabel1.TabIndex = 3;
            this.pbsLabel1.Text = "件";
            // 
            // COMInterfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 517);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.unConfirmButton);
            this.Controls.Add(this.confirmButton);
            this.Controls.Add(this.receiveDataGridView);
            this.Controls.Add(this.DeterrenceAbortButton);
            this.Controls.Add(this.DeterrenceOKButton);
            this.Controls.Add(this.ResultConfirmOKButton);
            this.Controls.Add(this.autoModeLabel);
            this.Controls.Add(this.countGroupBox);
            this.Controls.Add(this.timeGroupBox);
            this.Controls.Add(this.accountInfoGroupBox);
            this.Controls.Add(this.lineStatusLabel);
            this.Controls.Add(this.comServiceLabel);
            this.Controls.Add(this.blinkPanel);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "COMInterfaceForm";
            this.Text = "通信中画面";
            this.Shown += new System.EventHandler(this.COMInterfaceForm_Shown);
            this.accountInfoGroupBox.ResumeLayout(false);
            this.accountInfoGroupBox.PerformLayout();
            this.timeGroupBox.ResumeLayout(false);
            this.timeGroupBox.PerformLayout();
            this.countGroupBox.ResumeLayout(false);
            this.countGroupBox.PerformLayout();
            this.blinkPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.receiveDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The red square that BlinkTimer_Tick switches on and off; handlers that wait for input
        /// leave it steadily visible.
        /// </summary>
        private PBS_UIControl.PBSLabel lineBlinkLabel;
        private PBS_UIControl.PBSLabel comServiceLabel;
        private PBS_UIControl.PBSLabel lineStatusLabel;
        private PBS_UIControl.PBSGroupBox accountInfoGroupBox;
        private PBS_UIControl.PBSLabel yokinKindTitleLabel;
        private PBS_UIControl.PBSLabel bankNameTitleLabel;
        private PBS_UIControl.PBSLabel yokinKindLabel;
        private PBS_UIControl.PBSLabel branchNameLabel;
        private PBS_UIControl.PBSLabel yokinKindAccountNOLabel;
        private PBS_UIControl.PBSLabel yokinKindAccountNOTitleLabel;
        private PBS_UIControl.PBSLabel branchNameTitleLabel;
        private PBS_UIControl.PBSLabel bankNameLabel;
        private PBS_UIControl.PBSGroupBox timeGroupBox;
        private PBS_UIControl.PBSLabel timeTitleLabel;
        private PBS_UIControl.PBSLabel weekdayLabel;
        private PBS_UIControl.PBSLabel timerLabel;
        private PBS_UIControl.PBSGroupBox countGroupBox;
        /// <summary>
        /// Shows ComAllAccount from the communication object, the number to the right of the slash.
        /// </summary>
        private PBS_UIControl.PBSLabel comAllCountLabel;
        /// <summary>
        /// Shows COMTargetIndex from the communication object, the number to the left of the slash.
        /// </summary>
        private PBS_UIControl.PBSLabel communicatedCountLabel;
        private PBS_UIControl.PBSLabel slashLabel;
        private PBS_UIControl.PBSLabel autoModeLabel;
        private PBS_UIControl.PBSButton ResultConfirmOKButton;
        private PBS_UIControl.PBSPanel blinkPanel;
        /// <summary>
        /// Filled with a two-column table of received screens by the Deterrence, Confirm and
        /// ResultConfirm handlers, and hidden on completion and on each count change.
        /// </summary>
        private PBS_UIControl.PBSDataGridView receiveDataGridView;
        /// <summary>
        /// The deterrence OK and abort buttons sit at the same positions as the confirm and cancel
        /// buttons, and the abort and result OK buttons overlap in the same way, so
        /// ControlButtonDisplay shows only one of these sets at a time.
        /// </summary>
        private PBS_UIControl.PBSButton DeterrenceOKButton;
        private PBS_UIControl.PBSButton DeterrenceAbortButton;
        private PBS_UIControl.PBSButton confirmButton;
        private PBS_UIControl.PBSButton unConfirmButton;
        private PBS_UIControl.PBSButton abortButton;
        /// <summary>
        /// Displays the counter unit after the total count.
        /// </summary>
        private PBS_UIControl.PBSLabel pbsLabel1;

		#endregion
	}
}
