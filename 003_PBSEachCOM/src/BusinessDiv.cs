namespace PBS_EachCOM
{
    /// <summary>
    /// 業務区分（通信処理に渡す処理区分）
    /// </summary>
    internal enum BusinessDiv
    {
        /// <summary>通知預金の支払（ProcessDiv 5）</summary>
        ServiceSetting = 5
    }
}
