using System;

namespace MugShots
{
    /// <summary>
    /// A record in the MugFile of a picture that no person has yet
    /// </summary>
    public class UnmatchedPictureRecord : IMugItemRecord
    {
        private string _name;

        /// <summary>
        /// An event fired when this picture's name changes
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// An event fired when this picture is deleted
        /// </summary>
        public event EventHandler PictureDeleted;

        /// <summary>
        /// An event that is fired when this picture's Group changes
        /// </summary>
        public event EventHandler<GroupChangedEventArgs> GroupChanged;

        /// <summary>
        /// The ID of this record
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// The picture file's contents, in Base64
        /// </summary>
        public string PictureContents { get; set; }

        /// <summary>
        /// The group this picture is in; null for no group
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// The picture's name. DataChanged fires only on a real change.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                string oldValue = _name;
                _name = value;

                if (!string.Equals(oldValue, value, StringComparison.Ordinal) && DataChanged != null)
                {
                    DataChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Delete this record
        /// </summary>
        public void Delete()
        {
            // Only raises PictureDeleted. Removing the record is left to the handlers.
            if (PictureDeleted != null)
            {
                PictureDeleted(this, null);
            }
        }

        /// <summary>
        /// Get a reporting name for this record
        /// </summary>
        public string GetName()
        {
            return Name;
        }

        /// <summary>
        /// Get the Group for this picture
        /// </summary>
        public string GetGroup()
        {
            return Group;
        }

        /// <summary>
        /// Move this picture from its current group to a new group
        /// </summary>
        public void MoveToGroup(string newGroup)
        {
            if (GroupChanged != null)
            {
                GroupChangedEventArgs args = new GroupChangedEventArgs();
                args.PreviousGroup = Group;
                args.NewGroup = newGroup;
                GroupChanged(this, args);
            }

            Group = newGroup;
        }
    }
}
