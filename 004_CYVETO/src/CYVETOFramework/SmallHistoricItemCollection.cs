/*
 * Records and undoes property-level change history for SmallHistoricObject instances.
 * SmallHistoricItemCollection holds history items in an array that is replaced on each add or
 * remove, with null meaning empty. CreateHistory compares a changed object with its stored
 * original property by property through TypeDescriptor. It adds one item per differing value, all
 * sharing the next change number from GetPosledniZmena. VratStavPredID goes the other way: it
 * sorts a collection, walks it from newest to oldest and writes each item's old value back until
 * it reaches a cutoff date or a given item ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    #region Small item list
    [Serializable()]
    public class SmallHistoricItemCollection
    {
        /// <summary>
        /// Null until the first AddItem and again after Clear, so callers must treat a null Items
        /// as an empty history.
        /// </summary>
        private SmallHistoricItem[] items;

        /// <summary>
        /// Přidá další položku historie do kolekce.
        /// </summary>
        /// <param name="newItem">Nová položka typu SmallHistoricItem</param>
        public void AddItem(SmallHistoricItem newItem)
        {
            SmallHistoricItem[] arr;
            if (Items == null)
                arr = new SmallHistoricItem[1];
            else
            {
                // Grows by copying into a new array one element longer, so each add costs a full
                // copy.
                arr = new SmallHistoricItem[Items.Length + 1];
                Items.CopyTo(arr, 0);
            }
            arr[arr.Length - 1] = newItem;
            items = arr;
        }

        /// <summary>
        /// Vyčistí všechny itemy v historii.
        /// </summary>
        public void Clear()
        {
            items = null;
        }

        /// <summary>
        /// Zruší všechny položky s propertouy se stejným názvem jako ten na vstupu
        /// </summary>
        /// <param name="propertyName">Název vlastnosti</param>
        public void RemoveItem(string propertyName)
        {
            if (Items != null)
            {
                // foreach reads the Items array once, and each RemoveItem call swaps in a new
                // array. The loop keeps walking the old array and can remove several items with
                // the same property.
                foreach (SmallHistoricItem currItem in Items)
                {
                    if (currItem.Property == propertyName)
                        RemoveItem(currItem);
                }
            }
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="Item">The item.</param>
        public void RemoveItem(SmallHistoricItem Item)
        {
            if (Items != null && Items.Length > 0)
            {
                // Sized for exactly one match, with items compared by the == operator. When Item
                // is absent, the guard below keeps the last element from overflowing this array,
                // and the array is then discarded.
                SmallHistoricItem[] arr = new SmallHistoricItem[Items.Length - 1];
                int deleted = 0;
                for (int i = 0; i < Items.Length; i++)
                {
                    if (Items[i] == Item)
                        deleted++;
                    else if (i - deleted < arr.Length)
                        arr[i - deleted] = Items[i];
                }
                // The shorter array is kept only when something was removed; otherwise the
                // collection is left as it was.
                if (deleted > 0)
                    items = arr;
            }
        }

        /// <summary>
        /// Kolekce prvků v historii.
        /// </summary>
        public SmallHistoricItem[] Items
        {
            get { return items; }
        }

        /// <summary>
        /// Seradí položky podle času chronologicky.
        /// </summary>
        public void SeradChronologicky()
        {
            // Sorts in place with the items' own comparison and throws when Items is null.
            // VratStavPredID walks the sorted array from its end as newest first.
            Array.Sort(Items);
        }

    }
    #endregion

    #region class SmallHistoricObjectUtils
    public class SmallHistoricObjectUtils
    {
        private SmallHistoricObjectUtils() { }

        #region Metody pro kreaci itemů v historii a veřejné rozhraní

        /// <summary>
        /// Získá původní objekt z databáze.
        /// </summary>
        /// <param name="vzor">Původní objekt.</param>
        /// <returns></returns>
        public static SmallHistoricObject GetPuvodniObjekt(SmallHistoricObject vzor)
        {
            SmallHistoricObject r = (SmallHistoricObject)vzor.Clone(false);
            CYVETO.Sys.Data.DataSetMain dsm = SmallBaseObjectUtils.GetEmptyDataSetForClass(vzor);
            // VzorProZpetneNacteni is set only around the ServerLoad call. It holds the data
            // parsed from vzor's serialized dataset into an empty dataset of the same class, and
            // is reset to null straight after the load.
            r.VzorProZpetneNacteni = SmallBaseObjectUtils.GetDataSetFromValuesInString(dsm, vzor.SerializovanyDataSet);
            r.ServerLoad(vzor.ID);
            r.VzorProZpetneNacteni = null;

            return r;
        }

        /// <summary>
        /// Vytvoří item historie při zjištění že je to nový objekt.
        /// </summary>
        /// <param name="novy">Nový objekt</param>
        /// <returns></returns>
        public static SmallHistoricItemCollection CreateHistory(SmallHistoricObject novy)
        {
            SmallHistoricItemCollection r = null;
            // A new object has no stored original to compare with, so its history comes from
            // ZalozeniObjektuVHistorii. An existing object is compared with the version rebuilt by
            // GetPuvodniObjekt.
            if (novy.JeToNovyObjekt)
            {
                r = novy.ZalozeniObjektuVHistorii(novy);
            }
            else
            {
                SmallHistoricObject stary = GetPuvodniObjekt(novy);
                r = CreateHistory(novy, stary);
            }
            return r;
        }


        /// <summary>
        /// Vytvoří a vrátí kolekci historie potřebnou k obnovení původního objektu.
        /// </summary>
        /// <param name="novy"></param>
        /// <param name="puvodni"></param>
        /// <returns></returns>
        public static SmallHistoricItemCollection CreateHistory(SmallHistoricObject novy, SmallHistoricObject puvodni)
        {
            AvTrace.WriteToTrace("Begin Create histori", novy, novy.SessionId.ToString());
            SmallHistoricItemCollection r = new SmallHistoricItemCollection();
            // Both objects must have the same runtime type, because the descriptors of one are
            // used on the other below.
            if (novy.GetType() != puvodni.GetType())
                throw new Exception("CreateHistory dostala k porovnání dva objekty jiné třídy.");
            // -99 marks that the change number has not been fetched yet. It is read from the
            // database at most once, and only when the first difference is found.
            int pos = -99; //Jedná se pouze o požadavek na info, kde je uložena pozice.
            PropertyDescriptorCollection pdcNovy = TypeDescriptor.GetProperties(novy);
            PropertyDescriptorCollection pdcStary = TypeDescriptor.GetProperties(puvodni);
            foreach (PropertyDescriptor item in pdcNovy)
            {
                string name = item.Name;
                string stary = "";
                string novaHodnota = "";
                // Read-only properties, judged on the original's descriptors, are skipped, as are
                // where, execobjectname and textikknovemuzaznamu in any letter case.
                if (pdcStary[name].IsReadOnly == false
                && "where" != name.ToLower() && "execobjectname" != name.ToLower() && "textikknovemuzaznamu" != name.ToLower())
                {
                    try
                    {
                        // The descriptors are crossed here, the original's for the new object and
                        // the reverse below, which works because both objects share one type. A
                        // null value makes ToString throw; the error is traced and the string
                        // stays empty.
                        novaHodnota = pdcStary[name].GetValue(novy).ToString();
                    }
                    catch
                    {
                        AvTrace.WriteToTrace("Create histori - chyba pri ToString:" + name, novy, AvTrace.TraceType.Error, novy.SessionId.ToString());
                    }
                    try
                    {
                        stary = pdcNovy[name].GetValue(puvodni).ToString();
                    }
                    catch
                    {
                        AvTrace.WriteToTrace("Create histori - chyba pri ToString:" + name, novy, AvTrace.TraceType.Error, novy.SessionId.ToString());
                    }

                    // A new value whose text equals the AccessDeny marker of DBString, DBDateTime
                    // or DBInt produces no history item.
                    bool isAccessDeny = novaHodnota == DBString.AccessDeny;
                    if (!isAccessDeny)
                        isAccessDeny = novaHodnota == DBDateTime.AccessDeny.ToString();
                    if (!isAccessDeny)
                        isAccessDeny = novaHodnota == DBInt.AccessDeny.ToString();

                    // The type check uses the original's value. For DBDecimal, commas become dots
                    // on both sides, so "1,5" and "1.5" count as the same value.
                    if (pdcNovy[name].GetValue(puvodni) is DBDecimal)
                    {
                        if (stary != null) stary = stary.Replace(",", ".");
                        if (novaHodnota != null) novaHodnota = novaHodnota.Replace(",", ".");
                    }
                    // Values are compared by their text. A change between null and an empty string
                    // leaves both sides empty, so no item is recorded for it.
                    if (novaHodnota != stary && !isAccessDeny)
                    {
                        SmallHistoricItem hItem = novy.CreateNewHistoricItem();
                        hItem.IDObjektu = puvodni.ID;
                        // A null value is stored as null rather than as the empty string left by
                        // the failed ToString.
                        if (pdcNovy[name].GetValue(puvodni) != null)
                            hItem.StaraHodnota = stary;
                        else
                            hItem.StaraHodnota = null;
                        if (pdcStary[name].GetValue(novy) != null)
                            hItem.NovaHodnota = novaHodnota;
                        else
                            hItem.NovaHodnota = null;
                        hItem.Property = name;
                        // Every item from one call gets the same number, one above the highest
                        // stored: with a stored maximum of 4, all changes here get 5.
                        if (pos == -99)
                        {
                            //Získáme pořadové číslo změny v historii.
                            pos = GetPosledniZmena(novy);
                            pos++;
                        }
                        hItem.PoradoveCisloZmeny = pos;
                        r.AddItem(hItem);
                    }
                }
            }
            AvTrace.WriteToTrace("End Create histori", novy, novy.SessionId.ToString());
            return r;
        }

        /// <summary>
        /// Vrací poslední pořadové číslo změny SmallHistoricObject.
        /// </summary>
        /// <param name="objekt"></param>
        /// <returns></returns>
        public static int GetPosledniZmena(SmallHistoricObject objekt)
        {
            int r = 0;
            System.Data.DataTable dt = null;

            // With a dedicated history object name, all its rows for this ID are read and the
            // highest PoradoveCisloZmeny is kept. Rows numbered 1, 3 and 2 give 3, and no rows
            // give 0.
            if (objekt.SQLObjectNameOfHistory.Length > 0)
            {
                dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, objekt.SQLObjectNameOfHistory, objekt.SessionId);
                if (dt.Rows.Count > 0) foreach (System.Data.DataRow row in dt.Rows) r = Math.Max(r, Convert.ToInt32(row["PoradoveCisloZmeny"]));
            }
            else
            {
                // Otherwise the general history query is called with the object name and
                // vartMaxPoradoveCisloZmeny set to true. The first row's maxPoradoveCisloZmeny is
                // read.
                System.Collections.Hashtable hTable = new System.Collections.Hashtable();
                hTable.Add("object", objekt.SQLObjectNameForHistory);
                hTable.Add("vartMaxPoradoveCisloZmeny", true);
                dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, "cHistoryGeneral", objekt.SessionId, null, hTable);
                if (dt.Rows.Count > 0) r = (int)dt.Rows[0]["maxPoradoveCisloZmeny"];
            }


            return r;
        }
        #endregion



        /// <summary>
        /// Navrátí objekt na stav před itemem se zadaným identifikátorem.
        /// </summary>
        /// <param name="objekt">Objekt s aktuloním stavem</param>
        /// <param name="uid">Identifikátor itemu v databázi</param>
        public static void VratStavPredID(ref SmallHistoricObject objekt, string uid, SmallHistoricItemCollection kolekce)
        {
            // Uses 1900-01-01 as the cutoff, so the date stops the walk only at items dated on or
            // before it. The item with this uid is normally the stop point.
            VratStavPredID(ref objekt, uid, new DateTime(1900, 1, 1), kolekce);
        }

        /// <summary>
        /// Navrátí objekt na stav před itemem najitým v historii na základě předaného datumu.
        /// </summary>
        /// <param name="objekt">Objekt s aktuloním stavem</param>
        /// <param name="datum">Zpětný datum k dohledání vlastností.</param>
        public static void VratStavNaDatum(ref SmallHistoricObject objekt, DateTime datum, SmallHistoricItemCollection kolekce)
        {
            // No ID is given, so every item newer than datum is undone and the walk stops at the
            // first item at or before it.
            VratStavPredID(ref objekt, null, datum, kolekce);
        }


        /// <summary>
        /// Navrátí objekt na stav před itemem se zadaným identifikátorem.
        /// </summary>
        /// <param name="objekt">Objekt s aktuloním stavem</param>
        /// <param name="uid">Identifikátor itemu v databázi</param>
        public static void VratStavPredID(ref SmallHistoricObject objekt, string uid, DateTime neboDatum, SmallHistoricItemCollection kolekce)
        {
            // A null uid is replaced by a fixed string, so the ID test at the end of each step
            // cannot match an item whose ID is null.
            if (uid == null)
                uid = "MICULIJEHO_NONSENSE";
            if (kolekce == null)
            {
                // With no collection given, the object's history is loaded through
                // SmallHistoricObjectSingl_Proxy.LoadHistory.
                kolekce = SmallHistoricObjectSingl_Proxy.LoadHistory(objekt);
            }
            // An empty history leaves the object unchanged.
            if (kolekce.Items == null)
                return;
            kolekce.SeradChronologicky();
            // Walks from newest to oldest. With items at 10:00, 11:00 and 12:00 and a cutoff of
            // 10:30, it undoes 12:00 and then 11:00, and stops at 10:00 without touching it.
            for (int j = kolekce.Items.Length - 1; j >= 0; j--)
            {
                SmallHistoricItem hitem = kolekce.Items[j];
                if (hitem.Time <= neboDatum)
                    return;
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(objekt);
                try
                {
                    // The target type comes from the property's current value, and the stored old
                    // string is converted to match it. A null current value makes GetType throw a
                    // NullReferenceException, which is caught below, and that item is skipped.
                    switch (pdc[hitem.Property].GetValue(objekt).GetType().ToString())
                    {
                        case "System.Int32":
                            pdc[hitem.Property].SetValue(objekt, System.Convert.ToInt32(hitem.StaraHodnota));
                            break;
                        case "System.DateTime":
                            pdc[hitem.Property].SetValue(objekt, System.Convert.ToDateTime(hitem.StaraHodnota));
                            break;
                        case "CYVETO.CYVETOFramework.DBBool":
                            // The framework value types are built by casting from the stored
                            // string. A null StaraHodnota throws a NullReferenceException in
                            // ToString, and the item is skipped.
                            DBBool dbBool = (DBBool)(hitem.StaraHodnota.ToString());
                            pdc[hitem.Property].SetValue(objekt, dbBool);
                            break;
                        case "CYVETO.CYVETOFramework.DBGuid":
                            DBGuid dbGuid = (DBGuid)hitem.StaraHodnota.ToString();
                            pdc[hitem.Property].SetValue(objekt, dbGuid);
                            break;
                        case "CYVETO.CYVETOFramework.DBInt":
                            DBInt dbInt = (DBInt)hitem.StaraHodnota.ToString();
                            pdc[hitem.Property].SetValue(objekt, dbInt);
                            break;
                        case "CYVETO.CYVETOFramework.DBString":
                            DBString dbString = (DBString)hitem.StaraHodnota.ToString();
                            pdc[hitem.Property].SetValue(objekt, dbString);
                            break;
                        case "CYVETO.CYVETOFramework.DBDateTime":
                            DBDateTime dbDateTime = (DBDateTime)hitem.StaraHodnota.ToString();
                            pdc[hitem.Property].SetValue(objekt, dbDateTime);
                            break;
                        case "CYVETO.CYVETOFramework.DBDecimal":
                            DBDecimal dbDecimal = (DBDecimal)hitem.StaraHodnota.ToString();
                            pdc[hitem.Property].SetValue(objekt, dbDecimal);
                            break;
                        // Any other type is set from the raw stored string.
                        default: pdc[hitem.Property].SetValue(objekt, hitem.StaraHodnota); break;
                    }
                }
                catch (NullReferenceException)
                {//Není std. chyba pri ToString int a stary mohou byt ruzne obsahuji empty
                }
                catch
                {
                    // Any other failure, such as an unparsable string, stops the rollback with an
                    // exception naming the type, property, value and item ID. Items already undone
                    // stay applied to the object.
                    Exception ex = new Exception("Při rollbacku v historii se nepodařilo přiřadit hodnotu. Typ " +
                                                                    pdc[hitem.Property].GetValue(objekt).GetType().ToString() +
                                                                    ", Název vlastnosti: " + hitem.Property +
                                                                    ", Hodnota: '" + hitem.StaraHodnota + "', ID v tabulce:" + hitem.ID);
                    throw ex;
                }

                // Checked after the undo, so the item with this ID is itself undone, leaving the
                // state from before that change.
                if (hitem.ID == uid) return;
            }
        }
    }
    #endregion
}
