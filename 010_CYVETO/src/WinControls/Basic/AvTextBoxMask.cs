using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole s maskou. Maska je buď číselná "%#D,M[K|O|k][F|l]" (D číslic celkem, M desetinných míst;
	/// K jen kladná, k kladná se znaménkem, O kladná i záporná; F doplní desetinná místa při opuštění pole),
	/// Z jen záporná; nebo poziční: # číslice, &amp; písmeno, $ písmeno nebo číslice, ostatní znaky se píší tak, jak jsou
	/// (MaskBit: 1 povinná pozice, 0 nepovinná; bez MaskBit je nepovinná každá pozice), nebo "@email" pro e-mailovou adresu.
	/// </summary>
	public class AvTextBoxMask : AvTextBox
	{
		/// <summary>Jaké znaménko smí číslo mít.</summary>
		public enum KladnaZapornaObojiEnum
		{
			None,
			BezHodnoceni,
			Nezalezi,
			Kladna,
			KladnaSeZnakem,
			Zaporna,
			KladnaZaporna,
			Oboji,
			kladneIZaporne
		}

		private string mask = "";
		private string maskBit;
		private bool ciselna;
		private int pocetCislic;
		private int pocetDesetin;
		private bool doplnitDesetiny;
		private bool zobrazitMasku = true;
		private string oddelovacTisicu = "";
		private bool priLostFocusDoplnDleMasky = true;
		private KladnaZapornaObojiEnum kladnaZapornaOboji = KladnaZapornaObojiEnum.Oboji;
		private char blank = '_';
		private bool nastavuji;

		public AvTextBoxMask() : base()
		{
		}

		#region maska
		/// <summary>Maska pole (viz popis třídy); prázdná: bez masky.</summary>
		[DefaultValue("")]
		public string Mask
		{
			get { return mask; }
			set
			{
				mask = value ?? "";
				Match m = Regex.Match(mask, @"^%#(\d+),(\d+)([A-Za-z]*)");
				ciselna = m.Success;
				if (ciselna)
				{
					pocetCislic = int.Parse(m.Groups[1].Value);
					pocetDesetin = int.Parse(m.Groups[2].Value);
					string priznaky = m.Groups[3].Value;
					doplnitDesetiny = priznaky.IndexOf('F') >= 0;
					if (priznaky.IndexOf('K') >= 0) kladnaZapornaOboji = KladnaZapornaObojiEnum.Kladna;
					else if (priznaky.IndexOf('k') >= 0) kladnaZapornaOboji = KladnaZapornaObojiEnum.KladnaSeZnakem;
					else if (priznaky.IndexOf('Z') >= 0) kladnaZapornaOboji = KladnaZapornaObojiEnum.Zaporna;
					else if (priznaky.IndexOf('O') >= 0) kladnaZapornaOboji = KladnaZapornaObojiEnum.Oboji;
					TextAlign = HorizontalAlignment.Right;
				}
				else if (mask.Length > 0 && mask[0] != '@')
					MaxLength = mask.Length;
			}
		}

		/// <summary>Povinné (1) a nepovinné (0) pozice poziční masky.</summary>
		[DefaultValue(null)]
		public string MaskBit
		{
			get { return maskBit; }
			set { maskBit = value; }
		}

		/// <summary>Prázdná místa masky se ukazují znakem Blank.</summary>
		[DefaultValue(true)]
		public bool ZobrazitMasku
		{
			get { return zobrazitMasku; }
			set { zobrazitMasku = value; }
		}

		[DefaultValue('_')]
		public char Blank
		{
			get { return blank; }
			set { blank = value; }
		}

		/// <summary>Oddělovač tisíců celé části čísla (prázdný = bez oddělovače).</summary>
		[DefaultValue("")]
		public string OddelovacTisicu
		{
			get { return oddelovacTisicu; }
			set { oddelovacTisicu = value; }
		}

		/// <summary>Při opuštění pole se číslo doplní podle masky (desetinná místa).</summary>
		[DefaultValue(true)]
		public bool PriLostFocusDoplnDleMasky
		{
			get { return priLostFocusDoplnDleMasky; }
			set { priLostFocusDoplnDleMasky = value; }
		}

		[DefaultValue(KladnaZapornaObojiEnum.Oboji)]
		public KladnaZapornaObojiEnum KladnaZapornaOboji
		{
			get { return kladnaZapornaOboji; }
			set { kladnaZapornaOboji = value; }
		}

		private bool zapornaPovolena
		{
			get
			{
				return kladnaZapornaOboji != KladnaZapornaObojiEnum.Kladna && kladnaZapornaOboji != KladnaZapornaObojiEnum.KladnaSeZnakem;
			}
		}

		/// <summary>Text doplněný do celé poziční masky (chybějící místa znakem Blank).</summary>
		[Browsable(false)]
		public string TextSMaskou
		{
			get
			{
				if (ciselna || mask.Length == 0 || mask[0] == '@') return Text;
				StringBuilder sb = new StringBuilder();
				string t = Text ?? "";
				for (int i = 0; i < mask.Length; i++)
				{
					if (jeZastupny(mask[i]))
						sb.Append(i < t.Length ? t[i] : blank);
					else
						sb.Append(mask[i]);
				}
				return sb.ToString();
			}
		}

		private static bool jeZastupny(char c)
		{
			return c == '#' || c == '&' || c == '$';
		}

		private static bool odpovida(char maska, char c)
		{
			switch (maska)
			{
				case '#': return char.IsDigit(c);
				case '&': return char.IsLetter(c);
				case '$': return char.IsLetterOrDigit(c);
				default: return c == maska;
			}
		}
		#endregion

		#region hodnota
		/// <summary>Číselná hodnota textu (null, když je pole prázdné nebo text není číslo).</summary>
		[Browsable(false)]
		public decimal? CiselnaHodnota
		{
			get
			{
				decimal d;
				string t = (Text ?? "").Replace(" ", "").Replace("\u00a0", "");
				if (t.Length == 0 || !decimal.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out d)) return null;
				return d;
			}
		}

		/// <summary>Zapíše hodnotu do pole (potomci ji mohou před zápisem upravit).</summary>
		protected virtual void nastavSiHodnotu(string hodnota)
		{
			Text = hodnota;
			SelectionStart = (hodnota ?? "").Length;
		}

		/// <summary>
		/// Platnost podle masky: povinné pole musí být vyplněné, číslo musí mít povolené znaménko a počet číslic,
		/// poziční maska povinné pozice, e-mail tvar adresy.
		/// </summary>
		public override bool IsValid()
		{
			if (!base.IsValid()) return false;
			string t = Text ?? "";
			if (t.Length == 0) return true;
			if (ciselna)
			{
				decimal? d = CiselnaHodnota;
				if (d == null) return false;
				if (d < 0 && !zapornaPovolena) return false;
				if (d > 0 && kladnaZapornaOboji == KladnaZapornaObojiEnum.Zaporna) return false;
				decimal abs = Math.Abs(d.Value);
				return Math.Truncate(abs).ToString(CultureInfo.InvariantCulture).Length <= Math.Max(1, pocetCislic - pocetDesetin)
					&& decimal.Round(abs, pocetDesetin) == abs;
			}
			if (mask == "@email")
				return Regex.IsMatch(t, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
			if (mask.Length > 0)
			{
				string sMaskou = TextSMaskou;
				for (int i = 0; i < mask.Length; i++)
				{
					bool povinna = maskBit != null && i < maskBit.Length && maskBit[i] == '1';
					char c = sMaskou[i];
					if (c == blank && !povinna) continue;
					if (!odpovida(mask[i], c)) return false;
				}
			}
			return true;
		}
		#endregion

		#region zadavani
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar) || mask.Length == 0 || mask[0] == '@') return;
			if (ciselna)
			{
				string oddelovac = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				bool znak = e.KeyChar == '-' && zapornaPovolena && SelectionStart == 0 && !Text.StartsWith("-");
				bool desetinna = (e.KeyChar == ',' || e.KeyChar == '.') && pocetDesetin > 0 && Text.IndexOf(oddelovac) < 0;
				if (desetinna && e.KeyChar.ToString() != oddelovac)
				{
					e.Handled = true;
					SelectedText = oddelovac;
					return;
				}
				e.Handled = !(char.IsDigit(e.KeyChar) || znak || desetinna);
			}
			else
			{
				int pozice = SelectionStart;
				e.Handled = pozice >= mask.Length || !(jeZastupny(mask[pozice]) ? odpovida(mask[pozice], e.KeyChar) : e.KeyChar == mask[pozice]);
				if (e.Handled && pozice < mask.Length && !jeZastupny(mask[pozice]))
				{
					// Literál masky se doplní sám a znak se zkusí na další pozici.
					SelectedText = mask[pozice].ToString();
					if (pozice + 1 < mask.Length && odpovida(mask[pozice + 1], e.KeyChar))
						e.Handled = false;
				}
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			if (ciselna && priLostFocusDoplnDleMasky && !nastavuji)
			{
				decimal? d = CiselnaHodnota;
				if (d != null)
				{
					nastavuji = true;
					try
					{
						string format = (String.IsNullOrEmpty(oddelovacTisicu) ? "0" : "#,##0") + (pocetDesetin > 0 ? "." + new string(doplnitDesetiny ? '0' : '#', pocetDesetin) : "");
						NumberFormatInfo nf = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
						if (!String.IsNullOrEmpty(oddelovacTisicu)) nf.NumberGroupSeparator = oddelovacTisicu;
						Text = d.Value.ToString(format, nf);
					}
					finally
					{
						nastavuji = false;
					}
				}
			}
			base.OnLeave(e);
		}
		#endregion
	}
}
