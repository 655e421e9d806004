using System;
using System.Windows.Forms;
using System.Drawing;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Nabízí standardní barvy pro vykreslování.
	/// </summary>
	public class AvStyle
	{
		/// <summary>
		/// Initialised from GradientDefaultColor, so it starts as SteelBlue until GradientBaseColor
		/// is set.
		/// </summary>
		static Color gradientBaseColor = GradientDefaultColor;

        /// <summary>Aktuální FlatStyle pro AvButton.</summary>
		static public FlatStyle Flat = FlatStyle.Standard;


        /// <summary>
        /// Tato metoda, si bere obsah z registru a pokud zjisti, ze se jedna o xpstyle, tak se podiva na hodnoty.
        /// Default hodnoty jsou takove, ze se to bere ze vsech jine nez windows classic, ale v pozdejsi verzi by to
        /// mohlo byt psno napevno, takze o co se jedna takhle porad.
        /// </summary>
        /// <returns>TRUE, kdyz to je zelene</returns>
        public static bool MaXPStyleZelenou()        
        {
            bool toJeZelena = false;
            try
            {

                // The key is opened read-only and only its default value is read. A missing key
                // leaves the result false, which the caller treats as Classic.
                Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Plus!\\Themes\\Current", false);
                if(rKey != null)
                {
                    // Any theme name not containing "Windows Classic", including an empty one,
                    // counts as XP style; the check is case-sensitive.
                    if (rKey.GetValue("", "").ToString().IndexOf("Windows Classic") == -1)
                    {
                        toJeZelena = true;
                    }
                    rKey.Close();
                }
            }
            catch(Exception err)
            {
                CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
            }
            return toJeZelena;
        }

		/// <summary>
		/// Vrati barvu textu podle typu prihlaseneho uzivatele.
		/// </summary>
		static public Color DynamicTextColor
		{
			get
			{
				if (AvTrace.UserType == AvTrace.UserTypeEnum.Power )
					return SystemColors.WindowText; 
				else
					return Color.Blue; 
			}	
		}//konec DynamicTextColor

        /// <summary>Vlastnost nenastavuje barvu osovího kritéria, které se zobrazuje nad aktivní tabulkou.</summary>
		static public Color Zvyraznit
		{
			get
			{
				// When the tooltip colour matches the control colour, the highlight would not
				// stand out, so LightYellow is used instead.
				return (SystemColors.Info.Equals(SystemColors.Control) ? Color.LightYellow : SystemColors.Info);
			}
		}//konec Zvyraznit

        /// <summary>Ziska vychozi barvu pro gradientovy styl.</summary>
		static public Color GradientDefaultColor
		{
			get
			{
				return Color.SteelBlue;
			}

		}//koneÔ GradientDefaultColor

        /// <summary>Zkráceni vlastnosti, která nastavuje nedezimalni hodnotu barvy prouhu titulku.</summary>
		static public Color GradientBaseColor 
		{
			get { return AvStyle.gradientBaseColor; }
			set 
			{
				// Pure black is stored as (1,0,0), so the stored base colour is never exactly
				// 0,0,0. For example, setting Color.Black reads back as R=1, G=0, B=0.
				if(value.R == 0 && value.G == 0 && value.B == 0)
				{
					AvStyle.gradientBaseColor = Color.FromArgb(1, 0, 0);
				}					
				else
				{
					AvStyle.gradientBaseColor = value; 
				}	
			}
            
		}//koneÔ GradientBaseColor

        /// <summary>Ziska bílou barvu, která se pouziva ve vetsine pripadu jako Koncova barva gradientu</summary>
		static public Color GradientLightColor
		{
			get
			{
				return Color.White;
			}
		}//konec GradientLightColor

        /// <summary>
        /// Vrati barvu, která je mírne tmavší než bila ale ne tak tmavá, aby to vypadalo na Power checkboxech jako nealektivní stav.
        /// </summary>
		static public Color GradientMidleColor
		{
			get
			{
				// The base colour is kept and only the alpha is set to 108 of 255, about 42%
				// opacity, so the result follows any change to GradientBaseColor.
				return Color.FromArgb(108, GradientBaseColor);
			}
		}//konec GradientMidleColor

        /// <summary>
        /// Vrati barvu GradientBaseColor.
        /// </summary>
		static public Color GradientDarkColor
		{
			get
			{
				return GradientBaseColor;
			}
		}//konec GradientDarkColor

        /// <summary>
        /// Barva pozadi nahoře nad agendou
        /// </summary>
		static public Color NadpisNadAgendouColor
		{
			get
			{
				return Color.FromArgb(176, Color.Navy);
			}
		}//konec NadpisNadAgendouColor

		static public Color ProbihaNacitaniDatColor
		{
			get
			{
				return Color.Red;
			}
		}//konec ProbihaNacitaniDatColor

		static public Color ProbihaNacitaniDatProFSDColor
		{
			get
			{
				return Color.FromArgb(200, 0, 0); 
			}
        }//ProbihaNacitaniDatProFSDColor

		static public Color OznacAZvyrazniMenuProLadeni
		{
			get
			{
				return Color.Blue; 
			}
        }//konec OznacAZvyrazniMenuProLadeni

		static public Color GradientMenuDarkColor
		{
			get
			{
				// Alpha 38 of 255, about 15%, over the base colour; SelectedMenuItemColor uses the
				// same base with alpha 74 for a stronger tint.
				return Color.FromArgb(38, gradientBaseColor);		
			}
        }//GradientMenuDarkColor

        /// <summary>
        /// Tmavšší barva, která se vykresluje na onMouseOver. Je to tatáž barva jako GradientMenuDarkColor, ale s o trochu větzší 
        /// alfou, aby byt tmavši.
        /// </summary>
		static public Color SelectedMenuItemColor
		{
			get
			{
				return Color.FromArgb(74, gradientBaseColor);					
			}
		}//konec SelectedMenuItemColor 
	}//konec AvStyle
}//konec namespace CYVETO.WinControls.Basic
