/*
 * Shows an agenda's data in a tree on top of PraAgenda. When LzeSpustitAgendu allows it, the
 * constructor gets the data-loading object and merges extra parameters into it. It then creates
 * the tree, copies the field names from the four virtual properties into it, and installs the tree
 * as Seznam. After setting the heading and the menu, it calls BeforeDataRequery and starts the
 * tree's requery. The tree's SynchronizeEvent is then forwarded to the overridable
 * SynchronizeNonCommonItems.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;


namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Agenda zobrazující data ve stromu
    /// </summary>
    public class AgendaTreeBase : PraAgenda
    {
        protected ITreeViewSeVsemaVlastnostma treeProZobrazeniDat;

        public AgendaTreeBase(IDefiniceAgendy agenda)
            : base((IDefiniceAgendy)agenda)
        {
            // When this returns false, nothing is initialized and treeProZobrazeniDat stays null.
            // LzeSpustitAgendu is virtual and runs from the constructor, so an override runs
            // before the subclass constructor body.
            if (LzeSpustitAgendu())
            {
                initializeAll(agenda);
            }
        }

        /// <summary>
        /// Metoda zajistující inicializaci (jako formulářové operace v době vytvoření)
        /// </summary>
        /// <param name="agenda"></param>
        private void initializeAll(IDefiniceAgendy agenda)
        {
            // Načtení dat pro SO (seznam pro menu)
            oProNacteniDat = GetOProNacteniDat();

            System.Collections.Hashtable ht = this.GetAdditionalParams();
            // Parameters from GetAdditionalParams and from the constructor are merged into one
            // table. Hashtable.Add throws on a key present in both.
            if (ht != null && hashTableZKonstruktoru != null)
            {
                foreach (System.Collections.DictionaryEntry de in hashTableZKonstruktoru)
                    ht.Add(de.Key, de.Value);
            }
            // With only the constructor table, that same instance is handed on rather than a copy.
            if (ht == null && hashTableZKonstruktoru != null) 
                ht = hashTableZKonstruktoru;
            if (ht != null) 
                oProNacteniDat.AdditionalParms = ht;                
            
            // Objekt pro zobrazení dat
            treeProZobrazeniDat = (ITreeViewSeVsemaVlastnostma)GetTreeProAgendu();            
            ((ISeznamProMenu)treeProZobrazeniDat).ObjektProLoad = this.oProNacteniDat;
            // These names must be set before RequeryVeVlakne. Each is null unless a subclass
            // overrides the property.
            treeProZobrazeniDat.IDParentIdentifier = IDParentIdentifier;
            treeProZobrazeniDat.IDText = IDText;
            treeProZobrazeniDat.ImageIndexField = ImageIndexField;
            treeProZobrazeniDat.SelectedImageIndexField = SelectedImageIndexField; 
            Seznam = (ITreeViewSeVsemaVlastnostma)treeProZobrazeniDat;


            // Převzetí nadpisu z agendy
            NadpisNadAgendou = agenda.Label;

			// vytvoř menu
			AvMenu = GetMenu();

            // volání pro změněni vstupních neprotů před requeru a asi i dalších věcí              
            BeforeDataRequery();
                                    
            // Spuštění načtení dat do seznamu
			treeProZobrazeniDat.RequeryVeVlakne();

            // The handler is attached only after the requery has been started.
            treeProZobrazeniDat.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(AgendaTreeBase_SynchronizeEvent);
        }

        void AgendaTreeBase_SynchronizeEvent(string UID, System.Data.DataRow dr)
        {
            SynchronizeNonCommonItems(UID, dr);
        }

        /// <summary>
        /// Empty hook that subclasses override to react to the tree's synchronization for a given
        /// UID and row.
        /// </summary>
        protected virtual void SynchronizeNonCommonItems(string UID, System.Data.DataRow dr)
        { }

        protected virtual ITreeViewProAgendu GetTreeProAgendu()
        {
            return CYVETOAplication.TreeViewProAgendu.GetTreeViewProAgendu(this);
        }

        public virtual string IDParentIdentifier 
        {
            get { return null; }
        }

        public virtual string IDText
        {
            get { return null; }
        }

        public virtual string ImageIndexField
        {
            get { return null; }
        }

        public virtual string SelectedImageIndexField
        {
            get { return null; }
        }
    }
}
