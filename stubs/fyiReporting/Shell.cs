// SHELL: to be written
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace fyiReporting.RDL
{
    public class DataSet { public void SetData(DataTable table) { } }
    public class Report { public Dictionary<string, DataSet> DataSets = new Dictionary<string, DataSet>(); }
}

namespace fyiReporting.RdlViewer
{
    public enum ScrollModeEnum { Continuous }
    public enum ZoomEnum { UseZoom }
    public class RdlViewer : Control
    {
        public string Folder, HighlightText, Parameters, ReportName, SourceFile, SourceRdl, HighlightPageItem;
        public bool HighlightAll, HighlightCaseSensitive, SelectTool, ShowFindPanel, ShowParameterPanel, ShowWaitDialog, UseTrueMargins;
        public Color HighlightAllColor, HighlightItemColor;
        public int PageCurrent, PageCount;
        public float Zoom, PageWidth, PageHeight;
        public ScrollModeEnum ScrollMode;
        public ZoomEnum ZoomMode;
        public fyiReporting.RDL.Report Report;
        public void Rebuild() { }
        public void SaveAs(string file, string type) { }
        public void Print(PrintDocument doc) { }
    }
}
