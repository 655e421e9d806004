using System.Collections;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Objekt, ktery sam predava sva data jako seznam hodnot pri prenosu pres webovou sluzbu (CallProcedure).
    /// </summary>
    public interface ISerializace
    {
        ArrayList GetObjectData();
        void SetObjectData(ArrayList data);
    }
}
