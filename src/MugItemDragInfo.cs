using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// When we drag a MugItemRecord around, we need a little extra info than the record itself, which is what this class is for
    /// </summary>
    public class MugItemDragInfo
    {
        /// <summary>
        /// The Control where the drag started
        /// </summary>
        public Control Control;

        /// <summary>
        /// The MugItemRecord being dragged around
        /// </summary>
        public IMugItemRecord Record;
    }
}
