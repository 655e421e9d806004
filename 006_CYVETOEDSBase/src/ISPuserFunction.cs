using System;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for ISPuserFunction.
	/// </summary>
	public class ISPuserFunction
	{
		public ISPuserFunction()
		{
		}

		///<summary>
		///vypocita kontrolni cislici rodneho cisla
		///</summary>
		///<param name="RC">
		///</param>
		///<return>
		///</return>
		public static bool KontrolaRodneCislo(string RC)
		{
			bool platne = true;
			int j = 0;
			int k = 0;

			if (RC != "")
			{
				// Fewer than nine characters is invalid; an empty string counts as valid.
				if (RC.Length < 9)
					platne = false;
				else
				{
					//Rodné číslo před rokem 1954
					if (RC.Substring(0, 2).CompareTo("54") < 0 && RC.Length == 9)
					{
						if (RC.Length != 9)
							platne = false;
					}
						//Rodné číslo po roce 1954		
					else
					{
						if (RC.Length != 10)
							platne = false;
						else
						{
							// The first nine digits mod 11 give the check digit, a remainder of 10
							// counts as 0; e.g. 123456789 mod 11 = 5.
							if (!int.TryParse(RC.Substring(0, 9), out k))
								return false;
							j = k / 11;
							j = k - j * 11;

							if (j == 10)
								j = 0;

							if (j.ToString() != RC.Substring(9, 1))
								platne = false;
						}
					}
				}
			}

			return platne;
		}
	}
}
