/*
 * Shows a toolbar with one toggle button per report control type, and clicking a button switches
 * the designer into AddMouseMode for that type. Section types are listed only while the designer's
 * document is a template, and the list is rebuilt whenever that flag changes. UpdateView enables
 * the buttons only when a document is open and keeps the pushed button in step with the current
 * mouse mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Designer
{
	[ToolboxBitmap(typeof(DesignerToolBox))]
	public class DesignerToolBox : DesignerToolControl
	{
		private System.Windows.Forms.ImageList controlsImageList;
		private System.Windows.Forms.ToolBar objectsToolBar;
		private System.ComponentModel.IContainer components;

		private Type controlType = null;
		/// <summary>
		/// Starts true, so the list built in the constructor includes section types until the first
		/// init update reports a non-template document.
		/// </summary>
		bool sectionIncluded = true;

		//----------------------------------------------------------------------

		public DesignerToolBox()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.controlsImageList = new System.Windows.Forms.ImageList(this.components);
			this.objectsToolBar = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// controlsImageList
			// 
			this.controlsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.controlsImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.controlsImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// objectsToolBar
			// 
			this.objectsToolBar.Divider = false;
			this.objectsToolBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.objectsToolBar.DropDownArrows = true;
			this.objectsToolBar.ImageList = this.controlsImageList;
			this.objectsToolBar.Location = new System.Drawing.Point(0, 0);
			this.objectsToolBar.Name = "objectsToolBar";
			this.objectsToolBar.ShowToolTips = true;
			this.objectsToolBar.Size = new System.Drawing.Size(39, 304);
			this.objectsToolBar.TabIndex = 0;
			this.objectsToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.objectsToolBar_ButtonClick);
			// 
			// DesignerToolBox
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.objectsToolBar});
			this.Name = "DesignerToolBox";
			this.Size = new System.Drawing.Size(40, 304);
			this.ResumeLayout(false);

		}
		#endregion

		//----------------------------------------------------------------------
		public override void UpdateTool(DesignerToolArgs args)
		{
			// Reads Designer.Document, so an init update needs a designer with an open document.
			if (args.Init)
				TestUpdateControlList();

			if (args.UpdateView)
				UpdateView();
		}

		private void UpdateView()
		{
			bool newState = (true && Designer != null && Designer.Document != null);
			foreach (ToolBarButton b in objectsToolBar.Buttons)
				b.Enabled = newState;

			//---------------------------------------------------------------------
			if (newState)
			{
				// The check is for the exact type, so subclasses such as DragMouseMode also clear
				// the selection and leave every button raised.
				if (Designer.MouseMode.GetType() != typeof(AddMouseMode))
					controlType = null;

				foreach (ToolBarButton b in objectsToolBar.Buttons)
				{
					bool newState1 = (controlType == (Type)b.Tag);
					if (b.Pushed != newState1)
						b.Pushed = newState1;
				}
			}
		}

		private void Init()
		{
			InitControlList();
		}

		private void TestUpdateControlList()
		{
			if (sectionIncluded != Designer.Document.IsTemplate)
			{
				sectionIncluded = Designer.Document.IsTemplate;
				InitControlList();
			}
		}

		private void InitControlList()
		{
			objectsToolBar.DropDownArrows = false;
			objectsToolBar.Appearance = ToolBarAppearance.Flat;

			int res = 0;
			// Existing buttons are cleared before the rebuild. Each button's Tag holds its control
			// Type, which UpdateView and the click handler read back.
			objectsToolBar.Buttons.Clear();
			foreach (Type type in ReportControl.ControlTypes)
			{
				if (sectionIncluded || !type.IsSubclassOf(typeof(Section)))
				{

					int imageIndex = 0;
					object[] os = type.GetCustomAttributes(typeof(ToolboxBitmapAttribute), true);
					if (os.Length > 0)
					{
						ToolboxBitmapAttribute at = (ToolboxBitmapAttribute)os[0];
						// When present, an embedded bitmap resource named after the type's full
						// name replaces the attribute's image. Fuchsia pixels are treated as
						// transparent when the image is added. Types without the attribute or
						// without an image fall back to image index 0.
						Image image = at.GetImage(type);
						System.IO.Stream s = type.Assembly.GetManifestResourceStream(@"JalviRia." + type.FullName + ".bmp");
						if (s != null)
							image = new Bitmap(s);
						if (image != null)
							imageIndex = controlsImageList.Images.Add(image, Color.Fuchsia);
					}
					ToolBarButton b = new ToolBarButton();
					b.Style = ToolBarButtonStyle.ToggleButton;
					b.ImageIndex = imageIndex;
					b.Tag = type;
					b.ToolTipText = type.Name;
					objectsToolBar.Buttons.Add(b);
					res++;
				}
			}
			UpdateView();
		}

		private void objectsToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			this.controlType = (Type) e.Button.Tag;
			Designer.MouseMode = new AddMouseMode(controlType);
			Designer.UpdateView();
		}
	}
}
