// Stand-in for the line library's log records COMIF.ComTraceLogFile and COMIF.ComErrorLogFile:
// the link appends them with BinaryFormatter to Data\HU|SPC\ComTraceLog / ComErrorLog, and
// TorreVan's PBSCOMLogFile reads them back into T_COM_Trace_Log / T_COM_Error_Log.
using System;

namespace COMIF
{
    /// <summary>One line trace record (time and traced text).</summary>
    [Serializable]
    public class ComTraceLogFile
    {
        public DateTime DateNow { get; set; }
        public string Details { get; set; }
    }

    /// <summary>One line error record (time and the screen image shown).</summary>
    [Serializable]
    public class ComErrorLogFile
    {
        public DateTime DateNow { get; set; }
        public string ScreenImage { get; set; }
    }
}
