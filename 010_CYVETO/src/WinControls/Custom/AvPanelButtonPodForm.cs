/*
 * Places the button controls of a bottom panel from right to left. Any child that implements
 * IButtonPodForm is ordered by Poradi, spaced mezera pixels apart and centred vertically. The
 * layout runs again whenever a child is added or removed or the panel is resized, so callers only
 * need to add the buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Dolní panel formuláře s tlačítky (IButtonPodForm): viditelná tlačítka se řadí zprava podle Poradi.
	/// </summary>
	public class AvPanelButtonPodForm : AvPanel
	{
		/// <summary>
		/// Gap in pixels between neighbouring buttons and between the last button and the right
		/// edge.
		/// </summary>
		private const int mezera = 6;

		public AvPanelButtonPodForm()
		{
			Height = 36;
			ControlAdded += delegate { SrovnejTlacitka(); };
			ControlRemoved += delegate { SrovnejTlacitka(); };
			Resize += delegate { SrovnejTlacitka(); };
		}

		/// <summary>Rozmístí tlačítka zprava doleva v pořadí Poradi.</summary>
		public void SrovnejTlacitka()
		{
			List<Control> tlacitka = new List<Control>();
			foreach (Control c in Controls)
				if (c is IButtonPodForm) tlacitka.Add(c);
			// Sorts by descending Poradi, so the largest Poradi is placed first, at the right
			// edge; buttons with Poradi 1, 2 and 3 end up shown left to right as 1, 2, 3.
			tlacitka.Sort(delegate(Control a, Control b) { return ((IButtonPodForm)b).Poradi.CompareTo(((IButtonPodForm)a).Poradi); });
			int x = ClientSize.Width - mezera;
			foreach (Control c in tlacitka)
			{
				// Visibility is taken from JsemVidet on every layout, and hidden buttons take no
				// space; Math.Max keeps a button taller than the panel at the top instead of at a
				// negative y.
				c.Visible = ((IButtonPodForm)c).JsemVidet;
				if (!c.Visible) continue;
				x -= c.Width;
				c.Location = new System.Drawing.Point(x, Math.Max(0, (ClientSize.Height - c.Height) / 2));
				c.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				x -= mezera;
			}
		}
	}
}
