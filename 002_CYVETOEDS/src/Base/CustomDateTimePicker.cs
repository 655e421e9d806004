/*
 * A date picker that shows short dates and sends key messages straight to ProcessKeyEventArgs,
 * skipping the parent's key preview.
 */
using System.Windows.Forms;

namespace CYVETO.EDS.Base
{
    public class CustomDateTimePicker : DateTimePicker
    {
        public CustomDateTimePicker()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        protected override bool ProcessKeyMessage(ref Message m)
        {
            return base.ProcessKeyEventArgs(ref m);
        }
    }
}
