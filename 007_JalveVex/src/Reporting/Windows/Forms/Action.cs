/*
 * Represents one user command bound to any number of WinForms toolbar buttons and menu items, and
 * keeps their text, tooltip, shortcut and their enabled, visible and checked states in step with
 * its own properties. Clicking a bound menu item, or a bound button through its toolbar's
 * ButtonClick event, runs ExecuteAction. ExecuteAction raises Executing first and lets a handler
 * stop Execute by setting Handled. Setting Enabled, Visible or Checked to a new value updates
 * every bound control at once; changes to Text, ToolTip, ShowTextInToolBar and Shortcut reach the
 * controls only at the next update.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace JalveVex.Reporting.Windows.Forms
{
	public class Action
	{
		/// <summary>
		/// Bound controls; only ToolBarButton and MenuItem objects are updated or wired to click
		/// handlers, and any other object added here is ignored.
		/// </summary>
		private ArrayList controls = new ArrayList();
		private string name = string.Empty;
		private string text = string.Empty;
		private string toolTip = string.Empty;
		private bool showTextInToolBar = false;
		private bool enabled = true;
		private bool visible = true;
		private bool _checked = false;
		private Shortcut shortcut = Shortcut.None;

		public delegate void ExecutingEventHandler(object sender, ExecutingEventArgs e);

		public event ExecutingEventHandler Executing;
		public event EventHandler Execute;

		public Action()
		{
		}

		public Action(ActionCollection collection, string name, string text, string toolTip, bool showTextInToolBar, EventHandler execute)
			: this(collection, name, text, toolTip, showTextInToolBar, execute, Shortcut.None)
		{
		}

		public Action(ActionCollection collection, string name, string text, string toolTip, bool showTextInToolBar, EventHandler execute, Shortcut shortcut)
		{
			// The action adds itself to the given collection before its fields are set.
			collection.Add(this);
			this.name = name;
			this.text = text;
			this.toolTip = toolTip;
			this.showTextInToolBar = showTextInToolBar;
			Execute += execute;
			this.shortcut = shortcut;
		}

		public void BindControl(object control)
		{
			controls.Add(control);
			if (control is ToolBarButton)
			{
				ToolBarButton button = control as ToolBarButton;
				// The button must already be on a toolbar, because the handler is attached to its
				// Parent's ButtonClick; ToolBarClick then keeps only clicks on bound buttons.
				button.Parent.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarClick);
			}
			if (control is MenuItem)
			{
				MenuItem menuItem = control as MenuItem;
				menuItem.Click += new EventHandler(ControlClick);
			}
			UpdateControls();
		}

		public void UnbindControl(object control)
		{
			controls.Remove(control);
			if (control is ToolBarButton)
			{
				ToolBarButton button = control as ToolBarButton;
				// Removing an equal delegate, with the same target and method, detaches the
				// handler added in BindControl.
				button.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(ToolBarClick);
			}
			if (control is MenuItem)
			{
				MenuItem menuItem = control as MenuItem;
				menuItem.Click -= new EventHandler(ControlClick);
			}
			UpdateControls();
		}

		private void ControlClick(object sender, EventArgs e)
		{
			ExecuteAction();
		}

		private void ToolBarClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Clicks on unbound buttons of the same toolbar are ignored.
			if (controls.Contains(e.Button))
				ExecuteAction();
		}

		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		public string Text
		{
			get {return text;}
			set {text = value;}
		}

		public string ToolTip
		{
			get {return toolTip;}
			set {toolTip = value;}
		}

		public bool ShowTextInToolBar
		{
			get {return showTextInToolBar;}
			set {showTextInToolBar = value;}
		}

		public bool Enabled
		{
			get {return enabled;}
			set
			{
				// The controls are refreshed only when the value actually changes.
				if (enabled != value)
				{
					enabled = value;
					UpdateControls();
				}
			}
		}

		public bool Visible
		{
			get {return visible;}
			set
			{
				if (visible != value)
				{
					visible = value;
					UpdateControls();
				}
			}
		}

		public bool Checked
		{
			get {return _checked;}
			set
			{
				if (_checked != value)
				{
					_checked = value;
					UpdateControls();
				}
			}
		}

		public Shortcut Shortcut
		{
			get {return shortcut;}
			set {shortcut = value;}
		}

		public void ExecuteAction()
		{
			ExecutingEventArgs args = new ExecutingEventArgs();
			if (Executing != null)
				Executing(this, args);
			// Execute is skipped if any Executing handler set Handled; with no Executing handlers,
			// every subscriber to Execute runs.
			if (Execute != null && !args.Handled)
				Execute(this, EventArgs.Empty);
		}

		private string ShortcutText(Shortcut value)
		{
			// Puts a plus after a leading Ctrl or Alt, so CtrlS becomes Ctrl+S and AltF4 becomes
			// Alt+F4; names without those prefixes, such as F5, stay unchanged.
			string result = value.ToString();
			if (result.StartsWith("Ctrl"))
				result = result.Insert(4, "+");
			else if (result.StartsWith("Alt"))
				result = result.Insert(3, "+");
			return result;
		}

		private void UpdateControls()
		{
			foreach(object control in controls)
			{
				if (control is ToolBarButton)
				{
					ToolBarButton button = control as ToolBarButton;
					button.Pushed = Checked;
					button.Visible = Visible;
					button.Enabled = Enabled;
					button.ToolTipText = ToolTip;
					// Button text is set only while ShowTextInToolBar is true; turning it off
					// later leaves the old text on the button.
					if (ShowTextInToolBar)
						button.Text = Text;
					button.ToolTipText = ToolTip;
					// The shortcut is appended to the tooltip, giving for example Save Ctrl+S.
					if (Shortcut != Shortcut.None)
						button.ToolTipText = button.ToolTipText + " " + ShortcutText(Shortcut);
				}
				if (control is MenuItem)
				{
					// Any exception while updating a menu item is swallowed, so the remaining
					// controls are still updated.
					try
					{
						MenuItem menuItem = control as MenuItem;
						menuItem.Text = Text;
						menuItem.Visible = Visible;
						menuItem.Enabled = Enabled;
						menuItem.Checked = Checked;
						menuItem.Shortcut = Shortcut;
					}
					catch
					{
					}
				}
			}
		}
	}
}
