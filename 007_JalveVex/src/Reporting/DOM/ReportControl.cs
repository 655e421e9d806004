/*
 * Base class for report controls. It holds layout, navigation and appearance properties, and finds
 * its Document, Page and render engine by walking up the Parent chain. Location and Size are both
 * views onto Bounds, so their changes go through the Bounds setter and its notification. For
 * rendering, Prepare raises Generate for user script and then fixes RenderHeight, while
 * PopulateProperties and RenderLocation copy values into a production control placed at the
 * engine's caret. A static list records the built-in control types once Register has run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using JalveVex.Basics.Drawing;
using JalveVex.Basics;
using JalveVex.Reporting.Rendering;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.View;
using System.Drawing.Design;

namespace JalveVex.Reporting.DOM
{
	[ToolboxItemFilter("ReportSharpShooter")]
	[NeedRegister()]
	public class ReportControl : ReportComponent
	{
		/// <summary>
		/// Shared list of control types, filled by Register or RegisterControlType; ArrayList.Add
		/// keeps duplicates.
		/// </summary>
		public static readonly ArrayList ControlTypes = new ArrayList();
		private static bool isRegistered = false;
		/// <summary>
		/// Stored rectangle; reads go through Bounds so subclasses can adjust it first.
		/// </summary>
		private VectorRect bounds;


		[Category("Layout")]
		[Browsable(false)]
		public virtual VectorRect Bounds 
		{ 
			get { 
				// Each read passes the stored rectangle through ReCalculateBounds and keeps the
				// result, so the field follows whatever a subclass derives.
				bounds = ReCalculateBounds(bounds);
				return bounds; 
			} 
			set {
				// Notification fires only on a real change, so assigning an equal rectangle raises
				// nothing.
				if (bounds != value)
				{
					bounds = value;
					RaisePropertyChanged("Bounds");
				}
			} 
		}

		[Stored(StoredModes.Value)]
		[ReportBindable()]
		[Category("Layout")]
		public Vector Location
		{
			// Location has no field of its own; it is the top-left of the recalculated Bounds.
			get { return Bounds.Location; }
			set
			{
				if (value != Bounds.Location)
				{
					// Rebuilds the rectangle with the current Size, so moving keeps the size; the
					// Bounds event is raised before the Location event.
					Bounds = new VectorRect(value, Size);
					RaisePropertyChanged("Location");
				}
			}
		}

		[ReportBindable()]
		[Category("Layout")]
		[Stored(StoredModes.Value)]
		public Vector Size
		{
			get { return Bounds.Size; }
			set
			{
				if (value != Bounds.Size)
				{
					// Resizing keeps the current Location, and the new rectangle goes through the
					// Bounds setter.
					Bounds = new RectangleF(Location, value);
				}
			}
		}

		[Browsable(false)]
		public Vector PageLocation
		{
			// Adds each ReportControl ancestor's page position recursively. Example: a control at
			// (10,5) inside a parent control whose PageLocation is (0,100) gets (10,105). A parent
			// of any other kind ends the chain.
			get { return (Parent == null || !(Parent is ReportControl)) ?
						  Location : Location + ((ReportControl)Parent).PageLocation; }
			set
			{
				// PageLocation minus Location is the parents' accumulated offset, and subtracting
				// it from the wanted page position gives the local Location. Example: offset
				// (0,100) and target (10,150) give Location (10,50).
				Location = -(this.PageLocation - Location) + value;
			}
		}
		[Browsable(false)]
		public VectorRect PageBounds
		{
			get { return new VectorRect(this.PageLocation, Size); }
			set
			{
				// Location is set before Size, and both pass through Bounds.
				this.PageLocation = value.Location;
				Size = value.Size;
			}
		}

		private string bookmark = string.Empty;
		/// <summary>
		/// Odkaz na záložku definující vnitřní hyperlink.
		/// </summary>
		[Stored(StoredModes.Value)]
		[Category("Navigation")]
		[ReportBindable()]
		[DefaultValue("")]
		public string Bookmark
		{
			get { return bookmark; }
			set { bookmark = value; }
		} // Bookmark

		private string hyperlink = string.Empty;
		/// <summary>
		/// Odkaz definující hyperlink.
		/// </summary>
		[Category("Navigation")]
		[Stored(StoredModes.Value)]
		[ReportBindable()]
		[DefaultValue("")]
		public string Hyperlink
		{
			get { return hyperlink; }
			set { hyperlink = value; }
		} // Hyperlink

		private string toolTip = string.Empty;
		/// <summary>
		/// ToolTip
		/// </summary>
		[Category("Appearance")]
		[ReportBindable()]
		[DefaultValue("")]
		[Stored(StoredModes.Value)]
		public string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value; }
		} // ToolTip


		private string tag = string.Empty;
		/// <summary>
		/// Uživatelská hodnota
		/// </summary>
		[Category("Data")]
		[DefaultValue("")]
		[Stored(StoredModes.Value)]
		[ReportBindable()]
		public string Tag
		{
			get { return tag; }
			set { tag = value; }
		} // Tag



		[Browsable(false)]
		public ReportComponent Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		[Browsable(false)]
		public Document Document
		{
			get
			{
				// Climbs through ReportControl parents until a Document is found; a parent of any
				// other kind, or no parent, yields null.
				if(parent == null)
					return null;
				else if (parent is Document)
					return parent as Document;
				else if (parent is ReportControl)
					return (parent as ReportControl).Document;
				else return null;
			}
		}

		[Browsable(false)]
		public Page Page
		{
			get
			{
				// Same climb as Document, stopping at the first Page.
				if(parent == null)
					return null;
				else if (parent is Page)
					return parent as Page;
				else if (parent is ReportControl)
					return (parent as ReportControl).Page;
				else return null;
			}
		}

		[Browsable(false)]
		public RenderEngine Engine
		{
			get 
			{
				// Unlike Document and Page, this throws instead of returning null when the control
				// has no document or the document has no engine. OnGenerate's error path and
				// RenderLocation therefore need an attached engine.
				RenderEngine result = Document == null ? null : Document.Engine;
				if (result == null)
					throw new InvalidOperationException("Engine is not available in current state");
				return result;
			}
		}

		private string styleName = string.Empty;
		[Stored(StoredModes.Value)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(JalveVex.Reporting.DOM.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ReportBindable()]
		[Category("Appearance")]
		public string StyleName
		{
			// An empty local name falls back to the parent control's effective name, so styles are
			// inherited down the tree.
			get { if(styleName == string.Empty && Parent !=null && Parent is ReportControl) return ((ReportControl)Parent).StyleName;
				else return styleName; }
			set 
			{ 
				styleName = value;
			}
		}
		/// <summary>
		/// Looked up by name through reflection, as in Atom.Clone and by the component model. It
		/// checks only the local field, so an inherited name counts as unset.
		/// </summary>
		public bool ShouldSerializeStyleName()
		{
			return styleName != string.Empty;
		}
		public void ResetStyleName()
		{
			// Clearing the local name restores inheritance from the parent.
			styleName = string.Empty;
		}


		private bool visible = true;
		[ReportBindable()]
		[Category("Render")]
		[Stored(StoredModes.Value)]
		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// Height used for the current render, set by CalculateRenderHeight during Prepare; it
		/// stays zero until then.
		/// </summary>
		private float renderHeight = 0;
		/// <summary>
		/// Výška vytvořená při renderování
		/// </summary>
		[Browsable(false)]
		public float RenderHeight
		{
			get { return renderHeight; }
			set { renderHeight = value; }
		}

		/// <summary>
		/// Created with the control and exposed without a setter, so callers change its contents
		/// rather than replace it.
		/// </summary>
		private ReportDataBindingCollection dataBindings = new ReportDataBindingCollection();

		[System.ComponentModel.Browsable(false)]
		[Category("Data")]
		[Stored(StoredModes.Entity)]
		public ReportDataBindingCollection DataBindings
		{
			get { return dataBindings; }
		}

		private string generateScript = string.Empty;
		[Category("Script")]
		[DefaultValue("")]
		[Stored(StoredModes.Value)]
		[Editor(typeof(JalveVex.Reporting.DOM.Design.ScriptEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string GenerateScript
		{
			get { return generateScript; }
			set { generateScript = value; }
		}

		private EventHandler GenerateDelegate;

		public event EventHandler Generate {
			add {
				GenerateDelegate = (EventHandler)System.Delegate.Combine(GenerateDelegate, value);
			}
			remove {
				GenerateDelegate = (EventHandler)System.Delegate.Remove(GenerateDelegate, value);
			}
		} // Generate

		/// <summary>
		/// Raises the Generate event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnGenerate(EventArgs e)
		{
			// Handlers run inside a try. A failing script is wrapped with this control and its
			// Name and passed to the engine's handler instead of propagating.
			if (GenerateDelegate != null)
			{
				try
				{
					GenerateDelegate(this, e);
				}
				catch (Exception exc)
				{
					this.Engine.Handle(new ReportControlException(this, "User script failed in " + Name, exc));
				}
			}
		} // OnGenerate()
		protected void RaiseGenerate()
		{
			OnGenerate(EventArgs.Empty);
		} // RaiseGenerate()

		public override void GetScripts(ScriptInfoCollection scripts)
		{
			base.GetScripts(scripts);
			// An entry is added when there is Generate script text or at least one data binding. A
			// bound control with no script therefore still gets a Generate entry, with empty
			// ScriptText.
			if(generateScript != string.Empty || dataBindings.Count != 0)
			{
				ScriptInfo script = new ScriptInfo();
				script.Control = this;
				script.EventArgType = typeof(EventArgs);
				script.EventDelegateType = typeof(EventHandler);
				script.EventName = "Generate";
				script.ScriptText = generateScript;
				script.Bindings = dataBindings;
				scripts.Add(script);
			}
		}

		public virtual void InitNew()
		{
		}

		public virtual bool FindText(string pattern, FindTextOptions options)
		{
			return false;
		}

		protected Style GetStyle()
		{
			// Resolves the effective, possibly inherited, StyleName in the document's style sheet;
			// null when there is no document or no sheet.
			if (Document == null ||
				Document.StyleSheet == null)
				return null;

			return Document.StyleSheet.Styles[StyleName];
		}

		public void Paint(PaintArguments args)
		{
			// Subclass drawing comes first, and the gray corner marks are drawn over it when
			// ShowBounds is set.
			OnPaint(args);

			if (args.ShowBounds)
			{
				PaintBounds(args.Graphics);
			}
		}
		private void PaintBounds(Graphics g)
		{
			// Marks are drawn from (0,0), so they fall on the control only when the graphics
			// origin is already at its top-left. Each corner gets two ticks of up to 20 units,
			// capped at a third of the side. Example: a 30 by 90 control gets horizontal ticks of
			// 10 and vertical ticks of 20.
			VectorRect b = new VectorRect(0, 0, Bounds.Width, Bounds.Height);
			Pen p = Pens.Gray;

			Vector v = new Vector(0, Math.Min(20, b.Height / 3));
			Vector h = new Vector(Math.Min(20, b.Width / 3), 0);

			g.DrawLine(p, b.TopLeft, b.TopLeft + h);
			g.DrawLine(p, b.TopLeft, b.TopLeft + v);

			g.DrawLine(p, b.BottomLeft, b.BottomLeft + h);
			g.DrawLine(p, b.BottomLeft, b.BottomLeft - v);

			g.DrawLine(p, b.TopRight, b.TopRight - h);
			g.DrawLine(p, b.TopRight, b.TopRight + v);

			g.DrawLine(p, b.BottomRight, b.BottomRight - h);
			g.DrawLine(p, b.BottomRight, b.BottomRight - v);

		}

		protected virtual void OnPaint(PaintArguments args)
		{
		}

		protected virtual VectorRect ReCalculateBounds(VectorRect currentBounds)
		{
			// Hook called on every Bounds read; the default returns the rectangle unchanged.
			return currentBounds;
		}



		public virtual ReportControl ControlAt(PointF point)
		{
			// Tests the point against Bounds; the base version checks only this control.
			if(Bounds.Contains(point))
				return this;
			else return null;
		}

		/// <summary>
		/// Vrací tuto componentu případně pokud to sama nebude, tak to víc hledá
		/// </summary>
		/// <param name="controlName"></param>
		/// <returns></returns>
		public virtual ReportControl ControlByName(string controlName)
		{
			// Exact, case-sensitive comparison with Name; the base version never looks further.
			if(Name == controlName)
				return this;
			else return null;
		}

		private ReportComponent parent;

		protected virtual void PopulateProperties(ReportControl production)
		{
			// StyleName is read through its getter, so an inherited name becomes an explicit one
			// on the production copy.
			production.Name = Name;

			production.Bookmark = Bookmark;
			production.Hyperlink = Hyperlink;
			production.ToolTip = ToolTip;

			production.StyleName = StyleName;
			production.Tag = Tag;
		}
		protected virtual void RenderLocation(ReportControl production)
		{
			// The copy is placed at the template offset shifted by the caret, and its height is
			// this render's height rather than the designed one. Example: Location (5,0), caret
			// (0,200) and RenderHeight 40 give Location (5,200) and height 40.
			production.Location = Location + Engine.Caret;
			production.Size = new Vector(Size.Width, RenderHeight);
		}

		/// <summary>
		/// Převede typ value na typ destionationType (pokud je to možné)
		/// </summary>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		private object ConvertType(object value, Type destinationType)
		{
			if (value.GetType().IsSubclassOf(destinationType) ||
				value.GetType() == destinationType)
				return value;
			else
			{
				object result;

				TypeConverter conv = TypeDescriptor.GetConverter(value.GetType());
				if (conv != null && conv.CanConvertTo(destinationType))
					return conv.ConvertTo(value, destinationType);

				if(value is IConvertible)
				{
					result = Convert.ChangeType(value, destinationType);
					if (result.GetType().IsSubclassOf(destinationType) ||
						result.GetType() == destinationType)
						return result;
				}
				return null;
			}
		}
		private object FindFirstObject(string objectName,RenderEngine engine)
		{
			if(objectName == "engine")
				return engine;
			
			ReportComponent c = engine.TemplatePage.ControlByName(objectName);
			if(c != null && c is IDataBand)
			{
				return (c as IDataBand).DataItem;
			}
		
			object dataObj = engine.Objects[objectName];
			if(dataObj != null)
				return dataObj;

			return null;
		}
	
	
		public virtual void Render()
		{
		}
		public virtual void Prepare()
		{
			// Generate handlers run before the height is fixed, so changes a script makes to Size
			// reach RenderHeight.
			RaiseGenerate();
			CalculateRenderHeight();
		}

		protected virtual void CalculateRenderHeight()
		{
			// The default takes the designed height unchanged.
			renderHeight = Size.Height;
		}

		/// <summary>
		/// přepočte prerenderHeight v závislosti na renderHeight parent componenty
		/// </summary>
		/// <param name="parentRenderHeight"></param>
		public virtual void GrowRenderHeight(float parentRenderHeight)
		{
		}

		public virtual bool IsValidParent(ReportControl c)
		{
			return true;
		}
		public virtual IContainerControl FindParent(ReportControl c)
		{
			return null;
		}

		public void MoveForward()
		{
			// Reordering needs a parent that is an IContainerControl; otherwise the call does
			// nothing.
			if (this.Parent == null || !(this.Parent is IContainerControl))
				return ;

			IContainerControl container = (IContainerControl)this.Parent;
			int i = container.Controls.IndexOf(this);
			if (i >= container.Controls.Count - 1)
				return;

			// After removal the next sibling slides to index i, so inserting at i+1 places this
			// control after it; a control that is already last is left alone.
			container.Controls.Remove(this);
			container.Controls.Insert(i + 1, this);
		}
		public void MoveBackward()
		{
			if (this.Parent == null ||!(this.Parent is IContainerControl))
				return ;

			IContainerControl container = (IContainerControl)this.Parent;
			int i = container.Controls.IndexOf(this);
			if (i <= 0)
				return;

			// After removal the previous sibling is still at i-1, so inserting there places this
			// control before it; index 0 or a missing control (-1) stops early.
			container.Controls.Remove(this);
			container.Controls.Insert(i - 1, this);
		}
		public void PutToBack()
		{
			if (this.Parent == null ||!(this.Parent is IContainerControl))
				return ;
			IContainerControl container = (IContainerControl)this.Parent;
			int i = container.Controls.IndexOf(this);
			// A control that is already first, or not found (IndexOf gives -1), is left in place.
			if (i <= 0)
				return;

			container.Controls.Remove(this);
			container.Controls.Insert(0, this);
		}
		public void BringToFront()
		{
			if (this.Parent == null || !(this.Parent is IContainerControl))
				return ;

			IContainerControl container = (IContainerControl)this.Parent;
			int i = container.Controls.IndexOf(this);
			// The count is taken before removal, so sc-1 is the length of the shortened list and
			// Insert appends at the end.
			int sc = container.Controls.Count;
			if (i >= sc - 1)
				return;

			container.Controls.Remove(this);
			container.Controls.Insert(sc - 1, this);
		}

		public static void RegisterControlType(Type ControlType)
		{
			// Appends without checking for an existing entry.
			ControlTypes.Add(ControlType);
		}


		public static void Register()
		{
			// The built-in control and band types are added on the first call only; isRegistered
			// is set after the list is complete.
			if (!isRegistered)
			{
				RegisterControlType(typeof(TextBox));
				RegisterControlType(typeof(Picture));
				RegisterControlType(typeof(Shape));
				RegisterControlType(typeof(ZipCode));
				RegisterControlType(typeof(BarCode));
				RegisterControlType(typeof(RichText));
				RegisterControlType(typeof(WinFormsControl));
				
				RegisterControlType(typeof(PageHeader));
				RegisterControlType(typeof(DataBand));
				RegisterControlType(typeof(Header));
				RegisterControlType(typeof(GroupHeader));
				RegisterControlType(typeof(Detail));
				RegisterControlType(typeof(GroupFooter));
				RegisterControlType(typeof(Footer));
				RegisterControlType(typeof(PageFooter));
				RegisterControlType(typeof(PageOverlay));
				RegisterControlType(typeof(CrossBand));

				isRegistered = true;
			}
		}
	} // class ReportControl
} // namespace
