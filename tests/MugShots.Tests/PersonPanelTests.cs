/*
 * Checks that the person and picture controls show the records they are given and write edits back
 * to them. Each test hands a record from a MugFile to a control, edits one of its named text
 * boxes, and disposes the control. It then either saves and reopens the project or watches
 * DataChanged. CreateProjectWithPerson builds a one-person project whose picture is made from a
 * file written by WritePicture.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MugShots.Tests
{
    public class PersonPanelTests : TempFolderTest
    {
        /// <summary>
        /// A project holding Ann Lee, with a picture so the NoPicture resource is not needed.
        /// </summary>
        private MugFile CreateProjectWithPerson()
        {
            MugFile mugFile = new MugFile();
            PersonRecord person = new PersonRecord();
            // The ID comes from the MugFile's counter before AddPerson, matching how every other
            // record in these tests is made.
            person.ID = mugFile.GetAndIncrementNextItemID();
            person[PersonField.FirstName] = "Ann";
            person[PersonField.LastName] = "Lee";
            person[PersonField.BusinessPhone] = "555-0000";
            person[PersonField.Picture] = MugFile.GetPictureFileContents(WritePicture("ann.png"));
            mugFile.AddPerson(person);
            return mugFile;
        }

        [Fact]
        public void PhoneEditedInPersonControlIsSaved()
        {
            MugFile mugFile = CreateProjectWithPerson();
            string path = Path.Combine(_folder, "project.mug");

            using (PersonControl control = new PersonControl())
            {
                control.Person = mugFile.GetAllPeople(null, PersonSortOrder.LastName).Single();
                // Setting Text stands in for typing; the edit has to reach the record through the
                // control.
                Find<TextBox>(control, "businessPhoneTextBox").Text = "555-1234";
            }
            // Saving happens only after the control is disposed, so the new phone number must
            // already be in the record.
            mugFile.Save(path);

            PersonRecord reopened = new MugFile(path).GetAllPeople(null, PersonSortOrder.LastName).Single();
            Assert.Equal("555-1234", reopened[PersonField.BusinessPhone]);
        }

        [Fact]
        public void FillingPersonControlDoesNotChangeProject()
        {
            // mainForm enables Save on DataChanged, so merely showing a person must not raise it.
            MugFile mugFile = CreateProjectWithPerson();
            PersonRecord person = mugFile.GetAllPeople(null, PersonSortOrder.LastName).Single();
            bool changed = false;
            // The handler is attached after the project is built, so only changes made while the
            // control is filled would count.
            mugFile.DataChanged += (sender, e) => changed = true;

            using (PersonControl control = new PersonControl())
            {
                control.Person = person;
            }

            Assert.False(changed);
        }

        [Fact]
        public void PictureRenamedInUnmatchedPictureControlIsSaved()
        {
            WritePicture("photo.png");
            MugFile mugFile = new MugFile();
            mugFile.ImportPictures(_folder, false, false);
            string path = Path.Combine(_folder, "project.mug");

            using (UnmatchedPictureControl control = new UnmatchedPictureControl())
            {
                control.Record = mugFile.GetAllUnmatchedPics().Single();
                // "Lee, Ann" replaces the name the picture got from its file.
                Find<TextBox>(control, "nameTextBox").Text = "Lee, Ann";
            }
            mugFile.Save(path);

            Assert.Equal("Lee, Ann", new MugFile(path).GetAllUnmatchedPics().Single().Name);
        }

        [Fact]
        public void NameToDialogControlShowsRecordName()
        {
            MugFile mugFile = CreateProjectWithPerson();

            using (NameToDialogControl control = new NameToDialogControl())
            {
                control.Record = mugFile.GetAllPeople(null, PersonSortOrder.LastName).Single();
                // Only the first and last names were set, so the label shows a name built from
                // them in first-space-last form.
                Assert.Equal("Ann Lee", Find<LinkLabel>(control, "nameLinkLabel").Text);
            }
        }
    }
}
