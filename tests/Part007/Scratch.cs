using System.Windows.Forms;
using JalveVex.Reporting.Designer;
using Xunit;
namespace CYVETO.Tests.Part007
{
    public class Scratch
    {
        [Fact]
        public void Look()
        {
            var form = new DesignerForm();
            form.Designer.AttachDocument("/tmp/view/osoby.rst", SampleReport.Template());
            form.Show();
            for (int i = 0; i < 20; i++) Application.DoEvents();
            var bmp = new System.Drawing.Bitmap(form.Width, form.Height);
            form.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, form.Width, form.Height));
            bmp.Save("/tmp/view/designer.png", System.Drawing.Imaging.ImageFormat.Png);
            form.Close();
        }
    }
}
