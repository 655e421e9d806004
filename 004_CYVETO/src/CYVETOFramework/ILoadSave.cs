using System.Data;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Objekt, ktery se cely posila na server a tam se nacita, uklada a maze (cBaseDataCommunicationSingle).
    /// </summary>
    public interface ILoadSave
    {
        string ID { get; set; }
        DBGuid SessionId { get; set; }
        void ServerLoad(string Guid);
        void ServerSave();
        void ServerDelete(string guid);
        void ServerHardDelete(string guid);
        void ServerUlozDataZTabulky(DataTable tabulka);
    }
}
