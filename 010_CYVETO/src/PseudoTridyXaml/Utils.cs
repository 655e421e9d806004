/*
 * Builds WinForms controls at run time from a XAML resource embedded in the same assembly as the
 * given form. PrevedXAML2Control loads the class map once into a static DataView and reads the
 * form's XAML. It then recursively walks either a root CYVETOCanvas or a CYVETOGrid inside a
 * ScrollViewer. For every element, pridejKontrolkyDo creates the mapped control, stores it in the
 * form field named by x:Name, copies each attribute onto a property or an EventHandler event, and
 * adds the control to its parent, placing it through a CYVETOPositoinInGrid when the parent is a
 * grid. Attributes the control cannot take are redirected to that grid position, or otherwise
 * reported in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Reflection;
using System.IO;
using CYVETO.XAMLControls.Basic;
using CYVETO.WinControls.BasicForms;
using static CYVETO.Prizpusobeni.CYVETOAplication;
using CYVETO.WinControls.Basic;

namespace CYVETO.PseudoTridyXaml
{
    public class Utils
    {
        #region Fieldy

        /// <summary>
        /// Class map shared by all calls. It is loaded on first use by inicializujMapy, searched by
        /// element name in vratKontrolkuZXaml, and kept for the life of the process.
        /// </summary>
        private static DataView mapaKontrolek;

        #endregion

        #region Property

        #endregion

        #region Metody

        public static void PrevedXAML2Control(Control _hlavniTrida, Panel _panelProUmisteni)
        {
            // Nothing is built in the designer; the conversion runs only at run time.
            if (Sys.SharedFramework.NotDesignMode)
            {
                // Must come before any element is created, because vratKontrolkuZXaml searches
                // mapaKontrolek without a null check.
                inicializujMapy();

                // Throws if no matching resource exists, before layout is suspended.
                XmlDocument doc = getXamlForForm(_hlavniTrida);
                try
                {
                    // Layout is suspended while controls are added. The finally block resumes it
                    // without forcing an immediate layout pass, even if building fails.
                    _hlavniTrida.SuspendLayout();
                    #region frmUlozAPridej
                    // Only the first child of the root element is examined. The two branches test
                    // different names, so at most one of them runs.
                    if (doc.HasChildNodes && doc.ChildNodes[0].HasChildNodes && doc.ChildNodes[0].ChildNodes[0].Name == "CYVETOBasic:CYVETOCanvas")
                    {
                        Size sizeFormy = new Size();
                        // The declared Height is increased by 45 and Width is taken as is, e.g.
                        // Height="300" Width="400" yields a form of 400×345.
                        if (doc.ChildNodes[0].Attributes["Height"] != null) sizeFormy.Height = Convert.ToInt32(doc.ChildNodes[0].Attributes["Height"].Value) + 45;
                        if (doc.ChildNodes[0].Attributes["Width"] != null) sizeFormy.Width = Convert.ToInt32(doc.ChildNodes[0].Attributes["Width"].Value);

                        XmlNode noda = doc.ChildNodes[0].ChildNodes[0]; //canvas

                        pridejKontrolkyDo(noda, _panelProUmisteni, _hlavniTrida); // 'pridejKontrolkyDo' musi byt volana v ucect' bytu VISIBLE => Show(), takze se rozmer formy musi vypsat MIMO foreach cyklus

                        // Runs after pridejKontrolkyDo. When the panel is the form itself, these
                        // declared sizes replace the width and height that pridejKontrolkyDo
                        // derived from the canvas; with neither attribute present, the size stays
                        // as set there.
                        if (sizeFormy.Height > 0 || sizeFormy.Width > 0) _hlavniTrida.Size = sizeFormy;
                    }
                    #endregion
                    #region frmGrid
                    if (doc.HasChildNodes && doc.ChildNodes[0].HasChildNodes && doc.ChildNodes[0].ChildNodes[0].Name == "ScrollViewer")
                    {
                        XmlNode noda = doc.ChildNodes[0].ChildNodes[0]; //ScrollViewer
                        // Only a CYVETOGrid as the ScrollViewer's first child is handled; any
                        // other content is ignored.
                        if (noda.HasChildNodes && noda.ChildNodes[0].Name == "CYVETOBasic:CYVETOGrid")
                        {
                            noda = noda.ChildNodes[0]; // CYVETOGrid
                            pridejKontrolkyDo(noda, _panelProUmisteni, _hlavniTrida);

                            // A frmUlozAPridej starts at 200×40 and, with AutoSize on, grows
                            // toward its content up to the 1000×800 maximum; HorniPanel also
                            // auto-sizes and scrolls.
                            if (_hlavniTrida is frmUlozAPridej)
                            {
                                ((frmUlozAPridej)_hlavniTrida).HorniPanel.AutoSize = true;
                                ((frmUlozAPridej)_hlavniTrida).HorniPanel.AutoScroll = true;
                                ((frmUlozAPridej)_hlavniTrida).AutoSize = true;
                                ((frmUlozAPridej)_hlavniTrida).MaximumSize = new Size(1000, 800);
                                ((frmUlozAPridej)_hlavniTrida).Size = new Size(200, 40);
                            }

                        }
                    }
                    #endregion

                }
                finally
                {
                    _hlavniTrida.ResumeLayout(false);
                }
            }
        }

        /// <summary>
        /// Maps WPF-style attribute names to the member names looked up on WinForms controls, e.g.
        /// "Canvas.Left" becomes Left and "Grid.Row" becomes Grid_Row. A new dictionary is built on
        /// each call, and names not listed pass through unchanged.
        /// </summary>
        private static Dictionary<string, string> getMapaProperties()
        {
            return new Dictionary<string, string>() 
            { 
                {"Canvas.Left", "Left"},
                {"Canvas.Top", "Top"},
                {"Header", "Text"},
                {"Grid.Column", "Grid_Column"},
                {"Grid.RowSpan", "Grid_RowSpan"},
                {"Grid.ColumnSpan", "Grid_ColumnSpan"},
                {"Grid.Row", "Grid_Row"}
            };
        }

        private static void inicializujMapy()
        {
            // Loads the map only once; later calls reuse the static view.
            if (mapaKontrolek == null)
            {
                mapaKontrolek = Sys.XamlPrizpusobeni.UtilsMapaTrid.GetMapaTrid(false);
            }
        }

        /// <summary>
        /// Funkce natahne do promenne 'doc' xaml pro frm, ktera je zadana v parametru
        /// </summary>
        /// <param name="_hlavniTrida"></param>
        /// <returns></returns>
        private static XmlDocument getXamlForForm(Control _hlavniTrida)
        {
            XmlDocument doc = null;
            Stream xaml = null;
            //bere to XAML z dllka projektu, ktery na formu called, takze je podporovano i cross-projekt chovani
            Assembly currentAss = _hlavniTrida.GetType().Assembly;

            // Matches resources named ".<FormType>.xaml" or ".<FormType>.gen_cyveto.xaml"; when
            // several match, the last one listed wins.
            string xamlNameForSearch = "." + _hlavniTrida.GetType().Name + ".xaml";
            string[] listXaml = currentAss.GetManifestResourceNames();
            foreach (string item in listXaml)
            {
                // Besides the two suffixes, a resource also qualifies when appending ".xaml" makes
                // it contain ".<Type>.xaml", as for a name ending in ".<Type>", e.g. "Proj.frmX"
                // for type frmX.
                if (item.Contains(xamlNameForSearch) || item.Contains(xamlNameForSearch.Replace(".xaml", ".gen_cyveto.xaml")) || (item + ".xaml").Contains(xamlNameForSearch))
                {
                    string xamlName = currentAss.GetName().Name + "." + item.Remove(0, item.IndexOf(".") + 1);
                    if (Path.GetExtension(item) != "xaml") xamlName = item;
                    xaml = currentAss.GetManifestResourceStream(xamlName);
                }
            }

            // With no match the method throws instead of returning null, so callers never receive
            // an empty document.
            if (xaml == null) throw new Exception("XAML '" + xamlNameForSearch + "' v resourcech nenalezen, je na nem nastaveno 'Embedded Resource'?");

            StreamReader sr = new StreamReader(xaml);
            doc = new XmlDocument();
            // A null XmlResolver stops the parser from fetching external DTDs or entities while
            // reading the markup.
            doc.XmlResolver = null;
            // After loading, leading non-element nodes such as the XML declaration or comments are
            // stripped, so ChildNodes[0] in PrevedXAML2Control is the root element.
            doc.InnerXml = sr.ReadToEnd();
            while (doc.FirstChild != null && doc.FirstChild.NodeType != XmlNodeType.Element) doc.RemoveChild(doc.FirstChild);
            return doc;
        }

        /// <summary>
        /// Funkce zajisti vytvoreni nove kontrolky z xaml a jeji umisteni na pozadovany panel (hlpGroups)
        /// </summary>
        /// <param name="noda"> Xaml kontrolky, ktera se ma vytvorit</param>
        /// <param name="cilovyPanel"> Panel kam se ma kontrolky vkladat </param>
        /// <param name="_hlavniTrida">Hlavni trida formulare</param>
        private static void pridejKontrolkyDo(XmlNode noda, Control cilovyPanel, Control _hlavniTrida)
        {
            string nameNoda = noda.Name;
            string nameOfInstanceProm = "";
            // Without x:Name the control is not bound to any form field.
            if (noda.Attributes["x:Name"] != null) nameOfInstanceProm = noda.Attributes["x:Name"].Value;

            CYVETOPositoinInGrid _positionInGrid = null;
            // A position object is made only for children of a grid. It collects the attributes
            // the control itself rejects (see the catch in setPropertyMethodToCtrl) and is handed
            // to AddControl.
            if (cilovyPanel is CYVETOGrid)
            {
                _positionInGrid = new CYVETOPositoinInGrid();
            }

            // Returns null for unmapped elements; in that case the element and its whole subtree
            // are skipped.
            Control novaKontrolka = vratKontrolkuZXaml(nameNoda);
            // A grid reads its row and column definitions from the same node before its child
            // elements are processed.
            if (novaKontrolka is CYVETOGrid)
            {
                ((CYVETOGrid)novaKontrolka).NactiRowsColumnsStyles(noda);
            }

            if (novaKontrolka != null)
            {
                // (5) Kontrolky se priradi do promennych formulare, takze se k nim da "normalnim" zpusobem pristupovat
                if (!string.IsNullOrEmpty(nameOfInstanceProm))
                {
                    // Looks up a public or private instance field on the form's type named like
                    // x:Name. When none exists, the control is still built but is reachable only
                    // through its parent.
                    FieldInfo fi = _hlavniTrida.GetType().GetField(nameOfInstanceProm, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    if (fi != null) fi.SetValue(_hlavniTrida, novaKontrolka);
                }

                // (6) Kontrolkam se nastavi vsechny vlastnosti
                foreach (XmlAttribute atribut in noda.Attributes)
                {
                    // Each attribute, x:Name included, is applied separately. A failure on one
                    // attribute does not stop the others, because setPropertyMethodToCtrl catches
                    // its own exceptions.
                    setPropertyMethodToCtrl(novaKontrolka, atribut.Name, atribut.Value, _hlavniTrida, _positionInGrid);
                }


                // zajisti resizovani formy
                if (cilovyPanel == _hlavniTrida)
                {
                    // When controls are placed straight on the form, the form takes the control's
                    // width and its height plus 50, e.g. a 400×300 canvas gives a 400×350 form.
                    _hlavniTrida.Width = novaKontrolka.Width;
                    _hlavniTrida.Height = novaKontrolka.Height + 40 + 10;
                }

                // umisti kontrolku i s jejimi dalsimi potomky na panel
                if (cilovyPanel is CYVETOGrid)
                {
                    ((CYVETOGrid)cilovyPanel).AddControl(novaKontrolka, _positionInGrid);
                }
                else
                {
                    // A non-grid parent simply receives the control in Controls; a grid parent
                    // uses AddControl with the collected position instead.
                    cilovyPanel.Controls.Add(novaKontrolka);
                }

                // Zavola se metoda pro vsechny tyto potomky
                if (noda.HasChildNodes)
                {
                    // Recursion is depth-first and visits only element nodes, so text and comments
                    // inside an element are ignored. Each child is added to the control just
                    // created.
                    foreach (XmlNode k in noda.ChildNodes)
                        if (k.NodeType == XmlNodeType.Element) pridejKontrolkyDo(k, novaKontrolka, _hlavniTrida);
                }

            }
        }

        
        /// <summary>
        /// Funkce vraci kontrolku dle jejiho jmena v xaml
        /// </summary>
        /// <param name="_xamlC">Xaml jmeno hledane kontrolky</param>
        /// <returns>Pokud je zapsan mapa trid, vrati .Net control, jinak null</returns>
        private static Control vratKontrolkuZXaml(string _xamlC)
        {
            Control ctrl = null;
            // FindRows searches the view's sort key with the XAML element name. A control is
            // created only when exactly one row matches, so a missing entry and a duplicate entry
            // both give null.
            DataRowView[] rw = mapaKontrolek.FindRows(_xamlC);
            if (rw.Length == 1)
            {
                // The assembly name is the map's file name without ".dll", e.g. "Lib.dll" becomes
                // "Lib". The created object is unwrapped from its ObjectHandle and cast to
                // Control.
                System.Runtime.Remoting.ObjectHandle oh = Activator.CreateInstance(rw[0]["assemblyWinForm"].ToString().Replace(".dll", ""), rw[0]["classNameWinForm"].ToString());
                ctrl = (Control)oh.Unwrap();
            }

            if (ctrl == null)
            {
                List<string> tridyHledane = new List<string>();
                tridyHledane.AddRange(new string[] { "Grid.RowDefinitions", "Grid.ColumnDefinitions" });
                // Row and column definition elements produce no control because the grid reads
                // them itself, so only other misses are reported.
                if (!tridyHledane.Contains(_xamlC)) CYVETO.Prizpusobeni.CYVETOAplication.MessageBox.Show("Nepodařilo se vytvořit kontrolku: " + _xamlC);
            }

            return ctrl;
        }

        /// <summary>
        ///  Funkce zajisti vlozeni hodnoty do vybrane property u dannho objekktu
        /// </summary>
        /// <param name="kam">Kontrolka, jejiz property se ma menit</param>
        /// <param name="kterou">Property kontrolky, ktera se ma menit</param>
        /// <param name="hodnota">Hodnota, ktera se ma nastavit</param>
        private static void setPropertyMethodToCtrl(object kam, string kterou, object hodnota, Control _hlavniTrida, CYVETOPositoinInGrid _positionInGrid)
        {
            // x:Name is applied as the control's Name property.
            if (kterou == "x:Name") kterou = "Name";

            try
            {
                Dictionary<string, string> mapa = getMapaProperties();
                if (mapa.ContainsKey(kterou)) kterou = mapa[kterou];

                // A control without a member of this name yields an empty array. Reading metody[0]
                // then throws into the catch below, which is how names the control lacks, such as
                // the mapped Grid_Row, reach the grid position object.
                MemberInfo[] metody = kam.GetType().GetMember(kterou);
                if (metody != null)
                {
                    if (metody[0].MemberType == MemberTypes.Property)
                    {
                        PropertyInfo pi = kam.GetType().GetProperty(kterou);
                        if (pi.PropertyType.IsEnum)
                        {
                            // Enum values are parsed by name from the attribute text, e.g. "Fill"
                            // for a DockStyle property.
                            object hodnotaProSetting = Enum.Parse(pi.PropertyType, (string)hodnota);
                            pi.SetValue(kam, hodnotaProSetting, null);
                        }
                        else
                        {
                            // Checkable controls declared wider than 40 are made 20 narrower, e.g.
                            // Width="100" becomes 80; a width of 40 or less is kept.
                            if (kam is CYVETO.WinControls.Interfaces.ICheckable && kterou == "Width" && Convert.ToInt32(hodnota) > 40) hodnota = (Convert.ToInt32(hodnota) - 20).ToString();
                            if (kam is CYVETOGrid && kterou == "Margin")
                            {
                                // A grid's Margin is a single number, doubled, with 50 more on the
                                // right and 30 more at the bottom: Margin="5" gives Padding(10,
                                // 10, 60, 40) as left, top, right, bottom.
                                int cislo = Convert.ToInt32(hodnota) * 2;
                                hodnota = new System.Windows.Forms.Padding(cislo, cislo, cislo + 50, cislo + 30);
                            }
                            setProperty(kam, kterou, hodnota);
                        }
                    }
                    // Nastaveni eventu
                    if (metody[0].MemberType == MemberTypes.Event) setEvent(kam, kterou, hodnota, _hlavniTrida);
                }

            }
            catch (Exception)
            {
                // Any failure, whether a missing member, a bad value or a failing setter, is
                // retried on the grid position with a null position. A second failure therefore
                // ends in the message below rather than recursing again.
                if (_positionInGrid != null)
                {
                    setPropertyMethodToCtrl(_positionInGrid, kterou, hodnota, _hlavniTrida, null);
                }
                else
                {
                    List<string> properties = new List<string>();
                    // These two names are dropped silently when there is no grid position to take
                    // them.
                    properties.AddRange(new string[] { "DocUpresneniPopisu", "GenerovatPopis" });
                    if (!properties.Contains(kterou)) CYVETO.Prizpusobeni.CYVETOAplication.MessageBox.Show(string.Format("Nepodařilo se nastavit vlastnost {0}.", kterou));
                }
                
            }
        }

        private static void setEvent(object kam, string kterou, object hodnota, Control _hlavniTrida)
        {
            // Only handlers of type System.EventHandler are wired; events of any other delegate
            // type stay unbound without a message.
            EventInfo ei = kam.GetType().GetEvent(kterou);
            if (ei != null)
            {
                switch (ei.EventHandlerType.ToString())
                {
                    case "System.EventHandler":
                        MethodInfo metoda = _hlavniTrida.GetType().GetMethod(hodnota.ToString(), BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                        // The attribute value names an instance method on the form, and the
                        // delegate is bound to the form object. If no fitting method exists,
                        // CreateDelegate throws and the caller's catch handles it.
                        Delegate _EH = Delegate.CreateDelegate(ei.EventHandlerType, _hlavniTrida, hodnota.ToString());
                        ei.AddEventHandler(kam, _EH);
                        break;
                }
            }
        }

        private static void setProperty(object kam, string kterou, object hodnota)
        {
            // A property that does not exist is skipped without error.
            PropertyInfo pi = kam.GetType().GetProperty(kterou);
            // (4) vlozim do property, jednoduse podle typu vlastnosti, jesti se to da pretypovat, pak prevest
            if (pi != null)
            {
                // Attribute text is converted only for Int32, Boolean and DateTime properties. Any
                // other type receives the value unchanged, so it must already fit the property (as
                // the Padding built above does); otherwise SetValue throws to the caller.
                switch (pi.PropertyType.ToString())
                {
                    case "System.Int32":
                        pi.SetValue(kam, Convert.ToInt32(hodnota), null);
                        break;
                    case "System.Boolean":
                        pi.SetValue(kam, Convert.ToBoolean(hodnota), null);
                        break;
                    case "System.DateTime":
                        pi.SetValue(kam, Convert.ToDateTime(hodnota), null);
                        break;
                    default:
                        pi.SetValue(kam, hodnota, null);
                        break;
                }
            }
        }
        #endregion

        #region konstruktory
        #endregion
    }
}
