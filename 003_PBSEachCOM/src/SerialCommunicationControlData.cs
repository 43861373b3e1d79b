namespace PBS_EachCOM
{
    /// <summary>
    /// 回線設定の読込区分（PBSCOMSettingLoader.Load に渡す）
    /// </summary>
    internal static class SerialCommunicationControlData
    {
        /// <summary>HU 回線（COMFILE0）</summary>
        internal const string HuMethodDiv = "0";
        /// <summary>SPC 回線（COMFILE1）</summary>
        internal const string SPCMethodDiv = "1";
    }
}
