// Stand-in for the line library's links HU_COM.HuCommunication (dial-up) and
// SPC_COM.SpcCommunication (dedicated line) (see README). Not part of the original program: there
// is no modem; the "line" is a worker thread in this process that talks to the host centre
// stand-in (HostCentre.cs), raises the events of IComCommunication one at a time in the order the
// callers expect, and appends the communication trace and error logs that TorreVan imports.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace COMIF
{
    /// <summary>
    /// A line to the host centre. The calls only queue a request; the line's thread works through
    /// them in order. One instruction: line state, (hold screen → DeterrenceReply), (notice →
    /// ResultConfirmReply), then the service menu, the bank list, or — for fund moves and cancels —
    /// the confirmation (→ ConfirmReply, repeated after OnConfirmReplyNG), and finally
    /// OnDisplayResult. AbortProcess stops the instruction (OnAbortReply); Finish closes the line
    /// (OnFinish); both are taken even while a reply is awaited.
    /// </summary>
    public abstract class LineBase : IComCommunication
    {
        /// <summary>Pause before each event: the line is not instantaneous.</summary>
        private const int PaceMilliseconds = 30;

        private enum Kind { Execute, Confirm, Deterrence, ResultConfirm, Abort, Finish }

        private sealed class Input
        {
            public Kind Kind;
            public ComExecuteData Data;
            public int Answer;
            public string Pin1 = "", Pin2 = "";
        }

        /// <summary>Thrown out of a running instruction by AbortProcess, Finish or Dispose.</summary>
        private sealed class Interrupt : Exception
        {
            public readonly Input By;

            public Interrupt(Input by)
            {
                By = by;
            }
        }

        private readonly List<Input> inputs = new List<Input>();
        private Thread worker;
        private bool disposed;
        private bool connected;

        /// <summary>The settings read from syscon.ini (never null).</summary>
        protected readonly ComSetting Setting;

        protected LineBase(ComSetting setting)
        {
            Setting = setting ?? new ComSetting { LineNo = 1 };
        }

        public event ChangeLineConditionEventHandler OnChangeLineCondition;
        public event DisplayResultEventHandler OnDisplayResult;
        public event DisplayResultConfirmEventHandler OnDisplayResultConfirm;
        public event DisplayConfirmEventHandler OnDisplayConfirm;
        public event DisplayDeterrenceEventHandler OnDisplayDeterrence;
        public event ChangeTelNoEventHandler OnChangeTelNo;
        public event ConfirmReplyNGEventHandler OnConfirmReplyNG;
        public event AbortReplyEventHandler OnAbortReply;
        public event FinishEventHandler OnFinish;
        public event DisplayServiceMenuEventHandler OnDisplayServiceMenu;
        public event DisplayBankInformationEventHandler OnDisplayBankInformation;

        #region calls

        public void ExecuteProcess(ComExecuteData data)
        {
            Post(new Input { Kind = Kind.Execute, Data = data });
        }

        public void Finish()
        {
            Post(new Input { Kind = Kind.Finish });
        }

        public void AbortProcess()
        {
            Post(new Input { Kind = Kind.Abort });
        }

        public void ConfirmReply(int answerYesNo, string confirmPassword, string approvalPassword)
        {
            Post(new Input { Kind = Kind.Confirm, Answer = answerYesNo, Pin1 = confirmPassword ?? "", Pin2 = approvalPassword ?? "" });
        }

        /// <summary>The re-entered PIN is not used: this host shows holds only, never a PIN error.</summary>
        public void DeterrenceReply(int answerOkCancel, string password)
        {
            Post(new Input { Kind = Kind.Deterrence, Answer = answerOkCancel, Pin1 = password ?? "" });
        }

        public void ResultConfirmReply()
        {
            Post(new Input { Kind = Kind.ResultConfirm });
        }

        /// <summary>Drops the line without events; requests not yet worked through are discarded.</summary>
        public void Dispose()
        {
            lock (inputs)
            {
                disposed = true;
                Monitor.PulseAll(inputs);
            }
        }

        private void Post(Input input)
        {
            lock (inputs)
            {
                if (disposed)
                {
                    return;
                }
                inputs.Add(input);
                if (worker == null)
                {
                    worker = new Thread(Run) { IsBackground = true, Name = GetType().Name };
                    worker.Start();
                }
                Monitor.PulseAll(inputs);
            }
        }

        /// <summary>Next request of the wanted kinds (Abort and Finish always count); null once disposed.</summary>
        private Input Take(params Kind[] wanted)
        {
            lock (inputs)
            {
                while (!disposed)
                {
                    Input found = inputs.Find(i => i.Kind == Kind.Abort || i.Kind == Kind.Finish || Array.IndexOf(wanted, i.Kind) >= 0);
                    if (found != null)
                    {
                        inputs.Remove(found);
                        return found;
                    }
                    Monitor.Wait(inputs);
                }
                return null;
            }
        }

        /// <summary>Waits for the reply of the given kind inside an instruction.</summary>
        private Input WaitReply(Kind kind)
        {
            Input input = Take(kind);
            if (input == null || input.Kind != kind)
            {
                throw new Interrupt(input);
            }
            return input;
        }

        #endregion

        #region line thread

        private void Run()
        {
            Input input;
            while ((input = Take(Kind.Execute, Kind.Confirm, Kind.Deterrence, Kind.ResultConfirm)) != null)
            {
                try
                {
                    switch (input.Kind)
                    {
                        case Kind.Execute:
                            RunInstruction(input.Data);
                            break;
                        case Kind.Abort:
                        case Kind.Finish:
                            Stop(input);
                            break;
                        default:
                            Trace("応答待ちでないため無視: " + input.Kind);
                            break;
                    }
                }
                catch (Interrupt interrupt)
                {
                    if (interrupt.By == null)
                    {
                        return;
                    }
                    Stop(interrupt.By);
                }
            }
        }

        /// <summary>AbortProcess: OnAbortReply (the line stays up). Finish: disconnect, then OnFinish.</summary>
        private void Stop(Input by)
        {
            if (by.Kind == Kind.Abort)
            {
                Trace("中断");
                Raise(() => OnAbortReply?.Invoke(Setting.LineNo));
                return;
            }
            if (connected)
            {
                Line("切断中");
                connected = false;
                Trace("切断");
                Line("切断");
            }
            Raise(() => OnFinish?.Invoke(Setting.LineNo));
        }

        private void RunInstruction(ComExecuteData request)
        {
            if (!connected)
            {
                Line(ConnectingText);
                connected = true;
                Trace("接続 " + ConnectingText);
                Line("接続完了");
                AfterConnect();
            }
            Line("送信中");
            Trace("送信 " + request.ToLogString());
            ComExecuteData result = request.Clone();

            HostAnswer answer = HostCentre.Call(request, result, (host, account) => host.Greet(account, request));
            if (answer.Code == "00" && answer.HoldScreens != null)
            {
                Received(answer.HoldScreens);
                AutoTransferCheckData account = new AutoTransferCheckData
                {
                    OperateLogString = result.OutBankName + " " + result.OutBranchName + " " + result.OutYokinKindName + " " + result.OutYokinKindAccountNo,
                };
                Raise(() => OnDisplayDeterrence?.Invoke(answer.HoldScreens, false, account, false, "", "", Setting.LineNo));
                if (WaitReply(Kind.Deterrence).Answer != 1)
                {
                    answer = HostAnswer.Reject("03", "お取引を中止しました。");
                }
            }
            if (answer.Code == "00" && answer.NoticeScreens != null)
            {
                Received(answer.NoticeScreens);
                Raise(() => OnDisplayResultConfirm?.Invoke(answer.NoticeScreens, Setting.LineNo));
                WaitReply(Kind.ResultConfirm);
            }
            if (answer.Code == "00")
            {
                Line("受信中");
                answer = HostCentre.Call(request, result, (host, account) => host.Serve(account, request, result));
            }

            if (answer.Code == "00" && answer.Services != null)
            {
                Received(answer.Screens);
                Raise(() => OnDisplayServiceMenu?.Invoke(answer.Services, Setting.LineNo));
                return;
            }
            if (answer.Code == "00" && answer.Banks != null)
            {
                Received(answer.Screens);
                Raise(() => OnDisplayBankInformation?.Invoke(answer.Banks, Setting.LineNo));
                return;
            }
            if (answer.Code == "00" && answer.Confirm)
            {
                answer = Confirm(request, result, answer);
            }
            Received(answer.Screens);
            if (answer.Code != "00" && answer.Code != "12")
            {
                ErrorLog(string.Join("\r\n", answer.Screens));
            }
            result.ComResultCd = answer.Code;
            result.ComResultMessage = answer.Message;
            Raise(() => OnDisplayResult?.Invoke(answer.Screens, result, answer.Details, answer.Balances, answer.Transfers, Setting.LineNo));
        }

        /// <summary>
        /// Shows the confirmation and carries out the instruction on ConfirmReply(1); a wrong PIN
        /// gives OnConfirmReplyNG and the next ConfirmReply is awaited. ConfirmReply(2) ends with
        /// code "12" (status "取消", for a cancel "継続": the reservation stays).
        /// </summary>
        private HostAnswer Confirm(ComExecuteData request, ComExecuteData result, HostAnswer confirm)
        {
            Received(confirm.Screens);
            Raise(() => OnDisplayConfirm?.Invoke(confirm.Screens, Setting.LineNo, confirm.ApprovalMin, confirm.ApprovalMax));
            while (true)
            {
                Input reply = WaitReply(Kind.Confirm);
                if (reply.Answer != 1)
                {
                    HostAnswer stopped = new HostAnswer { Code = "12", Message = "お取引を中止しました。" };
                    stopped.Screens.Add(HostCentre.Screen("中止", stopped.Message));
                    result.Status = request.ServiceCd1 == "7900" ? "継続" : "取消";
                    result.AcceptDivMessage = "";
                    return stopped;
                }
                Line("送信中");
                HostAnswer done = HostCentre.Call(request, result, (host, account) => host.Commit(account, request, result, reply.Pin1, reply.Pin2));
                if (done.ConfirmNg == 0)
                {
                    return done;
                }
                Trace("確認応答NG " + (done.ConfirmNg == 1 ? "確認暗証番号誤り" : "承認暗証番号誤り"));
                Raise(() => OnConfirmReplyNG?.Invoke(done.ConfirmNg, Setting.LineNo));
            }
        }

        #endregion

        #region for the two kinds of line

        /// <summary>Line state text while the line is being opened.</summary>
        protected abstract string ConnectingText { get; }

        /// <summary>Called once the line is open.</summary>
        protected virtual void AfterConnect()
        {
        }

        /// <summary>Hands an event to the caller; the default calls it on the line's thread.</summary>
        protected virtual void Deliver(Action raise)
        {
            raise();
        }

        protected void RaiseChangeTelNo(string telNo1, string telNo2)
        {
            Raise(() => OnChangeTelNo?.Invoke(telNo1, telNo2, Setting.LineNo));
        }

        /// <summary>Raises one event; a failing handler is written to the error log and does not stop the line.</summary>
        private void Raise(Action raise)
        {
            Thread.Sleep(PaceMilliseconds);
            try
            {
                Deliver(raise);
            }
            catch (Exception ex)
            {
                ErrorLog("イベント処理で例外: " + ex);
            }
        }

        private void Line(string text)
        {
            Raise(() => OnChangeLineCondition?.Invoke(text, Setting.LineNo));
        }

        #endregion

        #region log files

        protected void Trace(string details)
        {
            Append(Setting.ComTraceLogFileName, new ComTraceLogFile { DateNow = DateTime.Now, Details = details });
        }

        private void Received(List<string> screens)
        {
            Trace("受信 " + string.Join("\r\n", screens));
        }

        private void ErrorLog(string screen)
        {
            Append(Setting.ComErrorLogFileName, new ComErrorLogFile { DateNow = DateTime.Now, ScreenImage = screen });
        }

        /// <summary>
        /// Appends one BinaryFormatter record in a single write and closes the file again, since
        /// TorreVan reads the file and deletes it while the line is open (the line writes before
        /// raising the event that makes the caller read). A file held by the reader is retried a
        /// little later; a record that cannot be written is dropped rather than stopping the line.
        /// Windows paths from ComSetting are turned into local ones.
        /// </summary>
        private static void Append(string fileName, object record)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
            MemoryStream buffer = new MemoryStream();
            new BinaryFormatter().Serialize(buffer, record);
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read))
                    {
                        stream.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
                    }
                    return;
                }
                catch (Exception)
                {
                    if (attempt == 20)
                    {
                        return;
                    }
                    Thread.Sleep(50);
                }
            }
        }

        #endregion
    }
}

namespace HU_COM
{
    using COMIF;

    /// <summary>
    /// Dial-up line ("HU"): dials the configured main number; when the host centre's numbers
    /// differ from the configured ones it says so with OnChangeTelNo. Events come on the line's
    /// own thread.
    /// </summary>
    public class HuCommunication : LineBase
    {
        public HuCommunication(ComSetting setting) : base(setting)
        {
        }

        protected override string ConnectingText
        {
            get { return "ダイヤル中 " + (Setting.HUPbx ? Setting.HUPbxNo : "") + Setting.TelNo1; }
        }

        protected override void AfterConnect()
        {
            string[] host;
            try
            {
                host = HostCentre.TelNumbers();
            }
            catch (Exception ex)
            {
                Trace("電話番号の確認に失敗: " + ex.Message);
                return;
            }
            if (host[0] != "" && (host[0] != Setting.TelNo1 || host[1] != Setting.TelNo2))
            {
                Trace("電話番号変更 " + host[0] + " / " + host[1]);
                RaiseChangeTelNo(host[0], host[1]);
            }
        }
    }
}

namespace SPC_COM
{
    using COMIF;

    /// <summary>
    /// Dedicated line ("SPC"). Events are marshalled to the thread of the given object (the
    /// caller's form) when it needs it, as the callers' handlers touch their forms directly.
    /// </summary>
    public class SpcCommunication : LineBase
    {
        private readonly ISynchronizeInvoke synchronizingObject;

        public SpcCommunication(ComSetting setting, ISynchronizeInvoke synchronizingObject) : base(setting)
        {
            this.synchronizingObject = synchronizingObject;
        }

        protected override string ConnectingText
        {
            get { return ("回線接続中 " + Setting.DeviceName).TrimEnd(); }
        }

        protected override void Deliver(Action raise)
        {
            if (synchronizingObject != null && synchronizingObject.InvokeRequired)
            {
                synchronizingObject.Invoke(raise, null);
            }
            else
            {
                raise();
            }
        }
    }
}
