using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
    /// <summary>
    /// Client-side parameters of the records office: whether documents are converted to PDF
    /// through GhostScript instead of being signed, and the PostScript printer drivers used for
    /// that conversion on each Windows version. ClientLoad(null) reads them from the parameters.
    /// </summary>
    [Serializable]
    public class cParamClient : SmallBaseObject
    {
        private DBBool konvertujGhostScript;
        private DBString win7PS;
        private DBString windows2000PS;

        public cParamClient(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cParamClient"; } }

        public override void ServerLoad(string Guid)
        {
            konvertujGhostScript = cParametry.DejHodnotu("KonvertujGhostScript", SessionId);
            win7PS = cParametry.DejHodnotu("Win7PS", SessionId);
            windows2000PS = cParametry.DejHodnotu("Windows2000PS", SessionId);
        }

        /// <summary>Forgets the values read before.</summary>
        public void Reset()
        {
            konvertujGhostScript = DBBool.Null;
            win7PS = DBString.Null;
            windows2000PS = DBString.Null;
        }

        public DBBool KonvertujGhostScript { get { return konvertujGhostScript; } }
        public DBString Win7PS { get { return win7PS; } }
        public DBString Windows2000PS { get { return windows2000PS; } }
    }
}
