using System.Configuration;

namespace FT.GenericBL
{
    public class GenericConfigManager
    {
        /// <summary>
        /// Connection string of the payment gateway database, from Web.config
        /// </summary>
        public static string PG_CONN_STRING = ConfigurationManager.AppSettings["PG_CONN_STRING"];
    }
}
