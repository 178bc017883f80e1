using System.Collections.Generic;

namespace MugShots
{
    /// <summary>
    /// Static info about a person field
    /// </summary>
    public class PersonFieldInfo
    {
        /// <summary>
        /// Field should be a defined PersonField value. For any other value, Enum.GetName gives a
        /// null Name and DisplayName then throws.
        /// </summary>
        private PersonField _field;

        /// <summary>
        /// This field without spaces
        /// </summary>
        public string Name;

        /// <summary>
        /// This field with spaces whereever they should be
        /// </summary>
        private string _displayName;

        /// <summary>
        /// Constructor
        /// </summary>
        public PersonFieldInfo(PersonField field)
        {
            this.Field = field;
        }

        /// <summary>
        /// The person field being described
        /// </summary>
        public PersonField Field
        {
            get { return _field; }
            set
            {
                _field = value;
                // Clearing the cache makes DisplayName rebuild from the new Name.
                _displayName = null;
                Name = System.Enum.GetName(typeof(PersonField), _field);
            }
        }

        /// <summary>
        /// The name of this field, with spaces between words
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(_displayName))
                {
                    List<char> chars = new List<char>();

                    for (int i = 0; i < Name.Length; i++)
                    {
                        if (i > 0)
                        {
                            // Capitalized letters and numbers start new words
                            if (char.IsUpper(Name[i]) || char.IsDigit(Name[i]))
                            {
                                chars.Add(' ');
                            }
                        }

                        // Put our own character in there
                        chars.Add(Name[i]);
                    }

                    _displayName = new string(chars.ToArray());
                }

                return _displayName;
            }
        }
    }

    /// <summary>
    /// Utility for person field info
    /// </summary>
    public static class AllPersonFields
    {
        /// <summary>
        /// Built once when the type is first used, with one entry per PersonField value in
        /// Enum.GetValues order. Every caller gets the same array, so changing an entry affects all
        /// of them.
        /// </summary>
        private static readonly PersonFieldInfo[] _personFields = CreateAllFieldInfo();

        /// <summary>
        /// All our person fields
        /// </summary>
        public static PersonFieldInfo[] PersonFields
        {
            get { return _personFields; }
        }

        /// <summary>
        /// Create an array of all our field info
        /// </summary>
        private static PersonFieldInfo[] CreateAllFieldInfo()
        {
            List<PersonFieldInfo> fields = new List<PersonFieldInfo>();

            PersonField[] allFields = (PersonField[])System.Enum.GetValues(typeof(PersonField));

            foreach (PersonField f in allFields)
            {
                fields.Add(new PersonFieldInfo(f));
            }

            return fields.ToArray();
        }
    }
}
