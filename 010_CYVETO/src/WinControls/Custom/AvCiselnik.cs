using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Číselník (look-up): pole s kódem (DisplayField), tlačítko, které otevře seznam hodnot (BasePopupFormGrid),
	/// a popisek s názvem (DetailField). Klíčem vybrané položky je KeyField (Key). Data se čtou ze serverového
	/// objektu dsp_&lt;Init&gt;_select přes cache číselníků (CiselnikCacheTabulky) pod IDProCache.
	/// </summary>
	public class AvCiselnik : AvUserControlProPrvky, AvICiselnik, ICheckable, ISecurityWinControl, IUID,
		IDeveloperToolTip, CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry, IDataGridViewEditingControl
	{
		public delegate void KeyChangeEventHandler(object sender, string newKey);

		/// <summary>Typ masky pole s kódem.</summary>
		public enum MaskTypes
		{
			None,
			Regular
		}

		#region atributy
		private readonly AvTextBox txtDisplay = new AvTextBox();
		private readonly AvButton btnCiselnik = new AvButton();
		private readonly AvLabel lblDetail = new AvLabel();
		private readonly Hashtable additionalParms = new Hashtable();
		/// <summary>Sloupce seznamu: pole → {popis, šířka}.</summary>
		private readonly NameValueCollection popupColumns = new NameValueCollection();
		private readonly ArrayList poradiSloupcu = new ArrayList();

		private string keyField = "id";
		private string displayField;
		private string detailField;
		private string idProCache;
		private string sqlObjectName;
		private string where;
		private string sortStr;
		private string key;
		private string uid;
		private string guidProXML;
		private string guidProPravo;
		private string textProDeveloperToolTip;
		private bool aktual;
		private bool autoWidth = true;
		private bool povinne;
		private bool popisekVisible;
		private bool readLookupsProbehlo;
		private bool threadingRead;
		private bool noWait;
		private bool nactenoRucne;
		private bool doplnovatHodnotuProPovinnePriJednomZaznamu;
		private int displayWidth = 60;
		private DataView currentDataView;
		private Pristupnosti pristup = Pristupnosti.Zapis;
		private ConditionList condList;
		private CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty;
		private DateTime? startReadTime;
		private DateTime? endReadTime;
		private bool nastavujiKlic;
		#endregion

		public event KeyChangeEventHandler AfterKeyChangeEvent;
		public event EventHandler AfterTextChanged;
		public event EventHandler ButtonCaptionPressed;

		public AvCiselnik()
		{
			txtDisplay.Location = new Point(0, 0);
			txtDisplay.Width = displayWidth;
			txtDisplay.Leave += new EventHandler(txtDisplay_Leave);
			txtDisplay.TextChanged += delegate(object s, EventArgs e) { if (AfterTextChanged != null) AfterTextChanged(this, e); };
			txtDisplay.KeyDown += new KeyEventHandler(txtDisplay_KeyDown);
			btnCiselnik.Text = "...";
			btnCiselnik.Width = 22;
			btnCiselnik.TabStop = false;
			btnCiselnik.Click += delegate { ZobrazSeznam(); };
			lblDetail.AutoSize = false;
			lblDetail.TextAlign = ContentAlignment.MiddleLeft;
			lblDetail.Visible = false;
			Controls.Add(txtDisplay);
			Controls.Add(btnCiselnik);
			Controls.Add(lblDetail);
			Height = txtDisplay.Height;
			Resize += delegate { rozmistiPrvky(); };
			rozmistiPrvky();
		}

		#region filtr sestavy
		private string[] povoleneOperatory;
		private string prednastavitOperator;
		private string hodnotaKPredvyplneni;

		/// <summary>
		/// Číselník jako pole filtru sestavy: povolené operátory (oddělené '|'), předvolený operátor a hodnota
		/// k předvyplnění; "null" (v libovolné velikosti písmen) znamená nezadáno.
		/// </summary>
		public AvCiselnik(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : this()
		{
			if (_povoleneOperatory.ToLower() != "null")
				povoleneOperatory = _povoleneOperatory.Split('|');
			if (_prednastavitOperator.ToLower() != "null")
				prednastavitOperator = _prednastavitOperator;
			if (_hodnotaKPredvyplneni.ToLower() != "null")
				hodnotaKPredvyplneni = _hodnotaKPredvyplneni;
		}

		public string[] PovoleneOperatory { get { return povoleneOperatory; } }
		public string PrednastavitOperator { get { return prednastavitOperator; } }
		public string HodnotaKPredvyplneni { get { return hodnotaKPredvyplneni; } }
		#endregion

		#region nastaveni
		[DefaultValue("id")]
		public string KeyField { get { return keyField; } set { keyField = value; } }

		[DefaultValue(null)]
		public string DisplayField { get { return displayField; } set { displayField = value; } }

		[DefaultValue(null)]
		public string DetailField { get { return detailField; } set { detailField = value; } }

		/// <summary>Klíč, pod nímž se data číselníku drží v cache.</summary>
		[DefaultValue(null)]
		public string IDProCache { get { return idProCache; } set { idProCache = value; } }

		/// <summary>Šířka pole s kódem.</summary>
		[DefaultValue(60)]
		public int DisplayWidth
		{
			get { return displayWidth; }
			set { displayWidth = value; rozmistiPrvky(); }
		}

		/// <summary>Jen platné (aktuální) položky.</summary>
		[DefaultValue(false)]
		public bool Aktual { get { return aktual; } set { aktual = value; } }

		public void NastavAktual(bool aktual)
		{
			this.aktual = aktual;
			if (currentDataView != null) currentDataView.RowFilter = VratRowFilter();
		}

		[DefaultValue(true)]
		public bool AutoWidth { get { return autoWidth; } set { autoWidth = value; } }

		[DefaultValue(false)]
		public bool PopisekVisible
		{
			get { return popisekVisible; }
			set { popisekVisible = value; lblDetail.Visible = value; rozmistiPrvky(); }
		}

		/// <summary>Podmínka (SQL) pro načtení dat číselníku.</summary>
		[DefaultValue(null)]
		public string Where { get { return where; } set { where = value; } }

		[DefaultValue(null)]
		public string WHEre { get { return where; } set { where = value; } }

		/// <summary>Řazení seznamu ("sloupec ASC, sloupec2 DESC").</summary>
		[DefaultValue(null)]
		public string SortStr { get { return sortStr; } set { sortStr = value; } }

		[DefaultValue(null)]
		public string GuidProXML { get { return guidProXML ?? idProCache ?? Name; } set { guidProXML = value; } }

		[DefaultValue(false)]
		public bool UseMaskBox { get; set; }
		[DefaultValue(MaskTypes.None)]
		public MaskTypes MaskType { get; set; }
		[DefaultValue(null)]
		public string EditMask { get; set; }
		[DefaultValue(null)]
		public string Blank { get; set; }
		[DefaultValue(false)]
		public bool SaveLiteral { get; set; }
		[DefaultValue(true)]
		public bool FillText { get; set; } = true;
		[DefaultValue(null)]
		public string LookupText { get; set; }
		[DefaultValue(false)]
		public bool JsemVeFiltru { get; set; }
		[DefaultValue(null)]
		public AvContextMenu PolozkaContextMenu { get; set; }
		[DefaultValue(null)]
		public object ParametryProAgendu { get; set; }
		[DefaultValue(null)]
		public string[] SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku { get; set; }
		[DefaultValue(null)]
		public object MultiCiselnikVSestave { get; set; }
		[DefaultValue(false)]
		public bool NenastavovatNahodnouHodnotu { get; set; }
		[DefaultValue(false)]
		public bool HromadneNenastavovatNePovinneVSetReadOnly { get; set; }

		/// <summary>Povinný číselník s jedinou položkou ji doplní sám.</summary>
		[DefaultValue(false)]
		public bool DoplnovatHodnotuProPovinnePriJednomZaznamu
		{
			get { return doplnovatHodnotuProPovinnePriJednomZaznamu; }
			set { doplnovatHodnotuProPovinnePriJednomZaznamu = value; }
		}

		[DefaultValue(32767)]
		public int MaxLength { get { return txtDisplay.MaxLength; } set { txtDisplay.MaxLength = value; } }

		/// <summary>Přidá sloupec do seznamu hodnot.</summary>
		public void AddPopupColumn(string pole, string popis, int sirka)
		{
			if (popupColumns[pole] == null) poradiSloupcu.Add(pole);
			popupColumns.Remove(pole);
			popupColumns.Add(pole, popis);
			popupColumns.Add(pole, sirka.ToString());
		}

		/// <summary>Sloupce seznamu: pole → {popis, šířka}.</summary>
		public NameValueCollection PopupColumns { get { return popupColumns; } }

		public string[] DataSetNames
		{
			get { return (string[])poradiSloupcu.ToArray(typeof(string)); }
		}

		public string[] PublicNames
		{
			get
			{
				string[] names = new string[poradiSloupcu.Count];
				for (int i = 0; i < names.Length; i++)
					names[i] = popupColumns.GetValues((string)poradiSloupcu[i])[0];
				return names;
			}
		}

		/// <summary>What the code list gives to a filter condition, and which end of a range it is.</summary>
		public enum CoMamVracetDoFiltruEnum
		{
			/// <summary>The displayed code (default).</summary>
			Display,
			/// <summary>The key (id) of the item.</summary>
			ID,
			/// <summary>The list is the "from" box of a range.</summary>
			VeFiltruJsemOd,
			/// <summary>The list is the "to" box of a range.</summary>
			VeFiltruJsemDo
		}

		[DefaultValue(CoMamVracetDoFiltruEnum.Display)]
		public CoMamVracetDoFiltruEnum CoMamVracetDoFiltru { get; set; } = CoMamVracetDoFiltruEnum.Display;

		/// <summary>True when the list serves as the "from" box of a filter range.</summary>
		protected bool VeFiltruJsemOd { get { return CoMamVracetDoFiltru == CoMamVracetDoFiltruEnum.VeFiltruJsemOd; } }

		/// <summary>How a hierarchical code list is shown as a tree by AddTreeViewButton.</summary>
		public class AddTreeViewButtonParams
		{
			/// <summary>Column with the key of the row.</summary>
			public string Column_id;
			/// <summary>Column with the key of the parent row (empty or null at the root).</summary>
			public string Column_parent_id;
			/// <summary>Column with the text of the node; the display column when null.</summary>
			public string Column_text;
			/// <summary>Column that says whether the node may be chosen ("A"/"1"/true); all may when null.</summary>
			public string Column_isSelectAllowed;
			/// <summary>Column with the index into Pictures of the node's icon.</summary>
			public string Column_imageIndexField;
			/// <summary>Icon files (relative to the program directory) of the nodes.</summary>
			public string[] Pictures;
			/// <summary>Kept for the callers; the tree always reads the rows that pass the list's filter.</summary>
			public bool UseRowFilter;
			/// <summary>Width of the tree window.</summary>
			public int Width = 400;
		}

		/// <summary>Adds a button that picks the item from the code list shown as a tree.</summary>
		public void AddTreeViewButton(AddTreeViewButtonParams p)
		{
			AvButton btn = new AvButton();
			btn.Text = "T";
			btn.Width = 18;
			btn.TabStop = false;
			btn.Dock = DockStyle.Right;
			btn.Click += delegate { VyberZeStromu(p); };
			Controls.Add(btn);
			rozmistiPrvky();
		}

		/// <summary>True when the row may be chosen under the tree's rules.</summary>
		private static bool lzeVybrat(DataRow r, AddTreeViewButtonParams p)
		{
			if (p.Column_isSelectAllowed == null || !r.Table.Columns.Contains(p.Column_isSelectAllowed)) return true;
			string v = r[p.Column_isSelectAllowed].ToString().Trim().ToUpperInvariant();
			return v == "A" || v == "1" || v == "TRUE";
		}

		/// <summary>Builds the tree nodes of the code list's rows: parents before children, roots where the parent is missing.</summary>
		public static TreeNode[] SestavStrom(DataTable data, AddTreeViewButtonParams p, string displayField)
		{
			var uzly = new System.Collections.Generic.Dictionary<string, TreeNode>();
			string textCol = p.Column_text != null && data.Columns.Contains(p.Column_text) ? p.Column_text : displayField;
			foreach (DataRow r in data.Rows)
			{
				TreeNode n = new TreeNode(textCol != null && data.Columns.Contains(textCol) ? r[textCol].ToString() : r[p.Column_id].ToString());
				n.Tag = r;
				if (!lzeVybrat(r, p)) n.ForeColor = SystemColors.GrayText;
				if (p.Column_imageIndexField != null && data.Columns.Contains(p.Column_imageIndexField) && int.TryParse(r[p.Column_imageIndexField].ToString(), out int img))
					n.ImageIndex = n.SelectedImageIndex = img;
				uzly[r[p.Column_id].ToString()] = n;
			}
			var koreny = new System.Collections.Generic.List<TreeNode>();
			foreach (TreeNode n in uzly.Values)
			{
				DataRow r = (DataRow)n.Tag;
				string rodic = p.Column_parent_id != null && data.Columns.Contains(p.Column_parent_id) ? r[p.Column_parent_id].ToString() : "";
				if (rodic.Length > 0 && uzly.TryGetValue(rodic, out TreeNode rn) && rn != n) rn.Nodes.Add(n);
				else koreny.Add(n);
			}
			return koreny.ToArray();
		}

		private void VyberZeStromu(AddTreeViewButtonParams p)
		{
			DataTable data = Data;
			if (data == null || p.Column_id == null || !data.Columns.Contains(p.Column_id)) return;
			using (Form f = new Form())
			{
				f.Text = Text;
				f.StartPosition = FormStartPosition.CenterParent;
				f.Size = new Size(Math.Max(p.Width, 200), 450);
				TreeView tv = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
				if (p.Pictures != null)
				{
					tv.ImageList = new ImageList();
					foreach (string soubor in p.Pictures)
					{
						string cesta = System.IO.Path.Combine(Application.StartupPath, soubor.TrimStart('\\', '/').Replace('\\', System.IO.Path.DirectorySeparatorChar));
						try { tv.ImageList.Images.Add(System.IO.File.Exists(cesta) ? new Icon(cesta).ToBitmap() : new Bitmap(16, 16)); }
						catch (Exception) { tv.ImageList.Images.Add(new Bitmap(16, 16)); }
					}
				}
				tv.Nodes.AddRange(SestavStrom(data, p, DisplayField));
				tv.NodeMouseDoubleClick += delegate(object s, TreeNodeMouseClickEventArgs e)
				{
					DataRow r = e.Node.Tag as DataRow;
					if (r != null && lzeVybrat(r, p)) { Key = r[p.Column_id].ToString(); f.DialogResult = DialogResult.OK; }
				};
				f.Controls.Add(tv);
				f.ShowDialog(FindForm());
			}
		}

		/// <summary>Text druhého tlačítka (vedle tlačítka seznamu); stisk vyvolá ButtonCaptionPressed.</summary>
		public void AddButtonCaption(string text)
		{
			AvButton btn = new AvButton();
			btn.Text = text;
			btn.Width = 18;
			btn.TabStop = false;
			btn.Dock = DockStyle.Right;
			btn.Click += delegate(object s, EventArgs e) { if (ButtonCaptionPressed != null) ButtonCaptionPressed(this, e); };
			Controls.Add(btn);
			rozmistiPrvky();
		}
		#endregion

		#region parametry
		public Hashtable AdditionalParms
		{
			get { return additionalParms; }
			set
			{
				additionalParms.Clear();
				if (value != null)
					foreach (DictionaryEntry de in value) additionalParms[de.Key] = de.Value;
			}
		}

		public void PridejAdditionalParms(string nazev, object hodnota)
		{
			additionalParms[nazev] = hodnota;
		}

		public void SmazAdditionalParms(string nazev)
		{
			additionalParms.Remove(nazev);
		}

		protected DBGuid GetAdditionalParmsValue_DBGuid(string nazev)
		{
			object o = additionalParms[nazev];
			if (o == null) return new DBGuid();
			if (o is DBGuid) return (DBGuid)o;
			return new DBGuid(o.ToString());
		}

		protected void SetAdditionalParmsValue_DBGuid(string nazev, DBGuid hodnota)
		{
			if (hodnota.IsNull)
				additionalParms.Remove(nazev);
			else
				additionalParms[nazev] = hodnota.ToString();
		}
		#endregion

		#region data
		/// <summary>Serverový objekt, z něhož se číselník čte.</summary>
		public string SqlObjectName { get { return sqlObjectName; } set { sqlObjectName = value; } }

		public DateTime? StartReadTime { get { return startReadTime; } }
		public DateTime? EndReadTime { get { return endReadTime; } }
		public TimeSpan ReadDuration
		{
			get { return (startReadTime.HasValue && endReadTime.HasValue) ? endReadTime.Value - startReadTime.Value : TimeSpan.Zero; }
		}

		/// <summary>
		/// Nastaví serverový objekt a načte data (pokud se nečtou až ve vlákně formuláře).
		/// </summary>
		public void Init(string sqlObject)
		{
			this.sqlObjectName = sqlObject;
			if (!threadingRead)
				LoadSeznam(sqlObject);
		}

		/// <summary>Načte data ze zadaného serverového objektu.</summary>
		public void LoadSeznam(string sqlObject)
		{
			this.sqlObjectName = sqlObject;
			startReadTime = DateTime.Now;
			DataTable table = GetCacheNew();
			if (table == null)
			{
				table = nactiZeServeru(sqlObject);
				SetCacheNew(table);
			}
			endReadTime = DateTime.Now;
			ReadData(table);
			readLookupsProbehlo = true;
		}

		/// <summary>Převezme načtená data do seznamu (potomci tu nastavují podmínku pro další čtení).</summary>
		public virtual void ReadData(DataTable source)
		{
			AfterLoad(source);
		}

		/// <summary>Převezme data, která volající už načetl.</summary>
		public void LoadSeznam(DataTable table)
		{
			startReadTime = DateTime.Now;
			endReadTime = startReadTime;
			AfterLoad(table);
			readLookupsProbehlo = true;
		}

		/// <summary>Převezme řádky pohledu (s jeho filtrem a řazením).</summary>
		public void LoadSeznam(DataView view)
		{
			LoadSeznam(view.ToTable());
		}

		/// <summary>Seznam se řadí podle zobrazovaného sloupce.</summary>
		[DefaultValue(true)]
		public bool Sort
		{
			get { return sort; }
			set { sort = value; }
		}
		private bool sort = true;

		/// <summary>Načte data znovu ze serveru.</summary>
		public void RefreshDataSet()
		{
			if (sqlObjectName == null) return;
			DataTable table = nactiZeServeru(sqlObjectName);
			SetCacheNew(table);
			AfterLoad(table);
		}

		/// <summary>Načte data znovu ze serveru a zachová vybranou položku.</summary>
		public void RefreshClasic()
		{
			string vybrany = key;
			RefreshDataSet();
			Key = vybrany;
		}

		/// <summary>Načtená data číselníku.</summary>
		[Browsable(false)]
		public DataTable Data
		{
			get { return currentDataView == null ? null : currentDataView.Table; }
		}

		public void NactiRucneData()
		{
			nactenoRucne = true;
			RefreshDataSet();
		}

		private DataTable nactiZeServeru(string sqlObject)
		{
			// Bez databáze: co nabízí cache (číselníky EDS: otevřený soubor), jinak prázdná tabulka.
			if (Enviroment.BezimBezDatabaze)
				return GetCacheNew() ?? prazdnaTabulka();
			Hashtable parms = new Hashtable(additionalParms);
			PridejAddParams(ref parms, false);
			return cBaseDataCommunication.VratTabulkuZSQL(sqlObject, Session.Current.ID, where, parms);
		}

		/// <summary>Bez databáze: prázdná tabulka se sloupci číselníku.</summary>
		private DataTable prazdnaTabulka()
		{
			DataTable t = new DataTable(sqlObjectName);
			foreach (string pole in new string[] { keyField, displayField, detailField })
				if (pole != null && !t.Columns.Contains(pole)) t.Columns.Add(pole, typeof(string));
			return t;
		}

		/// <summary>Data z cache číselníků (null, když tam nejsou).</summary>
		public virtual DataTable GetCacheNew()
		{
			if (idProCache == null) return null;
			return CiselnikCacheTabulky.VratZCache(idProCache, null, where, additionalParms);
		}

		/// <summary>Uloží data do cache číselníků.</summary>
		public virtual void SetCacheNew(DataTable table)
		{
			if (idProCache != null && table != null)
				CiselnikCacheTabulky.UlozDoCache(idProCache, null, table, where, additionalParms);
		}

		/// <summary>Po načtení: z tabulky se udělá aktuální pohled s filtrem VratRowFilter.</summary>
		protected virtual void AfterLoad(DataTable table)
		{
			DataView dv = new DataView(table);
			if (sort && displayField != null && table.Columns.Contains(displayField)) dv.Sort = displayField;
			CurrentDataView = dv;
			CurrentDataView.RowFilter = VratRowFilter();
		}

		/// <summary>Filtr pohledu; s Aktual jen platné položky (sloupec aktual).</summary>
		public virtual string VratRowFilter()
		{
			if (aktual && currentDataView != null && currentDataView.Table.Columns.Contains("aktual"))
				return "aktual = 1";
			return "";
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataView CurrentDataView
		{
			get { return currentDataView; }
			set { currentDataView = value; }
		}

		/// <summary>Řádek vybrané položky (null, když není vybraná).</summary>
		[Browsable(false)]
		public DataRow CurrentDataRow
		{
			get
			{
				if (key == null || currentDataView == null || !currentDataView.Table.Columns.Contains(keyField)) return null;
				foreach (DataRow r in currentDataView.Table.Rows)
					if (r.RowState != DataRowState.Deleted && r[keyField].ToString() == key) return r;
				return null;
			}
		}

		public virtual DataView DataProCiselnik { get { return currentDataView; } }
		public virtual bool Multiselect { get { return false; } }
		public virtual bool UseTempTable { get { return false; } }

		/// <summary>Filtr seznamu zadaný v okně seznamu.</summary>
		public void SetPopupFilter(Form popup, string filtr)
		{
			if (currentDataView == null) return;
			string zaklad = VratRowFilter();
			if (string.IsNullOrEmpty(filtr))
				currentDataView.RowFilter = zaklad;
			else
				currentDataView.RowFilter = string.IsNullOrEmpty(zaklad) ? filtr : "(" + zaklad + ") AND (" + filtr + ")";
		}

		/// <summary>Stisk tlačítka obnovení v seznamu; obsluha data obnoví sama.</summary>
		public event EventHandler RefreshButtonClick;

		/// <summary>Tlačítko obnovení v seznamu; false: obnoví se standardně (RefreshDataSet).</summary>
		public virtual bool OnRefreshButtonClick()
		{
			if (RefreshButtonClick == null) return false;
			RefreshButtonClick(this, EventArgs.Empty);
			return true;
		}
		#endregion

		#region hodnota
		/// <summary>Klíč vybrané položky.</summary>
		[DefaultValue(null)]
		public string Key
		{
			get { return key; }
			set
			{
				string stary = key;
				key = (value == null || value.Length == 0) ? null : value;
				zobrazHodnotu();
				if (stary != key)
				{
					editingControlValueChanged = true;
					if (editingControlDataGridView != null) editingControlDataGridView.NotifyCurrentCellDirty(true);
					if (AfterKeyChangeEvent != null) AfterKeyChangeEvent(this, key);
				}
			}
		}

		/// <summary>Zobrazený kód vybrané položky.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Display
		{
			get
			{
				DataRow r = CurrentDataRow;
				if (r != null && displayField != null && r.Table.Columns.Contains(displayField)) return r[displayField].ToString();
				return txtDisplay.Text;
			}
			set { nastavPodleDisplay(value); }
		}

		/// <summary>Název vybrané položky (DetailField).</summary>
		[Browsable(false)]
		public string DisplayDetail
		{
			get
			{
				DataRow r = CurrentDataRow;
				if (r != null && detailField != null && r.Table.Columns.Contains(detailField)) return r[detailField].ToString();
				return null;
			}
		}

		/// <summary>Text, který pole zobrazí pro daný řádek.</summary>
		public virtual string GetValueToDisplay(DataRow r)
		{
			return (displayField != null && r.Table.Columns.Contains(displayField)) ? r[displayField].ToString() : "";
		}

		/// <summary>ID agendy, kterou lze z číselníku spustit (null: žádná).</summary>
		public virtual string GetIdProAgenduNaCudliku()
		{
			return null;
		}

		private void zobrazHodnotu()
		{
			nastavujiKlic = true;
			try
			{
				DataRow r = CurrentDataRow;
				txtDisplay.Text = r == null ? "" : GetValueToDisplay(r);
				lblDetail.Text = r == null ? "" : DisplayDetail;
			}
			finally
			{
				nastavujiKlic = false;
			}
		}

		/// <summary>Vyhledá položku podle zadaného kódu.</summary>
		private void nastavPodleDisplay(string text)
		{
			if (string.IsNullOrEmpty(text)) { Key = null; return; }
			if (currentDataView == null || displayField == null || !currentDataView.Table.Columns.Contains(displayField))
			{
				txtDisplay.Text = text;
				return;
			}
			foreach (DataRowView rv in currentDataView)
				if (string.Equals(rv[displayField].ToString(), text, StringComparison.CurrentCultureIgnoreCase))
				{
					Key = rv[keyField].ToString();
					return;
				}
			Key = null;
			txtDisplay.Text = text;
		}

		/// <summary>Povinný číselník s jedinou položkou ji vybere.</summary>
		public void DoplnHodnotuProPovinnePriJednomZaznamu()
		{
			if (povinne && key == null && currentDataView != null && currentDataView.Count == 1)
				Key = currentDataView[0][keyField].ToString();
		}

		public bool NastavSiNahodnouHodnotu()
		{
			if (NenastavovatNahodnouHodnotu || currentDataView == null || currentDataView.Count == 0) return false;
			Key = currentDataView[new Random().Next(currentDataView.Count)][keyField].ToString();
			return true;
		}

		private void txtDisplay_Leave(object sender, EventArgs e)
		{
			if (!nastavujiKlic && txtDisplay.Text != (CurrentDataRow == null ? "" : GetValueToDisplay(CurrentDataRow)))
				nastavPodleDisplay(txtDisplay.Text);
		}

		private void txtDisplay_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
			{
				ZobrazSeznam();
				e.Handled = true;
			}
		}

		/// <summary>Otevře seznam hodnot a převezme vybranou položku.</summary>
		public void ZobrazSeznam()
		{
			if (pristup != Pristupnosti.Zapis || !Enabled || currentDataView == null) return;
			BasePopupFormGrid popup = new BasePopupFormGrid();
			popup.ObjektCiselnik = this;
			string vybrany = popup.ShowPopup(this, key);
			if (vybrany != null) Key = vybrany;
		}
		#endregion

		#region vzhled
		private void rozmistiPrvky()
		{
			int sirkaTlacitek = 0;
			foreach (Control c in Controls)
				if (c is AvButton && c != btnCiselnik) sirkaTlacitek += c.Width;
			txtDisplay.SetBounds(0, 0, Math.Max(10, popisekVisible ? displayWidth : Width - btnCiselnik.Width - sirkaTlacitek), txtDisplay.Height);
			btnCiselnik.SetBounds(txtDisplay.Right, 0, btnCiselnik.Width, txtDisplay.Height);
			lblDetail.SetBounds(btnCiselnik.Right + 4, 0, Math.Max(0, Width - btnCiselnik.Right - 4 - sirkaTlacitek), txtDisplay.Height);
		}

		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		#endregion

		#region ICheckable
		[DefaultValue(false)]
		public bool Povinne { get { return povinne; } set { povinne = value; } }

		public virtual bool IsValid()
		{
			return !povinne || key != null;
		}
		#endregion

		#region ISecurityWinControl
		[DefaultValue(null)]
		public string GuidProPravo { get { return guidProPravo; } set { guidProPravo = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConditionList CondList { get { return condList; } set { condList = value; } }

		[DefaultValue(Pristupnosti.Zapis)]
		public Pristupnosti Pristup
		{
			get { return pristup; }
			set
			{
				pristup = value;
				txtDisplay.ReadOnly = value != Pristupnosti.Zapis;
				btnCiselnik.Enabled = value == Pristupnosti.Zapis;
				txtDisplay.Visible = btnCiselnik.Visible = value != Pristupnosti.Zakaz;
			}
		}

		/// <summary>
		/// Přístup podle práv uživatele k GuidProPravo (s podmínkami CondList, jsou-li zadány); bez GuidProPravo se nemění.
		/// </summary>
		public void RefreshSecurityStatus()
		{
			if (guidProPravo == null) return;
			var prava = Session.Current.Rights;
			bool sPodminkami = CYVETO.WinControls.Utils.Utils.PravaSPodminkama(condList);
			if (sPodminkami ? prava.IsAccessWrite(guidProPravo, condList) : prava.IsAccessWrite(guidProPravo))
				Pristup = Pristupnosti.Zapis;
			else if (sPodminkami ? prava.IsAccessRead(guidProPravo, condList) : prava.IsAccessRead(guidProPravo))
				Pristup = Pristupnosti.Cteni;
			else if (sPodminkami ? prava.IsAccessDeny(guidProPravo, condList) : prava.IsAccessDeny(guidProPravo))
				Pristup = Pristupnosti.Zakaz;
		}
		#endregion

		#region IUID, IDeveloperToolTip, ISourceProFiltry
		[DefaultValue(null)]
		public string UID { get { return uid; } set { uid = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip { get { return textProDeveloperToolTip; } set { textProDeveloperToolTip = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty
		{
			get { return objektVyplneneHodnoty; }
			set { objektVyplneneHodnoty = value; }
		}

		/// <summary>Reakce na hodnoty vyplněné ve filtru sestavy (potomci).</summary>
		public virtual void ZpracujZmenuPriZadani()
		{
		}
		#endregion

		#region IDataGridViewEditingControl
		private DataGridView editingControlDataGridView;
		private int editingControlRowIndex;
		private bool editingControlValueChanged;

		[Browsable(false)]
		public DataGridView EditingControlDataGridView { get { return editingControlDataGridView; } set { editingControlDataGridView = value; } }
		[Browsable(false)]
		public object EditingControlFormattedValue { get { return Display; } set { Display = value == null ? null : value.ToString(); } }
		[Browsable(false)]
		public int EditingControlRowIndex { get { return editingControlRowIndex; } set { editingControlRowIndex = value; } }
		[Browsable(false)]
		public bool EditingControlValueChanged { get { return editingControlValueChanged; } set { editingControlValueChanged = value; } }
		public Cursor EditingPanelCursor { get { return Cursors.Default; } }
		public bool RepositionEditingControlOnValueChange { get { return false; } }

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Display;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			txtDisplay.Font = dataGridViewCellStyle.Font;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End: case Keys.F4:
					return true;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
			if (selectAll) txtDisplay.SelectAll();
		}
		#endregion

		#region AvICiselnik
		/// <summary>Identifikace čtení (serverový objekt a klíč cache).</summary>
		public string IdentString { get { return sqlObjectName + "|" + idProCache; } }

		/// <summary>Formulář na načtení dat nečeká.</summary>
		[DefaultValue(false)]
		public bool NoWait { get { return noWait; } set { noWait = value; } }

		/// <summary>Data se čtou ve vlákně formuláře (DoReadData), ne v Init.</summary>
		[DefaultValue(false)]
		public bool ThreadingRead { get { return threadingRead; } set { threadingRead = value; } }

		public bool ReadLookupsProbehlo { get { return readLookupsProbehlo; } }

		public void SetReadLookupsProbehlo()
		{
			readLookupsProbehlo = true;
		}

		public void DoReadData()
		{
			if (sqlObjectName != null) LoadSeznam(sqlObjectName);
		}
		#endregion
	}
}
