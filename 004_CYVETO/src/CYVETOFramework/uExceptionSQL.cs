namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Zalozka okna chyby s udaji o chybe SQL: k obecnym udajum procedura, kod chyby, databaze, proces a prikaz.
    /// </summary>
    public class uExceptionSQL : uExceptionGeneral
    {
        public uExceptionSQL(string trida, string radek, string metoda, string agenda, string procedura, string sqlKod, string zprava,
            string databaze, string typ, string session, string spid, string sqlPrikaz, string server)
            : base(trida, radek, metoda, agenda, zprava, typ, session, server)
        {
            Pridej("Procedura", procedura);
            Pridej("Kód SQL", sqlKod);
            Pridej("Databáze", databaze);
            Pridej("Proces SQL", spid);
            Pridej("Příkaz", sqlPrikaz);
        }
    }
}
