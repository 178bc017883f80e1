using System.Collections.Generic;

namespace MugShots
{
    /// <summary>
    /// How the columns of an import file map to person fields
    /// </summary>
    public class CsvColumnMapping
    {
        private Dictionary<int, PersonField> _columns = new Dictionary<int, PersonField>();

        /// <summary>
        /// True when the file's first line holds column names, not a person
        /// </summary>
        public bool ContainsHeaderRow;

        /// <summary>
        /// How a CombinedName column is split into first and last name
        /// </summary>
        public CombinedNameFormat CombinedNameFormat;

        /// <summary>
        /// Whether a Picture column holds file paths or Base64 contents
        /// </summary>
        public PictureDataType PictureDataType;

        /// <summary>
        /// The field of a column; None for a column that is not imported
        /// </summary>
        public PersonField this[int column]
        {
            get { return _columns.ContainsKey(column) ? _columns[column] : PersonField.None; }
            set { _columns[column] = value; }
        }

        /// <summary>
        /// Whether a column is imported into a field
        /// </summary>
        public bool ColumnIsMapped(int column)
        {
            return this[column] != PersonField.None;
        }
    }
}
