/*
 * Server-side methods that assemble a report definition and its helper object.
 * VratDefiniciSestavyZID builds a DefiniceSestavy for a session, optionally with a user and
 * machine, and hands it to LoadDefiniciSestavyZID. That method loads the main record, then fills
 * filter columns and sort columns from two further tables keyed by the definition ID.
 * LoadDefiniciSestavyZIDProc first resolves that ID from a procedure ID. VratObjektIDoplnSestavu
 * loads the assembly named in the definition from the application folder and creates the named
 * IDoplnSestavu class.
 */
using System;
using System.Data;

namespace CYVETO.Sestavy
{
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Local)]
    internal class cDefiniceSestavySingl : CYVETO.CYVETOFramework.cBaseForSingl
    {
        public cDefiniceSestavySingl()
        {

        }

        /// <summary>
        /// načte definici sestavy a vrací ji
        /// </summary>
        /// <param name="id">ID definice sestavy, ze které se načítá</param>
        /// <returns>DefiniceSestavy</returns>
        [CYVETO.CYVETOFramework.MethodSingl()]
        public DefiniceSestavy VratDefiniciSestavyZID(string id, CYVETOFramework.DBGuid sId)
        {
            DefiniceSestavy tmpdef = new DefiniceSestavy(sId);

            LoadDefiniciSestavyZID(tmpdef, id);

            return tmpdef;
        }

        /// <summary>
        /// načte definici sestavy a vrací ji
        /// </summary>
        /// <param name="id">ID definice sestavy, ze které se načítá</param>
        /// <returns>DefiniceSestavy</returns>
        [CYVETO.CYVETOFramework.MethodSingl()]
        public DefiniceSestavy VratDefiniciSestavyZID(string id, CYVETOFramework.DBGuid sId, CYVETOFramework.DBGuid user_id, string machineName)
        {
            DefiniceSestavy tmpDef = new DefiniceSestavy(sId, user_id, machineName);

            LoadDefiniciSestavyZID(tmpDef, id);

            return tmpDef;
        }

        /// <summary>
        /// naplni zadany objekt daty, ktere se nactou na zaklade jmena procedury
        /// </summary>
        /// <param name="definice"></param>
        /// <param name="IDProc"></param>
        /// <returns></returns>
        [CYVETO.CYVETOFramework.MethodSingl()]
        public DefiniceSestavy LoadDefiniciSestavyZIDProc(DefiniceSestavy definice, string IDProc)
        {
            System.Collections.Hashtable addParams = new System.Collections.Hashtable();
            addParams.Add("IDProc", IDProc);

            // The procedure ID goes as an extra parameter to the definition's own SQL object. Only
            // the id of the first matching row is used, and no match raises a message exception.
            DataTable dt = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(definice.SQLObjectName, definice.SessionId, null, addParams);
            
            if (dt.Rows.Count == 0)
                throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException(string.Format("Nepodařilo se dohledat sestavu podle idProc{0}.", IDProc));
            
            string ID = dt.Rows[0]["id"].ToString();

            return LoadDefiniciSestavyZID(definice, ID);
        }

        [CYVETO.CYVETOFramework.MethodSingl()]
        public DefiniceSestavy LoadDefiniciSestavyZID(DefiniceSestavy definice, string id)
        {
            definice.ServerLoad(id);


            // Single quotes are doubled so the ID stays inside the literal, e.g. a'b becomes a''b;
            // a null ID gives an empty literal.
            string Where = " cSestavySeznam_id='" + (definice.ID ?? "").Replace("'", "''") + "' ";
            DataTable dt = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cSestavyDefiniceSloupcu", definice.SessionId, Where, null, false);

            // HaveFilter and HaveSort are only ever set to true here; with no rows they keep
            // whatever value they already had.
            if (dt.Rows.Count > 0)
            {
                definice.HaveFilter = true;
                definice.SloupeckySestavy = new SloupecekProSestavu[dt.Rows.Count];
                int i = 0;

                foreach (DataRow row in dt.Rows)
                {
                    // The parameters column is split on commas, so x,y gives two entries and an
                    // empty value gives one empty entry. The povinne and doAdditionalParams
                    // columns must convert to Boolean.
                    definice.SloupeckySestavy[i] = new SloupecekProSestavu(row["JmenoVDatabazi"].ToString(), row["UzivatelskeJmeno"].ToString(), row["AssemblyName"].ToString(), row["ClassName"].ToString(), Convert.ToBoolean(row["povinne"]), Convert.ToBoolean(row["doAdditionalParams"]), row["parameters"].ToString().Split(','), row["dalsiWhere"].ToString());
                    i++;
                }
            }

            // The same Where clause selects the sort columns of this definition.
            dt = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cSestavyDefiniceSloupcuSort", definice.SessionId, Where, null, false);

            if (dt.Rows.Count > 0)
            {
                definice.HaveSort = true;
                definice.SloupeckySestavySortovaci = new SloupecekProSestavuSortovaci[dt.Rows.Count];
                int i = 0;

                foreach (DataRow row in dt.Rows)
                {
                    definice.SloupeckySestavySortovaci[i] = new SloupecekProSestavuSortovaci(row["JmenoVDatabazi"].ToString(), row["UzivatelskeJmeno"].ToString());
                    i++;
                }
            }

            return definice;
        }

        /// <summary>
        /// vytvori objekt doplneni sestavy podle definice sestavy
        /// </summary>
        /// <param name="definice"></param>
        /// <returns></returns>
        [CYVETO.CYVETOFramework.MethodSingl()]
        public IDoplnSestavu VratObjektIDoplnSestavu(DefiniceSestavy definice)
        {
            IDoplnSestavu ret = null;
            ret = null;
            // With no class name the method returns null, and no assembly is loaded.
            if (!definice.OIDoplnSestavuClassName.IsNull)
            {
                // The DLL is looked for in the application folder first, and in its bin subfolder
                // if the file is missing there.
                string sourcePath = cestaVeSlozce(Sys.SharedFramework.GetAppPath(), definice.OIDoplnSestavuDllName.ToString());

                //pro testovací účely
                if (System.IO.File.Exists(sourcePath) == false)
                    sourcePath = cestaVeSlozce(Sys.SharedFramework.GetAppPath() + "\\bin", definice.OIDoplnSestavuDllName.ToString());
                
                try
                {
                    // CreateInstance matches the class name case-sensitively and returns null when
                    // the type is not found; the check below turns that into an information
                    // exception. A class that does not implement IDoplnSestavu fails the cast,
                    // which is rethrown with the class name.
                    ret = (IDoplnSestavu)System.Reflection.Assembly.LoadFrom(sourcePath).CreateInstance(definice.OIDoplnSestavuClassName.ToString(), false, System.Reflection.BindingFlags.CreateInstance, null, null, null, null);
                }
                catch (System.InvalidCastException inv_e)
                {
                    throw new System.Exception("Třída " + definice.OIDoplnSestavuClassName.ToString() + " nemá odpovídající interface (OIDoplnSestavuClassName).\r\n" + inv_e.Message);
                }

                if (ret == null)
                    throw new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException("Nepodařilo se vytvořit filtr typu " + definice.OIDoplnSestavuClassName.ToString() + ".");
            }

            return ret;
        }

        /// <summary>
        /// vrati uplnou cestu k souboru, ktery musi lezet uvnitr zadane slozky
        /// </summary>
        private static string cestaVeSlozce(string slozka, string nazev)
        {
            // Both paths are normalised with GetFullPath, so .. segments are resolved before the
            // comparison. The trailing backslash on the base stops a sibling folder such as
            // C:\AppX from matching C:\App. E.g. folder C:\App with ..\x.dll resolves to C:\x.dll
            // and throws.
            string zaklad = System.IO.Path.GetFullPath(slozka + "\\");
            string cesta = System.IO.Path.GetFullPath(slozka + "\\" + nazev);

            if (!cesta.StartsWith(zaklad, StringComparison.OrdinalIgnoreCase))
                throw new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException("Knihovna " + nazev + " neleží ve složce aplikace.");

            return cesta;
        }
    }
}
