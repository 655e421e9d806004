using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using System.Xml.Xsl;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Agendy;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
    /// <summary>
    /// TabPage obsahujici v sobe CYVETOForm.
    /// </summary>
    public class AvTabPageWithForm : TabPage, IDetailForm
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="tabText"></param>
        public AvTabPageWithForm(string tabText)
            : base(tabText)
        { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public AvTabPageWithForm()
        {

        }

        #region prop
        /// <summary>
        /// Detailni formular
        /// </summary>
        public AvFormBasedOnUserControl Form;

        /// <summary>
        /// Kept only for callers; nothing in this class reads it.
        /// </summary>
        XAMLControls.Agendy.MenuItemType itemType;
        /// <summary>
        /// Typ menu polozky
        /// </summary>
        public CYVETO.XAMLControls.Agendy.MenuItemType ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }
        #endregion

        #region metody

        /// <summary>
        /// Zobrazi seznam ve formulari.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowAsDialog()
        {
            // Always returns Ignore without showing anything.
            return DialogResult.Ignore;
        }

        /// <summary>
        /// Nastavi, jestli je zoznam pouze pro cteni (RDA bug #352)
        /// </summary>
        /// <param name="readOnly">Pokud se nastavi na true, seznam je pouze pro cteni</param>
        public void SetReadOnly(bool readOnly)
        {
           
        }

        /// <summary>
        /// Nacteni dat do formulare
        /// </summary>
        /// <param name="UID">Unikatni Id polozky pro identifikaci</param>
        /// <param name="dr">Radek s daty.</param>
        public void Nacti(string UID, System.Data.DataRow dr)
        {
            // Passed on only when Form implements IDetailForm; otherwise loading does nothing.
            if (Form is IDetailForm)
                (Form as IDetailForm).Nacti(UID, dr);
        }

        #endregion

        #region MojeData
        /// <summary>
        /// Nadpis nad dato
        /// </summary>
        public string NadpisNadForm
        {
            // Always null; assigned values are discarded.
            get { return null; }
            set { }
        }
        /// <summary>
        /// Objekt pro refresh.
        /// </summary>
        /// <returns></returns>
        public object RefreshObject
        {
            // Always null; assigned values are discarded.
            get { return null; }
            set { }
        }
        #endregion MojeData
        /// <summary>
        /// Vlozi data do text boxu v podbiznisu. Ani jedna metoda se ale nikde nevola. Proto nejspis # napsány popisky.
        /// </summary>
        public virtual void NactiDoTextBoxuNewBusiness(object sender, CancelEventArgs e)
        {
           
        }

        /// <summary>
        /// mozna nepouzito
        /// </summary>
        /// <param name="agenda"></param>
        public void ShowAsForm(PraAgenda agenda)
        {
        }
    }
}
