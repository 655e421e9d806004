using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.Exceptions;
using Microsoft.Win32;
using System.Security;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using CYVETO.Sys;


namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Ukladani tridy do databaze bez pouziti DataSetu. Je to jednodussi tedy i efektivnejsi
	/// </summary>
	/// <date>2004-10-18</date>
	[Serializable]
	public class cIsprofinCommunication : SmallHistoricObject
	{
		/// <summary>
		/// One group per entry of PodrizeneObjektyTyp; every element of the array is an object of
		/// that one type.
		/// </summary>
		[Serializable]
		public class StructPodrizeneObj
		{
			public cIsprofinCommunication[] cIspComunication;

			public StructPodrizeneObj(int count)
			{
				cIspComunication = new cIsprofinCommunication[count];
			}
		}
		SmallHistoricItemCollection historicItemCollection;

		private StructPodrizeneObj[] podrizeneObjekty = null;
		/// <summary>
		/// Set only while copying: holds the ID this object had before ResetujID, so
		/// PresypatVlastniObjekt can load the original back instead of saving a duplicate.
		/// </summary>
		private DBGuid kamarad_id = (string)null; //nastavuje se jen pri rozkopirovavani - aby se v puvodnim orignialu nastavilo poslani mailu .. vola se plus minus v save

		/// <summary>
		/// Used by serialization.  You should never use this constructor directly.  It is not private because
		/// inheriting classes need to access the constructor.
		/// </summary>
		protected cIsprofinCommunication()
		{
		}

		public cIsprofinCommunication(DBGuid asId)
			: base(asId)
		{	
			of_DataVychozi();			
		}

		public virtual string is_SQLTablePrefix
		{
			get
			{
				return "isp";
			}
		}

		public override string SQLObjectNameForHistory
		{
			get
			{
				return is_SQLTablePrefix + SQLObjectName;
			}
		}

		protected virtual void of_DataVychozi()
		{			
		}

		public override void NastavObjektNaStary(DataSetMain ret)
		{
			// An empty result means no stored row, so the object keeps its current values instead
			// of being marked as old.
			if (ret.Tables[0].Rows.Count != 0)
				base.NastavObjektNaStary(ret);
		}
		
		///<summary>
		/// Podřízené objekty a jejich typ viz SmazPodrizeneObjekty()
		/// - v novem(9.5.2007) novem nova struct[], kazda struct obsahuje pole objektu jednoho typu
		/// - kilometropočty,spojky:
		/// pri rekurizvnim ukladani, musi mit metoda ulozSeRekurzivne nenulovou delku, ale nemusi mit nenullove prvky
		/// na nenulovosti prvku zleva jsou zavisle metody:
		/// - ulozSeRekurzivne() - null objekty se nebudou ukladat!
		/// - smazPodrizeneObjekty() - kontroluje nenulovost od prvniho
		/// - nactiPodrizeneObjekty() - kontroluje nenulovost od prvniho
		///</summary>
		[ISPNeCopy]
		public virtual Type[] PodrizeneObjektyTyp
		{
			get
			{
				return null;
			}
		}
		
		[ReadOnly(true)]
		public StructPodrizeneObj[] PodrizeneObjekty
		{
			get
			{
				return podrizeneObjekty;
			}
			set
			{
				podrizeneObjekty = value;
			}
		}

		///<summary>
		/// NASTAVÍ PROPERTU NA NULL!!!
		///</summary>
		public void SmazPodrizeneObjekty()
		{
			podrizeneObjekty = null;
		}

		private void nactiPodrizeneObjekty(bool rekurze)
		{
			if (PodrizeneObjektyTyp != null && PodrizeneObjektyTyp.Length > 0)
			{
				// Groups are filled from the left and empty types are skipped, so trailing slots
				// stay null when some child types have no rows.
				podrizeneObjekty = new StructPodrizeneObj[PodrizeneObjektyTyp.Length];

				int poleCount = 0;//pocitadlo poli
				int i = 0;
				cIsprofinCommunication isp;
				DataTable table;

				foreach (Type c in PodrizeneObjektyTyp)
				{
					i = 0;
					isp = (cIsprofinCommunication)Activator.CreateInstance(c, SessionId);
					// The ID is quoted with doubled apostrophes because it is spliced into the
					// where text, not passed as a parameter.
					table = IsDataComunication.GetTable("_eVratIDpodrizenych", SessionId, isp.vazebniPolozkaDatabaze + " ='" + ID.ToString().Replace("'", "''") + "'",
						new string[1,2]{{"tabulky", isp.SQLObjectName}});
				
					if (table.Rows.Count > 0)
					{
						// poleCount advances only for types that returned rows, so group index
						// need not match the index in PodrizeneObjektyTyp.
						podrizeneObjekty[poleCount] = new StructPodrizeneObj(table.Rows.Count);
						foreach(DataRow row in table.Rows)
						{
							podrizeneObjekty[poleCount].cIspComunication[i] = (cIsprofinCommunication)Activator.CreateInstance(c, SessionId);
							podrizeneObjekty[poleCount].cIspComunication[i].ServerLoad(row["ID"].ToString());
							if(rekurze)
								podrizeneObjekty[poleCount].cIspComunication[i].NactiPodrizeneObjekty();
							i++;
						}
						poleCount++;
					}

				}
			}
		}

		public void NactiPodrizeneObjekty()
		{
			nactiPodrizeneObjekty(true);
		}		

		public void NactiPodrizeneObjektyJenomSvoje()
		{
			nactiPodrizeneObjekty(false);
		}		

		///<summary>
		/// metoda projde všechny podřízené objekty a uloží data
		///</summary>
		public void UlozSeRekurzivne()
		{
			// The parent is saved before its children, so the children's link column points at an
			// existing row.
			ServerSave();

			if (podrizeneObjekty != null)
				foreach (StructPodrizeneObj s in podrizeneObjekty)

					if (s != null)
						foreach (cIsprofinCommunication c in s.cIspComunication)
						{
							if (c != null)
								c.UlozSeRekurzivne();
						}
		}

		///<summary>
		/// nastavuje nadřízeného objektu! Nadrizeny objekt data nenačítá!
		///</summary>
		public virtual void NastavSiNadrizeneho(string nadrizeny_ID)
		{
			NadObjekt_id = nadrizeny_ID;
		}

		///<summary>
		/// nastavuje nadřízeného objektu! Nadrizeny objekt data nenačítá!
		///</summary>
		public virtual void NastavSiNadrizeneho(string nadrizeny_ID, string nadrizeny_ID2)
		{

		}

		/// <summary>
		/// metoda rekurzivne resetuje aktualni objekt a vsechny podrizene
		/// nastavuje pro podrizene nove ID a resetuje jejich nadrizeny ID
		/// </summary>
		public virtual void ResetujID()
		{
			// The old ID is kept before Reset and the new GUID, otherwise the link to the original
			// would be lost.
			Kamarad_id = ID;
			Reset();
			ID = Guid.NewGuid().ToString();

			if (podrizeneObjekty != null)
				foreach (StructPodrizeneObj s in podrizeneObjekty)
					if (s != null)
						foreach (cIsprofinCommunication c in s.cIspComunication)
							if (c != null)
							{
								// Children get the new parent ID first, then reset their own ID,
								// so each level points at the freshly generated parent.
								c.NastavSiNadrizeneho(ID);
								c.ResetujID();
							}
		}

		/// <summary>
		/// metoda rekurzivne upravi nadrizene veci
		/// </summary>
		public void ProjdiAUpravPodobjekty()
		{
			if (podrizeneObjekty != null)
				foreach (StructPodrizeneObj s in podrizeneObjekty)
					if (s != null)
						foreach (cIsprofinCommunication c in s.cIspComunication)
							if (c != null)
							{
								c.UpravPodobjekt(ID);
								c.ProjdiAUpravPodobjekty();
							}
		}

		/// <summary>
		/// ukol metody: resetuje ID a NadObjekt -> produkuje novy veci zavisle na nadrizene v parametru
		/// </summary>
		/// <param name = "nadrizenyID">ID nadrizeneho - v podstate to bude id noveho objektu, ktery pak 
		/// metoda nastavi jako NadObjekt pro aktualni veci </param>
		public virtual void UpravPodobjekt(string nadrizenyID)
		{
			Reset();
			ID = Guid.NewGuid().ToString();

			NastavSiNadrizeneho(nadrizenyID);
		}

		public virtual string vazebniPolozkaDatabaze
		{
			get
			{
				return "eProjekt_id";
			}
		}

		/// <summary>
		/// pokud neni null, je ulozen puvodni objekt, pokud je NULL, jedna se o 
		/// puvodni objekt (+ vytvori se jeho kopie s novym ID) 
		/// - tato promenna se pouziva jen pri rozkopirovavani, aby se v puvodni 
		/// objektu nastavilo poslani mailu - brani duplikaci mailu
		/// </summary>
		public virtual DBGuid Kamarad_id
		{
			get
			{
				return kamarad_id;
			}
			set
			{
				kamarad_id = value;
			}
		}

		protected virtual DBString NadObjekt_id
		{
			get
			{
				return ID;
			}
			set
			{
				ID = value.ToString();
			}
		}

		/// <summary>
		/// metoda vytvori kopii puvodniho objektu, nebo nastavi nadrizeny objekt, a prida objekt do listu pro ulozeni
		/// </summary>
		/// <param name = "listProSave">seznam objektu pro ulozeni</param>
		public virtual cIsprofinCommunication PresypatVlastniObjekt(cIsprofinCommunication main, List<cIsprofinCommunication> listProSave)
		{
			cIsprofinCommunication ret = null;

			// A non-empty Kamarad_id marks a copy: the original is reloaded, overwritten with this
			// object's copyable properties and saved in place of the copy.
			if (Kamarad_id != "")
			{
				cIsprofinCommunication copy = (cIsprofinCommunication)Activator.CreateInstance(GetType(), SessionId);
				copy.ServerLoad(Kamarad_id.ToString());
				// Cleared so a second pass does not redirect to the original again.
				Kamarad_id = (string)null;

				PresypejProperty(this, copy);

				listProSave.Add(copy);
				ret = copy;
			}
			else //to je nas, nastav nad nami ID mamky
			{
				// With no main object this is the root; it is returned but not added to the save
				// list.
				if (main != null)
				{
					NadObjekt_id = main.ID;

					listProSave.Add(this);
				}

				ret = this;
			}

			return ret;
		}

		public virtual void PresypatPodobjekty(cIsprofinCommunication nextMain, List<cIsprofinCommunication> listProSave)
		{
			if (PodrizeneObjekty != null)
				foreach (StructPodrizeneObj s in PodrizeneObjekty)
					if (s != null)
						foreach (cIsprofinCommunication c in s.cIspComunication)
						{
							// Unlike the other walks, elements are not checked for null here;
							// groups built by nactiPodrizeneObjekty are always fully filled.
							c.Presypat(nextMain, listProSave);
						}
		}

		/// <summary>
		/// Objekt se přidá do listu pro uložení, načtou se jeho podřízené objekty, kt. se rekurzivně přidají také
		/// </summary>
		/// <param name = "main">nadřízený objekt pro vlastní objekt</param>
		public virtual void Presypat(cIsprofinCommunication main, List<cIsprofinCommunication> listProSave)
		{
			cIsprofinCommunication IPVlastni = PresypatVlastniObjekt(main, listProSave);

			// Only direct children are loaded, because Presypat recurses into each child, which
			// loads its own.
			NactiPodrizeneObjektyJenomSvoje();

			PresypatPodobjekty(IPVlastni, listProSave);
		}

		/// <summary>
		/// méthode naplní listProDelete a naplní ho všemi objekty, kery budou po vš. v dalším kroku smazán
		/// </summary>
		/// <param name = "listProDelete">seznam objektů pro smazání</param>
		public virtual void PromazPodrizeneObjekty(List<cIsprofinCommunication> listProDelete)
		{
			NactiPodrizeneObjektyJenomSvoje();

			//protože nebyly podřízené objekty naloadovány
			if (podrizeneObjekty != null)
				foreach (StructPodrizeneObj s in PodrizeneObjekty)
				{
					if (s != null)
					{
						bool jeFirstSmazaniPodrizeneho = true;

						foreach (cIsprofinCommunication c in s.cIspComunication)
						{
							// The database lookup for rows to delete runs once per group, using
							// the first child only for its table and link column.
							if (jeFirstSmazaniPodrizeneho)
							{
								DataTable table = IsDataComunication.GetTable("_eIDSmazProSchval", SessionId, null,
									new string[3, 2]{{"tabulka", c.SQLObjectName}, {"vazebniCol", c.vazebniPolozkaDatabaze}, {"mainObj_ID", ID}});

								if (table.Rows.Count > 0)
								{
									cIsprofinCommunication isp;

									foreach (DataRow row in table.Rows)
									{
										isp = (cIsprofinCommunication)Activator.CreateInstance(c.GetType(), SessionId);
										isp.Reset();
										isp.ServerLoad(row["ID"].ToString());
										listProDelete.Add(isp);
									}
								}
							}

							// Each child still recurses into its own children, so deeper levels
							// are collected too.
							c.PromazPodrizeneObjekty(listProDelete);
							jeFirstSmazaniPodrizeneho = false;
						}
					}
				}
		}

		public SmallHistoricItemCollection HistoricItemCollection
		{
			get
			{
				return historicItemCollection;
			}
		}

		public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
		{
			base.UpravHistoryPredSave(ref history);
			// Keeps the history prepared for this save so callers can read it through
			// HistoricItemCollection afterwards.
			historicItemCollection = history;
		}

		/// <summary>
		/// Zkopíruje hodnoty vlastností bez atributu ISPNeCopy z jednoho objektu do druhého stejného typu.
		/// </summary>
		/// <param name="odkud"></param>
		/// <param name="kam"></param>
		public void PresypejProperty(cIsprofinCommunication odkud, cIsprofinCommunication kam)
		{
			// Different types are silently ignored; no property is copied.
			if (odkud.GetType() == kam.GetType())
			{
				PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(odkud);
				foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
				{
					// Properties marked ISPNeCopy, such as the parent link, keep the target's
					// value.
					if (!propertyDescriptor.Attributes.Contains(new ISPNeCopyAttribute()))
						propertyDescriptor.SetValue(kam, propertyDescriptor.GetValue(odkud));
				}
			}
		}
	}
}
