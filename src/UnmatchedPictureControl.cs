using System;
using System.Windows.Forms;

namespace MugShots
{
    // SHELL: to be written
    public class UnmatchedPictureControl : UserControl
    {
        public UnmatchedPictureRecord Record { get; set; }
    }
}
