/*
 * Shows error and info dialogs through frmShowError, each with one detail panel put into its tab:
 * read-only text, a data grid under a header text box, or a control the caller supplies. Every
 * overload ends in one of three worker methods. Each worker returns without showing anything once
 * application closing has begun (Enviroment.ZaviraniAplikaceZahajenoB) or when AvTrace.UserType is
 * BuildIn. Otherwise it sets TextProOdeslani, adds the panel with AddToTab, and then calls
 * ZobrazSe with the modal flag. The grid variant hands its column-name map to grid_ColumnAdded
 * through the grid's Tag.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using System.Collections;
using System.Security.Principal;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Obsahuje nástroje pro zobrazení chyb uživateli
	/// </summary>
	public class InfoWindows
	{
		/// <summary>
		/// Vypíše do informační bublinky s tlačítkem Odeslat tak je schodnuto o Admistrativni sekci.
		/// </summary>
		/// <param name="shortInfoMessage">Zobrazený krátký text</param>
		/// <param name="sessionId">Id session</param>
		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId)
		{
			// Defaults to a modal dialog.
			UserInfo(shortInfoMessage, detailInfoMessage,  sessionId, true);
		}


		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId, bool modalni)
		{
			// Once closing has begun no window is created at all, so a late error during shutdown
			// cannot open a dialog.
			if (Enviroment.ZaviraniAplikaceZahajenoB) return;

			// A BuildIn user type gets no dialog; the call simply returns.
			if (AvTrace.UserType != AvTrace.UserTypeEnum.BuildIn)
			{
				frmShowError err = new frmShowError(shortInfoMessage, detailInfoMessage, sessionId);
				Panel detailInfo = new Panel();				
				// Leaves a 4-pixel margin around the docked text box inside the tab.
				detailInfo.DockPadding.All = 4;
				TextBox detailInfoM = new TextBox();
				detailInfoM.Dock = DockStyle.Fill;
				detailInfoM.ScrollBars = ScrollBars.Both;	
				detailInfoM.Multiline = true;
				detailInfoM.ReadOnly = true;
				detailInfoM.Text = detailInfoMessage;
				detailInfo.Controls.Add(detailInfoM);
				// With no separate text to send, the detail message is both shown and used as the
				// text to send.
				err.TextProOdeslani=detailInfoMessage;
				err.AddToTab(detailInfo);
				err.ZobrazSe(modalni);
			}
		}

		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string  textProOdeslani, DataTable table, Hashtable htColumnNames, DBGuid sessionId)
		{
			// Passes vyskaTextu -1, which the worker turns into the 48-pixel default text height,
			// and shows the dialog modally.
			UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, -1, sessionId, true);
		}


		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, DataTable table, Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId)
		{
			UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, sessionId, true);
		}


		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, DataTable table, Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId, bool modalni)
		{
			// Passes 200 as sirkaSloupcu.
			UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, 200, sessionId, modalni);
		}


		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string  textProOdeslani, DataTable table, Hashtable htColumnNames, int vyskaTextu, int sirkaSloupcu, DBGuid sessionId, bool modalni)
		{
			if (Enviroment.ZaviraniAplikaceZahajenoB) return;

			if (AvTrace.UserType != AvTrace.UserTypeEnum.BuildIn)
			{
				frmShowError err = new frmShowError(shortInfoMessage, detailInfoMessage, sessionId);
				Panel detailInfo = new Panel();
				detailInfo.DockPadding.All = 4;
				PanelProXPStyle xpDetail = new PanelProXPStyle();
				xpDetail.Dock = DockStyle.Fill;
				System.Windows.Forms.DataGridView grid = new System.Windows.Forms.DataGridView();

				// The handler is attached before DataSource is set because AutoGenerateColumns
				// creates the columns while binding, and each added column raises ColumnAdded;
				// hooking it afterwards would miss them.
				grid.ColumnAdded += new DataGridViewColumnEventHandler(grid_ColumnAdded);
				grid.AllowUserToAddRows=false;
				grid.AllowUserToDeleteRows=false;
				grid.AllowUserToOrderColumns=true;
				grid.AllowUserToResizeColumns=true;
				grid.AllowUserToResizeRows=true;
				grid.AutoGenerateColumns=true;
				grid.DataSource = table;
				grid.Dock = DockStyle.Fill;
				grid.BorderStyle = BorderStyle.None;
				// Tag carries the map from table column name to header text; grid_ColumnAdded
				// reads it and clears it when done.
				grid.Tag = htColumnNames;
				xpDetail.Controls.Add(grid);

				detailInfo.Controls.Add(xpDetail);

				TextBox txtInfo = new TextBox();

				txtInfo.Dock = DockStyle.Top;
				txtInfo.Multiline = true;
				txtInfo.ReadOnly = true;
				// Any negative height selects 48 pixels, e.g. -1 from the shorter overloads; 0 is
				// kept as given and gives a zero-height box.
				if (vyskaTextu >= 0)
					txtInfo.Height = vyskaTextu;
				else
					txtInfo.Height = 48;
				txtInfo.Text = detailInfoMessage;
				detailInfo.Controls.Add(txtInfo);

				// A null or empty textProOdeslani falls back to the detail message as the text to
				// send.
				if (textProOdeslani != null && textProOdeslani.Length>0)
					err.TextProOdeslani=textProOdeslani;
				else
					err.TextProOdeslani=detailInfoMessage;
				err.AddToTab(detailInfo);
				err.ZobrazSe(modalni);
			}
		}


		private static void grid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
		{
			System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
			if (grid.Tag != null && grid.Tag is Hashtable)
			{
				if (grid.DataSource != null && grid.DataSource is DataTable)
				{
					DataTable table = (DataTable)grid.DataSource;
					if (table.Columns.Count == grid.Columns.Count)
					{
						Hashtable htColumnNames = (Hashtable)grid.Tag;
						// Removes each grid column whose table column name is not a key in the
						// map. For example, a map with keys nazev and cislo over a table with id,
						// nazev and cislo leaves two columns.
						if (table != null && htColumnNames != null && grid.Columns.Count > 0)
						{
							// smazat vsechny sloupce, ktere jsou soucasti tabulky, ale nejsou v seznamu sloupcu, ktere maji byt videt
							foreach (DataColumn col in table.Columns)
								if (!htColumnNames.Contains(col.ColumnName))
									grid.Columns.Remove(col.ColumnName);
						}
						if (grid.Columns.Count > 0)
						{
							foreach (DataGridViewColumn column in grid.Columns)
							{
								column.ReadOnly = true;
								if (table != null && htColumnNames != null)
									column.HeaderText = htColumnNames[column.DataPropertyName].ToString();
							}
						}
						// Clearing Tag makes any later ColumnAdded event, such as one from
						// rebinding, leave the columns untouched, so the filtering runs once.
						grid.Tag = null;
					}
				}
			}
		}


		/// <summary>
		/// Vypíše do informační bublinky s tlačítkem Odeslat tak je Schodne o Admistrativni sekci.
		/// </summary>
		/// <param name="shortInfoMessage">Zobrazený krátký text</param>
		/// <param name="textProOdeslani">Text co se zobrazi po kliknuti na odeslat</param>
		/// <param name="controlDoDetailu">Control ktery se zobrazi po stisknuti tlacitka detail</param>
		/// <param name="sessionId">Id session</param>
		public static void UserInfo(string shortInfoMessage, string textProOdeslani, Control controlDoDetailu, DBGuid sessionId)
		{
			// Defaults to a modal dialog.
			UserInfo(shortInfoMessage, textProOdeslani, controlDoDetailu, sessionId, true);
		}

		public static void UserInfo(string shortInfoMessage, string textProOdeslani, Control controlDoDetailu, DBGuid sessionId, bool modalni)
		{

			if (Enviroment.ZaviraniAplikaceZahajenoB) return;
			if (AvTrace.UserType != AvTrace.UserTypeEnum.BuildIn)
			{
				// The text to send is also passed as the dialog's second constructor argument,
				// where the other overloads pass the detail message.
				frmShowError err = new frmShowError(shortInfoMessage, textProOdeslani, sessionId);
				Panel detailInfo = new Panel();				
				detailInfo.DockPadding.All = 4;
				// The caller's control becomes a child of this padded panel and is shown in the
				// dialog's tab.
				detailInfo.Controls.Add(controlDoDetailu);
				err.TextProOdeslani=textProOdeslani;
				err.AddToTab(detailInfo);
				err.ZobrazSe(modalni);
			}

		}

	}
}
