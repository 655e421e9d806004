// Stand-in for the TWAIN scanner component: the preview of one scanned document.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ScannerComponent
{
    /// <summary>
    /// Shows the scanned pages and holds them joined in one TIFF file (joinedTiffPath).
    /// Dispose deletes that temporary file.
    /// </summary>
    public class ImageEditor : PictureBox
    {
        public string joinedTiffPath;

        public ImageEditor(Image page, string tiffPath)
        {
            joinedTiffPath = tiffPath;
            SizeMode = PictureBoxSizeMode.Zoom;
            Image = page;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Image != null)
                {
                    Image.Dispose();
                    Image = null;
                }
                if (joinedTiffPath != null && File.Exists(joinedTiffPath))
                {
                    try { File.Delete(joinedTiffPath); } catch (IOException) { }
                }
                joinedTiffPath = null;
                if (Parent != null)
                    Parent.Controls.Remove(this);
            }
            base.Dispose(disposing);
        }
    }
}
