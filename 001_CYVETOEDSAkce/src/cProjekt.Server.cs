/*
 * Loads, saves and records change history for a project record, its participant and its child
 * collections on the server. Loading reads the first row of the dataset from LoadDataset into the
 * fields through DataDoBussines, and ServerLoadKomplet also loads the linked participant. Saving
 * assigns a GUID when ID is empty and links the participant through ProvazatSUcastnikem. It then
 * writes the fields into a row through DataDoDT and saves everything in one transaction, which is
 * rolled back and rethrown on failure. The overload that takes child arrays then collects history
 * items from the participant and children, replaces code-list IDs with codes and prefixes each
 * property with a section label. It saves these items in a second transaction, numbered with the
 * change number captured in UpravHistoryPredSave.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.EDS.Ciselniky;


namespace CYVETO.EDS.Akce
{
  public partial class cProjekt : cIsprofinAkceCommunication
  {
    #region - Ucastnik -

    /// <summary>
    /// Participant of the project. It stays null until ServerLoadKomplet or the setter assigns it,
    /// and the linking, saving and history steps all skip it while it is null.
    /// </summary>
    private cProjektUcastnik ucastnik = null;
    public cProjektUcastnik Ucastnik
    {
      get { return ucastnik; }
      set { ucastnik = value; }
    }
    #endregion


    /// <summary>
    /// Change number taken from the first history item in UpravHistoryPredSave and stamped on every
    /// item that serverSaveHistory writes. It stays 0 on an instance where UpravHistoryPredSave has
    /// not run.
    /// </summary>
    private int poradoveCisloZmeny = 0;
    /// <summary>
    /// When true, the ServerSave overload that takes child arrays writes from a fresh FillEmpty row
    /// instead of the stored one, and it passes the flag on to the participant's save.
    /// </summary>
    private bool ulozVsechno = false;
    public bool UlozVsechno
    {
      get { return ulozVsechno; }
      set { ulozVsechno = value; }
    }
    #region Constructors

    public cProjekt()
      : base()
    {
    }

    public cProjekt(CYVETO.CYVETOFramework.DBGuid sId)
      : base(sId)
    {
    }
    #endregion


    public override string SQLObjectName
    {
      get { return "_eProjekt"; }
    }

    /// <summary>
    /// Loads only the project row; the participant field is left as it was.
    /// </summary>
    public override void ServerLoad(string Guid)
    {
      this.ServerLoadZaklad(Guid);
    }
    public void ServerLoadKomplet(string Guid)
    {
      this.ServerLoadZaklad(Guid);

      // A participant object is created even when the project has no participant link. Ucastnik is
      // therefore never null after this call, and a later save links and writes that participant
      // too.
      ucastnik = new cProjektUcastnik(this.SessionId);

      // The participant is loaded only when the project row holds a link to one.
      if (!this.eProjektUcastnik_ID.IsNull)
        ucastnik.ServerLoad(eProjektUcastnik_ID.ToString());
    }

    public void ServerLoadZaklad(string Guid)
    {
      // The first table must hold at least one row, because DataDoBussines reads Rows[0] and
      // throws when the table is empty.
      DataSet ds = LoadDataset(Guid);
      DataDoBussines(ds.Tables[0]);
    }
    #region Aplikacni vrstva

    /// <summary>
    /// Pokud se vse uklada do souboru, data se preklapou
    /// </summary>
    public DataTable GetDataProUlozeniDoSouboru(DataTable vzor)
    {
      // Without a template, the FillEmpty schema is copied into a table that is detached from that
      // dataset. A passed template must already hold at least one row, because DataDoDT writes
      // into Rows[0].
      if (vzor == null)
      {
        DataSet ds = FillEmpty();
        vzor = ds.Tables[0].Copy();
      }
      // DataDoDT also stamps datumZapisu with the server time and fills trankap_ID from Kodyka_ID
      // when it is empty, so this call changes the object as well as the table.
      this.DataDoDT(vzor);
      // The table is renamed to SQLObjectName, whatever name the template had.
      vzor.TableName = this.SQLObjectName;
      return vzor;
    }

    /// <summary>
    /// Preklopi vstupni data do propriet business objektu
    /// </summary>
    public void NastavPropertyDleSouboru(DataTable data)
    {
      // Uses the same mapping as a database load: only the first row is read, and every column
      // listed in DataDoBussines must exist.
      DataDoBussines(data);
    }
    /// <summary>
    /// Nastavi vlastnosti podle vstupnich dat
    /// </summary>
    private void DataDoBussines(DataTable data)
    {
      // Each column of the first row is read with ToString and assigned straight to the field,
      // bypassing the access-checked properties. A DBNull column therefore arrives as an empty
      // string. ptyp and lastVersion are read here but are never written back by DataDoDT.
      kodyka_ID = data.Rows[0]["kodyka_ID"].ToString();
      typ = data.Rows[0]["typ"].ToString();
      eKodyPrioritaProjektu_ID = data.Rows[0]["eKodyPrioritaProjektu_ID"].ToString();
      eKodyFunkceStatu1u_ID = data.Rows[0]["eKodyFunkceStatu1u_ID"].ToString();
      eKodyFunkceStatu_ID = data.Rows[0]["eKodyFunkceStatu_ID"].ToString();
      eKodyCinnosti_ID = data.Rows[0]["eKodyCinnosti_ID"].ToString();
      cisloZadosti = data.Rows[0]["cisloZadosti"].ToString();
      cisloEDS = data.Rows[0]["cisloEDS"].ToString();
      strukturalniFond = data.Rows[0]["strukturalniFond"].ToString();
      rok = data.Rows[0]["rok"].ToString();
      priorita = data.Rows[0]["priorita"].ToString();
      prioritaII = data.Rows[0]["prioritaII"].ToString();
      trankap_ID = data.Rows[0]["trankap_ID"].ToString();
      dispBilance = data.Rows[0]["dispBilance"].ToString();
      tranStredisko_ID = data.Rows[0]["tranStredisko_ID"].ToString();
      nazev = data.Rows[0]["nazev"].ToString();
      typDokumentu = data.Rows[0]["typDokumentu"].ToString();
      ulice = data.Rows[0]["ulice"].ToString();
      cisloEvidencni = data.Rows[0]["cisloEvidencni"].ToString();
      cisloPopisne = data.Rows[0]["cisloPopisne"].ToString();
      cisloOrientacni = data.Rows[0]["cisloOrientacni"].ToString();
      obec = data.Rows[0]["obec"].ToString();
      dorucovaciPosta = data.Rows[0]["dorucovaciPosta"].ToString();
      eKodyUzemi_ID = data.Rows[0]["eKodyUzemi_ID"].ToString();
      linie = data.Rows[0]["linie"].ToString();
      psc = data.Rows[0]["psc"].ToString();
      cStat_id = data.Rows[0]["cStat_id"].ToString();
      formaDotace = data.Rows[0]["formaDotace"].ToString();
      eKodyOdvetvoveTrideni_ID = data.Rows[0]["eKodyOdvetvoveTrideni_ID"].ToString();
      datumVypracovani = data.Rows[0]["datumVypracovani"].ToString();
      datumZapisu = data.Rows[0]["datumZapisu"].ToString();
      vypracoval = data.Rows[0]["vypracoval"].ToString();
      vstupNaZaklade = data.Rows[0]["vstupNaZaklade"].ToString();
      individualni = data.Rows[0]["individualni"].ToString();
      eKodySKP_ID = data.Rows[0]["eKodySKP_ID"].ToString();
      vychoziRokIndikatoru = data.Rows[0]["vychoziRokIndikatoru"].ToString();
      cilovyRokIndikatoru = data.Rows[0]["cilovyRokIndikatoru"].ToString();
      cStredisko_ID = data.Rows[0]["cStredisko_ID"].ToString();
      cMena_id = data.Rows[0]["cMena_id"].ToString();
      kurzPrijeti = data.Rows[0]["kurzPrijeti"].ToString();
      kurzPrislibu = data.Rows[0]["kurzPrislibu"].ToString();
      kurzRozhodnuti = data.Rows[0]["kurzRozhodnuti"].ToString();
      kurzVyhodnoceni = data.Rows[0]["kurzVyhodnoceni"].ToString();
      deMinimis = data.Rows[0]["deMinimis"].ToString();
      eKodyTypuProjektu_ID = data.Rows[0]["eKodyTypuProjektu_ID"].ToString();
      zacatek = data.Rows[0]["zacatek"].ToString();
      konec = data.Rows[0]["konec"].ToString();
      projektEDS = data.Rows[0]["projektEDS"].ToString();
      zamklUzivatel_ID = data.Rows[0]["zamklUzivatel_ID"].ToString();
      evidCis = data.Rows[0]["evidCis"].ToString();
      rezervaUni1 = data.Rows[0]["rezervaUni1"].ToString();
      rezervaUni2 = data.Rows[0]["rezervaUni2"].ToString();
      rezerva1 = data.Rows[0]["rezerva1"].ToString();
      rezerva2 = data.Rows[0]["rezerva2"].ToString();
      ID = data.Rows[0]["ID"].ToString();
      eProjektUcastnik_ID = data.Rows[0]["eProjektUcastnik_ID"].ToString();
      kamarad_ID = data.Rows[0]["kamarad_ID"].ToString();
      eNavrhRozpoctu_ID = data.Rows[0]["eNavrhRozpoctu_ID"].ToString();
      stav = data.Rows[0]["stav"].ToString();
      ptyp = data.Rows[0]["ptyp"].ToString();
      lastVersion = data.Rows[0]["lastVersion"].ToString();
    }
    #endregion

    /// <summary>
    /// Ulozeni projektu = pouze zakladni data
    /// </summary>
    public override void ServerSave()
    {
      // An empty ID or the empty-GUID string is treated as a new record and gets a fresh GUID.
      // This must happen before the participant is linked, because ProvazatSUcastnikem copies ID
      // into the participant.
      if (string.IsNullOrEmpty(ID) || ID == Guid.Empty.ToString())
        ID = System.Guid.NewGuid().ToString();

      ProvazatSUcastnikem();

      // This overload always starts from a fresh FillEmpty row rather than the stored one. Columns
      // that DataDoDT skips (cisloZadosti when null, ptyp, lastVersion) therefore keep the
      // FillEmpty values.
      DataSetMain ds = this.FillEmpty();
      DataDoDT(ds.Tables[0]);

      // The project row and the participant are saved in one transaction. On any exception, Reset
      // runs, the transaction is rolled back and the exception is rethrown unchanged.
      BeginTransaction();
      try
      {
        SaveDataSet(ds);

        if (ucastnik != null)
          ucastnik.ServerSave();

        CommitTransaction();
      }
      catch (Exception msg)
      {
        Reset();
        RollbackTransaction();
        throw;
      }
    }

    public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
    {
      // Reads Items[0], so the collection must hold at least one item; the number is kept for
      // serverSaveHistory.
      poradoveCisloZmeny = history.Items[0].PoradoveCisloZmeny;
      // The listed properties are removed before the base adjustment runs, so neither the base
      // class nor the stored history sees them.
      history.RemoveItem("eProjekt_ID");
      history.RemoveItem("DatumZapisu");
      history.RemoveItem("Ucastnik");
      history.RemoveItem("TypDokumentu");
      history.RemoveItem("UlozVsechno");
      history.RemoveItem("CisloZadosti");
      base.UpravHistoryPredSave(ref history);
    }

    /// <summary>
    /// Ulozeni projektu i naplnenych tabulek
    /// </summary>
    internal string ServerSave(
      cHarmonogram[] harmonogramy,
      cParametr[] parametry,
      cCil[] cile,
      cBilance[] bilance,
      cIndikator[] indikatory,
      cPoznamka[] poznamky
      )
    {
      // Uses the same new-record rule as the parameterless save. The returned ID is the one
      // generated here when the record was new.
      if (string.IsNullOrEmpty(ID) || ID == Guid.Empty.ToString())
        ID = System.Guid.NewGuid().ToString();

      ProvazatSUcastnikem();
      DataSetMain ds = null;
      // With UlozVsechno set, the row starts empty from FillEmpty. Otherwise the stored row is
      // loaded and overwritten field by field, so columns that DataDoDT skips keep their stored
      // values.
      if (UlozVsechno)
        ds = this.FillEmpty();
      else
        ds = this.LoadDataset(ID);

      // When the stored load finds no row, as for a freshly generated ID, the empty FillEmpty row
      // is used instead.
      if (ds.Tables[0].Rows.Count == 0)
      {
        ds = FillEmpty();
      }

      DataDoDT(ds.Tables[0]);

      BeginTransaction();
      try
      {
        SaveDataSet(ds);
        // The project's own history collection is emptied right after its row is saved.
        // serverSaveHistory clears it again and refills it from the participant and children.
        HistoricItemCollection.Clear();

        if (ucastnik != null)
          ucastnik.ServerSave(UlozVsechno);

        // Each child receives the project ID before its own save. A child flagged Deleted is
        // hard-deleted instead of saved, and a null or empty array is skipped. The five
        // collections below follow the same pattern.
        if (harmonogramy != null && harmonogramy.Length > 0)
          foreach (cHarmonogram h in harmonogramy)
          {
            h.EProjekt_ID = ID;
            if (h.Deleted)
              h.ServerHardDelete();
            else
              h.ServerSave();
          }

        if (parametry != null && parametry.Length > 0)
          foreach (cParametr c in parametry)
          {
            c.EProjekt_ID = ID;
            if (c.Deleted)
              c.ServerHardDelete();
            else
              c.ServerSave();
          }


        if (cile != null && cile.Length > 0)
          foreach (cCil c in cile)
          {
            c.EProjekt_ID = ID;
            if (c.Deleted)
              c.ServerHardDelete();
            else
              c.ServerSave();
          }

        if (bilance != null && bilance.Length > 0)
          foreach (cBilance c in bilance)
          {
            c.EProjekt_ID = ID;
            if (c.Deleted)
              c.ServerHardDelete();
            else
              c.ServerSave();
          }

        if (indikatory != null && indikatory.Length > 0)
          foreach (cIndikator c in indikatory)
          {
            c.EProjekt_ID = ID;
            if (c.Deleted)
              c.ServerHardDelete();
            else
              c.ServerSave();
          }

        if (poznamky != null && poznamky.Length > 0)
          foreach (cPoznamka c in poznamky)
          {
            c.EProjekt_ID = ID;
            if (c.Deleted)
              c.ServerHardDelete();
            else
              c.ServerSave();
          }
        CommitTransaction();

        // History is written only after the data commit, in a separate transaction inside
        // serverSaveHistory.
        serverSaveHistory(harmonogramy, parametry, cile, bilance, indikatory, poznamky);
      }
      catch
      {
        Reset();
        RollbackTransaction();
        throw;
      }
      return ID;
    }

    private void serverSaveHistory(
      cHarmonogram[] harmonogramy,
      cParametr[] parametry,
      cCil[] cile,
      cBilance[] bilance,
      cIndikator[] indikatory,
      cPoznamka[] poznamky
      )
    {
      // The project's collection is reused as the buffer for every gathered item, and anything
      // already in it is discarded.
      HistoricItemCollection.Clear();
      #region Ucastnik
      // For participant items, code-list IDs are replaced by codes. The old and new values are
      // each loaded into the same code-list object and swapped for its code, and a null side stays
      // null. Every item, translated or not, is then prefixed with "Účastník - " and added.
      if (ucastnik != null)
        if (ucastnik.HistoricItemCollection != null && ucastnik.HistoricItemCollection.Items != null)
          foreach (SmallHistoricItem item in ucastnik.HistoricItemCollection.Items)
          {
            switch (item.Property)
            {
              case "EKodyUzemi_ID":
                {
                  CYVETO.EDS.Ciselniky.cKodyUzemi uzemi = new CYVETO.EDS.Ciselniky.cKodyUzemi(SessionId);
                  if (item.StaraHodnota != null)
                  {
                    uzemi.ServerLoad(item.StaraHodnota.ToString());
                    item.StaraHodnota = uzemi.KodUzemi;
                  }
                  if (item.NovaHodnota != null)
                  {
                    uzemi.ServerLoad(item.NovaHodnota.ToString());
                    item.NovaHodnota = uzemi.KodUzemi;
                  }
                  break;
                }
              case "EKodyPravniForma_ID":
                {
                  cKodyPravniForma lf = new cKodyPravniForma(this.SessionId);
                  if (item.StaraHodnota != null)
                  {
                    lf.ServerLoad(item.StaraHodnota.ToString());
                    item.StaraHodnota = lf.KodPravniForma;
                  }
                  if (item.NovaHodnota != null)
                  {
                    lf.ServerLoad(item.NovaHodnota.ToString());
                    item.NovaHodnota = lf.KodPravniForma;
                  }
                  break;
                }
            }
            item.Property = "Účastník - " + item.Property;
            HistoricItemCollection.AddItem(item);
          }

      #endregion

      #region Harmonogram
      // Schedule items follow the same scheme, but only EKodyHarmonogram_id is translated, to
      // KodRadku.
      if (harmonogramy != null && harmonogramy.Length > 0)
        foreach (cHarmonogram h in harmonogramy)
        {
          if (h.HistoricItemCollection != null && h.HistoricItemCollection.Items != null)
            foreach (SmallHistoricItem item in h.HistoricItemCollection.Items)
            {
              switch (item.Property)
              {
                case "EKodyHarmonogram_id":
                  {
                    CYVETO.EDS.Ciselniky.cKodyHarmonogram kh = new cKodyHarmonogram(this.SessionId);
                    if (item.StaraHodnota != null)
                    {
                      kh.ServerLoad(item.StaraHodnota.ToString());
                      item.StaraHodnota = kh.KodRadku;
                    }
                    if (item.NovaHodnota != null)
                    {
                      kh.ServerLoad(item.NovaHodnota.ToString());
                      item.NovaHodnota = kh.KodRadku;
                    }

                    break;
                  }
              }
              item.Property = "Harmonogram - " + item.Property;
              this.HistoricItemCollection.AddItem(item);
            }
        }
      #endregion

      #region Parametr
      // Parameter, goal and indicator items are only prefixed; none of their values are
      // translated.
      if (parametry != null && parametry.Length > 0)
        foreach (cParametr p in parametry)
        {
          if (p.HistoricItemCollection != null && p.HistoricItemCollection.Items != null)
            foreach (SmallHistoricItem item in p.HistoricItemCollection.Items)
            {
              item.Property = "Parametry - " + item.Property;
              HistoricItemCollection.AddItem(item);
            }
        }
      #endregion

      #region Cil
      if (cile != null && cile.Length > 0)
        foreach (cCil p in cile)
        {
          if (p.HistoricItemCollection != null && p.HistoricItemCollection.Items != null)
            foreach (SmallHistoricItem item in p.HistoricItemCollection.Items)
            {
              item.Property = "Cíl - " + item.Property;
              HistoricItemCollection.AddItem(item);
            }
        }
      #endregion

      #region Bilance
      if (bilance != null && bilance.Length > 0)
        foreach (cBilance p in bilance)
        {
          // A key for the balance row is built from the codes loaded through EKodyRadku_ID,
          // EKodyUcelovyZnak_ID and EKodyDruhoveTrideni_ID and from Spolufinancovani. The parts
          // are joined with "~", and null parts are skipped. For example, codes R1 and Z2 with
          // Spolufinancovani A give "R1~Z2~A", while a missing row code gives "~Z2~A".
          string id = "";
          if (p.HistoricItemCollection != null && p.HistoricItemCollection.Items != null)
          {
            // The three code-list objects are created for each balance and reused both for the key
            // and for translating item values. The key is complete before any translation reloads
            // them.
            cKodyRadku kr = new cKodyRadku(this.SessionId);
            cKodyUcelovyZnak kUc = new cKodyUcelovyZnak(this.SessionId);
            cKodyDruhoveTrideni kDt = new cKodyDruhoveTrideni(this.SessionId);
            if (!p.EKodyRadku_ID.IsNull)
            {
              kr.ServerLoad(p.EKodyRadku_ID.ToString());
              id = kr.KodRadku.ToString();
            }
            if (!p.EKodyUcelovyZnak_ID.IsNull)
            {
              kUc.ServerLoad(p.EKodyUcelovyZnak_ID.ToString());
              id = id + "~" + kUc.KodUcelovyZnak.ToString();
            }
            if (!p.EKodyDruhoveTrideni_ID.IsNull)
            {
              kDt.ServerLoad(p.EKodyDruhoveTrideni_ID.ToString());
              id = id + "~" + kDt.KodPolozky.ToString();
            }
            if (!p.Spolufinancovani.IsNull)
              id = id + "~" + p.Spolufinancovani.ToString();

            foreach (SmallHistoricItem item in p.HistoricItemCollection.Items)
            {
              // Version-marker items ("LastVersion") are skipped; all other balance changes are
              // translated and added to the history.
              if (string.Compare(item.Property, "LastVersion") != 0)
              {
                switch (item.Property)
                {
                  case "EKodyRadku_ID":
                    {
                      if (item.StaraHodnota != null)
                      {
                        kr.ServerLoad(item.StaraHodnota.ToString());
                        item.StaraHodnota = kr.KodRadku;
                      }
                      if (item.NovaHodnota != null)
                      {
                        kr.ServerLoad(item.NovaHodnota.ToString());
                        item.NovaHodnota = kr.KodRadku;
                      }

                      break;
                    }
                  case "EKodyUcelovyZnak_ID":
                    {
                      if (item.StaraHodnota != null)
                      {
                        kUc.ServerLoad(item.StaraHodnota.ToString());
                        item.StaraHodnota = kUc.KodUcelovyZnak;
                      }
                      if (item.NovaHodnota != null)
                      {
                        kUc.ServerLoad(item.NovaHodnota.ToString());
                        item.NovaHodnota = kUc.KodUcelovyZnak;
                      }
                      break;
                    }
                  case "EKodyDruhoveTrideni_ID":
                    {
                      if (item.StaraHodnota != null)
                      {
                        kDt.ServerLoad(item.StaraHodnota.ToString());
                        item.StaraHodnota = kDt.KodPolozky;
                      }
                      if (item.NovaHodnota != null)
                      {
                        kDt.ServerLoad(item.NovaHodnota.ToString());
                        item.NovaHodnota = kDt.KodPolozky;
                      }
                      break;
                    }
                }

                // The key appears between dashes, for example "Bilance -R1~Z2- EKodyRadku_ID".
                item.Property = "Bilance -" + id + "- " + item.Property;
                HistoricItemCollection.AddItem(item);
              }
            }
          }
        }
      #endregion

      #region Indikatoru
      if (indikatory != null && indikatory.Length > 0)
        foreach (cIndikator p in indikatory)
        {
          if (p.HistoricItemCollection != null && p.HistoricItemCollection.Items != null)
            foreach (SmallHistoricItem item in p.HistoricItemCollection.Items)
            {
              item.Property = "Indikátory - " + item.Property;
              HistoricItemCollection.AddItem(item);
            }
        }
      #endregion

      #region poznamka
      if (poznamky != null && poznamky.Length > 0)
        foreach (cPoznamka p in poznamky)
        {
          // Only note items whose old value is null and whose new value is set are logged. Edits
          // and removals of existing note values leave no history entry.
          if (p.HistoricItemCollection != null && p.HistoricItemCollection.Items != null)
            foreach (SmallHistoricItem item in p.HistoricItemCollection.Items)
              if (item.NovaHodnota != null && item.StaraHodnota == null)
              {
                item.Property = "Poznámka - " + item.Property;
                HistoricItemCollection.AddItem(item);
              }
        }
      #endregion
      BeginTransaction();
      try
      {
        // Each gathered item is reset, stamped with the change number, this project's ID and the
        // table name "isp_eProjekt", and then saved. Any failure rolls back all history items of
        // this call and rethrows.
        if (HistoricItemCollection != null && HistoricItemCollection.Items != null)
          foreach (SmallHistoricItem item in HistoricItemCollection.Items)
          {
            item.Reset();
            item.PoradoveCisloZmeny = poradoveCisloZmeny;
            item.IDObjektu = this.ID;
            item.TableName = "isp_eProjekt";
            item.ServerSave();
          }
        CommitTransaction();
      }
      catch
      {
        Reset();
        RollbackTransaction();
        throw;
      }
    }

    /// <summary>
    /// Links the participant to the project. Both callers run this after ID is assigned, because
    /// the participant receives the current ID. An existing eProjektUcastnik_ID is kept even when
    /// the participant carries a different ID. Only an empty link is filled, and a GUID is
    /// generated for the participant when it has none. Kodyka_ID is copied on every call.
    /// </summary>
    private void ProvazatSUcastnikem()
    {
      if (ucastnik != null)
      {
        ucastnik.EProjekt_ID = this.ID;

        if (eProjektUcastnik_ID.IsNull)
        {

          if (string.IsNullOrEmpty(ucastnik.ID))
            ucastnik.ID = System.Guid.NewGuid().ToString();

          eProjektUcastnik_ID = ucastnik.ID;
        }

        ucastnik.Kodyka_id = this.Kodyka_ID;
      }
    }


    /// <summary>
    /// Naplneni konkretni datove tabulky daty z BB
    /// </summary>
    private void DataDoDT(DataTable dt)
    {
      // Every write stamps datumZapisu with the server's current time before copying, so the field
      // and the stored value hold the save time rather than a loaded one.
      datumZapisu = (DBDateTime)Enviroment.ServerInfo.Now;

      // Writes into the first row only, so the table must already contain one.
      DataRow r = dt.Rows[0];

      // An empty trankap_ID defaults to Kodyka_ID, which is read through its access-checked
      // property. The field keeps that value afterwards.
      if (trankap_ID.IsNull)
        trankap_ID = this.Kodyka_ID;

      r["kodyka_ID"] = kodyka_ID.Value;
      r["typ"] = typ.Value;
      r["eKodyPrioritaProjektu_ID"] = eKodyPrioritaProjektu_ID.Value;
      r["eKodyFunkceStatu1u_ID"] = eKodyFunkceStatu1u_ID.Value;
      r["eKodyFunkceStatu_ID"] = eKodyFunkceStatu_ID.Value;
      r["eKodyCinnosti_ID"] = eKodyCinnosti_ID.Value;
      // cisloZadosti is written only when set, so a null value leaves the row's existing content
      // in place.
      if (!cisloZadosti.IsNull)
        r["cisloZadosti"] = cisloZadosti.Value;
      r["cisloEDS"] = cisloEDS.Value;
      r["strukturalniFond"] = strukturalniFond.Value;
      r["rok"] = rok.Value;
      r["priorita"] = priorita.Value;
      r["prioritaII"] = prioritaII.Value;
      r["trankap_ID"] = trankap_ID.Value;
      r["dispBilance"] = dispBilance.Value;
      r["tranStredisko_ID"] = tranStredisko_ID.Value;
      r["nazev"] = nazev.Value;
      r["typDokumentu"] = typDokumentu.Value;
      r["ulice"] = ulice.Value;
      r["cisloEvidencni"] = cisloEvidencni.Value;
      r["cisloPopisne"] = cisloPopisne.Value;
      r["cisloOrientacni"] = cisloOrientacni.Value;
      r["obec"] = obec.Value;
      r["dorucovaciPosta"] = dorucovaciPosta.Value;
      r["eKodyUzemi_ID"] = eKodyUzemi_ID.Value;
      r["linie"] = linie.Value;
      r["psc"] = psc.Value;
      r["cStat_id"] = cStat_id.Value;
      r["formaDotace"] = formaDotace.Value;
      r["eKodyOdvetvoveTrideni_ID"] = eKodyOdvetvoveTrideni_ID.Value;
      r["datumVypracovani"] = datumVypracovani.Value;
      r["datumZapisu"] = datumZapisu.Value;
      r["vypracoval"] = vypracoval.Value;
      r["vstupNaZaklade"] = vstupNaZaklade.Value;
      r["individualni"] = individualni.Value;
      r["eKodySKP_ID"] = eKodySKP_ID.Value;
      r["vychoziRokIndikatoru"] = vychoziRokIndikatoru.Value;
      r["cilovyRokIndikatoru"] = cilovyRokIndikatoru.Value;
      r["cStredisko_ID"] = cStredisko_ID.Value;
      r["cMena_id"] = cMena_id.Value;
      r["kurzPrijeti"] = kurzPrijeti.Value;
      r["kurzPrislibu"] = kurzPrislibu.Value;
      r["kurzRozhodnuti"] = kurzRozhodnuti.Value;
      r["kurzVyhodnoceni"] = kurzVyhodnoceni.Value;
      r["deMinimis"] = deMinimis.Value;
      r["eKodyTypuProjektu_ID"] = eKodyTypuProjektu_ID.Value;
      r["zacatek"] = zacatek.Value;
      r["konec"] = konec.Value;
      r["projektEDS"] = projektEDS.Value;
      r["zamklUzivatel_ID"] = zamklUzivatel_ID.Value;
      r["evidCis"] = evidCis.Value;
      r["rezervaUni1"] = rezervaUni1.Value;
      r["rezervaUni2"] = rezervaUni2.Value;
      r["rezerva1"] = rezerva1.Value;
      r["rezerva2"] = rezerva2.Value;
      r["eProjektUcastnik_ID"] = eProjektUcastnik_ID.Value;
      r["kamarad_ID"] = kamarad_ID.Value;
      r["eNavrhRozpoctu_ID"] = eNavrhRozpoctu_ID.Value;
      r["stav"] = stav.Value;
      // ptyp and lastVersion are never written here, matching the read-only ptyp column. An empty
      // ID is stored as DBNull.
      if (string.IsNullOrEmpty(ID))
        r["id"] = DBNull.Value;
      else
        r["id"] = ID;
    }

    #region SetReadOnly

    /// <summary>
    /// Marks ptyp read-only after the base rules have been applied. This matches DataDoDT never
    /// writing ptyp and the Ptyp property having no setter.
    /// </summary>
    protected override void SetReadonlyColumns(DataSet ObjDataSet)
    {
      base.SetReadonlyColumns(ObjDataSet);
      ObjDataSet.Tables[0].Columns["ptyp"].ReadOnly = true;
    }

    #endregion
    #region SetPropertyFromGlobalCommunication

    protected override void of_DataVychozi()
    {
      // Objects in the clone session skip all defaults, including the base ones.
      if (this.SessionId == cBaseDataCommunication.CloneGuid)
        return;
      base.of_DataVychozi();

      // The start year, end year and both indicator years all take the year from VratRok. For
      // example, year Y gives zacatek = konec = vychoziRokIndikatoru = cilovyRokIndikatoru = Y.
      rok = (DBInt)cIsprofinMain.VratRok(this.SessionId);
      vychoziRokIndikatoru = rok;
      cilovyRokIndikatoru = rok;
      zacatek = rok;
      konec = rok;
      cStat_id = (DBGuid)cIsprofinMain.VratDefaultStat(this.SessionId);
      // All four kurz fields default to 1.
      kurzPrijeti = 1;
      kurzPrislibu = 1;
      kurzRozhodnuti = 1;
      kurzVyhodnoceni = 1;
      typDokumentu = "N";
      projektEDS = "E";
      stav = "N";

      datumZapisu = (DBDateTime)Enviroment.ServerInfo.Now;
      cMena_id = (DBGuid)cIsprofinMain.VratDefaultMena(this.SessionId);
      Vypracoval = System.Environment.UserDomainName + @"\" + System.Environment.UserName;


    }
    #endregion

  }
}
