/*
 * Encrypts text with a symmetric key derived from a password, and also offers URL and Base64
 * encodings of text. The public Encrypt overloads take SYNC_ROOT and put a password or cipher type
 * into static fields for the length of the call. They end in the private byte-array Encrypt, which
 * derives a key and vector from those fields, builds an encryptor and returns Base64 ciphertext.
 * The static fields are shared with Decipher and the file classes, and every overload puts the
 * password and type back to the defaults in a finally block.
 */
using System;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ralmeTo.Cryptogram
{
    public class Cipher
    {
        /// <summary>
        /// 기본 등록되는 Key
        /// </summary>
        internal static byte[] INITIALLY_KEY = 
         { 
            0, 1, 2, 3, 4, 5, 6, 7, 
            8, 9, 10, 11, 12, 13, 14, 15, 
            16, 17, 18, 19, 20, 21, 22, 23 
        };

        /// <summary>
        /// 기본 등록되는 Salt
        /// </summary>
        internal static byte[] INITIALLY_SALT = 
         { 
            (byte)'s', (byte)'a', (byte)'l', (byte)'t', (byte)'_', 
            (byte)'v', (byte)'a', (byte)'l', (byte)'u', (byte)'e', 
            (byte)'_', (byte)'0', (byte)'1' 
        };

        /// <summary>
        /// 기본 등록되는 Vector
        /// </summary>
        internal static byte[] INITIALLY_VECTOR = { 1, 2, 3, 4, 5, 6, 7, 8 };

        /// <summary>
        /// 기본 등록되는 암호화 타입
        /// </summary>
        internal static CipherTypes INITIALLY_CIPHERTYPE = CipherTypes.cipherTripleDES;

        /// <summary>
        /// 기본 등록되는 암호화 Password
        /// </summary>
        internal static string INITIALLY_PASSWORD = DEFAULT_PASSWORD;

        /// <summary>
        /// 암호화 할 파일 
        /// </summary>
        internal static string INPUT_FILE = String.Empty;

        /// <summary>
        /// 암호화 한 파일 
        /// </summary>
        internal static string OUTPUT_FILE = String.Empty;

        /// <summary>
        /// Password, 암호 방식과 Key, Vector 는 한 호출 동안만 쓰이도록 이 객체로 잠근다 (Decipher 도 같이 쓴다)
        /// </summary>
        internal static readonly object SYNC_ROOT = new object();

        /// <summary>
        /// 암호화 Password값이 없을 때 기본 Password
        /// </summary>
        internal const string DEFAULT_PASSWORD = "PLACEHOLDER_PASSWORD";

        /// <summary>
        /// 모든 방식의 암호화 타입을 TripleDES 대칭키 알고리즘으로
        /// </summary>
        internal const CipherTypes DEFAULT_CIPHERTYPE = CipherTypes.cipherTripleDES;

        /// <summary>
        ///  Encrypt "ks_c_5601-1987"
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <returns></returns>
        public static string EncryptKorea(string value)
        {
            // Despite the name, this only URL-encodes. Each character is converted to
            // ks_c_5601-1987 bytes on its own and those bytes are percent-escaped, so 'a' stays
            // 'a', a space becomes '+' and a two-byte character becomes two escapes. A null value
            // throws here; an empty one returns an empty string.
            char[] converStr = value.ToCharArray();

            StringBuilder buff = new StringBuilder();
            Encoding encoding = Encoding.GetEncoding("ks_c_5601-1987");

            for (int i = 0; i < converStr.Length; i++)
            {
                string strEncodeing = HttpUtility.UrlEncode(encoding.GetBytes(converStr[i].ToString()));
                buff.Append(strEncodeing);
            }

            return buff.ToString();
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <returns></returns>
        public static string Encrypt(string value)
        {
            // The lock keeps other threads from changing the password, type or derived key between
            // derivation and use. Example with TripleDES: a 5-byte UTF-8 text pads to one 8-byte
            // block, which Base64 shows as 12 characters.
            lock (SYNC_ROOT)
            {
                return Convert.ToBase64String(Encrypt(new UTF8Encoding().GetBytes(value)));
            }
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <param name="password">암호키</param>
        /// <returns></returns>
        public static string Encrypt(string value, string password)
        {
            // The lock is reentrant for one thread, so the nested Encrypt(value) takes it again
            // without blocking; finally restores DEFAULT_PASSWORD even when encryption throws.
            lock (SYNC_ROOT)
            {
                INITIALLY_PASSWORD = password;
                try { return Encrypt(value); }
                finally { INITIALLY_PASSWORD = DEFAULT_PASSWORD; }
            }
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <param name="cipherType">암호 방식</param>
        /// <returns></returns>
        public static string Encrypt(string value, CipherTypes cipherType)
        {
            lock (SYNC_ROOT)
            {
                INITIALLY_CIPHERTYPE = cipherType;
                try { return Encrypt(value); }
                finally { INITIALLY_CIPHERTYPE = DEFAULT_CIPHERTYPE; }
            }
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <param name="password">암호키</param>
        /// <param name="cipherType">암호 방식</param>
        /// <returns></returns>
        public static string Encrypt(string value, string password, CipherTypes cipherType)
        {
            // Sets the type, then the password overload sets the password; the nested finally
            // blocks restore the password first and the type last.
            lock (SYNC_ROOT)
            {
                INITIALLY_CIPHERTYPE = cipherType;
                try { return Encrypt(value, password); }
                finally { INITIALLY_CIPHERTYPE = DEFAULT_CIPHERTYPE; }
            }
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="buffer">원본 바이트</param>
        /// <returns></returns>
        private static byte[] Encrypt(byte[] buffer)
        {
            // 비밀키와 초기 벡터를 만든다
            GetKeyAndVector();

            // GetKeyAndVector has just overwritten INITIALLY_KEY and INITIALLY_VECTOR, which
            // GetTransform reads, so these two calls must stay in this order inside the caller's
            // lock.
            ICryptoTransform transform = GetTransform();

            MemoryStream mStream = null;
            CryptoStream cStream = null;

            byte[] encBuffer = null;
            try
            {
                // CryptoStream을 이용하여 데이터 암호화
                mStream = new MemoryStream();

                // Cipher 스트림 생성후 잠그기
                cStream =
                    new CryptoStream(mStream, transform, CryptoStreamMode.Write);

                // Stream에 데이터 쓰기
                cStream.Write(buffer, 0, buffer.Length);
                // FlushFinalBlock pads and writes the last block; without it ToArray would miss
                // that block. With the default PKCS7 padding, an 8-byte input under TripleDES
                // becomes 16 bytes, since a whole padding block is added.
                cStream.FlushFinalBlock();

                // 암호문 획득
                encBuffer = mStream.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // 해제
                if (cStream != null)
                    cStream.Close();

                if (transform != null)
                    transform.Dispose();

                if (mStream != null)
                    mStream.Close();
            }

            return encBuffer;
        }

        /// <summary>
        /// 비밀키와 초기 벡터를 만든다
        /// </summary>
        internal static void GetKeyAndVector()
        {
            // password와 소금으로 Key와 초기 벡터를 생성
            PasswordDeriveBytes pdb =
             new PasswordDeriveBytes(INITIALLY_PASSWORD, INITIALLY_SALT);

            SymmetricAlgorithm algorithm = GetAlgorithm();

            // Key와 초기 벡터 생성
            INITIALLY_KEY = pdb.GetBytes(algorithm.KeySize / 8);
            // Successive GetBytes calls continue one derived stream, so the vector is the bytes
            // after the key, and Decipher gets equal values by making the same calls in the same
            // order. Example for TripleDES: KeySize 192 gives a 24-byte key and BlockSize 64 an
            // 8-byte vector; Rijndael's defaults of 256 and 128 give 32 and 16 bytes.
            INITIALLY_VECTOR = pdb.GetBytes(algorithm.BlockSize / 8);
        }

        /// <summary>
        /// 대칭키 알고리즘 가져오기
        /// </summary>
        /// <returns></returns>
        internal static SymmetricAlgorithm GetAlgorithm()
        {
            SymmetricAlgorithm algorithm = null;

            // 대칭 키 알고리즘 생성
            switch (INITIALLY_CIPHERTYPE)
            {
                case CipherTypes.cipherDES:
                    algorithm = DES.Create();
                    break;

                case CipherTypes.cipherTripleDES:
                    algorithm = TripleDES.Create();
                    break;

                case CipherTypes.cipherRC2:
                    algorithm = RC2.Create();
                    break;

                case CipherTypes.cipherRijndael:
                    algorithm = Rijndael.Create();
                    break;

                // A value outside CipherTypes, such as a cast integer, gets TripleDES, the same as
                // DEFAULT_CIPHERTYPE.
                default:
                    algorithm = TripleDES.Create();
                    break;
            }

            return algorithm;
        }

        /// <summary>
        /// 키를 생성한다
        /// </summary>
        /// <returns></returns>
        private static ICryptoTransform GetTransform()
        {
            // This is a new instance, but it is of the type GetKeyAndVector measured as long as
            // INITIALLY_CIPHERTYPE is unchanged, so the key and vector lengths fit; a length that
            // does not fit makes the Key or IV setter throw.
            SymmetricAlgorithm algorithm = GetAlgorithm();

            // Key와 초기 벡터 등록
            algorithm.Key = INITIALLY_KEY;
            algorithm.IV = INITIALLY_VECTOR;

            return algorithm.CreateEncryptor();
        }

        /// <summary>
        /// Base64UF문자열로 인코딩
        /// Unicode ==> Byte종료 ==> http://~~~~?data=ltyjgj2lylvlma4=의 형태처럼 Url상에서 에러가 없는 상태로 변환한다. 
        /// </summary>
        /// <param name="str">Base64</param>
        /// <returns></returns>
        public static string EncodeBase64U(string str)
        {
            if (str.Length < 1)
            {
                return "";
            }

            byte[] bc;

            UnicodeEncoding u = new UnicodeEncoding();
            bc = new byte[u.GetByteCount(str)];
            u.GetBytes(str, 0, str.Length, bc, 0);

            // UrlEncode escapes the Base64 characters '+', '/' and '=' for use in a query string.
            // Example: "A" is UTF-16 little-endian bytes 41 00, Base64 "QQA=", result "QQA%3d".
            return HttpUtility.UrlEncode(Convert.ToBase64String(bc));
        }

        /// <summary>
        /// Base64UF문자열로 디코딩
        /// </summary>
        /// <param name="str">Base64</param>
        /// <returns></returns>
        public static string DecodeBase64U(string str)
        {
            if (str.Length < 1)
            {
                return "";
            }

            string uEnodeStr;
            byte[] strBuff;

            UnicodeEncoding u = new UnicodeEncoding();

            // UrlDecode turns any literal '+' into a space, as does request handling that already
            // decoded the value once. Base64 from Convert holds no whitespace, so each whitespace
            // character is mapped back to '+'. Invalid Base64 then throws FormatException.
            str = System.Text.RegularExpressions.Regex.Replace(HttpUtility.UrlDecode(str), "\\s", "+"); // {%20 가 '+'로 치환되었음}

            strBuff = Convert.FromBase64String(str);
            uEnodeStr = u.GetString(strBuff);
            return uEnodeStr;
        }

        /// <summary>
        ///  Base64 문자열로 인코딩 (Url 인코딩 없음)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string EncodeBase64U_S(string str)
        {
            if (str.Length < 1)
            {
                return "";
            }

            byte[] bc;

            UnicodeEncoding u = new UnicodeEncoding();
            bc = new byte[u.GetByteCount(str)];
            u.GetBytes(str, 0, str.Length, bc, 0);

            return Convert.ToBase64String(bc);
        }

        /// <summary>
        /// Base64 문자열을 디코딩 (Url 디코딩 없음)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DecodeBase64U_S(string str)
        {
            if (str.Length < 1)
            {
                return "";
            }

            string uEnodeStr;
            byte[] strBuff;

            UnicodeEncoding u = new UnicodeEncoding();

            // No URL decoding or space repair happens here: the input must be plain Base64 such as
            // EncodeBase64U_S returns.
            strBuff = Convert.FromBase64String(str);
            uEnodeStr = u.GetString(strBuff);
            return uEnodeStr;
        }

    }
}
