using System;
using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a cost centre; a server object name other than the default one narrows the list (e.g. cUzlovaStrediska).</summary>
	public class CiselnikStredisekWhere : ObecnyCiselnikWhere
	{
		private readonly string sqlObjekt;

		public CiselnikStredisekWhere() : this(null) { }

		public CiselnikStredisekWhere(string sqlObjekt) : base(Novy(sqlObjekt), Novy(sqlObjekt))
		{
			this.sqlObjekt = sqlObjekt;
		}

		private static CiselnikStredisko Novy(string sqlObjekt)
		{
			CiselnikStredisko c = new CiselnikStredisko();
			if (!String.IsNullOrEmpty(sqlObjekt))
				c.Init(sqlObjekt);
			return c;
		}

		public override object Clone() { return new CiselnikStredisekWhere(sqlObjekt); }
	}
}
