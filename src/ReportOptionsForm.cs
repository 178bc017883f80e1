using System;
using System.Windows.Forms;

namespace MugShots
{
    // SHELL: to be written
    public class ReportOptionsForm : Form
    {
        public ReportOptions Options { get; set; }
    }
}
