/*
 * Shows a small status window while a communication runs. The Load handler starts a low-priority
 * background thread that switches an LED label between red and its default color every second.
 * Callers on any thread can update the status text, show the window over an owner, report an error
 * or close it, and each call is moved onto the UI thread through Invoke when needed. ShowError
 * stops the blink thread, hides the cancel button, shows the error panel and turns the two-digit
 * error code into a message. The cancel button raises ExecuteAbortEvent, and the close button
 * raises ParentFormCloseEvent before closing. Close and ShowError use the blink thread that Load
 * creates, so the form must have been loaded before either is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PBS_UIBase;
using PBS_Message;
using TorreVan;
using PBS_UIControl;
using COMIF;

namespace PBS_EachCOM
{
    /// <summary>
    /// 通信状況表示画面のクラスです。
    /// </summary>
    internal class CommunicatingForm : PBSApplicationBaseForm
    {
        #region === 定数定義 ===
        /// <summary>
        /// エラーコード説明文－通信異常
        /// </summary>
        private const string EMSG_COMM_ERR = "通信異常";
        /// <summary>
        /// エラーコード説明文－手順異常
        /// </summary>
        private const string EMSG_PROTOCOL_ERR = "手順異常";
        /// <summary>
        /// エラーコード説明文－拒否画面（要求前）
        /// </summary>
        private const string EMSG_REJECT_BEFORE = "拒否画面（要求前）";
        /// <summary>
        /// エラーコード説明文－拒否画面（要求後）
        /// </summary>
        private const string EMSG_REJECT_AFTER = "拒否画面（要求後）";
        /// <summary>
        /// エラーコード説明文－受信データエラー
        /// </summary>
        private const string EMSG_RECVDATA_ERR = "受信データエラー";
        /// <summary>
        /// エラーコード説明文－暗証番号誤り
        /// </summary>
        private const string EMSG_PASSWORD_MISTAKE = "暗証番号誤り";
        /// <summary>
        /// エラーコード説明文－エラープロンプト受信
        /// </summary>
        private const string EMSG_ERROR_PROMPT = "エラープロンプト受信";
        /// <summary>
        /// エラーコード説明文－手順相違
        /// </summary>
        private const string EMSG_PROCEDURE_DIFFERENCE = "手順相違";
        /// <summary>
        /// エラーコード説明文－受信ファイル障害
        /// </summary>
        private const string EMSG_FILEIO_ERR = "受信ファイル障害";
        /// <summary>
        /// エラーコード説明文－サービスコードエラー
        /// </summary>
        private const string EMSG_SERVICECD_ERR = "サービスコードエラー";
        /// <summary>
        /// エラーコード説明文－照会中強制終了
        /// </summary>
        private const string EMSG_FORCED_ENDING = "照会中強制終了";
        /// <summary>
        /// エラーコード説明文－振込振替中止
        /// </summary>
        private const string EMSG_TRANSFER_STOP = "振込振替中止";
        /// <summary>
        /// エラーコード説明文－振込振替不明
        /// </summary>
        private const string EMSG_TRANSFER_UNKNOWN = "振込振替不明";
        /// <summary>
        /// エラーコード説明文－再実行可能エラープロンプト受信
        /// </summary>
        private const string EMSG_EXECUTABLE_ERROR_PROMPT = "再実行可能エラープロンプト受信";
        /// <summary>
        /// エラーコード説明文－そのほか
        /// </summary>
        private const string EMSG_ELSE = "通信中にエラーが発生しました。：";
        /// <summary>
        /// LED表示点滅時間
        /// </summary>
        private const int BLINK_TIME = 1000;
        #endregion

        #region === フィールド ===

        /// <summary>
        /// 通信中表示用スレッド
        /// </summary>
        private Thread blinkThread;

        /// <summary>
        /// エラー詳細メッセージ
        /// </summary>
        private string errorDetailMessage = "";

        /// <summary>
        /// エラーコード退避用
        /// </summary>
        private string saveErrorCD = "";

        /// <summary>
        /// コンポーネント
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 通信キャンセルボタン
        /// </summary>
        private PBSButton cancelButton;

        /// <summary>
        /// LED表示ラベル
        /// </summary>
        private PBSLabel ledLabel;

        /// <summary>
        /// エラー表示パネル
        /// </summary>
        private PBSPanel errorPanel;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private PBSButton closeButton;

        /// <summary>
        /// エラー詳細ボタン
        /// </summary>
        private PBSButton errorButton;

        /// <summary>
        /// 通信状況表示ラベル
        /// </summary>
        private PBSLabel statusDisplayLabel;
        #endregion

        #region === コンストラクタ ===
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommunicatingForm()
        {
            // Creates and lays out the controls and wires the Load and button handlers; every
            // other member assumes these controls exist, so this has to run first.
            InitializeComponent();

            // The constructor's reflected type is always CommunicatingForm, whereas GetType().Name
            // in the log line below gives the runtime type.
            this.MyClassName = MethodBase.GetCurrentMethod().ReflectedType.Name;

            EachCOMLog.LogObject.WriteLog(
                LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }
        #endregion

        #region === デリゲート宣言 ===
        /// <summary>
        /// キャンセルボタン押下時に発生するデリゲート
        /// </summary>
        internal delegate void ExecuteAbortEventHandler();

        /// <summary>
        /// 親フォームクローズ時イベント
        /// </summary>
        internal delegate void ParentFormCloseEventHandler();
        #endregion

        #region === イベント通知 ===
        /// <summary>
        /// キャンセルボタン押下時イベント
        /// </summary>
        internal event ExecuteAbortEventHandler ExecuteAbortEvent;

        /// <summary>
        /// 親画面終了通知イベント
        /// </summary>
        internal event ParentFormCloseEventHandler ParentFormCloseEvent;
        #endregion

        #region === メソッド ===

        #region パブリックメソッド

        /// <summary>
        /// 通信状況表示文字列をセットします。
        /// </summary>
        /// <param name="condition">通信状況表示状態</param>
        internal void SetText(string condition)
        {
            string apMethodName;
            // Each method here builds a name such as "CommunicatingForm.SetText", writes Begin
            // here and writes End in the finally block, so the End line is logged even when the
            // body throws.
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            MethodInvoker _DelegateHandler = null;
            try
            {
                // InvokeRequired is true when the caller is not the thread that owns the form's
                // handle; Invoke then runs the assignment on that thread and blocks the caller
                // until it finishes.
                if(this.InvokeRequired)
                {
                    if(_DelegateHandler == null)
                    {
                        _DelegateHandler = delegate
                        {
                            this.statusDisplayLabel.Text = condition;
                        };
                    }
                    // 子スレッドからInvokeで呼び出す
                    this.Invoke(_DelegateHandler);
                }
                else
                {
                    // Already on the UI thread, for example when DelegateShowError calls this, so
                    // the label is set directly.
                    this.statusDisplayLabel.Text = condition;
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// 通信状況表示画面を表示します。
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        /// <param name="cancelVisible">通信キャンセルボタン押下可否</param>
        internal void ShowForm(PBSBaseForm owner, bool cancelVisible)
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            MethodInvoker _DelegateHandler = null;
            try
            {
                // The owner's thread is checked rather than this form's, because Show(owner) has
                // to run on the thread that owns the owner form.
                if (owner.InvokeRequired)
                {
                    PBSBaseForm localOwner = owner;
                    if (_DelegateHandler == null)
                    {
                        _DelegateHandler = delegate
                        {
                            // Cancel visibility is set before Show so the window first appears
                            // with the button in its final state; with cancelVisible false there
                            // is no way to raise ExecuteAbortEvent.
                            this.cancelButton.Visible = cancelVisible;
                            this.Show(localOwner);
                        };
                    }
                    // 子スレッドからInvokeで呼び出す
                    owner.Invoke(_DelegateHandler);
                }
                else
                {
                    this.cancelButton.Visible = cancelVisible;
                    this.Show(owner);
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// 閉じる処理
        /// </summary>
        private void DelegateClose()
        {
            // Abort asks the blink thread to stop, and Join waits until it has left its loop and
            // logged End, so that thread can no longer call Invoke on this form once it is closed.
            this.blinkThread.Abort();
            this.blinkThread.Join();
            // base.Close is required because Close below is declared with new; calling this.Close
            // would resolve to that wrapper again instead of the Form method.
            base.Close();
        }

        /// <summary>
        /// この画面インスタンスをクローズします。
        /// </summary>
        internal new void Close()
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            MethodInvoker _DelegateHandler = null;
            try
            {
                // Closing always happens on the UI thread, whether the call comes from the
                // communication side or from closeButton_Click.
                if (this.InvokeRequired)
                {
                    if (_DelegateHandler == null)
                    {
                        _DelegateHandler = delegate
                        {
                            // 次の画面をモーダル表示するなどでタイミングによってクローズ処理で落ちる場合があるため、スレッドを停止してからCloseを呼ぶ
                            this.DelegateClose();
                        };
                    }
                    // 子スレッドからInvokeで呼び出す
                    this.Invoke(_DelegateHandler);
                }
                else
                {
                    this.DelegateClose();
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// LED表示のオンオフ処理
        /// </summary>
        private void DelegateBlinkOnOff()
        {
            // The label starts with SystemColors.Control, which is not Red, so the first tick
            // turns it red and each later tick alternates between Red and Color.Empty.
            this.ledLabel.BackColor = this.ledLabel.BackColor == Color.Red ? Color.Empty : Color.Red;
        }

        /// <summary>
        /// LED表示のオンオフを行います。
        /// </summary>
        private void BlinkOnOff()
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            MethodInvoker _DelegateHandler = null;
            try
            {
                // Runs until the thread is aborted by DelegateClose or DelegateShowError, or until
                // the form has been disposed.
                while (!this.IsDisposed)
                {
                    // DoEvents runs, then a BLINK_TIME sleep of 1000 ms, so the first toggle comes
                    // about one second after Load starts the thread and IsDisposed is rechecked
                    // once per second.
                    Application.DoEvents();
                    Thread.Sleep(BLINK_TIME);
                    // This loop runs on the thread created in CommunicatingForm_Load, so the
                    // toggle normally goes through Invoke onto the UI thread.
                    if (this.InvokeRequired)
                    {
                        if (_DelegateHandler == null)
                        {
                            _DelegateHandler = delegate
                            {
                                this.DelegateBlinkOnOff();
                            };
                        }
                        // 子スレッドからInvokeで呼び出す
                        this.Invoke(_DelegateHandler);
                    }
                    else
                    {
                        this.DelegateBlinkOnOff();
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (InvalidOperationException)
            {
                // 画面が破棄された後のInvokeは点滅を終了する
            }
            finally
            {
                // Reached after an abort, after the disposed-form exception, or when IsDisposed
                // turns true, so every way out of the loop writes the End line.
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }

        }

        /// <summary>
        /// エラーの表示を行います。
        /// </summary>
        /// <param name="errorCD">エラーコード</param>
        /// <param name="detailMessage">エラーの詳細メッセージ</param>
        private void DelegateShowError(string errorCD, string detailMessage)
        {
            // The order matters for what the user sees: cancellation is withdrawn, the panel
            // holding the close and error-detail buttons appears, and then the blinking is
            // stopped.
            this.cancelButton.Visible = false;
            this.errorPanel.Visible = true;
            // Unlike DelegateClose, this does not Join, so the method carries on without waiting
            // for the blink thread to exit.
            this.blinkThread.Abort();

            // Kept so that errorButton_Click can choose a warning dialog for code "06" and an
            // error dialog for every other code.
            this.saveErrorCD = errorCD;

            string msgStr;
            // For example, "05" gives the received-data-error text and an unlisted "99" gives the
            // general message followed by 99; the same text goes to the status label and the log
            // below.
            msgStr = this.ErrorCdToString(errorCD);
            // This runs on the UI thread, so SetText takes its direct branch.
            SetText(msgStr);

            // With no detail, the error-detail button is hidden and errorDetailMessage is left as
            // it was.
            if (detailMessage == null || detailMessage == "")
            {
                this.errorButton.Visible = false;
            }
            else
            {
                string[] lineFeed = { Environment.NewLine };
                // Splitting keeps empty entries: A, NewLine, B, NewLine, NewLine becomes ["A",
                // "B", "", ""].
                string[] sep = detailMessage.Split(lineFeed, StringSplitOptions.None);
                
                // Scans backwards for the last non-empty line; in the example endIndex becomes 1,
                // and if every entry is empty it stays 0.
                int endIndex = 0;
                for (int i = sep.Length - 1; i >= 0; i--)
                {
                    if (sep[i] != "")
                    {
                        endIndex = i;
                        break;
                    }
                }

                // Rejoins entries 0 to endIndex with NewLine, dropping only trailing blank lines:
                // the example yields A, NewLine, B, while blank lines in the middle are kept.
                StringBuilder builder = new StringBuilder();
                for (int j = 0; j <= endIndex; j++)
                {
                    builder.Append(sep[j]);
                   
                    if (j < endIndex)
                    {
                        builder.Append(Environment.NewLine);
                    }
                }

                this.errorDetailMessage = builder.ToString();
            }

            // Logged at Error level, with the message and the detail on separate lines.
            EachCOMLog.LogObject.WriteLog(LogLevel.Error, msgStr + Environment.NewLine + this.errorDetailMessage);
        }

        /// <summary>
        /// エラーの表示を行います。
        /// </summary>
        /// <param name="errorCD">エラーコード</param>
        /// <param name="detailMessage">エラーの詳細メッセージ</param>
        internal void ShowError(string errorCD, string detailMessage)
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            MethodInvoker _DelegateHandler = null;
            try
            {
                // Besides moving the work onto the UI thread, the cursor is reset to Default
                // before the error is shown, since a cancel click may have left it as a wait
                // cursor.
                if (this.InvokeRequired)
                {
                    if (_DelegateHandler == null)
                    {
                        _DelegateHandler = delegate
                        {
                            this.Cursor = Cursors.Default;
                            this.DelegateShowError(errorCD, detailMessage);
                        };
                    }
                    // 子スレッドからInvokeで呼び出す
                    this.Invoke(_DelegateHandler);
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    this.DelegateShowError(errorCD, detailMessage);
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// エラーコード文字列化処理
        /// </summary>
        /// <param name="errorCd">エラーコード</param>
        private string ErrorCdToString(string errorCd)
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            try
            {
                // Only the exact two-digit strings "01" to "14" have their own text, so "1" or "
                // 01" fall to the default.
                switch (errorCd)
                {
                    case "01":  return EMSG_COMM_ERR;               // 通信障害
                    case "02":  return EMSG_PROTOCOL_ERR;           // 手順障害
                    case "03":  return EMSG_REJECT_BEFORE;          // 拒否画面(要求前)
                    case "04":  return EMSG_REJECT_AFTER;           // 拒否画面(要求後)
                    case "05":  return EMSG_RECVDATA_ERR;           // 受信データエラー
                    case "06":  return EMSG_PASSWORD_MISTAKE;       // 暗証番号誤り
                    case "07":  return EMSG_ERROR_PROMPT;           // エラープロンプト受信
                    case "08":  return EMSG_PROCEDURE_DIFFERENCE;   // 手順相違
                    case "09":  return EMSG_FILEIO_ERR;             // 受信ファイル障害
                    case "10":  return EMSG_SERVICECD_ERR;          // サービスコードエラー
                    case "11":  return EMSG_FORCED_ENDING;          // 照会中強制終了
                    case "12":  return EMSG_TRANSFER_STOP;          // 振込振替中止
                    case "13":  return EMSG_TRANSFER_UNKNOWN;       // 振込振替不明
                    case "14":  return EMSG_EXECUTABLE_ERROR_PROMPT;// 再実行可能エラープロンプト受信
                    // Unknown codes append the code itself to the general message; a null code
                    // also lands here and adds nothing after the colon.
                    default:    return EMSG_ELSE + errorCd;         // そのほか
                }
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }
        #endregion
        #endregion

        #region === イベント ===

        #region 画面イベント
        /// <summary>
        /// フォームロード時イベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void CommunicatingForm_Load(object sender, EventArgs e)
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            try
            {
                // Centres the status text that SetText sets later.
                this.statusDisplayLabel.TextAlign = ContentAlignment.MiddleCenter;

                // The blink loop runs on its own thread so its one-second sleeps do not block the
                // UI thread; this is the thread that Close and ShowError later abort.
                this.blinkThread = new Thread(this.BlinkOnOff);
                // As a background thread, it does not keep the process alive if the form is never
                // closed through Close.
                this.blinkThread.IsBackground = true;
                this.blinkThread.Priority = ThreadPriority.Lowest;
                this.blinkThread.Start();
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// 通信キャンセルボタンクリック時イベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            string apMethodName;
            apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);
            MethodInvoker _DelegateHandler = null;

            try
            {
                // The wait cursor lasts for the handler and is restored in finally, even if the
                // event handler throws.
                this.Cursor = Cursors.WaitCursor;
                if (this.InvokeRequired)
                {
                    if (_DelegateHandler == null)
                    {
                        _DelegateHandler = delegate
                        {
                            cancelButton.Enabled = false;
                        };
                    }
                    // 子スレッドからInvokeで呼び出す
                    this.Invoke(_DelegateHandler);
                }
                else
                {
                    // Disabled so the cancel request cannot be raised a second time while it is
                    // being handled.
                    cancelButton.Enabled = false;
                }
                // The event is invoked directly, so whoever creates this form must subscribe a
                // handler before the cancel button is shown.
                this.ExecuteAbortEvent();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// エラー詳細ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void errorButton_Click(object sender, EventArgs e)
        {
            string apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                // This button can only be reached after DelegateShowError has shown the error
                // panel, and it is hidden there when no detail was given, so errorDetailMessage
                // holds the trimmed detail of that error.
                if (this.saveErrorCD == "06")
                {
                    // 暗証番号誤りの場合は警告ダイアログとする
                    PBSMessageBox.ShowWarning(this.errorDetailMessage);
                }
                else
                {
                    PBSMessageBox.ShowError(this.errorDetailMessage);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時イベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            string apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // 親画面を閉じる通知を投げてから、通信状況画面をすぐ閉じる
                this.ParentFormCloseEvent();
                // Resolves to the Close declared in this class, so the blink thread is stopped
                // before the form closes.
                this.Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }

        }
        #endregion

        #endregion

        #region === デザイナ ===
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on Dispose(true), and only if the container was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then releases the controls and the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.statusDisplayLabel = new PBS_UIControl.PBSLabel();
            this.cancelButton = new PBS_UIControl.PBSButton();
            this.ledLabel = new PBS_UIControl.PBSLabel();
            this.errorPanel = new PBS_UIControl.PBSPanel();
            this.closeButton = new PBS_UIControl.PBSButton();
            this.errorButton = new PBS_UIControl.PBSButton();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusDisplayLabel
            // 
            this.statusDisplayLabel.Location = new System.Drawing.Point(56, 41);
            this.statusDisplayLabel.Name = "statusDisplayLabel";
            this.statusDisplayLabel.Size = new System.Drawing.Size(440, 21);
            this.statusDisplayLabel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(401, 79);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ledLabel
            // 
            this.ledLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ledLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ledLabel.Location = new System.Drawing.Point(14, 13);
            this.ledLabel.Name = "ledLabel";
            this.ledLabel.Size = new System.Drawing.Size(36, 36);
            this.ledLabel.TabIndex = 4;
            // 
            // errorPanel
            // 
            this.errorPanel.Controls.Add(this.closeButton);
            this.errorPanel.Controls.Add(this.errorButton);
            this.errorPanel.Location = new System.Drawing.Point(314, 68);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.Size = new System.Drawing.Size(209, 46);
            this.errorPanel.TabIndex = 5;
            this.errorPanel.Visible = false;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(106, 7);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(76, 35);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // errorButton
            // 
            this.errorButton.Location = new System.Drawing.Point(14, 7);
            this.errorButton.Name = "errorButton";
            this.errorButton.Size = new System.Drawing.Size(76, 35);
            this.errorButton.TabIndex = 1;
            this.errorButton.Text = "エラー詳細";
            this.errorButton.UseVisualStyleBackColor = true;
            this.errorButton.Click += new System.EventHandler(this.errorButton_Click);
            // 
            // CommunicatingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 126);
            this.Controls.Add(this.errorPanel);
            this.Controls.Add(this.ledLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.statusDisplayLabel);
            this.MinimizeBox = false;
            this.Name = "CommunicatingForm";
            this.Text = "通信中";
            this.Load += new System.EventHandler(this.CommunicatingForm_Load);
            this.errorPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
