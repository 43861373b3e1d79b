namespace PBS_COMInterface
{
    /// <summary>
    /// COMインターフェース実行種別を表す列挙体
    /// </summary>
    /// <remarks>
    /// 各列挙定数を必要とする
    /// </remarks>
    public enum COMInterfaceExecuteType
    {
        /// <summary>
        /// 残高照会
        /// </summary>
        BalanceInquiry = 0,
        /// <summary>
        /// 入出金明細照会
        /// </summary>
        IOInquiry = 1,
        /// <summary>
        /// 他行振込
        /// </summary>
        Transfer = 2,
        /// <summary>
        /// 入金通知
        /// </summary>
        NoticeDeposit = 3,
        /// <summary>
        /// 支払通知
        /// </summary>
        NoticePaid = 4,
        /// <summary>
        /// 振込依頼取消
        /// </summary>
        CancelTransfer = 5,
        /// <summary>
        /// 入金通知取消
        /// </summary>
        CancelNoticeDeposit = 6,
        /// <summary>
        /// 支払通知取消
        /// </summary>
        CancelNoticePaid = 7,
        // 各パートで使われている別の綴り
        NOTICEPAID = NoticePaid,
        /// <summary>振込画面からの通信（残高照会・振込とも振込の一覧で扱う）</summary>
        Normal = Transfer,
    }

    /// <summary>
    /// 残高情報取得種別
    /// </summary>
    public enum COMInterfaceBalanceInquiry
    {
        /// <summary>取得しない</summary>
        None = 0,
        /// <summary>当日の残高取得</summary>
        Thedate,
        /// <summary>前日の残高取得</summary>
        Predate,
        /// <summary>前月の残高取得</summary>
        Premonth,
        // 各パートで使われている別の綴り：取得しない（依頼の実行）
        No = None, Unspecified = None, NextOrValidDate = None,
        // 当日・前日の残高取得（入金・支払画面の残高照会は当日）
        TheDate = Thedate, Target = Thedate, NoticePaidCOMSetting = Thedate,
        PreDate = Predate,
    }

    /// <summary>
    /// 残高情報取得種別の定数
    /// </summary>
    public static class PreInterface
    {
        /// <summary>残高を取得しない（依頼の実行）</summary>
        public const COMInterfaceBalanceInquiry IS_BALANCEINQUIRY_NO = COMInterfaceBalanceInquiry.None;
    }

    /// <summary>
    /// COMインターフェース 実行結果を表す列挙体
    /// </summary>
    public enum COMInterfaceResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 処理中止
        /// </summary>
        Aborted = 1,
    }
}
