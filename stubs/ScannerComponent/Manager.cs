// Stand-in for the TWAIN scanner component. No TWAIN driver or device exists here, so the
// "source" is an image file the user picks; the page is written out as a TIFF exactly as a
// scan would be, so the forms that use the component run unchanged.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ScannerComponent
{
    /// <summary>Scanner tool bar: picks the source, scans and hands over the scanned document.</summary>
    public class Manager : UserControl
    {
        private readonly Button btnScan = new Button();
        private readonly Label lblSource = new Label();
        private string lastSelectedSource = "";

        public event ActivityChange StartBackgroundActivity;
        public event ActivityChange StopBackgroundActivity;
        public event DocumentScanned DocumentScanned;

        public bool HideUI { get; set; }
        public ScannerSetting Setting { get; set; } = new ScannerSetting();
        public ImageEditor ActiveScannedImage { get; private set; }

        public Manager()
        {
            btnScan.Text = "Skenovat";
            btnScan.Location = new Point(4, 4);
            btnScan.Click += (s, e) => Scan();
            lblSource.Location = new Point(90, 8);
            lblSource.AutoSize = true;
            Controls.Add(btnScan);
            Controls.Add(lblSource);
        }

        public string GetLastSelectedSource()
        {
            return lastSelectedSource;
        }

        /// <summary>Takes the source by name when it exists (here: an image file path).</summary>
        public bool TrySelectPreferredSource(string source)
        {
            if (string.IsNullOrEmpty(source) || !File.Exists(source))
                return false;
            lastSelectedSource = source;
            lblSource.Text = source;
            return true;
        }

        /// <summary>Scans one document from the selected source into a temporary TIFF.</summary>
        public void Scan()
        {
            if (!File.Exists(lastSelectedSource))
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "Obrázky|*.tif;*.tiff;*.png;*.jpg;*.bmp";
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return;
                    TrySelectPreferredSource(dlg.FileName);
                }
            }
            StartBackgroundActivity?.Invoke();
            try
            {
                ScanFrom(lastSelectedSource);
            }
            finally
            {
                StopBackgroundActivity?.Invoke();
            }
        }

        /// <summary>Reads the page of the source and makes it the active scanned document.</summary>
        public ImageEditor ScanFrom(string source)
        {
            string tiff = Path.Combine(Path.GetTempPath(), "scan_" + Guid.NewGuid().ToString("N") + ".tif");
            Image page;
            using (Image src = Image.FromFile(source))
                page = new Bitmap(src);
            page.Save(tiff, ImageFormat.Tiff);
            if (ActiveScannedImage != null)
                ActiveScannedImage.Dispose();
            ActiveScannedImage = new ImageEditor(page, tiff);
            DocumentScanned?.Invoke(ActiveScannedImage);
            return ActiveScannedImage;
        }
    }
}
