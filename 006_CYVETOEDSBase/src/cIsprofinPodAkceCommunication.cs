using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// trida pro pododbjekty akce - napriklad cIsprofinKvalita, cIsprofinKonstrukce ... atd
	/// </summary>
	/// <date>2004-10-18</date>
	/// <help>Base\cIsprofinCommunication.html</help>
	[Serializable]
	public class cIsprofinPodAkceCommunication: cIsprofinCommunication
	{
		private DBString eProjekt_ID;

		public cIsprofinPodAkceCommunication(DBGuid sId):base(sId)
		{
		}

		/// <summary>
		/// The parent link is dropped from history so changing the action owner is not recorded as
		/// a field change.
		/// </summary>
		public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
		{
			if(history.Items != null)
				history.RemoveItem("EProjekt_ID");

			base.UpravHistoryPredSave(ref history);
		}

		public override string vazebniPolozkaDatabaze
		{
			get
			{
				return "eProjekt_ID";
			}
		}

		/// <summary>
		/// For sub-objects the parent is the action ID field, not the object's own ID as in the
		/// base class.
		/// </summary>
		protected override DBString NadObjekt_id
		{
			get
			{
				return eProjekt_ID;
			}
			set
			{
				eProjekt_ID = value;
			}
		}

		///<summary>
		///ID Akce
		///</summary>
		public DBString Akce_ID
		{			
			get
			{
				return "tahle properta musí zmizet";	
			}
			set
			{
			}
		}
		///<summary>
		///ID Akce
		///</summary>
		[ISPNeCopy()]		
		public DBString EProjekt_ID
		{
			get
			{
				if (IsAccessRead("eProjekt_ID"))		
					return eProjekt_ID;
				else
					return DBString.AccessDeny;

			}
			set
			{
				if (IsAccessWrite("eProjekt_ID"))		
					eProjekt_ID = value;
			}
		}

		///<summary>
		///Nejprve se zkontroluje jestli objekt neni zamkty, pokud je zamknut
		///vyvola se AkceZamcenaException, jinak se sobekt smaze	
		///</summary>
		///<param name="guid">docasne id</param>
		public override void ServerDelete(string guid) 
		{
			// The record is loaded first so the lock check uses the stored action ID, not the
			// caller's value.
			ServerLoad(guid);

			if(!eProjekt_ID.IsNull)
			{
				// Any non-empty result, including "Zamek" when no row is found, blocks the delete.
				string zamek = cZamek.JeZamceno(eProjekt_ID.ToString(), SessionId);
				if(zamek.Length > 0)
					throw new AkceZamcenaException(zamek);
			}

			base.ServerDelete(guid);		
		}

		/// <summary>
		/// Deletes without loading the record again and without the action lock check, for a
		/// subclass that checks a lock of its own first.
		/// </summary>
		public void ServerDeleteObejdeTe(string guid)
		{
			base.ServerDelete(guid);
		}

		/// <summary>
		/// neprovedu kontrolu jestli je akce zamcena - pouziva metoda SpecifikaceZmen.Aktualizace()
		/// </summary>
		/// <returns>DataSetMain</returns>
		public DataSetMain FillEmptyObejdeTe()
		{
			return base.FillEmpty();
		}

		///<summary>
		///Jestli je objekt zamknut, krome jiz v navrhu prideleneho, nevyda se mu id a vysype se
		///vyjimka AkceZamcenaException
		///</summary>		
		public override DataSetMain FillEmpty()
		{
			//Jestli je objekt zamknut, krome jiz v navrhu prideleneho, 
			//nevyda se mu id a vysype se vyjimka
			if(!eProjekt_ID.IsNull)
			{
				// A locked action gets no new record; FillEmptyObejdeTe skips this check for
				// callers that must bypass the lock.
				string zamek = cZamek.JeZamceno(eProjekt_ID.ToString(), SessionId);
				if(zamek.Length > 0)
					throw new AkceZamcenaException(zamek);
			}

			return FillEmptyObejdeTe();
		}
	}
}
