using System;
using System.Collections.Generic;

namespace PBS_Report
{
    /// <summary>
    /// 帳票の印刷画面（PBSPrintDialogForm）に渡す、帳票の見出しとデータの条件です。
    /// </summary>
    /// <remarks>
    /// 帳票の種類ごとに使う項目が違います。明細は帳票がデータベースから読み込みます（送信中のグループは
    /// GroupNo、送信済みの結果は ResultGroupNO）。並び順は SortInfo（"列名 ASC,列名 DESC"）です。
    /// </remarks>
    public class PBSReportDataPool
    {
        /// <summary>結果メモ</summary>
        public string ResultMemo { get; set; } = "";

        /// <summary>送信日（"yyyy/MM/dd"。送信前は ""）</summary>
        public string HeaderDate { get; set; } = "";

        /// <summary>送信時刻（"HH:mm:ss"。送信前は ""）</summary>
        public string HeaderTime { get; set; } = "";

        /// <summary>業務名（送信前は ""）</summary>
        public string ServiceName { get; set; } = "";

        /// <summary>指定日（"MM月dd日"。指定日が無い場合は ""）</summary>
        public string DESDate { get; set; } = "";

        /// <summary>グループ番号（送信中のグループの帳票）</summary>
        public string GroupNo { get; set; } = "";

        /// <summary>結果グループ番号（送信済みの結果の帳票）</summary>
        public int? ResultGroupNO { get; set; }

        /// <summary>並び順（DataView.Sort の形式）</summary>
        public string SortInfo { get; set; } = "";

        /// <summary>照会区分（"1"：当日、"2"：前日）</summary>
        public string InquiryDIV { get; set; } = "";

        /// <summary>対象の口座ID</summary>
        public List<int> AccountID { get; set; } = new List<int>();

        /// <summary>対象の口座コード</summary>
        public List<string> AccountCD { get; set; } = new List<string>();

        /// <summary>通信日時（個別通信の結果）</summary>
        public DateTime COMDatetime { get; set; }

        /// <summary>受信した画面（個別通信の結果、1頁が1要素）</summary>
        public List<string> COMResult { get; set; } = new List<string>();
    }
}
