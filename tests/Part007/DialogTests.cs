/*
 * Creates each named dialog from the reporting library's assembly by reflection, shows it, pumps
 * messages, checks that it is visible and closes it. The extra inline arguments choose the
 * constructor: none, a single null, or a null followed by an ObjectPointer.
 */
using System;
using System.Windows.Forms;
using JalveVex.Reporting.Components;
using Xunit;

namespace CYVETO.Tests.Part007
{
    [Collection("Part007 WinForms")]
    public class DialogTests
    {
        /// <summary>The library's dialogs open (their resources are there) and close.</summary>
        [Theory]
        [InlineData("JalveVex.Basics.Text.Design.FormatForm")]
        [InlineData("JalveVex.Reporting.Components.Design.ObjectPointerCollectionEditorForm")]
        [InlineData("JalveVex.Reporting.Components.Internal.ScriptErrorsList")]
        [InlineData("JalveVex.Reporting.Components.Internal.RenderProgressForm")]
        [InlineData("JalveVex.Reporting.Components.Internal.ExceptionDialog")]
        [InlineData("JalveVex.Reporting.Components.Design.AboutForm")]
        [InlineData("JalveVex.Reporting.DOM.Design.RichTextEditorForm")]
        [InlineData("JalveVex.Reporting.DOM.Design.ScriptEditorForm", null)]
        [InlineData("JalveVex.Reporting.Components.Design.EditObjectNameForm", null, "pointer")]
        public void DialogOpens(string typeName, params object[] args)
        {
            Type type = typeof(ReportGenerator).Assembly.GetType(typeName, true);
            // A lone null inline argument can arrive as a null args array, so it is turned back
            // into one null argument.
            if (args == null)
                args = new object[] { null };
            // In the two-argument case, the placeholder text "pointer" is replaced by an
            // ObjectPointer named Data that holds no object, while the first argument stays null.
            if (args.Length == 2)
                args[1] = new ObjectPointer("Data", null);
            // Non-public binding flags are included so that constructors which are not public are
            // found as well.
            using (var form = (Form)Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, args, null))
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                form.Close();
            }
        }
    }
}
