/*
 * Runs one individual communication session. It builds a communication object of the HU or SPC
 * kind, subscribes to its events, and runs requests while the calling thread polls shared
 * properties. A caller first uses CreateConnection, then EachCOMExecuteProcess, which resets the
 * shared result fields, starts the request and loops on DoEventsSleep until ProcessResult leaves
 * None. Each event from the communication object starts a background thread that swaps the
 * progress form for a result form, waits for the user's answer by polling that form, replies to
 * the communication object, and finally sets ProcessResult, which releases the waiting caller.
 * Completed results are written to manage and detail tables in one transaction per result, and
 * each manage table is cut back to its newest 100 rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using COMIF;
using TorreVan;
using PBS_UIApplication;
using PBS_UIBase;

namespace PBS_EachCOM
{
    /// <summary>
    /// Implements IDisposable so that Dispose releases the communication object. The fields below
    /// are shared between the thread that waits in the polling loops and the background threads
    /// started by the communication object's events. Three lock objects split that sharing: lockObj
    /// for the properties, lockObjCommForm for the progress form field, and lockObjCommLog for the
    /// communication log import.
    /// </summary>
    internal class EachCOMConnection : IDisposable
    {
        // エラーメッセージ
        // E0005:
        // 振込振替結果データまたは、取引明細内容データ、残高データ
        // のデータ区分に設定されていないデータが存在する場合はエラー設定
        private const string ERR_MESSAGE05 = "不明データが存在します。通信エラーリストで確認してください。";

        // E0011:
        // 照会中に強制終了された場合にエラー設定
        private const string ERR_MESSAGE11 = "照会中に強制終了されました。";

        #region メンバ変数

        // 業務実行データ
        private ComExecuteData comExecuteData = null;

        // サービス名
        private string serviceName = "";

        // 個別通信アカウントデータ
        private EachCOMAccountData eachCOMAccountData = null;

        // 通信部
        private IComCommunication communicationObject = null;

        // 結果フォーム
        internal EachResultForm eachResultFormObject = null;

        // 通信設定フォーム
        internal CommunicatingForm communicatingFormObject = null;

        // 通信部インスタンス接続方式
        private COMMethodType commMethodType = EachCOMConnection.COMMethodType.None;

        // 破棄済み検知用フィールド
        private bool disposed = false;

        // 通信日時
        private DateTime comDateTime;

        // 通信設定情報
        private ComSetting comSetting = null;

        // サービスメニューリスト
        private List<string> serviceMenuList = null;

        // 金融機関情報リスト
        private List<BankInformation> bankInformationList = null;

        // 業務実行結果
        private ProcessResultType processResult = EachCOMConnection.ProcessResultType.None;

        // 業務実行状態
        private ProcessStatusType processStatus = EachCOMConnection.ProcessStatusType.None;

        // 処理終了方法
        private EachCOMConnection.ReturnModeType returnMode = EachCOMConnection.ReturnModeType.None;

        // オーナーフォーム
        private Form ownerForm = null;

        // ユーザ部品ロック用オブジェクト
        private object lockObj = new object();

        // 通信設定フォームロック用オブジェクト
        private object lockObjCommForm = new object();

        // 通信ログ用ロック用オブジェクト
        private object lockObjCommLog = new object();

        #endregion

        #region プロパティ

        /// <summary>
        /// サービスメニューリスト
        /// </summary>
        internal List<string> ServiceMenuList
        {
            // Every property in this region copies its field under lockObj, so a thread polling
            // the value and a background thread writing it each see a whole value. The lock covers
            // only the single read or write. Any check-then-act sequence built on these
            // properties, such as the polling loops, is not atomic.
            get
            {
                List<string> val;
                lock (lockObj)
                {
                    val = serviceMenuList;
                }
                return val;
            }
            // Written by the service-menu event handler, which stores the list first and only then
            // sets ProcessResult to Complete. The caller's polling loop therefore always finds the
            // list already in place once its wait ends. The reference is stored as given and is
            // not copied.
            set
            {
                lock (lockObj)
                {
                    serviceMenuList = value;
                }
            }
        }

        /// <summary>
        /// 金融機関情報リスト
        /// </summary>
        internal List<BankInformation> BankInformationList
        {
            // Filled by the bank-information event handler, in the same order as the service menu:
            // the list first, then a Complete result. A caller that finishes its polling loop can
            // read the list right away.
            get
            {
                List<BankInformation> val;
                lock (lockObj)
                {
                    val = bankInformationList;
                }
                return val;
            }
            set
            {
                lock (lockObj)
                {
                    bankInformationList = value;
                }
            }
        }

        /// <summary>
        /// 業務実行結果
        /// </summary>
        internal ProcessResultType ProcessResult
        {
            // ProcessResult is the signal every polling loop waits on. EachCOMExecuteProcess and
            // EachCOMFinish reset it to None and loop until an event handler or a background
            // thread stores Complete, Abort or Error. Writing any value other than None from any
            // thread ends the current wait.
            get
            {
                ProcessResultType val;
                lock (lockObj)
                {
                    val = processResult;
                }
                return val;
            }
            // Writers include BackgroundDisplayResult, BackgroundDisplayResultCancel,
            // BackgroundDisplayDeterrence, BackgroundDisplayResultConfirm, BackgroundFinish,
            // BackgroundAbortReply and the two list handlers. Each writer sets the value last in
            // its path, so that data the caller reads afterwards is already stored.
            set
            {
                lock (lockObj)
                {
                    processResult = value;
                }
            }
        }

        /// <summary>
        /// 業務実行状態
        /// </summary>
        internal ProcessStatusType ProcessStatus
        {
            // Holds the user's answer on the confirmation screen. BackgroundWaitConfirm sets
            // ConfirmYes or ConfirmNo before it sends the reply. OnDisplayResult reads it to
            // choose the cancel path on ConfirmNo. The deterrence and result-confirm paths treat
            // any value other than None as a sign that the run should end.
            get
            {
                ProcessStatusType val;
                lock (lockObj)
                {
                    val = processStatus;
                }
                return val;
            }
            set
            {
                lock (lockObj)
                {
                    processStatus = value;
                }
            }
        }

        /// <summary>
        /// 処理終了方法
        /// </summary>
        internal ReturnModeType ReturnMode
        {
            // Copied from the result form once the user chooses how to leave the result screen,
            // and always before Complete is set. Both EachCOMExecuteProcess overloads clear it to
            // None before they start a request, so a value left from an earlier run is not
            // mistaken for a new choice.
            get
            {
                ReturnModeType val;
                lock (lockObj)
                {
                    val = returnMode;
                }
                return val;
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
        /// オーナーフォーム
        /// </summary>
        internal Form OwnerForm
        {
            // Used as the owner of every result form, passed to the SPC communication object,
            // shown under the progress form, and used with Invoke when the password dialog must be
            // opened from a background thread. It must therefore be set before CreateConnection
            // for SPC and before any of those paths run.
            get
            {
                Form val;
                lock (lockObj)
                {
                    val = ownerForm;
                }
                return val;
            }
            set
            {
                lock (lockObj)
                {
                    ownerForm = value;
                }
            }
        }

        /// <summary>
        /// 業務実行データ
        /// </summary>
        internal ComExecuteData ComExecuteData
        {
            get
            {
                ComExecuteData val;
                lock (lockObj)
                {
                    val = comExecuteData;
                }
                return val;
            }
            // The setter logs comExecuteData.ToLogString() while it still holds the lock. The
            // value must therefore be non-null, because the log call dereferences the field that
            // was just stored.
            set
            {
                lock (lockObj)
                {
                    comExecuteData = value;

                    StringBuilder msg = new StringBuilder();
                    msg.AppendFormat("【個別通信接続クラスの業務実行データ設定】{0}", comExecuteData.ToLogString());
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, msg.ToString());
                }
            }
        }

        /// <summary>
        /// サービス名
        /// </summary>
        internal string ServiceName
        {
            // Written into the Service_Name column of every manage-table row that the save methods
            // insert for this session.
            get
            {
                string val;
                lock (lockObj)
                {
                    val = serviceName;
                }
                return val;
            }
            set
            {
                lock (lockObj)
                {
                    serviceName = value;
                }
            }
        }

        /// <summary>
        /// 個別通信アカウントデータ
        /// </summary>
        internal EachCOMAccountData EachCOMAccountData
        {
            // COMType, when compared with 0, decides three things: which service codes are saved
            // after a result, which service codes have their result message cleared, and whether
            // changed dial numbers are written to the ini data. The bank, branch, account and
            // subscriber fields fill every manage-table row.
            get
            {
                EachCOMAccountData val;
                lock (lockObj)
                {
                    val = eachCOMAccountData;
                }
                return val;
            }
            set
            {
                lock (lockObj)
                {
                    eachCOMAccountData = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// 個別通信接続クラス
        /// </summary>
        /// <param name="paramEachCOMAccountData">個別通信アカウントデータ</param>
        public EachCOMConnection(EachCOMAccountData paramEachCOMAccountData)
        {
            // Only logs and stores the account data through the locked property. No communication
            // object and no form exist until CreateConnection is called.
            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "【インスタンス生成】: " + this.GetType().Name);
            EachCOMAccountData = paramEachCOMAccountData;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // The standard dispose pattern: the shared cleanup runs with disposing true, then
            // finalization is suppressed because all cleanup is already done.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">ユーザーによる破棄かどうか</param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes every Dispose call after the first one do nothing.
            if (!this.disposed)
            {
                // Only an explicit Dispose releases the communication object. With disposing false
                // nothing is released, but the flag is still set.
                if (disposing)
                {
                    // 通信部を破棄する
                    DestroyCommunicationObject();

                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "【インスタンス破棄】: " + this.GetType().Name);
                }
                disposed = true;
            }
        }

        #region 内部関数

        /// <summary>
        /// 通信部を破棄する 
        /// </summary>
        private void DestroyCommunicationObject()
        {
            // Disposes the communication object if one exists and resets commMethodType to None.
            // The reset is what lets the next CreateConnection build a fresh object instead of
            // returning Exist or Change.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // A null object leaves everything as it is. A second call, for example from
                // Dispose after BackgroundFinish has already destroyed the object, therefore does
                // nothing.
                if (communicationObject != null)
                {
                    communicationObject.Dispose();
                    communicationObject = null;
                    commMethodType = EachCOMConnection.COMMethodType.None;
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "通信部 破棄");
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 通信設定フォームを生成する
        /// </summary>
        private void CreateCommunicatingForm()
        {
            // Builds the progress form only when none exists or the old one was disposed, so
            // repeated calls reuse a form that is still open. The form's abort and parent-close
            // events are wired to this class at creation, and DeleteCommunicatingForm unwires
            // them.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                if ((communicatingFormObject == null) ||
                    (communicatingFormObject.IsDisposed == true))
                {
                    communicatingFormObject = new CommunicatingForm();
                    communicatingFormObject.ExecuteAbortEvent +=
                        new CommunicatingForm.ExecuteAbortEventHandler(EachCOMConnection_ExecuteAbort);
                    communicatingFormObject.ParentFormCloseEvent +=
                        new CommunicatingForm.ParentFormCloseEventHandler(EachCOMConnection_ParentFormClose);
                    // The wait cursor is set once at creation. DeleteCommunicatingForm puts back
                    // the default cursor before it closes the form.
                    communicatingFormObject.Cursor = Cursors.WaitCursor;
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 通信設定フォームを削除する
        /// </summary>
        private void DeleteCommunicatingForm()
        {
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // lockObjCommForm makes closing the form mutually exclusive with
                // OnChangeLineCondition and with WaitForCloseCommForm. Both of those check the
                // same field under this lock, so neither works with a form that is halfway through
                // closing.
                lock (this.lockObjCommForm) {
                    if ((communicatingFormObject != null) &&
                        (communicatingFormObject.IsDisposed == false))
                    {
                        // Both handlers are detached before Close. Any abort or parent-close event
                        // the form raises from here on no longer reaches this object.
                        communicatingFormObject.ParentFormCloseEvent -=
                            new CommunicatingForm.ParentFormCloseEventHandler(EachCOMConnection_ParentFormClose);
                        communicatingFormObject.ExecuteAbortEvent -=
                            new CommunicatingForm.ExecuteAbortEventHandler(EachCOMConnection_ExecuteAbort);
                        // Background threads call this method, so the cursor change is marshalled
                        // to the form's own thread with Invoke when it is needed. Otherwise the
                        // cursor is set directly.
                        if (communicatingFormObject.InvokeRequired == true)
                        {
                            communicatingFormObject.Invoke(new MethodInvoker(delegate() {
                                // カーソルを元に戻す
                                communicatingFormObject.Cursor = Cursors.Default;
                            }));

                        }
                        else
                        {
                            // カーソルを元に戻す
                            communicatingFormObject.Cursor = Cursors.Default;
                        }


                        // Close is then called on the calling thread, and the field is set to
                        // null. Later checks treat a null field and a disposed form alike, so both
                        // mean the form is gone.
                        communicatingFormObject.Close();
                        communicatingFormObject = null;
                    }
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 通信結果フォームを生成する
        /// </summary>
        /// <param name="resultType">結果画面処理方法</param>
        /// <param name="screenList">結果表示画像リスト</param>
        private void CreateEachResultForm(EachResultForm.DisplayResultType resultType, List<string> screenList)
        {
            // The previous result form is always closed first, so eachResultFormObject holds at
            // most one live form. The new form is owned by OwnerForm and shows the given screen
            // images in the given display mode.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                DeleteEachResultForm();
                eachResultFormObject = new EachResultForm(resultType, screenList, OwnerForm);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 通信結果フォームを削除する
        /// </summary>
        private void DeleteEachResultForm()
        {
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try {
                // A null or already disposed form is left untouched. Otherwise the form is closed
                // and the field is cleared, so a later call does nothing.
                if ((eachResultFormObject != null) && (eachResultFormObject.IsDisposed == false)) {
                    eachResultFormObject.Close();
                    eachResultFormObject = null;
                }
            } finally {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }
        #endregion

        #region 戻り値の定義

        /// <summary>
        /// 個別通信接続生成時戻り値
        /// </summary>
        internal enum CreateResultType
        {
            /// <summary>
            /// CreateConnection reports Exist when the requested method is already built and Change
            /// when a different method is built and nothing was altered. It reports Created after
            /// building a new object. Error stays as the value when an exception leaves before
            /// Created is assigned.
            /// </summary>
            Exist = 0,
            Change,
            Created,
            Error = -1
        }

        /// <summary>
        /// 業務実行結果
        /// </summary>
        internal enum ProcessResultType
        {
            /// <summary>
            /// None is the waiting state that the polling loops spin on. Any other value ends a
            /// wait, and only Complete makes the EachCOM methods return true.
            /// </summary>
            None = 0,
            Complete,
            Abort,
            Error
        }

        /// <summary>
        /// 業務実行状態
        /// </summary>
        internal enum ProcessStatusType
        {
            /// <summary>
            /// None means no confirmation answer has been recorded for the current run. ConfirmYes
            /// and ConfirmNo are set only by BackgroundWaitConfirm, from answers 1 and 2.
            /// </summary>
            None = 0,
            ConfirmYes,
            ConfirmNo
        }

        /// <summary>
        /// 処理終了方法
        /// </summary>
        internal enum ReturnModeType
        {
            /// <summary>
            /// The result form fills in these values. None means the user has not yet chosen how to
            /// leave the result screen.
            /// </summary>
            None = 0,
            MainMenu,
            Service,
            Account
        }

        #endregion

        #region 個別通信処理

        /// <summary>
        /// 通信部インスタンス生成
        /// </summary>
        /// <param name="comMethod">通信接続タイプ</param>
        internal CreateResultType CreateConnection(COMMethodType comMethod) {
            // Returns without building anything when an object already exists: Exist if the
            // requested method matches, and Change if it differs. A caller who needs another
            // method must first clear the current object. FinishEachCOMObject or BackgroundFinish
            // do that, and both reset commMethodType to None.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            // Error stays as the result if an exception escapes before Created is assigned. The
            // finally block logs whichever value is current at that moment.
            CreateResultType createResult = CreateResultType.Error;
            try {
                if (commMethodType == COMMethodType.None) {
                    // 初めてCreateConnectionを呼んだ場合
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "通信部 未生成");
                }
                else if (commMethodType != comMethod) {
                    // 通信部インスタンスを生成済の場合は、
                    // 通信部の通信接続方式を変更する場合
                    createResult = CreateResultType.Change;
                    StringBuilder msg = new StringBuilder();
                    msg.AppendFormat("通信部 変更あり[{0}->{1}]", commMethodType, comMethod);
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, msg.ToString());
                    return createResult;
                }
                else {
                    // 通信部の通信接続方式を変更しない場合
                    createResult = CreateResultType.Exist;
                    StringBuilder msg = new StringBuilder();
                    msg.AppendFormat("通信部 変更なし[{0}]", comMethod);
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, msg.ToString());
                    return createResult;
                }

                // 通信部のインスタンスを生成する
                if (comMethod == COMMethodType.HU) {
                    // Settings are loaded by the numeric value of the method, so HU gives the key
                    // "0" and SPC gives "1". For None no settings are loaded, and comSetting keeps
                    // whatever an earlier call stored.
                    comSetting = PBSCOMSettingLoader.Load(((int)COMMethodType.HU).ToString());
                }
                else if (comMethod == COMMethodType.SPC) {
                    comSetting = PBSCOMSettingLoader.Load(((int)COMMethodType.SPC).ToString());
                }

                // This check only logs. A null comSetting is still passed to the communication
                // object's constructor.
                if (comSetting != null) {
                    StringBuilder msg = new StringBuilder();
                    msg.AppendFormat("通信設定情報を取得 [通信接続方式タイプ={0}]", comMethod);
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, msg.ToString());
                }

                // Only HU and SPC build an object. With None, communicationObject stays null, so
                // the event subscriptions below would dereference null.
                if (comMethod == COMMethodType.HU) {
                    // HU方式
                    communicationObject = new HU_COM.HuCommunication(comSetting);
                }
                else if (comMethod == COMMethodType.SPC) {
                    // SPC方式
                    communicationObject = new SPC_COM.SpcCommunication(comSetting, OwnerForm);
                }


                // Recording the method here is what makes later calls return Exist or Change
                // instead of building a second object.
                commMethodType = comMethod;

                StringBuilder msgLog = new StringBuilder();
                msgLog.AppendFormat("通信部 生成[{0}]", comMethod);
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, msgLog.ToString());

                // 通信状況切替イベント
                communicationObject.OnChangeLineCondition +=
                    new ChangeLineConditionEventHandler(EachCOMConnection_OnChangeLineCondition);

                // 結果表示イベント
                communicationObject.OnDisplayResult +=
                    new DisplayResultEventHandler(EachCOMConnection_OnDisplayResult);

                // 確認表示イベント
                communicationObject.OnDisplayConfirm +=
                    new DisplayConfirmEventHandler(EachCOMConnection_OnDisplayConfirm);

                // 抑止確認表示イベント
                communicationObject.OnDisplayDeterrence +=
                    new DisplayDeterrenceEventHandler(EachCOMConnection_OnDisplayDeterrence);

                // 結果確認表示イベント
                communicationObject.OnDisplayResultConfirm +=
                    new DisplayResultConfirmEventHandler(EachCOMConnection_OnDisplayResultConfirm);

                // 照会終了イベント
                communicationObject.OnFinish += new
                    FinishEventHandler(EachCOMConnection_OnFinish);

                // 確認返信時応答NGイベント
                communicationObject.OnConfirmReplyNG += new
                    ConfirmReplyNGEventHandler(EachCOMConnection_OnConfirmReplyNG);

                // 照会停止イベント
                communicationObject.OnAbortReply += new AbortReplyEventHandler(EachCOMConnection_OnAbortReply);

                // 電話番号差異アラート回線制御イベント
                communicationObject.OnChangeTelNo += new ChangeTelNoEventHandler(EachCOMConnection_OnChangeTelNo);

                // サービスメニュー表示イベント
                communicationObject.OnDisplayServiceMenu += new DisplayServiceMenuEventHandler(EachCOMConnection_OnDisplayServiceMenu);


                // 金融機関一覧表示イベント
                communicationObject.OnDisplayBankInformation += new DisplayBankInformationEventHandler(EachCOMConnection_OnDisplayBankInformation);

                // 通信設定画面
                CreateCommunicatingForm();

                // The progress form is prepared here but not shown. The EachCOM methods show it
                // when they start a request.
                createResult = CreateResultType.Created;
                return createResult;
            }
            finally
            {
                StringBuilder retVal = new StringBuilder();
                retVal.AppendFormat("{0}{1}: 戻り値={2}", "End: ", methodName, createResult);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retVal.ToString());
            }
        }

        /// <summary>
        /// スリープ処理
        /// </summary>
        private void DoEventsSleep()
        {
            // Every polling loop calls this. The 10 ms sleep keeps the loop from spinning at full
            // CPU, and Application.DoEvents pumps pending window messages on the calling thread so
            // that its forms keep responding while it waits.
            Thread.Sleep(10);
            Application.DoEvents();
        }

        /// <summary>
        /// 個別通信処理開始
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        /// <returns>True:成功、False:失敗</returns>
        internal bool EachCOMExecuteProcess(Form owner)
        {
            // Requires CreateConnection to have built the communication object and ComExecuteData
            // to be set. owner must be a PBSBaseForm because ShowForm receives it through a cast.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            bool retVal = false;
            try
            {
                // 通信設定画面
                CreateCommunicatingForm();
                // The progress form is shown over the owner before the request starts.
                // Line-condition events therefore have a form to write their text to as soon as
                // they arrive.
                communicatingFormObject.ShowForm((PBSBaseForm)owner, true);

                // comDateTime becomes the COM_Datetime key of every row saved for this run,
                // linking manage rows to detail rows. BackgroundWaitConfirm replaces it when a
                // confirmation reply is sent.
                comDateTime = System.DateTime.Now;

                // 業務実行結果にNoneを設定する
                ProcessResult = EachCOMConnection.ProcessResultType.None;

                // 業務実行状態にNoneを設定する
                ProcessStatus = EachCOMConnection.ProcessStatusType.None;

                // リザルトコード項目に空白を設定
                ComExecuteData.ComResultCd = "";

                // 処理終了方法にNoneを設定する
                ReturnMode = EachCOMConnection.ReturnModeType.None;

                // 通信部 業務実行開始
                communicationObject.ExecuteProcess(ComExecuteData);

                // 業務実行結果が初期値以外になるまで待つ
                for (; ; )
                {
                    // The loop ends only when some handler or background thread sets
                    // ProcessResult. No timeout is applied, so the loop keeps waiting until that
                    // happens.
                    if (ProcessResult != EachCOMConnection.ProcessResultType.None)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("業務実行結果プロパティが未処理以外になった:{0}", ProcessResult);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // Abort and Error both give false. The properties set during the run, such as
                // ReturnMode, stay readable afterwards.
                if (ProcessResult == EachCOMConnection.ProcessResultType.Complete)
                {
                    retVal = true;
                }
                return retVal;
            }
            finally
            {
                StringBuilder retLog = new StringBuilder();
                retLog.AppendFormat("{0}{1}: 戻り値={2}", "End: ", methodName, retVal);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retLog.ToString());
            }
        }

        /// <summary>
        /// 個別通信処理開始
        /// ※前件業務を切り離した後、指定の通信接続方式で通信部を生成して業務を実行する
        /// </summary>
        /// <param name="comMethod">通信接続方式</param>
        /// <param name="owner">オーナーフォーム</param>
        /// <returns>True:成功、False:失敗</returns>
        internal bool EachCOMExecuteProcess(EachCOMConnection.COMMethodType comMethod, Form owner)
        {
            // Switches connection method within a single call. The current object is finished
            // first, and only after BackgroundFinish has signalled Complete is a new object
            // created for comMethod and the request run.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            bool retVal = false;
            try
            {
                // 通信設定画面
                CreateCommunicatingForm();
                // The owner is cast to PBSBaseForm here too, so callers must pass that type.
                communicatingFormObject.ShowForm((PBSBaseForm)owner, true);

                // 業務実行結果にNoneを設定する
                ProcessResult = EachCOMConnection.ProcessResultType.None;

                // 通信部 前件業務切り離し
                communicationObject.Finish();

                // 業務実行結果が終了になるまで待つ
                for (; ; )
                {
                    // The finish wait ends when BackgroundFinish sets Complete after destroying
                    // the old object. That step also resets commMethodType to None, so the
                    // following CreateConnection builds a new object instead of returning Change.
                    // If Finish leads to Abort or Error instead, the old object stays and
                    // CreateConnection may return Exist or Change.
                    if (ProcessResult != EachCOMConnection.ProcessResultType.None)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("業務実行結果プロパティが未処理以外になった:{0}", ProcessResult);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // 通信部インスタンス生成
                CreateConnection(comMethod);

                // From here the steps match the single-argument overload: a new timestamp, resets
                // of result, status, result code and return mode, then the request and the wait.
                comDateTime = System.DateTime.Now;

                // 業務実行結果にNoneを設定する
                ProcessResult = EachCOMConnection.ProcessResultType.None;

                // 業務実行状態にNoneを設定する
                ProcessStatus = EachCOMConnection.ProcessStatusType.None;

                // リザルトコード項目に空白を設定
                ComExecuteData.ComResultCd = "";

                // 処理終了方法にNoneを設定する
                ReturnMode = EachCOMConnection.ReturnModeType.None;

                // 通信部 業務実行開始
                communicationObject.ExecuteProcess(ComExecuteData);

                // 業務実行結果が初期値以外になるまで待つ
                for (; ; )
                {
                    // Same wait as in the single-argument overload. The request's outcome ends it,
                    // not the earlier finish.
                    if (ProcessResult != EachCOMConnection.ProcessResultType.None)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("業務実行結果プロパティが未処理以外になった:{0}", ProcessResult);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // Only Complete from the request gives true. The earlier Complete from the finish
                // step was overwritten by the None reset before the request started.
                if (ProcessResult == EachCOMConnection.ProcessResultType.Complete)
                {
                    retVal = true;
                }
                return retVal;
            }
            finally
            {
                StringBuilder retLog = new StringBuilder();
                retLog.AppendFormat("{0}{1}: 戻り値={2}", "End: ", methodName, retVal);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retLog.ToString());
            }
        }

        /// <summary>
        /// 個別通信切離し
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        /// <returns>True:成功、False:失敗</returns>
        internal bool EachCOMFinish(Form owner)
        {
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            bool retVal = false;
            try
            {
                // With no communication object there is nothing to disconnect, so true is returned
                // at once and no form is shown.
                if (communicationObject == null)
                {
                    // 通信部が生成されていないため、そのまま終了する
                    retVal = true;
                    return retVal;
                }

                // 通信設定画面
                CreateCommunicatingForm();

                // The progress form goes over the result form when one is still alive, otherwise
                // over the owner. Either way it stays above the form the user was looking at.
                if ((eachResultFormObject != null) && (eachResultFormObject.IsDisposed == false))
                {
                    // 結果画面あり
                    communicatingFormObject.ShowForm(eachResultFormObject, false);
                }
                else
                {
                    // 結果画面なし
                    communicatingFormObject.ShowForm((PBSBaseForm)owner, false);
                }

                // 業務実行結果にNoneを設定する
                ProcessResult = EachCOMConnection.ProcessResultType.None;

                // 通信部 前件業務切り離し
                communicationObject.Finish();

                // 業務実行結果が初期値以外になるまで待つ
                for (; ; )
                {
                    // Normally ended by BackgroundFinish, which destroys the object before it sets
                    // Complete. After a true return, communicationObject is null.
                    if (ProcessResult != EachCOMConnection.ProcessResultType.None)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("業務実行結果プロパティが未処理以外になった:{0}", ProcessResult);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // Any outcome other than Complete, such as an Abort from an abort reply, returns
                // false.
                if (ProcessResult == EachCOMConnection.ProcessResultType.Complete)
                {
                    retVal = true;
                }
                return retVal;
            }
            finally
            {
                StringBuilder retLog = new StringBuilder();
                retLog.AppendFormat("{0}{1}: 戻り値={2}", "End: ", methodName, retVal);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retLog.ToString());
            }
        }

        /// <summary>
        /// 確認返信
        /// </summary>
        /// <param name="anserYesNo">OK:1、CANCEL:2</param>
        /// <param name="confirmPassword">確認用暗証番号</param>
        /// <param name="approvalPassword">承認用暗証番号</param>
        internal void EachCOMConfirmReply(int anserYesNo, string confirmPassword, string approvalPassword)
        {
            // Passes the answer and both passwords straight to the communication object.
            // BackgroundWaitConfirm is the caller, and it assumes the object still exists.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 確認返信 IF通知
                communicationObject.ConfirmReply(anserYesNo, confirmPassword, approvalPassword);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 抑止返信
        /// </summary>
        /// <param name="anserOkCancel">OK:1、CANCEL:2</param>
        /// <param name="retryPassword">再入力暗証番号</param>
        internal void EachCOMDeterrenceReply(int anserOkCancel, string retryPassword)
        {
            // Sends the OK/Cancel answer and any re-entered password. BackgroundDisplayDeterrence
            // calls it once per deterrence event, after the forms have been rearranged.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 抑止返信 IF通知
                communicationObject.DeterrenceReply(anserOkCancel, retryPassword);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 結果確認返信
        /// </summary>
        internal void EachCOMResultConfirmReply()
        {
            // Sent from BackgroundDisplayResultConfirm after the user's OK, once the forms and
            // ProcessResult have been updated.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 結果確認返信 IF通知
                communicationObject.ResultConfirmReply();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 個別通信処理停止
        /// </summary>
        internal void EachCOMAbortProcess()
        {
            // Reached through the progress form's abort event. This method only forwards the
            // request. The Abort result itself is stored by BackgroundAbortReply, not here.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // メンバの通信部がnullでなかったら
                if (communicationObject != null)
                {
                    // 通信部 業務停止
                    communicationObject.AbortProcess();
                }
                else
                {
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "通信部インスタンスがnull");
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 通信設定フォームが閉じるのを待つ
        /// </summary>
        private void WaitForCloseCommForm()
        {
            // Returns once the progress form is null or disposed, checking the field under
            // lockObjCommForm. It is used after ShowError, so the background thread pauses until
            // that form has closed before it sets Error.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                for (; ; )
                {
                    // The lock is held only for the check. It is released before DoEventsSleep, so
                    // DeleteCommunicatingForm can take it between checks.
                    lock (this.lockObjCommForm) {
                        if ((communicatingFormObject == null) || (communicatingFormObject.IsDisposed == true))
                        {
                            // フォームが閉じた
                            return;
                        }
                    }
                    DoEventsSleep();
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 結果表示のスレッド処理
        /// </summary>
        /// <param name="data">表示結果データ</param>
        private void BackgroundDisplayResult(Object data)
        {
            // Runs on a background thread for each result event unless the user answered No. It
            // imports the log files, checks the result code, saves results, replaces the progress
            // form with a result form, and waits for a return mode before it sets Complete. Every
            // error path shows the error, waits for the form to close, then sets Error.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // If the progress form is already gone, for example closed by an abort, the result
                // is dropped and ProcessResult is left as it is.
                if ((communicatingFormObject == null) ||
                    (communicatingFormObject.IsDisposed == true))
                {
                    return;
                }

                EachCOMResultData eachCOMResultData = (EachCOMResultData)data;

                // An earlier result form is marked with CloseDisplay, so a parent-close event
                // closes it instead of re-enabling it.
                if (eachResultFormObject != null) {
                    eachResultFormObject.CloseDisplay = true;
                }

                // 通信ログファイルの取込み
                lock (lockObjCommLog) {
                    // lockObjCommLog keeps threads started by different events from importing the
                    // communication log files at the same time.
                    PBSCOMLogFile.ImportComLogFiles();
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "(共通関数)通信ログファイルの取り込みを実行した");

                StringBuilder logMessage = new StringBuilder();
                logMessage.AppendFormat("個別通信結果: ServiceCd={0}, ComResultCd={1}, COMType={2}",
                                 eachCOMResultData.COMExecData.ServiceCd1,
                                 eachCOMResultData.COMExecData.ComResultCd,
                                 this.EachCOMAccountData.COMType);
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());

                // result decides whether SaveResultInquiry runs further down. It starts true and
                // is cleared either when a transfer result has already been saved or when, for
                // COMType 0, the service code is not in the accepted list.
                bool result = true;

                // 振込振替系サービスは専用の保存を行う
                switch (eachCOMResultData.COMExecData.ServiceCd1)
                {
                    // For these eight service codes, result code "00" saves one transfer record
                    // through SaveResultTransfer and skips the inquiry save. Any other code shows
                    // the error and ends with Error before the general checks below run.
                    case "7100":
                    case "7400":
                    case "7500":
                    case "7600":
                    case "7700":
                    case "7800":
                    case "7900":
                    case "8600":
                        // 正常終了の場合
                        if (eachCOMResultData.COMExecData.ComResultCd == "00")
                        {
                            // 関連データベース保存処理
                            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "保存処理(資金移動系)");
                            SaveResultTransfer(eachCOMResultData.COMExecData);

                            // 照会系の保存は行わない
                            result = false;
                        }
                        else
                        {
                            // アラート付案内画面を出して結果表示強制終了へ
                            communicatingFormObject.ShowError(eachCOMResultData.COMExecData.ComResultCd, eachCOMResultData.COMExecData.ComResultMessage);

                            // 通信設定画面を閉じるまで待つ
                            WaitForCloseCommForm();

                            // Error is set only after the progress form has closed, so the
                            // caller's wait ends after the user has dismissed the error.
                            ProcessResult = EachCOMConnection.ProcessResultType.Error;
                            return;
                        }
                        break;
                    default:
                        // 何もしない
                        break;
                }

                // Any result code other than "00", "05" or "11" takes the error path for every
                // service. "05" and "11" continue to the result screen, and an extra message is
                // attached to them further down.
                if (eachCOMResultData.COMExecData.ComResultCd != "00" &&
                   eachCOMResultData.COMExecData.ComResultCd != "05" &&
                   eachCOMResultData.COMExecData.ComResultCd != "11") {
                    // カウントアップ中断以外のACK2
                    // ACK2NG
                    communicatingFormObject.ShowError(eachCOMResultData.COMExecData.ComResultCd, eachCOMResultData.COMExecData.ComResultMessage);

                    // 通信設定画面を閉じるまで待つ
                    WaitForCloseCommForm();

                    ProcessResult = EachCOMConnection.ProcessResultType.Error;
                    return;
                }
                else if (eachCOMResultData.COMExecData.ComResultCd == "11")
                {
                    // カウントアップ中断時のACK2
                    switch (eachCOMResultData.COMExecData.ServiceCd1)
                    {
                        // With code "11", only these twelve service codes continue to the result
                        // screen. Every other service code takes the error path.
                        case "2400":// 個別通信 振込振替（振込）PIB
                        case "2500":// 個別通信 振込振替（振込）PIBW
                        case "2600":// 個別通信 振込振替（振込）PIBWT
                        case "2700":// 個別通信 振込振替（振込）PIBWS
                        case "2800":// 個別通信 振込振替（取立）PIBWT
                        case "2900":// 個別通信 振込振替（取立）PIBWTS
                        case "3400":// 個別通信 振込振替（振込）PJB
                        case "3500":// 個別通信 振込振替（振込）PJBW
                        case "3600":// 個別通信 振込振替（振込）PJBWT
                        case "3700":// 個別通信 振込振替（振込）PJBWS
                        case "3800":// 個別通信 振込振替（取立）PJBWT
                        case "3900":// 個別通信 振込振替（取立）PJBWTS
                            break;
                        default:
                            // アラート付案内画面を出して結果表示強制終了へ
                            communicatingFormObject.ShowError(eachCOMResultData.COMExecData.ComResultCd, eachCOMResultData.COMExecData.ComResultMessage);

                            // 通信設定画面を閉じるまで待つ
                            WaitForCloseCommForm();

                            ProcessResult = EachCOMConnection.ProcessResultType.Error;
                            return;
                    }
                }
                // For COMType 0 only the listed service codes keep result true, and any other code
                // skips the inquiry save. Example: service "1900" is not listed, so for COMType 0
                // its balance rows are not saved, while for any other COMType the same code
                // reaches SaveResultInquiryBalance.
                if (this.EachCOMAccountData.COMType == int.Parse("0"))
                {
                    switch (eachCOMResultData.COMExecData.ServiceCd1)
                    {
                        case "1000":// 個別通信 照会（預金残高照会）PUB
                        case "1100":// 個別通信 照会（当日取引照会）PUC
                        case "1200":// 個別通信 照会（残高・当日取引照会）PUM
                        case "1300":// 個別通信 照会（残高・前日取引照会）PUMY
                        case "7300":// 個別通信 照会（振込振替照会）                
                        case "2400":// 個別通信 振込振替（振込）PIB
                        case "2500":// 個別通信 振込振替（振込）PIBW
                        case "2600":// 個別通信 振込振替（振込）PIBWT
                        case "2700":// 個別通信 振込振替（振込）PIBWS
                        case "2800":// 個別通信 振込振替（取立）PIBWT
                        case "2900":// 個別通信 振込振替（取立）PIBWTS
                        case "3400":// 個別通信 振込振替（振込）PJB
                        case "3500":// 個別通信 振込振替（振込）PJBW
                        case "3600":// 個別通信 振込振替（振込）PJBWT
                        case "3700":// 個別通信 振込振替（振込）PJBWS
                        case "3800":// 個別通信 振込振替（取立）PJBWT
                        case "3900":// 個別通信 振込振替（取立）PJBWTS
                            break;

                        default:
                            result = false;
                            break;
                    }
                }
                // A transfer code saved above already has result set to false here, so its data is
                // never written twice.
                if (result)
                {
                    // 関連データベース保存処理
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "保存処理(照会系)");
                    SaveResultInquiry(eachCOMResultData);
                }
                

                // 通信設定フォームを破棄する
                DeleteCommunicatingForm();

                // 結果画面を生成する
                CreateEachResultForm(EachResultForm.DisplayResultType.Complete, eachCOMResultData.ScreenImageList);

                // 特殊なNGの場合のエラーメッセージをセットする
                if (eachCOMResultData.COMExecData.ComResultCd == "05")
                {
                    // Codes "05" and "11" still show the result screen, but with the matching
                    // message constant shown as the result error.
                    eachResultFormObject.ResultError = ERR_MESSAGE05;
                }
                else if (eachCOMResultData.COMExecData.ComResultCd == "11")
                {
                    eachResultFormObject.ResultError = ERR_MESSAGE11;
                }
                // For COMType 0 these service codes have their message cleared again. Even after
                // "05" or "11" they show no result error.
                if (this.EachCOMAccountData.COMType == int.Parse("0"))
                {
                    switch (eachCOMResultData.COMExecData.ServiceCd1)
                    {
                        case "2000":// 個別通信 振込振替（振込）BIW
                        case "2100":// 個別通信 振込振替（振込）BIWT
                        case "2200":// 個別通信 振込振替（振込）BIWS
                        case "2300":// 個別通信 振込振替（取立）BIWTS
                        case "3100":// 個別通信 振込振替（振込）JBIW
                        case "3200":// 個別通信 振込振替（振込）JBIWT
                        case "3300":// 個別通信 振込振替（振込）JBIWS
                        case "4100":// 個別通信 振込振替（振込）JSBIW
                        case "4200":// 個別通信 振込振替（振込）JSBIWT
                        case "4300":// 個別通信 振込振替（振込）JSBIWS
                        case "5100":// 個別通信 振込振替（振込）OBIW
                        case "5200":// 個別通信 振込振替（振込）OBIWT
                        case "5300":// 個別通信 振込振替（振込）OBIWS
                            eachResultFormObject.ResultError = "";
                            break;
                        default:
                            break;
                    }
                }

                // The result form shows the timestamp of this run, or the timestamp of the last
                // confirmation reply if there was one.
                eachResultFormObject.COMDateTime = comDateTime;

                // 結果画面 結果を表示する
                eachResultFormObject.DisplayResult();

                // 処理終了方法にNoneを設定する
                eachResultFormObject.ReturnMode = EachCOMConnection.ReturnModeType.None;

                // 処理終了方法が初期値以外になるまで待つ
                for (; ; )
                {
                    // The user's choice is copied into ReturnMode before Complete is set. The
                    // caller therefore always finds a return mode once its wait ends.
                    if (eachResultFormObject.ReturnMode != EachCOMConnection.ReturnModeType.None)
                    {
                        ReturnMode = eachResultFormObject.ReturnMode;
                        logMessage = new StringBuilder();
                        logMessage.AppendFormat("終了方法プロパティが未処理以外になった:{0}", ReturnMode);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // Setting Complete last releases the polling loop in EachCOMExecuteProcess, which
                // then returns true.
                ProcessResult = EachCOMConnection.ProcessResultType.Complete;
            }
            finally
            {
                StringBuilder retLog = new StringBuilder();
                retLog.AppendFormat("{0}{1}: 業務実行結果プロパティ={2}", "End: ", methodName, ProcessResult);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retLog.ToString());
            }
        }

        /// <summary>
        /// 結果表示(結果なし)のスレッド処理
        /// </summary>
        /// <param name="data">表示結果データ</param>
        private void BackgroundDisplayResultCancel(Object data)
        {
            // Used instead of BackgroundDisplayResult when the user answered No on the
            // confirmation screen. Only result code "12" is accepted. Nothing is saved on this
            // path. The result screen is shown, and the thread waits for a return mode just as the
            // normal path does.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 通信設定FORMがnullまたはDisposeされていたら終了
                if ((communicatingFormObject == null) ||
                    (communicatingFormObject.IsDisposed == true))
                {
                    // As on the normal path, a missing progress form means the event is ignored
                    // and ProcessResult stays as it is.
                    return;
                }

                EachCOMResultData eachCOMResultData = (EachCOMResultData)data;

                if (eachResultFormObject != null)
                {
                    eachResultFormObject.CloseDisplay = true;
                }

                // 通信ログファイルの取込み
                lock (lockObjCommLog) {
                    PBSCOMLogFile.ImportComLogFiles();
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "(共通関数)通信ログファイルの取り込みを実行した");

                // Any other code, "00" included, is shown as an error and ends with Error once the
                // progress form has closed.
                if (eachCOMResultData.COMExecData.ComResultCd != "12")
                {
                    // 取消時のACK2以外はエラー
                    // アラート付案内画面を出して結果表示強制終了へ
                    communicatingFormObject.ShowError(eachCOMResultData.COMExecData.ComResultCd, eachCOMResultData.COMExecData.ComResultMessage);

                    // 通信設定画面を閉じるまで待つ
                    WaitForCloseCommForm();

                    ProcessResult = EachCOMConnection.ProcessResultType.Error;
                    return;
                }

                // 通信設定フォームを破棄する
                DeleteCommunicatingForm();

                // 結果画面を生成する
                CreateEachResultForm(EachResultForm.DisplayResultType.Complete, eachCOMResultData.ScreenImageList);

                // Uses the timestamp taken when the No reply was sent.
                eachResultFormObject.COMDateTime = comDateTime;

                // 結果画面 結果を表示する
                eachResultFormObject.DisplayResult();

                // 処理終了方法にNoneを設定する
                eachResultFormObject.ReturnMode = EachCOMConnection.ReturnModeType.None;

                // 処理終了方法が初期値以外になるまで待つ
                for (; ; )
                {
                    // Same handover as the normal path: ReturnMode is stored first, then Complete.
                    if (eachResultFormObject.ReturnMode != EachCOMConnection.ReturnModeType.None)
                    {
                        ReturnMode = eachResultFormObject.ReturnMode;
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("終了方法プロパティが未処理以外になった:{0}", ReturnMode);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                ProcessResult = EachCOMConnection.ProcessResultType.Complete;
            }
            finally
            {
                StringBuilder retLog = new StringBuilder();
                retLog.AppendFormat("{0}{1}: 業務実行結果プロパティ={2}", "End: ", methodName, ProcessResult);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retLog.ToString());
            }
        }

        /// <summary>
        /// 確認表示のスレッド処理
        /// </summary>
        /// <param name="data">確認表示データ</param>
        private void BackgroundDisplayConfirm(Object data)
        {
            // Replaces the progress form with a result form, in Confirm mode or in Cancel mode for
            // service "7900". It then sets up password entry, shows the form, and blocks in
            // BackgroundWaitConfirm until the user answers.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 通信設定FORMがnullまたはDisposeされていたら終了
                if ((communicatingFormObject == null) || (communicatingFormObject.IsDisposed == true))
                {
                    // No progress form means the confirmation event is ignored, and no reply is
                    // sent.
                    return;
                }

                // 通信設定フォームを破棄する
                DeleteCommunicatingForm();

                EachCOMConfirmData eachCOMConfirmData = (EachCOMConfirmData)data;

                // 通信ログファイルの取込み
                lock (lockObjCommLog) {
                    PBSCOMLogFile.ImportComLogFiles();
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "(共通関数)通信ログファイルの取り込みを実行した");

                // 結果画面を生成する
                if (ComExecuteData.ServiceCd1 == "7900")
                {
                    // The mode is chosen from ComExecuteData, the request data, not from the
                    // confirm event data.
                    CreateEachResultForm(EachResultForm.DisplayResultType.Cancel, eachCOMConfirmData.ConfirmScreenList);
                }
                else
                {
                    CreateEachResultForm(EachResultForm.DisplayResultType.Confirm, eachCOMConfirmData.ConfirmScreenList);
                }


                // The password length limits come from the confirm event and go to the form
                // unchanged.
                eachResultFormObject.ApprovalPasswordLen = eachCOMConfirmData.ApprovalPasswordLen;
                eachResultFormObject.ApprovalPasswordMinLen = eachCOMConfirmData.ApprovalPasswordMinLen;

                StringBuilder logMessage = new StringBuilder();
                logMessage.AppendFormat("意思確認画面表示: 承認暗証番号最大桁数={0}, 承認暗証番号最小桁数={1}",
                                 eachCOMConfirmData.ApprovalPasswordLen,
                                 eachCOMConfirmData.ApprovalPasswordMinLen);
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());

                // The approval password field is asked for only when the request carries no
                // approval password and the minimum length is above zero. Example: an empty
                // password with minimum 4 asks for entry, while minimum 0 never asks.
                if (ComExecuteData.ApprovalPassword == "" && eachCOMConfirmData.ApprovalPasswordMinLen > 0)
                {
                    eachResultFormObject.IsApprovalPassword = true;
                }
                else
                {
                    eachResultFormObject.IsApprovalPassword = false;
                }

                // A password that is already in the request is handed to the form instead, so the
                // reply can use it without the user typing it.
                if (ComExecuteData.ApprovalPassword != "" && eachCOMConfirmData.ApprovalPasswordMinLen > 0)
                {
                    eachResultFormObject.ApprovalPassword = ComExecuteData.ApprovalPassword;
                }

                // Only service "8600" asks for the confirm password.
                if (ComExecuteData.ServiceCd1 == "8600")
                {
                    eachResultFormObject.IsConfirmPassword = true;
                }
                else
                {
                    eachResultFormObject.IsConfirmPassword = false;
                }

                eachResultFormObject.COMDateTime = comDateTime;

                // 結果画面 結果を表示する
                eachResultFormObject.DisplayResult();

                // Runs on this same thread. After a password error, BackgroundConfirmReplyNG
                // starts it again on a new thread.
                BackgroundWaitConfirm();


            }
            finally
            {
                StringBuilder retLog = new StringBuilder();
                retLog.AppendFormat("{0}{1}: 業務実行状態プロパティ={2}", "End: ", methodName, ProcessStatus);
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, retLog.ToString());
            }
        }

        /// <summary>
        /// 確認返信要求＋待ちのスレッド処理
        /// </summary>
        private void BackgroundWaitConfirm()
        {
            // Waits for the confirmation answer, stores it in ProcessStatus, disables the result
            // form, shows the progress form over it and sends the reply. Because ProcessStatus is
            // set before the reply, the result event that follows already knows whether to take
            // the cancel path.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 意思確認結果プロパティにゼロを設定する
                eachResultFormObject.AnserYesNo = 0;

                // 意思確認結果プロパティが0以外になるまで待つ
                for (; ; )
                {
                    // AnserYesNo is reset to 0 just before this loop, so an answer left over from
                    // an earlier round does not end the wait at once.
                    if (eachResultFormObject.AnserYesNo != 0)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("意思確認結果プロパティが未処理以外になった:{0}", eachResultFormObject.AnserYesNo);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // Reset first, so any answer other than 1 or 2 leaves ProcessStatus at None.
                ProcessStatus = EachCOMConnection.ProcessStatusType.None;

                if (eachResultFormObject.AnserYesNo == 1)
                {
                    // 業務実行状態に確認OKを設定する
                    ProcessStatus = EachCOMConnection.ProcessStatusType.ConfirmYes;
                }
                else if (eachResultFormObject.AnserYesNo == 2)
                {
                    // 業務実行状態に確認NOを設定する
                    ProcessStatus = EachCOMConnection.ProcessStatusType.ConfirmNo;
                }

                // フォームの使用可否を切替える
                eachResultFormObject.EnableForm(false);

                // 通信設定FORMを生成する
                CreateCommunicatingForm();
                // The progress form is shown over the disabled result form, so line-condition
                // messages appear while the reply is sent.
                communicatingFormObject.ShowForm(eachResultFormObject, false);

                // The timestamp is taken again here. Rows saved for a result that follows a
                // confirmation carry the reply time instead of the request start time.
                comDateTime = DateTime.Now;

                // 確認返信
                EachCOMConfirmReply(eachResultFormObject.AnserYesNo, eachResultFormObject.ConfirmPassword , eachResultFormObject.ApprovalPassword);

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 抑止確認表示のスレッド処理
        /// </summary>
        /// <param name="data">抑止確認表示データ</param>
        private void BackgroundDisplayDeterrence(Object data)
        {
            // Handles a deterrence event in three ways. An error code from the server check shows
            // the deterrence screen plus an error. A password error asks for a new password and
            // replies OK at once. Otherwise the deterrence screen is shown. In the first and last
            // cases the thread then waits for OK or Cancel and sends that answer.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 通信設定FORMがnullまたはDisposeされていたら終了
                if ((communicatingFormObject == null) ||
                    (communicatingFormObject.IsDisposed == true))
                {
                    // No progress form means the event is ignored and no deterrence reply is sent.
                    return;
                }

                // retry stays empty except on the password path, so the reply at the end of this
                // method always carries an empty password.
                string retry = "";

                EachCOMDeterrenceData eachCOMDeterrenceData = (EachCOMDeterrenceData)data;

                // サーバーチェック時のエラーの場合
                if (eachCOMDeterrenceData.ErrorCD != "")
                {
                    // 通信設定フォームを破棄する
                    DeleteCommunicatingForm();

                    // 結果画面を生成する
                    CreateEachResultForm(EachResultForm.DisplayResultType.Deterrence, eachCOMDeterrenceData.DeterrenceScreenList);

                    // On the error path the result form is shown, disabled, and covered by the
                    // progress form that displays the error.
                    eachResultFormObject.COMDateTime = comDateTime;

                    // 結果画面 結果を表示する
                    eachResultFormObject.DisplayResult();

                    // 結果画面の使用可否を切替える
                    eachResultFormObject.EnableForm(false);
                    // CloseDisplay false makes a parent-close event re-enable this form instead of
                    // closing it. The deterrence screen is then explicitly re-enabled once the
                    // error form has closed.
                    eachResultFormObject.CloseDisplay = false;

                    // 通信設定FORMを生成する
                    CreateCommunicatingForm();
                    communicatingFormObject.ShowForm(eachResultFormObject, false);

                    // アラート付案内画面を出して結果表示強制終了へ
                    communicatingFormObject.ShowError(eachCOMDeterrenceData.ErrorCD, eachCOMDeterrenceData.ErrorMessage);

                    // 通信設定画面を閉じるまで待つ
                    WaitForCloseCommForm();

                    // 結果画面の使用可否を切替える
                    eachResultFormObject.EnableForm(true);
                }
                else if (eachCOMDeterrenceData.PasswordError)
                {
                    // The using block disposes the password dialog after the entered password has
                    // been read.
                    using (PBSCOMPasswordForm passwordFormObject = new PBSCOMPasswordForm(PBSCOMPasswordForm.PasswordType.REGISTER))
                    {
                        // The dialog has to run on the owner's UI thread, so from this background
                        // thread it goes through OwnerForm.Invoke. Invoke blocks until the dialog
                        // returns, so retry is read only after the user has closed it.
                        if (OwnerForm.InvokeRequired)
                        {
                            // 別スレッドのため、ダイアログをInvoke経由で呼出す
                            OwnerForm.Invoke(new MethodInvoker(delegate() {
                                passwordFormObject.ShowDialog(communicatingFormObject);
                            }));

                        }
                        else
                        {
                            passwordFormObject.ShowDialog(communicatingFormObject);
                        }

                        retry = passwordFormObject.EnterdPassword;
                    }

                    // ダイアログClose後、抑止返信を送信
                    EachCOMDeterrenceReply(1, retry);

                    // The password path returns after its reply, without the OK/Cancel wait and
                    // without touching ProcessResult.
                    return;
                }
                else
                {
                    // 通信設定フォームを破棄する
                    DeleteCommunicatingForm();

                    // 結果画面を生成する
                    CreateEachResultForm(EachResultForm.DisplayResultType.Deterrence, eachCOMDeterrenceData.DeterrenceScreenList);

                    eachResultFormObject.COMDateTime = comDateTime;

                    // 結果画面 結果を表示する
                    eachResultFormObject.DisplayResult();
                }

                // 抑止OKが押されるまで待つ
                eachResultFormObject.AnserOkCancel = 0;

                // 自動振込の処理か判断する
                if (eachCOMDeterrenceData.DoAutoTransferFlag == true)
                {
                    // For an automatic transfer the form is kept open on parent close, as on the
                    // error path.
                    eachResultFormObject.CloseDisplay = false;
                }
                for (;;)
                {
                    // AnserOkCancel was reset to 0 just above, so only a fresh nonzero answer ends
                    // the wait.
                    if (eachResultFormObject.AnserOkCancel != 0)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("抑止確認結果プロパティが未処理以外になった:{0}", eachResultFormObject.AnserOkCancel);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }


                // 選択ボタンを待避
                int ErrorYesNo = eachResultFormObject.AnserOkCancel;

                // Cancel (2) sets Abort and removes both forms, which releases the caller's wait
                // with false. The Cancel answer is still sent as the reply below.
                if (eachResultFormObject.AnserOkCancel == 2)
                {
                    // 途中で抑止に入ってCancelの場合は、照会終了にはならずにメインポーリングループに戻る
                    ProcessResult = EachCOMConnection.ProcessResultType.Abort;
                    DeleteCommunicatingForm();
                    DeleteEachResultForm();
                }
                else
                {
                    if (eachCOMDeterrenceData.DoAutoTransferFlag == false)
                    {
                        // If a confirmation answer has already been given, the run ends here with
                        // Abort. Otherwise the progress form returns over the owner, and the run
                        // continues after the reply.
                        if (ProcessStatus != EachCOMConnection.ProcessStatusType.None)
                        {
                            ProcessResult = EachCOMConnection.ProcessResultType.Abort;
                            DeleteCommunicatingForm();
                            DeleteEachResultForm();
                        }
                        else
                        {
                            DeleteCommunicatingForm();
                            DeleteEachResultForm();

                            CreateCommunicatingForm();
                            communicatingFormObject.ShowForm((PBSBaseForm)OwnerForm, true);
                        }
                    }
                    else
                    {
                        // For an automatic transfer, an operation-log deletion entry is written
                        // that carries the account's log text and the name of service "7300". The
                        // progress form then returns over the owner, and the run goes on.
                        DeleteCommunicatingForm();
                        DeleteEachResultForm();

                        // 操作ログ削除出力
                        string ServiceCD = "7300";
                        // This local ServiceName hides the class property of the same name inside
                        // this block.
                        string ServiceName = PBSBusiness.GetServiceName(ServiceCD);
                        string writeString = eachCOMDeterrenceData.AccountData.OperateLogString + ":" + ServiceName;
                        PBSBusiness.WriteDeleteOperateLog("個別通信", writeString);

                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("(共通関数)操作ログ出力削除を実行した{0}\t\t{1}", Environment.NewLine, writeString);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());

                        // No ProcessResult is set on this branch, so the caller keeps waiting for
                        // whatever event follows the reply.
                        CreateCommunicatingForm();
                        communicatingFormObject.ShowForm((PBSBaseForm)OwnerForm, true);
                    }
                }


                // 抑止返信
                EachCOMDeterrenceReply(ErrorYesNo, retry);

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 結果確認表示のスレッド処理
        /// </summary>
        /// <param name="data">表示結果データ</param>
        private void BackgroundDisplayResultConfirm(Object data)
        {
            // Shows the result-confirm screen in AutoInquiry mode and waits for its OK. If no
            // confirmation answer has been recorded, the progress form returns over the owner and
            // the run continues. Otherwise the run is marked Complete. The result-confirm reply is
            // sent in both cases.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {

                // 通信設定FORMがnullまたはDisposeされていたら終了
                if ((communicatingFormObject == null) ||
                    (communicatingFormObject.IsDisposed == true))
                {
                    // No progress form means the event is ignored, and no result-confirm reply is
                    // sent.
                    return;
                }

                // 通信設定フォームを破棄する
                DeleteCommunicatingForm();

                // 結果画面を生成する
                EachCOMResultData eachCOMResultData = (EachCOMResultData)data;


                // 通信ログファイルの取込み
                lock (lockObjCommLog) {
                    PBSCOMLogFile.ImportComLogFiles();
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "(共通関数)通信ログファイルの取り込みを実行した");

                // The event handler fills only ScreenImageList on this data object, so that is the
                // only part read here.
                CreateEachResultForm(EachResultForm.DisplayResultType.AutoInquiry, eachCOMResultData.ScreenImageList);

                eachResultFormObject.COMDateTime = comDateTime;

                // 結果画面 結果を表示する
                eachResultFormObject.DisplayResult();

                // OKボタンのイベントを0で初期化する
                eachResultFormObject.AutoInquiryOk = 0;

                // AutoInquiryOk was reset to 0 above, so only a new press ends this wait.
                for (; ; )
                {
                    //  OKボタンのイベントが0の場合は
                    if (eachResultFormObject.AutoInquiryOk != 0)
                    {
                        StringBuilder logMessage = new StringBuilder();
                        logMessage.AppendFormat("自動振込振替照会確認結果プロパティが未処理以外になった:{0}", eachResultFormObject.AutoInquiryOk);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                        break;
                    }
                    DoEventsSleep();
                }

                // The else-if tests the negation of this condition, so exactly one of the two
                // branches runs.
                if (ProcessStatus == EachCOMConnection.ProcessStatusType.None)
                {
                    DeleteEachResultForm();
                    CreateCommunicatingForm();
                    communicatingFormObject.ShowForm((PBSBaseForm)OwnerForm, true);
                }
                else if (ProcessStatus != EachCOMConnection.ProcessStatusType.None)
                {
                    // 業務実行結果を処理完了とする
                    DeleteEachResultForm();
                    // Complete is set before the reply is sent, so the caller's wait may end while
                    // the reply is still going out.
                    ProcessResult = EachCOMConnection.ProcessResultType.Complete;
                }
                // 結果確認返信
                EachCOMResultConfirmReply();


            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 照会終了のスレッド処理
        /// </summary>
        private void BackgroundFinish()
        {
            // Imports the log files, destroys the communication object, which resets
            // commMethodType to None, and sets Complete. EachCOMFinish and the two-argument
            // EachCOMExecuteProcess depend on this order.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                lock (lockObjCommLog) {
                    PBSCOMLogFile.ImportComLogFiles();
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "(共通関数)通信ログファイルの取り込みを実行した");

                // 通信部を破棄する
                DestroyCommunicationObject();

                // Set only after the object has been destroyed, so a caller released by this value
                // finds communicationObject null.
                ProcessResult = EachCOMConnection.ProcessResultType.Complete;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }


        /// <summary>
        /// 確認返信時応答NGのスレッド処理
        /// </summary>
        /// <param name="errTypeObj">確認返信NGエラータイプ</param>
        private void BackgroundConfirmReplyNG(Object errTypeObj)
        {
            // Runs when the confirmation reply was refused. The result form stays open, a password
            // error is shown, and a new BackgroundWaitConfirm thread is started so that the user
            // can answer again.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            // errTypeObj is the int the event handler boxed. 1 selects the confirm-password
            // message, and any other value selects the approval-password message.
            int errType = (int)errTypeObj;
            try {
                // Without a live result form or progress form there is nothing to ask again, so
                // the thread returns and no new answer is awaited.
                if ((eachResultFormObject == null) || 
                    (eachResultFormObject.IsDisposed == true)) {
                    return;
                }

                if ((communicatingFormObject == null) ||
                    (communicatingFormObject.IsDisposed == true)) {
                    return;
                }

                // 暗証番号入力失敗時は承認暗証番号入力を有効にする
                if (commMethodType == COMMethodType.SPC){
                    // Only the SPC method turns approval password entry on, even if it was off for
                    // the first attempt.
                    eachResultFormObject.IsApprovalPassword = true;
                }

                // Keeps the result form open when the parent-close event fires, so the user can
                // answer again on the same form.
                eachResultFormObject.CloseDisplay = false;
                if (errType == 1) {
                    communicatingFormObject.ShowError("06", "W0001:\n確認暗証番号が誤っています。");
                }
                else {
                    communicatingFormObject.ShowError("06", "W0002:\n承認暗証番号が誤っています。");
                }

                // A separate thread is used so that this one ends now. The new thread resets
                // AnserYesNo and waits for a fresh answer.
                Thread t = new Thread(new ThreadStart(BackgroundWaitConfirm));
                t.IsBackground = true;
                t.Start();
            }
            finally {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 照会停止のやり取りのスレッド処理
        /// </summary>
        private void BackgroundAbortReply()
        {
            // Abort is stored before both forms are removed. The caller's wait ends with false,
            // and no reply is sent on this path.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 通信ログファイルの取り込み
                lock (lockObjCommLog) {
                    PBSCOMLogFile.ImportComLogFiles();
                }
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "(共通関数)通信ログファイルの取り込みを実行した");

                // 業務実行結果にAbortを設定する
                ProcessResult = EachCOMConnection.ProcessResultType.Abort;

                // 通信設定フォームを破棄する
                DeleteCommunicatingForm();

                // 結果画面を破棄する
                DeleteEachResultForm();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 電話番号差異アラート回線制御
        /// </summary>
        /// <param name="data">電話番号差異アラートデータ</param>
        private void BackgroundChangeTelNo(Object data)
        {
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // Only for COMType 0 are the two numbers written under the HU section of the ini
                // data. Every other type ignores the event.
                EachCOMTelNo telNoData = (EachCOMTelNo)data;
                // HU方式の場合
                if (this.EachCOMAccountData.COMType == int.Parse("0"))
                {
                    // 主発信番号再設定
                    PBSIniFileIO.WriteIniData("HU", "MainDialNo", telNoData.MainTelNo);

                    // 副発信番号再設定
                    PBSIniFileIO.WriteIniData("HU", "SubDialNo", telNoData.SubTelNo);
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        #region 個別通信処理 結果保存処理

        /// <summary>
        /// 資金移動結果保存処理
        /// </summary>
        /// <param name="comExecData">資金移動結果データ</param>
        private void SaveResultTransfer(ComExecuteData comExecData)
        {
            // Writes one manage row and one detail row with Detail_NO 1, both keyed by
            // comDateTime, then trims old rows and commits, all in one transaction. If an
            // exception escapes before CommitTransaction, the commit is not reached.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            try
            {
                using (PBSDatabase database = new PBSDatabase())
                {
                    database.DBOpen(PBSBusiness.GetConnectionString());
                    database.BeginTransaction();
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "トランザクション開始");

                    // T_Each_Manage_Transfer 追加
                    sql.Sql = "INSERT INTO T_Each_Manage_Transfer (COM_Datetime,Service_Name,COM_Type,Bank_CD,Branch_NO,Yokin_Kind_Account_NO,Subscriber_NO) VALUES (" + PBSCommon.GetSQLParamString(7) + ")";
                    sql.SqlParameterList.Clear();
                    // Parameters are positional, so they must be added in the same order as the
                    // column list. Their number must also equal the count passed to
                    // GetSQLParamString, which is 7 here.
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ServiceName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.COMType.ToString()));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BankCD));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BranchNO));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.YokinKindAccountNO));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.SubscriberNO));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                    database.ExecuteSql(sql);

                    // T_Each_Detail_Transfer 追加
                    sql.Sql = "INSERT INTO T_Each_Detail_Transfer (COM_Datetime, Detail_NO, Contact_Name, Bank_Name, " +
                              "Branch_Name, Account_NO_DIV, Yokin_Kind, Account_NO, Trade_DIV, Accept_NO, Status, " +
                              "Accept_DIV, Transfer_Finalized_Date, Deposit_Name, Deposit_Bank, Deposit_Branch, " +
                              "Deposit_Yokin_Kind, Deposit_Account_NO, Deposit_NO, Unitcount, Deposit_DIV, " +
                              "Transfer_Money, Fee_DIV, Fee, Tax, Interest, After_Tax_Interest, National_Tax, " +
                              "Local_Tax, Transfer_Message) VALUES (" + PBSCommon.GetSQLParamString(30) + ")";
                    sql.SqlParameterList.Clear();
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                    // Detail_NO is fixed at 1 because a transfer result carries a single record.
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, 1));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.ContactName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.OutBankName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.OutBranchName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.OutAccountNoDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.OutYokinKindName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.OutYokinKindAccountNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.TradeDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.OutAcceptNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.Status));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.AcceptDivMessage));
                    // Trim is used only to test for a blank value. A blank date is stored as an
                    // empty string, and any other value is stored as received, untrimmed. Example:
                    // "  " becomes "", while " 123" stays " 123".
                    string wkDt = comExecData.TransferFinalizedDate.Trim();
                    if (wkDt != "") {
                        wkDt = comExecData.TransferFinalizedDate;
                    }
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, wkDt));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositBankName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositBranchName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositYokinKindName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositYokinKindAccountNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, comExecData.NoticeUnitCount));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.DepositDiv));
                    // Money values use the CMD parameter type, and counts use INT. The 30
                    // parameters match the 30 columns.
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.MoveMoney));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.TransferFeeDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.TransferFee));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.Tax));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.Interest));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.AfterTaxInterest));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.NationalTax));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, comExecData.LocalTax));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, comExecData.TransferMessage));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                    database.ExecuteSql(sql);

                    // T_Each_Manage_Transferを管理テーブルにし、下記テーブルの不要データを削除する
                    // ・T_Each_Manage_Transfer
                    // ・T_Each_Detail_Transfer
                    DeleteManageDetailTable(database, "T_Each_Manage_Transfer", "T_Each_Detail_Transfer");

                    // Trimming runs inside the same transaction, before this commit.
                    database.CommitTransaction();
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "トランザクションコミット");
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 照会結果保存処理
        /// </summary>
        /// <param name="resultData">結果データ</param>
        private void SaveResultInquiry(EachCOMResultData resultData)
        {
            // Opens one transaction and dispatches on the service code. 1000, 1100, 1200, 1300 and
            // 1900 go to the balance tables, 7300 goes to the transfer-inquiry tables, and every
            // other code goes to the trade-inquiry tables.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                using (PBSDatabase database = new PBSDatabase())
                {
                    database.DBOpen(PBSBusiness.GetConnectionString());
                    database.BeginTransaction();
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "トランザクション開始");

                    switch (resultData.COMExecData.ServiceCd1)
                    {
                        case "1000":
                        case "1100":
                        case "1200":
                        case "1300":
                        case "1900":
                            {
                                // 残高データまたは当日取引データまたは2データまたは口座有効性チェックの場合
                                SaveResultInquiryBalance(database, resultData);
                            }
                            break;
                        case "7300":
                            {
                                // 振込振替照会データの場合
                                SaveResultInquiryTransfer_Inquiry(database, resultData);
                            }
                            break;
                        default:
                            {
                                // 上記以外の場合
                                SaveResultInquiryTrade_Inquiry(database, resultData);
                            }
                            break;
                    }

                    // The commit covers the manage row, all detail rows and the trimming done by
                    // the selected writer.
                    database.CommitTransaction();
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "トランザクションコミット");
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 残高結果保存処理
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="resultData">結果データ保持構造体</param>
        private void SaveResultInquiryBalance(PBSDatabase database, EachCOMResultData resultData)
        {
            // Inserts one manage row, then one detail row per balance record, with Detail_NO
            // counting from 1. Optional column groups are appended according to the service code,
            // and sqlParamInt tracks the column count so that the placeholder count matches the
            // parameters.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            // detailNo is incremented as each record's parameter is added, so records are numbered
            // 1, 2, 3 and so on in list order.
            int detailNo = 1;
            int sqlParamInt = 0;
            try
            {
                // T_Each_Manage_Balance 追加
                sql.Sql = "INSERT INTO T_Each_Manage_Balance (COM_Datetime, Service_Name, COM_Type, " +
                       "Bank_CD, Branch_NO, Yokin_Kind_Account_NO, Subscriber_NO) VALUES (" + PBSCommon.GetSQLParamString(7) + ")";
                sql.SqlParameterList.Clear();
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ServiceName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.COMType.ToString()));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BankCD));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BranchNO));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.YokinKindAccountNO));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.SubscriberNO));
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                database.ExecuteSql(sql);

                // T_Each_Detail_Balance 追加
                StringBuilder logMessage = new StringBuilder();
                logMessage.AppendFormat("残高データ件数={0}", resultData.BalanceData.Count);
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());
                foreach (BalanceData data in resultData.BalanceData)
                {
                    // 11 is the number of fixed columns listed next. It is reset for each record
                    // because the SQL text is rebuilt from scratch every time.
                    sqlParamInt = 11;

                    sql.Sql = "INSERT INTO T_Each_Detail_Balance (COM_Datetime, Detail_NO, Contact_Name, " +
                              "Bank_Name, Branch_Name, Account_NO_DIV, Yokin_Kind, Account_NO, Account_Branch_NO, " +
                              "Balance_Finalized_Date, Balance_Finalized_Time";
                    sql.SqlParameterList.Clear();
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNo++));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.ContactName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutBankName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutBranchName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutAccountNoDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutYokinKindName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutYokinKindAccountNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.AccountBranchNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.BalanceFinalizedDate));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.BalanceFinalizedTime));

                    // 当日残高～出力可否が「1：出力可」「2：条件付で出力可」の場合
                    if (resultData.COMExecData.ServiceCd1 != "1200" && resultData.COMExecData.ServiceCd1 != "1300")
                    {
                        // The current-day group is added for every code except 1200 and 1300.
                        sql.Sql += ", Thedate";
                        sql.Sql += ", Thedate_Balance_DIV";
                        sql.Sql += ", Thedate_Balance";
                        sql.Sql += ", Thedate_Draw_Money";

                        sqlParamInt = sqlParamInt + 4;

                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.Thedate));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.ThedateBalanceDiv));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.ThedateBalance));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.ThedateDrawMoney));
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『当日』");
                    }
                    // 払出可能残高～出力可否が「1：出力可」「2：条件付で出力可」の場合
                    if (resultData.COMExecData.ServiceCd1 != "1200" && resultData.COMExecData.ServiceCd1 != "1300" && resultData.COMExecData.ServiceCd1 != "1900")
                    {
                        // The paycheck group is added for every code except 1200, 1300 and 1900.
                        sql.Sql += ", Thedate_Paycheck";
                        sql.Sql += ", Thedate_Other_Balance";

                        sqlParamInt = sqlParamInt + 2;

                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.ThedatePaycheck));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.ThedateOtherBalance));
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『当日残高中』");
                    }
                    // 前日残高～出力可否が「1：出力可」「2：条件付で出力可」の場合
                    if (resultData.COMExecData.ServiceCd1 != "1100" && resultData.COMExecData.ServiceCd1 != "1300" && resultData.COMExecData.ServiceCd1 != "1900")
                    {
                        // The previous-day group is added for every code except 1100, 1300 and
                        // 1900.
                        sql.Sql += ", Predate";
                        sql.Sql += ", Predate_Balance_DIV";
                        sql.Sql += ", Predate_Balance";

                        sqlParamInt = sqlParamInt + 3;

                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.Predate));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.PredateBalanceDiv));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.PredateBalance));
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『前日』");
                    }
                    // 前月残高～出力可否が「1：出力可」「2：条件付で出力可」の場合
                    if (resultData.COMExecData.ServiceCd1 != "1100" && resultData.COMExecData.ServiceCd1 != "1200" && resultData.COMExecData.ServiceCd1 != "1900")
                    {
                        // The previous-month group is added for every code except 1100, 1200 and
                        // 1900. Example counts: 1000 gets all four groups, 11+4+2+3+3 = 23. 1100
                        // gets 11+4+2+3 = 20. 1200 and 1300 each get 11+3 = 14. 1900 gets 11+4 =
                        // 15.
                        sql.Sql += ", Premonth";
                        sql.Sql += ", Premonth_Balance_DIV";
                        sql.Sql += ", Premonth_Balance";

                        sqlParamInt = sqlParamInt + 3;

                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.Premonth));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.PremonthBalanceDiv));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.PremonthBalance));
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『前月』");
                    }

                    sql.Sql += ") VALUES (";
                    sql.Sql += PBSCommon.GetSQLParamString(sqlParamInt);
                    sql.Sql += ")";
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                    // An empty BalanceData list inserts only the manage row, and trimming still
                    // runs.
                    database.ExecuteSql(sql);
                }

                // T_Each_Manage_Balanceを管理テーブルにし、下記テーブルの不要データを削除する
                // ・T_Each_Manage_Balance
                // ・T_Each_Detail_Balance
                DeleteManageDetailTable(database, "T_Each_Manage_Balance", "T_Each_Detail_Balance");
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 振込振替照会結果保存処理
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="resultData">結果データ保持構造体</param>
        private void SaveResultInquiryTransfer_Inquiry(PBSDatabase database, EachCOMResultData resultData)
        {
            // Same shape as the balance save, but each transfer-inquiry record gets a fixed
            // 31-column detail insert with no optional columns.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            int detailNo = 1;
            try
            {
                // T_Each_Manage_Transfer_Inquiry 追加
                sql.Sql = "INSERT INTO T_Each_Manage_Transfer_Inquiry (COM_Datetime, Service_Name, COM_Type, Bank_CD, " +
                          "Branch_NO,Yokin_Kind_Account_NO,Subscriber_NO) VALUES (" + PBSCommon.GetSQLParamString(7) + ")";
                sql.SqlParameterList.Clear();
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ServiceName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.COMType.ToString()));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BankCD));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BranchNO));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.YokinKindAccountNO));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.SubscriberNO));
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                database.ExecuteSql(sql);

                // T_Each_Detail_Transfer_Inquiry 追加
                StringBuilder logMessage = new StringBuilder();
                logMessage.AppendFormat("振込振替照会データ件数={0}", resultData.TransferInquiryData.Count);
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());

                // Detail_NO counts from 1 in list order. An empty list leaves only the manage row.
                foreach (TransferInquiryData data in resultData.TransferInquiryData)
                {
                    sql.Sql = "INSERT INTO T_Each_Detail_Transfer_Inquiry (COM_Datetime, Detail_NO, Contact_Name, " +
                              "Bank_Name, Branch_Name, Account_NO_DIV, Yokin_Kind, Account_NO, Trade_DIV, Accept_NO, " +
                              "Transfer_Detail_DIV, Accept_DIV, Transfer_Finalized_Date, Deposit_Name, Deposit_Bank, " +
                              "Deposit_Branch, Deposit_Yokin_Kind, Deposit_Account_NO, Deposit_NO, Unitcount, " +
                              "Deposit_DIV, Transfer_Money, Fee_DIV, Fee, Tax, Interest, After_Tax_Interest, " +
                              "National_Tax, Local_Tax, Transfer_Message, Notes) VALUES (" + PBSCommon.GetSQLParamString(31) + ")";
                    sql.SqlParameterList.Clear();
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNo++));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.ContactName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutBankName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutBranchName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutAccountNoDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutYokinKindName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.OutYokinKindAccountNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.TradeDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.AcceptNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DetailDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.AcceptDivMessage));
                    // Same blank-date rule as the transfer save: a whitespace-only date is stored
                    // as an empty string, and any other value is stored untrimmed.
                    string wkDt = data.TransferFinalizedDate.Trim();
                    if (wkDt != "") {
                        wkDt = data.TransferFinalizedDate;
                    }
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, wkDt));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositBankName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositBranchName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositYokinKindName));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositYokinKindAccountNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositNo));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, data.NoticeUnitCount));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.DepositDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.MoveMoney));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.TransferFeeDiv));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.TransferFee));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.Tax));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.Interest));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.AfterTaxInterest));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.NationalTax));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, data.LocalTax));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.TransferMessage));
                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, data.Notes));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                    database.ExecuteSql(sql);
                }

                // T_Each_Manage_Transfer_Inquiryを管理テーブルにし、下記テーブルの不要データを削除する
                // ・T_Each_Manage_Transfer_Inquiry
                // ・T_Each_Detail_Transfer_Inquiry
                DeleteManageDetailTable(database, "T_Each_Manage_Transfer_Inquiry", "T_Each_Detail_Transfer_Inquiry");
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 明細結果保存処理
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="resultData">結果データ保持構造体</param>
        private void SaveResultInquiryTrade_Inquiry(PBSDatabase database, EachCOMResultData resultData)
        {
            // Inserts the manage row, then one detail row per trade record, written by the writer
            // that matches the record's ScreenDiv, and finally trims old rows.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            int detailNo = 1;
            try
            {
                // T_Each_Manage_Trade_Inquiry 追加
                sql.Sql = "INSERT INTO T_Each_Manage_Trade_Inquiry (COM_Datetime, Service_Name, COM_Type, Bank_CD, " +
                          "Branch_NO,Yokin_Kind_Account_NO,Subscriber_NO) VALUES (" + PBSCommon.GetSQLParamString(7) + ")";
                sql.SqlParameterList.Clear();
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ServiceName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.COMType.ToString()));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BankCD));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.BranchNO));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.YokinKindAccountNO));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, this.EachCOMAccountData.SubscriberNO));
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                database.ExecuteSql(sql);

                // T_Each_Detail_Trade_Inquiry 追加
                StringBuilder logMessage = new StringBuilder();
                logMessage.AppendFormat("入出金明細データ件数={0}", resultData.DetailData.Count);
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());

                foreach (DetailRecordBase data in resultData.DetailData)
                {
                    // ScreenDiv 1 or 2 goes to the line writer, 3 to the total writer and 4 to the
                    // special writer. The casts assume that the record's type matches its
                    // ScreenDiv, since a mismatch throws InvalidCastException.
                    if (data.ScreenDiv == 1 || data.ScreenDiv == 2)
                    {
                        SaveResultInquiryTrade_Inquiry_Detail(database, resultData.COMExecData, (DetailRecordDetail)data, detailNo);
                    }
                    if (data.ScreenDiv == 3)
                    {
                        SaveResultInquiryTrade_Inquiry_Total(database, resultData.COMExecData, (DetailRecordSum)data, detailNo);
                    }
                    if (data.ScreenDiv == 4)
                    {
                        SaveResultInquiryTrade_Inquiry_Special(database, resultData.COMExecData, (DetailRecordSpecial)data, detailNo);
                    }
                    // detailNo advances for every record, including those with a ScreenDiv outside
                    // 1 to 4 that write nothing, so Detail_NO values can have gaps.
                    detailNo++;
                }

                // T_Each_Manage_Trade_Inquiryを管理テーブルにし、下記テーブルの不要データを削除する
                // ・T_Each_Manage_Trade_Inquiry
                // ・T_Each_Detail_Trade_Inquiry
                DeleteManageDetailTable(database, "T_Each_Manage_Trade_Inquiry", "T_Each_Detail_Trade_Inquiry");
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 明細結果保存処理 EUCの場合の出力
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="executeData">照会情報データ構造体</param>
        /// <param name="detailData">取引明細内容データ</param>
        /// <param name="detailNo">行番号</param>
        private void SaveResultInquiryTrade_Inquiry_Detail(PBSDatabase database,
                                                           ComExecuteData executeData,
                                                           DetailRecordDetail detailData,
                                                           int detailNo)
        {
            // Builds one insert with 22 fixed columns, then adds at most one money column and
            // possibly Collect_Count. For the listed service codes, several fixed columns get an
            // empty string instead of the record's value.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            // 22 counts the fixed columns, and each optional column added below raises it by one.
            int sqlParamInt = 22;
            try
            {
                // 行明細
                sql.Sql = "INSERT INTO T_Each_Detail_Trade_Inquiry (COM_Datetime, " +
                          "Detail_NO, REC_DIV, Contact_Name, Bank_Name, Branch_Name, Account_NO_DIV, " +
                          "Yokin_Kind, Account_NO, Resend_DIV, Trade_DIV, Trade_NO, Trade_Detail_DIV, " +
                          "Handling_Date, Reckon_Date, Paycheck_DIV, Outline, Collect_NO, Demand_NO, " +
                          "Trade_Bank_Name, Trade_Branch_Name, Transfer_Message";
                sql.SqlParameterList.Clear();
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, Convert.ToString(detailData.ScreenDiv)));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.ContactName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.OutBankName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.OutBranchName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.OutAccountNoDiv));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.OutYokinKindName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.OutYokinKindAccountNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, Convert.ToString(detailData.ResendDiv)));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.TradeDiv));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.TradeNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailData.DetailDiv));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.ArsDate));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.ReckonDate));

                // The paycheck column is an empty string for these eight codes and the record's
                // PaycheckDiv for all others.
                switch (executeData.ServiceCd1)
                {
                    //先日付区分不提供サービスは空白を設定する
                    case "2200":
                    case "2300":
                    case "3200":
                    case "3300":
                    case "4200":
                    case "4300":
                    case "5200":
                    case "5300":
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ""));
                        break;
                    default:
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.PaycheckDiv));  //先日付欄にpaycheckdivを載せる
                        break;
                }
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.OutlineMessage));

                // The collect number is an empty string for these thirteen codes.
                switch (executeData.ServiceCd1)
                {
                    //取立不提供サービス
                    //上記サービスは通知のみで照会を行った場合は空白を返す
                    case "2000":
                    case "2100":
                    case "2300":
                    case "2600":
                    case "2900":
                    case "3100":
                    case "3300":
                    case "3600":
                    case "3900":
                    case "4100":
                    case "4300":
                    case "5100":
                    case "5300":
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ""));
                        break;
                    default:
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.CollectNo));
                        break;
                }

                // The demand number is an empty string for these ten codes and the record's
                // DemandNo otherwise.
                switch (executeData.ServiceCd1)
                {
                    //先方銀行コード、先方支店コード、請求書番号提供サービス
                    case "2100":
                    case "2200":
                    case "2500":
                    case "2800":
                    case "3100":
                    case "3200":
                    case "3800":
                    case "4200":
                    case "5100":
                    case "5200":
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ""));
                        break;
                    default:
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.DemandNo));
                        break;
                }

                // Both bank-name and branch-name columns become empty strings for these twelve
                // codes. Two parameters are added in either branch, so the count of 22 holds.
                switch (executeData.ServiceCd1)
                {
                    //先方銀行名称、先方支店名、中継電文提供サービス
                    case "2200":
                    case "2300":
                    case "2600":
                    case "2900":
                    case "3200":
                    case "3300":
                    case "3600":
                    case "3900":
                    case "4200":
                    case "4300":
                    case "5200":
                    case "5300":
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ""));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ""));
                        break;
                    default:
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.BankName));
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.BranchName));
                        break;
                }

                // The transfer message is an empty string for these eight codes.
                switch (executeData.ServiceCd1)
                {
                    //中継電文のみ提供のサービス
                    case "2200":
                    case "2300":
                    case "3200":
                    case "3300":
                    case "4200":
                    case "4300":
                    case "5200":
                    case "5300":
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, ""));
                        break;
                    default:
                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, detailData.TransferMessage));
                        break;
                }

                // 出金、引落しの場合
                if (detailData.TradeDiv == "出金" || detailData.TradeDiv == "引落し")
                {
                    // TradeDiv is matched as exact text. The three money tests use disjoint
                    // values, so at most one of Paid_Money, Deposit_Money or Balance is added, and
                    // a TradeDiv that matches none of them adds no money column.
                    sql.Sql += ", Paid_Money";

                    sqlParamInt++;

                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, detailData.Money));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『お支払金額』");
                }
                // 入金、振込、取立、振込入金、取立入金の場合
                if (detailData.TradeDiv == "入金" || detailData.TradeDiv == "振込" || detailData.TradeDiv == "取立" ||
                    detailData.TradeDiv == "振込入金" || detailData.TradeDiv == "取立入金")
                {
                    sql.Sql += ", Deposit_Money";

                    sqlParamInt++;

                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, detailData.Money));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『お預り金額』");
                }
                // 残高の場合
                if (detailData.TradeDiv == "残高")
                {
                    sql.Sql += ", Balance";

                    sqlParamInt++;

                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, detailData.Money));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『残高』");
                }

                // Collect_Count is left out for the same thirteen codes that blank the collect
                // number. Example: service 2000 with TradeDiv "出金" gives 22+1 = 23 placeholders,
                // while 2200 with "残高" gives 22+1+1 = 24.
                switch (executeData.ServiceCd1)
                {
                    //取立枚数不提供サービスは取立枚数を出力しない
                    case "2000":
                    case "2100":
                    case "2300":
                    case "2600":
                    case "2900":
                    case "3100":
                    case "3300":
                    case "3600":
                    case "3900":
                    case "4100":
                    case "4300":
                    case "5100":
                    case "5300":
                        break;

                    default:
                        sql.Sql += ", Collect_Count";

                        sqlParamInt++;

                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailData.CollectCount));
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『取立枚数』");
                        break;
                }

                sql.Sql += ") VALUES (";
                sql.Sql += PBSCommon.GetSQLParamString(sqlParamInt);
                sql.Sql += ")";
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                database.ExecuteSql(sql);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 明細結果保存処理 合計件数の場合
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="executeData">照会情報データ構造体</param>
        /// <param name="totalData">取引明細内容 合計件数データ</param>
        /// <param name="detailNo">行番号</param>
        private void SaveResultInquiryTrade_Inquiry_Total(PBSDatabase database,
                                                          ComExecuteData executeData,
                                                          DetailRecordSum totalData,
                                                          int detailNo)
        {
            // 11 fixed columns, then at most one money column and possibly Sum_Count, with
            // sqlParamInt counting each addition.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            int sqlParamInt = 11;
            try
            {
                // 合計件数
                sql.Sql = "INSERT INTO T_Each_Detail_Trade_Inquiry (COM_Datetime, " +
                          "Detail_NO, REC_DIV, Contact_Name, Bank_Name, Branch_Name, Account_NO_DIV, " +
                          "Yokin_Kind, Account_NO, Resend_DIV, Trade_DIV";
                sql.SqlParameterList.Clear();
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, Convert.ToString(totalData.ScreenDiv)));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.ContactName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.OutBankName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.OutBranchName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.OutAccountNoDiv));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.OutYokinKindName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.OutYokinKindAccountNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, Convert.ToString(totalData.ResendDiv)));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, totalData.TradeDiv));

                // 出金、引落しの場合
                if (totalData.TradeDiv == "出金" || totalData.TradeDiv == "引落し")
                {
                    sql.Sql += ", Paid_Money";

                    sqlParamInt++;

                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, totalData.Money));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『お支払金額』");
                }
                // 入金、振込、取立、振込入金、取立入金の場合
                if (totalData.TradeDiv == "入金" || totalData.TradeDiv == "振込" || totalData.TradeDiv == "取立" ||
                    totalData.TradeDiv == "振込入金" || totalData.TradeDiv == "取立入金")
                {
                    sql.Sql += ", Deposit_Money";

                    sqlParamInt++;

                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, totalData.Money));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『お預り金額』");
                }
                // 残高の場合
                if (totalData.TradeDiv == "残高")
                {
                    sql.Sql += ", Balance";

                    sqlParamInt++;

                    sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.CMD, totalData.Money));
                    EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『残高』");
                }
                // Sum_Count is added for exactly the seven trade kinds that also add Paid_Money or
                // Deposit_Money. "残高" adds Balance without Sum_Count. Example: "振込" gives 11+1+1 =
                // 13 placeholders, "残高" gives 12, and an unmatched kind gives 11.
                switch (totalData.TradeDiv)
                {
                    case "振込":
                    case "振込入金":
                    case "取立":
                    case "取立入金":
                    case "入金":
                    case "出金":
                    case "引落し":
                        // 合計件数出力が「REC_DIV=3」出力する
                        sql.Sql += ", Sum_Count";

                        sqlParamInt++;

                        sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, totalData.SumCount));
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "オプション項目追加『合計件数』");
                        break;
                    default:
                        break;
                }
                sql.Sql += ") VALUES (";
                sql.Sql += PBSCommon.GetSQLParamString(sqlParamInt);
                sql.Sql += ")";
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                database.ExecuteSql(sql);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 明細結果保存処理 ウン万円の場合
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="executeData">照会情報データ構造体</param>
        /// <param name="specialData">取引明細内容 特殊レコード（ウン万円）データ</param>
        /// <param name="detailNo">行番号</param>
        private void SaveResultInquiryTrade_Inquiry_Special(PBSDatabase database,
                                                             ComExecuteData executeData,
                                                             DetailRecordSpecial specialData,
                                                             int detailNo)
        {
            // Writes a fixed 11-column row whose Notes column carries the record's SpecialMessage.
            // Detail_NO comes from the caller's counter.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            PBSSQLStatement sql = new PBSSQLStatement();
            try
            {
                // ウン万円
                sql.Sql = "INSERT INTO T_Each_Detail_Trade_Inquiry (COM_Datetime, " +
                          "Detail_NO, REC_DIV, Contact_Name, Bank_Name, Branch_Name, Account_NO_DIV, " +
                          "Yokin_Kind, Account_NO, Resend_DIV, Notes) VALUES (" + PBSCommon.GetSQLParamString(11) + ")";
                sql.SqlParameterList.Clear();
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, comDateTime));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.INT, detailNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, Convert.ToString(specialData.ScreenDiv)));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.ContactName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.OutBankName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.OutBranchName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.OutAccountNoDiv));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.OutYokinKindName));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.OutYokinKindAccountNo));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, Convert.ToString(specialData.ResendDiv)));
                sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VAR, specialData.SpecialMessage));
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                database.ExecuteSql(sql);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 管理テーブル・明細テーブルの不要約レコードを削除する関数
        ///   ※引数で渡された管理テーブルに、レコードが100件以上あった場合に以下を削除する
        ///     1)管理テーブルの最新100件以外のレコード
        ///     2)明細テーブルの、1)のレコードと同じCOM_DateTimeをもつレコード
        /// </summary>
        /// <param name="database">データベース</param>
        /// <param name="manageTableName">管理テーブル</param>
        /// <param name="detailTableName">明細テーブル</param>
        private void DeleteManageDetailTable(PBSDatabase database,
                                             string manageTableName,
                                             string detailTableName)
        {
            // Reads every COM_Datetime in the manage table in ascending order and deletes the
            // oldest entries beyond rowLimit from both tables, keyed by timestamp. Example: 103
            // rows gives deleteRow 3, so the three earliest timestamps are removed and 100 remain.
            // At exactly 100 rows deleteRow is 0, and nothing is deleted.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            int rowLimit = 100;
            try
            {
                StringBuilder logMessage;
                PBSSQLStatement sql = new PBSSQLStatement();
                DataTable dataTable;

                // 管理テーブルの100件以上となるレコードを取得する
                sql.Sql = "SELECT COM_Datetime FROM " + manageTableName + " ORDER BY COM_Datetime";
                EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());

                using (dataTable = new DataTable())
                {
                    database.FillDataTable(dataTable, sql);

                    // Below 100 rows nothing happens. The row just inserted counts toward the
                    // total because this runs after the inserts, in the same transaction.
                    if (dataTable.Rows.Count >= rowLimit)
                    {
                        int deleteRow = dataTable.Rows.Count - rowLimit;

                        logMessage = new StringBuilder();
                        logMessage.AppendFormat("管理テーブル[{0}]から{1}件分のレコードを削除する", manageTableName, deleteRow);
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, logMessage.ToString());

                        // Because the rows are sorted ascending, indexes 0 to deleteRow-1 are the
                        // oldest. If several rows share a timestamp, the first DELETE removes all
                        // of them, and the later DELETEs for the same value find nothing.
                        for (int i = 0; i < deleteRow; i++)
                        {
                            // 管理テーブル削除
                            sql.Sql = "DELETE FROM " + manageTableName + " WHERE COM_Datetime=?";
                            sql.SqlParameterList.Clear();
                            sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, dataTable.Rows[i]["COM_Datetime"]));
                            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                            database.ExecuteSql(sql);

                            // 明細テーブル削除
                            sql.Sql = "DELETE FROM " + detailTableName + " WHERE COM_Datetime=?";
                            sql.SqlParameterList.Clear();
                            sql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.DATE, dataTable.Rows[i]["COM_Datetime"]));
                            EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, sql.ToString());
                            database.ExecuteSql(sql);
                        }
                    }
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }
        #endregion
        /// <summary>
        /// 個別通信のビジネスロジック終了処理
        /// </summary>
        internal void FinishEachCOMObject()
        {
            // Unsubscribes every handler from the communication object and destroys it, then
            // closes both forms. Afterwards CreateConnection starts from nothing and builds a new
            // object.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 通信部インスタンスがnullだったら何もしない
                if (communicationObject != null)
                {
                    // The inner finally destroys the object even if an unsubscription throws, so
                    // commMethodType is still reset to None.
                    try
                    {
                        // 通信状況切替イベント
                        communicationObject.OnChangeLineCondition -=
                            new ChangeLineConditionEventHandler(EachCOMConnection_OnChangeLineCondition);

                        // 結果表示イベント
                        communicationObject.OnDisplayResult -=
                            new DisplayResultEventHandler(EachCOMConnection_OnDisplayResult);

                        // 確認表示イベント
                        communicationObject.OnDisplayConfirm -=
                            new DisplayConfirmEventHandler(EachCOMConnection_OnDisplayConfirm);

                        // 抑止確認表示イベント
                        communicationObject.OnDisplayDeterrence -=
                            new DisplayDeterrenceEventHandler(EachCOMConnection_OnDisplayDeterrence);

                        // 結果確認表示イベント
                        communicationObject.OnDisplayResultConfirm -=
                            new DisplayResultConfirmEventHandler(EachCOMConnection_OnDisplayResultConfirm);

                        // 照会終了イベント
                        communicationObject.OnFinish -=
                            new FinishEventHandler(EachCOMConnection_OnFinish);

                        // 確認返信時応答NGイベント
                        communicationObject.OnConfirmReplyNG -=
                            new ConfirmReplyNGEventHandler(EachCOMConnection_OnConfirmReplyNG);

                        // 照会停止イベント
                        communicationObject.OnAbortReply -=
                            new AbortReplyEventHandler(EachCOMConnection_OnAbortReply);

                        // 電話番号差異アラート回線制御イベント
                        communicationObject.OnChangeTelNo -= new ChangeTelNoEventHandler(EachCOMConnection_OnChangeTelNo);

                        // サービスメニュー表示イベント
                        communicationObject.OnDisplayServiceMenu -= new DisplayServiceMenuEventHandler(EachCOMConnection_OnDisplayServiceMenu);
                        
                        // 金融機関一覧表示イベント
                        communicationObject.OnDisplayBankInformation -= new DisplayBankInformationEventHandler(EachCOMConnection_OnDisplayBankInformation);

                    }
                    finally
                    {
                        // 通信部インスタンスを破棄する
                        DestroyCommunicationObject();
                    }
                }

                // 通信設定画面を破棄
                DeleteCommunicatingForm();

                // 結果画面を破棄
                DeleteEachResultForm();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }
        #endregion

        #region 通信部用イベントハンドラ

        /// <summary>
        /// 通信状況切替イベントハンドラ
        /// </summary>
        /// <param name="lineCondition">回線状態メッセージ</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnChangeLineCondition(string lineCondition, int lineNo)
        {
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r\n" + lineCondition;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // The progress form field is read under lockObjCommForm, so
                // DeleteCommunicatingForm cannot close the form between the check and SetText.
                lock (lockObjCommForm)
                {
                    // 通信設定画面
                    if ((communicatingFormObject != null) &&
                        (communicatingFormObject.IsDisposed == false))
                    {
                        communicatingFormObject.SetText(lineCondition);
                    }
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 結果表示イベントハンドラ
        /// </summary>
        /// <param name="screenImageList">結果表示用画像リスト</param>
        /// <param name="resultData">照会情報データ</param>
        /// <param name="detailData">取引明細内容データ配列</param>
        /// <param name="balanceData">残高データ配列</param>
        /// <param name="transferInquiryData">振込振替照会データ配列</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnDisplayResult(List<string> screenImageList,
                                                       ComExecuteData resultData,
                                                       List<DetailRecordBase> detailData,
                                                       List<BalanceData> balanceData,
                                                       List<TransferInquiryData> transferInquiryData,
                                                       int lineNo)
        {
            // Packs the event arguments into one object and hands it to a background thread, so
            // the event returns at once while the result screen and saving run on that thread.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // リザルトコード項目はバックグランド処理を始める前に行う
                ComExecuteData.ComResultCd = resultData.ComResultCd;

                EachCOMResultData eachCOMResultData = new EachCOMResultData();
                eachCOMResultData.ScreenImageList = screenImageList;
                eachCOMResultData.COMExecData = resultData;
                eachCOMResultData.DetailData = detailData;
                eachCOMResultData.BalanceData = balanceData;
                eachCOMResultData.TransferInquiryData = transferInquiryData;

                // ProcessStatus, set by BackgroundWaitConfirm, chooses the path. ConfirmNo leads
                // to the cancel handler, which accepts only "12". None and ConfirmYes take the
                // normal result path.
                if (ProcessStatus != ProcessStatusType.ConfirmNo)
                {
                    // バックグラウンド処理 結果表示
                    Thread t = new Thread(new ParameterizedThreadStart(BackgroundDisplayResult));
                    // Background threads do not keep the process alive when it shuts down.
                    t.IsBackground = true;
                    t.Start(eachCOMResultData);
                }
                else
                {
                    // バックグラウンド処理 結果表示
                    Thread t = new Thread(new ParameterizedThreadStart(BackgroundDisplayResultCancel));
                    t.IsBackground = true;
                    t.Start(eachCOMResultData);
                }
            }
            finally
            {

                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 確認表示のイベントハンドラ
        /// </summary>
        /// <param name="screenList">確認表示画像リスト</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnDisplayConfirm(List<string> screenList, 
                                                        int lineNo, 
                                                        int approvalPasswordMinLen, 
                                                        int approvalPasswordLen) {
            // Copies the screens and password limits into a confirm data object, which
            // BackgroundDisplayConfirm reads on its own thread.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                EachCOMConfirmData eachCOMConfirmData = new EachCOMConfirmData();
                eachCOMConfirmData.ConfirmScreenList = screenList;
                eachCOMConfirmData.ApprovalPasswordMinLen = approvalPasswordMinLen;
                eachCOMConfirmData.ApprovalPasswordLen = approvalPasswordLen;

                // バックグラウンド処理 確認表示
                Thread t = new Thread(new ParameterizedThreadStart(BackgroundDisplayConfirm));
                t.IsBackground = true;
                t.Start(eachCOMConfirmData);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 抑止確認表示のイベントハンドラ
        /// </summary>
        /// <param name="deterrenceScreenList">抑止確認表示用画像リスト</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnDisplayDeterrence(List<string> deterrenceScreenList,
                                                           bool doTransferCheck,
                                                           AutoTransferCheckData accountData,
                                                           bool passwordCheck,
                                                           string errorCd,
                                                           string errorMessage,
                                                           int lineNo
            ) {
            // Maps the arguments onto EachCOMDeterrenceData: doTransferCheck becomes
            // DoAutoTransferFlag and passwordCheck becomes PasswordError, the two flags
            // BackgroundDisplayDeterrence branches on, along with ErrorCD.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                EachCOMDeterrenceData eachCOMDeterrenceData = new EachCOMDeterrenceData();
                eachCOMDeterrenceData.DeterrenceScreenList = deterrenceScreenList;
                eachCOMDeterrenceData.DoAutoTransferFlag = doTransferCheck;
                eachCOMDeterrenceData.AccountData = accountData;
                eachCOMDeterrenceData.PasswordError = passwordCheck;
                eachCOMDeterrenceData.ErrorCD = errorCd;
                eachCOMDeterrenceData.ErrorMessage = errorMessage;
                // バックグラウンド処理 抑止確認表示
                Thread t = new Thread(new ParameterizedThreadStart(BackgroundDisplayDeterrence));
                t.IsBackground = true;
                t.Start(eachCOMDeterrenceData);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 結果確認表示のイベントハンドラ
        /// </summary>
        /// <param name="resultConfirmScreenList">結果確認表示用画像リスト</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnDisplayResultConfirm(List<string> resultConfirmScreenList, int lineNo)
        {
            // Only the screen list is carried to the background thread.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                EachCOMResultData eachCOMResultData = new EachCOMResultData();
                eachCOMResultData.ScreenImageList = resultConfirmScreenList;

                // バックグラウンド処理 結果確認表示
                Thread t = new Thread(new ParameterizedThreadStart(BackgroundDisplayResultConfirm));
                t.IsBackground = true;
                t.Start(eachCOMResultData);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }

        }

        /// <summary>
        /// 照会終了イベントハンドラ
        /// </summary>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnFinish(int lineNo)
        {
            // The actual cleanup and the Complete signal happen in BackgroundFinish, off this
            // thread.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // バックグラウンド処理 照会終了
                Thread t = new Thread(new ThreadStart(BackgroundFinish));
                t.IsBackground = true;
                t.Start();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 確認返信時応答NGイベントハンドラ
        /// </summary>
        /// <param name="errorType">確認返信NGエラータイプ</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnConfirmReplyNG(int errorType, int lineNo) {
            // errorType is boxed as the thread argument and cast back to int in
            // BackgroundConfirmReplyNG.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try {
                // バックグラウンド処理 確認返信時応答NG
                Thread t = new Thread(new ParameterizedThreadStart(BackgroundConfirmReplyNG));
                t.IsBackground = true;
                t.Start(errorType);
            }
            finally {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 照会停止イベントハンドラ
        /// </summary>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnAbortReply(int lineNo)
        {
            // BackgroundAbortReply sets Abort and removes the forms on its own thread.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // バックグラウンド処理 照会停止
                Thread t = new Thread(new ThreadStart(BackgroundAbortReply));
                t.IsBackground = true;
                t.Start();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// 電話番号差異アラート回線制御イベントハンドラ
        /// </summary>
        /// <param name="telNo1">主発信先</param>
        /// <param name="telNo2">副発信先</param>
        private void EachCOMConnection_OnChangeTelNo(string telNo1, string telNo2, int lineNo)
        {
            // Only the two numbers travel to the background thread, which writes them for COMType
            // 0.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                EachCOMTelNo telNoData = new EachCOMTelNo();
                telNoData.MainTelNo = telNo1;
                telNoData.SubTelNo = telNo2;

                // バックグラウンド処理 電話番号差異アラート回線制御
                Thread t = new Thread(new ParameterizedThreadStart(BackgroundChangeTelNo));
                t.IsBackground = true;
                t.Start(telNoData);
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        /// <summary>
        /// サービスメニューのイベントハンドラ
        /// </summary>
        /// <param name="serviceCD">サービスCDのリスト</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnDisplayServiceMenu(List<string> serviceCD, int lineNo)
        {
            // Unlike most handlers here, this one does its work inline without starting a thread.
            // The list is stored before Complete, so the released caller can read it at once.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                ServiceMenuList = serviceCD;

                // 業務実行結果を処理完了とする
                ProcessResult = EachCOMConnection.ProcessResultType.Complete;

                // 通信設定画面を破棄する
                DeleteCommunicatingForm();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }
		
        /// <summary>
        /// 金融情報関連のデータを受け取る
        /// </summary>
        /// <param name="bankInformation">金融機関情報リスト</param>
        /// <param name="lineNo">回線番号</param>
        private void EachCOMConnection_OnDisplayBankInformation(List<BankInformation> bankInformation, int lineNo)
        {
            // Same order as the service-menu handler: the list is stored, then Complete is set,
            // then the progress form is closed.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                BankInformationList = bankInformation;
                
                // 業務実行結果を処理完了とする
                ProcessResult = EachCOMConnection.ProcessResultType.Complete;

                // 通信設定画面を破棄する
                DeleteCommunicatingForm();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }
        #region 個別通信用キャンセルイベントハンドラ

        /// <summary>
        /// ビススロジックの通信停止中止イベントハンドラ
        /// </summary>
        private void EachCOMConnection_ExecuteAbort() {
            // Raised by the progress form. It forwards to EachCOMAbortProcess, which does nothing
            // more than log when no communication object exists.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {
                // 個別通信処理中断
                EachCOMAbortProcess();

            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }

        #endregion

        #region フォームイベントハンドラ
        /// <summary>
        /// ビジネスロジックの親フォームが閉じたときのイベント
        /// </summary>
        private void EachCOMConnection_ParentFormClose()
        {
            // Raised by the progress form. CloseDisplay on the result form decides whether that
            // form is closed or re-enabled after being disabled during a reply or an error
            // display.
            string methodName = GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "Begin: " + methodName);
            try
            {

                if (eachResultFormObject != null) {
                    if (eachResultFormObject.CloseDisplay) {
                        // 結果表示フォームが立ち上がっていたら閉じる
                        DeleteEachResultForm();
                        EachCOMLog.LogObject.WriteLog(LogLevel.DEBUG, "イベントにより通信結果フォームを閉じた");
                    }else {
                        // フォームの使用可否を切替える
                        eachResultFormObject.EnableForm(true);

                    }
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.TRACE, "End: " + methodName);
            }
        }
        #endregion

        #endregion

        #region enum:使用フィールド

        /// <summary>
        /// 通信方式用内部enum
        /// </summary>
        internal enum COMMethodType
        {
            /// <summary>
            /// None marks that no communication object exists. The numeric values of HU and SPC
            /// also serve as the keys passed to PBSCOMSettingLoader.Load.
            /// </summary>
            None = -1,
            HU = 0,
            SPC = 1,
        }

        #endregion

    }
}
