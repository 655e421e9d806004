using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	[Serializable()]
	public class cIsprofinCommunicationBezHistorie : cIsprofinCommunication
	{
		/// <summary>
		/// Same communication, but history is not saved automatically.
		/// </summary>
		public cIsprofinCommunicationBezHistorie(DBGuid asId) : base(asId)
		{
			AutoSaveHistory = false;
		}

		/// <summary>
		/// Položka číselníku: načte řádek podle ID a vrátí hodnoty zadaných sloupců (bez nalezeného řádku null).
		/// </summary>
		protected DBString[] NactiKody(string guid, params string[] sloupce)
		{
			DataSet data = LoadDataset(guid);
			DBString[] kody = new DBString[sloupce.Length];
			if (data.Tables[0].Rows.Count == 1)
				for (int i = 0; i < sloupce.Length; i++)
					kody[i] = data.Tables[0].Rows[0][sloupce[i]].ToString();
			ID = guid;
			return kody;
		}
	}
}
