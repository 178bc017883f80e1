/*
 * Shows a record's name as a link; clicking it builds a PersonControl or UnmatchedPictureControl
 * for the record, wraps it in a modal dialog sized around it, and raises RefreshNeeded once that
 * dialog closes. Record must be set before the link is clicked, since both the label text and the
 * dialog read _record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// Names Only view of a person or unmatched picture: just the name, as a link that opens the
    /// record's details in a dialog.
    /// </summary>
    public class NameToDialogControl : MugItemControl
    {
        private LinkLabel nameLinkLabel;

        private IMugItemRecord _record;

        /// <summary>
        /// Fired when the details dialog closes, since edits made there change what the list shows
        /// </summary>
        public event EventHandler RefreshNeeded;

        private void InitializeComponent()
        {
            this.nameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // nameLinkLabel
            // 
            this.nameLinkLabel.AutoEllipsis = true;
            this.nameLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.nameLinkLabel.Name = "nameLinkLabel";
            this.nameLinkLabel.Size = new System.Drawing.Size(200, 20);
            this.nameLinkLabel.TabIndex = 0;
            this.nameLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.nameLinkLabel_LinkClicked);
            this.AllowDragFrom(this.nameLinkLabel);
            // 
            // NameToDialogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nameLinkLabel);
            this.Name = "NameToDialogControl";
            this.Size = new System.Drawing.Size(200, 20);
            this.AllowDragFrom(this);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NameToDialogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The person or unmatched picture named
        /// </summary>
        public IMugItemRecord Record
        {
            get { return _record; }
            set
            {
                _record = value;
                // The value must not be null, since its name is read at once.
                nameLinkLabel.Text = _record.GetName();
            }
        }

        private void nameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control detail;
            // Any record that is not a PersonRecord is cast to UnmatchedPictureRecord, so only
            // those two kinds can be shown.
            if (_record is PersonRecord)
            {
                detail = new PersonControl { Person = (PersonRecord)_record };
            }
            else
            {
                detail = new UnmatchedPictureControl { Record = (UnmatchedPictureRecord)_record };
            }

            // Disposing the dialog also disposes the detail control and the button added to it.
            using (Form dialog = new Form())
            {
                Button closeButton = new Button();
                closeButton.DialogResult = DialogResult.OK;
                // The detail sits at (3, 3) and the button is 75 wide, so its right edge lines up
                // with the detail's; for a 300 by 200 detail the button is at (228, 212) and the
                // client area is 306 by 241, leaving 3 pixels to the right and 6 below.
                closeButton.Location = new Point(detail.Width - 72, detail.Height + 12);
                closeButton.Size = new Size(75, 23);
                closeButton.Text = "Close";
                detail.Location = new Point(3, 3);

                // Enter and Esc both close the dialog through the same button.
                dialog.AcceptButton = closeButton;
                dialog.CancelButton = closeButton;
                dialog.ClientSize = new Size(detail.Width + 6, detail.Height + 41);
                dialog.Controls.Add(detail);
                dialog.Controls.Add(closeButton);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MaximizeBox = false;
                dialog.MinimizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Text = _record.GetName();
                dialog.ShowDialog(this);
            }

            // Raised however the dialog was closed, since it has only one result.
            if (RefreshNeeded != null)
            {
                RefreshNeeded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The record a drag carries
        /// </summary>
        protected override IMugItemRecord DragRecord
        {
            get { return _record; }
        }
    }
}
