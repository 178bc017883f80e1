/*
 * Drives the main window of a project editor, with a tree of group selections on the left and a
 * panel of person or unmatched-picture controls on the right, all backed by the one MugFile held
 * in _mugFile. Toolbar and menu handlers create, open, import, save, sort, match, export and
 * report on that file. Any change that alters what should be shown drops the cached lists through
 * ClearPeopleList and ClearPictureList and then calls LoadPersonPanel, or calls InitializeView
 * first when the set of groups may change. LoadPersonPanel fills the caches lazily from the
 * current selection, filter and sort, and the Save button's enabled state serves as the
 * unsaved-changes flag read on closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MugShots.Properties;

namespace MugShots
{
	public partial class mainForm : Form
	{
		#region Private Fields

		/// <summary>
		/// Above this many items LoadPersonPanel drops detail controls for name-only ones; for
		/// example 101 people in Details mode trigger the switch, while 100 do not.
		/// </summary>
		private const int MAX_DETAILS_VIEWABLE = 100;

		/// <summary>
		/// The open project, null until New or Open succeeds; most handlers and LoadPersonPanel do
		/// nothing while it is null.
		/// </summary>
		private MugFile _mugFile;

		/// <summary>
		/// Set in treeView1_AfterSelect and read by LoadPersonPanel to choose which MugFile query
		/// to run; _currentGroup is only updated when a group node is selected.
		/// </summary>
		private GroupSelection _groupSelection;
		private string _currentGroup;

		/// <summary>
		/// Starts as LastName to agree with the designer's checked Last Name button.
		/// </summary>
		private PersonSortOrder _personSortOrder = PersonSortOrder.LastName;

		/// <summary>
		/// Cached query results for the current selection, filter and sort, where null means
		/// LoadPersonPanel must query again; every change to any of those must clear them first or
		/// the panel is rebuilt from stale results.
		/// </summary>
		private IEnumerable<PersonRecord> _currentPeople;
		private IEnumerable<UnmatchedPictureRecord> _currentUnmatchedPictures;

		#endregion

		#region Constructors

		public mainForm()
		{
			InitializeComponent();
			// Mono sizes a ToolStripTextBox from its text box alone, ignoring the designed width.
			titleToolStripTextBox.TextBox.MinimumSize = new Size(200, 0);
		}

		#endregion

		#region Event Handlers

		#region Toolstrip

		/// <summary>
		/// Replaces the open project with one built by NewProjectForm; Save stays enabled because
		/// the new project has not been written anywhere yet.
		/// </summary>
		private void newToolStripButton_Click(object sender, EventArgs e)
		{
			NewProjectForm newProjectForm = new NewProjectForm();
			if (newProjectForm.ShowDialog(this) == DialogResult.OK)
			{
				// As in Open, the old project's lists and controls go before the new project
				// replaces it.
				this.ClearPeopleList();
				this.ClearPictureList();
				this.personPanel.Controls.Clear();
				this.personPanel.AutoScrollPosition = new Point(0, 0);

				_mugFile = newProjectForm.MugFile;
				// All People is selected before the tree is rebuilt. Removing a selected group
				// node would select another old group, which the new project would then create.
				this.treeView1.SelectedNode = this.treeView1.Nodes[0];
				this.InitializeView();
				this.saveToolStripButton.Enabled = true;
				this.saveAsToolStripButton.Enabled = true;
				this.titleToolStripTextBox.Text = _mugFile.Title;

				// The handler is attached only after the title box is filled, so the TextChanged
				// echo that writes the same title back into the project cannot reach
				// MugFile_DataChanged.
				_mugFile.DataChanged += new EventHandler(MugFile_DataChanged);
			}
		}

		/// <summary>
		/// Any data change enables Save, which mainForm_FormClosing then treats as unsaved work.
		/// </summary>
		private void MugFile_DataChanged(object sender, EventArgs e)
		{
			this.saveToolStripButton.Enabled = true;
		}

		/// <summary>
		/// Save starts disabled here because the loaded project matches the file on disk; the
		/// window caption takes the file name.
		/// </summary>
		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			if (openMugFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The old project's cached lists are released before the new project replaces it.
				this.ClearPeopleList();
				this.ClearPictureList();
				this.personPanel.Controls.Clear();
				this.personPanel.AutoScrollPosition = new Point(0, 0);

				_mugFile = new MugFile(openMugFileDialog.FileName);
				// As in New, All People is selected before the tree is rebuilt.
				this.treeView1.SelectedNode = this.treeView1.Nodes[0];
				this.InitializeView();
				this.saveToolStripButton.Enabled = false;
				this.saveAsToolStripButton.Enabled = true;
				this.titleToolStripTextBox.Text = _mugFile.Title;
				this.Text = "MugShots - " + Path.GetFileName(openMugFileDialog.FileName);

				_mugFile.DataChanged += new EventHandler(MugFile_DataChanged);
			}
		}

		/// <summary>
		/// Merges more data into the open project through NewProjectForm in import mode, then
		/// rebuilds both the tree and the panel from the updated file.
		/// </summary>
		private void importToolStripButton_Click(object sender, EventArgs e)
		{
			if (_mugFile != null)
			{
				NewProjectForm npf = new NewProjectForm();
				npf.SetForImportNotCreateNew(_mugFile);
				if (npf.ShowDialog(this) == DialogResult.OK)
				{
					this.ClearPeopleList();
					this.ClearPictureList();
					this.personPanel.Controls.Clear();
					this.personPanel.AutoScrollPosition = new Point(0, 0);
					this.InitializeView();
				}
			}
		}

		/// <summary>
		/// A project with no FilePath goes through Save As, with its title offered as the file
		/// name; Save is disabled only after Save returns, so an exception leaves it enabled.
		/// </summary>
		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(_mugFile.FilePath))
			{
				saveMugFileDialog.FileName = _mugFile.Title;
				this.saveAsToolStripButton_Click(sender, e);
				return;
			}

			_mugFile.Save(_mugFile.FilePath);
			this.saveToolStripButton.Enabled = false;
		}

		/// <summary>
		/// Cancelling the dialog leaves the Save button as it was, which mainForm_FormClosing reads
		/// to decide whether the window may close.
		/// </summary>
		private void saveAsToolStripButton_Click(object sender, EventArgs e)
		{
			if (saveMugFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				_mugFile.Save(saveMugFileDialog.FileName);
				this.Text = "MugShots - " + Path.GetFileName(saveMugFileDialog.FileName);
				this.saveToolStripButton.Enabled = false;
			}
		}

		/// <summary>
		/// GroupSortForm receives the groups as an array; each name in the returned order is
		/// written back with UpdateGroup under the same name and a 1-based position, so the third
		/// name gets position 3.
		/// </summary>
		private void sortGroupsToolStripButton_Click(object sender, EventArgs e)
		{
			if (_mugFile != null)
			{
				GroupSortForm sortForm = new GroupSortForm();
				sortForm.SortedGroups = _mugFile.Groups.ToArray();
				if (DialogResult.OK == sortForm.ShowDialog(this))
				{
					string[] sa = sortForm.SortedGroups;
					for (int i = 0; i < sa.Length; i++)
					{
						_mugFile.UpdateGroup(sa[i], sa[i], (i + 1));
						this.ClearPeopleList();
						this.ClearPictureList();
						this.personPanel.Controls.Clear();
						this.personPanel.AutoScrollPosition = new Point(0, 0);
						this.InitializeView();
					}
				}
			}
		}

		/// <summary>
		/// After a successful match the caches are dropped and the panel reloaded; the tree is not
		/// rebuilt.
		/// </summary>
		private void matchToolStripButton_Click(object sender, EventArgs e)
		{
			if (_mugFile != null)
			{
				MatchPicturesForm matchForm = new MatchPicturesForm();
				matchForm.MugFile = _mugFile;
				if (DialogResult.OK == matchForm.ShowDialog(this))
				{
					this.ClearPeopleList();
					this.ClearPictureList();
					this.LoadPersonPanel();
				}
			}
		}

		/// <summary>
		/// The edited options replace the project's only when the dialog returns OK.
		/// </summary>
		private void reportOptionsToolStripButton_Click(object sender, EventArgs e)
		{
			if (_mugFile != null)
			{
				ReportOptionsForm optionsForm = new ReportOptionsForm();
				optionsForm.Options = _mugFile.ReportOptions;
				if (DialogResult.OK == optionsForm.ShowDialog(this))
				{
					_mugFile.ReportOptions = optionsForm.Options;
				}
			}
		}

		/// <summary>
		/// The guide is written from resources into the startup folder on every click, overwriting
		/// any earlier copy, and then opened.
		/// </summary>
		private void helpToolStripButton_Click(object sender, EventArgs e)
		{
			string file = Path.Combine(Application.StartupPath, "MugShots User Guide.pdf");
			File.WriteAllBytes(file, Resources.MugShots_User_Guide);
			// Mono on Linux runs a document instead of opening it, so the desktop's opener is called there.
			if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + file + "\"");
			else Process.Start(file);
		}

		/// <summary>
		/// A pictures folder name is derived next to the CSV: for a chosen path of out\Team.csv it
		/// is out\Team_pictures. If that folder exists, the user must answer Yes before ExportAll
		/// runs; any other answer ends the export.
		/// </summary>
		private void exportToolStripButton_Click(object sender, EventArgs e)
		{
			if (_mugFile == null)
			{
				return;
			}

			saveCsvFileDialog.FileName = _mugFile.Title + ".csv";
			if (DialogResult.OK == saveCsvFileDialog.ShowDialog(this))
			{
				string csvFullFileName = saveCsvFileDialog.FileName;
				string directory = Path.GetDirectoryName(csvFullFileName);
				string file = Path.GetFileNameWithoutExtension(csvFullFileName);
				string fullDirectoryName = Path.Combine(directory, file + "_pictures");
				bool continueAndSave = false;
				if (Directory.Exists(fullDirectoryName))
				{
					if (DialogResult.Yes == MessageBox.Show(this, "There is already a folder in that location named " + fullDirectoryName +
						". Do you want to proceed and delete this directory and all its contents?", "MugShots",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						continueAndSave = true;
					}
				}
				else
				{
					continueAndSave = true;
				}


				if (continueAndSave)
				{
					// The wait cursor is restored in finally, so an exception from ExportAll does
					// not leave it showing.
					try
					{
						this.Cursor = Cursors.WaitCursor;
						_mugFile.ExportAll(csvFullFileName);
					}
					finally
					{
						this.Cursor = this.DefaultCursor;
					}
				}
			}
		}

		#endregion

		#region Menu Items

		private void pictureDirectoryByGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowReport(ReportType.PictureDirectory);
		}

		private void listDirectoryAllGroupsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowReport(ReportType.ListDirectory);
		}

		private void condensedPictureDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowReport(ReportType.CondensedPictureDirectory);
		}

		/// <summary>
		/// Shared by the three report menu items; shows ReportForm modally for the given type, or
		/// does nothing when no project is open.
		/// </summary>
		private void ShowReport(ReportType reportType)
		{
			if (_mugFile != null)
			{
				ReportForm rf = new ReportForm();
				rf.MugFile = _mugFile;
				rf.ReportType = reportType;
				rf.ShowDialog(this);
			}
		}

		#endregion

		#region Treeview

		/// <summary>
		/// Group nodes are recognised by image index 1, the index InitializeView gives them, and
		/// the three fixed nodes by their designer names. Both caches are cleared first so the new
		/// selection is queried afresh.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.ClearPeopleList();
			this.ClearPictureList();
			if (e.Node.ImageIndex == 1)
			{
				_groupSelection = GroupSelection.Group;
				_currentGroup = e.Node.Text;
				LoadPersonPanel();
			}
			else if (e.Node.Name.Equals("NoGroupNode", StringComparison.Ordinal))
			{
				_groupSelection = GroupSelection.NoGroup;
				LoadPersonPanel();
			}
			else if (e.Node.Name.Equals("AllGroupsNode", StringComparison.Ordinal))
			{
				_groupSelection = GroupSelection.AllGroups;
				LoadPersonPanel();
			}
			else if (e.Node.Name.Equals("AllPeopleNode", StringComparison.Ordinal))
			{
				_groupSelection = GroupSelection.AllPeople;
				LoadPersonPanel();
			}
		}

		/// <summary>
		/// The rename is applied to the project before the tree keeps it; when UpdateGroup returns
		/// false the edit is cancelled and the node keeps its old text. A null or empty label, as
		/// when the edit ends with nothing typed, is also cancelled, and an unchanged name skips
		/// the update.
		/// </summary>
		private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Node.ImageIndex == 1 && !string.IsNullOrEmpty(e.Label) && !e.Node.Text.Equals(e.Label, StringComparison.Ordinal))
			{
				if (_mugFile.UpdateGroup(e.Node.Text, e.Label, null))
				{
					_currentGroup = e.Label;
					this.ClearPeopleList();
					this.ClearPictureList();
					this.LoadPersonPanel();
				}
				else
				{
					MessageBox.Show(this, "Cannot rename group to selected name; another group exists by that name.", "Rename Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.CancelEdit = true;
				}
			}

			if (string.IsNullOrEmpty(e.Label))
			{
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// Only group nodes (image index 1) can be renamed; the three fixed nodes keep their names.
		/// </summary>
		private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Node.ImageIndex != 1)
				e.CancelEdit = true;
		}

		#endregion

		#region Radio buttons for View options

		/// <summary>
		/// The two view buttons act as a radio pair, and clicking the checked one does nothing; the
		/// caches are kept because only the kind of control changes.
		/// </summary>
		private void viewNamesOnlyToolStripButton_Click(object sender, EventArgs e)
		{
			if (!viewNamesOnlyToolStripButton.Checked)
			{
				viewDetailsToolStripButton.Checked = false;
				viewNamesOnlyToolStripButton.Checked = true;
				this.LoadPersonPanel();
			}
		}

		private void viewDetailsToolStripButton_Click(object sender, EventArgs e)
		{
			if (!viewDetailsToolStripButton.Checked)
			{
				viewNamesOnlyToolStripButton.Checked = false;
				viewDetailsToolStripButton.Checked = true;
				this.LoadPersonPanel();
			}
		}

		/// <summary>
		/// Pictures have no sort or data filter, so those controls are disabled; the picture cache
		/// is reused if already filled for this selection.
		/// </summary>
		private void showUnmatchedPicturesToolStripButton_Click(object sender, EventArgs e)
		{
			if (!showUnmatchedPicturesToolStripButton.Checked)
			{
				this.sortFirstNameToolStripButton.Enabled = false;
				this.sortLastNameToolStripButton.Enabled = false;
				this.dataItemToolStripComboBox.Enabled = false;
				this.showAllPeopleToolStripButton.Checked = false;
				this.showPeopleMissingDataToolStripButton.Checked = false;
				this.showUnmatchedPicturesToolStripButton.Checked = true;
				LoadPersonPanel();
			}
		}

		/// <summary>
		/// The people cache is cleared because it may have been built with a missing-data filter.
		/// </summary>
		private void showAllPeopleToolStripButton_Click(object sender, EventArgs e)
		{
			if (!showAllPeopleToolStripButton.Checked)
			{
				this.sortFirstNameToolStripButton.Enabled = true;
				this.sortLastNameToolStripButton.Enabled = true;
				this.dataItemToolStripComboBox.Enabled = false;
				this.showUnmatchedPicturesToolStripButton.Checked = false;
				this.showPeopleMissingDataToolStripButton.Checked = false;
				this.showAllPeopleToolStripButton.Checked = true;
				ClearPeopleList();
				LoadPersonPanel();
			}
		}

		/// <summary>
		/// With no data item chosen yet, the panel is left as is and reloads from
		/// dataItemToolStripComboBox_SelectedIndexChanged once one is picked.
		/// </summary>
		private void showPeopleMissingDataToolStripButton_Click(object sender, EventArgs e)
		{
			if (!showPeopleMissingDataToolStripButton.Checked)
			{
				this.sortFirstNameToolStripButton.Enabled = true;
				this.sortLastNameToolStripButton.Enabled = true;
				this.showUnmatchedPicturesToolStripButton.Checked = false;
				this.showAllPeopleToolStripButton.Checked = false;
				this.showPeopleMissingDataToolStripButton.Checked = true;
				this.dataItemToolStripComboBox.Enabled = true;
				if (this.dataItemToolStripComboBox.SelectedItem != null)
				{
					ClearPeopleList();
					LoadPersonPanel();
				}
			}
		}

		/// <summary>
		/// LoadPersonPanel parses the selected text as a PersonField name, so the designer's
		/// entries must match that enum's members.
		/// </summary>
		private void dataItemToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ClearPeopleList();
			LoadPersonPanel();
		}

		/// <summary>
		/// Sort buttons form a radio pair; the new order is stored and the people cache cleared so
		/// the next query uses it.
		/// </summary>
		private void sortFirstNameToolStripButton_Click(object sender, EventArgs e)
		{
			if (!sortFirstNameToolStripButton.Checked)
			{
				sortLastNameToolStripButton.Checked = false;
				sortFirstNameToolStripButton.Checked = true;
				_personSortOrder = PersonSortOrder.FirstName;
				this.ClearPeopleList();
				LoadPersonPanel();
			}
		}

		private void sortLastNameToolStripButton_Click(object sender, EventArgs e)
		{
			if (!sortLastNameToolStripButton.Checked)
			{
				sortFirstNameToolStripButton.Checked = false;
				sortLastNameToolStripButton.Checked = true;
				_personSortOrder = PersonSortOrder.LastName;
				this.ClearPeopleList();
				LoadPersonPanel();
			}
		}

		#endregion

		#region Title text
		/// <summary>
		/// Each change to the box writes the title into the project; text typed before a project
		/// exists is dropped.
		/// </summary>
		private void titleToolStripTextBox_TextChanged(object sender, EventArgs e)
		{
			if (_mugFile != null)
			{
				_mugFile.Title = titleToolStripTextBox.Text;
			}
		}
		#endregion

		/// <summary>
		/// Save enabled means unsaved changes: Yes saves, possibly through Save As; No closes
		/// without saving; Cancel keeps the window open.
		/// </summary>
		private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (saveToolStripButton.Enabled)
			{
				DialogResult dr = MessageBox.Show(this, "You have not saved your changes to the current project. Would you like to save your changes before closing?",
					"Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				if (dr == DialogResult.Yes)
				{
					this.saveToolStripButton_Click(null, null);
					// Save is still enabled when Save As was cancelled; the window then stays open.
					e.Cancel = saveToolStripButton.Enabled;
				}
				else if (dr == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Fires for each control removed by Controls.Clear in LoadPersonPanel and elsewhere.
		/// </summary>
		private void personPanel_ControlRemoved(object sender, ControlEventArgs e)
		{
			// A person or picture control taken off the panel is never shown again, so its window
			// and picture are freed.
			e.Control.Dispose();
		}

		/// <summary>
		/// A name-only control asks for a full refresh; rebuilding the panel removes and disposes
		/// that same control.
		/// </summary>
		private void NameControl_RefreshNeeded(object sender, EventArgs e)
		{
			this.ClearPeopleList();
			this.ClearPictureList();
			this.LoadPersonPanel();
		}

		/// <summary>
		/// Only a selected specific group is given to the new person; otherwise the Group field
		/// stays unset, which places the person in No Group as the message says.
		/// </summary>
		private void newPersonToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_mugFile != null)
			{
				PersonRecord p = new PersonRecord();
				//new people get an ID# that is greater than all currently existing
				p.ID = _mugFile.GetAndIncrementNextItemID();
				p.CombinedName = "New Person";
				if (_groupSelection == GroupSelection.Group)
				{
					p[PersonField.Group] = _currentGroup;
					MessageBox.Show(this, "A person named \"New Person\" will be added to the current group.");
				}
				else
				{
					MessageBox.Show(this, "A person named \"New Person\" will be added to the \"No Group\" group.");
				}

				_mugFile.AddPerson(p);
				this.ClearPeopleList();
				this.ClearPictureList();
				this.LoadPersonPanel();
			}
		}

		/// <summary>
		/// Only group nodes can be deleted; the group named by _currentGroup, set when this node
		/// was selected, is removed, then the tree is rebuilt and All People reselected.
		/// </summary>
		private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedNode.ImageIndex == 1)
			{
				if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to delete this group and all people and pictures in it?",
					"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
				{
					_mugFile.DeleteGroup(_currentGroup);
					ClearPeopleList();
					this.ClearPictureList();
					this.personPanel.Controls.Clear();
					this.personPanel.AutoScrollPosition = new Point(0, 0);
					this.InitializeView();
					treeView1.SelectedNode = treeView1.Nodes[0];
				}
			}
			else
			{
				MessageBox.Show(this, "Cannot delete the selected group.", "Deletion Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// A single right click selects the node under the pointer before the context menu opens,
		/// so Delete Group acts on that node; the selection also runs treeView1_AfterSelect.
		/// </summary>
		private void treeView1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.Clicks == 1)
			{
				var hitTest = treeView1.HitTest(e.X, e.Y);
				if (hitTest.Node != null)
				{
					treeView1.SelectedNode = hitTest.Node;
				}
			}
		}

		/// <summary>
		/// The tree is rebuilt to show the new group and All People is then reselected.
		/// </summary>
		private void addNewGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_mugFile.CreateNewGroup();
			this.ClearPeopleList();
			this.ClearPictureList();
			this.personPanel.Controls.Clear();
			this.personPanel.AutoScrollPosition = new Point(0, 0);
			this.InitializeView();
			treeView1.SelectedNode = treeView1.Nodes[0];
		}

		/// <summary>
		/// For example, a person in group A can be dropped on group B or on No Group but not on A,
		/// and a person with no group cannot be dropped on No Group; the fixed nodes other than No
		/// Group never accept a drop.
		/// </summary>
		private void treeView1_DragOver(object sender, DragEventArgs e)
		{
			if (e.AllowedEffect == DragDropEffects.Move && e.Data.GetDataPresent(typeof(MugItemDragInfo)))
			{
				//moves are for People only and groups can accept move IF 
				//  person orginates from somewhere else (including no group) 
				string currentPersonGroup = ((MugItemDragInfo)e.Data.GetData(typeof(MugItemDragInfo))).Record.GetGroup();
				Point p = treeView1.PointToClient(new Point(e.X, e.Y));
				TreeViewHitTestInfo hitTest = treeView1.HitTest(p);
				if (hitTest.Node == null)
				{
					e.Effect = DragDropEffects.None;
				}
				else if (hitTest.Node.ImageIndex == 1 && (string.IsNullOrEmpty(currentPersonGroup) || !hitTest.Node.Text.Equals(currentPersonGroup, StringComparison.Ordinal)))
				{
					e.Effect = DragDropEffects.Move;
				}
				else if (hitTest.Node.ImageIndex == 2 && !string.IsNullOrEmpty(currentPersonGroup))
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			Point p = treeView1.PointToClient(new Point(e.X, e.Y));
			TreeViewHitTestInfo hitTest = treeView1.HitTest(p);
			// The node was accepted in treeView1_DragOver; the No Group node (image index 2) maps
			// to a null group.
			string newGroup = hitTest.Node.ImageIndex == 2 ? null : hitTest.Node.Text;
			MugItemDragInfo info = (MugItemDragInfo)e.Data.GetData(typeof(MugItemDragInfo));
			info.Record.MoveToGroup(newGroup);
			// The shown list is reloaded: the person leaves it only when it shows one group or No Group.
			this.ClearPeopleList();
			this.ClearPictureList();
			this.LoadPersonPanel();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Rebuilds the group nodes under All Groups in the order _mugFile.Groups yields them,
		/// giving each image index 1, which the rest of the form uses to tell groups from the fixed
		/// nodes. The tree is enabled here, as the designer leaves it disabled until a project
		/// exists.
		/// </summary>
		private void InitializeView()
		{
			this.treeView1.SuspendLayout();
			//remove existing groups
			TreeNode allGroupsNode = treeView1.Nodes[0].Nodes["AllGroupsNode"];
			allGroupsNode.Nodes.Clear();
			//add new groups
			foreach (string s in _mugFile.Groups)
			{
				TreeNode tn = new TreeNode(s, 1, 1);
				allGroupsNode.Nodes.Add(tn);
			}

			this.treeView1.Enabled = true;
			this.treeView1.ExpandAll();
			this.treeView1.ResumeLayout();
		}

		/// <summary>
		/// The cached list goes back to ReleaseEventListeners on the project that produced it,
		/// which is why New and Open call this before replacing _mugFile.
		/// </summary>
		private void ClearPeopleList()
		{
			if (_currentPeople != null)
			{
				_mugFile.ReleaseEventListeners(_currentPeople);
				_currentPeople = null;
			}
		}

		private void ClearPictureList()
		{
			if (_currentUnmatchedPictures != null)
			{
				_mugFile.ReleaseEventListeners(_currentUnmatchedPictures);
				_currentUnmatchedPictures = null;
			}
		}

		/// <summary>
		/// Rebuilds the panel from the cached list, querying the project only when the cache is
		/// null. Controls.Clear fires personPanel_ControlRemoved for each old control, which
		/// disposes it.
		/// </summary>
		private void LoadPersonPanel()
		{
			if (_mugFile == null)
			{
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			personPanel.SuspendLayout();
			personPanel.Controls.Clear();
			personPanel.AutoScrollPosition = new Point(0, 0);

			if (showUnmatchedPicturesToolStripButton.Checked)
			{
				if (_currentUnmatchedPictures == null)
				{
					//only need this call once, subsequent calls can reuse the IEnumerable
					switch (_groupSelection)
					{
						case GroupSelection.AllPeople:
							_currentUnmatchedPictures = _mugFile.GetAllUnmatchedPics();
							break;
						case GroupSelection.AllGroups:
							_currentUnmatchedPictures = _mugFile.GetUnmatchedPicsInAllGroups();
							break;
						case GroupSelection.NoGroup:
							_currentUnmatchedPictures = _mugFile.GetUnmatchedPicsInNoGroup();
							break;
						case GroupSelection.Group:
							_currentUnmatchedPictures = _mugFile.GetUnmatchedPicsInGroup(_currentGroup);
							break;
					}
				}

				// The switch to Names Only is left on the buttons, so later loads stay in that
				// mode until the user clicks Details.
				if (viewDetailsToolStripButton.Checked && _currentUnmatchedPictures.Count() > MAX_DETAILS_VIEWABLE)
				{
					MessageBox.Show(this, "Only a maximum of " + Convert.ToString(MAX_DETAILS_VIEWABLE) +
						" pictures can be shown at one time in detail mode. Names Only mode will be used instead to show this selection.",
						"MugShots");

					viewDetailsToolStripButton.Checked = false;
					viewNamesOnlyToolStripButton.Checked = true;
				}

				if (viewNamesOnlyToolStripButton.Checked)
				{
					foreach (UnmatchedPictureRecord image in _currentUnmatchedPictures)
					{
						NameToDialogControl nc = new NameToDialogControl();
						nc.Record = image;
						personPanel.Controls.Add(nc);
						//listen for when nc requests data refresh
						nc.RefreshNeeded += new EventHandler(NameControl_RefreshNeeded);
					}
				}
				else
				{
					foreach (UnmatchedPictureRecord image in _currentUnmatchedPictures)
					{
						UnmatchedPictureControl pc = new UnmatchedPictureControl();
						pc.Record = image;
						personPanel.Controls.Add(pc);
					}
				}
			}
			else
			{
				if (_currentPeople == null)
				{

					//only need this call once subsequent calls can reuse the IEnumerable
					PersonField? dataItemFilter = null;
					// The filter applies only in missing-data mode with an item chosen; the entry
					// "Birthday", for example, parses to PersonField.Birthday.
					if (showPeopleMissingDataToolStripButton.Checked && dataItemToolStripComboBox.SelectedItem != null)
					{
						dataItemFilter = (PersonField)Enum.Parse(typeof(PersonField), (string)dataItemToolStripComboBox.SelectedItem);
					}
   
					switch (_groupSelection)
					{
						case GroupSelection.AllPeople:
							_currentPeople = _mugFile.GetAllPeople(dataItemFilter, _personSortOrder);
							break;
						case GroupSelection.AllGroups:
							_currentPeople = _mugFile.GetPeopleInAllGroups(dataItemFilter, _personSortOrder);
							break;
						case GroupSelection.NoGroup:
							_currentPeople = _mugFile.GetPeopleInNoGroup(dataItemFilter, _personSortOrder);
							break;
						case GroupSelection.Group:
							_currentPeople = _mugFile.GetPeopleInGroup(_currentGroup, dataItemFilter, _personSortOrder);
							break;
					}
				}

				if (viewDetailsToolStripButton.Checked && _currentPeople.Count() > MAX_DETAILS_VIEWABLE)
				{
					MessageBox.Show(this, "Only a maximum of " + Convert.ToString(MAX_DETAILS_VIEWABLE) +
						" people can be shown at one time in detail mode. Names Only mode will be used instead to show this selection.",
						"MugShots");

					viewDetailsToolStripButton.Checked = false;
					viewNamesOnlyToolStripButton.Checked = true;
				}

				if (viewNamesOnlyToolStripButton.Checked)
				{
					foreach (PersonRecord person in _currentPeople)
					{
						NameToDialogControl nc = new NameToDialogControl();
						nc.Record = person;
						personPanel.Controls.Add(nc);
						//listen for when nc requests data refresh
						nc.RefreshNeeded += new EventHandler(NameControl_RefreshNeeded);
					}
				}
				else
				{
					foreach (PersonRecord person in this._currentPeople)
					{
						PersonControl pc = new PersonControl();
						pc.Person = person;
						personPanel.Controls.Add(pc);
					}
				}
			}

			// Layout resumes once after all controls are added, so the panel arranges them in a
			// single pass.
			personPanel.ResumeLayout();
			this.Cursor = this.DefaultCursor;
		}

		#endregion
	}
}
