/*
 * Base grid cells that carry a ReadOnlyColumn list and drop it on disposal. One is a text cell
 * that stores an empty edited text as the style's null value; the other is a check-box cell with
 * the same list and no other change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
    public class AvDataGridViewCell : DataGridViewTextBoxCell, ISupportAvReadOnlyCell
    {
        #region auxilary methods
        /// <summary>
        /// Only the reference is cleared before base disposal; the list object itself is left to
        /// the garbage collector.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            rocolumn = null; 
            base.Dispose(disposing);
        }
        #endregion

        #region r/o part
        private System.Collections.Generic.List<string> rocolumn = null;

        public System.Collections.Generic.List<String> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }
        #endregion

        /// <summary>
        /// An empty edited text is stored as the style's DataSourceNullValue, as Windows Forms does (Mono's cell
        /// converts it, so an empty date would become 01.01.0001).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // Only an exact empty string is caught here; null, whitespace or non-string values go
            // to the base parser, so a single space is converted as usual.
            if ("".Equals(formattedValue)) return cellStyle.DataSourceNullValue;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

    }

    public class AvDataGridViewCheckCell : DataGridViewCheckBoxCell,ISupportAvReadOnlyCell
    {

         #region auxilary methods
        protected override void Dispose(bool disposing)
        {
            rocolumn = null; 
            base.Dispose(disposing);
        }
        #endregion

        #region r/o part
        private System.Collections.Generic.List<string> rocolumn = null;

        public System.Collections.Generic.List<String> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }
        #endregion
    }
}
