using System.ComponentModel;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Pole pro celé číslo (maska bez desetinných míst); Hodnota je null, když pole není vyplněné.
	/// </summary>
	public class AvTextBoxInt : AvTextBoxMask
	{
		public AvTextBoxInt()
		{
			this.Mask = "%#10,0OF ";
			this.ZobrazitMasku = false;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int? Hodnota
		{
			get { return CiselnaHodnota == null ? (int?)null : (int)CiselnaHodnota.Value; }
			set { Text = value == null ? "" : value.Value.ToString(); }
		}
	}
}
