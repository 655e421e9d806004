/*
 * Wraps each file and directory operation of cReadServerFile in a static method that picks a route
 * by Sys.AvTrace.OnlyOneProxy. When it is set, the call goes through CallProcedure.Invoke, with
 * the target method named as a string and the arguments in an object array. Otherwise a new
 * cReadServerFile is created and the method is called directly. The two routes must stay in step:
 * a renamed or re-signed target method still compiles here but fails at run time, and only on the
 * Invoke route.
 */
namespace CYVETO.CYVETOFramework
{
    public class cReadServerFile_Proxy
    {
        public static void DeleteFromDisk(string sFileName, string sPath)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cReadServerFile), "DeleteFromDisk", new object[] { sFileName, sPath });
            }
            else
            {
                new cReadServerFile().DeleteFromDisk(sFileName, sPath);
            }
        }

        /// <summary>
        /// Takes the full path in one string, whereas DeleteFromDisk takes the name and folder
        /// separately.
        /// </summary>
        public static void DeleteFromDiskFullFileName(string sFullFileName)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cReadServerFile), "DeleteFromDiskFullFileName", new object[] { sFullFileName });
            }
            else
            {
                new cReadServerFile().DeleteFromDiskFullFileName(sFullFileName);
            }
        }

        public static bool DirectoryExists(string sPath)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                // Invoke returns object, so the result is unboxed to bool; a null result would
                // throw NullReferenceException here rather than read as false.
                return (bool) CallProcedure.Invoke(typeof(cReadServerFile), "DirectoryExists", new object[] { sPath });
            }
            else
            {
                cReadServerFile file = new cReadServerFile();
                return file.DirectoryExists(sPath);
            }
        }

        public static void DirectoryCreate(string sPath)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cReadServerFile), "DirectoryCreate", new object[] { sPath });
            }
            else
            {
                cReadServerFile file = new cReadServerFile();
                file.DirectoryCreate(sPath);
            }
        }

        public static bool FileExists(string sRptName, string sPath)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                return (bool) CallProcedure.Invoke(typeof(cReadServerFile), "FileExists", new object[] { sRptName, sPath });
            }
            else
            {
                return new cReadServerFile().FileExists(sRptName, sPath);
            }
        }

        public static string FullNameDTD(string Name)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                // The string cast on the Invoke route passes a null result through as null.
                return (string) CallProcedure.Invoke(typeof(cReadServerFile), "FullNameDTD", new object[] { Name });
            }
            else
            {
                return new cReadServerFile().FullNameDTD(Name);
            }
        }

        public static byte[] ReadFile(string sFileName, byte[] tmpHash, string sPath)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                // Both ReadFile overloads send the same method name. InvokeMember picks the
                // overload by the number and types of the arguments: three here, two in the
                // overload below.
                return (byte[]) CallProcedure.Invoke(typeof(cReadServerFile), "ReadFile", new object[] { sFileName, tmpHash, sPath });
            }
            else
            {
                return new cReadServerFile().ReadFile(sFileName, tmpHash, sPath);
            }
        }

        public static byte[] ReadFile(string sFileName, string sPath)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                return (byte[]) CallProcedure.Invoke(typeof(cReadServerFile), "ReadFile", new object[] { sFileName, sPath });
            }
            else
            {
                return new cReadServerFile().ReadFile(sFileName, sPath);
            }
        }

        public static void SaveToDisk(string sFileName, string sPath, byte[] buffer)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cReadServerFile), "SaveToDisk", new object[] { sFileName, sPath, buffer });
            }
            else
            {
                new cReadServerFile().SaveToDisk(sFileName, sPath, buffer);
            }
        }

        public static void SaveToDisk(string sFileName, string sPath, byte[] buffer, bool createDirectory)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                // createDirectory travels as a boxed bool, and the four-element array selects the
                // SaveToDisk overload that takes it.
                CallProcedure.Invoke(typeof(cReadServerFile), "SaveToDisk", new object[] { sFileName, sPath, buffer, createDirectory });
            }
            else
            {
                new cReadServerFile().SaveToDisk(sFileName, sPath, buffer, createDirectory);
            }
        }

        /// <summary>
        /// Same four-argument shape as the SaveToDisk overload above, but aimed at
        /// SaveToDiskToNemazat; sRelPath is passed on unchanged on both routes.
        /// </summary>
        public static void SaveToDiskToNemazat(string sFileName, string sRelPath, byte[] buffer, bool createDirectory)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cReadServerFile), "SaveToDiskToNemazat", new object[] { sFileName, sRelPath, buffer, createDirectory });
            }
            else
            {
                new cReadServerFile().SaveToDiskToNemazat(sFileName, sRelPath, buffer, createDirectory);
            }
        }
    }
}
