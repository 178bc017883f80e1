using System;

namespace MugShots
{
    /// <summary>
    /// Enum containing each of the report types
    /// </summary>
    public enum ReportType
    {
        PictureDirectory = 0,
        ListDirectory = 1,
        CondensedPictureDirectory = 2
    }

    /// <summary>
    /// Steps of the new-project wizard, in the order their numeric values give, from choosing the
    /// import file to reporting picture matches.
    /// </summary>
    public enum NewProjectStep
    {
        SelectImportFile = 0,
        MapColumns = 1,
        FindPictures = 2,
        ReportMatches = 3,
    }

    /// <summary>
    /// Tells whether picture data is a file path or the image contents encoded as Base64 text.
    /// </summary>
    public enum PictureDataType
    {
        FilePath = 0,
        PictureContentsInBase64 = 1
    }

    /// <summary>
    /// Field in the "Person" members that can be assigned to picture directories
    /// </summary>
    public enum PictureDirectoryField
    {
        /// <summary>
        /// Blank is zero, so an unset field defaults to showing nothing.
        /// </summary>
        Blank = 0,
        PersonalPhone1 = 1,
        PersonalPhone2 = 2,
        BusinessPhone = 3,
        PersonalEmail = 4,
        BusinessEmail = 5,
        HomeAddress = 6,
        MailingAddress = 7,
        BusinessAddress = 8,
        Birthday = 9,
        
    }
    /// <summary>
    /// Field in the "Person" structure (found in clsCommon) -- used to identify columns in an import file
    /// </summary>
    public enum PersonField
    {
        /// <summary>
        /// These values identify import-file columns; CombinedName holds a whole name in one
        /// column. None marks a column that is not imported.
        /// </summary>
        None = -1,
        Group = 0,
        FirstName = 1,
        LastName = 2,
        CombinedName = 3,
        BusinessAddress = 4,
        HomeAddress = 5,
        MailingAddress = 6,
        BusinessPhone = 7,
        PersonalPhone1 = 8,
        PersonalPhone2 = 9,
        BusinessEmail = 10,
        PersonalEmail = 11,
        Birthday = 12,
        Picture = 13,
    }
    public enum GroupSelection
    {
        /// <summary>
        /// Picks which people a directory includes: everyone, all groups, only people without a
        /// group, or a single group.
        /// </summary>
        AllPeople = 0,
        AllGroups = 1,
        NoGroup = 2,
        Group = 3,
    }
    public enum CombinedNameFormat
    {
        LastCommaFirst,
        FirstSpaceLast,
    }

    public enum ImageFileNameFormat
    {
        LastCommaFirst,
        FirstSpaceLast,
        /// <summary>
        /// None means no name-based image file name is used.
        /// </summary>
        None
    }
    public enum ListDirectoryAddressType
    {
        HomeAddress = 0,
        MailingAddress = 1,
        BusinessAddress = 2
    }
    public enum ListDirectoryPhoneType
    {
        PersonalPhone1 = 0,
        PersonalPhone2 = 1,
        BusinessPhone = 2
    }
    
    public enum PersonSortOrder
    {
        FirstName,
        LastName
    }
}
