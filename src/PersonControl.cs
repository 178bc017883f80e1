using System;
using System.Drawing;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// Details view of one person: the picture, the name and the data fields, each editable. An
    /// edit goes straight into the PersonRecord, whose DataChanged writes it into the MugFile.
    /// </summary>
    public class PersonControl : MugItemControl
    {
        /// <summary>
        /// The fields shown, in order, each as a label and a text box
        /// </summary>
        private static readonly PersonField[] _shownFields =
        {
            PersonField.FirstName,
            PersonField.LastName,
            PersonField.BusinessAddress,
            PersonField.HomeAddress,
            PersonField.MailingAddress,
            PersonField.BusinessPhone,
            PersonField.PersonalPhone1,
            PersonField.PersonalPhone2,
            PersonField.BusinessEmail,
            PersonField.PersonalEmail,
            PersonField.Birthday,
        };

        private PictureBox pictureBox;
        private Button deleteButton;

        private PersonRecord _person;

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
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(3, 129);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 12;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // field rows
            // 
            // One row per field, to the right of the picture. The text box's Tag is its field.
            // They are made here, before ResumeLayout, so that auto-scaling moves them with the
            // rest.
            for (int i = 0; i < _shownFields.Length; i++)
            {
                PersonFieldInfo info = new PersonFieldInfo(_shownFields[i]);
                string controlName = char.ToLowerInvariant(info.Name[0]) + info.Name.Substring(1);

                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(109, 6 + i * 24);
                label.Name = controlName + "Label";
                label.Text = info.DisplayName;
                this.AllowDragFrom(label);

                TextBox textBox = new TextBox();
                textBox.Location = new Point(200, 3 + i * 24);
                textBox.Name = controlName + "TextBox";
                textBox.Size = new Size(153, 20);
                textBox.TabIndex = 1 + i;
                textBox.Tag = _shownFields[i];
                textBox.TextChanged += new EventHandler(this.fieldTextBox_TextChanged);

                this.Controls.Add(label);
                this.Controls.Add(textBox);
            }
            // 
            // PersonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.deleteButton);
            this.Name = "PersonControl";
            this.Size = new System.Drawing.Size(360, 270);
            this.AllowDragFrom(this);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PersonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The person shown and edited
        /// </summary>
        public PersonRecord Person
        {
            get { return _person; }
            set
            {
                _person = value;
                pictureBox.Image = _person.Picture;
                foreach (Control control in this.Controls)
                {
                    if (control.Tag is PersonField)
                    {
                        // Writing back the same text raises no DataChanged, so filling the boxes
                        // does not mark the project changed.
                        control.Text = _person.GetNonNullField((PersonField)control.Tag);
                    }
                }
            }
        }

        private void fieldTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            _person[(PersonField)textBox.Tag] = textBox.Text;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to delete " + _person.CombinedName + "?",
                "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                _person.Delete();
                this.Parent.Controls.Remove(this);
            }
        }

        /// <summary>
        /// The record a drag carries
        /// </summary>
        protected override IMugItemRecord DragRecord
        {
            get { return _person; }
        }
    }
}
