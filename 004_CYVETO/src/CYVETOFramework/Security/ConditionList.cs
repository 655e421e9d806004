using System;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Podminky, za kterych plati pravo k objektu; kombinuji se jako priznaky (Conditions.PorovnejPodminky).
    /// </summary>
    [Flags]
    public enum ConditionList
    {
        Test = 0,
        ALLOW = 1,
        Validate = 2,
        Reditelsky = 4,
        Uradovy = 8,
        VlastniStredisko = 16
    }
}
