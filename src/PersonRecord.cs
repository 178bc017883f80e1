using System;
using System.Collections.Generic;

namespace MugShots
{
    /// <summary>
    /// Event args for when a person's Group changes
    /// </summary>
    public class GroupChangedEventArgs : EventArgs
    {
        public string PreviousGroup;
        public string NewGroup;
    }

    /// <summary>
    /// A record in the MugFile of a person
    /// </summary>
    public class PersonRecord : IMugItemRecord
    {
        /// <summary>
        /// A field is stored only when it has a non-empty value. An absent field reads as null,
        /// never as an empty string.
        /// </summary>
        private int _id;
        private Dictionary<PersonField, string> _fields = new Dictionary<PersonField,string>();

        // Used to avoid firing DataChanged events while we're doing internal stuff
        private bool _suppressDataChangedEvent;

        /// <summary>
        /// An event fired when this object's data changes
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// An event fired when this person is deleted
        /// </summary>
        public event EventHandler PersonDeleted;

        /// <summary>
        /// An event that is fired when this person's Group changes
        /// </summary>
        public event EventHandler<GroupChangedEventArgs> GroupChanged;

        /// <summary>
        /// The ID of this record
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// One of this person's fields
        /// </summary>
        public string this[PersonField field]
        {
            get
            {
                string result = null;

                if (_fields.ContainsKey(field))
                {
                    result = _fields[field];
                }

                return result;
            }

            set
            {
                // Setting null or empty removes the field. DataChanged fires only if the field was
                // there.
                if (String.IsNullOrEmpty(value))
                {
                    // If nothing is being set, remove this key
                    if (_fields.ContainsKey(field))
                    {
                        _fields.Remove(field);

                        // Raise this event
                        if (DataChanged != null && !_suppressDataChangedEvent)
                        {
                            DataChanged(this, null);
                        }
                    }
                }
                else
                {
                    string oldValue = null;

                    if (_fields.ContainsKey(field))
                    {
                        oldValue = _fields[field];
                    }

                    _fields[field] = value;

                    // Fires only on a real change, compared ordinally: "smith" to "Smith" raises
                    // DataChanged, while setting the same text again does not.
                    if (oldValue == null || !oldValue.Equals(value, StringComparison.Ordinal))
                    {
                        // Raise this event
                        if (DataChanged != null && !_suppressDataChangedEvent)
                        {
                            DataChanged(this, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get one of this person's field, as a nonnull string (empty string if our value is null)
        /// </summary>
        public string GetNonNullField(PersonField field)
        {
            return this[field] ?? String.Empty;
        }

        /// <summary>
        /// A person's name
        /// </summary>
        public string CombinedName
        {
            get { return MugFile.CombineName(this[PersonField.FirstName], this[PersonField.LastName]); }
            set
            {
                // Words beyond the first two are ignored, and missing ones clear the field. Each
                // name part is set separately, so this can raise DataChanged twice.
                string[] tokens = MugFile.SplitName(value);
                if (tokens.Length >= 1)
                {
                    this[PersonField.FirstName] = tokens[0];
                }
                else
                {
                    this[PersonField.FirstName] = null;
                }
                if (tokens.Length >= 2)
                {
                    this[PersonField.LastName] = tokens[1];
                }
                else
                {
                    this[PersonField.LastName] = null;
                }
            }
        }

        /// <summary>
        /// A person's picture
        /// </summary>
        public System.Drawing.Bitmap Picture
        {
            get
            {
                System.Drawing.Bitmap result;

                // Use a default picture if this person doesn't have a picture
                if (String.IsNullOrEmpty(this[PersonField.Picture]))
                {
                    result = Properties.Resources.NoPicture;
                }
                else
                {
                    result = DecodePicture(this[PersonField.Picture]);
                }

                return result;
            }
        }

        /// <summary>
        /// A picture from its file contents in Base64
        /// </summary>
        internal static System.Drawing.Bitmap DecodePicture(string contents)
        {
            System.Drawing.Bitmap result;

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(Convert.FromBase64String(contents)))
            {
                // A Bitmap read from a stream needs that stream kept open. Copying it lets
                // the stream be disposed, and the caller owns the copy.
                using (System.Drawing.Bitmap decoded = new System.Drawing.Bitmap(stream))
                {
                    result = new System.Drawing.Bitmap(decoded);
                }
            }

            return result;
        }

        /// <summary>
        /// Get the bytes of a person's picture file
        /// </summary>
        public byte[] PictureBytes
        {
            get
            {
                byte[] result;

                // Use no bytes if this person doesn't have a picture
                if (String.IsNullOrEmpty(this[PersonField.Picture]))
                {
                    result = new byte[0];
                }
                else
                {
                    result = Convert.FromBase64String(this[PersonField.Picture]);
                }

                return result;
            }
        }

        /// <summary>
        /// Delete this record
        /// </summary>
        public void Delete()
        {
            // Only raises PersonDeleted. Removing the record is left to the handlers.
            if (PersonDeleted != null)
            {
                PersonDeleted(this, null);
            }
        }

        /// <summary>
        /// Get a reporting name for this record
        /// </summary>
        public string GetName()
        {
            return CombinedName;
        }

        /// <summary>
        /// Get the Group for this person
        /// </summary>
        public string GetGroup()
        {
            return this[PersonField.Group];
        }

        /// <summary>
        /// Move this person from its current group to a new group
        /// </summary>
        /// <param name="newGroup"></param>
        public void MoveToGroup(string newGroup)
        {
            // DataChanged is held back for the whole move, including changes made by GroupChanged
            // handlers. The finally block resets the flag even if a handler throws.
            _suppressDataChangedEvent = true;
            try
            {
                // Do notifications
                if (GroupChanged != null)
                {
                    GroupChangedEventArgs args = new GroupChangedEventArgs();
                    args.PreviousGroup = this[PersonField.Group];
                    args.NewGroup = newGroup;
                    GroupChanged(this, args);
                }

                // Do the actual changing
                this[PersonField.Group] = newGroup;

            }
            finally
            {
                _suppressDataChangedEvent = false;
            }
        }
    }
}
