/*
 * Tree view control that builds its nodes from a DataTable whose rows link to each other through
 * an ID column and a parent ID column, and reports the selected row through the RowChange event.
 * SetDataTable must be called first to set the table and column names. RequeryFromDataSet then
 * rebuilds the whole tree, while RefreshRow updates the table and the tree for a single ID.
 * Selection changes run through rowChanged, which reads the selected node's stored DataRow into
 * CurrentDataRow and CurrentNodeID before raising RowChange. Images come from an ImageList filled
 * by Picture, SelectedPicture and AddImage, with per-row indexes taken from optional columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic{
    /// <summary>
    /// Makes RowChange the event that the designer wires up by default when the control is
    /// double-clicked.
    /// </summary>
    [System.ComponentModel.DefaultEvent("RowChange")]
    public class AvTreeView : System.Windows.Forms.TreeView, CYVETO.CYVETOFramework.IOdstranSiObjekty
    {
        /// <summary>
        /// Name of the column holding each row's ID; its text is the node ID, the Hashtable key in
        /// RequeryFromDataSet and the match key in RefreshRow.
        /// </summary>
        private string idIdentifier;
        private string idText;
        /// <summary>
        /// Name of the column holding the parent ID; an empty value marks a root row.
        /// </summary>
        private string idParentIdentifier;
        private DataRow currentDataRow;
        private EventHandlerUID rowChange;
        private System.Data.DataTable source;
        private string picture;
        private string selectedPicture;
        /// <summary>
        /// Set once OdstranSiObjekty has released the table and current row; nothing in this class
        /// resets it.
        /// </summary>
        bool odstranSiObjektyVolano = false;
        /// <summary>
        /// Holds the ID of the selected node; rowChanged sets it to null when nothing is selected,
        /// so it is not always a string.
        /// </summary>
        private string currentNodeID = "";
        /// <summary>
        /// True until the first RequeryFromDataSet runs its one-time expand-and-clear pass.
        /// </summary>
        private bool pannRequery = true;

        public AvTreeView()
        {
            // Every selection change, whether made by the user or by setting SelectedNode in code,
            // goes through rowChanged.
            this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(rowChanged);
            // Keeps the selected node highlighted when the control loses focus.
            this.HideSelection = false;
        }


        #region OdstranSiObjekty
        /// <summary>
        /// Drops the references to the table and the current row; after this, RequeryFromDataSet
        /// and RefreshRow need SetDataTable again, since both read the table.
        /// </summary>
        public void OdstranSiObjekty()
        {
               this.odstranSiObjektyVolano = true;
           
            this.currentDataRow = null;
            this.source = null;
        }
        public bool OdstranSiObjektyVolano
        {
            get { return this.odstranSiObjektyVolano; }
        }
        #endregion OdstranSiObjekty

        #region findNode
        public AvTreeNode FindNode(string uid)
        {
            return FindNode(uid, Nodes);
        }

        /// <summary>
        /// Depth-first search that checks a node's descendants before the node itself and returns
        /// the first match; the ID comparison ignores case through ToUpper. Every node in the
        /// collection must be an AvTreeNode or the foreach cast throws. Returns null when nothing
        /// matches, including for an empty collection.
        /// </summary>
        public AvTreeNode FindNode(string uid, TreeNodeCollection nodes)
        {
            AvTreeNode found = null;
            foreach (AvTreeNode n in nodes)
            {
                found = FindNode(uid, n.Nodes);
                if (found != null) break;
                if (n.ID.ToUpper() == uid.ToUpper())
                {
                    found = n;
                    break;
                }
            }
            return found;
        }
        #endregion

        #region drivo designera

        /// <summary>
        /// idIdentifier spojuje sourceTable datasetu s tímto objektem pomocí id
        /// </summary>
        public string IDIdentifier
        {
            get
            {
                return idIdentifier;
            }
            set
            {
                idIdentifier = value;
            }
        }

        /// <summary>
        /// do idText se v designeru zadá název sloupce, do kterého se v dataset.xsd určí méno daného node.
        /// </summary>
        public string IDText
        {
            get
            {
                return idText;
            }
            set
            {
                idText = value;
            }
        }


        /// <summary>
        /// pokud se jedná o strom s kořenem (node, co nemá rodiče),
        /// pak se do tohoto popisovače vloží NULL, v dataset.xsd editoru pak se pak jen stiskne <null>
        /// a ponechá se tam názvy objektů jako DataSetName_Data a Value
        /// v opačném případě se dosadí sloupec, do kterého je zavedeno do každého řádku v daném datasetu
        /// ID Identifikátoru (idIdentifier), node, který je k němu přiřazen.
        /// v dataset.xsd editoru se do odpovídajícího node případně dosadí název sloupce
        /// </summary>
        public string IDParentIdentifier
        {
            get
            {
                return idParentIdentifier;
            }
            set
            {
                idParentIdentifier = value;
            }
        }
        #endregion

        #region verejny get
        /// <summary>
        /// Vrací datarow aktuálního prvku.
        /// Je to tam kvůli vyvolání změny aktuálního prvku měnění row i v dataset s rodičovskými procedurami
        /// </summary>
        public DataRow CurrentDataRow
        {
            get
            {
                return this.currentDataRow;
            }
        }

        public string CurrentNodeID
        {
            get
            {
                return this.currentNodeID;
            }
            set
            {
                // An unknown ID is ignored and leaves both the selection and currentNodeID
                // unchanged.
                AvTreeNode node = this.FindNode(value);
                if (node != null)
                {
                    this.currentNodeID = value;
                    // Selecting the node fires AfterSelect, so rowChanged runs and sets
                    // currentNodeID and currentDataRow again from the node itself.
                    this.SelectedNode = node;
                }
            }
        }
        #endregion

        #region rowChanged event
        /// <summary>
        /// Ignores its arguments and reads SelectedNode instead, which is why RefreshRow can call
        /// it with nulls.
        /// </summary>
        private void rowChanged(object sender, TreeViewEventArgs e)
        {
            AvTreeNode editNode = (AvTreeNode)this.SelectedNode;
            string UID = null;
            // Both values are cleared first, so with no selected node RowChange is raised with a
            // null UID and a null row.
            currentDataRow = null;
            currentNodeID = null;
            DataTable dt = this.source;
            if (editNode != null) 
            {
                currentNodeID = editNode.ID;
                DataRow drNode = editNode.NodeDataRow;
               
                // UID is the row's ID column value as text; when IDIdentifier is null it stays
                // null even though a row is published.
                if (this.IDIdentifier != null) UID = drNode[this.IDIdentifier].ToString();
                this.currentDataRow = drNode;
                
            }
            if (this.rowChange != null) this.rowChange(UID, currentDataRow);
        }
        #endregion
        #region delegate

        /// <summary>
        /// Receives the selected row's ID text and the row itself; both are null when nothing is
        /// selected.
        /// </summary>
        public delegate void EventHandlerUID(string UID, DataRow dr);
        public event EventHandlerUID RowChange
        {
            #region boundSource_sourceChanged_metoda
            // Synchronized add and remove lock on the control instance while the handler list is
            // changed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                rowChange += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                rowChange -= value;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Only stores the table and the column names; the tree is not rebuilt until
        /// RequeryFromDataSet or RefreshRow is called.
        /// </summary>
        public void SetDataTable(System.Data.DataTable SourceTable, string idColumn, string parentIDColumn, string textColumn)
        {
            this.IDIdentifier = idColumn;
            this.IDParentIdentifier = parentIDColumn;
            this.IDText = textColumn;
            this.source = SourceTable;
        }

        public System.Data.DataTable GetDataTable()
        {
            return this.source;
        }

        /// <summary>
        /// Column holding each row's image index; when it is null, every node gets the control's
        /// ImageIndex.
        /// </summary>
        private string imageIndexField = null;
        public string ImageIndexField
        {
            get 
            {
                return imageIndexField;
            }
            set 
            {
                imageIndexField = value;
            }
        }
        private string selectedImageIndexField = null;
        public string SelectedImageIndexField
        {
            get
            {
                return selectedImageIndexField;
            }
            set
            {
                selectedImageIndexField = value;
            }
        }

        public string Picture
        {
            get
            {
                return picture;
            }
            set
            {
                this.picture = value;
                string picturePath = null;
                // A value containing ":\" is taken as an absolute path; anything else is appended
                // to the application path.
                if (this.picture != null) 
                    picturePath = (this.picture.IndexOf(@":\") > -1) ? this.picture : CYVETOFramework.Enviroment.GetAppPath() + picture;
                // A new ImageList replaces any earlier one, so images added before are dropped and
                // this picture becomes index 0. Setting Picture to null still leaves an empty
                // list.
                this.ImageList = new ImageList();
                if (this.picture != null)
                    this.ImageList.Images.Add(CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(picturePath, 32));
            }
        }

        public string SelectedPicture
        {
            get
            {
                return this.selectedPicture;
            }
            set
            {
                this.selectedPicture = value;
                
                // Appends to the current ImageList, so Picture or AddImage must have created one
                // first. Unlike Picture, this path is always taken relative to the application
                // path. With Picture set first, the selected image gets index 1.
                if (this.selectedPicture != null)
                    this.ImageList.Images.Add(CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(CYVETOFramework.Enviroment.GetAppPath() + this.selectedPicture, 32));
            }
        }

        /// <summary>
        /// Creates the ImageList on demand, then appends the image loaded at size 32 from a path
        /// relative to the application folder.
        /// </summary>
        public void AddImage(string imageFileName)
        {
            if (this.ImageList == null) this.ImageList = new ImageList();
            this.ImageList.Images.Add(CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + imageFileName, 32));
        }

        public void RemoveImageAt(int imageIndex)
        {
            if (this.ImageList != null)
            {
                // Indexes at or past the end are ignored rather than throwing.
                if (imageIndex < this.ImageList.Images.Count)
                    this.ImageList.Images.RemoveAt(imageIndex);
            }
        }

        public void ClearImages()
        {
            if (this.ImageList != null)
            {
                this.ImageList.Images.Clear();
            }
        }

        /// <summary>
        /// Rebuilds all nodes from the table in two passes. The first turns every row into a node
        /// stored in a Hashtable by its ID text; the second attaches each node to its parent or to
        /// the root. Building all nodes first lets a child row come before its parent row.
        /// Hashtable.Add throws if two rows share an ID.
        /// </summary>
        public void RequeryFromDataSet()
        {
            bool IsFirstTime = pannRequery;
            if (IsFirstTime) // protože AvTreeView strašně blbne při zobrazování stromu jak je uložen, problém WS
            {
                this.Nodes.Add("1");
                this.Nodes[0].Nodes.Add("2");
                this.ExpandAll();
                this.Nodes.Clear();
                // Clearing the flag makes this pass run only once per control instance.
                pannRequery = false;
            }
            this.Nodes.Clear();
            Hashtable nodes = new Hashtable();
            DBInt idImageIndex = null;
            DBInt idSelectedImageIndex = null;
            foreach (System.Data.DataRow dr in this.source.Rows)
            {
                AvTreeNode tn = new AvTreeNode(dr[this.IDIdentifier].ToString());
                tn.Text = dr[this.IDText].ToString();
                if (this.ImageList != null)
                {
                    // The index comes from the row's image column when one is named, else from the
                    // control default. For example, with three images a row value of 5 is above
                    // the last index 2 and is replaced by ImageIndex.
                    idImageIndex = (imageIndexField == null) ? this.ImageIndex.ToString() : dr[imageIndexField].ToString();
                    idSelectedImageIndex = (selectedImageIndexField == null) ? this.SelectedImageIndex.ToString() : dr[selectedImageIndexField].ToString();
                    if (idImageIndex > this.ImageList.Images.Count - 1) idImageIndex = this.ImageIndex;
                    if (idSelectedImageIndex > this.ImageList.Images.Count - 1) idSelectedImageIndex = this.SelectedImageIndex;
                    tn.ImageIndex = idImageIndex.ToInt32();
                    tn.SelectedImageIndex = idSelectedImageIndex.ToInt32();

                }
                // Storing the row lets rowChanged publish it without looking it up again.
                tn.NodeDataRow = dr;
                nodes.Add(tn.ID, tn);
            }
            foreach (DataRow dr in this.source.Rows)
            {
                
                // A DBNull parent value becomes an empty string here, so such rows become roots.
                string id_rodic=dr[this.IDParentIdentifier].ToString();
                AvTreeNode tn = (AvTreeNode)nodes[dr[this.IDIdentifier].ToString()];
                if ((id_rodic == null) || (id_rodic.Length==0)) //pokud nemá rodiče, jde o kořen na který se nelze dotázat
                     this.Nodes.Add(tn);
                else
                {
                    AvTreeNode tnc = (AvTreeNode)nodes[dr[this.IDParentIdentifier].ToString()];
                    if (tnc == null)
                    {
                        // The exception is thrown only to be caught at once and passed to error
                        // reporting with the current session's ID and login name. Either way, the
                        // node is left out of the tree.
                        try
                        {
                            throw new Exception("Nebyl nalezen kořen s ID:" + dr[this.IDParentIdentifier].ToString());
                        }
                        catch (Exception e)
                        {
                            if (!IgnorujChybejiciNody)
                            {
                                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);                                    
                            }
                        }
                    }
                    else tnc.Nodes.Add(tn);
                }
            }
        }

        private bool ignorujChybejiciNody=false;
        #region IgnorujChybejiciNody

        /// <summary>
        /// When true, rows whose parent ID has no node are dropped without being reported.
        /// </summary>
        public bool IgnorujChybejiciNody
        {
            get { return ignorujChybejiciNody; }
            set { ignorujChybejiciNody = value; }
        }
        #endregion
      
        /// <summary>
        /// Matches on the IDIdentifier column. A null newRow deletes the
        /// first match. Otherwise the values are copied column by column by position, so newRow
        /// must have the same column layout.
        /// </summary>
        private void refreshRow(string uid, DataRow newRow)
        {
            bool nenalezen = true;
            System.Data.DataTable dt = GetDataTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Exact string comparison, so matching here is case-sensitive, unlike FindNode.
                if (dt.Rows[i][this.IDIdentifier].ToString() == uid)
                {
                    nenalezen = false;
                    if (newRow == null)
                    {
                        dt.Rows.Remove(dt.Rows[i]);
                        break;//obnovovala se jen první a tak už radej skončit
                    }
                    // Copies values into the existing row, keeping the same DataRow object that a
                    // node may already hold in NodeDataRow.
                    for (int j = 0; j < dt.Columns.Count; j++)
                        dt.Rows[i][j] = newRow[j];
                    break;
                }
            }
            // When no row had the ID, newRow is imported and appended to the table as a copy.
            if (nenalezen)
                dt.ImportRow(newRow);

        }


        /// <summary>
        /// sjednocení RefreshRow, dává stejný výsledek jako zavolání RefreshRow s parametry (uid,newTable)
        /// </summary>
        public void RefreshRow(string uid, System.Data.DataTable newTable)
        {
            // An empty or null uid only shows a message, and only when Enviroment.JsemNaProseku()
            // is true; otherwise the call does nothing.
            if (uid == null || uid == "")
            {
                if (Enviroment.JsemNaProseku())
                    AvMessageBox.Show("Do metody AvTreeView.RefreshRow nelze poslat null.");
            }
            else if (newTable != null && newTable.Rows.Count > 0)
                RefreshRow(uid, newTable.Rows[0]);
            else
            {
                // Only the first row of a non-empty table is used above. A null or empty table is
                // passed on as a null row, which removes the row with that ID from the table and
                // its node from the tree.
                System.Data.DataRow dr = null;
                RefreshRow(uid, dr);
            }
        }
        /// <summary>
        /// Updates the table through refreshRow, then brings the tree in line. An existing node
        /// only gets its text refreshed, a missing node is created and selected, and the node of a
        /// removed row is taken out. Finally it may republish the selection.
        /// </summary>
        public void RefreshRow(string uid, DataRow newRow)
        {
            if (uid == null || uid == "")
            {
                if (Enviroment.JsemNaProseku())
                    AvMessageBox.Show("Do metody AvTreeView.RefreshRow nelze poslat null.");
            }
            else
            {

                DataRow dr = null;
                DBInt idImageIndex = null;
                DBInt idSelectedImageIndex = null;

                // The table is changed before the scan below, so dr ends up null exactly when no
                // row with this ID remains.
                refreshRow(uid, newRow);
                for (int i = 0; i < source.Rows.Count; i++)
                {
                    // The loop does not stop at the first match, so every row with this ID is
                    // processed.
                    if (source.Rows[i][this.IDIdentifier].ToString() == uid)
                    {
                        dr = source.Rows[i];
                        AvTreeNode tn = FindNode(uid);
                        if (tn != null)
                        {
                            // Only the text is refreshed; the image indexes and the parent of an
                            // existing node stay as they were, even if the row changed them.
                            tn.Text = dr[this.IDText].ToString();
                        }
                        else
                        {
                            string id_rodic = dr[this.IDParentIdentifier].ToString();
                            tn = new AvTreeNode(dr[this.IDIdentifier].ToString());
                            tn.Text = dr[this.IDText].ToString();
                            if (this.ImageList != null)
                            {
                                idImageIndex = (imageIndexField == null) ? this.ImageIndex.ToString() : dr[imageIndexField].ToString();
                                idSelectedImageIndex = (selectedImageIndexField == null) ? this.SelectedImageIndex.ToString() : dr[selectedImageIndexField].ToString();
                                if (idImageIndex > this.ImageList.Images.Count - 1) idImageIndex = this.ImageIndex;
                                if (idSelectedImageIndex > this.ImageList.Images.Count - 1) idSelectedImageIndex = this.SelectedImageIndex;
                                tn.ImageIndex = idImageIndex.ToInt32();
                                tn.SelectedImageIndex = idSelectedImageIndex.ToInt32();

                            }
                            tn.NodeDataRow = dr;

                            if ((id_rodic == null) || (id_rodic.Length == 0)) //pokud nemá rodiče, jde o kořen na který se nelze dotázat
                                this.Nodes.Add(tn);
                            else
                            {
                                try
                                {
                                    // FindNode returns null when the parent is not in the tree,
                                    // and the resulting NullReferenceException places the node at
                                    // the root instead.
                                    FindNode(id_rodic).Nodes.Add(tn);
                                }
                                catch (NullReferenceException)
                                {
                                    this.Nodes.Add(tn);
                                }

                            }
                            // Selecting the new node fires AfterSelect, so rowChanged publishes it
                            // through RowChange.
                            if (tn != null)
                                this.SelectedNode = tn;
                        }
                    }
                }
                // True only when no row with this ID remains in the table after refreshRow.
                if (dr == null)
                {
                    if (FindNode(uid) != null)
                    {
                        this.Nodes.Remove(FindNode(uid));
                    }
                }
                // Republishes the currently selected node so listeners see its possibly changed
                // row. For example, after a new node was selected above, currentNodeID already
                // equals uid and this step is skipped.
                if ((uid != this.CurrentNodeID) && (dr != null))
                {
                    rowChanged(null,null);
                }
            }
        }

       

    }
}
