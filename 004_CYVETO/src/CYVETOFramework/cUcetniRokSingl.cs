using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Ucetni rok na serveru: prepnuti sezeni na jiny rok, schvaleni rocni uzaverky, zalozeni noveho roku.
    /// </summary>
    [ServerSide(ServerMode.ServerOnly)]
    internal class cUcetniRokSingl : cBaseForSingl
    {
        /// <summary>
        /// Nacte rok NewUcRok_id a zapise ho do serverovych udaju sezeni.
        /// </summary>
        [MethodSingl]
        public cUcetniRok PrepnoutNa(cUcetniRok rok, string NewUcRok_id)
        {
            rok.ServerLoad(NewUcRok_id);
            ServerSession.SetUcetniRok(rok.SessionId.ToString(), (DBString)rok.PlatiOd.ToDateTime().Year.ToString(), (DBGuid)rok.ID);
            return rok;
        }

        [MethodSingl]
        public cUcetniRok SchvalitUzaverku(cUcetniRok rok, bool ulozitRok)
        {
            rok.SchvalenaRocniUzaverka = true;
            if (ulozitRok)
                rok.ServerSave();
            return rok;
        }

        /// <summary>
        /// Zalozi ucetni rok novyRok (1. 1. az 31. 12.) s poznamkou; vrati jeho id.
        /// </summary>
        [MethodSingl]
        public string KopirovatAgendu(string novyRok, bool kopirovatUcetniOsnovu, DataTable tabulkaSAkcema, string ciselnikUcetniRokKey, string cUzivatel_id, string poznamka, DBGuid sId)
        {
            int rokCislo = int.Parse(novyRok);
            cUcetniRok rok = new cUcetniRok(sId);
            rok.PlatiOd = new DateTime(rokCislo, 1, 1);
            rok.PlatiDo = new DateTime(rokCislo, 12, 31);
            rok.CUzivatel_id = cUzivatel_id;
            rok.Poznamka = poznamka;
            rok.PrenesenaUcOsnova = kopirovatUcetniOsnovu;
            rok.ServerSave();
            return rok.ID;
        }
    }
}
