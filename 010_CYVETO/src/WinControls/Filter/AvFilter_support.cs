namespace CYVETO.WinControls.Filter
{
	using System;
	using System.Windows.Forms;
	using CYVETO.WinControls.Utils;
	using CYVETO.CYVETOFramework.TransparentProxy;
	using System.Collections.Generic;

    /// <summary>
    /// Plain holder of one filter's settings; nothing here checks that the parallel name, type and
    /// column arrays have matching lengths.
    /// </summary>
    public class cDefiniceFiltru
	{
		private CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostmaWin baseSeznam;
		private AvSeznamSCudlyProFilterObject[] seznamySCudlyObject;
		private AvSeznamSCudlyProFilterDefOnly[] seznamySCudlyDefOnly;
		private string logicOperator;
		private bool vyber;
		private bool readFromSQLServer;
		private string uid;
		private System.Collections.Hashtable additionalParms;
		private string nazev;
		private string vyraz;
		private string[] names;
		private string[] types;
		private string[] columnNames;
		private string[] sqlColumnNames;
		private string[] filterColumnNames;
		private Type[] realTypes;

		private Dictionary<string, Type> typesForFilterTypeMapping = null;
		private Dictionary<string, object> objectsForFilterTypeMapping = null;

		public cDefiniceFiltru()
		{
			// Vyber and ReadFromSQLServer start false; all reference members start null.
			readFromSQLServer = false;
			vyber = false;
		}

		public CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostmaWin BaseSeznam
		{
			get{return baseSeznam;}
			set{baseSeznam = value;}
		}
		
		public AvSeznamSCudlyProFilterObject[] SeznamySCudlyObject
		{
			get{return seznamySCudlyObject;}
			set{seznamySCudlyObject = value;}
		}
	
		public AvSeznamSCudlyProFilterDefOnly[] SeznamySCudlyDefOnly
		{
			get{return seznamySCudlyDefOnly;}
			set{seznamySCudlyDefOnly = value;}
		}
		
		public string LogicOperator
		{
			get{return logicOperator;}
			set{logicOperator = value;}
		}

		public bool Vyber
		{
			get{return vyber;}
			set{vyber = value;}
		}

		public bool ReadFromSQLServer
		{
			get{return readFromSQLServer;}
			set{readFromSQLServer = value;}
		}

		public string UID
		{
			get{return uid;}
			set{uid = value;}
		}

		public System.Collections.Hashtable AdditionalParms
		{
			get{return additionalParms;}
			set{additionalParms = value;}
		}

		public string Nazev
		{
			get{return nazev;}
			set{nazev = value;}
		}
	
		public string Vyraz
		{
			get{return vyraz;}
			set{vyraz = value;}
		}
		
		public string[] Names
		{
			get{return names;}
			set{names = value;}
		}

		public string[] Types
		{
			get{return types;}
			set{types = value;}
		}

		public string[] ColumnNames
		{
			get{return columnNames;}
			set{columnNames = value;}
		}

		public string[] SQLColumnNames
		{
			get{return sqlColumnNames;}
			set{sqlColumnNames = value;}
		}

		public string[] FilterColumnNames
		{
			get{return filterColumnNames;}
			set{filterColumnNames = value;}
		}

		public Type[] RealTypes
		{
			get{return realTypes;}
			set{realTypes = value;}
		}

		public Dictionary<string, Type> TypesForFilterTypeMapping
		{
			get
			{
				return typesForFilterTypeMapping;
			}
			set
			{
				typesForFilterTypeMapping = value;
			}
		}

		public Dictionary<string, object> ObjectsForFilterTypeMapping
		{
			get
			{
				return objectsForFilterTypeMapping;
			}
			set
			{
				objectsForFilterTypeMapping = value;
			}
		}

    }

	public class cDefiniceEnum
	{
		/// <summary>
		/// Strings start empty rather than null, except Where, whose meaning the existing comment
		/// gives. The mapping arrays also start null, and each instance gets its own Hash.
		/// </summary>
		public string SqlColumnSyntax = "";
		public string ColumnAlias ="";
		public string PopisColumn ="";
		public string ProcName ="";
		public System.Collections.Hashtable Hash = new System.Collections.Hashtable();
		public string[] MoreColumnMappingDataSetNames = null;
		public string[] MoreColumnMappingPublicNames = null;
		public object AnyObject = null;
		public string Where = null;  //udava rozsireni filtracniho stringu v ADO grid controlu - jinak se netahaji vsechny radky a davaji se dal do filtru
	}

	public class cDefiniceFiltruCollection
	{
		/// <summary>
		/// Stays null until set or loaded; both methods below cope with null.
		/// </summary>
		private cDefiniceFiltru[] items;

		public cDefiniceFiltruCollection()
		{
		}
		public cDefiniceFiltru[] Items
		{
			get{return items;}
			set{items = value;}
		}
		public void UlozDoXMLConfigu(string uid)
		{
			// With Items null nothing is written; an empty array still writes three empty strings.
			if (Items != null)
			{
				string nadrazenaSekce = "AvSeznamFilterSettings";
				string sNazev = "";
				string sVyraz = "";
				string sLogOpraetor = "";
                string dest;
				
				foreach (cDefiniceFiltru it in Items)
				{
					// Values are joined with '|' in the same order in all three strings, so
					// position i in each belongs to one filter; for example names "A" and "B" give
					// "A|B".
					dest = (sNazev.Length > 0) ? "|" : "";
					sNazev += dest + it.Nazev;
					sVyraz += dest + it.Vyraz;		
					sLogOpraetor += dest + it.LogicOperator;
				}

                // Collects the three key/value pairs; pole[0] holds the keys and pole[1] the
                // values, written in a single SetProperty call.
                PoleProSetProperty poleProSetProperty = new PoleProSetProperty();
                poleProSetProperty.PridejDoPoleProSetProperty(nadrazenaSekce + "\\" + uid + "\\" + "Nazev", sNazev);
                poleProSetProperty.PridejDoPoleProSetProperty(nadrazenaSekce + "\\" + uid + "\\" + "Vyraz", sVyraz);
                poleProSetProperty.PridejDoPoleProSetProperty(nadrazenaSekce + "\\" + uid + "\\" + "LogicOperators", sLogOpraetor);
                object[] pole = poleProSetProperty.VratPoleProSetProperty();
                poleProSetProperty = null;
                AvClientUserConfigSingl.SetProperty((string[])pole[0], (string[])pole[1]);
			}
		}

		public void NactSeZXMLConfigu(string uid)
		{
			//nadrazena sekce XMLConfigu, kde se sekce ukladaji
			Items = null; //smazani predchozich dat
			string nadrazenaSekce = "AvSeznamFilterSettings";
			string sNazev, sVyraz, sLogOperator;
			string[] arNazev, arVyraz, arLogOperator;

			//parametry do volani USC - Get/SetProperty
			//dulezite je nastavit spravne hodnoty sekce a nazevPromenne
			sNazev = AvClientUserConfigSingl.GetProperty(nadrazenaSekce + @"\" + uid + @"\Nazev", "");
			sVyraz = AvClientUserConfigSingl.GetProperty(nadrazenaSekce + @"\" + uid + @"\Vyraz", "");
            sLogOperator = AvClientUserConfigSingl.GetProperty(nadrazenaSekce + @"\" + uid + @"\LogicOperators", "");
			// The Nazev string alone decides whether anything was stored and how many filters are
			// created.
			if (sNazev.Length > 0) //je co nacist
			{
				// For example "A|B" gives two items; a shorter Vyraz list leaves the remaining
				// expressions empty.
				arNazev = sNazev.Split('|');
				arVyraz = sVyraz.Split('|');
				arLogOperator = sLogOperator.Split('|');
				//udelam pole
				Items = new cDefiniceFiltru[arNazev.Length];
				for (int i=0; i<arNazev.Length; i++)
				{
					Items[i] = new cDefiniceFiltru();
					Items[i].Nazev = arNazev[i];
					Items[i].Vyraz = (i < arVyraz.Length) ? arVyraz[i] : "";
					// Settings with no stored operators get " and " for every item, as do items past
					// the end of the operator list.
					if (sLogOperator == "" || i >= arLogOperator.Length)
						Items[i].LogicOperator = " and ";
					else
						Items[i].LogicOperator = arLogOperator[i];
				}

			}
		}
	}
}
