// Stand-in for DevExpress.XtraEditors (a grid and editor library that can't be had): the repository items that hold
// an editor's settings and the button editor, built from a TextBox and Buttons. Only what the client calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The look of an editor.</summary>
	public class AppearanceObject
	{
		private Color backColor = Color.Empty;
		internal event EventHandler Changed;

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; if (Changed != null) Changed(this, EventArgs.Empty); }
		}
	}

	/// <summary>The settings of an editor, shared by the editor and the grid cells that use it.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool allowFocused = true;
		private bool autoHeight = true;
		private bool readOnly;
		private bool enabled = true;
		private Enum borderStyle = BorderStyles.Default;
		private readonly AppearanceObject style = new AppearanceObject();
		private int lockCount;

		internal event EventHandler PropertiesChanged;

		public RepositoryItem()
		{
			style.Changed += delegate { OnPropertiesChanged(); };
		}

		/// <summary>
		/// AllowFocused and AutoHeight are only stored; ButtonEdit reads neither, so focus and
		/// height don't follow them as they do in DevExpress.
		/// </summary>
		public bool AllowFocused { get { return allowFocused; } set { allowFocused = value; } }
		public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; OnPropertiesChanged(); } }
		public AppearanceObject Style { get { return style; } }

		/// <summary>
		/// The border, by the name of its style (BorderStyles or an enum with the same names).
		/// </summary>
		public Enum BorderStyle { get { return borderStyle; } set { borderStyle = value; OnPropertiesChanged(); } }

		internal System.Windows.Forms.BorderStyle WinBorderStyle
		{
			get
			{
				// Styles are matched by name onto the three WinForms borders, so every flat style
				// draws a single line and Default or Style3D draws 3D, where DevExpress paints
				// each style its own way.
				string name = borderStyle == null ? "Default" : borderStyle.ToString();
				switch (name)
				{
					case "NoBorder": return System.Windows.Forms.BorderStyle.None;
					case "Simple":
					case "Flat":
					case "HotFlat":
					case "UltraFlat":
					case "Office2003": return System.Windows.Forms.BorderStyle.FixedSingle;
					default: return System.Windows.Forms.BorderStyle.Fixed3D;
				}
			}
		}

		public void BeginInit() { lockCount++; }
		public void EndInit() { if (lockCount > 0) lockCount--; OnPropertiesChanged(); }

		protected void OnPropertiesChanged()
		{
			if (lockCount == 0 && PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>Settings of a text editor.</summary>
	public class RepositoryItemTextEdit : RepositoryItem
	{
	}

	/// <summary>Settings of a button editor: its buttons and whether its text box is shown.</summary>
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private TextEditStyles textEditStyle = TextEditStyles.Standard;

		public RepositoryItemButtonEdit()
		{
			buttons.Changed += delegate { OnPropertiesChanged(); };
		}

		public EditorButtonCollection Buttons { get { return buttons; } }
		public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
	}

	/// <summary>A list of repository items kept outside a grid.</summary>
	public class PersistentRepository : Component
	{
		private readonly System.Collections.Generic.List<RepositoryItem> items = new System.Collections.Generic.List<RepositoryItem>();
		public RepositoryItemCollection Items { get { return new RepositoryItemCollection(items); } }
	}

	public class RepositoryItemCollection
	{
		private readonly System.Collections.Generic.List<RepositoryItem> items;
		internal RepositoryItemCollection(System.Collections.Generic.List<RepositoryItem> items) { this.items = items; }
		public void AddRange(RepositoryItem[] range) { items.AddRange(range); }
		public int Count { get { return items.Count; } }
		public RepositoryItem this[int index] { get { return items[index]; } }
	}
}

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A text box with buttons beside it (ButtonClick). With TextEditStyles.HideTextEditor the text is shown read-only.
	/// </summary>
	public class ButtonEdit : UserControl
	{
		private readonly TextBox textBox = new TextBox();
		private readonly Panel buttonPanel = new Panel();
		private readonly RepositoryItemButtonEdit properties = new RepositoryItemButtonEdit();
		private ButtonPressedEventHandler buttonClick;

		public ButtonEdit()
		{
			textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBox.Dock = DockStyle.Fill;
			textBox.TextChanged += delegate(object s, EventArgs e) { OnTextChanged(e); };
			textBox.ContextMenuStrip = vytvorKontextoveMenu();
			buttonPanel.Dock = DockStyle.Right;
			buttonPanel.Width = 0;
			Controls.Add(textBox);
			Controls.Add(buttonPanel);
			base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			BackColor = SystemColors.Window;
			properties.PropertiesChanged += delegate { aplikujProperties(); };
			aplikujProperties();
		}

		public RepositoryItemButtonEdit Properties { get { return properties; } }

		public event ButtonPressedEventHandler ButtonClick
		{
			add { buttonClick += value; }
			remove { buttonClick -= value; }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; if (textBox != null) textBox.BackColor = value; }
		}

		/// <summary>Presses the button as if clicked.</summary>
		public void PerformClick(EditorButton button)
		{
			OnClickButton(button);
		}

		protected virtual void OnClickButton(EditorButton button)
		{
			if (buttonClick != null) buttonClick(this, new ButtonPressedEventArgs(button));
		}

		private ContextMenuStrip vytvorKontextoveMenu()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Opening += delegate
			{
				menu.Items.Clear();
				menu.Items.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuUndo), null, delegate { textBox.Undo(); }).Enabled = textBox.CanUndo && !textBox.ReadOnly;
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuCut), null, delegate { textBox.Cut(); }).Enabled = !textBox.ReadOnly;
				menu.Items.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuCopy), null, delegate { textBox.Copy(); });
				menu.Items.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuPaste), null, delegate { textBox.Paste(); }).Enabled = !textBox.ReadOnly;
				menu.Items.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuDelete), null, delegate { textBox.SelectedText = ""; }).Enabled = !textBox.ReadOnly;
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuSelectAll), null, delegate { textBox.SelectAll(); });
			};
			return menu;
		}

		private void aplikujProperties()
		{
			base.BorderStyle = properties.WinBorderStyle;
			// DisableTextEditor and HideTextEditor both just make the text read-only here; in
			// DevExpress, HideTextEditor hides the text box and leaves only the buttons.
			textBox.ReadOnly = properties.ReadOnly || properties.TextEditStyle != TextEditStyles.Standard;
			textBox.Enabled = properties.Enabled;
			if (!properties.Style.BackColor.IsEmpty) BackColor = properties.Style.BackColor;

			buttonPanel.Controls.Clear();
			int width = 0;
			for (int i = properties.Buttons.Count - 1; i >= 0; i--)
			{
				EditorButton eb = properties.Buttons[i];
				if (!eb.Visible) continue;
				Button b = new Button();
				b.Text = eb.Caption;
				b.Width = 22;
				b.Dock = DockStyle.Left;
				b.Enabled = eb.Enabled && properties.Enabled;
				b.FlatStyle = FlatStyle.System;
				b.TabStop = false;
				b.Click += delegate { OnClickButton(eb); };
				buttonPanel.Controls.Add(b);
				width += b.Width;
			}
			buttonPanel.Width = width;
		}
	}
}
