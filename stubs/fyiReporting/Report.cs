// Stands in for the fyiReporting reporting library that ReportForm uses; it renders reports
// plainly, as lines of text.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace fyiReporting.RDL
{
    /// <summary>
    /// A report read from an RDL layout. Of the layout, only the data sets, the page size, the
    /// body's grouping and sorting, and the fields its Textbox values show are used.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Space left blank at each page edge, in points.
        /// </summary>
        internal const float Margin = 36;

        /// <summary>
        /// Distance from one text line to the next, in points.
        /// </summary>
        internal const float LineHeight = 14;

        // Matches Fields!Name.Value, and Fields(Parameters!Name.Value).Value where a parameter
        // holds the field's name.
        private static readonly Regex _fieldReference = new Regex(@"Fields(?:!(?<field>\w+)|\(Parameters!(?<parameter>\w+)\.Value\))\.Value");

        private XElement _body;
        private XNamespace _ns;
        private Dictionary<string, DataSet> _dataSets = new Dictionary<string, DataSet>();

        /// <summary>
        /// Reads the layout; text that is not well-formed XML throws here.
        /// </summary>
        internal Report(string rdl)
        {
            XElement layout = XElement.Parse(rdl);
            _ns = layout.Name.Namespace;
            _body = layout.Element(_ns + "Body");
            foreach (XElement dataSet in layout.Elements(_ns + "DataSets").Elements(_ns + "DataSet"))
            {
                _dataSets.Add((string)dataSet.Attribute("Name"), new DataSet());
            }
            ParameterNames = layout.Elements(_ns + "ReportParameters").Elements(_ns + "ReportParameter").Select(parameter => (string)parameter.Attribute("Name")).ToList();
            PageWidth = ToPoints((string)layout.Element(_ns + "PageWidth"));
            PageHeight = ToPoints((string)layout.Element(_ns + "PageHeight"));
        }

        /// <summary>
        /// The layout's data sets by name.
        /// </summary>
        public IDictionary<string, DataSet> DataSets
        {
            get { return _dataSets; }
        }

        /// <summary>
        /// The names of the layout's report parameters.
        /// </summary>
        internal ICollection<string> ParameterNames { get; private set; }

        /// <summary>
        /// The layout's page width, in points.
        /// </summary>
        internal float PageWidth { get; private set; }

        /// <summary>
        /// The layout's page height, in points.
        /// </summary>
        internal float PageHeight { get; private set; }

        /// <summary>
        /// Lays the report out as pages of text lines: the Title parameter, then one line per data
        /// row, with a heading line each time the body's group value changes.
        /// </summary>
        internal List<string[]> LayOut(IDictionary<string, string> parameters)
        {
            DataTable table = _dataSets[(string)_body.Descendants(_ns + "DataSetName").First()].Table;
            string groupColumn = FieldName(_body.Descendants(_ns + "GroupExpression").FirstOrDefault());

            // The group's own value is its heading, so row lines leave it out. A column named
            // through a parameter is shown only if the table has it, so "Blank" shows nothing.
            List<string[]> textboxColumns = _body.Descendants(_ns + "Textbox")
                .Select(textbox => _fieldReference.Matches((string)textbox.Element(_ns + "Value")).Cast<Match>()
                    .Select(match => match.Groups["field"].Success ? match.Groups["field"].Value : parameters[match.Groups["parameter"].Value])
                    .Where(column => (column != groupColumn) && table.Columns.Contains(column))
                    .ToArray())
                .ToList();

            // Sorting by the last key first gives the right order because OrderBy is stable.
            IEnumerable<DataRow> rows = table.Rows.Cast<DataRow>();
            foreach (XElement sortExpression in _body.Descendants(_ns + "SortExpression").Reverse())
            {
                string column = FieldName(sortExpression);
                rows = rows.OrderBy(row => row[column]);
            }

            List<string> lines = new List<string>();
            lines.Add(parameters["Title"]);
            object group = null;
            foreach (DataRow row in rows)
            {
                if ((groupColumn != null) && !row[groupColumn].Equals(group))
                {
                    group = row[groupColumn];
                    lines.Add(group.ToString());
                }
                // Images are not Textboxes, so the Base64 Picture column never gets into the text.
                IEnumerable<string> texts = textboxColumns
                    .Select(columns => string.Join(" ", columns.Select(column => row[column].ToString()).Where(value => value.Length > 0)))
                    .Where(text => text.Length > 0);
                lines.Add(string.Join("  ", texts));
            }

            int linesPerPage = (int)((PageHeight - 2 * Margin) / LineHeight);
            List<string[]> pages = new List<string[]>();
            for (int first = 0; first < lines.Count; first += linesPerPage)
            {
                pages.Add(lines.Skip(first).Take(linesPerPage).ToArray());
            }
            return pages;
        }

        /// <summary>
        /// The field an expression such as "=Fields!GroupName.Value" names, or null for no expression.
        /// </summary>
        private static string FieldName(XElement expression)
        {
            return (expression == null) ? null : _fieldReference.Match(expression.Value).Groups["field"].Value;
        }

        /// <summary>
        /// Converts an RDL size such as "8.5in" or "21cm" to points.
        /// </summary>
        private static float ToPoints(string size)
        {
            float number = float.Parse(size.Substring(0, size.Length - 2), CultureInfo.InvariantCulture);
            switch (size.Substring(size.Length - 2))
            {
                case "in": return number * 72;
                case "cm": return number * 72 / 2.54f;
                case "mm": return number * 72 / 25.4f;
                default: return number; // "pt"
            }
        }
    }
}
