/*
 * Keeps a process-wide cache of AccessRights instances keyed by "sessionid:objectid", plus an
 * opt-in log of which objects each session requested. All state is static, so every caller shares
 * one table and one set of lists. GetRights builds a missing entry under a lock on the hashtable,
 * stamps LastUse and appends to the log, but only for sessions switched on by StartLogging.
 * RemoveAccessRights(sessionid) clears that session's entries, log and logging flag, then drops
 * every entry left unused for more than two hours.
 */
using System;
using System.Collections;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework.Security
{

	public sealed class AccessRightsStack
	{

		/// <summary>
		/// One logged request, holding a session id and an object id that are fixed at
		/// construction.
		/// </summary>
		internal class AccessLog
		{
			private string sessionId;
			private string objectId;

			public string SessionId
			{
				get
				{
					return sessionId;
				}
			}

			public string ObjectId
			{
				get
				{
					return objectId;
				}
			}

			public AccessLog(string sessionid, string objectid)
			{
				sessionId = sessionid;
				objectId = objectid;
			}

		}

		private static System.Collections.Hashtable accessRights = new Hashtable();
		/// <summary>
		/// Entries in request order, possibly with repeats; GetLog removes the duplicates when
		/// reading.
		/// </summary>
		private static System.Collections.ArrayList accessLogs  = new System.Collections.ArrayList();
		/// <summary>
		/// Session ids with logging switched on; StartLogging keeps each id to at most one entry.
		/// </summary>
		private static System.Collections.ArrayList accessLoging = new System.Collections.ArrayList();

		public AccessRightsStack()
		{
		}

		~AccessRightsStack()
		{
		}

		public static void StartLogging(string sessionid)
		{
			if(!accessLoging.Contains(sessionid))
				accessLoging.Add(sessionid);
		}

		public static void StopLogging(string sessionid)
		{
			if(accessLoging.Contains(sessionid))
				accessLoging.Remove(sessionid);
		}

		public static void AddAccessTolog(string sessionid, string objectid)
		{
			if(accessLoging.Contains(sessionid))
			{
				AccessLog al = new AccessLog(sessionid, objectid);
				accessLogs.Add(al);
			}
		}

		public static bool Logging(string sessionid)
		{
			return accessLoging.Contains(sessionid);
		}

		public static System.Collections.ArrayList GetLog(string sessionid)
		{
			System.Collections.ArrayList sl = new System.Collections.ArrayList();  
			string key = "";
			foreach(object o in accessLogs)
			{
				AccessLog s= (AccessLog)o;
				 key = "";  
				if(s.SessionId == sessionid)
				{
					key = s.ObjectId;
					if(!sl.Contains(key))
					{
						sl.Add(key);
					}
				}
			}
			return sl;
		}

		public static void RemoveAccessFromlog(string sessionid)
		{

			for(int i = accessLogs.Count-1; i>=0; i--)
			{
				if(((AccessLog)accessLogs[i]).SessionId == sessionid) 
					accessLogs.RemoveAt(i);
			}
		}

		public static AccessRights GetRights(string sessionid, string objectid)
		{
			AccessRights ac = null;
			if(sessionid == null) return ac;

			// A null objectid concatenates as empty, giving "sessionid:".
			string key = sessionid + ":" + objectid;

			AvTrace.WriteToTrace("Begin Return Rights From Stack - Session: " + sessionid + ", Object: " + objectid, null, sessionid.ToString());
			
			if(!accessRights.Contains(key))
			{
				lock(accessRights)
				{
					// Checked again inside the lock so that two threads missing the same key build
					// only one instance. The database load runs while the lock is held.
					if(!accessRights.Contains(key))
					{
						AvTrace.WriteToTrace("Add Rights to Stack - Session: " + sessionid + ", Object: " + objectid, null , sessionid.ToString());
						ac = new AccessRights("Object", (CYVETOFramework.DBGuid)sessionid, objectid);
						accessRights.Add(key, ac);
					}
				}
			}          
			if(accessRights.Contains(key))
			{
				ac = (AccessRights)accessRights[key];
				ac.UpdateLastUse();
			}
			AddAccessTolog(sessionid, objectid);
			AvTrace.WriteToTrace("End Return Rights From Stack - Session: " + sessionid + ", Object: " + objectid, null, sessionid.ToString());
			return ac;
		}

		public static AccessRights ReloadRights(string sessionid, string objectid)
		{
			AccessRights ac = null;
			if(sessionid == null) return ac;

			string key = sessionid + ":" + objectid;

			// The first call makes sure an entry exists. Removing it and asking again forces a new
			// AccessRights with a fresh load; the same thread re-enters the lock that GetRights
			// takes.
			ac = GetRights(sessionid, objectid);
			if(ac != null)
			{
				lock(accessRights)
				{
					accessRights.Remove(key);
					ac = GetRights(sessionid, objectid);
				}
			}
			return ac;
		}

		public static void RemoveAccessRights()
		{
			lock(accessRights)
			{
				// Replaces the collections instead of clearing them. The lock is held on the old
				// hashtable, so later locks use the new one.
				accessRights = new Hashtable();
				accessLogs = new System.Collections.ArrayList();
				accessLoging = new System.Collections.ArrayList();
			}
		}

		public static void RemoveAccessRights(string sessionid)
		{
			int j = 0;
			string key = null;
			string[] clearKeys = new string[accessRights.Count];
			if(sessionid != null)
			{   
				lock(accessRights)
				{
					System.Collections.IDictionaryEnumerator iD = accessRights.GetEnumerator();
					while(iD.MoveNext())
					{
						// Keys are matched by prefix on the session id. Matches are collected
						// first and removed after the enumeration, because a Hashtable cannot
						// change while it is being enumerated.
						if(iD.Key.ToString().StartsWith(sessionid))
						{
							key = iD.Key.ToString();
							clearKeys[j] = key;
							j++;
						}
					}
					for(int i = 0; i < j; i++)
					{
						accessRights.Remove(clearKeys[i]);
					}
				}
			}
			RemoveAccessFromlog(sessionid);
			StopLogging(sessionid);
			// The idle sweep applies to every session, not just the one removed here.
			removeStuffy();
		}

		/// <summary>
		/// Removes entries whose LastUse plus two hours is earlier than now. For example, an entry
		/// last used at 10:00 is kept by a sweep at 11:59 and removed by one at 12:01.
		/// </summary>
		private static void removeStuffy()
		{
			AccessRights ar = null;
			string key = null;
			int j = 0;
			string[] clearKeys = new string[accessRights.Count];
			lock(accessRights)
			{
				System.Collections.IDictionaryEnumerator iD = accessRights.GetEnumerator();
				while(iD.MoveNext())
				{
					ar = (AccessRights)iD.Value;
					DateTime now = DateTime.Now;
					DateTime lastUse = ar.LastUse.AddHours(2);
					int vypoct = DateTime.Compare(now, lastUse);

					if( vypoct > 0)
					{
						ar = null;
						key = iD.Key.ToString();
						clearKeys[j] = key;
						j++;
					}
				}
				for(int i = 0; i < j; i++)
				{
					accessRights.Remove(clearKeys[i]);
				}
			}
		}
	}
}
