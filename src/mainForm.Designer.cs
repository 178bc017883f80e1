namespace MugShots
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.SaveFileDialog saveMugFileDialog;
        private System.Windows.Forms.ToolStripButton saveAsToolStripButton;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.OpenFileDialog openMugFileDialog;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.FlowLayoutPanel personPanel;
        private System.Windows.Forms.ToolStrip viewToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton viewNamesOnlyToolStripButton;
        private System.Windows.Forms.ToolStripButton viewDetailsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton showAllPeopleToolStripButton;
        private System.Windows.Forms.ToolStripButton showUnmatchedPicturesToolStripButton;
        private System.Windows.Forms.ToolStripButton showPeopleMissingDataToolStripButton;
        private System.Windows.Forms.ToolStripComboBox dataItemToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton sortFirstNameToolStripButton;
        private System.Windows.Forms.ToolStripButton sortLastNameToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton sortGroupsToolStripButton;
        private System.Windows.Forms.ToolStripButton importToolStripButton;
        private System.Windows.Forms.ToolStripButton matchToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton reportsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem pictureDirectoryByGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listDirectoryAllGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripTextBox titleToolStripTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ContextMenuStrip personPanelContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem newPersonToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip treeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton reportOptionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.ToolStripButton exportToolStripButton;
        private System.Windows.Forms.SaveFileDialog saveCsvFileDialog;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.ToolStripMenuItem condensedPictureDirectoryToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("No Group", 2, 2);
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("All Groups", 0, 0);
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("All People", 0, 0, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveAsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.titleToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.importToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.matchToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.sortGroupsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.reportOptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.reportsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.condensedPictureDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pictureDirectoryByGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listDirectoryAllGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveMugFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openMugFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.treeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addNewGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.personPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.personPanelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.newPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.showUnmatchedPicturesToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.showAllPeopleToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.showPeopleMissingDataToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.dataItemToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.viewNamesOnlyToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.viewDetailsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.sortFirstNameToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.sortLastNameToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveCsvFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.treeContextMenuStrip.SuspendLayout();
			this.personPanelContextMenuStrip.SuspendLayout();
			this.viewToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.saveAsToolStripButton,
            this.toolStripSeparator5,
            this.toolStripLabel4,
            this.titleToolStripTextBox,
            this.toolStripSeparator3,
            this.importToolStripButton,
            this.matchToolStripButton,
            this.sortGroupsToolStripButton,
            this.exportToolStripButton,
            this.toolStripSeparator4,
            this.reportOptionsToolStripButton,
            this.reportsToolStripDropDownButton,
            this.toolStripSeparator6,
            this.helpToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(863, 31);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// newToolStripButton
			// 
			this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
			this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.newToolStripButton.Name = "newToolStripButton";
			this.newToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.newToolStripButton.Text = "New Project";
			this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
			this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.openToolStripButton.Text = "Open Project";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Enabled = false;
			this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
			this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.saveToolStripButton.Text = "Save";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// saveAsToolStripButton
			// 
			this.saveAsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveAsToolStripButton.Enabled = false;
			this.saveAsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripButton.Image")));
			this.saveAsToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.saveAsToolStripButton.Name = "saveAsToolStripButton";
			this.saveAsToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.saveAsToolStripButton.Text = "Save As...";
			this.saveAsToolStripButton.Click += new System.EventHandler(this.saveAsToolStripButton_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(33, 28);
			this.toolStripLabel4.Text = "Title:";
			// 
			// titleToolStripTextBox
			// 
			this.titleToolStripTextBox.Name = "titleToolStripTextBox";
			this.titleToolStripTextBox.Size = new System.Drawing.Size(200, 31);
			this.titleToolStripTextBox.TextChanged += new System.EventHandler(this.titleToolStripTextBox_TextChanged);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
			// 
			// importToolStripButton
			// 
			this.importToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.importToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("importToolStripButton.Image")));
			this.importToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.importToolStripButton.Name = "importToolStripButton";
			this.importToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.importToolStripButton.Text = "Import People and Pictures";
			this.importToolStripButton.Click += new System.EventHandler(this.importToolStripButton_Click);
			// 
			// matchToolStripButton
			// 
			this.matchToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.matchToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("matchToolStripButton.Image")));
			this.matchToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.matchToolStripButton.Name = "matchToolStripButton";
			this.matchToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.matchToolStripButton.Text = "Match Pictures to People";
			this.matchToolStripButton.Click += new System.EventHandler(this.matchToolStripButton_Click);
			// 
			// sortGroupsToolStripButton
			// 
			this.sortGroupsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sortGroupsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("sortGroupsToolStripButton.Image")));
			this.sortGroupsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sortGroupsToolStripButton.Name = "sortGroupsToolStripButton";
			this.sortGroupsToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.sortGroupsToolStripButton.Text = "Sort Groups";
			this.sortGroupsToolStripButton.Click += new System.EventHandler(this.sortGroupsToolStripButton_Click);
			// 
			// exportToolStripButton
			// 
			this.exportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.exportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("exportToolStripButton.Image")));
			this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.exportToolStripButton.Name = "exportToolStripButton";
			this.exportToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.exportToolStripButton.Text = "Export to CSV and image files";
			this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
			// 
			// reportOptionsToolStripButton
			// 
			this.reportOptionsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.reportOptionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("reportOptionsToolStripButton.Image")));
			this.reportOptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.reportOptionsToolStripButton.Name = "reportOptionsToolStripButton";
			this.reportOptionsToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.reportOptionsToolStripButton.Text = "Report Options";
			this.reportOptionsToolStripButton.Click += new System.EventHandler(this.reportOptionsToolStripButton_Click);
			// 
			// reportsToolStripDropDownButton
			// 
			this.reportsToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.reportsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.condensedPictureDirectoryToolStripMenuItem,
            this.pictureDirectoryByGroupToolStripMenuItem,
            this.listDirectoryAllGroupsToolStripMenuItem});
			this.reportsToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("reportsToolStripDropDownButton.Image")));
			this.reportsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.reportsToolStripDropDownButton.Name = "reportsToolStripDropDownButton";
			this.reportsToolStripDropDownButton.Size = new System.Drawing.Size(37, 28);
			this.reportsToolStripDropDownButton.Text = "Reports";
			// 
			// condensedPictureDirectoryToolStripMenuItem
			// 
			this.condensedPictureDirectoryToolStripMenuItem.Name = "condensedPictureDirectoryToolStripMenuItem";
			this.condensedPictureDirectoryToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.condensedPictureDirectoryToolStripMenuItem.Text = "Condensed Picture Directory";
			this.condensedPictureDirectoryToolStripMenuItem.Click += new System.EventHandler(this.condensedPictureDirectoryToolStripMenuItem_Click);
			// 
			// pictureDirectoryByGroupToolStripMenuItem
			// 
			this.pictureDirectoryByGroupToolStripMenuItem.Name = "pictureDirectoryByGroupToolStripMenuItem";
			this.pictureDirectoryByGroupToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.pictureDirectoryByGroupToolStripMenuItem.Text = "Picture Directory by Group";
			this.pictureDirectoryByGroupToolStripMenuItem.Click += new System.EventHandler(this.pictureDirectoryByGroupToolStripMenuItem_Click);
			// 
			// listDirectoryAllGroupsToolStripMenuItem
			// 
			this.listDirectoryAllGroupsToolStripMenuItem.Name = "listDirectoryAllGroupsToolStripMenuItem";
			this.listDirectoryAllGroupsToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.listDirectoryAllGroupsToolStripMenuItem.Text = "List Directory All Groups";
			this.listDirectoryAllGroupsToolStripMenuItem.Click += new System.EventHandler(this.listDirectoryAllGroupsToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
			// 
			// helpToolStripButton
			// 
			this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
			this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolStripButton.Name = "helpToolStripButton";
			this.helpToolStripButton.Size = new System.Drawing.Size(28, 28);
			this.helpToolStripButton.Text = "User Guide";
			this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
			// 
			// saveMugFileDialog
			// 
			this.saveMugFileDialog.DefaultExt = "mug";
			this.saveMugFileDialog.Filter = "MugShots Projects|*.mug";
			this.saveMugFileDialog.Title = "Save MugShots file as...";
			// 
			// openMugFileDialog
			// 
			this.openMugFileDialog.DefaultExt = "mug";
			this.openMugFileDialog.Filter = "MugShots Projects|*.mug";
			this.openMugFileDialog.Title = "Open MugShots file";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 31);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.personPanel);
			this.splitContainer1.Panel2.Controls.Add(this.viewToolStrip);
			this.splitContainer1.Size = new System.Drawing.Size(863, 578);
			this.splitContainer1.SplitterDistance = 134;
			this.splitContainer1.TabIndex = 1;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.ContextMenuStrip = this.treeContextMenuStrip;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Enabled = false;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.treeImageList;
			this.treeView1.LabelEdit = true;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			treeNode1.ImageIndex = 2;
			treeNode1.Name = "NoGroupNode";
			treeNode1.SelectedImageIndex = 2;
			treeNode1.Text = "No Group";
			treeNode2.ImageIndex = 0;
			treeNode2.Name = "AllGroupsNode";
			treeNode2.SelectedImageIndex = 0;
			treeNode2.Text = "All Groups";
			treeNode3.ImageIndex = 0;
			treeNode3.Name = "AllPeopleNode";
			treeNode3.SelectedImageIndex = 0;
			treeNode3.Text = "All People";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(134, 578);
			this.treeView1.TabIndex = 0;
			this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
			this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
			this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
			// 
			// treeContextMenuStrip
			// 
			this.treeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewGroupToolStripMenuItem,
            this.deleteGroupToolStripMenuItem});
			this.treeContextMenuStrip.Name = "treeContextMenuStrip";
			this.treeContextMenuStrip.Size = new System.Drawing.Size(160, 48);
			// 
			// addNewGroupToolStripMenuItem
			// 
			this.addNewGroupToolStripMenuItem.Name = "addNewGroupToolStripMenuItem";
			this.addNewGroupToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.addNewGroupToolStripMenuItem.Text = "Add New Group";
			this.addNewGroupToolStripMenuItem.Click += new System.EventHandler(this.addNewGroupToolStripMenuItem_Click);
			// 
			// deleteGroupToolStripMenuItem
			// 
			this.deleteGroupToolStripMenuItem.Name = "deleteGroupToolStripMenuItem";
			this.deleteGroupToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.deleteGroupToolStripMenuItem.Text = "Delete Group";
			this.deleteGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteGroupToolStripMenuItem_Click);
			// 
			// treeImageList
			// 
			this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
			this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.treeImageList.Images.SetKeyName(0, "PeopleGroupCrowd.png");
			this.treeImageList.Images.SetKeyName(1, "PeopleGroup.png");
			this.treeImageList.Images.SetKeyName(2, "NoGroup.png");
			// 
			// personPanel
			// 
			this.personPanel.AutoScroll = true;
			this.personPanel.ContextMenuStrip = this.personPanelContextMenuStrip;
			this.personPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.personPanel.Location = new System.Drawing.Point(0, 45);
			this.personPanel.Name = "personPanel";
			this.personPanel.Size = new System.Drawing.Size(725, 533);
			this.personPanel.TabIndex = 0;
			this.personPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.personPanel_ControlRemoved);
			// 
			// personPanelContextMenuStrip
			// 
			this.personPanelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newPersonToolStripMenuItem});
			this.personPanelContextMenuStrip.Name = "personPanelContextMenuStrip";
			this.personPanelContextMenuStrip.Size = new System.Drawing.Size(163, 26);
			// 
			// newPersonToolStripMenuItem
			// 
			this.newPersonToolStripMenuItem.Name = "newPersonToolStripMenuItem";
			this.newPersonToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.newPersonToolStripMenuItem.Text = "Add New Person";
			this.newPersonToolStripMenuItem.Click += new System.EventHandler(this.newPersonToolStripMenuItem_Click);
			// 
			// viewToolStrip
			// 
			this.viewToolStrip.CanOverflow = false;
			this.viewToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.viewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.showUnmatchedPicturesToolStripButton,
            this.showAllPeopleToolStripButton,
            this.showPeopleMissingDataToolStripButton,
            this.dataItemToolStripComboBox,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.viewNamesOnlyToolStripButton,
            this.viewDetailsToolStripButton,
            this.toolStripSeparator1,
            this.toolStripLabel3,
            this.sortFirstNameToolStripButton,
            this.sortLastNameToolStripButton});
			this.viewToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.viewToolStrip.Location = new System.Drawing.Point(0, 0);
			this.viewToolStrip.Name = "viewToolStrip";
			this.viewToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.viewToolStrip.Size = new System.Drawing.Size(725, 45);
			this.viewToolStrip.TabIndex = 1;
			this.viewToolStrip.Text = "View";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(41, 15);
			this.toolStripLabel2.Text = "Show:";
			// 
			// showUnmatchedPicturesToolStripButton
			// 
			this.showUnmatchedPicturesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.showUnmatchedPicturesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.showUnmatchedPicturesToolStripButton.Name = "showUnmatchedPicturesToolStripButton";
			this.showUnmatchedPicturesToolStripButton.Size = new System.Drawing.Size(118, 19);
			this.showUnmatchedPicturesToolStripButton.Text = "Unmatched Pictures";
			this.showUnmatchedPicturesToolStripButton.Click += new System.EventHandler(this.showUnmatchedPicturesToolStripButton_Click);
			// 
			// showAllPeopleToolStripButton
			// 
			this.showAllPeopleToolStripButton.Checked = true;
			this.showAllPeopleToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showAllPeopleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.showAllPeopleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.showAllPeopleToolStripButton.Name = "showAllPeopleToolStripButton";
			this.showAllPeopleToolStripButton.Size = new System.Drawing.Size(64, 19);
			this.showAllPeopleToolStripButton.Text = "All People";
			this.showAllPeopleToolStripButton.Click += new System.EventHandler(this.showAllPeopleToolStripButton_Click);
			// 
			// showPeopleMissingDataToolStripButton
			// 
			this.showPeopleMissingDataToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.showPeopleMissingDataToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.showPeopleMissingDataToolStripButton.Name = "showPeopleMissingDataToolStripButton";
			this.showPeopleMissingDataToolStripButton.Size = new System.Drawing.Size(118, 19);
			this.showPeopleMissingDataToolStripButton.Text = "People Missing Data";
			this.showPeopleMissingDataToolStripButton.Click += new System.EventHandler(this.showPeopleMissingDataToolStripButton_Click);
			// 
			// dataItemToolStripComboBox
			// 
			this.dataItemToolStripComboBox.Enabled = false;
			this.dataItemToolStripComboBox.Items.AddRange(new object[] {
            "BusinessAddress",
            "HomeAddress",
            "MailingAddress",
            "BusinessPhone",
            "PersonalPhone1",
            "PersonalPhone2",
            "BusinessEmail",
            "PersonalEmail",
            "Birthday",
            "Picture"});
			this.dataItemToolStripComboBox.Name = "dataItemToolStripComboBox";
			this.dataItemToolStripComboBox.Size = new System.Drawing.Size(121, 23);
			this.dataItemToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.dataItemToolStripComboBox_SelectedIndexChanged);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(38, 15);
			this.toolStripLabel1.Text = "View:";
			// 
			// viewNamesOnlyToolStripButton
			// 
			this.viewNamesOnlyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.viewNamesOnlyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewNamesOnlyToolStripButton.Name = "viewNamesOnlyToolStripButton";
			this.viewNamesOnlyToolStripButton.Size = new System.Drawing.Size(76, 19);
			this.viewNamesOnlyToolStripButton.Text = "Names Only";
			this.viewNamesOnlyToolStripButton.Click += new System.EventHandler(this.viewNamesOnlyToolStripButton_Click);
			// 
			// viewDetailsToolStripButton
			// 
			this.viewDetailsToolStripButton.Checked = true;
			this.viewDetailsToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewDetailsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.viewDetailsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewDetailsToolStripButton.Name = "viewDetailsToolStripButton";
			this.viewDetailsToolStripButton.Size = new System.Drawing.Size(46, 19);
			this.viewDetailsToolStripButton.Text = "Details";
			this.viewDetailsToolStripButton.Click += new System.EventHandler(this.viewDetailsToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(34, 15);
			this.toolStripLabel3.Text = "Sort:";
			// 
			// sortFirstNameToolStripButton
			// 
			this.sortFirstNameToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sortFirstNameToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sortFirstNameToolStripButton.Name = "sortFirstNameToolStripButton";
			this.sortFirstNameToolStripButton.Size = new System.Drawing.Size(68, 19);
			this.sortFirstNameToolStripButton.Text = "First Name";
			this.sortFirstNameToolStripButton.Click += new System.EventHandler(this.sortFirstNameToolStripButton_Click);
			// 
			// sortLastNameToolStripButton
			// 
			this.sortLastNameToolStripButton.Checked = true;
			this.sortLastNameToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.sortLastNameToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sortLastNameToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sortLastNameToolStripButton.Name = "sortLastNameToolStripButton";
			this.sortLastNameToolStripButton.Size = new System.Drawing.Size(67, 19);
			this.sortLastNameToolStripButton.Text = "Last Name";
			this.sortLastNameToolStripButton.Click += new System.EventHandler(this.sortLastNameToolStripButton_Click);
			// 
			// saveCsvFileDialog
			// 
			this.saveCsvFileDialog.DefaultExt = "csv";
			this.saveCsvFileDialog.Filter = "Comma Separated Values|*.csv";
			this.saveCsvFileDialog.Title = "Export data to...";
			// 
			// mainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(863, 609);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "mainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MugShots";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.treeContextMenuStrip.ResumeLayout(false);
			this.personPanelContextMenuStrip.ResumeLayout(false);
			this.viewToolStrip.ResumeLayout(false);
			this.viewToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
