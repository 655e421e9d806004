/*
 * Hosts a property grid and an object picker for a report designer. UpdateTool runs on designer
 * notifications and when the control becomes visible. On a document change it rebuilds the
 * name-sorted component list, then mirrors the designer selection into the grid and the combo box.
 * Template documents show the combo box and get a bindings tab next to the report tab; other
 * documents lose that tab. updateFlag keeps combo box changes made by code from being pushed back
 * into the designer selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using JalveVex.Reporting.DOM;
using System.ComponentModel;
using Design = JalveVex.Reporting.DOM.Design;
using IContainerControl = JalveVex.Reporting.DOM.IContainerControl;

namespace JalveVex.Reporting.Designer
{
	[System.Drawing.ToolboxBitmap(typeof(DesignerPropertyGrid))]
	public class DesignerPropertyGrid : DesignerToolControl
	{
		private System.Windows.Forms.ContextMenu propertyMenu;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.ComboBox comboBox;
		private System.Windows.Forms.MenuItem resetMenuItem;
		private System.Windows.Forms.MenuItem sep1MenuItem;
		private System.Windows.Forms.MenuItem descriptionMenuItem;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set while code changes the combo box, so comboBox_SelectedIndexChanged does not turn
		/// those changes into a new designer selection.
		/// </summary>
		private bool updateFlag = false;
		/// <summary>
		/// After UpdateControlList, holds the components in name-sorted order and matches the combo
		/// box entries index for index.
		/// </summary>
		private ArrayList objects = new ArrayList();	// objects
		private ArrayList objectsNames = new ArrayList();	// objects names
		private string[] namesArray = null;
		private ReportComponent[] objectsArray = null;

		public DesignerPropertyGrid()
		{
			InitializeComponent();
			Init();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.propertyMenu = new System.Windows.Forms.ContextMenu();
			this.resetMenuItem = new System.Windows.Forms.MenuItem();
			this.sep1MenuItem = new System.Windows.Forms.MenuItem();
			this.descriptionMenuItem = new System.Windows.Forms.MenuItem();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.ContextMenu = this.propertyMenu;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(2, 23);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(220, 335);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.Text = "PropertyGrid";
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// propertyMenu
			// 
			this.propertyMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.resetMenuItem,
																						 this.sep1MenuItem,
																						 this.descriptionMenuItem});
			this.propertyMenu.Popup += new System.EventHandler(this.propertyMenu_Popup);
			// 
			// resetMenuItem
			// 
			this.resetMenuItem.Index = 0;
			this.resetMenuItem.Text = "&Reset";
			this.resetMenuItem.Click += new System.EventHandler(this.resetMenuItem_Click);
			// 
			// sep1MenuItem
			// 
			this.sep1MenuItem.Index = 1;
			this.sep1MenuItem.Text = "-";
			// 
			// descriptionMenuItem
			// 
			this.descriptionMenuItem.Checked = true;
			this.descriptionMenuItem.Index = 2;
			this.descriptionMenuItem.Text = "&Description";
			this.descriptionMenuItem.Click += new System.EventHandler(this.descriptionMenuItem_Click);
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(2, 2);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(220, 21);
			this.comboBox.TabIndex = 1;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// DesignerPropertyGrid
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.propertyGrid,
																		  this.comboBox});
			this.DockPadding.All = 2;
			this.Name = "DesignerPropertyGrid";
			this.Size = new System.Drawing.Size(224, 360);
			this.VisibleChanged += new System.EventHandler(this.DesignerPropertyGrid_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		public override ReportDesigner Designer
		{
			get
			{
				return base.Designer;
			}
			// The comparison runs before base.Designer is assigned, so it sees the previous
			// designer. A new site bound to the new designer is made only at run time and only
			// when the designer changes.
			set
			{
				if(!DesignMode)
					if (Designer != value)
						propertyGrid.Site = new ReportDesignerSite(null, propertyGrid, "grid", value);
				base.Designer = value;
			}
		}

		private SelectionGroup Selection
		{
			get
			{
				return Designer.Selection;
			}
		}

		/// <summary>
		/// Fills the combo box from objectsArray, so UpdateControlList must run first; each entry
		/// is the component name and its class name separated by a space.
		/// </summary>
		private void UpdateComboBox()
		{
			if(Designer.Document.IsTemplate)
			{
				updateFlag = true;

				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				foreach(ReportComponent obj in objectsArray)
					comboBox.Items.Add(obj.Name + " " + obj.GetType().Name);
				comboBox.EndUpdate();
			
				updateFlag = false;
			}
		}

		/// <summary>
		/// Adds each container ahead of its children and recurses into nested containers, giving a
		/// depth-first list.
		/// </summary>
		private void BuildList(IContainerControl container)
		{
			objectsNames.Add(((ReportComponent)container).Name);
			objects.Add(container);
			foreach(ReportComponent control in container.Controls)
				if(control is IContainerControl)
					BuildList((IContainerControl)control);
				else
				{
					objectsNames.Add(control.Name);
					objects.Add(control);
				}
		}

		/// <summary>
		/// The document always comes first. Templates then add every component in the designer's
		/// name list, while other documents walk each page's control tree.
		/// </summary>
		private void UpdateControlList()
		{
			objects.Clear();
			objectsNames.Clear();

			if (Designer.Document != null)
			{
				objectsNames.Add(Designer.Document.Name);
				objects.Add(Designer.Document);
			
				// build control list
				if(Designer.Document.IsTemplate)
				{
					foreach(ReportComponent obj in Designer.NameList.Values)
					{
						objectsNames.Add(obj.Name);
						objects.Add(obj);
					}
				}
				else
				{
		
					foreach (Page page in Designer.Document.Pages)
						BuildList(page);
				}

				namesArray = (string[])objectsNames.ToArray(typeof(string));
				objectsArray = (ReportComponent[])objects.ToArray(typeof(ReportComponent));
				// Sorts the names and moves the components in step. For example, names Page1, Doc,
				// Label1 become Doc, Label1, Page1 with their objects, and objects is then
				// refilled in that sorted order.
				Array.Sort(namesArray, objectsArray);
				objects.Clear();
				objects.AddRange(objectsArray);
			}

			UpdateComboBox();
		}

		/// <summary>
		/// When the combo box is shown, selects the entry of the grid's selected object. IndexOf
		/// gives -1 when no entry matches, which leaves the combo box with no selection.
		/// </summary>
		private void UpdateSelectedObject()
		{
			updateFlag = true;

			propertyGrid.SelectedObjects = Designer.Selection.SelectedObjects;

			if(comboBox.Visible)
			{
				int index = objects.IndexOf(propertyGrid.SelectedObject);
				comboBox.SelectedIndex = index;
			}

			updateFlag = false;
		}

		/// <summary>
		/// Does nothing while hidden, which is why the VisibleChanged handler repeats an initial
		/// update once the control appears.
		/// </summary>
		public override void UpdateTool(DesignerToolArgs args)
		{
			if(Visible)
			{
				UpdateTabVisible();

				if(Designer != null && Designer.Document != null)
				{
					comboBox.Visible = Designer.Document.IsTemplate;

					if(args.Init || args.DocumentChanged)
					{
						UpdateControlList();
						UpdateSelectedObject();
					}

					if(args.Init || args.SelectionChange)
						UpdateSelectedObject();
				}
			}
		}

		/// <summary>
		/// The count checks assume the tabs left by Init: one tab means the bindings tab is
		/// missing, two means it is present.
		/// </summary>
		private void UpdateTabVisible()
		{
			if(Designer != null && Designer.Document != null)
			{
				if (Designer.Document.IsTemplate) // template
				{
					if (propertyGrid.PropertyTabs.Count == 1)
					{
						propertyGrid.PropertyTabs.AddTabType(typeof(Design.BindingsPropertyTab), PropertyTabScope.Static);
						propertyGrid.Update();
					}
				}
				else
				{
					if (propertyGrid.PropertyTabs.Count == 2)
						propertyGrid.PropertyTabs.RemoveTabType(typeof(Design.BindingsPropertyTab));
				}
			}
		}

		/// <summary>
		/// Replaces the grid's selected default tab type with the report tab and adds the bindings
		/// tab; UpdateTabVisible later removes the bindings tab for non-template documents.
		/// </summary>
		private void Init()
		{
			propertyGrid.PropertyTabs.RemoveTabType(propertyGrid.SelectedTab.GetType());
			propertyGrid.PropertyTabs.AddTabType(typeof(Design.ReportPropertyTab), PropertyTabScope.Static);
			propertyGrid.PropertyTabs.AddTabType(typeof(Design.BindingsPropertyTab), PropertyTabScope.Static);
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			Designer.UpdateView();
		}
		private void resetMenuItem_Click(object sender, System.EventArgs e)
		{
			propertyGrid.ResetSelectedProperty();
			Designer.InvalidateView();
		}

		private void descriptionMenuItem_Click(object sender, System.EventArgs e)
		{
			descriptionMenuItem.Checked = !descriptionMenuItem.Checked;
			propertyGrid.HelpVisible = descriptionMenuItem.Checked;
		}

		/// <summary>
		/// Reset is disabled for a multiple selection and for a property whose descriptor refuses
		/// CanResetValue, which includes every row of the bindings tab.
		/// </summary>
		private void propertyMenu_Popup(object sender, System.EventArgs e)
		{
			bool enabled = true;
			if (propertyGrid.SelectedObjects != null && propertyGrid.SelectedObjects.Length > 1)
				enabled = false;
			else
			if (propertyGrid.SelectedObject != null && propertyGrid.SelectedGridItem != null && propertyGrid.SelectedGridItem.PropertyDescriptor != null)
				if (!propertyGrid.SelectedGridItem.PropertyDescriptor.CanResetValue(propertyGrid.SelectedObject))
					enabled = false;

			resetMenuItem.Enabled = enabled;
		}

		/// <summary>
		/// Ignores changes made by code. A user pick selects the component at the same index in
		/// objects, which works because objects and the combo entries share order.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!updateFlag)
			{
				updateFlag = true;
				Designer.Selection.SelectedObject = (ReportComponent)objects[comboBox.SelectedIndex];
				updateFlag = false;
			}
		}

		private void DesignerPropertyGrid_VisibleChanged(object sender, System.EventArgs e)
		{
			// This fixes the bug when DesignerPropertyGrid is firstly displayed.
			// We need be able to update DesignerPropertyGrid BEFORE it get visible,
			// but after it get initialized. 
			if (Visible && Designer != null)
			{
				DesignerToolArgs args = new DesignerToolArgs();
				args.Init = true;
				args.SelectionChange = true;
				UpdateTool(args);
			}
		}
	}
}
