/*
 * Static helpers for null defaults, Base64 conversion of text and bytes, and string values under
 * HKEY_LOCAL_MACHINE. The U pair works through UTF-16, the A pair through ASCII and the B pair on
 * raw bytes. Text must be decoded with the same pair that encoded it.
 */
using System;
using System.Text;

namespace MessengerCommon
{
    public class CFunction
    {
        /// <summary>
        /// Gives def only for null; any other object, including an empty string, returns its own
        /// ToString text.
        /// </summary>
        public static String Valid(Object s, String def)
        {
            if (s == null)
                return def;
            else
                return s.ToString();
        }
        
        /// <summary>
        /// Empty text maps to an empty result and back, while a null string throws when Length is
        /// read.
        /// </summary>
        public static String EncodeBase64U(String str)
        {
            if (str.Length < 1)
                return "";
            UnicodeEncoding encoding = new UnicodeEncoding(); 
            Byte[] bytes = new Byte[encoding.GetByteCount(str)]; 
            encoding.GetBytes(str, 0, str.Length, bytes, 0); 
            return Convert.ToBase64String(bytes); 
        }
        public static String DecodeBase64U(String str)
        {
            if (str.Length < 1)
                return "";
            UnicodeEncoding encoding = new UnicodeEncoding();
            Byte[] bytes = Convert.FromBase64String(str);
            return encoding.GetString(bytes);
        }
        /// <summary>
        /// Malformed Base64 makes FromBase64String throw FormatException; nothing here catches it.
        /// </summary>
        public static Byte[] DecodeBase64B(String str)
        {
            return Convert.FromBase64String(str);
        }
        public static String EncodeBase64B(Byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
        /// <summary>
        /// ASCII encoding turns every non-ASCII character into '?', so this pair round-trips only
        /// plain ASCII text.
        /// </summary>
        public static String EncodeBase64A(String str)
        {
            if (str.Length < 1)
                return "";
            ASCIIEncoding encoding = new ASCIIEncoding();
            Byte[] bytes = new Byte[encoding.GetByteCount(str)];
            encoding.GetBytes(str, 0, str.Length, bytes, 0);
            return Convert.ToBase64String(bytes);
        }
        public static String DecodeBase64A(String str)
        {
            if (str.Length < 1)
                return "";
            ASCIIEncoding encoding = new ASCIIEncoding();
            Byte[] bytes = Convert.FromBase64String(str);
            return encoding.GetString(bytes);
        }
        /// <summary>
        /// Opens the subkey for writing, creating it when absent, and stores val as a string value;
        /// writing under HKEY_LOCAL_MACHINE usually needs elevated rights and throws otherwise.
        /// </summary>
        public static void setRegistryKey(String dir, String key, String val)
        {
            Microsoft.Win32.RegistryKey rk = null;
            rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(dir, true);
            if (rk == null)
            { rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(dir); }

            rk.SetValue(key, val);
            rk.Close();
        }
        /// <summary>
        /// Returns "" when either the subkey or the value is absent, so callers test Length rather
        /// than null.
        /// </summary>
        public static String getRegistryKey(String dir, String key)
        {
            String _rtn = "";
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(dir);
            if (rk != null)
            {
                _rtn = rk.GetValue(key, "").ToString();
                rk.Close();
            }
            return _rtn;
        }
    }
}
