/*
 * Shows a MugFile as one of three RDL reports in an embedded fyiReporting viewer, with toolbar
 * buttons to export it as PDF or print it. The ReportType setter loads the report definition and
 * the MugFile setter supplies the data, and both must be set before the form loads. On load, the
 * title and field options are passed as a parameter string, the People data set is filled with the
 * file's people table, and then the viewer is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using fyiReporting.RdlViewer;

namespace MugShots
{
    public class ReportForm : Form
    {
        private IContainer components;

        private RdlViewer rdlViewer1;
        private ToolStrip toolStrip1;
        private ToolStripButton pdfToolStripButton;
        private ToolStripButton printToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;

        private MugFile _mugFile;
        private ReportType _reportType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportForm));
            this.rdlViewer1 = new RdlViewer();
            this.toolStrip1 = new ToolStrip();
            this.pdfToolStripButton = new ToolStripButton();
            this.printToolStripButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            this.rdlViewer1.Cursor = Cursors.Default;
            this.rdlViewer1.Dock = DockStyle.Fill;
            this.rdlViewer1.Folder = null;
            this.rdlViewer1.HighlightAll = false;
            this.rdlViewer1.HighlightAllColor = Color.Fuchsia;
            this.rdlViewer1.HighlightCaseSensitive = false;
            this.rdlViewer1.HighlightItemColor = Color.Aqua;
            this.rdlViewer1.HighlightPageItem = null;
            this.rdlViewer1.HighlightText = "";
            this.rdlViewer1.Location = new Point(0, 23);
            this.rdlViewer1.Name = "rdlViewer1";
            this.rdlViewer1.PageCurrent = 1;
            this.rdlViewer1.Parameters = null;
            this.rdlViewer1.ReportName = null;
            this.rdlViewer1.ScrollMode = ScrollModeEnum.Continuous;
            this.rdlViewer1.SelectTool = false;
            this.rdlViewer1.ShowFindPanel = true;
            this.rdlViewer1.ShowParameterPanel = false;
            this.rdlViewer1.ShowWaitDialog = true;
            this.rdlViewer1.Size = new Size(781, 595);
            this.rdlViewer1.SourceFile = null;
            this.rdlViewer1.SourceRdl = null;
            this.rdlViewer1.TabIndex = 3;
            this.rdlViewer1.Text = "rdlViewer1";
            this.rdlViewer1.UseTrueMargins = true;
            this.rdlViewer1.Zoom = 1f;
            this.rdlViewer1.ZoomMode = ZoomEnum.UseZoom;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.pdfToolStripButton, this.printToolStripButton, this.toolStripSeparator1, this.toolStripLabel1 });
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(781, 23);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            this.pdfToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pdfToolStripButton.Image = (Image) resources.GetObject("pdfToolStripButton.Image");
            this.pdfToolStripButton.ImageTransparentColor = Color.Magenta;
            this.pdfToolStripButton.Name = "pdfToolStripButton";
            this.pdfToolStripButton.Size = new Size(23, 20);
            this.pdfToolStripButton.Text = "Export as PDF";
            this.pdfToolStripButton.Click += new EventHandler(this.pdfToolStripButton_Click);
            this.printToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = (Image) resources.GetObject("printToolStripButton.Image");
            this.printToolStripButton.ImageTransparentColor = Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new Size(23, 20);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new EventHandler(this.printToolStripButton_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(649, 15);
            this.toolStripLabel1.Text = "Reporting provided by fyiReporting Software, LLC. Copyright © 2005-2008 fyiReporting Software, LLC. All Rights Reserved.";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(781, 618);
            this.Controls.Add(this.rdlViewer1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "ReportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MugShots Reporting";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.ReportForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ReportForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting the type swaps in the matching report definition from resources; a value outside
        /// the three cases leaves the current definition unchanged.
        /// </summary>
        public ReportType ReportType
        {
            set
            {
                _reportType = value;

                switch (_reportType)
                {
                    case ReportType.PictureDirectory:
                        rdlViewer1.SourceRdl = Properties.Resources.PictureDirectory;
                        break;

                    case ReportType.ListDirectory:
                        rdlViewer1.SourceRdl = Properties.Resources.ListDirectory;
                        break;

                    case ReportType.CondensedPictureDirectory:
                        rdlViewer1.SourceRdl = Properties.Resources.ShortPictureDirectory;
                        break;
                }
            }
        }

        public MugFile MugFile
        {
            set { _mugFile = value; }
        }

        private void ReportForm_Load(object sender, EventArgs e)
        {
            SetReportParameters();

            // Set report data
            fyiReporting.RDL.DataSet dataSet = rdlViewer1.Report.DataSets["People"];
            // Data is bound after the parameters are set and before Rebuild, so the rebuilt report
            // picks up both.
            dataSet.SetData(_mugFile.GetPeopleDataTable());

            // Display
            rdlViewer1.Rebuild();
        }

        private void SetReportParameters()
        {
            // Parameters form a query-style string such as Title=Staff&Field1=Phone&Field2=Email,
            // with each option enum appended by its name.
            StringBuilder parameters = new StringBuilder("Title=" + _mugFile.Title);

            ReportOptions options = _mugFile.ReportOptions;

            // Only the picture and list directories add extra parameters; the condensed picture
            // directory gets the title alone.
            switch (_reportType)
            {
                case ReportType.PictureDirectory:
                    parameters.Append("&Field1=").Append(options.PictureDirectoryField1);
                    parameters.Append("&Field2=").Append(options.PictureDirectoryField2);
                    parameters.Append("&Field3=").Append(options.PictureDirectoryField3);
                    parameters.Append("&Field4=").Append(options.PictureDirectoryField4);
                    parameters.Append("&Field5=").Append(options.PictureDirectoryField5);
                    break;

				case ReportType.ListDirectory:
                    parameters.Append("&Address=").Append(options.ListDirectoryAddress);
                    parameters.Append("&Phone=").Append(options.ListDirectoryPhone);
                    break;
            }

            rdlViewer1.Parameters = parameters.ToString();
        }

        private void pdfToolStripButton_Click(object sender, EventArgs e)
        {
            // The suggested PDF name reuses the file's directory and base name, so dir\club.mug
            // becomes dir\club.pdf; a file with no path leaves the suggested name empty.
            string initialName = _mugFile.FilePath;

            if (!string.IsNullOrEmpty(initialName))
            {
                string dir = Path.GetDirectoryName(initialName);
                initialName = Path.GetFileNameWithoutExtension(initialName);
                initialName = Path.Combine(dir, initialName) + ".pdf";
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "pdf";
            dlg.Filter = "PDF files|*.pdf";
            dlg.Title = "Export as PDF";
            dlg.FileName = initialName;

            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                rdlViewer1.SaveAs(dlg.FileName, "pdf");

                MessageBox.Show(this, "The report was exported to " + dlg.FileName,
                    "Export PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = _mugFile.Title;
            // The page range starts as the whole report, bounded by the viewer's page count, so
            // the dialog offers only pages that exist.
            doc.PrinterSettings.FromPage = 1;
            doc.PrinterSettings.ToPage = rdlViewer1.PageCount;
            doc.PrinterSettings.MaximumPage = rdlViewer1.PageCount;
            doc.PrinterSettings.MinimumPage = 1;

            // Orientation follows the report's page shape: a page wider than it is tall prints
            // landscape.
            if (rdlViewer1.PageWidth > rdlViewer1.PageHeight)
            {
                doc.DefaultPageSettings.Landscape = true;
            }
            else
            {
                doc.DefaultPageSettings.Landscape = false;
            }

            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            dlg.AllowSelection = true;
            dlg.AllowSomePages = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // When Selection is chosen, printing starts at the page currently shown in the
                    // viewer, while ToPage stays at the value already set.
                    if (doc.PrinterSettings.PrintRange == PrintRange.Selection)
                    {
                        doc.PrinterSettings.FromPage = this.rdlViewer1.PageCurrent;
                    }
                    rdlViewer1.Print(doc);
                }
                catch (Exception ex)
                {
                    // Print failures are reported in a message box rather than propagated.
                    MessageBox.Show("Print error: " + ex.Message);
                }
            }
        }
    }
}
