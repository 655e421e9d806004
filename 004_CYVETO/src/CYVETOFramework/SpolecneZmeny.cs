/*
 * Passes a state change on a posted document on to the linked invoice object, loading invoice
 * types by reflection from assemblies in the application folder. Each getter calls createClass
 * with an assembly file name and a full type name.
 */
using System;
using CYVETO.CYVETOFramework.CInterfaces;
using CYVETO.CYVETOFramework;
using System.Reflection;
using System.IO;

namespace CYVETO.CYVETOFramework
{
	public class SpolecneZmeny
	{
        #region UdelejZmeny

        /// <summary>
        /// Acts only on ICUtDoklad objects that have a linked-document id and whose old and new
        /// states differ; then ZmenStav runs on the received or issued invoice class chosen by
        /// VazebniSloupecPrvDokladu. It always returns null.
        /// </summary>
        public static object UdelejZmeny(SmallBaseObject o)
		{
			object returnObject = null;
			
			if (o is ICUtDoklad)
			{
				ICUtDoklad utDoklad = (ICUtDoklad)o;
				if (!String.IsNullOrEmpty(utDoklad.IdPrvDokladuVazanychNaUtDoklad) && (utDoklad.PuvodniStav != utDoklad.NovyStav))
				{
                    if ( utDoklad.VazebniSloupecPrvDokladu == CYVETO.CYVETOFramework.CInterfaces.VazebniSloupecPrvDokladuEnum.cFaPrijatyDoklad)
                    {
                        CYVETO.CYVETOFramework.CInterfaces.ICFaPrijatyDoklad faPrijatyDoklad = getFaPrijatyDoklad((DBGuid)o.SessionId.ToString());
                        faPrijatyDoklad.ZmenStav(utDoklad);
                    }

                    if (utDoklad.VazebniSloupecPrvDokladu == CYVETO.CYVETOFramework.CInterfaces.VazebniSloupecPrvDokladuEnum.cFaVydanyDoklad)
                    {
                        CYVETO.CYVETOFramework.CInterfaces.ICFaVydanyDoklad faVydanyDoklad = getFaVydanyDoklad((DBGuid)o.SessionId.ToString());
                        faVydanyDoklad.ZmenStav(utDoklad);
                    }
				}
			}

            return returnObject;
        }

        #endregion

        #region Methods

        private static CYVETO.CYVETOFramework.CInterfaces.ICPKDoklad getPKDoklad(DBGuid sId)
        {
                return (CYVETO.CYVETOFramework.CInterfaces.ICPKDoklad)createClass(sId, @"baPKPokladna", @"CYVETO.LanbeVan.PKPokladna.cPKDoklad");
        }
       
        private static CYVETO.CYVETOFramework.CInterfaces.ICZadanka getZadanka(DBGuid sId)
        {
                return (CYVETO.CYVETOFramework.CInterfaces.ICZadanka)createClass(sId, @"baSmlouvyAObjednavky", @"CYVETO.LanbeVan.SmlouvyAObjednavky.cZadanka");
        }

        public static CYVETO.CYVETOFramework.CInterfaces.ICFaPrijatyDoklad getFaPrijatyDoklad(DBGuid sId)
        {
                return (CYVETO.CYVETOFramework.CInterfaces.ICFaPrijatyDoklad)createClass(sId, @"baFakturace.dll", @"CYVETO.LanbeVan.Fakturace.cFaPrijatyDoklad");
        }

        public static CYVETO.CYVETOFramework.CInterfaces.ICFaVydanyDoklad getFaVydanyDoklad(DBGuid sId)
        {
                return (CYVETO.CYVETOFramework.CInterfaces.ICFaVydanyDoklad)createClass(sId, @"baFakturace.dll", @"CYVETO.LanbeVan.Fakturace.cFaVydanyDoklad");
        }

        /// <summary>
        /// The type must have a constructor taking one DBGuid; an unknown type name makes GetType
        /// return null and CreateInstance throw.
        /// </summary>
        private static object createClass(DBGuid sId, string _assembly, string _typ)
        {
            _assembly = Path.Combine(Enviroment.GetAppPath(), _assembly);
            Assembly assemly = Assembly.LoadFile(_assembly);
            Type typ = assemly.GetType(_typ);
            object pokl = Activator.CreateInstance(typ,new object[] { sId });

            return pokl;
        }
        #endregion

    }
}
