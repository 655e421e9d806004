using System;

namespace CYVETO.DBCore.DbSvr
{
    /// <summary>
    /// Nejdelsi SQL prikaz session: doba behu (s) a jeho text (DBServis).
    /// </summary>
    [Serializable]
    public class SqlCommandMax
    {
        public double SqlCommandMaxTime;
        public string SqlCommandMaxText;
    }
}
