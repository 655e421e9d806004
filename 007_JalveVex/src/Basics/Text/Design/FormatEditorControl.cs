/*
 * A user control that edits a TextFormat through a style list, a mask box and a decimal-places
 * box, showing a formatted sample after each change. LoadValues copies the format into the
 * controls while the loading flag is set. Changed copies the control values back and refreshes the
 * sample.
 */
using System;
using System.Windows.Forms;

namespace JalveVex.Basics.Text.Design
{
	/// <summary>
	/// Edits a TextFormat: style, mask and decimal places, with a sample of the result.
	/// </summary>
	internal class FormatEditorControl : UserControl
	{
		private ComboBox styleBox = new ComboBox();
		private TextBox maskBox = new TextBox();
		private NumericUpDown decimalsBox = new NumericUpDown();
		private Label sample = new Label();
		private TextFormat textFormat = new TextFormat();
		/// <summary>
		/// Set while LoadValues writes the controls, so the change events those writes raise do not
		/// store half-loaded values back.
		/// </summary>
		private bool loading = false;

		public FormatEditorControl()
		{
			styleBox.DropDownStyle = ComboBoxStyle.DropDownList;
			styleBox.Items.AddRange(Enum.GetNames(typeof(TextFormatStyle)));
			styleBox.SetBounds(8, 8, 200, 21);
			maskBox.SetBounds(8, 40, 200, 21);
			decimalsBox.SetBounds(8, 72, 80, 21);
			sample.SetBounds(8, 104, 300, 40);
			styleBox.SelectedIndexChanged += new EventHandler(Changed);
			maskBox.TextChanged += new EventHandler(Changed);
			decimalsBox.ValueChanged += new EventHandler(Changed);
			Controls.AddRange(new Control[] { styleBox, maskBox, decimalsBox, sample });
			LoadValues();
		}

		public TextFormat TextFormat
		{
			get { return textFormat; }
			set
			{
				// Works on a copy, so edits do not reach the object passed in. A null value starts
				// from a new TextFormat.
				textFormat = value == null ? new TextFormat() : (TextFormat)value.Clone();
				LoadValues();
			}
		}

		private void LoadValues()
		{
			loading = true;
			styleBox.SelectedItem = textFormat.FormatStyle.ToString();
			maskBox.Text = textFormat.FormatMask;
			// NumericUpDown throws when Value is outside its range, which defaults to 0 to 100, so
			// the count is clamped; e.g. −1 shows as 0.
			decimalsBox.Value = Math.Max(0, Math.Min(100, textFormat.DecimalPlaces));
			loading = false;
			ShowSample();
		}

		private void Changed(object sender, EventArgs e)
		{
			if (loading)
				return;
			textFormat.FormatStyle = (TextFormatStyle)Enum.Parse(typeof(TextFormatStyle), (string)styleBox.SelectedItem);
			// After a style change the mask box shows the mask the format now holds. Writing that
			// text raises TextChanged, which calls Changed again and stores the same mask.
			if (sender != styleBox)
				textFormat.FormatMask = maskBox.Text;
			else
				maskBox.Text = textFormat.FormatMask;
			textFormat.DecimalPlaces = (int)decimalsBox.Value;
			ShowSample();
		}

		private void ShowSample()
		{
			// Date and Time styles format the current time; all other styles format 1234.5678.
			object value = textFormat.FormatStyle == TextFormatStyle.Date || textFormat.FormatStyle == TextFormatStyle.Time ? (object)DateTime.Now : (object)1234.5678;
			// A formatting error shows its message in place of the sample.
			try
			{
				sample.Text = textFormat.FormatValue(value);
			}
			catch (Exception ex)
			{
				sample.Text = ex.Message;
			}
		}
	}
}
