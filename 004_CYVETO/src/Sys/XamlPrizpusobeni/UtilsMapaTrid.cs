using System;
using System.Data;
using System.Reflection;

namespace CYVETO.Sys.XamlPrizpusobeni
{
    /// <summary>
    /// Mapa trid pro *.cPrizpusoben: jmeno prvku v xaml (MDANameAttribute) -> dll a trida WinForms kontrolky.
    /// </summary>
    public static class UtilsMapaTrid
    {
        private static DataView mapa;

        /// <summary>
        /// Vrati mapu setridenou podle jmena v xaml (sloupce xamlName, assemblyWinForm, classNameWinForm);
        /// znovuNacist projde nactene assembly znovu.
        /// </summary>
        public static DataView GetMapaTrid(bool znovuNacist)
        {
            if (mapa != null && !znovuNacist) return mapa;
            DataTable dt = new DataTable("MapaTrid");
            dt.Columns.Add("xamlName", typeof(string));
            dt.Columns.Add("assemblyWinForm", typeof(string));
            dt.Columns.Add("classNameWinForm", typeof(string));
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] typy;
                try { typy = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { typy = e.Types; }
                foreach (Type t in typy)
                    if (t != null)
                        foreach (MDANameAttribute atr in t.GetCustomAttributes(typeof(MDANameAttribute), false))
                            dt.Rows.Add(atr.MDAName, a.GetName().Name + ".dll", t.FullName);
            }
            mapa = new DataView(dt, null, "xamlName", DataViewRowState.CurrentRows);
            return mapa;
        }
    }
}
