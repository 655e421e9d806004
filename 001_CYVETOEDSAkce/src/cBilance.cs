/*
 * Maps one record of the SQL object "_eBilance" to typed fields and keeps a list of cBilanceRoky
 * children attached through AddRok. ServerLoad fills the fields from a single row. ServerSave
 * writes them into the row from FillEmpty and saves it, then gives each child this record's ID and
 * saves that child too. ServerSave and ServerHardDelete both end by calling
 * CiselnikCacheCislaVerzi_Proxy.ZmenVerzi for "_eKodyRaLimityDD". HistoricItemCollection merges
 * the base history with each child's history, and public properties route reads and writes through
 * the base class access checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// LoadDataset, FillEmpty, SaveDataSet, the access checks and the EProjekt_ID, Kamarad_id and
	/// ID members used below are inherited through cIsprofinPodAkceCommunication; the attribute
	/// marks instances as serializable.
	/// </summary>
	[Serializable()]
	public class cBilance : cIsprofinPodAkceCommunication
	{
	    //pro pouziti kodu na serveru	
	    #region deklarace

        private DBGuid eKodyRadku_ID;
        private DBGuid eKodyUcelovyZnak_ID;
        private DBGuid eKodyDruhoveTrideni_ID;
        private DBString spolufinancovani;
        private DBString nnpv;
        private DBDecimal skutecnostProjektu;
        private DBDecimal prevodDoAgregace;
        private DBDecimal odvodDoSR;
        private DBString zavaznost;
        private DBDecimal minHodnota;
        private DBDecimal maxHodnota;
        private DBInt min;
        private DBInt max;
        private DBDateTime datzap;
        private DBString poznamka;
        private DBInt lastVersion;

        /// <summary>
        /// Filled only through AddRok, since ServerLoad never touches it; ServerSave and
        /// HistoricItemCollection both read it.
        /// </summary>
        private List<cBilanceRoky> listBilanceRoky = new List<cBilanceRoky>();
        
        #endregion
        /// <summary>
        /// Passes the id to the base constructor and reads nothing itself; ServerLoad fills the
        /// fields.
        /// </summary>
        public cBilance(DBGuid sId) : base(sId) {}

        #region histocicka data

        /// <summary>
        /// Cache for the merged history, built on the first get and returned unchanged afterwards,
        /// so children added or changed later do not show up in it.
        /// </summary>
        private SmallHistoricItemCollection hIC = null;

        public SmallHistoricItemCollection HistoricItemCollection
        {
            get
            {
                if (hIC == null)
                {
                    // Starts from the base history; when its Items is null it is swapped for an
                    // empty collection so that child items can still be added.
                    hIC = base.HistoricItemCollection;
                    if (hIC.Items == null)
                        hIC = new SmallHistoricItemCollection();

                    if (listBilanceRoky.Count > 0)
                    {
                        foreach (cBilanceRoky cR in listBilanceRoky)
                        {
                            // A child whose history Items is null is skipped rather than
                            // dereferenced.
                            if (cR.HistoricItemCollection.Items != null)
                            {
                                foreach (SmallHistoricItem smItem in cR.HistoricItemCollection.Items)
                                {
                                    // A creation entry is recast as a change of Castka from 0 to
                                    // the child's current Castka, so it shows as a Castka change
                                    // rather than a new record.
                                    if (smItem.Property.StartsWith("Nový záznam"))
                                    {
                                        smItem.Property = "Castka";
                                        smItem.NovaHodnota = cR.Castka;
                                        smItem.StaraHodnota = 0;
                                    }
                                    // Every child item, recast or not, gets the child's Rok
                                    // appended; a recast item from a child with Rok R ends as
                                    // "Castka R", which keeps entries of different children apart.
                                    smItem.Property = smItem.Property + " " + cR.Rok.ToString();
                                    hIC.AddItem(smItem);
                                }
                            }
                        }
                    }
                }
                
                return hIC;
            }
        }
        #endregion

        /// <summary>
        /// Appends without a duplicate check, so an object added twice is also saved twice by
        /// ServerSave.
        /// </summary>
        public void AddRok(cBilanceRoky cR)
        {
            listBilanceRoky.Add(cR);
        }
        #region override

        /// <summary>
        /// Object name handed to the base class for this record's database access.
        /// </summary>
        public override string SQLObjectName
        {
            get { return "_eBilance"; }
        }

        /// <summary>
        /// Fields are read only when the dataset has exactly one row; with zero or several rows
        /// every field keeps its previous value, but ID is still set.
        /// </summary>
        public override void ServerLoad(string Guid) //ziskani obsahu z bd
        {
            DataSet ds = LoadDataset(Guid);
            if (ds.Tables[0].Rows.Count == 1)
            {
                // Each column goes through ToString, so a DBNull column arrives as an empty
                // string, and the string then goes through the DB type's implicit conversion.
                eKodyRadku_ID = ds.Tables[0].Rows[0]["eKodyRadku_ID"].ToString();
                eKodyUcelovyZnak_ID = ds.Tables[0].Rows[0]["eKodyUcelovyZnak_ID"].ToString();
                eKodyDruhoveTrideni_ID = ds.Tables[0].Rows[0]["eKodyDruhoveTrideni_ID"].ToString();
                nnpv = ds.Tables[0].Rows[0]["nnpv"].ToString();
                spolufinancovani = ds.Tables[0].Rows[0]["spolufinancovani"].ToString();
                skutecnostProjektu = ds.Tables[0].Rows[0]["skutecnostProjektu"].ToString();
                prevodDoAgregace = ds.Tables[0].Rows[0]["prevodDoAgregace"].ToString();
                odvodDoSR = ds.Tables[0].Rows[0]["odvodDoSR"].ToString();
                zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
                minHodnota = ds.Tables[0].Rows[0]["minHodnota"].ToString();
                maxHodnota = ds.Tables[0].Rows[0]["maxHodnota"].ToString();
                min = ds.Tables[0].Rows[0]["min"].ToString();
                max = ds.Tables[0].Rows[0]["max"].ToString();
                datzap = ds.Tables[0].Rows[0]["datzap"].ToString();
                EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
                Kamarad_id = ds.Tables[0].Rows[0]["kamarad_id"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
                ID = ds.Tables[0].Rows[0]["id"].ToString();
            }
            // This runs after the row is read, so the Guid argument always overrides the row's
            // "id" column.
            ID = Guid;
        }

        /// <summary>
        /// Copies the raw fields, bypassing IsAccessRead, into the first row of the FillEmpty
        /// dataset, and saves that row before any child.
        /// </summary>
        public override void ServerSave() //ulozeni do bd
        {
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            
            dr["eKodyRadku_ID"] = eKodyRadku_ID.Value;
            dr["eKodyUcelovyZnak_ID"] = eKodyUcelovyZnak_ID.Value;
            dr["eKodyDruhoveTrideni_ID"] = eKodyDruhoveTrideni_ID.Value;
            dr["spolufinancovani"] = spolufinancovani.Value;
            dr["nnpv"] = nnpv.Value;
            dr["skutecnostProjektu"] = skutecnostProjektu.Value;
            dr["prevodDoAgregace"] = prevodDoAgregace.Value;
            dr["odvodDoSR"] = odvodDoSR.Value;
            dr["zavaznost"] = zavaznost.Value;
            dr["minHodnota"] = minHodnota.Value;
            dr["maxHodnota"] = maxHodnota.Value;
            dr["min"] = min.Value;
            dr["max"] = max.Value;
            dr["datzap"] = datzap.Value;
            dr["eProjekt_ID"] = EProjekt_ID.Value;
            dr["poznamka"] = poznamka.Value;
            dr["kamarad_id"] = Kamarad_id.Value;
            dr["lastVersion"] = lastVersion.Value;
            // The id column is set only when ID is non-empty; otherwise it keeps whatever
            // FillEmpty put there.
            if (!String.IsNullOrEmpty(ID))
                dr["id"] = ID;
            SaveDataSet(ds);

            // Children are saved only after the parent row, and each first gets this record's ID
            // as EBilance_ID; a child whose ServerSave throws stops the remaining children and the
            // cache call below.
            if (listBilanceRoky.Count > 0)
            {
                foreach (cBilanceRoky cR in listBilanceRoky)
                {
                    cR.EBilance_ID = ID;
                    cR.ServerSave();
                }
            }
            // Runs once per save, after the parent and all children, with the same key that
            // ServerHardDelete and cLimitPrikazRadek use.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        /// <summary>
        /// Deletes through the base class only, so this override removes no cBilanceRoky children;
        /// it then makes the same ZmenVerzi call as ServerSave.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
	        base.ServerHardDelete(guid);
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
	
	    #endregion

	    #region get,set

        /// <summary>
        /// Every property below follows one pattern: the getter returns the field only if
        /// IsAccessRead allows the named column, else the type's AccessDeny value, and a setter
        /// refused by IsAccessWrite drops the value without throwing.
        /// </summary>
        public DBGuid EKodyRadku_ID
        {
            get { if (IsAccessRead("eKodyRadku_ID")) return eKodyRadku_ID; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eKodyRadku_ID")) eKodyRadku_ID = value; }
        }

        public DBGuid EKodyUcelovyZnak_ID
        {
            get { if (IsAccessRead("eKodyUcelovyZnak_ID")) return eKodyUcelovyZnak_ID; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eKodyUcelovyZnak_ID")) eKodyUcelovyZnak_ID = value; }
        }

        public DBGuid EKodyDruhoveTrideni_ID
        {
            get { if (IsAccessRead("eKodyDruhoveTrideni_ID")) return eKodyDruhoveTrideni_ID; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eKodyDruhoveTrideni_ID")) eKodyDruhoveTrideni_ID = value; }
        }

        public DBString Spolufinancovani
        {
            get { if (IsAccessRead("spolufinancovani")) return spolufinancovani; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("spolufinancovani")) spolufinancovani = value; }
        }

        public DBString Nnpv
        {
            get { if (IsAccessRead("nnpv")) return nnpv; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("nnpv")) nnpv = value; }
        }

        public DBDecimal SkutecnostProjektu
        {
            get { if (IsAccessRead("skutecnostProjektu")) return skutecnostProjektu; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("skutecnostProjektu")) skutecnostProjektu = value; }
        }

        public DBDecimal PrevodDoAgregace
        {
            get { if (IsAccessRead("prevodDoAgregace")) return prevodDoAgregace; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("prevodDoAgregace")) prevodDoAgregace = value; }
        }

        public DBDecimal OdvodDoSR
        {
            get { if (IsAccessRead("odvodDoSR")) return odvodDoSR; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("odvodDoSR")) odvodDoSR = value; }
        }

        public DBString Zavaznost
        {
            get { if (IsAccessRead("zavaznost")) return zavaznost; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("zavaznost")) zavaznost = value; }
        }

        public DBDecimal MinHodnota
        {
            get { if (IsAccessRead("minHodnota")) return minHodnota; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("minHodnota")) minHodnota = value; }
        }

        public DBDecimal MaxHodnota
        {
            get { if (IsAccessRead("maxHodnota")) return maxHodnota; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("maxHodnota")) maxHodnota = value; }
        }

        public DBInt Min
        {
            get { if (IsAccessRead("min")) return min; else return DBInt.AccessDeny; }
            set { if (IsAccessWrite("min")) min = value; }
        }

        public DBInt Max
        {
            get { if (IsAccessRead("max")) return max; else return DBInt.AccessDeny; }
            set { if (IsAccessWrite("max")) max = value; }
        }

        public DBDateTime Datzap
        {
            get { if (IsAccessRead("datzap")) return datzap; else return DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datzap")) datzap = value; }
        }

        public DBString Poznamka
        {
            get { if (IsAccessRead("poznamka")) return poznamka; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("poznamka")) poznamka = value; }
        }

        /// <summary>
        /// Loaded and saved like the other columns; nothing in this class increments it.
        /// </summary>
        public DBInt LastVersion
        {
            get { if (IsAccessRead("lastVersion")) return lastVersion; else return DBInt.AccessDeny; }
            set { if (IsAccessWrite("lastVersion")) lastVersion = value; }
        }
	
	    #endregion

	}
}
