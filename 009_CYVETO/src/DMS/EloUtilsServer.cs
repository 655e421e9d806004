using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
    /// <summary>
    /// Builds the parameters of the capture dialogs from the stored records and containers, and
    /// checks a file in as a new version of a document.
    /// </summary>
    public class EloUtilsServer
    {
        private static cDokumentDMS NactiZaznam(string id, DBGuid sessionId)
        {
            return (cDokumentDMS)new cDokumentDMS(sessionId).ClientLoad(id);
        }

        private static BaseDocContainer NactiKontejner(cDokumentDMS zaznam, DBGuid sessionId)
        {
            BaseDocContainer cont = EloClientSingle_Proxy.GetDocumentById(sessionId, zaznam.DmsID) as BaseDocContainer;
            if (cont == null)
                throw new InvalidOperationException("Nenalezen odpovídající záznam v DMS databázi");
            return cont;
        }

        /// <summary>
        /// Parameters for adding the main document of the record. A stored main record without a
        /// container in hand gets its container from the server; with neither, a new one is made.
        /// </summary>
        public static EloDocFrmParametr ParamProPridani(ref cDokumentDMS primaryRecord, ref PrimaryDocContainer primaryContainer,
            ref IObjectDMS primaryEntity, DBGuid sessionId)
        {
            if (primaryContainer == null && primaryRecord != null)
                primaryContainer = (PrimaryDocContainer)NactiKontejner(primaryRecord, sessionId);
            EloDocFrmParametr param = EloDocFrmParametr.CreatePrimary(primaryContainer);
            primaryContainer = param.primaryContainer;
            param.primaryRecord = primaryRecord;
            param.primaryEntity = primaryEntity;
            return param;
        }

        /// <summary>Parameters for a new supplementary document of the main document with the given record id.</summary>
        public static EloDocFrmParametr ParamProPridaniPrilohy(string cDokumentDMS_id, DBGuid sessionId)
        {
            cDokumentDMS zaznam = NactiZaznam(cDokumentDMS_id, sessionId);
            EloDocFrmParametr param = new EloDocFrmParametr();
            param.primaryRecord = zaznam;
            param.primaryContainer = (PrimaryDocContainer)NactiKontejner(zaznam, sessionId);
            param.primaryContainerDone = true;
            return param;
        }

        /// <summary>
        /// Parameters for a new version of the document with the given record id: of the main
        /// document (also handed back through the refs), or of a supplementary one under its main.
        /// </summary>
        public static EloDocFrmParametr ParamProEdit(string cDokumentDMS_id, ref cDokumentDMS primaryRecord,
            ref PrimaryDocContainer primaryContainer, DBGuid sessionId)
        {
            cDokumentDMS zaznam = NactiZaznam(cDokumentDMS_id, sessionId);
            BaseDocContainer cont = NactiKontejner(zaznam, sessionId);
            EloDocFrmParametr param = new EloDocFrmParametr();
            if (zaznam.CDokumentDMS_id.IsNull)
            {
                param.primaryRecord = primaryRecord = zaznam;
                param.primaryContainer = primaryContainer = (PrimaryDocContainer)cont;
            }
            else
            {
                param.primaryRecord = NactiZaznam(zaznam.CDokumentDMS_id.ToString(), sessionId);
                param.primaryContainer = (PrimaryDocContainer)NactiKontejner(param.primaryRecord, sessionId);
                param.primaryContainerDone = true;
                param.activeContainer = cont;
                param.activeRecord = zaznam;
            }
            return param;
        }

        /// <summary>The record and container the parameters edit: the supplementary ones if set, else the main ones.</summary>
        public static void CDocContZEdfp(EloDocFrmParametr edfp, out cDokumentDMS cdoc, out BaseDocContainer cont)
        {
            if (edfp.activeRecord != null)
            {
                cdoc = edfp.activeRecord;
                cont = edfp.activeContainer;
            }
            else
            {
                cdoc = edfp.primaryRecord;
                cont = edfp.primaryContainer;
            }
        }

        /// <summary>
        /// Adds the file (and its signed copy) as the next version, renames the container, checks it
        /// in and saves the record from it.
        /// </summary>
        public static BaseDocContainer CheckinFileToELO(cDokumentDMS cdoc, BaseDocContainer cont, string jmeno, string soubor,
            string podepsanySoubor, bool smazatSoubory, DBGuid sessionId)
        {
            int maxVer = 0;
            foreach (EloDocument d in cont.Documents)
            {
                int ver;
                if (Int32.TryParse(d.Version, out ver))
                    maxVer = Math.Max(maxVer, ver);
            }
            EloDocument doc = new EloDocument(cont);
            doc.Version = (maxVer + 1).ToString();
            doc.InputDocFile(soubor, podepsanySoubor, smazatSoubory);
            cont.Name = jmeno;
            cont = (BaseDocContainer)EloClientSingle_Proxy.CheckInDocument(sessionId, cont);
            cont.PopulateRecord(cdoc);
            cdoc.ClientSave();
            return cont;
        }
    }
}
