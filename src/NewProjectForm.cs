using System;
using System.Windows.Forms;

namespace MugShots
{
    // SHELL: to be written
    public class NewProjectForm : Form
    {
        public MugFile MugFile { get { return null; } }
        public void SetForImportNotCreateNew(MugFile mugFile) { }
    }
}
