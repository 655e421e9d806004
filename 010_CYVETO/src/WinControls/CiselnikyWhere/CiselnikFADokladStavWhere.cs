using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on an invoice state: vydane picks the states of issued invoices, else of received ones.</summary>
	public class CiselnikFADokladStavWhere : ObecnyCiselnikWhere
	{
		private readonly bool vydane;

		public CiselnikFADokladStavWhere() : this(false) { }

		public CiselnikFADokladStavWhere(bool vydane) : base(new CiselnikFADokladStav { Vydane = vydane }, new CiselnikFADokladStav { Vydane = vydane })
		{
			this.vydane = vydane;
		}

		public override object Clone() { return new CiselnikFADokladStavWhere(vydane); }
	}
}
