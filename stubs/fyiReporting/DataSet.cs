// Stands in for the fyiReporting reporting library that ReportForm uses; it renders reports
// plainly, as lines of text.
using System.Data;

namespace fyiReporting.RDL
{
    /// <summary>
    /// One of the layout's DataSet elements. The program supplies its rows; nothing is queried.
    /// </summary>
    public class DataSet
    {
        /// <summary>
        /// The rows given to SetData, or null before that.
        /// </summary>
        internal DataTable Table { get; private set; }

        /// <summary>
        /// Supplies the rows the report lays out at the next Rebuild.
        /// </summary>
        public void SetData(DataTable table)
        {
            Table = table;
        }
    }
}
