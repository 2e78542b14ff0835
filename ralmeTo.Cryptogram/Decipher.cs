/*
 * Reverses Cipher's string encryption: Base64 text is decoded to bytes, decrypted with a key and
 * vector derived the same way, and read as UTF-8. It keeps no state of its own. It locks
 * Cipher.SYNC_ROOT and sets and restores Cipher's static password and cipher type, so a value
 * decrypts only with the password and type used to encrypt it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace ralmeTo.Cryptogram
{
    public class Decipher
    {
        /// <summary>
        /// Decyrpt
        /// </summary>
        /// <param name="value">암호화 된 데이터</param>
        /// <returns></returns>
        public static string Decrypt(string value)
        {
            UTF8Encoding encoding = new UTF8Encoding();

            // Base64 is decoded before the lock is taken, so malformed input throws
            // FormatException without holding SYNC_ROOT.
            byte[] buffer = Convert.FromBase64String(value);

            lock (Cipher.SYNC_ROOT)
            {
                return encoding.GetString(Decrypt(buffer));
            }
        }

        /// <summary>
        /// Decyrpt
        /// </summary>
        /// <param name="value">암호화 된 데이터</param>
        /// <param name="password">암호키</param>
        /// <returns></returns>
        public static string Decrypt(string value, string password)
        {
            lock (Cipher.SYNC_ROOT)
            {
                // Set only for this call; a value encrypted with Cipher.Encrypt(value, password)
                // needs the same password here.
                Cipher.INITIALLY_PASSWORD = password;
                try { return Decrypt(value); }
                finally { Cipher.INITIALLY_PASSWORD = Cipher.DEFAULT_PASSWORD; }
            }
        }

        /// <summary>
        /// Decyrpt
        /// </summary>
        /// <param name="value">암호화 된 데이터</param>
        /// <param name="cipherType">암호 방식</param>
        /// <returns></returns>
        public static string Decrypt(string value, CipherTypes cipherType)
        {
            lock (Cipher.SYNC_ROOT)
            {
                Cipher.INITIALLY_CIPHERTYPE = cipherType;
                try { return Decrypt(value); }
                finally { Cipher.INITIALLY_CIPHERTYPE = Cipher.DEFAULT_CIPHERTYPE; }
            }
        }

        /// <summary>
        /// Decyrpt
        /// </summary>
        /// <param name="value">암호화 된 데이터</param>
        /// <param name="password">암호키</param>
        /// <param name="cipherType">암호 방식</param>
        /// <returns></returns>
        public static string Decrypt(string value, string password, CipherTypes cipherType)
        {
            lock (Cipher.SYNC_ROOT)
            {
                Cipher.INITIALLY_CIPHERTYPE = cipherType;
                // The type is set here and the password in the nested overload; both return to
                // Cipher's defaults afterwards, matching Cipher's three-argument Encrypt.
                try { return Decrypt(value, password); }
                finally { Cipher.INITIALLY_CIPHERTYPE = Cipher.DEFAULT_CIPHERTYPE; }
            }
        }

        /// <summary>
        /// Decyrpt
        /// </summary>
        /// <param name="buffer">암호화 된 바이트</param>
        /// <returns></returns>
        private static byte[] Decrypt(byte[] buffer)
        {
            // 비밀키와 초기 벡터를 만든다
            Cipher.GetKeyAndVector();

            // Cipher.GetKeyAndVector refreshes Cipher.INITIALLY_KEY and INITIALLY_VECTOR from the
            // current password, salt and type, and GetTransform reads them, so this order and the
            // caller's lock are required.
            ICryptoTransform transform = GetTransform();

            MemoryStream mStream = null;
            CryptoStream cStream = null;

            byte[] decBuffer = null;
            try
            {
                // CryptoStream을 이용하여 데이터 복호화
                mStream = new MemoryStream();

                // Cipher 스트림 생성후 잠그기
                cStream =
                    new CryptoStream(mStream, transform, CryptoStreamMode.Write);

                // Stream에 데이터 쓰기
                cStream.Write(buffer, 0, buffer.Length);
                // With a wrong password, cipher type or damaged data, the padding check here
                // typically throws CryptographicException, which the catch passes on.
                cStream.FlushFinalBlock();

                // 평문 획득
                decBuffer = mStream.ToArray();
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

            return decBuffer;
        }

        /// <summary>
        /// 키를 생성한다
        /// </summary>
        /// <returns></returns>
        private static ICryptoTransform GetTransform()
        {
            SymmetricAlgorithm algorithm = Cipher.GetAlgorithm();

            // Key와 초기 벡터 등록
            algorithm.Key = Cipher.INITIALLY_KEY;
            algorithm.IV = Cipher.INITIALLY_VECTOR;

            // CreateDecryptor uses the same default mode and padding as Cipher's CreateEncryptor.
            return algorithm.CreateDecryptor();
        }
    }
}
