/*
 * Forwards the file operations of cServerFileStream, choosing the route on each call from
 * AvTrace.OnlyOneProxy. The call either goes through CallProcedure.Invoke by method name with
 * boxed arguments, or runs directly on a new cServerFileStream. Every call carries the path, and
 * Read and Write also carry an explicit position, so the proxy holds no stream position between
 * calls.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class cServerFileStream_Proxy
	{
		public static String GetServerFilePath(String filePath,Boolean temp) {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(cServerFileStream),"GetServerFilePath",new object[]{filePath,temp});
			}
			else{
				cServerFileStream _cServerFileStream = new cServerFileStream();
				return _cServerFileStream.GetServerFilePath(filePath,temp);
			}
		
		
		}
		/// <summary>
		/// The Int64 cast unboxes, so a boxed Int32 result would throw here instead of widening.
		/// </summary>
		public static Int64 GetLength(String serverFilePath) {
			if(AvTrace.OnlyOneProxy){
				return (Int64)CallProcedure.Invoke(typeof(cServerFileStream),"GetLength",new object[]{serverFilePath});
			}
			else{
				cServerFileStream _cServerFileStream = new cServerFileStream();
				return _cServerFileStream.GetLength(serverFilePath);
			}
		
		
		}
		/// <summary>
		/// Read and Write pack their arguments in different orders, each mirroring its own
		/// parameter list. Read packs position then count, while Write packs the byte array then
		/// position.
		/// </summary>
		public static Byte[] Read(String serverFilePath,FileMode mode,Int64 position,Int32 count) {
			if(AvTrace.OnlyOneProxy){
				return (Byte[])CallProcedure.Invoke(typeof(cServerFileStream),"Read",new object[]{serverFilePath,mode,position,count});
			}
			else{
				cServerFileStream _cServerFileStream = new cServerFileStream();
				return _cServerFileStream.Read(serverFilePath,mode,position,count);
			}
		
		
		}
		public static void Write(String serverFilePath,FileMode mode,Byte[] array,Int64 position) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cServerFileStream),"Write",new object[]{serverFilePath,mode,array,position});
			}
			else{
				cServerFileStream _cServerFileStream = new cServerFileStream();
				_cServerFileStream.Write(serverFilePath,mode,array,position);
			}
		
		
		}
		public static void DeleteFile(String serverFilePath) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cServerFileStream),"DeleteFile",new object[]{serverFilePath});
			}
			else{
				cServerFileStream _cServerFileStream = new cServerFileStream();
				_cServerFileStream.DeleteFile(serverFilePath);
			}
		
		
		}
	}
}
