/*
 * Walks NewProjectForm's wizard by setting its named controls and clicking nextButton, as a user
 * would. Each Next click advances one step: choose the people CSV, map its columns, choose a
 * picture folder, review the matches, and finish. The first test creates a new project. The second
 * calls SetForImportNotCreateNew so that the import lands in an existing MugFile. The third shows
 * that an empty people file name skips the column step. Find comes from TempFolderTest and locates
 * a control by name and type.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MugShots.Tests
{
    public class NewProjectFormTests : TempFolderTest
    {
        private static void Next(Form form)
        {
            Find<Button>(form, "nextButton").PerformClick();
        }

        [Fact]
        public void NewProjectImportsPeopleAndPicturesAndMatchesThem()
        {
            string csvFile = Path.Combine(_folder, "people.csv");
            // The Notes column is never mapped. Roe has an empty Group cell.
            File.WriteAllLines(csvFile, new[]
            {
                "Name,Group,Phone,Notes",
                "\"Smith, John\",Blue,555-1234,likes cats",
                "\"Doe, Jane\",Red,555-5678,",
                "\"Roe, Rick\",,555-0000,",
            });
            string pictureFolder = Path.Combine(_folder, "pictures");
            string smithPicture = WritePicture("pictures/Smith, John.jpg");
            // Unknown matches nobody and stays an unmatched picture with no group. Guest sits in a
            // Visitors subfolder, which is expected to become a group although no person belongs
            // to it.
            WritePicture("pictures/Unknown.png");
            WritePicture("pictures/Visitors/Guest.png");

            using (NewProjectForm form = new NewProjectForm())
            {
                form.Show();
                Find<TextBox>(form, "fileTextBox").Text = csvFile;
                Next(form);

                // A column the user has not mapped starts at index 0, which is "None".
                Assert.Equal(0, Find<ComboBox>(form, "columnComboBox3").SelectedIndex);
                Assert.Equal("None", Find<ComboBox>(form, "columnComboBox3").SelectedItem);
                // The combo boxes list fields by display name, such as "Combined Name" and
                // "Personal Phone 1".
                Find<ComboBox>(form, "columnComboBox0").SelectedItem = "Combined Name";
                Find<ComboBox>(form, "columnComboBox1").SelectedItem = "Group";
                Find<ComboBox>(form, "columnComboBox2").SelectedItem = "Personal Phone 1";
                Next(form);

                Find<TextBox>(form, "folderTextBox").Text = pictureFolder;
                Find<CheckBox>(form, "includeSubfoldersCheckBox").Checked = true;
                Find<CheckBox>(form, "subfolderGroupsCheckBox").Checked = true;
                Next(form);

                // Only Smith has a picture in a matching file-name format, so the match list holds
                // a single entry.
                Assert.StartsWith("Blue: Smith, John", (string)Find<ListBox>(form, "matchListBox").Items.Cast<object>().Single());
                // On the match step, cancelling is expected to be unavailable.
                Assert.False(Find<Button>(form, "cnclButton").Enabled);
                // The MugFile is taken before the final Next, and the asserts after finishing read
                // the result from this same object.
                MugFile mugFile = form.MugFile;
                Next(form);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Blue and Red come from the CSV and Visitors from the picture subfolder. The
                // groups are sorted here so that only their membership is checked.
                Assert.Equal(new[] { "Blue", "Red", "Visitors" }, mugFile.Groups.OrderBy(g => g).ToArray());
                PersonRecord smith = mugFile.GetPeopleInGroup("Blue", null, PersonSortOrder.LastName).Single();
                Assert.Equal("John", smith[PersonField.FirstName]);
                Assert.Equal("Smith", smith[PersonField.LastName]);
                Assert.Equal("555-1234", smith[PersonField.PersonalPhone1]);
                // The matched picture is stored as the Base64 text of the file's bytes.
                Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(smithPicture)), smith[PersonField.Picture]);
                Assert.Equal("Doe", mugFile.GetPeopleInGroup("Red", null, PersonSortOrder.LastName).Single()[PersonField.LastName]);
                Assert.Equal("Roe", mugFile.GetPeopleInNoGroup(null, PersonSortOrder.LastName).Single()[PersonField.LastName]);
                Assert.Equal("Guest", mugFile.GetUnmatchedPicsInGroup("Visitors").Single().Name);
                Assert.Equal("Unknown", mugFile.GetUnmatchedPicsInNoGroup().Single().Name);
            }
        }

        [Fact]
        public void ImportAddsToTheOpenProject()
        {
            string csvFile = Path.Combine(_folder, "people.csv");
            File.WriteAllLines(csvFile, new[] { "Ann,Lee" });
            MugFile mugFile = new MugFile();
            mugFile.AddPerson(new PersonRecord() { ID = mugFile.GetAndIncrementNextItemID(), [PersonField.FirstName] = "Old", [PersonField.Group] = "A" });
            bool changed = false;
            // DataChanged lets the test see when the open project is first changed.
            mugFile.DataChanged += (sender, e) => changed = true;

            using (NewProjectForm form = new NewProjectForm())
            {
                form.SetForImportNotCreateNew(mugFile);
                form.Show();
                Find<TextBox>(form, "fileTextBox").Text = csvFile;
                // Unchecking the header option makes "Ann,Lee" a data row instead of column
                // titles.
                Find<CheckBox>(form, "headerRowCheckBox").Checked = false;
                Next(form);
                Find<ComboBox>(form, "columnComboBox0").SelectedItem = "First Name";
                Find<ComboBox>(form, "columnComboBox1").SelectedItem = "Last Name";
                Next(form);
                // After the column step the open project is still unchanged; the asserts after the
                // last Next show the import landing in it.
                Assert.False(changed);
                Next(form);
                Next(form);

                // In import mode the form hands back the MugFile it was given, not a new one.
                Assert.Same(mugFile, form.MugFile);
                Assert.True(changed);
                // Sorted by first name, Ann comes before Old.
                Assert.Equal(new[] { "Ann", "Old" }, mugFile.GetAllPeople(null, PersonSortOrder.FirstName).Select(p => p[PersonField.FirstName]).ToArray());
                // No column maps to Group, so Ann Lee lands in no group while Old stays in A.
                Assert.Equal("Lee", mugFile.GetPeopleInNoGroup(null, PersonSortOrder.FirstName).Single()[PersonField.LastName]);
            }
        }

        [Fact]
        public void EmptyPeopleFileNameGoesToThePicturesStep()
        {
            using (NewProjectForm form = new NewProjectForm())
            {
                form.Show();
                // With fileTextBox left empty, one Next goes straight to the picture folder step.
                Next(form);

                Assert.True(Find<TextBox>(form, "folderTextBox").Visible);
                // No column combo box exists, which shows that the column step never ran.
                Assert.Empty(form.Controls.Find("columnComboBox0", true));
            }
        }
    }
}
