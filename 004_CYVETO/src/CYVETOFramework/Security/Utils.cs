/*
 * PravaSPodminkama returns false only for the Test and ALLOW condition lists and true otherwise.
 */
using CYVETO.WinControls.Interfaces;
using CYVETO;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Security
{
    #region Class Utils

    public class Utils
    {

        public static bool PravaSPodminkama(ConditionList _conList)
        {
            return !(_conList == ConditionList.Test || _conList == ConditionList.ALLOW);
        }
    }
    #endregion
}
