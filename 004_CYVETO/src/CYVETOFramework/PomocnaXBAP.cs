/*
 * Holds one static string for the whole process, set and read through StackTraceFromProxy with no
 * checks.
 */
namespace CYVETO.CYVETOFramework
{
    public class PomocnaXBAP
    {
        private static string stackTraceFromProxy;
        public static string StackTraceFromProxy
        {
            get
            {
                return PomocnaXBAP.stackTraceFromProxy;
            }
            set
            {
                PomocnaXBAP.stackTraceFromProxy = value;
            }
        }
    }
}
