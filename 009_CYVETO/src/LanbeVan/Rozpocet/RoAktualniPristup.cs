/*
 * Budget-module settings as static properties that go to their backing store on every access, with
 * no caching. Most are per-user configuration entries under keys of the form Rozpocet\Name in
 * AvClientUserConfigSingl. Each getter reads the string, passing a default string, and converts
 * it; each setter writes value.ToString(), so flags are stored as True or False, which
 * Convert.ToBoolean parses back. ViditelnostProRozpad instead asks the data layer for a table
 * scoped to the session's accounting year. CiselnaRadaRozpDokladu is the only one that checks the
 * value it reads.
 */
using System;

namespace CYVETO.LanbeVan.Rozpocet
{
	/// <summary>
	/// Every member is static, so an instance carries no state.
	/// </summary>
	public class RoAktualniPristup
	{
		public RoAktualniPristup()
		{

		}
        /// <summary>
        /// Viditelnost 0-nic, 1-Rozpad
        /// </summary>
        public static int ViditelnostProRozpad
        {
            // Runs cRozUseRozpadViditelnost with the session ID and the current accounting year ID
            // as cUcetniRok_id, then reads column viditelnost of the first row. An empty result
            // makes Rows[0] throw, and a non-integer value makes Convert.ToInt32 throw
            // FormatException.
            get
            {
                System.Collections.Hashtable htPararmsViditelnostRozpad = new System.Collections.Hashtable();
                htPararmsViditelnostRozpad.Add("cUcetniRok_id", CYVETO.CYVETOFramework.Session.Current.CUcetniRok_id.ToString());

                System.Data.DataTable dtViditelnostRozpad = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cRozUseRozpadViditelnost", CYVETO.CYVETOFramework.Session.Current.ID, null, htPararmsViditelnostRozpad);

                int tViditelnostRozpad = Convert.ToInt32(dtViditelnostRozpad.Rows[0]["viditelnost"].ToString());

                return tViditelnostRozpad;
            }
        }

        /// <summary>
        /// Podle ní se generuje zatím současné číslo rozdokladu
        /// </summary>
        public static Int64 CiselnaRadaRozpDokladu
        {
            get
            {
                // The same key literal is repeated in the setter. The two must stay equal, or
                // writes and reads go to different entries.
                string KeyeNeviCiselnaRadaRozpDokladu = "Rozpocet\\CiselnaRadaRozpDokladu";
                Int64 tCiselnaRadaRozpDokladu = Convert.ToInt64(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyeNeviCiselnaRadaRozpDokladu, "0"));
                // Only 0, 5, 7, 8, 9 and 12 are accepted; anything else reads as 0. Example:
                // stored 9 returns 9, stored 6 returns 0. A non-numeric stored string throws
                // FormatException before this check.
                if (tCiselnaRadaRozpDokladu != 0 && tCiselnaRadaRozpDokladu != 5 && tCiselnaRadaRozpDokladu != 7 && tCiselnaRadaRozpDokladu != 8 && tCiselnaRadaRozpDokladu != 9 && tCiselnaRadaRozpDokladu != 12)
                {
                    tCiselnaRadaRozpDokladu = 0;
                }

                return tCiselnaRadaRozpDokladu;
            }
            // Stores any value without checking, so writing 6 succeeds but the getter then reports
            // 0.
            set
            {
                Int64 tCiselnaRadaRozpDokladu = value;
                string KeyNeviCiselnaRadaRozpDokladu = "Rozpocet\\CiselnaRadaRozpDokladu";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyNeviCiselnaRadaRozpDokladu, tCiselnaRadaRozpDokladu.ToString());
            }
        }

        /// <summary>
        ///  0...Ne, 1...Syntetika, 2...Analytika, za poslední dva čísla se apodle normálu má číslo rozpadu nastavit
        /// </summary>
        public static int CiselnaRadaRozpDokladuDleSyntetiky
        {
            get
            {
                string KeyNeviCiselnaRadaRozpDokladuDleSyntetiky = "Rozpocet\\CiselnaRadaRozpDokladuDleSyntetiky";

                // Defaults to 1 and, unlike CiselnaRadaRozpDokladu, comes back without a range
                // check, so values outside 0 to 2 pass through.
                int tCiselnaRadaRozpDokladuDleSyntetiky = Convert.ToInt32(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyNeviCiselnaRadaRozpDokladuDleSyntetiky, "1"));

                return tCiselnaRadaRozpDokladuDleSyntetiky;
            }
            set
            {
                int tCiselnaRadaRozpDokladuDleSyntetiky = value;
                string KeyNeviCiselnaRadaRozpDokladuDleSyntetiky = "Rozpocet\\CiselnaRadaRozpDokladuDleSyntetiky";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyNeviCiselnaRadaRozpDokladuDleSyntetiky, tCiselnaRadaRozpDokladuDleSyntetiky.ToString());
            }
        }

        /// <summary>
        /// Podle ní komunikuje účetní trvalý kód RozUse s účetnictvím FKSaldo resp FAKSaldo
        /// </summary>
        public static bool Financak
        {
            get
            {
                string KeyNeviFinancak = "Rozpocet\\Financak";
                // Defaults to true. Stored text must be True or False in any letter case, or
                // Convert.ToBoolean throws FormatException.
                bool tFinancak = Convert.ToBoolean(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyNeviFinancak, "true"));

                return tFinancak;
            }
            set
            {
                bool tFinancak = value;
                string KeyNeviFinancak = "Rozpocet\\Financak";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyNeviFinancak, tFinancak.ToString());
            }
        }

        /// <summary>
        /// Same read and write pattern as Financak, but defaults to false.
        /// </summary>
        public static bool RozpoctarGRC
        {
            get
            {
                string KeyneviRozpoctarGRC = "Rozpocet\\RozpoctarGRC";

                bool tRozpoctarGRC = Convert.ToBoolean(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyneviRozpoctarGRC, "false"));
                return tRozpoctarGRC;
            }
            set
            {
                bool tRozpoctarGRC = value;
                string KeyneviRozpoctarGRC = "Rozpocet\\RozpoctarGRC";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyneviRozpoctarGRC, tRozpoctarGRC.ToString());
            }
        }

        /// <summary>
        /// Defaults to false, like RozpoctarGRC.
        /// </summary>
        public static bool SpravceKapitolyGRC
        {
            get
            {
                string KeyneviSpravceKapitolyGRC = "Rozpocet\\SpravceKapitolyGRC";

                bool tSpravceKapitolyGRC = Convert.ToBoolean(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyneviSpravceKapitolyGRC, "false"));
                return tSpravceKapitolyGRC;
            }
            set
            {
                bool tSpravceKapitolyGRC = value;
                string KeyneviSpravceKapitolyGRC = "Rozpocet\\SpravceKapitolyGRC";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyneviSpravceKapitolyGRC, tSpravceKapitolyGRC.ToString());
            }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool AgregaceVRozpadu
        {
            get
            {
                string KeyneviAgregaceVRozpadu = "Rozpocet\\AgregaceVRozpadu";

                bool tAgregaceVRozpadu = Convert.ToBoolean(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyneviAgregaceVRozpadu, "false"));

                return tAgregaceVRozpadu;
            }
            set
            {
                bool tAgregaceVRozpadu = value;
                string KeyneviAgregaceVRozpadu = "Rozpocet\\AgregaceVRozpadu";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyneviAgregaceVRozpadu, tAgregaceVRozpadu.ToString());
            }
        }

        /// <summary>
        /// Právě se používá při Financaku, aby se věděla filtrovat zobrazovaná pozice pokud jde o SSP
        /// SSP, Centra výnosů a COnCerpani.
        /// </summary>
        public static bool FKSPPredCerp
        {
            // Defaults to false.
            get
            {
                string KeyneviFKSPPredCerp = "Rozpocet\\FKSPPredCerp";

                bool tFKSPPredCerp = Convert.ToBoolean(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyneviFKSPPredCerp, "false"));

                return tFKSPPredCerp;
            }
            set
            {
                bool tFKSPPredCerp = value;
                string KeyneviFKSPPredCerp = "Rozpocet\\FKSPPredCerp";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyneviFKSPPredCerp, tFKSPPredCerp.ToString());
            }
        }

        /// <summary>
        /// Defaults to true, like Financak and unlike the remaining flags here.
        /// </summary>
        public static bool MezirocniSrovSeskupCastka
        {
            get
            {
                string KeyneviMezirocniSrovSeskupCastka = "Rozpocet\\MezirocniSrovSeskupCastka";

                bool tMezirocniSrovSeskupCastka = Convert.ToBoolean(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(KeyneviMezirocniSrovSeskupCastka, "true"));

                return tMezirocniSrovSeskupCastka;
            }
            set
            {
                bool tMezirocniSrovSeskupCastka = value;
                string KeyneviMezirocniSrovSeskupCastka = "Rozpocet\\MezirocniSrovSeskupCastka";
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(KeyneviMezirocniSrovSeskupCastka, tMezirocniSrovSeskupCastka.ToString());
            }
        }
	}
}
