/*
 * A grid cell for drop-down columns. The editor type comes from the grid for each column, and the
 * editor receives the cell value as its DDKey. Typed text is mapped back to an item code, and
 * displayed values are replaced by their text through the grid's KeyDisplay map. The cell keeps
 * its own ReadOnlyColumn list, which hides the base one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
    public class AvDDVirtualCell : AvDataGridViewCell, ISupportAvReadOnlyCell
    {

        #region r/o part
        private System.Collections.Generic.List<string> rocolumn = null;

        /// <summary>
        /// new hides AvDataGridViewCell.ReadOnlyColumn with separate storage, so code that holds
        /// this cell as its base type sees the base list, not this one.
        /// </summary>
        public new System.Collections.Generic.List<String> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }
        #endregion

        /// <summary>
        /// Asks the grid for the type registered for the column's DataPropertyName and falls back
        /// to the base editor when there is none.
        /// </summary>
        public override Type EditType
        {
            get
            {
                String cprop = OwningColumn.DataPropertyName;
                Type pom = ((AvGridView)DataGridView).GetAvTypeForCell(cprop);

               if (pom!=null) return ((AvGridView)DataGridView).GetAvTypeForCell(cprop);
                else
                    return base.EditType;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            Type sour = ((AvGridView)DataGridView).EditingControl.GetType();

            // Only editors that implement ISupportDDAvGridView get the key; other editors are left
            // as the base call prepared them.
            if (((AvGridView)DataGridView).ImplementsISupportDDAvGridView(sour))
            {
                ISupportDDAvGridView ctrl = (ISupportDDAvGridView)DataGridView.EditingControl;
                ctrl.DDKey = Value;
            }
        }

        /// <summary>
        /// Under Mono the cell is edited in a text box: the item's shown text or its code, in any case, is stored as
        /// the item's code (the column's drop-down hands back the code itself).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Skipped when the live editor is itself a drop-down; otherwise a temporary EditType
            // instance supplies the item map.
            if (formattedValue != null && !(DataGridView.EditingControl is ISupportDDAvGridView))
            {
                // If EditType is not a drop-down, dd is null, the using block disposes nothing and
                // the text passes through unchanged.
                ISupportDDAvGridView dd = Activator.CreateInstance(EditType) as ISupportDDAvGridView;
                using (dd as IDisposable)
                {
                    // DDDItems builds its map anew on each read.
                    Dictionary<string, string> items = dd == null ? null : dd.DDDItems;
                    string text = formattedValue.ToString().Trim();
                    // Text matches an item by trimmed key or trimmed text, ignoring case. The loop
                    // never stops early, so the last matching item wins: with items A1 = Alpha,
                    // the text  alpha  becomes A1. Text with no match is left as typed.
                    if (items != null)
                        foreach (KeyValuePair<string, string> item in items)
                            if (text.Equals(item.Key.Trim(), StringComparison.OrdinalIgnoreCase) || text.Equals(item.Value.Trim(), StringComparison.OrdinalIgnoreCase))
                                formattedValue = item.Key;
                }
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Keys are looked up trimmed and upper-cased, so KeyDisplay needs upper-case keys for
            // this cell; values not in the map are shown as they are.
            if (value != null && ((AvGridView)DataGridView).KeyDisplay != null)
            {
                if (((AvGridView)DataGridView).KeyDisplay.ContainsKey(value.ToString().Trim().ToUpper()))
                {
                    value = ((AvGridView)DataGridView).KeyDisplay[value.ToString().Trim().ToUpper()].ToString();
                }    
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter,
                formattedValueTypeConverter, context);
        }
    }
}
