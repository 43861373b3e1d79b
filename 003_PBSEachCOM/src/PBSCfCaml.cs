namespace PBS_EachCOM
{
    /// <summary>
    /// 口座マスタの区分値
    /// </summary>
    internal static class PBSCfCaml
    {
        /// <summary>
        /// COM_Type（通信方式）と Method_DIV（方式区分）の値
        /// </summary>
        internal static class Value
        {
            /// <summary>通信方式：HU</summary>
            internal const string HU_METHOD = "0";
            /// <summary>通信方式：SPC</summary>
            internal const string SPC_METHOD = "1";
            /// <summary>方式区分：支店番号方式</summary>
            internal const string BRANCH_NO_MODE = "0";
            /// <summary>方式区分：加入者番号方式</summary>
            internal const string SUBSCRIBER_NO_MODE = "1";
        }
    }
}
