/*
 * Forwards every overload of cParametrySingl.UlozHodnotu and DejHodnotu, one proxy per overload,
 * and picks the route from AvTrace.OnlyOneProxy. On the true route, the arguments go into an
 * object array in exactly the order of the proxy's parameters. CallProcedure.Invoke receives only
 * the type, the method name and that array, so the array's length and element types are all that
 * tell the overloads apart. On the false route, the compiler binds the matching overload at
 * compile time on a fresh cParametrySingl.
 */
using System;
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class cParametrySingl_Proxy
	{
		/// <summary>
		/// This is the base store form. The longer forms add crypt first, idStrediska after
		/// novaHodnota and ulozDoDefault last, and each proxy keeps those positions in its array.
		/// </summary>
		public static void UlozHodnotu(string klic,DBGuid sId,string novaHodnota) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cParametrySingl),"UlozHodnotu",new object[]{klic,sId,novaHodnota});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				_cParametrySingl.UlozHodnotu(klic,sId,novaHodnota);
			}
		
		
		}
		/// <summary>
		/// Here crypt is the first array element, so the packed array starts with a Boolean instead
		/// of the klic string.
		/// </summary>
		public static void UlozHodnotu(bool crypt,string klic,DBGuid sId,string novaHodnota) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cParametrySingl),"UlozHodnotu",new object[]{crypt,klic,sId,novaHodnota});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				_cParametrySingl.UlozHodnotu(crypt,klic,sId,novaHodnota);
			}
		
		
		}
		public static void UlozHodnotu(string klic,DBGuid sId,string novaHodnota,string idStrediska) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cParametrySingl),"UlozHodnotu",new object[]{klic,sId,novaHodnota,idStrediska});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				_cParametrySingl.UlozHodnotu(klic,sId,novaHodnota,idStrediska);
			}
		
		
		}
		public static void UlozHodnotu(bool crypt,string klic,DBGuid sId,string novaHodnota,string idStrediska) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cParametrySingl),"UlozHodnotu",new object[]{crypt,klic,sId,novaHodnota,idStrediska});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				_cParametrySingl.UlozHodnotu(crypt,klic,sId,novaHodnota,idStrediska);
			}
		
		
		}
		/// <summary>
		/// ulozDoDefault is declared Boolean here and bool in the six-argument form. Both are
		/// System.Boolean, so the two arrays differ only by the leading crypt flag.
		/// </summary>
		public static void UlozHodnotu(string klic,DBGuid sId,string novaHodnota,string idStrediska,Boolean ulozDoDefault) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cParametrySingl),"UlozHodnotu",new object[]{klic,sId,novaHodnota,idStrediska,ulozDoDefault});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				_cParametrySingl.UlozHodnotu(klic,sId,novaHodnota,idStrediska,ulozDoDefault);
			}
		
		
		}
		public static void UlozHodnotu(bool crypt,string klic,DBGuid sId,string novaHodnota,string idStrediska,bool ulozDoDefault) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cParametrySingl),"UlozHodnotu",new object[]{crypt,klic,sId,novaHodnota,idStrediska,ulozDoDefault});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				_cParametrySingl.UlozHodnotu(crypt,klic,sId,novaHodnota,idStrediska,ulozDoDefault);
			}
		
		
		}
		/// <summary>
		/// The String cast lets a null result pass through as null, but any non-string result
		/// throws on the cast.
		/// </summary>
		public static String DejHodnotu(String klic,DBGuid sId) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{klic,sId});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(klic,sId);
			}
		
		
		}
		/// <summary>
		/// This overload and the next two all pack three elements: (Boolean, String, DBGuid),
		/// (String, DBGuid, Boolean) and (String, DBGuid, String). Only the position of the flag
		/// and the type of the third value separate them.
		/// </summary>
		public static String DejHodnotu(Boolean decrypt,String klic,DBGuid sId) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{decrypt,klic,sId});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(decrypt,klic,sId);
			}
		
		
		}
		public static String DejHodnotu(String klic,DBGuid sId,Boolean dejDefault) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{klic,sId,dejDefault});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(klic,sId,dejDefault);
			}
		
		
		}
		/// <summary>
		/// Four-element arrays also occur three times: decrypt with dejDefault, decrypt with
		/// idStrediska, and dejDefault with idStrediska. In this one the two flags sit on either
		/// side of klic and sId.
		/// </summary>
		public static String DejHodnotu(Boolean decrypt,string klic,DBGuid sId,bool dejDefault) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{decrypt,klic,sId,dejDefault});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(decrypt,klic,sId,dejDefault);
			}
		
		
		}
		public static String DejHodnotu(String klic,DBGuid sId,String idStrediska) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{klic,sId,idStrediska});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(klic,sId,idStrediska);
			}
		
		
		}
		public static String DejHodnotu(Boolean decrypt,String klic,DBGuid sId,String idStrediska) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{decrypt,klic,sId,idStrediska});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(decrypt,klic,sId,idStrediska);
			}
		
		
		}
		public static String DejHodnotu(String klic,DBGuid sId,Boolean dejDefault,String idStrediska) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{klic,sId,dejDefault,idStrediska});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(klic,sId,dejDefault,idStrediska);
			}
		
		
		}
		/// <summary>
		/// The widest read form packs five elements in the order decrypt, klic, sId, dejDefault,
		/// idStrediska, matching the direct call below.
		/// </summary>
		public static String DejHodnotu(Boolean decrypt,string klic,DBGuid sId,bool dejDefault,String idStrediska) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cParametrySingl),"DejHodnotu",new object[]{decrypt,klic,sId,dejDefault,idStrediska});
			}
			else{
				cParametrySingl _cParametrySingl = new cParametrySingl();
				return _cParametrySingl.DejHodnotu(decrypt,klic,sId,dejDefault,idStrediska);
			}
		
		
		}
	}
}
