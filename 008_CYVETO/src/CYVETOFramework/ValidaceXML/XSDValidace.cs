using System;
using System.Text;

namespace CYVETO.CYVETOFramework.ValidaceXML
{
    /// <summary>
    /// Text protokolu o kontrole XML souboru: hlavicka (soubor, cas, kdo) a souhrn poctu chyb a upozorneni.
    /// </summary>
    public class XSDValidace
    {
        private const string znackaSouhrnu = "@@SOUHRN@@";

        /// <summary>
        /// Pripoji hlavicku protokolu (novy protokol, kdyz protokol je null); za hlavickou je misto pro souhrn.
        /// </summary>
        public StringBuilder vratHlavickuProtokolu(StringBuilder protokol, string xmlPath, DateTime datum, string login, string jmeno)
        {
            if (protokol == null)
                protokol = new StringBuilder();
            protokol.AppendLine("Protokol kontroly souboru: " + xmlPath);
            protokol.AppendLine("Datum kontroly: " + datum.ToString());
            protokol.AppendLine("Kontrolu provedl: " + jmeno + " (" + login + ")");
            protokol.AppendLine(znackaSouhrnu);
            protokol.AppendLine();
            return protokol;
        }

        /// <summary>
        /// Doplni do hlavicky pocet chyb a upozorneni (s poznamkou); je-li chyb vic nez maxVypsanych, uvede, ze vypsano je jen tolik.
        /// </summary>
        public void vlozPocetChybAUpozorneniDoProtokolu(StringBuilder protokol, int pocetChyb, string poznamkaChyb, int pocetUpozorneni, string poznamkaUpozorneni, int maxVypsanych)
        {
            StringBuilder souhrn = new StringBuilder();
            souhrn.Append("Počet chyb: " + pocetChyb + (string.IsNullOrEmpty(poznamkaChyb) ? "" : " " + poznamkaChyb));
            souhrn.Append(Environment.NewLine + "Počet upozornění: " + pocetUpozorneni + (string.IsNullOrEmpty(poznamkaUpozorneni) ? "" : " " + poznamkaUpozorneni));
            if (pocetChyb > maxVypsanych)
                souhrn.Append(Environment.NewLine + "Vypsáno je prvních " + maxVypsanych + " chyb.");
            string text = protokol.ToString();
            if (text.Contains(znackaSouhrnu))
                protokol.Replace(znackaSouhrnu, souhrn.ToString());
            else
                protokol.Insert(0, souhrn.ToString() + Environment.NewLine);
        }
    }
}
