/*
 * Static proxy over XMLConfig.cXmlConfig_NewSingl, with one method for each target method and the
 * same signatures, overloads included. Every call reads Sys.AvTrace.OnlyOneProxy at call time.
 * When the flag is true, the call passes the target type, the method name as a string and the
 * arguments packed into an object array to CallProcedure.Invoke, then casts the returned object to
 * the declared result type. When it is false, the call creates a new cXmlConfig_NewSingl and calls
 * the method directly. Because each call gets a fresh instance, no target instance state survives
 * between calls through this class.
 */
using System.Collections;
using System.Data;

using CYVETO;

using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.CYVETOFramework {
	public class cXmlConfig_NewSingl_Proxy {
		public static System.Data.DataTable VratNastaveniUzivatele(DBGuid sId, DBGuid cUzivatel_id) {
			if (Sys.AvTrace.OnlyOneProxy) {
				// A result of another type throws InvalidCastException here, in the proxy, instead
				// of in the target. A null result passes through as null.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "VratNastaveniUzivatele", new object[]{sId, cUzivatel_id});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.VratNastaveniUzivatele(sId, cUzivatel_id);
			}
		}
		public static System.Data.DataTable VratNastaveniDefaultUzivatele(DBGuid sId) {
			if (Sys.AvTrace.OnlyOneProxy) {
				// The same dispatch as the method above, with sId as the only array element.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "VratNastaveniDefaultUzivatele", new object[]{sId});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.VratNastaveniDefaultUzivatele(sId);
			}
		}
		public static void UlozNastaveniUzivatele(DBGuid sId, System.Data.DataTable dtNastaveni) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "UlozNastaveniUzivatele", new object[]{sId, dtNastaveni});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.UlozNastaveniUzivatele(sId, dtNastaveni);
			}
		}
		/// <summary>
		/// Both UlozNastaveniUzivatele overloads send the same name string. Only the array differs,
		/// with two elements here against three in the overload above, and each array keeps its own
		/// overload's parameter order.
		/// </summary>
		public static void UlozNastaveniUzivatele(DBGuid sId, System.Data.DataTable vlozene, System.Data.DataTable zmenene) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "UlozNastaveniUzivatele", new object[]{sId, vlozene, zmenene});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.UlozNastaveniUzivatele(sId, vlozene, zmenene);
			}
		}
		/// <summary>
		/// Here cUzivatel_id is a string rather than the DBGuid used by VratNastaveniUzivatele. It
		/// is passed on unconverted on both paths.
		/// </summary>
		public static System.Data.DataTable VratSeznamNastaveni(DBGuid sId, string cUzivatel_id, string FullNodePath) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "VratSeznamNastaveni", new object[]{sId, cUzivatel_id, FullNodePath});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.VratSeznamNastaveni(sId, cUzivatel_id, FullNodePath);
			}
		}
		/// <summary>
		/// pcname and kod are both strings next to the string user ID, so the compiler will not
		/// catch a swap among these three in the array or in the direct call.
		/// </summary>
		public static DBGuid VratIDZaznamu(DBGuid sId, string cUzivatel_id, string pcname, string kod) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (DBGuid)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "VratIDZaznamu", new object[]{sId, cUzivatel_id, pcname, kod});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.VratIDZaznamu(sId, cUzivatel_id, pcname, kod);
			}
		}
		public static void SmazNastaveni(DBGuid sId, System.Data.DataTable deleted) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "SmazNastaveni", new object[]{sId, deleted});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.SmazNastaveni(sId, deleted);
			}
		}
		/// <summary>
		/// Three SmazNastaveni overloads share one name string. This overload and the one above
		/// both send two-element arrays, (DBGuid, DataTable) and (DBGuid, DBGuid), so on the Invoke
		/// path only the type of the second element differs between them.
		/// </summary>
		public static void SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "SmazNastaveni", new object[]{sId, cUzivatel_id});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.SmazNastaveni(sId, cUzivatel_id);
			}
		}
		public static System.Data.DataTable SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id, string kod) {
			if (Sys.AvTrace.OnlyOneProxy) {
				// This is the only SmazNastaveni overload that returns a value, a DataTable cast
				// from the Invoke result.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "SmazNastaveni", new object[]{sId, cUzivatel_id, kod});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.SmazNastaveni(sId, cUzivatel_id, kod);
			}
		}
		public static bool MaUzivatelNastaveni(DBGuid sId, DBGuid cUzivatel_id) {
			if (Sys.AvTrace.OnlyOneProxy) {
				// The (bool) cast unboxes the returned object, so a null from Invoke throws
				// NullReferenceException instead of yielding false.
				return (bool)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "MaUzivatelNastaveni", new object[]{sId, cUzivatel_id});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.MaUzivatelNastaveni(sId, cUzivatel_id);
			}
		}
		/// <summary>
		/// cUzivatel_id_zdroj and cUzivatel_id_cil are both DBGuid, so the compiler would not flag
		/// them being swapped. The array and the direct call both keep zdroj before cil, as in the
		/// signature.
		/// </summary>
		public static void NahradNastavUzivateleNastavJinehoUziv(DBGuid sId, DBGuid cUzivatel_id_zdroj, DBGuid cUzivatel_id_cil) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "NahradNastavUzivateleNastavJinehoUziv", new object[]{sId, cUzivatel_id_zdroj, cUzivatel_id_cil});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.NahradNastavUzivateleNastavJinehoUziv(sId, cUzivatel_id_zdroj, cUzivatel_id_cil);
			}
		}
		/// <summary>
		/// sId comes first, then dtNastaveni, then cUzivatel_id, matching the signature on both
		/// paths.
		/// </summary>
		public static void NahradNastaveniUzivatele(DBGuid sId, System.Data.DataTable dtNastaveni, DBGuid cUzivatel_id) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "NahradNastaveniUzivatele", new object[]{sId, dtNastaveni, cUzivatel_id});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.NahradNastaveniUzivatele(sId, dtNastaveni, cUzivatel_id);
			}
		}
		/// <summary>
		/// Unlike most methods here, sId comes fifth rather than first. The array repeats the
		/// signature order exactly, which matters because three parameters share the DBGuid type
		/// and would not be type-checked against one another on the Invoke path.
		/// </summary>
		public static NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniUzivateleUzivatelum(DBGuid cUzivatel_id_zdroj, System.Collections.Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (NH_Bool_DataTable_String_Int_ExceptionCollection)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "NastaveniUzivateleUzivatelum", new object[]{cUzivatel_id_zdroj, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.NastaveniUzivateleUzivatelum(cUzivatel_id_zdroj, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection);
			}
		}
		/// <summary>
		/// The seven-element array follows the signature order. jdeOZmeny and
		/// pouzeAlespon1PrihlUzivatelum are both bool, so mixing them up in the array or the direct
		/// call would go unflagged by the compiler.
		/// </summary>
		public static NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniZeSouboruUzivatelum(System.Data.DataTable dtNastaveni, bool jdeOZmeny, System.Collections.Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (NH_Bool_DataTable_String_Int_ExceptionCollection)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "NastaveniZeSouboruUzivatelum", new object[]{dtNastaveni, jdeOZmeny, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.NastaveniZeSouboruUzivatelum(dtNastaveni, jdeOZmeny, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection);
			}
		}
		/// <summary>
		/// The return type is fully qualified here but is the same TransparentProxy type returned
		/// by the two methods above. nastaveniUser, nastaveniUserMachine and ciloviUzivatele are
		/// all Hashtable, so their relative order is not type-checked.
		/// </summary>
		public static CYVETO.CYVETOFramework.TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection ProvedKonkretniNastaveniUzivatelum(System.Collections.Hashtable nastaveniUser, System.Collections.Hashtable nastaveniUserMachine, System.Collections.Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (NH_Bool_DataTable_String_Int_ExceptionCollection)CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "ProvedKonkretniNastaveniUzivatelum", new object[]{nastaveniUser, nastaveniUserMachine, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				return proc.ProvedKonkretniNastaveniUzivatelum(nastaveniUser, nastaveniUserMachine, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection);
			}
		}
		/// <summary>
		/// This method takes only sId and returns nothing on either path.
		/// </summary>
		public static void PrevedStaryConfigDoDB(DBGuid sId) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.XMLConfig.cXmlConfig_NewSingl), "PrevedStaryConfigDoDB", new object[]{sId});
			}
			else {
				CYVETOFramework.XMLConfig.cXmlConfig_NewSingl proc = new CYVETOFramework.XMLConfig.cXmlConfig_NewSingl();
				proc.PrevedStaryConfigDoDB(sId);
			}
		}
	}
}
