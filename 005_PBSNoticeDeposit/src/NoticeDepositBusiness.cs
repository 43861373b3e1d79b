namespace PBS_NoticeDeposit
{
    /// <summary>
    /// 通知入金の業務定数
    /// </summary>
    internal static class NoticeDepositBusiness
    {
        /// <summary>ステータスコード：入金済</summary>
        internal const string Status_CD50 = "50";
        /// <summary>ステータスコード：予約受付</summary>
        internal const string Status_CD60 = "60";
        /// <summary>ステータスコード：取消不明</summary>
        internal const string Status_CD69 = "69";
        /// <summary>ステータスコード：取消不可（予約継続）</summary>
        internal const string Status_CD70 = "70";
    }
}
