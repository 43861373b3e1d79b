namespace PBS_COMInterface.Const
{
    /// <summary>
    /// タイマーの間隔
    /// </summary>
    internal static class TimerInterval
    {
        /// <summary>
        /// 日時更新 約１秒
        /// </summary>
        internal const int DATETIME_UPDATE_TIMER = 1000;
        /// <summary>
        /// 回線状態取得 約１秒
        /// </summary>
        internal const int LINE_STATUS_TIMER = 1000;
        /// <summary>
        /// 自動応答確認 約３秒
        /// </summary>
        internal const int AUTO_REPLY_TIMER = 3000;
        /// <summary>
        /// 応答を待つ間少し寝る
        /// </summary>
        internal const int WAIT_SLEEP = 1;
    }
}
