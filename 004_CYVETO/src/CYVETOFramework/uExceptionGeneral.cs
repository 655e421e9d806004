/*
 * Shows exception details as a two-column list of label and value; the constructor fills eight
 * rows in a fixed order, and derived detail controls append further rows through Pridej after the
 * base constructor has run.
 */
using System;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Zalozka okna chyby s udaji o obecne chybe: kde nastala, zprava, typ, session a server.
    /// </summary>
    public class uExceptionGeneral : UserControl
    {
        protected readonly ListView seznam = new ListView();

        public uExceptionGeneral(string trida, string radek, string metoda, string agenda, string zprava, string typ, string session, string server)
        {
            seznam.View = View.Details;
            seznam.Dock = DockStyle.Fill;
            seznam.Columns.Add("Údaj", 120);
            seznam.Columns.Add("Hodnota", 400);
            Controls.Add(seznam);
            Pridej("Zpráva", zprava);
            Pridej("Typ", typ);
            Pridej("Agenda", agenda);
            Pridej("Třída", trida);
            Pridej("Metoda", metoda);
            Pridej("Řádek", radek);
            Pridej("Session", session);
            Pridej("Server", server);
        }

        protected void Pridej(string udaj, string hodnota)
        {
            // A null value becomes an empty cell instead of a missing column.
            seznam.Items.Add(new ListViewItem(new string[] { udaj, hodnota ?? "" }));
        }
    }
}
