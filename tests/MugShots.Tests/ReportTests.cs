/*
 * Renders each report type through ReportForm and compares the text of every page line by line.
 * LoadReport sets the form's MugFile and ReportType, invokes the private ReportForm_Load handler,
 * and returns the private rdlViewer1 field. PageLines flattens the viewer's private _pages list of
 * line arrays into one array. CreateMugFile builds a shared project of four people. The PDF test
 * adds sixty more people to force a second page, then checks the saved file with the pdftotext
 * command-line tool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using fyiReporting.RdlViewer;
using Xunit;

namespace MugShots.Tests
{
    public class ReportTests
    {
        private static MugFile CreateMugFile()
        {
            // Zeta sorts before Alpha by GroupSortOrder; Di Ray has no group and is left out.
            MugFile mugFile = new MugFile();
            // The title mixes &, = and parentheses, and every report is expected to print it
            // exactly.
            mugFile.Title = "Club & Friends = Family (2024)";
            AddPerson(mugFile, "Alpha", "Ann", "Lee", "555-0101", "1 Elm St", null);
            AddPerson(mugFile, "Alpha", "Bo", "Diaz", "555-0102", null, null);
            AddPerson(mugFile, "Zeta", "Cy", "Young", "555-0103", null, "May 5");
            AddPerson(mugFile, null, "Di", "Ray", "555-0104", null, null);
            // The same name is passed as old and new, so only the sort value changes: Zeta gets 1
            // and Alpha gets 2.
            mugFile.UpdateGroup("Zeta", "Zeta", 1);
            mugFile.UpdateGroup("Alpha", "Alpha", 2);
            return mugFile;
        }

        private static void AddPerson(MugFile mugFile, string group, string first, string last, string phone, string homeAddress, string birthday)
        {
            PersonRecord person = new PersonRecord();
            person.ID = mugFile.GetAndIncrementNextItemID();
            person[PersonField.Group] = group;
            person[PersonField.FirstName] = first;
            person[PersonField.LastName] = last;
            person[PersonField.PersonalPhone1] = phone;
            person[PersonField.HomeAddress] = homeAddress;
            person[PersonField.Birthday] = birthday;
            mugFile.AddPerson(person);
        }

        /// <summary>
        /// Opens the report the way the Reports menu does and raises its Load.
        /// </summary>
        private static RdlViewer LoadReport(ReportForm form, MugFile mugFile, ReportType reportType)
        {
            // Both properties must be set before the Load handler runs, because the handler is
            // what builds the report.
            form.MugFile = mugFile;
            form.ReportType = reportType;
            typeof(ReportForm).GetMethod("ReportForm_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            return Viewer(form);
        }

        private static RdlViewer Viewer(ReportForm form)
        {
            return (RdlViewer)typeof(ReportForm).GetField("rdlViewer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string[] PageLines(RdlViewer viewer)
        {
            // Each page is an array of lines, and SelectMany joins the pages in order.
            List<string[]> pages = (List<string[]>)typeof(RdlViewer).GetField("_pages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
            return pages.SelectMany(page => page).ToArray();
        }

        private static void AssertReportLines(ReportType reportType, params string[] expected)
        {
            using (ReportForm form = new ReportForm())
            {
                RdlViewer viewer = LoadReport(form, CreateMugFile(), reportType);
                Assert.Equal(expected, PageLines(viewer));
            }
        }

        [Fact]
        public void PictureDirectoryShowsTheChosenFieldsOfGroupedPeopleInGroupOrder()
        {
            // The default options pick PersonalPhone1, PersonalEmail, HomeAddress, Blank, Birthday.
            AssertReportLines(ReportType.PictureDirectory,
                "Club & Friends = Family (2024)",
                "Zeta", "Cy Young  555-0103  May 5",
                "Alpha", "Ann Lee  555-0101  1 Elm St", "Bo Diaz  555-0102");
        }

        [Fact]
        public void ListDirectoryShowsTheChosenPhoneAndAddress()
        {
            MugFile mugFile = CreateMugFile();
            ReportOptions options = mugFile.ReportOptions;
            // The options are read, changed, and assigned back to mugFile.ReportOptions instead of
            // being edited in place.
            options.ListDirectoryPhone = ListDirectoryPhoneType.BusinessPhone;
            mugFile.ReportOptions = options;

            using (ReportForm form = new ReportForm())
            {
                RdlViewer viewer = LoadReport(form, mugFile, ReportType.ListDirectory);
                // No one has a business phone, so names appear alone except for Ann, whose home
                // address follows.
                Assert.Equal(new[] { "Club & Friends = Family (2024)", "Zeta", "Cy Young", "Alpha", "Ann Lee  1 Elm St", "Bo Diaz" }, PageLines(viewer));
            }
        }

        [Fact]
        public void CondensedPictureDirectoryShowsNamesOnly()
        {
            AssertReportLines(ReportType.CondensedPictureDirectory,
                "Club & Friends = Family (2024)", "Zeta", "Cy Young", "Alpha", "Ann Lee", "Bo Diaz");
        }

        [Fact]
        public void PdfExportHoldsEveryPage()
        {
            MugFile mugFile = CreateMugFile();
            // Sixty extra people in Alpha push the condensed directory onto a second page, which
            // PageCount confirms.
            for (int i = 0; i < 60; i++)
            {
                AddPerson(mugFile, "Alpha", "Extra", "Person" + i, null, null, null);
            }
            // The unique name keeps separate runs from colliding, and the finally block deletes
            // the file even when an assert fails.
            string pdf = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid() + ".pdf");
            try
            {
                using (ReportForm form = new ReportForm())
                {
                    RdlViewer viewer = LoadReport(form, mugFile, ReportType.CondensedPictureDirectory);
                    Assert.Equal(2, viewer.PageCount);
                    viewer.SaveAs(pdf, "pdf");
                }

                // A PDF file starts with the ASCII bytes "%PDF".
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
                Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                });
                string text = pdftotext.StandardOutput.ReadToEnd();
                string errors = pdftotext.StandardError.ReadToEnd();
                pdftotext.WaitForExit();

                // pdftotext complains on stderr about a broken cross-reference table.
                Assert.Equal("", errors);
                // pdftotext ends each page with a form feed, so splitting on '\f' gives one more
                // piece than there are pages.
                Assert.Equal(2, text.Split('\f').Length - 1);
                Assert.Contains("Club & Friends = Family (2024)", text);
                Assert.Contains("Cy Young", text);
                // Finding one of the added people shows that the extra rows reached the PDF text.
                Assert.Contains("Extra Person59", text);
            }
            finally
            {
                File.Delete(pdf);
            }
        }
    }
}
