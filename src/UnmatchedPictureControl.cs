using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// Details view of one unmatched picture: the picture and its name, which can be edited. Match
    /// Pictures pairs a picture with the person its name matches, so renaming is how the user
    /// pairs them by hand.
    /// </summary>
    public class UnmatchedPictureControl : UserControl
    {
        private PictureBox pictureBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Button deleteButton;

        private UnmatchedPictureRecord _record;

        // Screen area around the mouse-down point; leaving it with the button held starts a drag.
        // Empty when no press is pending.
        private Rectangle _dragBox = Rectangle.Empty;

        protected override void Dispose(bool disposing)
        {
            // The picture is a copy owned by this control.
            if (disposing && pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.deleteButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(3, 3);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(100, 120);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseDown);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseUp);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(109, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(35, 13);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name";
            this.nameLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseDown);
            this.nameLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseMove);
            this.nameLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseUp);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(109, 22);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(136, 20);
            this.nameTextBox.TabIndex = 2;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(109, 100);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // UnmatchedPictureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.deleteButton);
            this.Name = "UnmatchedPictureControl";
            this.Size = new System.Drawing.Size(250, 128);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UnmatchedPictureControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The picture shown and renamed
        /// </summary>
        public UnmatchedPictureRecord Record
        {
            get { return _record; }
            set
            {
                _record = value;
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(_record.PictureContents)))
                {
                    // A Bitmap read from a stream needs that stream kept open, so a copy is shown.
                    using (Bitmap decoded = new Bitmap(stream))
                    {
                        pictureBox.Image = new Bitmap(decoded);
                    }
                }
                nameTextBox.Text = _record.Name;
            }
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            _record.Name = nameTextBox.Text;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to delete the picture " + _record.Name + "?",
                "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                _record.Delete();
                this.Parent.Controls.Remove(this);
            }
        }

        private void Drag_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen coordinates, so the picture and label can share these handlers.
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
                this.DoDragDrop(new MugItemDragInfo { Control = this, Record = _record }, DragDropEffects.Move);
            }
        }

        private void Drag_MouseUp(object sender, MouseEventArgs e)
        {
            _dragBox = Rectangle.Empty;
        }
    }
}
