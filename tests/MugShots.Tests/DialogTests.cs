/*
 * UI tests that drive dialogs in code. Each test finds controls by their designer name, clicks
 * buttons with PerformClick, and then checks the results after a save and reopen through
 * TempFolderTest. One test checks that group order chosen in GroupSortForm survives as sort order.
 * The other checks that ReportOptionsForm shows the defaults and keeps both changed and unchanged
 * choices.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MugShots.Tests
{
    public class DialogTests : TempFolderTest
    {
        [Fact]
        public void SortedGroupsSavedAsSortOrderPutLastGroupFirstAfterReopen()
        {
            // The three new groups come out named New Group 1, 2 and 3, in that order.
            MugFile mugFile = new MugFile();
            mugFile.CreateNewGroup();
            mugFile.CreateNewGroup();
            mugFile.CreateNewGroup();
            string[] sa;
            using (GroupSortForm form = new GroupSortForm())
            {
                form.SortedGroups = mugFile.Groups.ToArray();
                // Showing the form makes its buttons visible, which PerformClick needs in order to
                // raise Click.
                form.Show();
                // Index 2 is New Group 3. Two moves up take the order from [1,2,3] to [1,3,2] and
                // then to [3,1,2].
                Find<ListBox>(form, "groupsListBox").SelectedIndex = 2;
                Find<Button>(form, "moveUpButton").PerformClick();
                Find<Button>(form, "moveUpButton").PerformClick();
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                sa = form.SortedGroups;
            }
            // As mainForm does after OK.
            for (int i = 0; i < sa.Length; i++)
            {
                // Passing the same name as both old and new keeps each name. The sort order is
                // 1-based, so New Group 3 gets 1, New Group 1 gets 2 and New Group 2 gets 3.
                mugFile.UpdateGroup(sa[i], sa[i], (i + 1));
            }
            // The reopened file lists groups by their saved sort order.
            Assert.Equal(new string[] { "New Group 3", "New Group 1", "New Group 2" }, SaveAndReopen(mugFile).Groups.ToArray());
        }

        [Fact]
        public void ReportOptionsShowDefaultsAndChoicesSurviveSaveAndReopen()
        {
            MugFile mugFile = new MugFile();
            using (ReportOptionsForm form = new ReportOptionsForm())
            {
                // Assigning the options before Show means the first assertions check the defaults
                // of a new MugFile.
                form.Options = mugFile.ReportOptions;
                form.Show();
                Assert.Equal(PictureDirectoryField.PersonalPhone1, Find<ComboBox>(form, "field1ComboBox").SelectedItem);
                Assert.Equal(PictureDirectoryField.PersonalEmail, Find<ComboBox>(form, "field2ComboBox").SelectedItem);
                Assert.Equal(PictureDirectoryField.HomeAddress, Find<ComboBox>(form, "field3ComboBox").SelectedItem);
                Assert.Equal(PictureDirectoryField.Blank, Find<ComboBox>(form, "field4ComboBox").SelectedItem);
                Assert.Equal(PictureDirectoryField.Birthday, Find<ComboBox>(form, "field5ComboBox").SelectedItem);
                Assert.Equal(ListDirectoryPhoneType.PersonalPhone1, Find<ComboBox>(form, "phoneComboBox").SelectedItem);
                Assert.Equal(ListDirectoryAddressType.HomeAddress, Find<ComboBox>(form, "addressComboBox").SelectedItem);

                // Only fields 1 and 4 and the two list-directory choices change. Fields 2, 3 and 5
                // stay at their defaults, so the checks after reopening also prove that unchanged
                // selections pass through.
                Find<ComboBox>(form, "field1ComboBox").SelectedItem = PictureDirectoryField.BusinessPhone;
                Find<ComboBox>(form, "field4ComboBox").SelectedItem = PictureDirectoryField.MailingAddress;
                Find<ComboBox>(form, "phoneComboBox").SelectedItem = ListDirectoryPhoneType.PersonalPhone2;
                Find<ComboBox>(form, "addressComboBox").SelectedItem = ListDirectoryAddressType.BusinessAddress;
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The options are read while the form is still undisposed inside the using block.
                mugFile.ReportOptions = form.Options;
            }
            ReportOptions options = SaveAndReopen(mugFile).ReportOptions;
            Assert.Equal(PictureDirectoryField.BusinessPhone, options.PictureDirectoryField1);
            Assert.Equal(PictureDirectoryField.PersonalEmail, options.PictureDirectoryField2);
            Assert.Equal(PictureDirectoryField.HomeAddress, options.PictureDirectoryField3);
            Assert.Equal(PictureDirectoryField.MailingAddress, options.PictureDirectoryField4);
            Assert.Equal(PictureDirectoryField.Birthday, options.PictureDirectoryField5);
            Assert.Equal(ListDirectoryPhoneType.PersonalPhone2, options.ListDirectoryPhone);
            Assert.Equal(ListDirectoryAddressType.BusinessAddress, options.ListDirectoryAddress);
        }
    }
}
