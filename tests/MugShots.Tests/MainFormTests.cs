/*
 * Drives the main window's private handlers through reflection to check that the person panel
 * reloads after a person moves between groups and after a group is added. Call invokes a
 * non-public instance method by name. ShownPeople reads the names of the panel's PersonControls in
 * display order. Drop builds a drag-drop event aimed at a tree node. The test fills a MugFile
 * directly, puts it into the form's _mugFile field and calls InitializeView, so the tree and panel
 * exist before any drop is simulated.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MugShots.Tests
{
    public class MainFormTests
    {
        private static void Call(mainForm form, string handler, params object[] args)
        {
            // GetMethod returns null for a name that is not a non-public instance method, so a
            // misspelt handler name surfaces as a NullReferenceException here.
            typeof(mainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static string[] ShownPeople(FlowLayoutPanel panel)
        {
            return panel.Controls.Cast<PersonControl>().Select(c => c.Person.CombinedName).ToArray();
        }

        /// <summary>
        /// Drops a person shown on the panel onto a tree node, with the drag data that MugItemControl hands on.
        /// </summary>
        private static void Drop(mainForm form, FlowLayoutPanel panel, string name, TreeNode target)
        {
            PersonControl control = panel.Controls.Cast<PersonControl>().Single(c => c.Person.CombinedName == name);
            Rectangle bounds = target.Bounds;
            // The node's centre is converted to screen coordinates through its TreeView, because
            // the X and Y of DragEventArgs are screen points.
            Point point = target.TreeView.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            DataObject data = new DataObject(new MugItemDragInfo { Control = control, Record = control.Person });
            Call(form, "treeView1_DragDrop", target.TreeView, new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        [Fact]
        public void GroupChangesReloadTheShownList()
        {
            MugFile mugFile = new MugFile();
            foreach (string[] person in new[] { new[] { "Staff", "Ann Lee" }, new[] { "Staff", "Mia Baker" }, new[] { "Teachers", "Tom Green" } })
            {
                PersonRecord record = new PersonRecord { ID = mugFile.GetAndIncrementNextItemID(), CombinedName = person[1] };
                record[PersonField.Group] = person[0];
                mugFile.AddPerson(record);
            }

            using (mainForm form = new mainForm())
            {
                form.Show();
                // As Open does
                typeof(mainForm).GetField("_mugFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, mugFile);
                Call(form, "InitializeView");
                TreeView tree = (TreeView)form.Controls.Find("treeView1", true).Single();
                FlowLayoutPanel panel = (FlowLayoutPanel)form.Controls.Find("personPanel", true).Single();
                // The asserts below rely on groups[0] being Staff and groups[1] being Teachers.
                TreeNode[] groups = tree.Nodes[0].Nodes["AllGroupsNode"].Nodes.Cast<TreeNode>().ToArray();
                tree.SelectedNode = tree.Nodes[0];

                // Under All People the moved person is still listed. The reload frees the old controls.
                Control shown = panel.Controls[0];
                Drop(form, panel, "Mia Baker", groups[1]);
                Assert.True(shown.IsDisposed);
                Assert.Equal("Teachers", mugFile.GetAllPeople(null, PersonSortOrder.LastName).Single(p => p.CombinedName == "Mia Baker").GetGroup());
                // The expected order Baker, Green, Lee follows last names, not the order in which
                // people were added.
                Assert.Equal(new[] { "Mia Baker", "Tom Green", "Ann Lee" }, ShownPeople(panel));

                // Under one group the moved person leaves the list.
                tree.SelectedNode = groups[1];
                Drop(form, panel, "Mia Baker", groups[0]);
                // Mia moved from Teachers back to Staff, so only Tom Green is left under the
                // selected Teachers node.
                Assert.Equal(new[] { "Tom Green" }, ShownPeople(panel));

                // A new group rebuilds the tree, and All People is shown instead of the old group.
                Call(form, "addNewGroupToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Same(tree.Nodes[0], tree.SelectedNode);
                // All three people show again because All People is now selected.
                Assert.Equal(3, ShownPeople(panel).Length);
            }
        }
    }
}
