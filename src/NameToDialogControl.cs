using System;
using System.Windows.Forms;

namespace MugShots
{
    // SHELL: to be written
    public class NameToDialogControl : UserControl
    {
        public event EventHandler RefreshNeeded;
        public IMugItemRecord Record { get; set; }
    }
}
