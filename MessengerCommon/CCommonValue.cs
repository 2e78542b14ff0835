/*
 * Supplies shared connection settings: the server address stored in the local-machine registry,
 * fixed ports and buffer size, and the client and server version strings.
 */
using System;

namespace MessengerCommon
{
    public class CCommonValue
    {
        public static String URL
        {
            get {
                // getRegistryKey yields an empty string when the key or value is missing, so URL
                // is empty rather than null until a server is stored.
                String url = CFunction.getRegistryKey("SOFTWARE\\Garvivo\\GarvivoPos", "posServer");
                if (url.Length > 0)
                {
                    return url;
                }
                else
                {
                    return "";
                }
            }
            set { CFunction.setRegistryKey("SOFTWARE\\Garvivo\\GarvivoPos", "posServer", value); }
        }
        public static int PORT {
            get {
                return 5653;
            }
        }
        public static int FILEPORT
        {
            get
            {
                // File transfers use a port 1000 below the main one: 5653 - 1000 = 4653.
                return CCommonValue.PORT - 1000;
            }
        }
        public static int BufferSize
        {
            get
            {
                return 1024;
            }
        }
        /// <summary>
        /// Null until assigned; CRegistryInfo copies it when constructed, so assign it first.
        /// </summary>
        public static String ClientVersion
        {
            get;set;
        }
        public static String ServerVersion
        {
            get
            {
                return "1.5.1016";
            }
        }
    }
}
