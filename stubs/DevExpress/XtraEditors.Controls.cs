// Stand-in for DevExpress.XtraEditors.Controls (a grid and editor library that can't be had): localizer, border and
// edit styles, editor buttons. Only what the client calls.
using System;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>Ids of the editors' texts.</summary>
	public enum StringId
	{
		/// <summary>
		/// The DevExpress enum has further ids; only these are listed here.
		/// </summary>
		None, BaseListBoxControl_CalcSelectedTextEmpty, BaseListBoxControl_CalcSelectedTextPicture, BaseListBoxControl_CheckAllText,
		BaseListBoxControl_InvertCheckText, BaseListBoxControl_SelectedItemsCount_NotValid, BaseListBoxControl_UncheckAllText,
		CalcBackspace, CalcClear, CalcClearEntry, CalcError, CalcMemoryAdd, CalcMemoryClear, CalcMemoryRestore, CalcMemoryStore, CalcSqrt,
		ControlNaviagator_ButtonHint_Append, ControlNaviagator_ButtonHint_Cancel, ControlNaviagator_ButtonHint_CancelEdit,
		ControlNaviagator_ButtonHint_Edit, ControlNaviagator_ButtonHint_EndEdit, ControlNaviagator_ButtonHint_First,
		ControlNaviagator_ButtonHint_Last, ControlNaviagator_ButtonHint_Next, ControlNaviagator_ButtonHint_NextPage,
		ControlNaviagator_ButtonHint_OK, ControlNaviagator_ButtonHint_Prev, ControlNaviagator_ButtonHint_PrevPage,
		ControlNaviagator_ButtonHint_Remove, DataNavigator_Record_ToolTipFormat, DateEdit_Clear, DateEdit_Today, EditValueIsNullString,
		LookUpEditValueIsNotValid, MessageBoxDefaultCaption_Error, MessageBoxDefaultCaption_InvalidValue, OpenFileDialogTitle,
		PictureEditAllPictureFilter, PictureEditCopy, PictureEditCut, PictureEditDelete, PictureEditLoad, PictureEditNoData,
		PictureEditOpenError, PictureEditPaste, PictureEditPictureFilter, PictureEditSave, PictureEditThePictureUnknownFormat,
		PictureEditWrongFormat, SaveFileDialogTitle, TextEditIncompleteValue, TextEditMenuCopy, TextEditMenuCut, TextEditMenuDelete,
		TextEditMenuPaste, TextEditMenuSelectAll, TextEditMenuUndo, TrackBarCustomScrollPropertiesText, TrackBarSystemScrollPropertiesText,
		TrackBarWebScrollPropertiesText
	}

	/// <summary>
	/// Supplies the editors' texts; the editors ask Localizer.Active (English texts unless another localizer is set).
	/// </summary>
	public class Localizer
	{
		private static Localizer active = new Localizer();

		public static Localizer Active
		{
			get { return active; }
			set { active = value ?? new Localizer(); }
		}

		public virtual string Language { get { return "English"; } }

		public virtual string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.TextEditMenuUndo: return "&Undo";
				case StringId.TextEditMenuCut: return "Cu&t";
				case StringId.TextEditMenuCopy: return "&Copy";
				case StringId.TextEditMenuPaste: return "&Paste";
				case StringId.TextEditMenuDelete: return "&Delete";
				case StringId.TextEditMenuSelectAll: return "Select &All";
				// Any other id gives its enum name here, while the DevExpress localizer has an
				// English text for each.
				default: return id.ToString();
			}
		}
	}

	/// <summary>Border of an editor.</summary>
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	/// <summary>Whether the text box part of a button editor is shown and editable.</summary>
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	/// <summary>A button of a button editor.</summary>
	public class EditorButton
	{
		private string caption = "...";
		private bool enabled = true;
		private bool visible = true;

		public EditorButton() { }
		public EditorButton(string caption) { this.caption = caption; }

		public string Caption { get { return caption; } set { caption = value; } }
		public bool Enabled { get { return enabled; } set { enabled = value; } }
		public bool Visible { get { return visible; } set { visible = value; } }
	}

	/// <summary>The buttons of a button editor.</summary>
	public class EditorButtonCollection : System.Collections.ObjectModel.Collection<EditorButton>
	{
		internal event EventHandler Changed;

		protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }
		protected override void SetItem(int index, EditorButton item) { base.SetItem(index, item); OnChanged(); }
		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		private readonly EditorButton button;
		public ButtonPressedEventArgs(EditorButton button) { this.button = button; }
		public EditorButton Button { get { return button; } }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
