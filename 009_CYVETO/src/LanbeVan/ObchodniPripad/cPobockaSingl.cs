using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.ObchodniPripad
{
    /// <summary>Server service of the partners' branches.</summary>
    public class cPobockaSingl : cBaseForSingl
    {
        /// <summary>
        /// Saves a one-off partner in one transaction: the partner, its head-office branch, the
        /// branch's address and bank account; returns the id of the branch.
        /// </summary>
        public string SavePartnerJednorazovy(cPartner partner, cPobocka pobocka, cAdresa adresa, cBankovniUcty ucet)
        {
            partner.BeginTransaction();
            try
            {
                partner.ServerSave();
                pobocka.CPartner_id = partner.ID;
                pobocka.ServerSave();
                adresa.CObject_name = pobocka.SQLObjectName;
                adresa.CObject_id = pobocka.ID;
                adresa.ServerSave();
                ucet.CObjectName = pobocka.SQLObjectName;
                ucet.IdObjektu = pobocka.ID;
                ucet.ServerSave();
                partner.CommitTransaction();
            }
            catch (Exception)
            {
                partner.RollbackTransaction();
                throw;
            }
            return pobocka.ID;
        }
    }
}
