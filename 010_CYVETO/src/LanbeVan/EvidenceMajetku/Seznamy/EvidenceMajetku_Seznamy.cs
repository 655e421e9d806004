/*
 * Defines fixed pick lists. Each class derives from DropDownSeznam and, in its constructor,
 * replaces Items with a hard-coded array of DDItem pairs, each pairing a short code with a text
 * label. Nothing is loaded or shared at run time, so the lists differ only in their codes, labels
 * and length. The status lists share the codes A, Z, V, R, P, O, N and B. They differ in which of
 * those codes they include and in whether each label repeats its code in parentheses.
 */
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using DevExpress.XtraEditors;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy
{
	/// <summary>
	/// Two-item list with the codes "1" and "0". Each label starts with its code in parentheses, so
	/// the code is visible in the text.
	/// </summary>
	public class cPristupOAI : DropDownSeznam
	{
		public cPristupOAI()
			: base()
		{
			// Items is set after base() has run, so this array replaces whatever the base
			// constructor left in Items.
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("1", "(1) Ano"),				
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("0", "(0) Ne")
			};
		}
	}

    /// <summary>
    /// Uses the same codes "1" and "0" as cPristupOAI but with different labels, so either list
    /// yields the same single character.
    /// </summary>
    public class cStitek : DropDownSeznam
    {
        public cStitek()
            : base()
        {
            this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
            {
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("1", "(1) Vytištěn"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("0", "(0) Nevytištěn")
            };
        }
    }

	/// <summary>
	/// Offers only A and Z, a subset of the eight codes in cStavMajetku. The labels are the same as
	/// there, with no code prefix.
	/// </summary>
	public class cStavMajetkuInventury : DropDownSeznam
	{
		public cStavMajetkuInventury()
			: base()
		{
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("A", "Aktivní"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("Z", "Zařazený")
            };
		}
	}

    /// <summary>
    /// Status list whose labels include the code in parentheses, unlike cStavMajetku. The flag
    /// picks between the full set and a set without A.
    /// </summary>
    public class cStavMajetkuF : DropDownSeznam
    {
        public cStavMajetkuF(bool aktivni)
            : base()
        {
            // With aktivni true the list has eight items, starting with A. With false it has
            // seven: the same codes in the same order minus A, so A cannot be picked from that
            // list.
            if (aktivni)
            {
                this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
                {
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("A", "(A) Aktivní"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("Z", "(Z) Zařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("V", "(V) Vyřazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("R", "(R) Přebytečný"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "(P) Zapůjčený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "(O) V opravě"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "(N) Nezařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "(B)  Neupotřebitelný")
                };
            }
            else
            {
                // Same seven codes in the same order as the false branch of cStavMajetku(bool).
                this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
                {
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("Z", "(Z) Zařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("V", "(V) Vyřazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("R", "(R) Přebytečný"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "(P) Zapůjčený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "(O) V opravě"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "(N) Nezařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "(B) Neupotřebitelný")
                };
            }
        }
    }

    /// <summary>
    /// Status list with unprefixed labels. The parameterless constructor gives the same eight items
    /// as cStavMajetku(true).
    /// </summary>
    public class cStavMajetku : DropDownSeznam
    {
        public cStavMajetku()
			: base()
		{
			// Eight codes in the order A, Z, V, R, P, O, N, B.
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("A", "Aktivní"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("Z", "Zařazený"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("V", "Vyřazený"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("R", "Přebytečný"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "Zapůjčený"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "V opravě"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Nezařazený"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "Neupotřebitelný")
			};
		}

        /// <summary>
        /// Example: new cStavMajetku(false) yields seven items, from Z to B, while new
        /// cStavMajetku(true) yields eight, from A to B.
        /// </summary>
        public cStavMajetku(bool aktivni)
            : base()
        {
            if (aktivni)
            {
                this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
                {
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("A", "Aktivní"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("Z", "Zařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("V", "Vyřazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("R", "Přebytečný"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "Zapůjčený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "V opravě"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Nezařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "Neupotřebitelný")
                };
            }
            else
            {
                // Drops only A, and the remaining seven keep the order of the full list.
                this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
                {
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("Z", "Zařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("V", "Vyřazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("R", "Přebytečný"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "Zapůjčený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "V opravě"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Nezařazený"),
                    new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "Neupotřebitelný")
                };
            }
        }
	}

	/// <summary>
	/// Two codes, U and R. This R has a different label from the status code R in cStavMajetku.
	/// </summary>
	public class cDruhPristupu : DropDownSeznam
	{
		public cDruhPristupu()
			: base()
		{
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("U", "Úřad"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("R", "Ředitelství")
			};
		}
	}

	/// <summary>
	/// Three codes, N, S and U, in the order listed. N and U reuse letters that appear in other
	/// lists here with different labels.
	/// </summary>
	public class cStavInventury : DropDownSeznam
	{
		public cStavInventury()
			: base()
		{
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Nová"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("S", "Spuštěná"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("U", "Ukončená")
			};
		}
	}

	/// <summary>
	/// Uses the codes "1" and "0", like cStitek and cPristupOAI, but with plain labels that have no
	/// code prefix.
	/// </summary>
	public class cDruhStitku : DropDownSeznam
	{
		public cDruhStitku()
			: base()
		{
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("1", "Ano"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("0", "Ne")
			};
		}
	}

	/// <summary>
	/// Two codes, P and B, each with its own label.
	/// </summary>
	public class cDruhRozsirujicihoUdaje : DropDownSeznam
	{
		public cDruhRozsirujicihoUdaje()
			: base()
		{
			this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
			{
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "Pozemek"),
				new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "Budova")
			};
		}
	}
}
