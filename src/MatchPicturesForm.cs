/*
 * A two-step dialog that asks how image file names are written, then runs person-picture matching
 * on the assigned MugFile and shows the results where the choice was. The MugFile setter must be
 * called before Next is pressed; without a file, Next does nothing. After matching, the same
 * button reads Finish and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MugShots
{
	public class MatchPicturesForm : Form
	{
		private IContainer components;

        private Button nextButton;
        private Button cnclButton;
		private GroupBox imageNameFormatGroupBox;
		private RadioButton firstLastRadioButton;
		private RadioButton lastFirstRadioButton;
		private Panel mainPanel;

        MugFile _mugFile;

        protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            this.cnclButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.imageNameFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.firstLastRadioButton = new System.Windows.Forms.RadioButton();
            this.lastFirstRadioButton = new System.Windows.Forms.RadioButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.imageNameFormatGroupBox.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cnclButton
            // 
            this.cnclButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cnclButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cnclButton.Location = new System.Drawing.Point(337, 248);
            this.cnclButton.Name = "cnclButton";
            this.cnclButton.Size = new System.Drawing.Size(75, 23);
            this.cnclButton.TabIndex = 1;
            this.cnclButton.Text = "Cancel";
            this.cnclButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(256, 248);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 0;
            this.nextButton.Text = "Next >";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(nextButton_Click);
            // 
            // imageNameFormatGroupBox
            // 
            this.imageNameFormatGroupBox.Controls.Add(this.firstLastRadioButton);
            this.imageNameFormatGroupBox.Controls.Add(this.lastFirstRadioButton);
            this.imageNameFormatGroupBox.Location = new System.Drawing.Point(3, 3);
            this.imageNameFormatGroupBox.Name = "imageNameFormatGroupBox";
            this.imageNameFormatGroupBox.Size = new System.Drawing.Size(143, 67);
            this.imageNameFormatGroupBox.TabIndex = 5;
            this.imageNameFormatGroupBox.TabStop = false;
            this.imageNameFormatGroupBox.Text = "Image Name Format";
            // 
            // firstLastRadioButton
            // 
            this.firstLastRadioButton.AutoSize = true;
            this.firstLastRadioButton.Location = new System.Drawing.Point(6, 42);
            this.firstLastRadioButton.Name = "firstLastRadioButton";
            this.firstLastRadioButton.Size = new System.Drawing.Size(123, 17);
            this.firstLastRadioButton.TabIndex = 1;
            this.firstLastRadioButton.Text = "FirstName LastName";
            this.firstLastRadioButton.UseVisualStyleBackColor = true;
            // 
            // lastFirstRadioButton
            // 
            this.lastFirstRadioButton.AutoSize = true;
            this.lastFirstRadioButton.Checked = true;
            this.lastFirstRadioButton.Location = new System.Drawing.Point(6, 19);
            this.lastFirstRadioButton.Name = "lastFirstRadioButton";
            this.lastFirstRadioButton.Size = new System.Drawing.Size(126, 17);
            this.lastFirstRadioButton.TabIndex = 0;
            this.lastFirstRadioButton.TabStop = true;
            this.lastFirstRadioButton.Text = "LastName, FirstName";
            this.lastFirstRadioButton.UseVisualStyleBackColor = true;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.imageNameFormatGroupBox);
            this.mainPanel.Location = new System.Drawing.Point(12, 12);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(400, 230);
            this.mainPanel.TabIndex = 6;
            // 
            // MatchPicturesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cnclButton;
            this.ClientSize = new System.Drawing.Size(424, 283);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cnclButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MatchPicturesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Match Pictures to People";
            this.imageNameFormatGroupBox.ResumeLayout(false);
            this.imageNameFormatGroupBox.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MatchPicturesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the MugFile being worked on
        /// </summary>
        public MugFile MugFile
        {
            set { _mugFile = value; }
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // The button text doubles as the step marker: once it reads Finish, the next click
            // closes the dialog with OK.
            if (nextButton.Text == "Finish")
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            if (_mugFile != null)
            {
                Cursor = Cursors.WaitCursor;

                // Cancel is disabled once matching starts, and the control box is hidden, so
                // Finish is the only way out.
                cnclButton.Enabled = false;

                nextButton.Text = "Finish";

                // Do the matching
                string[] matches = _mugFile.MatchPeopleWithPictures(lastFirstRadioButton.Checked ? ImageFileNameFormat.LastCommaFirst : ImageFileNameFormat.FirstSpaceLast);

                // Remove the group box from our main panel;
                mainPanel.Controls.Remove(imageNameFormatGroupBox);

                // Replace it with a label and a listbox
                ShowMatches(mainPanel, matches);

                Cursor = DefaultCursor;
            }
        }

        /// <summary>
        /// Fills the parent with a label over a list of the matches found
        /// </summary>
        internal static void ShowMatches(Control parent, string[] matches)
        {
            Label label = new Label();
            label.Text = "Person-Picture matches found:";
            parent.Controls.Add(label);
            label.Dock = DockStyle.Top;
            label.BringToFront();

            ListBox matchListBox = new ListBox();
            matchListBox.Name = "matchListBox";
            matchListBox.Items.AddRange(matches);
            parent.Controls.Add(matchListBox);
            // Docking follows reverse z-order, so bringing the list box to the front after the
            // label makes it dock last and fill only the space below the label.
            matchListBox.Dock = DockStyle.Fill;
            matchListBox.BringToFront();
        }
    }
}
