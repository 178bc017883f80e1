/*
 * Walks the user through four steps held in _step: people file, column mapping, picture folder and
 * match report, with nextButton_Click leaving whichever step is current and ShowStep making the
 * next one visible. An empty file path skips the mapping step, so _columnMapping stays null and no
 * people are read. Leaving the pictures step imports the CSV rows, then the pictures, then matches
 * them on _mugFile and builds the report panel, after which the only way out is Finish with an OK
 * result. There is no way back to an earlier step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// A wizard that imports a people file and a picture folder into a project, then matches
    /// people with pictures. Each Next click leaves the current step (see NewProjectStep); nothing
    /// is imported until Next is clicked on the pictures step.
    /// </summary>
    public class NewProjectForm : Form
    {
        private IContainer components;

        private Button nextButton;
        private Button cnclButton;
        private Panel mainPanel;
        private OpenFileDialog openCsvFileDialog;
        private FolderBrowserDialog pictureFolderBrowserDialog;

        private GroupBox selectFileGroupBox;
        private Label fileLabel;
        private TextBox fileTextBox;
        private Button browseFileButton;
        private CheckBox headerRowCheckBox;

        private GroupBox mapColumnsGroupBox;
        private Label columnsLabel;
        private Panel columnsPanel;
        private GroupBox nameFormatGroupBox;
        private RadioButton lastFirstNameRadioButton;
        private RadioButton firstLastNameRadioButton;
        private GroupBox pictureDataGroupBox;
        private RadioButton filePathRadioButton;
        private RadioButton base64RadioButton;

        private GroupBox findPicturesGroupBox;
        private Label folderLabel;
        private TextBox folderTextBox;
        private Button browseFolderButton;
        private CheckBox includeSubfoldersCheckBox;
        private CheckBox subfolderGroupsCheckBox;
        private GroupBox imageNameFormatGroupBox;
        private RadioButton lastFirstImageRadioButton;
        private RadioButton firstLastImageRadioButton;
        private RadioButton noImageNameRadioButton;

        /// <summary>
        /// The field choices offered for each column. Enum.GetValues sorts None (-1) last, as an
        /// unsigned value, so it is moved to the front to be the default.
        /// </summary>
        private static readonly PersonFieldInfo[] _fieldChoices = AllPersonFields.PersonFields.OrderBy(info => info.Field != PersonField.None).ToArray();

        /// <summary>
        /// The project every import writes into; SetForImportNotCreateNew swaps it, and it is first
        /// used when the pictures step is left, so the swap must come before that.
        /// </summary>
        private MugFile _mugFile;
        /// <summary>
        /// Only ShowStep changes this, so it always names the step whose controls are visible.
        /// </summary>
        private NewProjectStep _step = NewProjectStep.SelectImportFile;
        /// <summary>
        /// Entry i is the combo box for CSV column i; CreateColumnMapping relies on this order.
        /// </summary>
        private List<ComboBox> _columnComboBoxes = new List<ComboBox>();

        /// <summary>
        /// Null when no people file was chosen, so no people are imported.
        /// </summary>
        private CsvColumnMapping _columnMapping;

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
            this.mainPanel = new System.Windows.Forms.Panel();
            this.openCsvFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pictureFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.selectFileGroupBox = new System.Windows.Forms.GroupBox();
            this.fileLabel = new System.Windows.Forms.Label();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.browseFileButton = new System.Windows.Forms.Button();
            this.headerRowCheckBox = new System.Windows.Forms.CheckBox();
            this.mapColumnsGroupBox = new System.Windows.Forms.GroupBox();
            this.columnsLabel = new System.Windows.Forms.Label();
            this.columnsPanel = new System.Windows.Forms.Panel();
            this.nameFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.lastFirstNameRadioButton = new System.Windows.Forms.RadioButton();
            this.firstLastNameRadioButton = new System.Windows.Forms.RadioButton();
            this.pictureDataGroupBox = new System.Windows.Forms.GroupBox();
            this.filePathRadioButton = new System.Windows.Forms.RadioButton();
            this.base64RadioButton = new System.Windows.Forms.RadioButton();
            this.findPicturesGroupBox = new System.Windows.Forms.GroupBox();
            this.folderLabel = new System.Windows.Forms.Label();
            this.folderTextBox = new System.Windows.Forms.TextBox();
            this.browseFolderButton = new System.Windows.Forms.Button();
            this.includeSubfoldersCheckBox = new System.Windows.Forms.CheckBox();
            this.subfolderGroupsCheckBox = new System.Windows.Forms.CheckBox();
            this.imageNameFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.lastFirstImageRadioButton = new System.Windows.Forms.RadioButton();
            this.firstLastImageRadioButton = new System.Windows.Forms.RadioButton();
            this.noImageNameRadioButton = new System.Windows.Forms.RadioButton();
            this.selectFileGroupBox.SuspendLayout();
            this.mapColumnsGroupBox.SuspendLayout();
            this.nameFormatGroupBox.SuspendLayout();
            this.pictureDataGroupBox.SuspendLayout();
            this.findPicturesGroupBox.SuspendLayout();
            this.imageNameFormatGroupBox.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cnclButton
            // 
            this.cnclButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cnclButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cnclButton.Location = new System.Drawing.Point(397, 308);
            this.cnclButton.Name = "cnclButton";
            this.cnclButton.Size = new System.Drawing.Size(75, 23);
            this.cnclButton.TabIndex = 1;
            this.cnclButton.Text = "Cancel";
            this.cnclButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(316, 308);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 0;
            this.nextButton.Text = "Next >";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // openCsvFileDialog
            // 
            this.openCsvFileDialog.DefaultExt = "csv";
            this.openCsvFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            this.openCsvFileDialog.Title = "Select the people file";
            // 
            // pictureFolderBrowserDialog
            // 
            this.pictureFolderBrowserDialog.Description = "Select the folder of pictures";
            this.pictureFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // selectFileGroupBox
            // 
            this.selectFileGroupBox.Controls.Add(this.fileLabel);
            this.selectFileGroupBox.Controls.Add(this.fileTextBox);
            this.selectFileGroupBox.Controls.Add(this.browseFileButton);
            this.selectFileGroupBox.Controls.Add(this.headerRowCheckBox);
            this.selectFileGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectFileGroupBox.Name = "selectFileGroupBox";
            this.selectFileGroupBox.TabIndex = 0;
            this.selectFileGroupBox.TabStop = false;
            this.selectFileGroupBox.Text = "People File";
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.Location = new System.Drawing.Point(6, 22);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(380, 13);
            this.fileLabel.TabIndex = 0;
            this.fileLabel.Text = "CSV file of people to import (leave it empty to start from pictures alone):";
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(9, 41);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(355, 20);
            this.fileTextBox.TabIndex = 1;
            // 
            // browseFileButton
            // 
            this.browseFileButton.Location = new System.Drawing.Point(370, 39);
            this.browseFileButton.Name = "browseFileButton";
            this.browseFileButton.Size = new System.Drawing.Size(75, 23);
            this.browseFileButton.TabIndex = 2;
            this.browseFileButton.Text = "Browse...";
            this.browseFileButton.UseVisualStyleBackColor = true;
            this.browseFileButton.Click += new System.EventHandler(this.browseFileButton_Click);
            // 
            // headerRowCheckBox
            // 
            this.headerRowCheckBox.AutoSize = true;
            this.headerRowCheckBox.Checked = true;
            this.headerRowCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.headerRowCheckBox.Location = new System.Drawing.Point(9, 70);
            this.headerRowCheckBox.Name = "headerRowCheckBox";
            this.headerRowCheckBox.Size = new System.Drawing.Size(190, 17);
            this.headerRowCheckBox.TabIndex = 3;
            this.headerRowCheckBox.Text = "The first line is a header row";
            this.headerRowCheckBox.UseVisualStyleBackColor = true;
            // 
            // mapColumnsGroupBox
            // 
            this.mapColumnsGroupBox.Controls.Add(this.columnsLabel);
            this.mapColumnsGroupBox.Controls.Add(this.columnsPanel);
            this.mapColumnsGroupBox.Controls.Add(this.nameFormatGroupBox);
            this.mapColumnsGroupBox.Controls.Add(this.pictureDataGroupBox);
            this.mapColumnsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapColumnsGroupBox.Name = "mapColumnsGroupBox";
            this.mapColumnsGroupBox.TabIndex = 0;
            this.mapColumnsGroupBox.TabStop = false;
            this.mapColumnsGroupBox.Text = "Columns";
            this.mapColumnsGroupBox.Visible = false;
            // 
            // columnsLabel
            // 
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Location = new System.Drawing.Point(6, 18);
            this.columnsLabel.Name = "columnsLabel";
            this.columnsLabel.Size = new System.Drawing.Size(300, 13);
            this.columnsLabel.TabIndex = 0;
            this.columnsLabel.Text = "The field for each column of the file's first line:";
            // 
            // columnsPanel
            // 
            this.columnsPanel.AutoScroll = true;
            this.columnsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.columnsPanel.Location = new System.Drawing.Point(9, 36);
            this.columnsPanel.Name = "columnsPanel";
            this.columnsPanel.Size = new System.Drawing.Size(442, 160);
            this.columnsPanel.TabIndex = 1;
            // 
            // nameFormatGroupBox
            // 
            this.nameFormatGroupBox.Controls.Add(this.lastFirstNameRadioButton);
            this.nameFormatGroupBox.Controls.Add(this.firstLastNameRadioButton);
            this.nameFormatGroupBox.Location = new System.Drawing.Point(9, 204);
            this.nameFormatGroupBox.Name = "nameFormatGroupBox";
            this.nameFormatGroupBox.Size = new System.Drawing.Size(215, 67);
            this.nameFormatGroupBox.TabIndex = 2;
            this.nameFormatGroupBox.TabStop = false;
            this.nameFormatGroupBox.Text = "Combined Name Format";
            // 
            // lastFirstNameRadioButton
            // 
            this.lastFirstNameRadioButton.AutoSize = true;
            this.lastFirstNameRadioButton.Checked = true;
            this.lastFirstNameRadioButton.Location = new System.Drawing.Point(6, 19);
            this.lastFirstNameRadioButton.Name = "lastFirstNameRadioButton";
            this.lastFirstNameRadioButton.Size = new System.Drawing.Size(126, 17);
            this.lastFirstNameRadioButton.TabIndex = 0;
            this.lastFirstNameRadioButton.TabStop = true;
            this.lastFirstNameRadioButton.Text = "LastName, FirstName";
            this.lastFirstNameRadioButton.UseVisualStyleBackColor = true;
            // 
            // firstLastNameRadioButton
            // 
            this.firstLastNameRadioButton.AutoSize = true;
            this.firstLastNameRadioButton.Location = new System.Drawing.Point(6, 42);
            this.firstLastNameRadioButton.Name = "firstLastNameRadioButton";
            this.firstLastNameRadioButton.Size = new System.Drawing.Size(123, 17);
            this.firstLastNameRadioButton.TabIndex = 1;
            this.firstLastNameRadioButton.Text = "FirstName LastName";
            this.firstLastNameRadioButton.UseVisualStyleBackColor = true;
            // 
            // pictureDataGroupBox
            // 
            this.pictureDataGroupBox.Controls.Add(this.filePathRadioButton);
            this.pictureDataGroupBox.Controls.Add(this.base64RadioButton);
            this.pictureDataGroupBox.Location = new System.Drawing.Point(236, 204);
            this.pictureDataGroupBox.Name = "pictureDataGroupBox";
            this.pictureDataGroupBox.Size = new System.Drawing.Size(215, 67);
            this.pictureDataGroupBox.TabIndex = 3;
            this.pictureDataGroupBox.TabStop = false;
            this.pictureDataGroupBox.Text = "Picture Column Holds";
            // 
            // filePathRadioButton
            // 
            this.filePathRadioButton.AutoSize = true;
            this.filePathRadioButton.Checked = true;
            this.filePathRadioButton.Location = new System.Drawing.Point(6, 19);
            this.filePathRadioButton.Name = "filePathRadioButton";
            this.filePathRadioButton.Size = new System.Drawing.Size(100, 17);
            this.filePathRadioButton.TabIndex = 0;
            this.filePathRadioButton.TabStop = true;
            this.filePathRadioButton.Text = "Picture file paths";
            this.filePathRadioButton.UseVisualStyleBackColor = true;
            // 
            // base64RadioButton
            // 
            this.base64RadioButton.AutoSize = true;
            this.base64RadioButton.Location = new System.Drawing.Point(6, 42);
            this.base64RadioButton.Name = "base64RadioButton";
            this.base64RadioButton.Size = new System.Drawing.Size(150, 17);
            this.base64RadioButton.TabIndex = 1;
            this.base64RadioButton.Text = "Picture contents in Base64";
            this.base64RadioButton.UseVisualStyleBackColor = true;
            // 
            // findPicturesGroupBox
            // 
            this.findPicturesGroupBox.Controls.Add(this.folderLabel);
            this.findPicturesGroupBox.Controls.Add(this.folderTextBox);
            this.findPicturesGroupBox.Controls.Add(this.browseFolderButton);
            this.findPicturesGroupBox.Controls.Add(this.includeSubfoldersCheckBox);
            this.findPicturesGroupBox.Controls.Add(this.subfolderGroupsCheckBox);
            this.findPicturesGroupBox.Controls.Add(this.imageNameFormatGroupBox);
            this.findPicturesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findPicturesGroupBox.Name = "findPicturesGroupBox";
            this.findPicturesGroupBox.TabIndex = 0;
            this.findPicturesGroupBox.TabStop = false;
            this.findPicturesGroupBox.Text = "Pictures";
            this.findPicturesGroupBox.Visible = false;
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(6, 22);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(330, 13);
            this.folderLabel.TabIndex = 0;
            this.folderLabel.Text = "Folder of pictures to import (leave it empty to import no pictures):";
            // 
            // folderTextBox
            // 
            this.folderTextBox.Location = new System.Drawing.Point(9, 41);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.Size = new System.Drawing.Size(355, 20);
            this.folderTextBox.TabIndex = 1;
            // 
            // browseFolderButton
            // 
            this.browseFolderButton.Location = new System.Drawing.Point(370, 39);
            this.browseFolderButton.Name = "browseFolderButton";
            this.browseFolderButton.Size = new System.Drawing.Size(75, 23);
            this.browseFolderButton.TabIndex = 2;
            this.browseFolderButton.Text = "Browse...";
            this.browseFolderButton.UseVisualStyleBackColor = true;
            this.browseFolderButton.Click += new System.EventHandler(this.browseFolderButton_Click);
            // 
            // includeSubfoldersCheckBox
            // 
            this.includeSubfoldersCheckBox.AutoSize = true;
            this.includeSubfoldersCheckBox.Location = new System.Drawing.Point(9, 70);
            this.includeSubfoldersCheckBox.Name = "includeSubfoldersCheckBox";
            this.includeSubfoldersCheckBox.Size = new System.Drawing.Size(112, 17);
            this.includeSubfoldersCheckBox.TabIndex = 3;
            this.includeSubfoldersCheckBox.Text = "Include subfolders";
            this.includeSubfoldersCheckBox.UseVisualStyleBackColor = true;
            // 
            // subfolderGroupsCheckBox
            // 
            this.subfolderGroupsCheckBox.AutoSize = true;
            this.subfolderGroupsCheckBox.Location = new System.Drawing.Point(9, 93);
            this.subfolderGroupsCheckBox.Name = "subfolderGroupsCheckBox";
            this.subfolderGroupsCheckBox.Size = new System.Drawing.Size(160, 17);
            this.subfolderGroupsCheckBox.TabIndex = 4;
            this.subfolderGroupsCheckBox.Text = "Subfolders are group names";
            this.subfolderGroupsCheckBox.UseVisualStyleBackColor = true;
            // 
            // imageNameFormatGroupBox
            // 
            this.imageNameFormatGroupBox.Controls.Add(this.lastFirstImageRadioButton);
            this.imageNameFormatGroupBox.Controls.Add(this.firstLastImageRadioButton);
            this.imageNameFormatGroupBox.Controls.Add(this.noImageNameRadioButton);
            this.imageNameFormatGroupBox.Location = new System.Drawing.Point(9, 122);
            this.imageNameFormatGroupBox.Name = "imageNameFormatGroupBox";
            this.imageNameFormatGroupBox.Size = new System.Drawing.Size(215, 90);
            this.imageNameFormatGroupBox.TabIndex = 5;
            this.imageNameFormatGroupBox.TabStop = false;
            this.imageNameFormatGroupBox.Text = "Picture File Name Format";
            // 
            // lastFirstImageRadioButton
            // 
            this.lastFirstImageRadioButton.AutoSize = true;
            this.lastFirstImageRadioButton.Checked = true;
            this.lastFirstImageRadioButton.Location = new System.Drawing.Point(6, 19);
            this.lastFirstImageRadioButton.Name = "lastFirstImageRadioButton";
            this.lastFirstImageRadioButton.Size = new System.Drawing.Size(126, 17);
            this.lastFirstImageRadioButton.TabIndex = 0;
            this.lastFirstImageRadioButton.TabStop = true;
            this.lastFirstImageRadioButton.Text = "LastName, FirstName";
            this.lastFirstImageRadioButton.UseVisualStyleBackColor = true;
            // 
            // firstLastImageRadioButton
            // 
            this.firstLastImageRadioButton.AutoSize = true;
            this.firstLastImageRadioButton.Location = new System.Drawing.Point(6, 42);
            this.firstLastImageRadioButton.Name = "firstLastImageRadioButton";
            this.firstLastImageRadioButton.Size = new System.Drawing.Size(123, 17);
            this.firstLastImageRadioButton.TabIndex = 1;
            this.firstLastImageRadioButton.Text = "FirstName LastName";
            this.firstLastImageRadioButton.UseVisualStyleBackColor = true;
            // 
            // noImageNameRadioButton
            // 
            this.noImageNameRadioButton.AutoSize = true;
            this.noImageNameRadioButton.Location = new System.Drawing.Point(6, 65);
            this.noImageNameRadioButton.Name = "noImageNameRadioButton";
            this.noImageNameRadioButton.Size = new System.Drawing.Size(150, 17);
            this.noImageNameRadioButton.TabIndex = 2;
            this.noImageNameRadioButton.Text = "None (do not match)";
            this.noImageNameRadioButton.UseVisualStyleBackColor = true;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.selectFileGroupBox);
            this.mainPanel.Controls.Add(this.mapColumnsGroupBox);
            this.mainPanel.Controls.Add(this.findPicturesGroupBox);
            this.mainPanel.Location = new System.Drawing.Point(12, 12);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(460, 290);
            this.mainPanel.TabIndex = 2;
            // 
            // NewProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cnclButton;
            this.ClientSize = new System.Drawing.Size(484, 343);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cnclButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Project";
            this.selectFileGroupBox.ResumeLayout(false);
            this.selectFileGroupBox.PerformLayout();
            this.mapColumnsGroupBox.ResumeLayout(false);
            this.mapColumnsGroupBox.PerformLayout();
            this.nameFormatGroupBox.ResumeLayout(false);
            this.nameFormatGroupBox.PerformLayout();
            this.pictureDataGroupBox.ResumeLayout(false);
            this.pictureDataGroupBox.PerformLayout();
            this.findPicturesGroupBox.ResumeLayout(false);
            this.findPicturesGroupBox.PerformLayout();
            this.imageNameFormatGroupBox.ResumeLayout(false);
            this.imageNameFormatGroupBox.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor. The wizard builds a new project unless SetForImportNotCreateNew hands it
        /// an open one.
        /// </summary>
        public NewProjectForm()
        {
            InitializeComponent();
            _mugFile = new MugFile();
        }

        /// <summary>
        /// The project the wizard imported into
        /// </summary>
        public MugFile MugFile
        {
            get { return _mugFile; }
        }

        /// <summary>
        /// Import into an open project instead of building a new one
        /// </summary>
        public void SetForImportNotCreateNew(MugFile mugFile)
        {
            _mugFile = mugFile;
            Text = "Import People and Pictures";
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            switch (_step)
            {
                case NewProjectStep.SelectImportFile:
                    LeaveSelectImportFile();
                    break;
                case NewProjectStep.MapColumns:
                    // The mapping is read once, from the controls as they stand when this step is
                    // left.
                    _columnMapping = CreateColumnMapping();
                    ShowStep(NewProjectStep.FindPictures, findPicturesGroupBox);
                    break;
                case NewProjectStep.FindPictures:
                    LeaveFindPictures();
                    break;
                case NewProjectStep.ReportMatches:
                    // Reached only after the import, when Cancel is disabled, so an OK result
                    // means the project has changed.
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Every step's controls stay in the main panel, so that the form scales them all with its
        /// font; only the current step's are visible.
        /// </summary>
        private void ShowStep(NewProjectStep step, Control stepControl)
        {
            _step = step;
            foreach (Control control in mainPanel.Controls)
            {
                // The report panel joins mainPanel later, so this loop also hides it and every
                // group box.
                control.Visible = (control == stepControl);
            }
        }

        private void LeaveSelectImportFile()
        {
            string fileName = fileTextBox.Text;
            // An empty path goes straight to the pictures step without building rows.
            if (fileName.Length == 0)
            {
                ShowStep(NewProjectStep.FindPictures, findPicturesGroupBox);
                return;
            }
            // On a missing file the wizard stays on this step so the path can be corrected.
            if (!File.Exists(fileName))
            {
                MessageBox.Show(this, "The file \"" + fileName + "\" does not exist.", "MugShots");
                return;
            }

            string firstLine;
            using (StreamReader reader = new StreamReader(fileName))
            {
                // An empty file has no first line at all.
                firstLine = reader.ReadLine() ?? string.Empty;
            }
            // The number of values on the first line sets the number of column rows, whether or
            // not that line is a header.
            string[] columnValues = MugFile.GetCsvColumnValues(firstLine);
            if (columnValues.Length == 0)
            {
                MessageBox.Show(this, "The first line of \"" + fileName + "\" could not be read as comma-separated values.", "MugShots");
                return;
            }

            CreateColumnRows(columnValues);
            ShowStep(NewProjectStep.MapColumns, mapColumnsGroupBox);
        }

        /// <summary>
        /// One row per column: the column's text and the field it goes into, None by default
        /// </summary>
        private void CreateColumnRows(string[] columnValues)
        {
            string[] fieldNames = _fieldChoices.Select(info => info.DisplayName).ToArray();
            // The rows are sized from the panel, which the form has already scaled to its font;
            // room is left for the scroll bar that many columns bring.
            int halfWidth = (columnsPanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth) / 2;
            int top = 3;
            for (int i = 0; i < columnValues.Length; i++)
            {
                ComboBox fieldComboBox = new ComboBox();
                fieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                fieldComboBox.Location = new System.Drawing.Point(halfWidth, top);
                fieldComboBox.Name = "columnComboBox" + i;
                fieldComboBox.Width = halfWidth - 3;
                fieldComboBox.Items.AddRange(fieldNames);
                // Index 0 is None, because of the order of _fieldChoices.
                fieldComboBox.SelectedIndex = 0;
                columnsPanel.Controls.Add(fieldComboBox);
                _columnComboBoxes.Add(fieldComboBox);

                Label columnLabel = new Label();
                columnLabel.AutoEllipsis = true;
                columnLabel.Location = new System.Drawing.Point(3, top);
                columnLabel.Size = new System.Drawing.Size(halfWidth - 9, fieldComboBox.Height);
                columnLabel.Text = columnValues[i];
                columnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                columnsPanel.Controls.Add(columnLabel);

                // Each row is stacked 6 pixels below the one above; once they outgrow the panel,
                // AutoScroll adds the scroll bar that was allowed for.
                top += fieldComboBox.Height + 6;
            }
        }

        private CsvColumnMapping CreateColumnMapping()
        {
            CsvColumnMapping mapping = new CsvColumnMapping();
            mapping.ContainsHeaderRow = headerRowCheckBox.Checked;
            mapping.CombinedNameFormat = lastFirstNameRadioButton.Checked ? CombinedNameFormat.LastCommaFirst : CombinedNameFormat.FirstSpaceLast;
            mapping.PictureDataType = filePathRadioButton.Checked ? PictureDataType.FilePath : PictureDataType.PictureContentsInBase64;
            for (int i = 0; i < _columnComboBoxes.Count; i++)
            {
                // The combo items were added in the order of _fieldChoices, and DropDownList with
                // index 0 set keeps an item selected, so the index maps straight back to a field.
                mapping[i] = _fieldChoices[_columnComboBoxes[i].SelectedIndex].Field;
            }
            return mapping;
        }

        /// <summary>
        /// Runs the whole import on the project and shows the matches it found
        /// </summary>
        private void LeaveFindPictures()
        {
            string folder = folderTextBox.Text;
            // An empty folder is allowed and simply skips the picture import.
            if ((folder.Length > 0) && !Directory.Exists(folder))
            {
                MessageBox.Show(this, "The folder \"" + folder + "\" does not exist.", "MugShots");
                return;
            }

            Cursor = Cursors.WaitCursor;

            // From here on the project has changed, so the dialog can only close through Finish.
            cnclButton.Enabled = false;
            nextButton.Text = "Finish";

            // People are imported before pictures and both before matching, so the match sees
            // everything just imported.
            if (_columnMapping != null) _mugFile.ImportCsvData(fileTextBox.Text, _columnMapping);
            if (folder.Length > 0) _mugFile.ImportPictures(folder, includeSubfoldersCheckBox.Checked, subfolderGroupsCheckBox.Checked);

            // Neither of the first two buttons checked means the third, so no match on file names
            // is requested.
            ImageFileNameFormat imageFileNameFormat =
                lastFirstImageRadioButton.Checked ? ImageFileNameFormat.LastCommaFirst :
                (firstLastImageRadioButton.Checked ? ImageFileNameFormat.FirstSpaceLast : ImageFileNameFormat.None);
            string[] matches = _mugFile.MatchPeopleWithPictures(imageFileNameFormat);

            Panel reportPanel = new Panel();
            // ShowMatches fills the new panel with the matches; it is docked and added to
            // mainPanel so that ShowStep can show it the same way as the group boxes.
            MatchPicturesForm.ShowMatches(reportPanel, matches);
            reportPanel.Dock = DockStyle.Fill;
            mainPanel.Controls.Add(reportPanel);
            ShowStep(NewProjectStep.ReportMatches, reportPanel);

            Cursor = DefaultCursor;
        }

        private void browseFileButton_Click(object sender, EventArgs e)
        {
            // The text box changes only when the user confirms the chooser; typed paths are
            // checked when Next is clicked.
            if (openCsvFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                fileTextBox.Text = openCsvFileDialog.FileName;
            }
        }

        private void browseFolderButton_Click(object sender, EventArgs e)
        {
            if (pictureFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                folderTextBox.Text = pictureFolderBrowserDialog.SelectedPath;
            }
        }
    }
}
