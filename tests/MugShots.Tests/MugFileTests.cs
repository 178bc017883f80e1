/*
 * Exercises MugFile's CSV import, picture import, matching, export and persistence against real
 * files in the folder that TempFolderTest provides. Each test builds a MugFile in memory and works
 * through its public methods. It then inspects groups, people and unmatched pictures, often after
 * SaveAndReopen, to prove that the change reached the saved file. Person finds a record by last
 * name across all people and throws unless exactly one matches, so each test keeps its last names
 * distinct.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.FileIO;
using Xunit;

namespace MugShots.Tests
{
    public class MugFileTests : TempFolderTest
    {
        private static PersonRecord Person(MugFile mugFile, string lastName)
        {
            return mugFile.GetAllPeople(null, PersonSortOrder.LastName).Single(p => p[PersonField.LastName] == lastName);
        }

        [Fact]
        public void ImportCsvDataFillsMappedFieldsAndGroups()
        {
            string picture = WritePicture("pic.png");
            // A FilePath import is expected to store the picture's bytes as Base64, so later
            // asserts compare against this string.
            string base64 = Convert.ToBase64String(File.ReadAllBytes(picture));
            string csv = Path.Combine(_folder, "people.csv");
            // The names are quoted because they hold commas. Jones has an empty Group cell and a
            // picture path that does not exist.
            File.WriteAllLines(csv, new[]
            {
                "Name,Group,Phone,Ignored,Picture",
                "\"Smith, John\",Staff,555-1234,x," + picture,
                "\"Jones, Mary\",,555-9999,y,missing.png",
            });
            // With LastCommaFirst, "Smith, John" splits into last name Smith and first name John.
            // Column 3 maps to None, so its values are dropped.
            CsvColumnMapping mapping = new CsvColumnMapping { ContainsHeaderRow = true, CombinedNameFormat = CombinedNameFormat.LastCommaFirst, PictureDataType = PictureDataType.FilePath };
            mapping[0] = PersonField.CombinedName;
            mapping[1] = PersonField.Group;
            mapping[2] = PersonField.PersonalPhone1;
            mapping[3] = PersonField.None;
            mapping[4] = PersonField.Picture;

            MugFile mugFile = new MugFile();
            mugFile.ImportCsvData(csv, mapping);

            // Only Staff becomes a group; the empty Group cell leaves Jones in no group instead of
            // creating a group with an empty name.
            Assert.Equal(new[] { "Staff" }, mugFile.Groups.ToArray());
            PersonRecord smith = mugFile.GetPeopleInGroup("Staff", null, PersonSortOrder.LastName).Single();
            Assert.Equal("John", smith[PersonField.FirstName]);
            Assert.Equal("555-1234", smith[PersonField.PersonalPhone1]);
            Assert.Equal(base64, smith[PersonField.Picture]);
            PersonRecord jones = mugFile.GetPeopleInNoGroup(null, PersonSortOrder.LastName).Single();
            Assert.Equal("Mary", jones[PersonField.FirstName]);
            // A picture path that does not exist leaves the field null and does not stop the
            // import.
            Assert.Null(jones[PersonField.Picture]);

            // First-space-last names and Base64 picture contents, without a header row
            File.WriteAllLines(csv, new[] { "Mary Ann Brown," + base64 });
            // This new mapping leaves ContainsHeaderRow unset, so the single line is read as data.
            mapping = new CsvColumnMapping { CombinedNameFormat = CombinedNameFormat.FirstSpaceLast, PictureDataType = PictureDataType.PictureContentsInBase64 };
            mapping[0] = PersonField.CombinedName;
            mapping[1] = PersonField.Picture;
            // Importing into the same MugFile adds Brown alongside Smith and Jones, which is why
            // Person is needed to pick Brown out.
            mugFile.ImportCsvData(csv, mapping);

            PersonRecord brown = Person(mugFile, "Brown");
            // With FirstSpaceLast, "Mary Ann Brown" splits at the last space, so "Mary Ann"
            // becomes the first name.
            Assert.Equal("Mary Ann", brown[PersonField.FirstName]);
            Assert.Equal(base64, brown[PersonField.Picture]);
        }

        [Fact]
        public void ImportPicturesMakesSubfolderGroupsAndMatchingPairsByEitherFormat()
        {
            // Smith's picture sits at the folder root, while Jones's and Nobody's sit in a Staff
            // subfolder. With both flags true, the asserts show the subfolder being read and its
            // name used as a group.
            WritePicture("pics/Smith, John.png");
            WritePicture("pics/Staff/Mary Jones.jpg");
            WritePicture("pics/Staff/Nobody.bmp");
            MugFile mugFile = new MugFile();
            mugFile.AddPerson(new PersonRecord { ID = mugFile.GetAndIncrementNextItemID(), CombinedName = "John Smith" });
            PersonRecord jones = new PersonRecord { ID = mugFile.GetAndIncrementNextItemID(), CombinedName = "Mary Jones" };
            jones[PersonField.Group] = "Staff";
            mugFile.AddPerson(jones);

            mugFile.ImportPictures(Path.Combine(_folder, "pics"), true, true);

            // Staff already existed through Jones, so the Staff subfolder does not add a second
            // Staff group.
            Assert.Equal(new[] { "Staff" }, mugFile.Groups.ToArray());
            // Unmatched picture names drop the file extension.
            Assert.Equal(new[] { "Mary Jones", "Nobody" }, mugFile.GetUnmatchedPicsInGroup("Staff").Select(p => p.Name).ToArray());
            // Each matching pass uses one file-name format and pairs only the pictures written in
            // that format. Each result string is a group label, or "No Group", followed by the
            // picture name. "Smith, John" matches John Smith only under LastCommaFirst, and "Mary
            // Jones" matches only under FirstSpaceLast.
            Assert.Equal(new[] { "No Group: Smith, John" }, mugFile.MatchPeopleWithPictures(ImageFileNameFormat.LastCommaFirst));
            Assert.Equal(new[] { "Staff: Mary Jones" }, mugFile.MatchPeopleWithPictures(ImageFileNameFormat.FirstSpaceLast));
            Assert.NotNull(Person(mugFile, "Jones")[PersonField.Picture]);
            // Matched pictures leave the unmatched list, so only Nobody remains.
            Assert.Equal(new[] { "Nobody" }, mugFile.GetAllUnmatchedPics().Select(p => p.Name).ToArray());
        }

        [Fact]
        public void PeopleStayInTheirGroupAfterRenamesAndMoves()
        {
            MugFile mugFile = new MugFile();
            foreach (string name in new[] { "Ann Able", "Bob Baker" })
            {
                PersonRecord person = new PersonRecord { ID = mugFile.GetAndIncrementNextItemID(), CombinedName = name };
                person[PersonField.Group] = "A";
                mugFile.AddPerson(person);
            }
            // Renaming A to B is expected to carry both people with it.
            Assert.True(mugFile.UpdateGroup("A", "B", null));
            // Fields are set both before and after each move, so the reopened file shows that
            // edits survive a group change in either order.
            Person(mugFile, "Able")[PersonField.PersonalPhone1] = "111";
            Person(mugFile, "Baker").MoveToGroup("C");
            Person(mugFile, "Baker")[PersonField.PersonalPhone1] = "222";
            Person(mugFile, "Able").MoveToGroup(null);
            Person(mugFile, "Able")[PersonField.BusinessPhone] = "333";

            mugFile = SaveAndReopen(mugFile);

            // A is gone after the rename, and C exists only because Baker moved into it.
            Assert.Equal(new[] { "B", "C" }, mugFile.Groups.ToArray());
            PersonRecord able = mugFile.GetPeopleInNoGroup(null, PersonSortOrder.LastName).Single();
            Assert.Null(able.GetGroup());
            Assert.Equal("111", able[PersonField.PersonalPhone1]);
            Assert.Equal("333", able[PersonField.BusinessPhone]);
            PersonRecord baker = mugFile.GetPeopleInGroup("C", null, PersonSortOrder.LastName).Single();
            Assert.Equal("C", baker.GetGroup());
            Assert.Equal("222", baker[PersonField.PersonalPhone1]);
        }

        [Fact]
        public void ExportAllWritesFieldColumnsAndOnePicturePerPersonWithOne()
        {
            MugFile mugFile = new MugFile();
            PersonRecord smith = new PersonRecord { ID = mugFile.GetAndIncrementNextItemID(), CombinedName = "John Smith" };
            // Only Smith gets a picture, so exactly one picture file is expected in the export
            // folder.
            smith[PersonField.Picture] = MugFile.GetPictureFileContents(WritePicture("p.png"));
            mugFile.AddPerson(smith);
            PersonRecord jones = new PersonRecord { ID = mugFile.GetAndIncrementNextItemID(), CombinedName = "Mary Jones" };
            // The embedded double quotes must be escaped in the CSV for the row to parse back to
            // the same text.
            jones[PersonField.BusinessAddress] = "2 \"Old Mill\" Rd";
            mugFile.AddPerson(jones);
            string csv = Path.Combine(_folder, "out.csv");
            // An earlier export's picture folder, with a subfolder put into it
            WritePicture("out_pictures/old/old.png");

            mugFile.ExportAll(csv);

            string[] lines = File.ReadAllLines(csv);
            string[] header = MugFile.GetCsvColumnValues(lines[0]);
            Assert.DoesNotContain("None", header);
            Assert.Contains("First Name", header);
            // The file holds the header plus one row for each of the two people.
            Assert.Equal(3, lines.Length);
            // The picture file is named after the combined name and given a .jpg extension,
            // although the source file name ended in .png.
            Assert.Equal(new[] { "John Smith.jpg" }, Directory.GetFileSystemEntries(Path.Combine(_folder, "out_pictures")).Select(Path.GetFileName).ToArray());
            // TextFieldParser reads the file independently of MugFile's own GetCsvColumnValues, so
            // the quoting is checked against a standard CSV reader.
            using (TextFieldParser parser = new TextFieldParser(csv) { Delimiters = new[] { "," }, HasFieldsEnclosedInQuotes = true })
            {
                parser.ReadFields();
                string[] jonesRow = parser.ReadFields();
                // Jones's row must have one field for every header column, including the fields
                // she leaves empty.
                Assert.Equal(header.Length, jonesRow.Length);
                Assert.Contains("2 \"Old Mill\" Rd", jonesRow);
            }
        }

        [Fact]
        public void RenamedAndDeletedUnmatchedPicturesAreSaved()
        {
            WritePicture("one.png");
            WritePicture("two.png");
            MugFile mugFile = new MugFile();
            mugFile.ImportPictures(_folder, false, false);
            UnmatchedPictureRecord[] pictures = mugFile.GetAllUnmatchedPics().ToArray();
            // One picture is renamed and the other deleted; both changes must reach the saved
            // file.
            pictures[0].Name = "Smith, John";
            pictures[1].Delete();

            mugFile = SaveAndReopen(mugFile);

            Assert.Equal(new[] { "Smith, John" }, mugFile.GetAllUnmatchedPics().Select(p => p.Name).ToArray());
        }
    }
}
