#region Using
using CYVETO.EDS.Base;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.Prizpusobeni;
using CYVETO.EDS.Base.DDDW;
using JalveVex;
#endregion.

namespace CYVETO.EDS.Akce
{
    public class cSynchroDataFormu
    {
        #region Datove polozky

        /// <summary>
        /// Reads and writes go straight to dataFormu, so no copy of the id is kept here.
        /// </summary>
        public CYVETO.CYVETOFramework.DBGuid eProjektID
        {
            get { return dataFormu.eProjektID; }
            set { dataFormu.eProjektID = value; }
        }

        public CYVETO.CYVETOFramework.DBGuid eProjektUcastnikID
        {
            get { return dataFormu.eProjektUcastnikID; }
            set { dataFormu.eProjektUcastnikID = value; }
        }

        CYVETO.EDS.Base.frmIsprofinUPBase frmNaKteremLezim;

        public CYVETO.EDS.Base.frmIsprofinUPBase FrmNaKteremLezim
        {
            get { return frmNaKteremLezim; }
            set { frmNaKteremLezim = value; }
        }

        #endregion .

        #region Metody
        public void NactiBilance()
        {
            bilance.Nacti(dataFormu);
        }

        /// <summary>
        /// Provede refresh bilance a vrati, zda-li je bilance vyplnena
        /// </summary>
        /// <returns></returns>
        public bool IsVyplnenaBilance()
        {
            bool vyplnena = false;
            if ((this.bilance.GridBilancePanelI != null) && (this.bilance.GridBilancePanelN != null))
            {
                this.bilance.Nacti(dataFormu);
                vyplnena = ((this.bilance.GridBilancePanelI.VratPocetRadku() + this.bilance.GridBilancePanelN.VratPocetRadku()) > 0);
            }
            return vyplnena;
        }
        #endregion

        /// <summary>
        /// Resetuje nacteno na hodnotu false
        /// </summary>
        public void ResetNacteno()
        {
            bilance.ResetNacteno();
        }

        /// <summary>
        /// Nastavi pole zmeneno na predavanou hodnotu
        /// </summary>
        /// <param name="zmeneno"></param>
        public void NastavZmeneno(bool zmeneno)
        {
            bilance.NastavZmeneno(zmeneno);
        }


        #region Parametry
        public bilance bilance = new bilance();
        public string Kapitola_id = null;
        public string DotacniTitul_id = null;
        public bool IsPravniForma_usc = false;

        public bool ZkontrolujBilanci = false;
        #endregion

        /// <summary>
        /// Taken from caMain.DataFormu when the object is created, and used by the forwarding
        /// properties and the balance loads.
        /// </summary>
        public cDataFormu dataFormu = caMain.DataFormu;
    }

    #region Bilance
    public class bilance
    {
        public GridBilancePanel GridBilancePanelI;
        public GridBilancePanel GridBilancePanelN;
        ~bilance()
        {
        }

        /// <summary>
        /// Resetuje nacteno na hodnotu false
        /// </summary>
        public void ResetNacteno()
        {
            GridBilancePanelI.ResetNacteno();
            GridBilancePanelN.ResetNacteno();
        }

        /// <summary>
        /// Nastavi pole zmeneno na predavanou hodnotu
        /// </summary>
        /// <param name="zmeneno"></param>
        public void NastavZmeneno(bool zmeneno)
        {
            GridBilancePanelI.NastavZmeneno(zmeneno);
            GridBilancePanelN.NastavZmeneno(zmeneno);
        }

        /// <summary>
        /// Nastavuje investice v panelu a nacita grid
        /// </summary>
        /// <param name="dataFormu"></param>
        public void Nacti(cDataFormu dataFormu)
        {
            NH_DT_DT_Int_Int_Int_Int info = dataFormu.VratTabulkyBilance();
            if (CYVETOAplication.Instance.BezimJakoFormular())
            {
                GridBilancePanelI.AktualniRok = info.MinRokInvest + 2;
                GridBilancePanelN.AktualniRok = GridBilancePanelI.AktualniRok;
            }
            // Each grid is loaded with its own table and year range before either one is
            // refreshed.
            GridBilancePanelI.Nacti(info.RetDataTableI, info.MinRokInvest, info.MaxRokInvest);
            GridBilancePanelN.Nacti(info.RetDataTableN, info.MinRokNeInvest, info.MaxRokNeInvest);

            GridBilancePanelI.Prenacti();
            GridBilancePanelN.Prenacti();
        }

        public void vynulujCastky()
        {
            this.GridBilancePanelI.vynulujCastky();
            this.GridBilancePanelN.vynulujCastky();
        }
    }
    #endregion
}
