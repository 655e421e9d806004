/*
 * Drives the report designer through a shown form. It attaches the sample template under a random
 * temp file name and copies the Title control into PageHeader1. It checks that undo and redo move
 * the header's control count between 1 and 2. After saving, the file is deserialized with
 * XmlSerializationManager and must contain a control named TextBox1.
 */
using System.IO;
using System.Windows.Forms;
using JalveVex.Basics.Serialization;
using JalveVex.Reporting.Designer;
using JalveVex.Reporting.DOM;
using Xunit;

namespace CYVETO.Tests.Part007
{
    /// <summary>
    /// Tests in this collection are not run in parallel with other collections, since they show
    /// real windows and pump messages.
    /// </summary>
    [CollectionDefinition("Part007 WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    [Collection("Part007 WinForms")]
    public class DesignerTests
    {
        [Fact]
        public void PastedControlCanBeUndoneRedoneAndSavedWithTheTemplate()
        {
            string file = Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName() + ".rst");
            using (var form = new DesignerForm())
            {
                ReportDesigner designer = form.Designer;
                designer.AttachDocument(file, SampleReport.Template());
                form.Show();
                // Lets the form handle pending window messages before the designer is driven.
                Application.DoEvents();
                var header = (PageHeader)designer.Document.ControlByName("PageHeader1");
                designer.Selection.Select(designer.Document.ControlByName("Title"));
                designer.Copy();
                designer.Selection.Select(header);
                designer.Paste();
                // The header held one control before the paste.
                Assert.Equal(2, header.Controls.Count);
                designer.Undo();
                Assert.Equal(1, header.Controls.Count);
                designer.Redo();
                Assert.Equal(2, header.Controls.Count);
                designer.SaveTemplate(file);
                Assert.True(designer.SaveChanges);
                form.Close();
            }
            var saved = (Document)new XmlSerializationManager().DeSerialize(file);
            Assert.NotNull(saved.ControlByName("TextBox1"));
        }
    }
}
