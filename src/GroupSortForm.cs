using System;
using System.Windows.Forms;

namespace MugShots
{
    // SHELL: to be written
    public class GroupSortForm : Form
    {
        public string[] SortedGroups { get; set; }
    }
}
