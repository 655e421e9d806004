/*
 * Runs a method named by a type and a string, either through a web service or by reflection in
 * this process, and converts objects to and from Base64 text for the web-service route. Invoke is
 * the entry point: on a client with remoting allowed it retries failed web requests under one
 * action id, and otherwise it calls inner_Invoke directly. inner_Invoke keeps each result in
 * RetKolekce.Instance under its action id. A repeated attempt, whether from Invoke or ByWSInvoke,
 * can then be answered from there instead of running the method again. The smaller classes are
 * data shapes for the XML conversion branches.
 */
namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml.Serialization;
    using CYVETO.CYVETOFramework.Attribute;

    [ServerSide(ServerMode.Server)]
    public class CallProcedure : cBaseForSingl
    {
        /// <summary>
        /// Reverses Obj2B64String with BinaryFormatter. A null or empty string returns null, and
        /// text that is not valid Base64 makes Convert.FromBase64String throw FormatException.
        /// </summary>
        public static object B64String2Obj(string Base64String)
        {
            object obj2 = null;
            if (!string.IsNullOrEmpty(Base64String))
            {
                byte[] buffer = Convert.FromBase64String(Base64String);
                using (MemoryStream stream = new MemoryStream(buffer))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    obj2 = formatter.Deserialize(stream);
                }
            }
            return obj2;
        }

        /// <summary>
        /// Null or empty text returns null here, so the overload below only receives non-empty
        /// text.
        /// </summary>
        public static object B64String2ObjSave(string Base64String)
        {
            object obj2 = null;
            if (!string.IsNullOrEmpty(Base64String))
            {
                obj2 = B64String2ObjSave(Base64String, null);
            }
            return obj2;
        }

        /// <summary>
        /// flag is fixed to true, so the result comes from B64String2Obj and typ is not used; the
        /// else branch reads the XML form written by the else branch of Obj2B64StringSave.
        /// </summary>
        public static object B64String2ObjSave(string Base64String, Type typ)
        {
            object obj2 = null;
            bool flag = true;
            if (flag)
            {
                obj2 = B64String2Obj(Base64String);
            }
            else
            {
                if (typ == null)
                {
                    typ = new SerializovanyObjekt().GetType();
                }
                Stream stream = new MemoryStream(Convert.FromBase64String(Base64String));
                XmlSerializer serializer = new XmlSerializer(typ);
                obj2 = serializer.Deserialize(stream);
                stream.Close();
                if (obj2 is SerializovanyObjekt)
                {
                    typ = Type.GetType(((SerializovanyObjekt) obj2).AssemblyQualifiedName);
                    ArrayList arrayList = ((SerializovanyObjekt) obj2).arrayList;
                    obj2 = B64String2ObjSave(((SerializovanyObjekt) obj2).SerializeString, typ);
                    if (obj2 is ISerializace)
                    {
                        ((ISerializace) obj2).SetObjectData(arrayList);
                    }
                }
                if (obj2 is SpatnyObjekt)
                {
                    obj2 = VratSpatnyObjekt(((SpatnyObjekt) obj2).hodnota);
                }
                if ((obj2 is NH_ArrayObject_Int_Novy) || (obj2 is SmallBaseObject))
                {
                    obj2 = VratSpatnyObjekt(obj2);
                }
                if (obj2 is HashSerialize)
                {
                    obj2 = ((HashSerialize) obj2).VratHashTable();
                }
            }
            return obj2;
        }

        /// <summary>
        /// Takes the attempt number and action id from the caller instead of creating them, so a
        /// resent request with the same id and an attempt above 1 is answered from RetKolekce.
        /// </summary>
        public static object ByWSInvoke(Type Type, string Method, object[] Parameters, int PokusCislo, string IdAkce)
        {
            return new CallProcedure().inner_Invoke(Type, Method, Parameters, PokusCislo, IdAkce);
        }

        /// <summary>
        /// The client loop below never ends normally, because each pass returns, throws, or raises
        /// pokusCislo and throws once it reaches num2. The local block after it therefore runs only
        /// when Session.IsClient is false or Sys.AvTrace.ZakazatRemoting is true, and always as
        /// attempt 1.
        /// </summary>
        public static object Invoke(Type _typ, string metoda, params object[] _params)
        {
            cActiveUsersStack.Initialize();
            int pokusCislo = 1;
            // One GUID per Invoke call, reused by every retry so that a repeat can be matched to
            // the action it repeats.
            string idAkce = Guid.NewGuid().ToString();
            // Attempt limit: pokusCislo runs from 1 to 4, so at most four sends are made. The user
            // is asked after failures 1 to 3, and the prompt shows the attempt about to be made;
            // the fourth failure raises pokusCislo to 5 and rethrows without asking.
            int num2 = 5;
            CallProcedure procedure = null;
            if (Session.IsClient && !Sys.AvTrace.ZakazatRemoting)
            {
                while (pokusCislo < num2)
                {
                    try
                    {
                        if (Sys.AvTrace.OneProxyWS)
                        {
                            Sys.CYVETOWebProxy.CYVETOOneProxyService service = new Sys.CYVETOWebProxy.CYVETOOneProxyService();
                            string service_URL = WebServicesUtils.VratAdresuWeServisu(service);
                            service.Url = service_URL;
                            string[] values = null;
                            // Each argument becomes its own Base64 string. Null arguments stay
                            // null entries so positions still match the parameters, and a null
                            // _params sends a null array.
                            if (_params != null)
                            {
                                values = new string[_params.Length];
                                for (int i = 0; i < values.Length; i++)
                                {
                                    if (_params[i] != null)
                                    {
                                        values[i] = Obj2B64StringSave(_params[i]);
                                    }
                                }
                            }
                            // The type travels as its assembly-qualified name together with the
                            // attempt number and action id, and the returned string is decoded
                            // with B64String2ObjSave.
                            return B64String2ObjSave(service.WebInvoke(_typ.AssemblyQualifiedName, metoda, values, pokusCislo, idAkce));
                        }
                        procedure = new CallProcedure();
                        return procedure.inner_Invoke(_typ, metoda, _params, pokusCislo, idAkce);
                    }
                    catch (System.Reflection.TargetInvocationException exception)
                    {
                        // Reflection wraps the target method's exception, so the inner stack trace
                        // is saved first; throwing that exception object again replaces its
                        // StackTrace.
                        PomocnaXBAP.StackTraceFromProxy = exception.InnerException.StackTrace;
                        throw exception.InnerException;
                    }
                    catch (System.Net.WebException exception2)
                    {
                        pokusCislo++;
                        if (pokusCislo >= num2 || Prizpusobeni.CYVETOAplication.MessageBox.Show("Při odesílání požadavku na server došlo k chybě. Přejete si akci opakovat? " + pokusCislo.ToString() + "\r\n" + exception2.ToString(), "Dotaz", Prizpusobeni.CYVETOMessageBoxButtons.YesNo, Prizpusobeni.CYVETOMessageBoxIcon.Question) == Prizpusobeni.CYVETODialogResult.No)
                        {
                            throw;
                        }
                    }
                }
            }
            try
            {
                procedure = new CallProcedure();
                // Calls on Sys.innerStateServerSingl go through CallProcedureStateServer, an empty
                // subclass that carries its own ServerSide attribute.
                if (_typ == typeof(Sys.innerStateServerSingl))
                {
                    procedure = new CallProcedureStateServer();
                }
                return procedure.inner_Invoke(_typ, metoda, _params, pokusCislo, idAkce);
            }
            catch (System.Reflection.TargetInvocationException exception3)
            {
                PomocnaXBAP.StackTraceFromProxy = exception3.InnerException.StackTrace;
                throw exception3.InnerException;
            }
        }

        /// <summary>
        /// Creates a new instance of _typ with Activator.CreateInstance for every call, so the type
        /// needs a parameterless constructor and no instance state carries over between calls.
        /// </summary>
        public object inner_Invoke(Type _typ, string metoda, object[] _params, int pokusCislo, string idAkce)
        {
            cActiveUsersStack.Initialize();
            object obj2 = null;
            // On a repeat attempt the value stored under idAkce decides the outcome.
            // NepodporovanyResult or MetodaBylaZavolana raises an exception, any other non-null
            // value is returned as the result, and null leaves obj2 null so the method runs again.
            if (pokusCislo > 1)
            {
                Console.WriteLine("Opakovany pozadavek");
                object obj3 = RetKolekce.Instance[idAkce];
                if (obj3 is NepodporovanyResult)
                {
                    throw new Exception("Opakované volání nemůže být provedeno, protože už na serveru proběhlo a výsledek nebylo možné uložit.");
                }
                if (obj3 is MetodaBylaZavolana)
                {
                    throw new Exception("Opakované volání nemůže být provedeno, protože na serveru není uložen výsledek.");
                }
                obj2 = obj3;
            }
            if (obj2 == null)
            {
                Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, '0'));
                Console.WriteLine(string.Format("Typ: {0}, metoda: {1}", _typ.ToString(), metoda));
                // Stored before the call so that, if the method throws, this value is what a later
                // repeat with the same id finds.
                RetKolekce.Instance[idAkce] = default(MetodaBylaZavolana);
                obj2 = _typ.InvokeMember(metoda, System.Reflection.BindingFlags.InvokeMethod, null, Activator.CreateInstance(_typ), _params);
                Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, '0'));
                // A null result is stored as null, so a repeat of a call that returned null runs
                // the method again.
                RetKolekce.Instance[idAkce] = obj2;
                if (AvPerformanceCounterCategory.Pc_pocetInvoke != null)
                {
                    AvPerformanceCounterCategory.Pc_pocetInvoke.Increment();
                }
            }
            return obj2;
        }

        /// <summary>
        /// Serializes the object graph with BinaryFormatter and Base64-encodes the bytes. Null
        /// gives null, and a type not marked Serializable makes Serialize throw
        /// SerializationException.
        /// </summary>
        public static string Obj2B64String(object Object)
        {
            string str = null;
            if (Object != null)
            {
                byte[] buffer;
                using (MemoryStream stream = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, Object);
                    buffer = stream.GetBuffer();
                }
                str = Convert.ToBase64String(buffer);
            }
            return str;
        }

        /// <summary>
        /// flag is fixed to true, so the output comes from Obj2B64String; the else branch writes
        /// the XML form, wrapped in a SerializovanyObjekt envelope that records the type name.
        /// </summary>
        public static string Obj2B64StringSave(object Object)
        {
            string str = null;
            bool flag = true;
            if (flag)
            {
                str = Obj2B64String(Object);
            }
            else if (Object != null)
            {
                HashSerialize serialize;
                if (Object is Hashtable)
                {
                    serialize = new HashSerialize();
                    serialize.NactiHashTable((Hashtable) Object);
                    Object = serialize;
                }
                Object = UpravSpatnyObjekt(Object);
                Type type = Object.GetType();
                XmlSerializer serializer = new XmlSerializer(Object.GetType());
                MemoryStream stream = new MemoryStream();
                serializer.Serialize(stream, Object);
                stream.Flush();
                byte[] buffer = stream.GetBuffer();
                stream.Close();
                str = Convert.ToBase64String(buffer);
                if (!(Object is SerializovanyObjekt))
                {
                    SerializovanyObjekt objekt = new SerializovanyObjekt {
                        AssemblyQualifiedName = type.AssemblyQualifiedName,
                        SerializeString = str
                    };
                    if (Object is ISerializace)
                    {
                        objekt.arrayList = ((ISerializace) Object).GetObjectData();
                    }
                    str = Obj2B64StringSave(objekt);
                }
            }
            return str;
        }

        /// <summary>
        /// Prepares a value for XML writing. A one-character string with code 0x10 or 0x11 becomes
        /// a SpatnyObjekt holding "CHAR_16" or "CHAR_17". An NH_ArrayObject_Int is copied into an
        /// NH_ArrayObject_Int_Novy with an ArrayList for Data. A DataTable with a null or empty
        /// TableName is renamed "table1" in place, which changes the caller's table.
        /// </summary>
        private static object UpravSpatnyObjekt(object obj)
        {
            if (obj is string)
            {
                if (obj.ToString() == Convert.ToChar(0x10).ToString())
                {
                    obj = new SpatnyObjekt {
                        hodnota = "CHAR_16"
                    };
                    return obj;
                }
                if (obj.ToString() == Convert.ToChar(0x11).ToString())
                {
                    obj = new SpatnyObjekt {
                        hodnota = "CHAR_17"
                    };
                }
                return obj;
            }
            if (obj is NH_ArrayObject_Int)
            {
                NH_ArrayObject_Int_Novy novy = new NH_ArrayObject_Int_Novy();
                ArrayList list = new ArrayList();
                int pocetRadek = ((NH_ArrayObject_Int) obj).PocetRadek;
                foreach (object obj3 in ((NH_ArrayObject_Int) obj).Data)
                {
                    list.Add(obj3);
                }
                novy.Data = list;
                novy.PocetRadek = pocetRadek;
                return novy;
            }
            if (obj is DataTable)
            {
                if (!string.IsNullOrEmpty(((DataTable) obj).TableName))
                {
                    return obj;
                }
                ((DataTable) obj).TableName = "table1";
            }
            return obj;
        }

        /// <summary>
        /// Reverses UpravSpatnyObjekt: "CHAR_16" and "CHAR_17" become the 0x10 and 0x11 characters
        /// again, and an NH_ArrayObject_Int_Novy becomes an NH_ArrayObject_Int holding an object
        /// array of the same items. Other values pass through unchanged.
        /// </summary>
        private static object VratSpatnyObjekt(object obj)
        {
            if (obj is string)
            {
                if (obj.ToString() == "CHAR_16")
                {
                    obj = Convert.ToChar(0x10).ToString();
                    return obj;
                }
                if (obj.ToString() == "CHAR_17")
                {
                    obj = Convert.ToChar(0x11).ToString();
                }
                return obj;
            }
            if (!(obj is NH_ArrayObject_Int_Novy))
            {
                return obj;
            }
            NH_ArrayObject_Int_Novy novy = (NH_ArrayObject_Int_Novy) obj;
            NH_ArrayObject_Int novy2 = new NH_ArrayObject_Int();
            ArrayList data = novy.Data;
            object[] objArray = new object[data.Count];
            int pocetRadek = novy.PocetRadek;
            for (int i = 0; i < data.Count; i++)
            {
                objArray[i] = data[i];
            }
            novy2.Data = objArray;
            novy2.PocetRadek = pocetRadek;
            return novy2;
        }
    }

    /// <summary>
    /// Keeps a Hashtable as parallel lists, with key[i] paired with value[i] in enumeration order.
    /// NactiHashTable must run before VratHashTable, which would otherwise meet a null list, and
    /// Hashtable.Add throws ArgumentException if the lists hold a repeated key.
    /// </summary>
    public class HashSerialize
    {
        public ArrayList key;
        public ArrayList value;

        public void NactiHashTable(Hashtable hash)
        {
            this.key = new ArrayList();
            this.value = new ArrayList();
            foreach (object obj2 in hash.Keys)
            {
                this.key.Add(obj2);
                this.value.Add(hash[obj2]);
            }
        }

        public Hashtable VratHashTable()
        {
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < this.key.Count; i++)
            {
                hashtable.Add(this.key[i], this.value[i]);
            }
            return hashtable;
        }
    }

    /// <summary>
    /// Marker with no members, allowed once per method and not inherited by overrides.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public class MethodSinglAttribute : System.Attribute
    {
    }

    public class NH_ArrayObject_Int_Novy
    {
        public ArrayList Data;
        public int PocetRadek;
    }

    /// <summary>
    /// Envelope for a value: SerializeString holds its encoded form, AssemblyQualifiedName the type
    /// to read it back as, and arrayList what an ISerializace object returned from GetObjectData.
    /// </summary>
    public class SerializovanyObjekt
    {
        public ArrayList arrayList;
        public string AssemblyQualifiedName;
        public string SerializeString;
    }

    [ServerSide(ServerMode.Server)]
    public class CallProcedureStateServer : CallProcedure
    {
    }

    /// <summary>
    /// Carries a replacement value, such as "CHAR_16", in place of the original.
    /// </summary>
    public class SpatnyObjekt
    {
        public object hodnota;
    }

    public class TridaJakoParametr
    {
        private string data;
        private string fakeTyp;
        private string vyslednyTyp;

        public string Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        public string FakeTyp
        {
            get
            {
                return this.fakeTyp;
            }
            set
            {
                this.fakeTyp = value;
            }
        }

        public string VyslednyTyp
        {
            get
            {
                return this.vyslednyTyp;
            }
            set
            {
                this.vyslednyTyp = value;
            }
        }
    }
}
