using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
											
	/// <summary>
	/// Tabulka s hodnotami sazeb
	/// </summary>
        [Serializable]
    public class cSazbaDPH : SmallHistoricObject
    {
        private DBDecimal sazba;                                                                            // Hodnota sazeby
        /// <summary>
        /// Nothing here checks that platnostOd comes before platnostDo, so the order is not
        /// enforced.
        /// </summary>
        private DBDateTime platnostOd;                                                                      // Platná od
        private DBDateTime platnostDo;                                                                      // Platná do
        private DBString poznamka;                                                                          // Popis sazby
        /// <summary>
        /// This holds a string code rather than a number; the comment names 0 and 1, but the code
        /// never checks the value.
        /// </summary>
        private DBString typSazby;                                                                          // 0- základní / 1- Snížená

        /// <summary>
        /// Základní konstruktor
        /// </summary>
        public cSazbaDPH(DBGuid sId) : base(sId) {}

        /// <summary>
        /// Specializovaný název SQL objektu
        /// </summary>
        override public string SQLObjectName { get { return "cSazbaDPH"; } }
        
        /// <summary>
        /// Načíst objekt na serveru
        /// </summary>
        /// <param name="Guid">Uživatel pro kontrolu přístupu</param>
        override public void ServerLoad(string Guid)
        {
            DataSet ObjDataSet = this.LoadDataset(Guid);
            // Only the first row is read. An empty result throws, and any extra rows are ignored.
            ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
            // Every column is read as a string and cast, so these casts must accept the text form
            // that the dataset gives for decimals and dates.
            this.sazba = (DBDecimal) ObjDataSet.Tables[0].Rows[0]["sazba"].ToString();							// string => DBDecimal
            this.platnostOd = (DBDateTime) ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();				// string => DBDateTime
            this.platnostDo = (DBDateTime) ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();				// string => DBDateTime
            this.poznamka = (DBString) ObjDataSet.Tables[0].Rows[0]["poznamka"].ToString();					// string => DBString
            this.typSazby = (DBString) ObjDataSet.Tables[0].Rows[0]["typSazby"].ToString();					// string => DBString
        }
        
        /// <summary>
        /// Uložit objekt na serveru
        /// </summary>
        override public void ServerSave()
        {
            // FillEmpty gives one row, and each field is copied into it by column name, so these
            // names must match the dataset columns.
            CYVETO.Sys.Data.DataSetMain ObjDataSet = this.FillEmpty();
            DataRow dtRow = ObjDataSet.Tables[0].Rows[0];
            dtRow["sazba"] = this.sazba.Value;																// DBDecimal => Udání hodnoty do datacoloumny
            dtRow["platnostOd"] = this.platnostOd.Value;													// DBDateTime => Udání hodnoty do datacoloumny
            dtRow["platnostDo"] = this.platnostDo.Value;													// DBDateTime => Udání hodnoty do datacoloumny
            dtRow["poznamka"] = this.poznamka.Value;														// DBString => Udání hodnoty do datacoloumny
            dtRow["typSazby"] = this.typSazby.Value;														// DBString => Udání hodnoty do datacoloumny
            //Zde uložit objekt na serveru
            base.SaveDataSet(ObjDataSet);
        }
                
        /// <summary>
        /// typSazbyLong is set read-only on top of the base columns. It has no field here, and
        /// ServerSave never writes it.
        /// </summary>
        protected override void SetReadonlyColumns(DataSet ObjDataSet) {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["typSazbyLong"].ReadOnly = true;
        }

        /// <summary>
        /// Hodnota sazeby				
        /// </summary>
        public DBDecimal Sazba
        {
            // Reads and writes are guarded per column. A denied read yields the AccessDeny marker,
            // and a denied write is ignored without an error.
            get { return IsAccessRead("sazba") ? this.sazba : DBDecimal.AccessDeny;}
            set { if(IsAccessWrite("sazba")) this.sazba = value;  }
        }
        
        /// <summary>
        /// Platná od				
        /// </summary>
        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? this.platnostOd : DBDateTime.AccessDeny;}
            set { if(IsAccessWrite("platnostOd")) this.platnostOd = value;  }
        }
        
        /// <summary>
        /// Platná do				
        /// </summary>
        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? this.platnostDo : DBDateTime.AccessDeny;}
            set { if(IsAccessWrite("platnostDo")) this.platnostDo = value;  }
        }
        
        /// <summary>
        /// Popis sazby				
        /// </summary>
        public DBString Poznamka
        {
            get { return IsAccessRead("poznamka") ? this.poznamka : DBString.AccessDeny;}
            set { if(IsAccessWrite("poznamka")) this.poznamka = value;  }
        }
            
        /// <summary>
        /// 0- základní / 1- Snížená				
        /// </summary>
        public DBString TypSazby {
            get { return IsAccessRead("typSazby") ? this.typSazby : DBString.AccessDeny;}
            set { if(IsAccessWrite("typSazby")) this.typSazby = value;  }
        }
    }
}
