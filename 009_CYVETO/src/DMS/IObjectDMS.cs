using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
    /// <summary>A business record that has a main document in the document server.</summary>
    public interface IObjectDMS
    {
        string ID { get; set; }
        DBGuid CDokumentDMS_ID { get; set; }
        string SQLObjectName { get; }
        SmallBaseObject ClientLoad(string Guid);
        string ClientSave();
    }
}
