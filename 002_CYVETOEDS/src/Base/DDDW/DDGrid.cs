/*
 * Provides drop-down combo boxes for grid cells, where each subclass fills a fixed list of code
 * and description pairs in its constructor. The abstract base implements ISupportDDAvGridView on
 * top of DropDownComboBox. It exposes the current list as a dictionary and maps the grid's key to
 * the combo's Kod. Each subclass builds a List of DDItem, turns it into an array on a new
 * DropDownSeznam and assigns that to DDItems, which the base then reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base.DDDW
{
    public abstract class DDGridPredek : DropDownComboBox, ISupportDDAvGridView 
    {
        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DDGridPredek()
            : base()
        {
            InitializeComponent();
        }

        #region ...properties

        public object DDBoxValueKod(int indexOfItem) { return null; }

        public object DDBoxValuePopis { get { return null; } }


        public Dictionary<string, string> DDDItems
        {
            get
            {
                // Copies the current items into a new dictionary keyed by Kod and sized to the
                // item count. Add throws ArgumentException if two items share a Kod, so codes
                // within one list must be unique. Example: the parameter grid yields four entries,
                // min→MIN, max→MAX, int→Interval and pre→Přesně.
                Dictionary<string, string> returnVal = new Dictionary<string, string>(DDItems.Items.Length);
                for (int i = 0; i < DDItems.Items.Length; i++)
                {
                    returnVal.Add(DDItems.Items[i].Kod, DDItems.Items[i].Popis);
                }
                return returnVal;
            }
        }

        public object DDKey
        {
            get
            {
                return Kod;
            }

            set
            {
                // Convert.ToString turns a null object into an empty string and any other object
                // into its string form, so the number 5 becomes "5" as the Kod.
                this.Kod = Convert.ToString(value);
            }
        }

        public string GetForValue(string kod, string popis) { return null; }


        public object IntBoxValue
        {
            get
            {
                return null;
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call, while base.Dispose runs
            // in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion


    }
    /// <summary>
    /// Yes/No choice whose codes are the same as their display texts.
    /// </summary>
    public class DDZavaznostVyhovujeGrid : DDGridPredek
    {

        public DDZavaznostVyhovujeGrid()
            : base()
        {
            List<DropDownSeznam.DDItem> items = new List<DropDownSeznam.DDItem>();
            items.Add(new DropDownSeznam.DDItem("Ano", "Ano"));
            items.Add(new DropDownSeznam.DDItem("Ne", "Ne"));

            DropDownSeznam list = new DropDownSeznam();
            list.Items = items.ToArray();
            this.DDItems = list;
        }
    }

    public class DDZavaznostHarmonogramGrid : DDGridPredek
    {

        public DDZavaznostHarmonogramGrid()
            : base()
        {
            List<DropDownSeznam.DDItem> items = new List<DropDownSeznam.DDItem>();
            items.Add(new DropDownSeznam.DDItem("min", "MIN"));
            items.Add(new DropDownSeznam.DDItem("max", "MAX"));

            DropDownSeznam list = new DropDownSeznam();
            list.Items = items.ToArray();
            this.DDItems = list;
        }
    }

    public class DDZavaznostParametryGrid : DDGridPredek
    {

        public DDZavaznostParametryGrid()
            : base()
        {
            List<DropDownSeznam.DDItem> items = new List<DropDownSeznam.DDItem>();
            items.Add(new DropDownSeznam.DDItem("min", "MIN"));
            items.Add(new DropDownSeznam.DDItem("max", "MAX"));
            items.Add(new DropDownSeznam.DDItem("int", "Interval"));
            items.Add(new DropDownSeznam.DDItem("pre", "Přesně"));

            DropDownSeznam list = new DropDownSeznam();
            list.Items = items.ToArray();
            this.DDItems = list;
        }
    }

    public class DDSpolufinancovaniGrid : DDGridPredek
    {

        public DDSpolufinancovaniGrid()
            : base()
        {
            List<DropDownSeznam.DDItem> items = new List<DropDownSeznam.DDItem>();
            items.Add(new DropDownSeznam.DDItem("VSR", "Výdaj SR"));
            items.Add(new DropDownSeznam.DDItem("UZ", "Výdaj uznatelný EU"));
            items.Add(new DropDownSeznam.DDItem("NEUZ", "Výdaj neuznatelný EU"));

            DropDownSeznam list = new DropDownSeznam();
            list.Items = items.ToArray();
            this.DDItems = list;
        }

        /// <summary>
        /// Hides the base DDItems. The constructor's assignment goes through this setter because it
        /// is made on this type. A null list, or a list whose Items is null, is ignored and the
        /// previous list stays in place.
        /// </summary>
        public new DropDownSeznam DDItems
        {
            get
            {
                return base.DDItems;
            }

            set
            {
                //jsou ruzne varianty, kazda s jinym key. slovnikem, etc...
                if (value != null && value.Items != null)
                    base.DDItems = value;
            }
        }




    }

    /// <summary>
    /// Inherits the four min/max/int/pre items from its base constructor unchanged.
    /// </summary>
    public class DDZavaznostBilanceGrid : DDZavaznostParametryGrid 
    {
        public DDZavaznostBilanceGrid()
            : base()
        {
        }


    }


}
