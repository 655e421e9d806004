using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Radek dokladu k hlavicce cHlavickaDokladuSmall (ta ho vyrobi ve VratRadek a hleda jeho zaznamy podle SQLObjectName).
    /// </summary>
    [Serializable]
    public abstract class cRadekDokladuSmall : SmallHistoricObject
    {
        public cRadekDokladuSmall(DBGuid sId)
            : base(sId)
        {
        }
    }
}
