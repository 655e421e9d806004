using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the bank-account code list; the list may be narrowed by a condition.</summary>
	public class CiselnikBankovniUcetWhere : ObecnyCiselnikWhere
	{
		private readonly string where;
		private readonly bool aktual;

		public CiselnikBankovniUcetWhere() : this(null, false) { }

		public CiselnikBankovniUcetWhere(string where, bool aktual) : base(Novy(where, aktual), Novy(where, aktual))
		{
			this.where = where; this.aktual = aktual;
		}

		private static CiselnikBankovniUcet Novy(string where, bool aktual)
		{
			CiselnikBankovniUcet c = new CiselnikBankovniUcet(aktual, null, true);
			c.Where = where;
			return c;
		}

		public override object Clone() { return new CiselnikBankovniUcetWhere(where, aktual); }
	}
}
