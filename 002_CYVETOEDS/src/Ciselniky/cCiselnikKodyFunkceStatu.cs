using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Ciselnik s SQL database pro funkci statu do urovne
	/// </summary>
	public class CiselnikKodyFunkceStatu1U : CiselnikKodyFunkceStatu
	{
		/// <summary>
		/// Limits the base function-of-state lookup to hierarchy level 1. The new Hashtable
		/// replaces any parameters the base constructor set.
		/// </summary>
		public CiselnikKodyFunkceStatu1U(): base()
		{
			this.AdditionalParms = new System.Collections.Hashtable();
			this.AdditionalParms.Add("urovenHierarchie", 1);
		}
	}
    public class CiselnikKodyFunkceStatu1U_EDS : CiselnikKodyFunkceStatu1U
    {
        //natahne do ciselniku zaznamy tykajici se jen EDS
        public CiselnikKodyFunkceStatu1U_EDS()
            : base()
        {
            // The filter text refers to the alias FS, so the base query must use that alias.
            this.WHEre = " FS.typ = 'E' ";
        }
    }
    public class CiselnikKodyFunkceStatu1U_SMVS : CiselnikKodyFunkceStatu1U
    {
        //natahne do ciselniku zaznamy tykajici se jen SMVS
        public CiselnikKodyFunkceStatu1U_SMVS()
            : base()
        {
            this.WHEre = " FS.typ = 'S' ";
        }
    }
	public class CiselnikKodyFunkceStatu0U : CiselnikKodyFunkceStatu
	{
		public CiselnikKodyFunkceStatu0U()
			: base()
		{
            // Same as the level 1 variant, but for hierarchy level 0.
            this.AdditionalParms = new System.Collections.Hashtable();
            this.AdditionalParms.Add("urovenHierarchie", 0);
		}
	}
}
