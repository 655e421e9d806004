/*
 * Supplies the user-interface strings for the DevExpress editors. Language reports "Czech", and
 * GetLocalizedString maps each StringId to a fixed text. Most texts are English; the date editor's
 * Today caption and the text editor's context-menu items are Czech. Ids without a case of their
 * own, such as StringId.None, get an empty string.
 */
using System.Windows.Forms ;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls ; 

namespace DevExpress.XtraEditors.Controls
{
    public class EditCZLocalizer : Localizer
    {
        /// <summary>
        /// Name reported for this localizer; it has no effect on which strings GetLocalizedString
        /// returns.
        /// </summary>
        public override string Language
        {
            get { return "Czech"; }
        }
        /// <summary>
        /// A pure lookup with no state, so the same id always yields the same string.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {

            switch (id)
            {
                // None returns an empty string, the same result as the default branch.
                case StringId.None:                    
                    return "";

                case StringId.MessageBoxDefaultCaption_Error:
                    return "Error";

                case StringId.MessageBoxDefaultCaption_InvalidValue:
                    return "Invalid Value";

                // The three check-state captions for list box commands read Checked, Unchecked and
                // Indeterminate.
                case StringId.BaseListBoxControl_CheckAllText:
                    return "Checked";

                case StringId.BaseListBoxControl_UncheckAllText:
                    return "Unchecked";

                case StringId.BaseListBoxControl_InvertCheckText:
                    return "Indeterminate";

                // The Today button caption is Czech, while the neighbouring Clear caption is
                // English.
                case StringId.DateEdit_Today:
                    return "Dnes";

                case StringId.DateEdit_Clear:
                    return "Clear";

                // OK and Cancel are the only navigator hints that contain an ampersand, which
                // Windows Forms text treats as an access-key marker.
                case StringId.ControlNaviagator_ButtonHint_OK:
                    return "&OK";

                case StringId.ControlNaviagator_ButtonHint_Cancel:
                    return "&Cancel";

                case StringId.ControlNaviagator_ButtonHint_First:
                    return "First";

                case StringId.ControlNaviagator_ButtonHint_Prev:
                    return "Previous";

                case StringId.ControlNaviagator_ButtonHint_PrevPage:
                    return "Previous Page";

                case StringId.ControlNaviagator_ButtonHint_Next:
                    return "Next";

                case StringId.ControlNaviagator_ButtonHint_NextPage:
                    return "Next Page";

                case StringId.ControlNaviagator_ButtonHint_Last:
                    return "Last";

                case StringId.ControlNaviagator_ButtonHint_Append:
                    return "Append";

                case StringId.ControlNaviagator_ButtonHint_Remove:
                    return "Delete";

                case StringId.ControlNaviagator_ButtonHint_Edit:
                    return "Edit";

                case StringId.ControlNaviagator_ButtonHint_EndEdit:
                    return "End Edit";

                case StringId.ControlNaviagator_ButtonHint_CancelEdit:
                    return "Cancel Edit";

                // Both placeholders are filled by composite formatting, so arguments 3 and 10 give
                // "Record 3 of 10".
                case StringId.DataNavigator_Record_ToolTipFormat:
                    return "Record {0} of {1}";

                case StringId.PictureEditCut:
                    return "Cut";

                case StringId.PictureEditCopy:
                    return "Copy";

                case StringId.PictureEditPaste:
                    return "Paste";

                case StringId.PictureEditDelete:
                    return "Delete";

                case StringId.PictureEditLoad:
                    return "Load";

                case StringId.PictureEditSave:
                    return "Save";

                // A file dialog filter made of description|pattern pairs, with several patterns in
                // one entry separated by semicolons. This yields six choices, the last two
                // covering all picture types (png and tif included) and all files.
                case StringId.PictureEditAllPictureFilter:
                    return "Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG File Interchange Format (*.jpg;*.jpeg)|*.jpg;*.jpeg|Icon Files (*.ico)|*.ico|All Picture Files |*.bmp;*.gif;*.jpg;*.jpeg;*.ico;*.png;*.tif|All Files |*.*";

                // A narrower filter with three entries only: BMP, GIF and JPG.
                case StringId.PictureEditPictureFilter:
                    return "Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG File Interchange Format (*.jpg)|*.jpg";

                case StringId.OpenFileDialogTitle:
                    return "Open";

                case StringId.SaveFileDialogTitle:
                    return "Save As";

                case StringId.PictureEditWrongFormat:
                    return "Wrong picture format";

                case StringId.PictureEditOpenError:
                    return "Open error";

                // Placeholder text shown when the edit value is null.
                case StringId.EditValueIsNullString:
                    return "[EditValue is null]";

                case StringId.LookUpEditValueIsNotValid:
                    return "Invalid LookUpEdit EditValue type.";

                case StringId.TextEditIncompleteValue:
                    // Prompt for an incomplete value; its lines explain the Yes, No and Cancel
                    // answers, so the text has to match a three-button question.
                    return "The entered value is incomplete.  Do you want to correct it?\r\n\r\nYes - return to the editor and correct the value.\r\nNo - leave the value as is.\r\nCancel - reset to the previous value.\r\n";

                case StringId.PictureEditThePictureUnknownFormat:
                    return "Unknown picture format";

                case StringId.PictureEditNoData:
                    return "Data empty";

                case StringId.BaseListBoxControl_SelectedItemsCount_NotValid:
                    return "Not valid array length.";

                case StringId.BaseListBoxControl_CalcSelectedTextEmpty:
                    return "(Empty)";

                case StringId.BaseListBoxControl_CalcSelectedTextPicture:
                    return "(Picture)";

                case StringId.TrackBarCustomScrollPropertiesText:
                    return "Custom";

                case StringId.TrackBarWebScrollPropertiesText:
                    return "Web";

                case StringId.TrackBarSystemScrollPropertiesText:
                    return "System";

                // Calculator key captions use the usual short labels for memory and clear keys.
                case StringId.CalcMemoryClear:
                    return "MC";

                case StringId.CalcMemoryRestore:
                    return "MR";

                case StringId.CalcMemoryStore:
                    return "MS";

                case StringId.CalcMemoryAdd:
                    return "M+";

                case StringId.CalcSqrt:
                    return "sqrt";

                case StringId.CalcBackspace:
                    return "Back";

                case StringId.CalcClearEntry:
                    return "CE";

                case StringId.CalcClear:
                    return "C";

                case StringId.CalcError:
                    return "Calculation Error";

                // The text editor's context-menu entries are the part of this table that is given
                // in Czech.
                case StringId.TextEditMenuUndo:
					return "Zpět";

                case StringId.TextEditMenuCut:
                                        return "Vyjmout";

                case StringId.TextEditMenuPaste:
                                        return "Vložit";

                case StringId.TextEditMenuCopy:
                                        return "Kopírovat";
                    

                case StringId.TextEditMenuDelete:
                                        return "Odstranit";

                case StringId.TextEditMenuSelectAll:
                                        return "Vybrat vše";
                // Any id not listed above falls through to here and is shown as an empty string.
                default:
                    return "";

            }
        }
    }

}
