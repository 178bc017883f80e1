/*
 * Shows a fixed dialog of group names in a list box, where Move Up and Move Down swap the selected
 * group with its neighbour through MoveItem. SortedGroups both fills the list and reads its
 * current order back, and OK or Cancel set the dialog result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// Lists the group names so the user can move them into the order the reports and the tree
    /// should show them in.
    /// </summary>
    public class GroupSortForm : Form
    {
        private IContainer components;

        private ListBox groupsListBox;
        private Button moveUpButton;
        private Button moveDownButton;
        private Button okButton;
        private Button cnclButton;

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
            this.groupsListBox = new System.Windows.Forms.ListBox();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cnclButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // groupsListBox
            // 
            this.groupsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupsListBox.FormattingEnabled = true;
            this.groupsListBox.IntegralHeight = false;
            this.groupsListBox.Location = new System.Drawing.Point(12, 12);
            this.groupsListBox.Name = "groupsListBox";
            this.groupsListBox.Size = new System.Drawing.Size(237, 230);
            this.groupsListBox.TabIndex = 0;
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Location = new System.Drawing.Point(255, 12);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(75, 23);
            this.moveUpButton.TabIndex = 1;
            this.moveUpButton.Text = "Move Up";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Location = new System.Drawing.Point(255, 41);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(75, 23);
            this.moveDownButton.TabIndex = 2;
            this.moveDownButton.Text = "Move Down";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(174, 248);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cnclButton
            // 
            this.cnclButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cnclButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cnclButton.Location = new System.Drawing.Point(255, 248);
            this.cnclButton.Name = "cnclButton";
            this.cnclButton.Size = new System.Drawing.Size(75, 23);
            this.cnclButton.TabIndex = 4;
            this.cnclButton.Text = "Cancel";
            this.cnclButton.UseVisualStyleBackColor = true;
            // 
            // GroupSortForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cnclButton;
            this.ClientSize = new System.Drawing.Size(342, 283);
            this.ControlBox = false;
            this.Controls.Add(this.groupsListBox);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cnclButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GroupSortForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sort Groups";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupSortForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The group names, top first, in the order the list shows them.
        /// </summary>
        public string[] SortedGroups
        {
            // Builds a new array on each read, so changing it leaves the list alone; every item is
            // a string because the setter only adds strings.
            get { return groupsListBox.Items.Cast<string>().ToArray(); }
            set
            {
                // Clearing first makes the setter replace the list rather than append to it.
                groupsListBox.Items.Clear();
                groupsListBox.Items.AddRange(value);
            }
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            // -1 (nothing selected) and 0 (already at the top) both leave the list as it is.
            int index = groupsListBox.SelectedIndex;
            if (index > 0)
            {
                MoveItem(index, index - 1);
            }
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            int index = groupsListBox.SelectedIndex;
            // With five items the last index is 4, so only indexes 0 to 3 can move down; -1 means
            // nothing is selected.
            if ((index >= 0) && (index < groupsListBox.Items.Count - 1))
            {
                MoveItem(index, index + 1);
            }
        }

        /// <summary>
        /// Moves the item and keeps it selected, so repeated clicks keep moving the same group.
        /// </summary>
        private void MoveItem(int from, int to)
        {
            // Removing first shifts later items up by one, so inserting at the neighbour's index
            // works both ways: moving index 2 down removes it, the old item 3 drops to 2, and
            // inserting at 3 puts the group after it.
            object item = groupsListBox.Items[from];
            groupsListBox.Items.RemoveAt(from);
            groupsListBox.Items.Insert(to, item);
            groupsListBox.SelectedIndex = to;
        }
    }
}
