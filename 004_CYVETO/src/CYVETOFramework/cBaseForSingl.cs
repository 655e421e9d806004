/*
 * Base for classes passed by reference over remoting; its constructor throws only when
 * BezimClientServer, IsClient, JsemNaProseku() and NotDesignMode are all true and ZakazatRemoting
 * is false.
 */
using System;
using System.Runtime.Remoting;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
    public abstract class cBaseForSingl : MarshalByRefObject
    {
        public cBaseForSingl()
        {
            if (Enviroment.BezimClientServer)
                if (Session.IsClient)
                    if (Enviroment.JsemNaProseku())
                        if (!Sys.AvTrace.ZakazatRemoting)
                            if (Sys.SharedFramework.NotDesignMode)
                            {
                                throw new Exception("cBaseForSingl byl zavolán z klienta!");
                            }
        }
    }
}
