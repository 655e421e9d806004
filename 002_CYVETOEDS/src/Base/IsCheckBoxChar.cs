/*
 * Maps a check box's state to a pair of database string values, by default "A" when checked and
 * "N" when not. Both stored values are kept upper-cased, and Value and Text read or set the box
 * through them.
 */
using System;
using CYVETO.Sys;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
namespace CYVETO.EDS.Base
{
    public class IsCheckBoxChar : CYVETO.WinControls.Basic.AvCheckBox
    {
        public DBString CheckedChar
        {
            get
            {
                return checkedChar;
            }
            set
            {
                // Null or empty values are rejected, so Value always has a non-empty string to
                // compare against. The stored value is upper-cased.
                if (value == null || value.IsNull || value.Length == 0)
                    throw new System.ArgumentException("Parametr nesmí být prázdný string");
                checkedChar = value.ToUpper();
            }
        }

        public DBString UnCheckedChar
        {
            get
            {
                return unCheckedChar;
            }
            set
            {
                if (value == null || value.IsNull || value.Length == 0)
                    throw new System.ArgumentException("Parametr nesmí být prázdný string");
                unCheckedChar = value.ToUpper();
            }
        }
        
        public DBString Value
        {
            get
            {
                return Checked? checkedChar : unCheckedChar;
            }
            set
            {
                // Null or empty input leaves the box unchanged. The comparison ignores case
                // through upper-casing: with the defaults, "a" checks the box, "n" clears it and
                // "x" throws. If both chars were equal, the checked match would win.
                if (value == null || value.IsNull || value.Length == 0)
                    return;
                if (checkedChar.Equals(value.ToUpper()))
                    Checked = true;
                else if (unCheckedChar.Equals(value.ToUpper()))
                    Checked = false;
                else
                    throw new System.ArgumentException("Parametr neodpovídá hodnotě CheckedChar ani UnCheckedChar");
            }
        }
        
        public DBString Text
        {
            get
            {
                return Value;
            }
            set
            {
                Value = value;
            }
        }

        private DBString unCheckedChar = "N";
        private DBString checkedChar = "A";
    }
}
