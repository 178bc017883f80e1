// Stands in for the fyiReporting reporting library that ReportForm uses; it renders reports
// plainly, as lines of text.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using fyiReporting.RDL;

namespace fyiReporting.RdlViewer
{
    /// <summary>
    /// Shows a report as white pages of text, one under the other, scrolled with the scroll bars.
    /// Set SourceRdl, then Parameters and the data, then call Rebuild.
    /// </summary>
    public class RdlViewer : ScrollableControl
    {
        /// <summary>
        /// Gray space around each page on screen, in points.
        /// </summary>
        private const float PageGap = 10;

        /// <summary>
        /// Screen pixels per point at zoom 1, for a 96 dpi screen.
        /// </summary>
        private const float PixelsPerPoint = 96f / 72;

        private string _sourceRdl;
        private Report _report;
        private List<string[]> _pages = new List<string[]>();

        public RdlViewer()
        {
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Folder of the report's files; not used.
        /// </summary>
        public string Folder { get; set; }

        /// <summary>
        /// Whether found text is highlighted everywhere; not used.
        /// </summary>
        public bool HighlightAll { get; set; }

        /// <summary>
        /// Color for highlighting all found text; not used.
        /// </summary>
        public Color HighlightAllColor { get; set; }

        /// <summary>
        /// Whether finding text matches case; not used.
        /// </summary>
        public bool HighlightCaseSensitive { get; set; }

        /// <summary>
        /// Color for the current found item; not used.
        /// </summary>
        public Color HighlightItemColor { get; set; }

        /// <summary>
        /// The found item on the page; not used.
        /// </summary>
        public string HighlightPageItem { get; set; }

        /// <summary>
        /// Text to find; not used.
        /// </summary>
        public string HighlightText { get; set; }

        /// <summary>
        /// The page the user is on, counted from 1. The stand-in does not follow scrolling.
        /// </summary>
        public int PageCurrent { get; set; }

        /// <summary>
        /// The report parameters as "Name=value&amp;Name=value", read at Rebuild.
        /// </summary>
        public string Parameters { get; set; }

        /// <summary>
        /// The report's name; not used.
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// How pages are shown; always all of them.
        /// </summary>
        public ScrollModeEnum ScrollMode { get; set; }

        /// <summary>
        /// Whether the mouse selects text; not used.
        /// </summary>
        public bool SelectTool { get; set; }

        /// <summary>
        /// Whether a find panel shows; not used.
        /// </summary>
        public bool ShowFindPanel { get; set; }

        /// <summary>
        /// Whether a parameter panel shows; not used.
        /// </summary>
        public bool ShowParameterPanel { get; set; }

        /// <summary>
        /// Whether a wait dialog shows while building; not used.
        /// </summary>
        public bool ShowWaitDialog { get; set; }

        /// <summary>
        /// A layout file to read; not used, SourceRdl is.
        /// </summary>
        public string SourceFile { get; set; }

        /// <summary>
        /// Whether printing keeps the layout's margins; not used.
        /// </summary>
        public bool UseTrueMargins { get; set; }

        /// <summary>
        /// Screen scale, 1 for actual size.
        /// </summary>
        public float Zoom { get; set; }

        /// <summary>
        /// How Zoom is chosen; always as set.
        /// </summary>
        public ZoomEnum ZoomMode { get; set; }

        /// <summary>
        /// The RDL layout text. Setting it reads a new report, which needs its data again; null
        /// leaves no report.
        /// </summary>
        public string SourceRdl
        {
            get { return _sourceRdl; }
            set
            {
                _sourceRdl = value;
                _report = (value == null) ? null : new Report(value);
            }
        }

        /// <summary>
        /// The report read from SourceRdl.
        /// </summary>
        public Report Report
        {
            get { return _report; }
        }

        /// <summary>
        /// Number of pages from the last Rebuild.
        /// </summary>
        public int PageCount
        {
            get { return _pages.Count; }
        }

        /// <summary>
        /// The layout's page width, in points.
        /// </summary>
        public float PageWidth
        {
            get { return _report.PageWidth; }
        }

        /// <summary>
        /// The layout's page height, in points.
        /// </summary>
        public float PageHeight
        {
            get { return _report.PageHeight; }
        }

        /// <summary>
        /// Lays the report out again from its data and Parameters, and shows it.
        /// </summary>
        public void Rebuild()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            string name = null;
            foreach (string pair in Parameters.Split('&'))
            {
                int equals = pair.IndexOf('=');
                // A piece that does not start with one of the report's parameter names and "="
                // belongs to the value before it, which held an "&".
                if ((equals < 0) || !_report.ParameterNames.Contains(pair.Substring(0, equals))) parameters[name] += "&" + pair;
                else parameters[name = pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            _pages = _report.LayOut(parameters);

            float scale = Zoom * PixelsPerPoint;
            AutoScrollMinSize = new Size((int)((PageWidth + 2 * PageGap) * scale), (int)((PageGap + _pages.Count * (PageHeight + PageGap)) * scale));
            Invalidate();
        }

        /// <summary>
        /// Writes the pages to a file. The stand-in writes PDF, the only type ReportForm asks for.
        /// </summary>
        public void SaveAs(string file, string type)
        {
            PdfWriter.Write(file, _pages, PageWidth, PageHeight);
        }

        /// <summary>
        /// Prints the pages from the document's FromPage to its ToPage.
        /// </summary>
        public void Print(PrintDocument doc)
        {
            int page = doc.PrinterSettings.FromPage - 1;
            PrintPageEventHandler printPage = delegate(object sender, PrintPageEventArgs e)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                using (Font font = new Font(FontFamily.GenericSansSerif, 10, GraphicsUnit.Point))
                {
                    DrawPage(e.Graphics, font, _pages[page], 0, 0);
                }
                page++;
                e.HasMorePages = page < doc.PrinterSettings.ToPage;
            };
            doc.PrintPage += printPage;
            doc.Print();
            doc.PrintPage -= printPage;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Drawing is in points; the transform scrolls and zooms them onto the screen.
            float scale = Zoom * PixelsPerPoint;
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            e.Graphics.ScaleTransform(scale, scale);
            using (Font font = new Font(FontFamily.GenericSansSerif, 10, GraphicsUnit.Pixel))
            {
                for (int i = 0; i < _pages.Count; i++)
                {
                    float top = PageGap + i * (PageHeight + PageGap);
                    e.Graphics.FillRectangle(Brushes.White, PageGap, top, PageWidth, PageHeight);
                    e.Graphics.DrawRectangle(Pens.Gray, PageGap, top, PageWidth, PageHeight);
                    DrawPage(e.Graphics, font, _pages[i], PageGap, top);
                }
            }
        }

        /// <summary>
        /// Draws one page's lines inside its margins, with the page's top left corner at left, top.
        /// </summary>
        private static void DrawPage(Graphics graphics, Font font, string[] lines, float left, float top)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                graphics.DrawString(lines[i], font, Brushes.Black, left + Report.Margin, top + Report.Margin + i * Report.LineHeight);
            }
        }
    }
}
