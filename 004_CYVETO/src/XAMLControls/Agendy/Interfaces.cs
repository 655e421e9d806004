using System;
using System.Data;
using CYVETO.WinControls.Agendy;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.XAMLControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls;

namespace CYVETO.XAMLControls.Agendy
{
    #region Delegáty

    /// <summary>
    /// Returns a hash text for one row, so rows can be compared by a string value.
    /// </summary>
    public delegate string RowHashCode(object sender, DataRow dr);

    #endregion Delegáty

    #region Výčtové typy

    /// <summary>
    /// Výčtový datový typ. Bere se v potaz pouze část oprávnění, která se týká přístupu k databázi.
    /// </summary>
    [FlagsAttribute]
    public enum DatabaseTypeAccess : int
    {
        /// <summary>
        /// Ciselnik_urad a Ciselniky 
        /// </summary>
        Urad = 1,

        /// <summary>
        /// Ciselnik_reditelstvi a Ciselniky 
        /// </summary>
        Reditelstvi = 2,

        /// <summary>
        /// GRC_ a Ciselniky 
        /// </summary>
        GRC = 32,

        /// <summary>
        /// UFDR_ a Ciselniky 
        /// </summary>
        UFDR = 4,

        /// <summary>
        /// Všechny agendy bez ohledu na prefixes 
        /// </summary>
        All = 8,

        /// <summary>
        /// Kontrola typu databaze se u polozky neprovadi
        /// </summary>
        Ignorovat = 16,
    }

    #endregion Výčtové typy

    public interface IUniqueColumns
    {
        string GetUniqueColumns();
    }

    #region Výčtové typy

    /// <summary>
    /// Each item kind has a fixed integer value, so reordering the members would change any stored
    /// or compared numbers.
    /// </summary>
    public enum MenuItemType
    {
        Add = 0,
        Edit = 1,
        Delete = 2,
        Print = 3,
        PrintHistory = 4,
        Refresh = 5,
        RefreshCriteria = 6,
        Custom = 7,
        CustomWrite = 8,
        Ok = 9,
        ZaznamMenu = 10
    }

    #endregion Výčtové typy
}

namespace CYVETO.XAMLControls.Interfaces
{
    /// <summary>
    /// An object that can describe itself, controlled by GenerovatPopis, with Vnorit as a read-only
    /// nesting flag.
    /// </summary>
    public interface ISelfDescription
    {
        bool GenerovatPopis { get; set; }
        string VratPopisProAnalytiky();
        bool Vnorit { get; }
    }
}
