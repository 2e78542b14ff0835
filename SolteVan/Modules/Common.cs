/*
 * Static helpers that read appSettings values by key, including conn.ConnectionString; a missing
 * key returns null.
 */
using System.Configuration;


namespace SolteVan.Modules
{
    public class Common
    {

        public static string getDBConnectionString()
        {
            return Common.getAppSettings("conn.ConnectionString");
        }
        public static string getAppSettings(string key)
        {
            return System.Configuration.ConfigurationSettings.AppSettings[key];
        }
    }
}
