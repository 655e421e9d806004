/*
 * Builds a main menu strip from the agenda list the server returns for this application. The
 * container's "soubor" piece comes first, then one item for each flagged module with its flagged
 * agendas beneath it, then the "okno" and "napoveda" pieces. Every generated item sends its clicks
 * through OnClick to the MDI container, which is cast to MainMdiContainerIsprofin wherever it is
 * used.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Xml;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

using CYVETO.Client;
using CYVETO.Sys;


namespace CYVETO.EDS.Base
{
	public class cLightMenu : AvMenuStrip
	{
		private MainMdiContainer mMdi;
        public cLightMenu(MainMdiContainer mMdiC)
        {
			// This must be assigned before createMenu runs, because menu building and every click
			// handler read it.
			mMdi = mMdiC;

			createMenu();
		}

        /// <summary>
        /// Vytvoření menu
        /// </summary>
        private void createMenu()
        {
            MenuItems.Add(((MainMdiContainerIsprofin)mMdi).VratKusMenu("soubor"));

            //TRACE TEST
            //============================================
            AvTrace.WriteToTrace("Begin NactiXML", this, Session.Current.ID.ToString());
            //============================================
                
            XmlDocument document = new XmlDocument();
            // A ROOT element is created so the returned list can be loaded as its children, even
            // when it has several top-level MODUL nodes.
            document.AppendChild(document.CreateElement("ROOT"));

            document.DocumentElement.InnerXml = AgendyXMLFile_Proxy.SeznamAgend(HlavniTrida.Instance.ApplicationIdentifier.ToString());
           
            
            foreach (XmlNode moduleNode in document.DocumentElement)
            {
                // Non-element nodes such as whitespace or comments are skipped, so only MODUL
                // elements produce menu entries.
                if (moduleNode.NodeType == XmlNodeType.Element && moduleNode.Name == "MODUL")
                {
                    XmlElement moduleElement = (XmlElement)moduleNode;

                    // This comparison is exact and case-sensitive: a value of "true" or a missing
                    // attribute leaves the module and all its agendas out of the menu.
                    if (moduleElement.GetAttribute("LightMenu") == "True")
                    {
                        cLightMenuItem moduleMenuItem = new cLightMenuItem(moduleElement.GetAttribute("Guid").ToString(), moduleElement.GetAttribute("Name").ToString(), new EventHandler(this.OnClick));
                        MenuItems.Add(moduleMenuItem);

						foreach (XmlNode agendaNode in moduleNode)
						{
							if (agendaNode.NodeType == XmlNodeType.Element && agendaNode.Name == "AGENDA")
							{
								XmlElement agendaElement = (XmlElement)agendaNode;

								if (agendaElement.GetAttribute("LightMenu") == "True")
								{
									cLightMenuItem m = new cLightMenuItem(agendaElement.GetAttribute("Guid").ToString(), agendaElement.GetAttribute("Label").ToString(), new System.EventHandler(this.OnClick), agendaElement.GetAttribute("Shortcut"));
									
									// ICOFile is appended to the application path with no
									// separator added, and the icon is rendered at 16 pixels.
									string icoFile = Enviroment.GetAppPath() + agendaElement.GetAttribute("ICOFile").ToString();
									m.Icon = IcoManager.NavalBitmapuZIkony(icoFile, 16);
									moduleMenuItem.MenuItems.Add(m);
									// Unlike the LightMenu flag, this comparison ignores case, so
									// "True" or "TRUE" also adds a separator after the agenda.
									if (string.Compare(agendaElement.GetAttribute("NasledujeOddelovac"),"true", true) == 0)
									{
										moduleMenuItem.MenuItems.Add(new AvToolStripSeparator());
									}
								}
							}
						}
                    }
                }
            }            

            MenuItems.Add(((MainMdiContainerIsprofin)mMdi).VratKusMenu("okno"));
            MenuItems.Add(((MainMdiContainerIsprofin)mMdi).VratKusMenu("napoveda"));

			//TRACE TEST
			//============================================
			AvTrace.WriteToTrace("End NactiXML", this, Session.Current.ID.ToString());
			//============================================
			
		}

		/// <summary>
		/// This is the shared handler for every generated item, and it passes the clicked item on
		/// as sender.
		/// </summary>
		public void OnClick(object sender, System.EventArgs e)
		{
			((MainMdiContainerIsprofin)mMdi).UdalostMenu(sender, e);
		}
	}
}
