// Stand-in for the line library's interface COMIF.IComCommunication and its event delegates (see
// README): what the program calls on a dial-up (HU_COM) or dedicated (SPC_COM) line to the bank's
// host centre. The implementation is LineBase.cs.
using System;
using System.Collections.Generic;

namespace COMIF
{
    /// <summary>Line state text for the status label.</summary>
    public delegate void ChangeLineConditionEventHandler(string lineCondition, int lineNo);

    /// <summary>Answer to one instruction; the lists not relevant to the service are empty.</summary>
    public delegate void DisplayResultEventHandler(List<string> screenList, ComExecuteData resultData, List<DetailRecordBase> detailData, List<BalanceData> balanceData, List<TransferInquiryData> transferInquiryData, int lineNo);

    /// <summary>Screen to acknowledge with ResultConfirmReply.</summary>
    public delegate void DisplayResultConfirmEventHandler(List<string> screenList, int lineNo);

    /// <summary>Confirmation of a fund move or cancel, answered with ConfirmReply; the approval PIN lengths are 0 when none is needed.</summary>
    public delegate void DisplayConfirmEventHandler(List<string> screenList, int lineNo, int approvalPasswordMinLen, int approvalPasswordMaxLen);

    /// <summary>Hold screen, answered with DeterrenceReply.</summary>
    public delegate void DisplayDeterrenceEventHandler(List<string> screenList, bool doTransferCheck, AutoTransferCheckData accountData, bool passwordError, string errorCode, string errorMessage, int lineNo);

    /// <summary>The host centre's dial numbers differ from the configured ones.</summary>
    public delegate void ChangeTelNoEventHandler(string telNo1, string telNo2, int lineNo);

    /// <summary>A ConfirmReply was refused: 1 confirm PIN wrong, 2 approval PIN wrong.</summary>
    public delegate void ConfirmReplyNGEventHandler(int errorType, int lineNo);

    /// <summary>AbortProcess has stopped the instruction.</summary>
    public delegate void AbortReplyEventHandler(int lineNo);

    /// <summary>Finish has closed the line.</summary>
    public delegate void FinishEventHandler(int lineNo);

    /// <summary>Service codes the host offers for the account (ProcessDiv 9).</summary>
    public delegate void DisplayServiceMenuEventHandler(List<string> serviceCdList, int lineNo);

    /// <summary>Banks or branches found by the bank search (ProcessDiv 8).</summary>
    public delegate void DisplayBankInformationEventHandler(List<BankInformation> bankInformation, int lineNo);

    /// <summary>
    /// A line to the host centre. Instructions run one at a time on the open line; every event is
    /// raised from the line's own thread (SPC: marshalled to the caller's thread), one at a time.
    /// </summary>
    public interface IComCommunication : IDisposable
    {
        event ChangeLineConditionEventHandler OnChangeLineCondition;
        event DisplayResultEventHandler OnDisplayResult;
        event DisplayResultConfirmEventHandler OnDisplayResultConfirm;
        event DisplayConfirmEventHandler OnDisplayConfirm;
        event DisplayDeterrenceEventHandler OnDisplayDeterrence;
        event ChangeTelNoEventHandler OnChangeTelNo;
        event ConfirmReplyNGEventHandler OnConfirmReplyNG;
        event AbortReplyEventHandler OnAbortReply;
        event FinishEventHandler OnFinish;
        event DisplayServiceMenuEventHandler OnDisplayServiceMenu;
        event DisplayBankInformationEventHandler OnDisplayBankInformation;

        /// <summary>Starts one instruction (connecting first when the line is closed).</summary>
        void ExecuteProcess(ComExecuteData data);

        /// <summary>Closes the line; always ends with OnFinish.</summary>
        void Finish();

        /// <summary>Stops the running instruction; always ends with OnAbortReply.</summary>
        void AbortProcess();

        /// <summary>Answer to OnDisplayConfirm: 1 request, 2 cancel.</summary>
        void ConfirmReply(int answerYesNo, string confirmPassword, string approvalPassword);

        /// <summary>Answer to OnDisplayDeterrence: 1 continue, 2 cancel.</summary>
        void DeterrenceReply(int answerOkCancel, string password);

        /// <summary>Answer to OnDisplayResultConfirm.</summary>
        void ResultConfirmReply();
    }
}
