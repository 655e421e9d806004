using System;
using System.Collections;

namespace CYVETO.CYVETOFramework.Security
{
	public class SecurityHashtable : Hashtable
	{
		private System.Collections.Hashtable objectItems = new System.Collections.Hashtable();

		public void Add(string key, string value)
		{
			base.Add(key,value);
		}
		public void Remove(string key)
		{
			base.Remove(key);
		}
	}



	public sealed class RightConditions
	{

		/// <summary>
		/// Each instance fills its own display-name table.
		/// </summary>
		public RightConditions()
		{
			TransConditions.Add("Reditelsky", "Ředitelství");
			TransConditions.Add("Uradovy", "Úřad");
			TransConditions.Add("VlastniStredisko", "Vlastní středisko");
		}



		public System.Collections.Hashtable TransConditions = new Hashtable();

		/// <summary>
		/// funkce pro porovnání podmínek dvou seznamů
		/// </summary>
		/// <param name="condList">seznam podmínek dostupných</param>
		public static bool PorovnejPodminky(ConditionList condList, ConditionList condListObjektu)
		{
			bool jeRovno = true;
			//Reditelsky
			if(jeRovno && ((condList & ConditionList.Reditelsky) > 0))
				jeRovno = ((condListObjektu & ConditionList.Reditelsky) > 0);
			//Uradovy
			if(jeRovno && ((condList & ConditionList.Uradovy) > 0))
				jeRovno = ((condListObjektu & ConditionList.Uradovy) > 0);
			//VlastniStredisko
			if(jeRovno && ((condList & ConditionList.VlastniStredisko) > 0))
				jeRovno = ((condListObjektu & ConditionList.VlastniStredisko) > 0);

			return jeRovno;
		}

		/// <summary>
		/// funkce pro vrácení informace o podmínkách ve stringu
		/// </summary>
		/// <param name="cvalue">instance enum objektu</param>
		public string Condition2String(ConditionList cvalue)
		{
			string str = cvalue.ToString("G");

			return str;
		}

		/// <summary>
		/// Returns true only when cvalue parses as it is. Otherwise cvalue is rewritten to just the
		/// defined names, joined with ", ", or set to null, and false is returned. For example,
		/// "Reditelsky, Foo" becomes "Reditelsky".
		/// </summary>
		private bool isValidString(ref string cvalue)
		{
			try
			{
				ConditionList r = (ConditionList)Enum.Parse(typeof(ConditionList), cvalue);
				return true;
			}
			catch(System.ArgumentException)
			{
				//pravděpodobně nebude platný z důvodů oddělovačů
				char[] separator = new char[]{','};
				string str = cvalue.Replace(" ", "");
				string[] vals = str.Split(separator);
				if(vals.Length>0)
				{
					System.Collections.IEnumerator ie = vals.GetEnumerator();
					cvalue = null;
					while(ie.MoveNext())
					{
						try
						{
							if(Enum.IsDefined(ConditionList.Test.GetType(),ie.Current.ToString()))
							{
								if(cvalue == null)
									cvalue = ie.Current.ToString();
								else
									cvalue += ", " + ie.Current.ToString();
							}
						}
						catch(System.ArgumentException)
						{

						}
					}
				}
			}

			
			return false;
		}

		/// <summary>
		/// funkce pračující řetězec ve formě represantovalící yhodnoty na ConditionList (ano to jsou bity)
		/// </summary>
		/// <param name="cvalue">Reprezentace ve formě stringu např.(např. Reditelsky, Uradovy, Ředitelské, )</param>
		public ConditionList String2Condition(string cvalue)
		{
			// The result stays 0 when cleaning leaves no names.
			ConditionList ret = (ConditionList) Enum.ToObject(typeof(ConditionList),0);
			if(isValidString(ref cvalue))
				ret = (ConditionList)Enum.Parse(typeof(ConditionList), cvalue);
			else
				if(cvalue != null)
					ret = (ConditionList)Enum.Parse(typeof(ConditionList), cvalue);
			return ret;
		}

		public bool CheckCondition(ConditionList conditions, System.Collections.Hashtable parms)
		{
			bool result = true;
			
			return result;
		}


	}
}
