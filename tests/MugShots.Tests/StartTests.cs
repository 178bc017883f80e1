/*
 * Builds the main window without showing it and checks its starting tree, tool strip and embedded
 * resources. The assembly attribute turns off parallel test runs for every test class in this
 * assembly, not only this one.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms breaks when forms are made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MugShots.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsItsTreeAndResources()
        {
            using (mainForm form = new mainForm())
            {
                TreeView tree = form.Controls.Find("treeView1", true).OfType<TreeView>().Single();
                // In a new window with no project open, the tree starts disabled.
                Assert.False(tree.Enabled);
                Assert.Equal(3, tree.ImageList.Images.Count);
                TreeNode allPeople = tree.Nodes["AllPeopleNode"];
                // AllPeopleNode starts with exactly two children, No Group followed by All Groups.
                Assert.Equal(new[] { "No Group", "All Groups" }, allPeople.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                ToolStrip toolStrip = form.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single();
                Assert.Equal(200, toolStrip.Items["titleToolStripTextBox"].Width);
            }

            // Only the first four bytes of the user guide are decoded, checking for the PDF
            // signature without reading the whole resource as text.
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Properties.Resources.MugShots_User_Guide, 0, 4));
            Assert.NotNull(Properties.Resources.NoPicture);
        }
    }
}
