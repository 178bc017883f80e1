using System.Drawing;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// A panel control that shows one person or picture. Pressing the mouse on it, or on a part
    /// passed to AllowDragFrom, and moving it starts a drag of its record, which the tree takes.
    /// </summary>
    public class MugItemControl : UserControl
    {
        // Screen area around the mouse-down point; leaving it with the button held starts a drag.
        // Empty when no press is pending.
        private Rectangle _dragBox = Rectangle.Empty;

        /// <summary>
        /// The record a drag carries
        /// </summary>
        protected virtual IMugItemRecord DragRecord
        {
            get { return null; }
        }

        /// <summary>
        /// Lets a press on this part start a drag
        /// </summary>
        protected void AllowDragFrom(Control control)
        {
            control.MouseDown += new MouseEventHandler(this.Drag_MouseDown);
            control.MouseMove += new MouseEventHandler(this.Drag_MouseMove);
            control.MouseUp += new MouseEventHandler(this.Drag_MouseUp);
        }

        private void Drag_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen coordinates, so all the parts can share these handlers.
                Point screenPoint = ((Control)sender).PointToScreen(e.Location);
                Size dragSize = SystemInformation.DragSize;
                _dragBox = new Rectangle(new Point(screenPoint.X - dragSize.Width / 2, screenPoint.Y - dragSize.Height / 2), dragSize);
            }
        }

        private void Drag_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && _dragBox != Rectangle.Empty
                && !_dragBox.Contains(((Control)sender).PointToScreen(e.Location)))
            {
                _dragBox = Rectangle.Empty;
                this.DoDragDrop(new MugItemDragInfo { Control = this, Record = DragRecord }, DragDropEffects.Move);
            }
        }

        private void Drag_MouseUp(object sender, MouseEventArgs e)
        {
            _dragBox = Rectangle.Empty;
        }
    }
}
