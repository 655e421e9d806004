/*
 * Tracks the designer's current selection of report controls, plus a non-control object that can
 * be selected on its own. The last control in the list is the main one: Main, Next and Prev
 * reorder the list to change it. MainSelection keeps only the controls that share the main
 * control's parent, and that subset is what SelectedObjects exposes and Move shifts. Mutating
 * calls raise Changed, except inside AddRange, which raises it once at the end. IsControllerPoint
 * hit-tests the eight resize handles on the selected controls' page bounds.
 */
using System;
using JalveVex.Reporting.DOM;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Designer{
	public class SelectionGroup
	{
		private ReportControlCollection selectedObjects = new ReportControlCollection();
		/// <summary>
		/// Holds a selected object that is not a ReportControl; Add and Clear reset it to null.
		/// </summary>
		private object selectedObject = null;
		public ReportControlCollection Selection
		{ 
			get {return selectedObjects;}
		}
		public bool IsEmpty
		{
			get{return selectedObjects.Count == 0;}
		}
		public bool IsSingle
		{
			get{return selectedObjects.Count == 1;}
		}
		public ReportControl Single
		{
			get
			{
				if(selectedObjects.Count == 1)
					return selectedObjects[0];
				else
					return null;
			}
		}
		public ReportControl Main
		{
			get
			{
				if(selectedObjects.Count == 0)
					return null;
				else
					return selectedObjects[selectedObjects.Count - 1];
			}
			set
			{
				// A control that is already selected moves to the end of the list and becomes main
				// without changing the set.
				if(selectedObjects.Contains(value))
				{
					selectedObjects.Remove(value);
					selectedObjects.Add(value);
				}
				else
					Add(value);
				RaiseSelectedChanged();
			}
		}
		public ReportControlCollection MainSelection
		{
			get
			{
				ReportControlCollection list = new ReportControlCollection();
				ReportControl main = Main;
				if(main != null)
					foreach(ReportControl a in selectedObjects)
					if(main.Parent==a.Parent)
					list.Add(a);
				return list;
			}
		}
		/// <summary>
		/// True only while AddRange runs, so that Add skips its own Changed event.
		/// </summary>
		private bool addRange = false;
		public VectorRect SelectionBounds
		{
			get
			{
				// Folds the page bounds together with the | operator, which unites, so the
				// result is the box enclosing every selected control.
				if(Selection.Count > 0)
				{
					VectorRect r = Main.PageBounds;
					foreach(ReportControl c in Selection)
						r |= c.PageBounds;
					return r;
				}
				else
					return new VectorRect(0,0,0,0);
			}
		}

		public object SelectedObject
		{
			get
			{
				// A selected control always takes precedence over the stored non-control object.
				if(Main != null)
					return Main;
				else
					return selectedObject;
			}
			set
			{
				// A control replaces the whole selection through Select. Any other value, null
				// included, clears the controls and is kept as the selected object.
				if(value is ReportControl)
					Select(value as ReportControl);
				else
				{
					Clear();
					selectedObject = value;
				}
			}
		}
		public object[] SelectedObjects
		{
			get
			{
				// MainSelection builds a new list on every access; the fallback is the single
				// SelectedObject, then an empty array.
				if(MainSelection.Count > 0)
				{
					object[] r = new object[MainSelection.Count];
					int i=0;
					foreach(object o in MainSelection)
						r[i++] = o;
					return r;
				}
				else
					if(SelectedObject != null)
					return new object[]{SelectedObject};
				else
					return new object[]{};
			}
		}
		public event EventHandler Changed;
		protected void RaiseSelectedChanged()
		{
			if( Changed != null )
				Changed( this, new EventArgs( ) );
		}
		public void Add(ReportControl control)
		{
			if(!selectedObjects.Contains(control))
			{
				selectedObjects.Add(control);
				selectedObject = null;
				if(!addRange)
					RaiseSelectedChanged();
			}
		}
		public void AddRange(ReportControl[] controls)
		{
			addRange = true;
			foreach(ReportControl c in controls)
				Add(c);
			addRange = false;
			RaiseSelectedChanged();
		}
		public void Remove(ReportControl control)
		{
			if(selectedObjects.Contains(control))
			{
				selectedObjects.Remove(control);
				RaiseSelectedChanged();
			}
		}
		internal void Next()
		{
			// Making the first control main moves it to the end, so [A,B,C] becomes [B,C,A] and A
			// is main.
			if(Selection.Count > 0)
				Main = Selection[0];
		}
		internal void Prev()
		{
			if(Selection.Count > 0)
			{
				// Rotates backward: [A,B,C] with main C becomes [C,A,B], so B is main.
				ReportControl c = Main;
				selectedObjects.RemoveAt(Selection.Count-1);
				selectedObjects.Insert(0,c);
				RaiseSelectedChanged();
			}
		}
		public void Clear()
		{
			if(!IsEmpty)
			{
				selectedObjects.Clear();
				selectedObject = null;
				RaiseSelectedChanged();
			}
		}
		public void Select(ReportControl control)
		{
			// An empty or multi-control selection has a null Single, so passing null then does
			// nothing; null only empties a one-control selection.
			if(Single != control)
			{
				selectedObjects.Clear();
				if(control != null) 
					selectedObjects.Add(control);
				RaiseSelectedChanged();
			}
		}
		public void Select(ReportControl control, bool xormode)
		{
			if(!xormode)
				Select(control);
			else
			{
				// In xor mode a null control is ignored, and any other control is toggled in or
				// out of the list.
				if(control == null) return;
				if(selectedObjects.Contains(control))
					selectedObjects.Remove(control);
				else
					selectedObjects.Add(control);
				RaiseSelectedChanged();
			}
		}
		public void Select(ReportControl[] controls)
		{
			// Replaces the whole selection without Add's duplicate check and leaves the
			// non-control object untouched.
			selectedObjects.Clear();
			selectedObjects.AddRange(controls);
			RaiseSelectedChanged();
		}
		public void Move(Vector mainPosition)
		{
			// Requires a main control. Its offset to the target is applied to every control in
			// MainSelection, so moving main from (10,10) to (15,12) shifts each of them by (5,2).
			Vector delta = mainPosition-Main.Location;
			foreach(ReportControl c in MainSelection)
				c.Location +=delta;
		}
		private bool TestControllerPoint(Vector v1, Vector v2, float rad)
		{
			// A square test in which both axis distances must be below rad; with rad 3, a point 2
			// right and 2 down is a hit.
			return Math.Abs(v1.X - v2.X) < rad && Math.Abs(v1.Y - v2.Y) < rad;
		}
		internal bool IsControllerPoint(Vector dest, out ReportControl c, out DragMode t,float rad)
		{
			foreach(ReportControl control in selectedObjects)
				if(!(control is Page))
			{
				VectorRect rect = control.PageBounds;
				Vector v = rect.BottomRight;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeBR;
					return true;
				}
				v = rect.BottomCenter;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeB;
					return true;
				}
				v = rect.BottomLeft;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeBL;
					return true;
				}
				v = rect.RightCenter;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeR;
					return true;
				}
				v = rect.LeftCenter;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeL;
					return true;
				}
				v = rect.TopRight;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeTR;
					return true;
				}
				v = rect.TopCenter;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeT;
					return true;
				}
				v = rect.TopLeft;
				if(TestControllerPoint(v, dest, rad))
				{
					c = control;
					t = DragMode.ReSizeTL;
					return true;
				}
			}
			t = DragMode.None;
			c = null;
			return false;
		}

	}
}
