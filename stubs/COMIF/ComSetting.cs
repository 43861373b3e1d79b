// Stand-in for COMIF.ComSetting of the line library (COMIF): the line settings that
// TorreVan's PBSCOMSettingLoader fills from syscon.ini and hands to the HU/SPC link.
namespace COMIF
{
    public class ComSetting
    {
        // common
        public int LogLevel { get; set; }
        public string ComFileBaseDirectory { get; set; }
        public string ComTraceLogFileName { get; set; }
        public string ComErrorLogFileName { get; set; }
        public int LineNo { get; set; }

        // HU (dial-up) line, comType "0"
        public string TerminalVersion { get; set; }
        public int Comport { get; set; }
        public string TelNo1 { get; set; }
        public string TelNo2 { get; set; }
        public int HULineKind { get; set; }
        public int ComSpeed { get; set; }
        public int Parity { get; set; }
        public int Stop { get; set; }
        public int FlowControl { get; set; }
        public string InitCommand { get; set; }
        public int DataBit { get; set; }
        public bool HUPbx { get; set; }
        public string HUPbxNo { get; set; }

        // SPC (dedicated) line, comType "1"
        public string APIVersion { get; set; }
        public int Network { get; set; }
        public string DeviceName { get; set; }
        public string DeviceType { get; set; }
        public bool SPCPbx { get; set; }
        public string SPCPbxNo { get; set; }
    }
}
