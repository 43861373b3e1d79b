/*
 * Runs a queue of COMData items through one communication link at a time, building an HU link for
 * ComType "0" and an SPC link for ComType "1". Initialize loads the queue, and Start sends one
 * item; the result handler raises COMComplete and calls Start again until the queue is empty or
 * the run is aborted, when the link is told to Finish. Link callbacks are not handled where they
 * are raised: each becomes a queued event that a single background thread replays in order, and
 * the replay raises the public events on SynchronizingObject's thread. A switch from an open "0"
 * link to a "1" item closes the old link first and defers the item to the next Start.
 */
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using COMIF;
using TorreVan;

namespace PBS_COMInterface
{
    internal class InterfaceCommunication
    {
        /// <summary>
        /// The open link. It is null before the first Start builds one and again after OnFinishProc
        /// disposes it, so the next Start builds a fresh link.
        /// </summary>
        private COMIF.IComCommunication comCommunication = null;

        /// <summary>
        /// Item being processed. During a line change it is kept rather than dequeued again, so the
        /// next Start sends the same item on the new link.
        /// </summary>
        private COMData comData = null;

        /// <summary>
        /// Passed to ToComExecuteData for every item sent in this run.
        /// </summary>
        private COMInterfaceExecuteType comInterfaceExecuteType;

        /// <summary>
        /// Once set it stays true in the shown code. Abort and a non-OK DeterrenceReply set it, and
        /// Start then finishes the link instead of sending the next item.
        /// </summary>
        private bool aborted = false;

        //通信タイプ
        private string comCommunicationComType = "";

        /// <summary>
        /// Replays comCommunicationEventQueue. It is started in the constructor and never stopped;
        /// as a background thread it does not keep the process alive.
        /// </summary>
        private Thread comCommunicationEventThread = null;

        /// <summary>
        /// Items not yet sent, filled by Initialize and drained one per Start. Unlike the event
        /// queue, it is not locked.
        /// </summary>
        private Queue<COMData> comDataQueue = new Queue<COMData>();

        /// <summary>
        /// Filled by the link callbacks and emptied only by COMCommunicationEventThreadProc; both
        /// sides lock the queue itself while touching it.
        /// </summary>
        private Queue<COMCommunicationEvent> comCommunicationEventQueue = new Queue<COMCommunicationEvent>();

        /// <summary>
        /// Every *Proc handler dereferences this without a null check, so it must be set before the
        /// first link callback is replayed. When InvokeRequired is true, the public events run
        /// through its Invoke.
        /// </summary>
        private ISynchronizeInvoke synchronizingObject = null;

        /// <summary>
        /// Account of the item last dequeued, passed to DisplayOutAccount.
        /// </summary>
        private OutAccountInformation outAccount;

        /// <summary>
        /// Item count of the last Initialize call. A further call adds to the queue but replaces
        /// this count.
        /// </summary>
        private int comAllAccount = 0;

        /// <summary>
        /// Number of items handed to ExecuteProcess so far. A deferred item is counted once, by the
        /// Start that actually sends it.
        /// </summary>
        private int comTargetIndex = 0;

        /// <summary>
        /// 通信を行っているかどうか
        /// </summary>
        private bool isCommunication = false;

        /// <summary>
        /// True from the Start that closes a "0" link for a "1" item until the following Start
        /// reopens a link. While it is set, OnFinishProc keeps isCommunication true.
        /// </summary>
        private bool isChangeLine = false;

        /// <summary>
        /// get/set SynchronizingObject
        /// </summary>
        internal ISynchronizeInvoke SynchronizingObject
        {
            get { return this.synchronizingObject; }
            set { this.synchronizingObject = value; }
        }

        /// <summary>
        /// COM数を返す
        /// </summary>
        internal int ComAllAccount
        {
            get { return comAllAccount; }
        }

        /// <summary>
        /// get COMTargetIndex
        /// </summary>
        internal int COMTargetIndex
        {
            get { return comTargetIndex; }
        }

        /// <summary>
        /// get isCommunication
        /// </summary>
        internal bool IsCommunication
        {
            get { return isCommunication; }
        }

        /// <summary>
        /// A Finished raised by a line switch arrives with this still true, because OnFinishProc
        /// does not clear it.
        /// </summary>
        internal bool IsChangeLine
        {
            get { return isChangeLine; }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="ownerForm">owner</param>
        internal InterfaceCommunication(COMInterfaceForm ownerForm)
        {
            comCommunicationEventThread = new Thread(COMCommunicationEventThreadProc);
            comCommunicationEventThread.IsBackground = true;
            comCommunicationEventThread.Start();
        }

        /// <summary>
        /// Appends the items in list order, sets the total, then raises ChangeCOMCount. The execute
        /// type applies to every item sent afterwards.
        /// </summary>
        internal void Initialize(COMInterfaceExecuteType executeType, List<COMData> comDataList)
        {
            this.comInterfaceExecuteType = executeType;
            for (int i = 0; i < comDataList.Count; i++)
            {
                comDataQueue.Enqueue(comDataList[i]);
            }
            this.comAllAccount = comDataList.Count;
            ChangeCOMCount();
        }

        /// <summary>
        /// Sends the next item or ends the run. Example with A (ComType "0") then B ("1"): the
        /// first call dequeues A, builds an HU link, executes it and sets comTargetIndex to 1. The
        /// result replay calls Start, which dequeues B, sees the open "0" link, sets isChangeLine
        /// and calls Finish. After the finish replay, a later Start skips the dequeue, builds an
        /// SPC link for B and sets the index to 2.
        /// </summary>
        internal void Start()
        {
            // The item dequeued before the line switch is still in comData, so nothing is dequeued
            // here.
            if (isChangeLine)
            {
                COMInterfaceLog.WriteDebugLog("Start isChangeLine == true goto excute");
            }
            else
            {
                COMInterfaceLog.WriteDebugLog("Start isChangeLine == false make data ");
                // Empty queue or abort: an open link is told to Finish. With no link, the method
                // returns without raising anything.
                if (comDataQueue.Count == 0 || aborted == true)
                {
                    if (comCommunication != null)
                    {
                        COMInterfaceLog.WriteDebugLog("comDataQueue.Count=" + comDataQueue.Count.ToString() + ", aborted=" + aborted.ToString());
                        comCommunication.Finish();
                    }
                    return;
                }
                comData = comDataQueue.Dequeue();
                outAccount = comData.OutAccount;

                // Only a switch from an open "0" link to a "1" item closes the link. The method
                // returns before counting, so the item waits in comData.
                if (!isChangeLine && comCommunicationComType == "0" && comData.OutAccount.ComType == "1")
                {
                    isChangeLine = true;
                    comCommunication.Finish();
                    return;
                }
            }
            // Cleared before sending, so the deferred item is sent only once.
            isChangeLine = false;
            //初回
            if (comCommunication == null)
            {
                COMIF.ComSetting comSetting = null;
                comSetting = null;
                if (comData.OutAccount.ComType == "0")
                {
                    //HU
                    //ini読込
                    comSetting = PBSCOMSettingLoader.Load("0");
                }
                else if (comData.OutAccount.ComType == "1")
                {
                    //SPC
                    //ini読込
                    comSetting = PBSCOMSettingLoader.Load("1");
                }

                // Any ComType other than "0" or "1" ends up here. The item is already dequeued, is
                // not sent and is not counted.
                if (comSetting == null)
                {
                    COMInterfaceLog.WriteErrorLog("comSetting == null");
                    return;
                }

                // Anything that is not "0" gets an SPC link, and only the SPC link receives
                // synchronizingObject.
                if (comData.OutAccount.ComType == "0")
                {
                    comCommunication = new HU_COM.HuCommunication(comSetting);
                }
                else
                {
                    comCommunication = new SPC_COM.SpcCommunication(comSetting, synchronizingObject);
                }
                // Remembered so that a later Start can detect the "0" to "1" switch.
                comCommunicationComType = comData.OutAccount.ComType;

                // Handlers are attached only when a link is built. A reused link keeps them until
                // OnFinishProc disposes it.
                comCommunication.OnChangeLineCondition += new COMIF.ChangeLineConditionEventHandler(Communication_OnChangeLineCondition);
                comCommunication.OnDisplayResult += new COMIF.DisplayResultEventHandler(Communication_OnDisplayResult);
                comCommunication.OnDisplayResultConfirm += new COMIF.DisplayResultConfirmEventHandler(Communication_OnDisplayResultConfirm);
                comCommunication.OnDisplayConfirm += new COMIF.DisplayConfirmEventHandler(Communication_OnDisplayConfirm);
                comCommunication.OnDisplayDeterrence += new COMIF.DisplayDeterrenceEventHandler(Communication_OnDisplayDeterrence);
                comCommunication.OnChangeTelNo += new COMIF.ChangeTelNoEventHandler(Communication_OnChangeTelNO);
                comCommunication.OnConfirmReplyNG += new COMIF.ConfirmReplyNGEventHandler(Communication_OnConfirmReplyNG);
                comCommunication.OnAbortReply += new COMIF.AbortReplyEventHandler(Communication_OnAbortReply);
                comCommunication.OnFinish += new COMIF.FinishEventHandler(Communication_OnFinish);
            }
            // When a link already exists it is reused, so consecutive items of one type share one
            // link.
            ComExecuteData comExecuteData = comData.ToComExecuteData(this.comInterfaceExecuteType);
            if (DisplayOutAccount != null) DisplayOutAccount(outAccount);

            // The counter, ChangeCOMCount and isCommunication are updated only after
            // ExecuteProcess returns, so an exception from it leaves them unchanged.
            comCommunication.ExecuteProcess(comExecuteData);
            comTargetIndex++;
            if (this.ChangeCOMCount != null) this.ChangeCOMCount();
            this.isCommunication = true;
        }

        /// <summary>
        /// 中断処理実行
        /// </summary>
        internal void Abort()
        {
            // Calls after the first do nothing.
            if (aborted)
            {
                return;
            }
            aborted = true;

            // With no link open, the finish is queued directly, so Finished still comes from the
            // replay thread as in a normal end.
            if (comCommunication == null)
            {
                Communication_OnFinish(1);
                return;
            }
            // If the link raises its abort reply, Communication_OnAbortReply queues the step that
            // raises Aborted and then closes the link.
            comCommunication.AbortProcess();
        }

        /// <summary>
        /// リプライ（入力確認）
        /// </summary>
        /// <param name="anserYesNo">回答YesNo</param>
        /// <param name="confirmPassword">確認用パスワード</param>
        /// <param name="approvalPassword">承認用パスワード</param>
        internal void ConfirmReply(int anserYesNo, string confirmPassword, string approvalPassword)
        {
            // Forwards to the open link, so a link must already have been built by Start.
            comCommunication.ConfirmReply(anserYesNo, confirmPassword, approvalPassword);
        }

        /// <summary>
        /// リプライ（抑止）
        /// </summary>
        /// <param name="anserOKCancel">OK/Cancel</param>
        /// <param name="inquiryPassword">照会用パスワード</param>
        internal void DeterrenceReply(int anserOKCancel, string inquiryPassword)
        {
            // Any answer other than 1 is still forwarded. It then marks the run aborted, so the
            // next Start finishes instead of sending another item.
            comCommunication.DeterrenceReply(anserOKCancel, inquiryPassword);
            //キャンセルであればここから次の通信しない
            if (anserOKCancel != 1)
            {
                aborted = true;
            }
        }

        /// <summary>
        /// リプライ（結果確認）
        /// </summary>
        internal void ResultComfirmReply()
        {
            comCommunication.ResultConfirmReply();
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        internal void OnFinished()
        {
            // Raises Finished on the calling thread, without going through synchronizingObject.
            if (Finished != null) Finished();
        }

        /// <summary>
        /// Polls every millisecond. One event is dequeued under the lock and invoked after the lock
        /// is released, so callbacks can keep enqueuing while a handler waits on the UI thread.
        /// Events therefore run one at a time, in arrival order.
        /// </summary>
        private void COMCommunicationEventThreadProc()
        {
            while (true)
            {
                COMCommunicationEvent comCommunicationEvent = default(COMCommunicationEvent);
                bool hasEvent = false;
                lock (comCommunicationEventQueue)
                {
                    if (comCommunicationEventQueue.Count > 0)
                    {
                        comCommunicationEvent = comCommunicationEventQueue.Dequeue();
                        hasEvent = true;
                    }
                }
                if (hasEvent)
                {
                    // DynamicInvoke binds Args to the handler's parameters at run time, so each
                    // enqueue must pass arguments that match its delegate in count and type.
                    comCommunicationEvent.Method.DynamicInvoke(comCommunicationEvent.Args);
                }
                Thread.Sleep(1);
            }
        }

        private void EnqueueCommunicationEvent(COMCommunicationEvent comCommunicationEvent)
        {
            // The same lock the replay thread takes.
            lock (comCommunicationEventQueue)
            {
                comCommunicationEventQueue.Enqueue(comCommunicationEvent);
            }
        }

        #region COM通信のイベント

        /// <summary>
        /// ChangeCOMCount is raised from Initialize and from each Start that sends an item.
        /// </summary>
        internal event ChangeCOMCountEventHandler ChangeCOMCount;
        internal event ChangeLineConditionEventHandler ChangeLineCondition;
        internal event COMCompleteEventHandler COMComplete;
        internal event ResultConfirmEventHandler ResultConfirm;
        internal event AbortedEventHandler Aborted;
        internal event FinishedEventHandler Finished;
        internal event DeterrenceEventHandler Deterrence;
        internal event ConfirmEventHandler Confirm;
        internal event ConfirmReplyNGEventHandler ConfirmReplyNG;
        /// <summary>
        /// DisplayOutAccount is raised with the current item's account just before ExecuteProcess.
        /// </summary>
        internal event DisplayOutAccountEventHandler DisplayOutAccount;

        /// <summary>
        /// Each Communication_On* handler below only logs and queues its *Proc counterpart, which
        /// runs later on the replay thread. lineNo is dropped.
        /// </summary>
        private void Communication_OnChangeLineCondition(string lineCondition, int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeLineCondition start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new ChangeLineConditionEventHandler(Communication_OnChangeLineConditionProc),
                        lineCondition));
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeLineCondition end");
        }

        private void Communication_OnDisplayDeterrence(List<string> screenList, bool doTransferCheck, AutoTransferCheckData accountData, bool passwordError, string errorCode, string errorMessage ,int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayDeterrence start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new DeterrenceEventHandler(Communication_OnDisplayDeterrenceProc),
                        screenList, doTransferCheck, accountData, passwordError, errorCode, errorMessage));
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayDeterrence end");
        }

        private void Communication_OnAbortReply(int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnAbortReply start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new AbortedEventHandler(Communication_OnAbortReplayProc)));
            COMInterfaceLog.WriteDebugLog("Communication_OnAbortReply end");
        }

        private void Communication_OnFinish(int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnFinish start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new FinishedEventHandler(Communication_OnFinishProc)));
            COMInterfaceLog.WriteDebugLog("Communication_OnFinish end");
        }

        /// <summary>
        /// The target account is taken from comData when the callback arrives. screenList is not
        /// passed on.
        /// </summary>
        private void Communication_OnDisplayResult(List<string> screenList, ComExecuteData resultData, List<DetailRecordBase> detailData, List<BalanceData> balanceData, List<TransferInquiryData> transferInquiryData, int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayResult start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new COMCompleteEventHandler(Communication_OnDisplayResultProc),
                        resultData, detailData, balanceData, transferInquiryData, this.comData.TargetAccount));
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayResult end");
        }

        private void Communication_OnDisplayResultConfirm(List<string> screenList, int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayDeterrenceProc start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new ResultConfirmEventHandler(Communication_OnDisplayResultConfirmProc),
                        screenList));
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayDeterrenceProc end");
        }

        /// <summary>
        /// comData is passed as a reference, so the Confirm handler receives the current item
        /// object itself.
        /// </summary>
        private void Communication_OnDisplayConfirm(List<string> screenList, int lineNo, int minLen, int maxLen)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayConfirm start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new ConfirmEventHandler(Communication_OnDisplayConfirmProc),
                        screenList, minLen, maxLen, comData));
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayConfirm end");
        }

        private void Communication_OnConfirmReplyNG(int errorType, int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnConfirmReplyNG start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new ConfirmReplyNGEventHandler(Communication_OnConfirmReplyNGProc),
                        errorType));
            COMInterfaceLog.WriteDebugLog("Communication_OnConfirmReplyNG end");
        }

        /// <summary>
        /// Uses ChangeTelNoQueEventHandler, a two-string delegate that matches the Proc, not the
        /// link's three-argument handler type.
        /// </summary>
        private void Communication_OnChangeTelNO(string telNo1, string telNo2, int lineNo)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeTelNO start");
            EnqueueCommunicationEvent(
                    new COMCommunicationEvent(
                        new ChangeTelNoQueEventHandler(Communication_OnChangeTelNOProc),
                        telNo1, telNo2));
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeTelNO end");
        }


        /// <summary>
        /// Unlike the other Procs, it touches synchronizingObject even when COMComplete has no
        /// subscriber. It always calls Start after raising the event, which is what moves the queue
        /// to the next item. Invoke blocks the replay thread until both have returned.
        /// </summary>
        private void Communication_OnDisplayResultProc(ComExecuteData resultData, List<DetailRecordBase> detailData, List<BalanceData> balanceData, List<TransferInquiryData> transferInquiryData, COMInterfaceTargetAccount targetAccount)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayResultProc start");
            if (this.synchronizingObject.InvokeRequired)
            {
                synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    if (this.COMComplete != null) this.COMComplete(resultData, detailData, balanceData, transferInquiryData, targetAccount);
                    COMInterfaceLog.WriteDebugLog("OnDisplayResult Next Excute -> Start");
                    Start();
                }), null);
            }
            else
            {
                if (this.COMComplete != null) this.COMComplete(resultData, detailData, balanceData, transferInquiryData, targetAccount);
                COMInterfaceLog.WriteDebugLog("OnDisplayResult Next Excute -> Start");
                Start();
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayResultProc end");
        }

        /// <summary>
        /// Runs for every finish. It clears isCommunication unless a line switch is pending, then
        /// disposes the link and clears its type so the next Start builds a new one. Last, it
        /// raises Finished through synchronizingObject.
        /// </summary>
        private void Communication_OnFinishProc()
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnFinishProc start");
            if (!isChangeLine) isCommunication = false;
            if (comCommunication != null)
            {
                comCommunication.Dispose();
                comCommunication = null;
            }
            this.comCommunicationComType = "";
            if (this.Finished != null)
            {
                if (this.synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        this.Finished();
                    }), null);
                }
                else
                {
                    Finished();
                }
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnFinishProc end");
        }

        /// <summary>
        /// Raises Aborted first, then closes. With no link it raises Finished at once via
        /// OnFinished, on this replay thread; otherwise it asks the link to Finish.
        /// </summary>
        private void Communication_OnAbortReplayProc()
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnAbortReplayProc start");
            if (Aborted != null)
            {
                if (synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        Aborted();
                    }), null);
                }
                else
                {
                    Aborted();
                }
            }
            if (comCommunication == null)
            {
                OnFinished();
            }
            else
            {
                comCommunication.Finish();
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnAbortReplayProc end");
        }

        private void Communication_OnChangeTelNOProc(string telNo1, string telNo2)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeTelNOProc start");

            // Only an HU link ("0") stores the numbers, as MainDialNo and SubDialNo in the HU
            // section of the ini file. Any other type, including the empty type left after a
            // finish, is logged as an error.
            if (comCommunicationComType == "0")
            {
                string iniFile = PBSBusiness.GetIniFilePath();
                string iniSection = string.Format("HU");

                PBSIniFileIO.WriteIniData(iniFile, iniSection, "MainDialNo", telNo1);
                PBSIniFileIO.WriteIniData(iniFile, iniSection, "SubDialNo", telNo2);
            }
            else
            {
                COMInterfaceLog.WriteErrorLog("SPCでOnChangeTelNoが発生");
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeTelNOProc start");
        }

        /// <summary>
        /// This and the Procs below share one pattern. Nothing happens when the event has no
        /// subscriber; otherwise the event is raised through synchronizingObject when
        /// InvokeRequired, and the replay thread blocks until it returns.
        /// </summary>
        private void Communication_OnDisplayResultConfirmProc(List<string> screenList)
        {
            if (this.ResultConfirm != null)
            {
                if (this.synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        this.ResultConfirm(screenList);
                    }), null);
                }
                else
                {
                    this.ResultConfirm(screenList);
                }
            }
        }

        private void Communication_OnDisplayDeterrenceProc(List<string> screenList, bool doTransferCheck, AutoTransferCheckData accountData, bool passwordError, string errorCode, string errorMessage)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayDeterrenceProc start");
            if (this.Deterrence != null)
            {
                if (this.synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                   {
                       this.Deterrence(screenList, doTransferCheck, accountData, passwordError, errorCode, errorMessage);
                   }), null);
                }
                else
                {
                    this.Deterrence(screenList, doTransferCheck, accountData, passwordError, errorCode, errorMessage);
                }
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayDeterrenceProc end");
        }

        /// <summary>
        /// targetComData is the item that was current when the link asked for confirmation.
        /// </summary>
        private void Communication_OnDisplayConfirmProc(List<string> screenList, int minLen, int maxLen, COMData targetComData)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayConfirmProc start");
            if (this.Confirm != null)
            {
                if (this.synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        this.Confirm(screenList, minLen, maxLen, targetComData);
                    }), null);
                }
                else
                {
                    this.Confirm(screenList, minLen, maxLen, targetComData);
                }
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnDisplayConfirmProc end");
        }

        private void Communication_OnChangeLineConditionProc(string lineCondition)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeLineConditionProc start");
            if (this.ChangeLineCondition != null)
            {
                if (this.synchronizingObject.InvokeRequired)
                {
                    synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        this.ChangeLineCondition(lineCondition);
                    }), null);
                }
                else
                {
                    this.ChangeLineCondition(lineCondition);
                }
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnChangeLineConditionProc end");
        }

        private void Communication_OnConfirmReplyNGProc(int errorType)
        {
            COMInterfaceLog.WriteDebugLog("Communication_OnConfirmReplyNGProc start");

            if (this.ConfirmReplyNG != null)
            {
                if (this.synchronizingObject.InvokeRequired)
                {
                    this.synchronizingObject.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        this.ConfirmReplyNG(errorType);
                    }), null);
                }
                else
                {
                    this.ConfirmReplyNG(errorType);
                }
            }
            COMInterfaceLog.WriteDebugLog("Communication_OnConfirmReplyNGProc start");
        }


        #endregion COM通信のイベント

    }
}
