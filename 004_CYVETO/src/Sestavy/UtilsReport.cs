/*
 * Stores report formula values in a Hashtable after trimming them, overwriting existing keys and
 * skipping null values.
 */
using System;
using System.Collections;

namespace CYVETO.Sestavy
{   
    public class UtilsReport
    {
        public static void AddFormulaField(ref Hashtable formulaFields, string key, string sValue)
        {
            // A null value leaves any existing entry unchanged.
            if (sValue != null)
            {
                if (formulaFields.Contains(key))
                    formulaFields[key] = sValue.Trim();
                else
                   formulaFields.Add(key,sValue.Trim());
            }
        }

    }
}
