using System;

namespace CYVETO.WinControls.Ciselniky
{
    internal class CiselnikMenovyKurz2 : WinControls.Basic.AvTextBoxMask
    {
        /// <summary>
        /// Ciselnik pro menovy kurs
        /// </summary>
        public CiselnikMenovyKurz2()
            : base()
        {
            // Exchange-rate mask, up to 15 digits with 3 decimals; the mask characters are hidden.
            Mask = "%#15,3KF ";
            ZobrazitMasku = false;
        }


        /// <summary>
        /// Jestli je ciselnik s validni hodnotou
        /// </summary>
        /// <returns>boolean - true = OK, false - jinak</returns>
        public override bool IsValid()
        {
            // Any non-blank text counts as valid; the format itself is left to the mask.
            bool _valid = true;
            if (this.Text.Trim().Length == 0)
                _valid = false;
            return _valid;
        }
    }
}
