/*
 * Holds the choices ReportForm sends as report parameters: five field picks for the picture
 * directory, and phone and address kinds for the list directory.
 */
namespace MugShots
{
    public class ReportOptions
    {
        public PictureDirectoryField PictureDirectoryField1;
        public PictureDirectoryField PictureDirectoryField2;
        public PictureDirectoryField PictureDirectoryField3;
        public PictureDirectoryField PictureDirectoryField4;
        public PictureDirectoryField PictureDirectoryField5;

        public ListDirectoryPhoneType ListDirectoryPhone;
        public ListDirectoryAddressType ListDirectoryAddress;
    }
}
