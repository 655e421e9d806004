using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Program
{
	[Serializable()]
	public class cIsprofinZamekCommunication : EDS.Base.cIsprofinAkceCommunication
	{

		public cIsprofinZamekCommunication(DBGuid sId) : base(sId)
		{
		}

		/// <summary>
		/// When set, both the delete and the create lock checks are skipped.
		/// </summary>
		private bool vypnoutZamek = false;
		public bool VypnoutZamek
		{
			get{
                   return vypnoutZamek;
			}
			set{
				vypnoutZamek = value;				
			}
		}

		public override void ServerDelete(string guid)
		{
			// ---- Kontrola zámku pøi uzavírání akce ----
			ServerLoad(guid);
			if(!NadObjekt_id.IsNull && !VypnoutZamek)
			{

				string error = CYVETO.EDS.Base.cZamekProgram.JeZamceno(NadObjekt_id.ToString(), SessionId);
				if(error.Length > 0) throw new Exception(error);
			}
			// ---- /Kontrola zámku pøi uzavírání akce ----
			base.ServerDelete(guid);
		}

		/// <summary>
		/// Plain base FillEmpty without the program lock check; subclasses use it to bypass that
		/// check.
		/// </summary>
		public DataSetMain FillEmptyObejdeTe()
		{
			return base.FillEmpty();
		}
		
		public override DataSetMain FillEmpty()
		{
			// ---- Kontrola zámku pro vytvoøení akce ve stavu pøipraveno ----
			if(!NadObjekt_id.IsNull && !VypnoutZamek && !JeToNovyObjekt)
			{
				string error = CYVETO.EDS.Base.cZamekProgram.JeZamceno(NadObjekt_id.ToString(), SessionId);
				if(error.Length > 0) throw new Exception(error);
			}
			// ---- /Kontrola zámku pro vytvoøení akce ve stavu pøipraveno ----
			
			return FillEmptyObejdeTe();
		}
		
	}
}
