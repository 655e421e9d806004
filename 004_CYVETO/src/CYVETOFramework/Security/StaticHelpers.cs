namespace CYVETO.CYVETOFramework.Security
{
    public class StaticHelpers
    {
        /// <summary>
        /// Used together with User and Password, which stay empty when the service needs no login.
        /// </summary>
        public static string TimeStampUrl = "http://timestamping.edelweb.fr/service/tsp"; // "Timestamping service you want to use "
        public static string User        = ""; // "Login if authentification is required, empty string otherwise"
        public static string Password    = ""; // "Password if authentification is required, empty string otherwise"
    }
}
