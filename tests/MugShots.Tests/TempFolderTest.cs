using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MugShots.Tests
{
    /// <summary>
    /// Tests that work in a temporary folder of their own, deleted after each test
    /// </summary>
    public abstract class TempFolderTest : IDisposable
    {
        protected readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected TempFolderTest()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Writes a small picture at a path inside the folder and returns its full path
        /// </summary>
        protected string WritePicture(string relativePath)
        {
            string path = Path.Combine(_folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        protected MugFile SaveAndReopen(MugFile mugFile)
        {
            string path = Path.Combine(_folder, "project.mug");
            mugFile.Save(path);
            return new MugFile(path);
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
