/*
 * Holds three grid cells that take their editor type from the grid, column by column.
 * AvVirtualTextBoxCell formats dates and decimals for display and prepares money and date editors.
 * AvVirtualCell edits through an AvCiselnik look-up: it stores the item key, shows the item text
 * from the grid's KeyDisplay map and hands the found row to the grid. AvVirtualComboBoxCell only
 * carries a ReadOnlyColumn list. The look-up cell depends on the grid's KeyDisplay,
 * CurrentAvCiselnikDataRow and GetAvTypeForCell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Ciselniky;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Custom
{
    public class AvVirtualTextBoxCell : AvDataGridViewCell
    {
     
      /// <summary>
      /// Same rule as the drop-down cell: the grid's type for the column, or else the base editor.
      /// </summary>
      public override Type EditType
      {
          get
              {
                 
                      String cprop = this.OwningColumn.DataPropertyName;
                      Type pom = ((AvGridView)this.DataGridView).GetAvTypeForCell(cprop);

                      if (pom!=null) return ((AvGridView)this.DataGridView).GetAvTypeForCell(cprop);
                      else
                          return base.EditType;
              }
      }

      /// <summary>
      /// Chooses by runtime type name: dates become short date strings in the current culture,
      /// decimals become N-format text, and anything else reaches the base unchanged.
      /// </summary>
      protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
      {
        if (value != null)
        {
          switch (value.GetType().ToString())
          {
            case "System.DateTime":
              value = ((DateTime)value).ToShortDateString();
              break;
            case "System.Decimal":
                if (this.DataGridView != null || this.OwningColumn != null)
                {
                    int decimalPlacesPom = 0;
                    // A per-column FormatOptions entry takes precedence over the grid-wide
                    // DecimalPlaces.
                    if (((AvGridView)this.DataGridView).FormatOptions.IsOptionForColumnDefined(this.OwningColumn.DataPropertyName))
                    {
                        decimalPlacesPom = ((AvGridView)this.DataGridView).FormatOptions.Get(this.OwningColumn.DataPropertyName).DecimalPlaces;
                    }
                    else
                    {
                        decimalPlacesPom = ((AvGridView)this.DataGridView).DecimalPlaces;
                    }

                    Type t = ((AvGridView)this.DataGridView).GetAvTypeForCell(this.DataGridView.Columns[this.ColumnIndex].DataPropertyName);

                    // Decimals in columns whose editor is a drop-down are left unformatted.
                    if (t != null && ((AvGridView)this.DataGridView).ImplementsISupportDDAvGridView(t))
                    {
                        //neformatuj value 
                    }
                    else
                    {
                        // N with the place count gives rounded, grouped text: 1234.567 with 2
                        // places becomes 1,234.57 under en-US separators.
                        string tmp = "N" + decimalPlacesPom;
                        value = Convert.ToDecimal(value).ToString(tmp);
                    }
                }
              break;
            default:
              //nedelej nic
              break;
          }
        }

        return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter,
            formattedValueTypeConverter, context);
      }


      /// <summary>
      /// Each editor is prepared in its own way. The money box first gets a mask built from the
      /// decimal places and DefaultDecimalValues, then the initial formatted value. The date box is
      /// loaded from the stored value. Any other editor just receives the formatted value.
      /// </summary>
      public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
      {
          base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
          if (this.DataGridView.EditingControl!=null && this.DataGridView.EditingControl.GetType() == typeof(AvTextBoxMoney))
          {
              String cprop = this.OwningColumn.DataPropertyName;
              if (((AvGridView)this.DataGridView).FormatOptions.IsOptionForColumnDefined(cprop))
              {
                  string decimal_places = ((AvGridView)this.DataGridView).FormatOptions.Get(cprop).DecimalPlaces.ToString();
                  ((AvTextBoxMoney)this.DataGridView.EditingControl).Mask = string.Format("%#15,{0}{1}", decimal_places, ((AvGridView)this.DataGridView).DefaultDecimalValues);
              }
              else
              {
                  ((AvTextBoxMoney)this.DataGridView.EditingControl).Mask = string.Format("%#15,{0}{1}", ((AvGridView)this.DataGridView).DecimalPlaces.ToString(), ((AvGridView)this.DataGridView).DefaultDecimalValues);
              }

              ((IDataGridViewEditingControl)this.DataGridView.EditingControl).EditingControlFormattedValue = initialFormattedValue;
          }

          else if (this.DataGridView.EditingControl != null && this.DataGridView.EditingControl.GetType() == typeof(AvTextBoxDatum))
          {
              // Reads the raw stored value rather than the formatted text, so the date editor
              // receives a real DateTime.
              object storedValue = this.GetValue(rowIndex);
              // A non-date, such as DBNull in an empty cell, loads the current date and time and
              // sets EditingControlValueChanged to true.
              if (storedValue is DateTime)
              {
                  ((AvTextBoxDatum)this.DataGridView.EditingControl).Datum = (DBDateTime)(DateTime)storedValue;
              }
              else
              {
                  ((AvTextBoxDatum)this.DataGridView.EditingControl).Datum = (DBDateTime)System.DateTime.Now;
                  ((AvTextBoxDatum)this.DataGridView.EditingControl).EditingControlValueChanged = true;
              }
          }
          else
          {
            ((IDataGridViewEditingControl)this.DataGridView.EditingControl).EditingControlFormattedValue = initialFormattedValue;
          }
      }

      protected override object GetValue(int rowIndex)
      {
       
          return base.GetValue(rowIndex);
      }

    }

    public class AvVirtualCell : AvDataGridViewCell
    {
      public override Type EditType
      {
          get
              {
                 
                      String cprop = this.OwningColumn.DataPropertyName;
                      Type pom = ((AvGridView)this.DataGridView).GetAvTypeForCell(cprop);

                      if (pom!=null) return ((AvGridView)this.DataGridView).GetAvTypeForCell(cprop);
                      else
                          return base.EditType;
              }
      }

      /// <summary>
      /// Replaces the base enter handling with nothing, so entering the cell runs no logic of its
      /// own.
      /// </summary>
      protected override void OnEnter(int rowIndex, bool throughMouseClick)
      {
        //nedelat zadna automatika!!!!
        return;
      }

      protected override bool SetValue(int rowIndex, object value)
      {
          return base.SetValue(rowIndex, value);
      }

      public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
      {
        // The edited value is the item's code as shown (Mono's text cell also puts its own text box in
        // place of the look-up): the look-up finds the item, the cell stores its key and the grid its row.
        using (AvCiselnik ciselnik = Activator.CreateInstance(EditType) as AvCiselnik)
          if (ciselnik != null && formattedValue != null)
          {
            // The temporary look-up is disposed when the if statement ends, so only its
            // CurrentDataRow reference and Key string outlive it.
            ciselnik.Display = formattedValue.ToString();
            ((AvGridView)this.DataGridView).CurrentAvCiselnikDataRow = ciselnik.CurrentDataRow;
            formattedValue = ciselnik.Key;
          }
        // A null result, from null input or from a look-up whose Key is null, is stored as
        // DBNull.Value without calling the base parser. When EditType is not an AvCiselnik, the
        // text is parsed as typed.
        if (formattedValue != null) return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        else return DBNull.Value;
      }

      /// <summary>
      /// The lookup uses the lower-cased, untrimmed value, unlike AvDDVirtualCell's trimmed
      /// upper-case one, so KeyDisplay keys must be lower-case here. A non-empty value missing from
      /// the map shows Hodnota nebyla v číselníku nalezena. instead, an empty value stays empty,
      /// and without a map every value passes through.
      /// </summary>
      protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
      {
        if (value != null && ((AvGridView)this.DataGridView).KeyDisplay != null)
        {
            if (((AvGridView)this.DataGridView).KeyDisplay.ContainsKey(value.ToString().ToLower()))
            {
                //nasel v ciselniku
                value = ((AvGridView)this.DataGridView).KeyDisplay[value.ToString().ToLower()].ToString();
            }
            else if (value.ToString() != "")
            {
                value = "Hodnota nebyla v číselníku nalezena.";
            }
        }
        
        return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, 
            formattedValueTypeConverter, context);
      }

      public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
      {
          // The key is read from the row's bound DataRowView, and the editor must be an AvCiselnik.
          if (this.DataGridView != null && rowIndex!=-1 && this.ColumnIndex != -1)
          {
              ((AvCiselnik)this.DataGridView.EditingControl).PrepareEditingControlForEdit(false);
              // A row not bound to a DataRowView gives an empty key, and so does a DBNull field,
              // through DBNull.ToString. The base initialisation runs only after the key is set.
              DataRowView boundRow = this.DataGridView.Rows[rowIndex].DataBoundItem as DataRowView;
              ((AvCiselnik)this.DataGridView.EditingControl).Key = boundRow != null ? boundRow[this.OwningColumn.DataPropertyName].ToString() : "";
          }

          base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      }
    }

    /// <summary>
    /// Derives directly from DataGridViewTextBoxCell, so it has neither AvDataGridViewCell's
    /// empty-to-null parsing nor its list-clearing disposal.
    /// </summary>
    public class AvVirtualComboBoxCell : DataGridViewTextBoxCell,ISupportAvReadOnlyCell
    {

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
