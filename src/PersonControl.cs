using System;
using System.Windows.Forms;

namespace MugShots
{
    // SHELL: to be written
    public class PersonControl : UserControl
    {
        public PersonRecord Person { get; set; }
    }
}
