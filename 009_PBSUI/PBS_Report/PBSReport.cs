using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace PBS_Report
{
    /// <summary>
    /// 帳票（見出しと一覧表、または文字の頁）を印刷するドキュメントです。
    /// </summary>
    /// <remarks>
    /// 各頁の先頭に表題、見出しの行、印刷日時と頁番号を印刷し、その下に一覧表（列の見出しと行）を頁に
    /// 入るだけ印刷します。文字の頁の帳票は、1要素を1頁として行ごとに印刷します。
    /// </remarks>
    internal class PBSReport : PrintDocument
    {
        #region 定数宣言

        /// <summary>A4 の長辺（1/100 インチ）</summary>
        private const int A4_LONG_SIDE = 1169;

        /// <summary>A4 の短辺（1/100 インチ）</summary>
        private const int A4_SHORT_SIDE = 827;

        /// <summary>画像に描くときの余白（1/100 インチ）</summary>
        private const int PREVIEW_MARGIN = 50;

        #endregion

        #region フィールド

        /// <summary>表題のフォント</summary>
        private static readonly Font TitleFont = new Font("ＭＳ ゴシック", 14F, FontStyle.Bold);

        /// <summary>本文のフォント</summary>
        private static readonly Font BodyFont = new Font("ＭＳ ゴシック", 8F);

        /// <summary>表題</summary>
        private readonly string title;

        /// <summary>見出しの行</summary>
        private readonly List<string> headerLines;

        /// <summary>一覧表の列</summary>
        private readonly List<PBSReportColumn> columns = new List<PBSReportColumn>();

        /// <summary>一覧表の行</summary>
        private DataView rows;

        /// <summary>文字の頁</summary>
        private List<string> textPages;

        /// <summary>次に印刷する行（文字の頁の帳票では頁）</summary>
        private int nextIndex;

        /// <summary>印刷中の頁番号</summary>
        private int pageNumber;

        /// <summary>印刷日時</summary>
        private DateTime printDatetime;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 表題と見出しを指定して帳票を生成します。
        /// </summary>
        /// <param name="title">表題</param>
        /// <param name="headerLines">見出しの行（空の行は印刷しません）</param>
        internal PBSReport(string title, List<string> headerLines)
        {
            this.title = title;
            this.headerLines = headerLines.FindAll(line => !string.IsNullOrEmpty(line));
            this.DocumentName = title;
        }

        #endregion

        #region プロパティ

        /// <summary>表題を取得します。</summary>
        internal string Title
        {
            get { return this.title; }
        }

        /// <summary>明細の件数（文字の頁の帳票では頁数）を取得します。</summary>
        internal int DataCount
        {
            get { return this.rows != null ? this.rows.Count : this.textPages.Count; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 一覧表の帳票にします（横向きで印刷します）。
        /// </summary>
        /// <param name="reportColumns">列</param>
        /// <param name="table">行のデータ</param>
        /// <param name="sortInfo">並び順（DataView.Sort の形式。表に無い列がある場合は並べ替えません）</param>
        internal void SetTable(List<PBSReportColumn> reportColumns, DataTable table, string sortInfo)
        {
            this.columns.AddRange(reportColumns);
            this.rows = table.DefaultView;
            if (!string.IsNullOrEmpty(sortInfo) && HasSortColumns(table, sortInfo))
            {
                this.rows.Sort = sortInfo;
            }
            this.DefaultPageSettings.Landscape = true;
        }

        /// <summary>
        /// 文字の頁の帳票にします。
        /// </summary>
        /// <param name="pages">頁の文字列（改行で行を分けます）</param>
        internal void SetText(List<string> pages)
        {
            this.textPages = pages;
        }

        /// <summary>
        /// 帳票を頁ごとの画像（1/100 インチを1画素、A4）に描きます。プリンタが無くても描けます。
        /// </summary>
        /// <returns>頁の画像</returns>
        internal List<Bitmap> RenderPages()
        {
            Rectangle pageBounds = this.rows != null ? new Rectangle(0, 0, A4_LONG_SIDE, A4_SHORT_SIDE) : new Rectangle(0, 0, A4_SHORT_SIDE, A4_LONG_SIDE);
            Rectangle marginBounds = Rectangle.Inflate(pageBounds, -PREVIEW_MARGIN, -PREVIEW_MARGIN);
            List<Bitmap> pages = new List<Bitmap>();
            this.OnBeginPrint(new PrintEventArgs());
            bool hasMorePages = true;
            while (hasMorePages)
            {
                Bitmap page = new Bitmap(pageBounds.Width, pageBounds.Height);
                page.SetResolution(100F, 100F);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    PrintPageEventArgs e = new PrintPageEventArgs(g, marginBounds, pageBounds, null);
                    this.OnPrintPage(e);
                    hasMorePages = e.HasMorePages;
                }
                pages.Add(page);
            }
            this.OnEndPrint(new PrintEventArgs());
            return pages;
        }

        /// <summary>
        /// 印刷の始めに、最初の行と頁から印刷するようにします。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            this.nextIndex = 0;
            this.pageNumber = 0;
            this.printDatetime = DateTime.Now;
            base.OnBeginPrint(e);
        }

        /// <summary>
        /// 1頁を印刷します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            this.pageNumber++;
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            float lineHeight = BodyFont.GetHeight(g) + 2;
            float y = bounds.Top;

            // 表題、印刷日時と頁、見出しの行
            g.DrawString(this.title, TitleFont, Brushes.Black, bounds.Left, y);
            string pageText = string.Format("印刷日時 {0:yyyy/MM/dd HH:mm}　{1} 頁", this.printDatetime, this.pageNumber);
            SizeF pageSize = g.MeasureString(pageText, BodyFont);
            g.DrawString(pageText, BodyFont, Brushes.Black, bounds.Right - pageSize.Width, y);
            y += TitleFont.GetHeight(g) + 4;
            foreach (string line in this.headerLines)
            {
                g.DrawString(line, BodyFont, Brushes.Black, bounds.Left, y);
                y += lineHeight;
            }
            y += lineHeight / 2;

            if (this.rows != null)
            {
                e.HasMorePages = this.PrintTableRows(g, bounds, y, lineHeight);
            }
            else
            {
                if (this.nextIndex < this.textPages.Count)
                {
                    foreach (string line in this.textPages[this.nextIndex].Split('\n'))
                    {
                        g.DrawString(line.TrimEnd('\r'), BodyFont, Brushes.Black, bounds.Left, y);
                        y += lineHeight;
                    }
                    this.nextIndex++;
                }
                e.HasMorePages = this.nextIndex < this.textPages.Count;
            }
            base.OnPrintPage(e);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 列の見出しと、頁に入るだけの行を印刷します。
        /// </summary>
        /// <param name="g">印刷先</param>
        /// <param name="bounds">印刷範囲</param>
        /// <param name="top">一覧表の上端</param>
        /// <param name="lineHeight">行の高さ</param>
        /// <returns>次の頁に印刷する行が残っている場合は true</returns>
        private bool PrintTableRows(Graphics g, Rectangle bounds, float top, float lineHeight)
        {
            float totalWeight = 0;
            foreach (PBSReportColumn column in this.columns)
            {
                totalWeight += column.Width;
            }
            float scale = bounds.Width / totalWeight;

            float y = top;
            this.PrintRow(g, bounds.Left, y, scale, lineHeight, column => column.HeaderText);
            y += lineHeight;
            g.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
            y += 2;

            while (this.nextIndex < this.rows.Count && y + lineHeight <= bounds.Bottom)
            {
                DataRowView row = this.rows[this.nextIndex];
                this.PrintRow(g, bounds.Left, y, scale, lineHeight, column => column.Format(row));
                y += lineHeight;
                this.nextIndex++;
            }
            return this.nextIndex < this.rows.Count;
        }

        /// <summary>
        /// 一覧表の1行（列の見出しまたはデータ）を印刷します。金額・件数の列は右寄せです。
        /// </summary>
        /// <param name="g">印刷先</param>
        /// <param name="left">行の左端</param>
        /// <param name="y">行の上端</param>
        /// <param name="scale">列の幅の倍率</param>
        /// <param name="lineHeight">行の高さ</param>
        /// <param name="text">列の文字列</param>
        private void PrintRow(Graphics g, float left, float y, float scale, float lineHeight, Func<PBSReportColumn, string> text)
        {
            float x = left;
            foreach (PBSReportColumn column in this.columns)
            {
                float width = column.Width * scale;
                StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                format.Trimming = StringTrimming.Character;
                format.Alignment = column.IsNumber ? StringAlignment.Far : StringAlignment.Near;
                g.DrawString(text(column), BodyFont, Brushes.Black, new RectangleF(x, y, width - 4, lineHeight), format);
                x += width;
            }
        }

        /// <summary>
        /// 並び順に書かれた列がすべて表にあるかどうかを判定します。
        /// </summary>
        /// <param name="table">表</param>
        /// <param name="sortInfo">並び順</param>
        /// <returns>すべてある場合は true</returns>
        private static bool HasSortColumns(DataTable table, string sortInfo)
        {
            foreach (string entry in sortInfo.Split(','))
            {
                string name = entry.Trim().Split(' ')[0].Trim('[', ']');
                if (!table.Columns.Contains(name))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }

    /// <summary>
    /// 一覧表の帳票の列です。
    /// </summary>
    internal class PBSReportColumn
    {
        /// <summary>
        /// 列を生成します。
        /// </summary>
        /// <param name="headerText">列の見出し</param>
        /// <param name="width">列の幅（他の列との比）</param>
        /// <param name="dataColumns">印刷するデータの列（複数の場合は空白で区切って並べます）</param>
        internal PBSReportColumn(string headerText, float width, params string[] dataColumns)
        {
            this.HeaderText = headerText;
            this.Width = width;
            this.DataColumns = dataColumns;
        }

        /// <summary>列の見出し</summary>
        internal string HeaderText { get; private set; }

        /// <summary>列の幅（他の列との比）</summary>
        internal float Width { get; private set; }

        /// <summary>印刷するデータの列</summary>
        internal string[] DataColumns { get; private set; }

        /// <summary>金額・件数の列（3桁カンマ区切りで右寄せ）かどうか</summary>
        internal bool IsNumber { get; set; }

        /// <summary>
        /// 行の値を印刷する文字列にします。
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>印刷する文字列</returns>
        internal string Format(DataRowView row)
        {
            List<string> values = new List<string>();
            foreach (string dataColumn in this.DataColumns)
            {
                object value = row[dataColumn];
                if (value == DBNull.Value)
                {
                    continue;
                }
                if (value is DateTime)
                {
                    values.Add(((DateTime)value).ToString("yyyy/MM/dd HH:mm"));
                }
                else
                {
                    values.Add(this.IsNumber ? string.Format("{0:#,##0}", value) : Convert.ToString(value));
                }
            }
            return string.Join(" ", values.ToArray());
        }
    }
}
