using COMIF;
using System.Collections.Generic;

namespace PBS_COMInterface
{
    /// <summary>COMインターフェース実行終了(異常終了の場合は、処理を停止する)イベントハンドラ</summary>
    /// <param name="resultData">実行結果情報</param>
    /// <param name="detailData">明細照会結果情報</param>
    /// <param name="balanceData">残高照会結果情報</param>
    /// <param name="transferInquiryData">取引照会結果情報</param>
    /// <param name="targetAccount">対象口座情報</param>
    internal delegate void COMCompleteEventHandler(
        ComExecuteData resultData,
        List<DetailRecordBase> detailData,
        List<BalanceData> balanceData,
        List<TransferInquiryData> transferInquiryData,
        COMInterfaceTargetAccount targetAccount);

    /// <summary>COMインターフェース 終了イベント</summary>
    internal delegate void FinishedEventHandler();

    /// <summary>COMインターフェース 処理中止イベント</summary>
    internal delegate void AbortedEventHandler();

    /// <summary>P01_出金口座入力情報画面を表示するイベントハンドラ</summary>
    /// <param name="outAccount">現表示中の口座情報</param>
    internal delegate void DisplayOutAccountEventHandler(OutAccountInformation outAccount);

    /// <summary>回線状態アイコン表示 変更イベントハンドラ</summary>
    /// <param name="lineCondition">回線状態</param>
    internal delegate void ChangeLineConditionEventHandler(string lineCondition);

    /// <summary>COM回数変更イベントハンドラ</summary>
    internal delegate void ChangeCOMCountEventHandler();

    /// <summary>応答ボタンOFFイベント</summary>
    /// <param name="errorType">応答NG種別</param>
    internal delegate void ConfirmReplyNGEventHandler(int errorType);

    /// <summary>確認入力画面 表示イベント</summary>
    /// <param name="screenList">表示する画面番号の一覧</param>
    /// <param name="minLen">パスワードの最小文字長</param>
    /// <param name="maxLen">パスワードの最大文字長</param>
    /// <param name="targetComData">対象COM対象明細情報</param>
    internal delegate void ConfirmEventHandler(List<string> screenList, int minLen, int maxLen, COMData targetComData);

    /// <summary>結果確認画面 表示イベント</summary>
    /// <param name="screenList">表示する画面番号の一覧</param>
    internal delegate void ResultConfirmEventHandler(List<string> screenList);

    /// <summary>抑止画面 表示イベント</summary>
    /// <param name="screenList">表示する画面番号の一覧</param>
    /// <param name="doTransferCheck">振込可チェックを行うかどうか</param>
    /// <param name="accountData">口座情報クラス(WEB口座情報)</param>
    /// <param name="passwordError">パスワード入力エラーか</param>
    /// <param name="errorCode">エラーコード</param>
    /// <param name="errorMessage">エラー詳細メッセージ</param>
    internal delegate void DeterrenceEventHandler(
        List<string> screenList,
        bool doTransferCheck,
        AutoTransferCheckData accountData,
        bool passwordError,
        string errorCode,
        string errorMessage);

    /// <summary>電話番号変更イベント</summary>
    /// <param name="telNo1">電話番号1</param>
    /// <param name="telNo2">電話番号2</param>
    internal delegate void ChangeTelNoQueEventHandler(string telNo1, string telNo2);
}
