/*
 * Code-to-description list for drop-downs, built from one shared conversion table. The constructor
 * loads table cPrevodniTabulkaZkratky once into a static cache and filters it by objekt and
 * polozka. It turns each matching row's zkratka and nazev into a DDItem. DejPopis and the indexer
 * then look codes up in those items.
 */
using CYVETO.CYVETOFramework;
using System;
using System.Data;

namespace CYVETO.WinControls.Custom
{
    public class DropDownSeznam
    {
        private DDItem[] items;
        /// <summary>
        /// Once filled, the cache is reused by every instance, and nothing in this class refills
        /// it.
        /// </summary>
        public static DataTable cacheTabulka = null;


        #region Konstruktory

        public DropDownSeznam()
        {
        }

        public DropDownSeznam(string objekt, string polozka)
        {
            // In design mode nothing is loaded, and Items stays null until it is set.
            if (CYVETO.Sys.SharedFramework.NotDesignMode)
            {
                if (cacheTabulka == null)
                {
                    // Double-checked: only the first constructor to take the lock, which is on
                    // this instance's runtime type, loads the table.
                    lock (GetType())
                    {
                        if (cacheTabulka == null)
                            cacheTabulka
                                = cBaseDataCommunication.VratTabulkuZSQL("cPrevodniTabulkaZkratky",
                                                                         CYVETOFramework.Session.Current.ID);
                    }
                }
                DataView dv = new DataView(cacheTabulka);
                // Single quotes are doubled to fit RowFilter's quoted-string syntax, so a'b
                // becomes a''b. A null argument formats as an empty string.
                dv.RowFilter = string.Format(" objekt='{0}'  and polozka='{1}' ",
                                             objekt == null ? null : objekt.Replace("'", "''"),
                                             polozka == null ? null : polozka.Replace("'", "''"));
                items = new DDItem[dv.Count];
                int i = 0;
                foreach (DataRowView dr in dv)
                {
                    items[i] = new DDItem(dr["zkratka"].ToString(), dr["nazev"].ToString());
                    i++;
                }
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Seznam definic položek.
        /// </summary>
        public virtual DDItem[] Items
        {
            get { return items; }
            set { items = value; }
        }

        #endregion


        #region DejPopis

        public string DejPopis(string kod)
        {
            string r = null;

            // Returns the Popis of the first item whose Kod equals kod, or null if none does.
            // Items must not be null.
            foreach (DDItem pol in Items)
            {
                if (pol.Kod == kod)
                {
                    r = pol.Popis;
                    break;
                }
            }
            return r;
        }

        #endregion

        #region Class DDItem

        public class DDItem
        {
            private bool zobrazPopis;

            public DDItem(string key, string text)
            {
                Kod = key;
                Popis = text;
            }

            /// <summary>
            /// With ZobrazPopis set, the text is "Popis (Kod)", for example "Text (X1)"; otherwise
            /// it is only Popis.
            /// </summary>
            public override string ToString()
            {
                if (zobrazPopis)
                    return Popis + " (" + Kod + ")";
                else
                    return Popis;
            }

            [System.ComponentModel.DefaultValue(true)]
            public bool ZobrazPopis
            {
                get { return zobrazPopis; }
                set { zobrazPopis = value; }
            }

            public string Kod
            {
                get { return kod; }
                set { kod = value; }
            }

            private string kod;

            public string Popis
            {
                get { return popis; }
                set { popis = value; }
            }

            private string popis;
        }

        #endregion

        #region Indexer pro získání jedné konstanty

        public DDItem this[string key]
        {
            get
            {
                // Returns the first item whose Kod equals key, or null when none matches. With
                // duplicate codes, the earliest item wins.
                DDItem item = null;
                foreach (DDItem currItem in Items)
                {
                    if (currItem.Kod == key)
                    {
                        item = currItem;
                        break;
                    }
                }
                return item;
            }
        }

        #endregion
    }
}
