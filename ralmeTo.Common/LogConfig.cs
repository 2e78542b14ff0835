/*
 * Reads logging settings from the application's appSettings once, the first time the LogConfig
 * type is used, and exposes them as static read-only strings. Each mode, path or source setting
 * has a fallback: modes default to "on" and paths to fixed folders under one shared root, so every
 * field is non-null after static construction. Because the values are read only once, later edits
 * to the configuration are not seen by the running process.
 */
using System.Configuration;

namespace ralmeTo.Common
{
    public class LogConfig
    {
        
        /// <summary>
        /// These initializers run first and are then overwritten by the static constructor, the
        /// only place where static readonly fields can be assigned.
        /// </summary>
        public static readonly string BizLogMode  = null;
        public static readonly string BizLogPath = null;
        public static readonly string SqlLogMode = null;
        public static readonly string SqlLogPath = null;
        public static readonly string ErrorLogMode = null;
        public static readonly string ErrorLogPath = null;
        public static readonly string EventViewerLogMode = null;
        public static readonly string EventViewerLogSource = null;
        public static readonly string HistoryLogMode = null;
        public static readonly string HistoryLogPath = null;
        

           /// <summary>
           /// Only a missing key triggers the default; a key present with an empty value is kept as
           /// the empty string.
           /// </summary>
           static LogConfig()
        {

            // Each setting is looked up under a key identical to its field name.
            if (ConfigurationSettings.AppSettings["BizLogMode"] != null)
            {
                BizLogMode = ConfigurationSettings.AppSettings["BizLogMode"];
            }
            else
            {
                BizLogMode = "on";
            }

            if (ConfigurationSettings.AppSettings["BizLogPath"] != null)
            {
                BizLogPath = ConfigurationSettings.AppSettings["BizLogPath"];
            }
            else
            {
                BizLogPath = "C:\\ZenLogDoc\\BizLogPath";
            }

            if (ConfigurationSettings.AppSettings["SqlLogMode"] != null)
            {
                SqlLogMode = ConfigurationSettings.AppSettings["SqlLogMode"];
            }
            else
            {
                SqlLogMode = "on";
            }

            if (ConfigurationSettings.AppSettings["SqlLogPath"] != null)
            {
                SqlLogPath = ConfigurationSettings.AppSettings["SqlLogPath"];
            }
            else
            {
                SqlLogPath = "C:\\ZenLogDoc\\SqlLogPath";
            }

            if (ConfigurationSettings.AppSettings["ErrorLogMode"] != null)
            {
                ErrorLogMode = ConfigurationSettings.AppSettings["ErrorLogMode"];
            }
            else
            {
                ErrorLogMode = "on";
            }

            if (ConfigurationSettings.AppSettings["ErrorLogPath"] != null)
            {
                ErrorLogPath = ConfigurationSettings.AppSettings["ErrorLogPath"];
            }
            else
            {
                ErrorLogPath = "C:\\ZenLogDoc\\ErrorLogPath";
            }
            if (ConfigurationSettings.AppSettings["EventViewerLogMode"] != null)
            {
                EventViewerLogMode = ConfigurationSettings.AppSettings["EventViewerLogMode"];
            }
            else
            {
                EventViewerLogMode = "on";
            }
            if (ConfigurationSettings.AppSettings["EventViewerLogSource"] != null)
            {
                EventViewerLogSource = ConfigurationSettings.AppSettings["EventViewerLogSource"];
            }
            else
            {
                // Unlike the mode settings, the event source falls back to a fixed name instead of
                // "on".
                EventViewerLogSource = "Zen";
            }

            if (ConfigurationSettings.AppSettings["HistoryLogMode"] != null)
            {
                HistoryLogMode = ConfigurationSettings.AppSettings["HistoryLogMode"];
            }
            else
            {
                HistoryLogMode = "on";
            }

            if (ConfigurationSettings.AppSettings["HistoryLogPath"] != null)
            {
                HistoryLogPath = ConfigurationSettings.AppSettings["HistoryLogPath"];
            }
            else
            {
                HistoryLogPath = "C:\\ZenLogDoc\\HistoryLogPath";
            }
        }
     
    }
}
