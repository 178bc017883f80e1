/*
 * A details tile for one unmatched picture, showing the decoded image with a name box and a Delete
 * button. Assigning Record decodes the image and fills the name. From then on, every edit to the
 * name is written straight into the record, with no separate save step. The picture, the label and
 * the tile itself all start drags, and every drag carries the same record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// Details view of one unmatched picture: the picture and its name, which can be edited. Match
    /// Pictures pairs a picture with the person its name matches, so renaming is how the user
    /// pairs them by hand.
    /// </summary>
    public class UnmatchedPictureControl : MugItemControl
    {
        private PictureBox pictureBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Button deleteButton;

        private UnmatchedPictureRecord _record;

        /// <summary>
        /// The image comes from DecodePicture when Record is set, so this control disposes it.
        /// </summary>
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
            this.AllowDragFrom(this.pictureBox);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(109, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(35, 13);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name";
            this.AllowDragFrom(this.nameLabel);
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
            this.AllowDragFrom(this);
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
                // _record is assigned before the text box is filled. Setting Text raises
                // TextChanged, and the handler must then write back into the new record.
                _record = value;
                pictureBox.Image = PersonRecord.DecodePicture(_record.PictureContents);
                nameTextBox.Text = _record.Name;
            }
        }

        /// <summary>
        /// The record is updated on each keystroke, so it always holds whatever the box shows.
        /// </summary>
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            _record.Name = nameTextBox.Text;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter does not delete.
            if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to delete the picture " + _record.Name + "?",
                "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                // The record is deleted before the tile leaves its parent's controls, which takes
                // it off screen.
                _record.Delete();
                this.Parent.Controls.Remove(this);
            }
        }

        /// <summary>
        /// The record a drag carries
        /// </summary>
        protected override IMugItemRecord DragRecord
        {
            // A drop receives this same object, including any name edits already made.
            get { return _record; }
        }
    }
}
