/*
 * Hashes text and compares text against a stored hash. Text is turned into UTF-8 bytes, hashed by
 * the algorithm HashTypes selects, and returned as Base64. The comparison rehashes the text and
 * checks string equality. Overloads without a type use INITIALLY_HASHTYPE, which starts as MD5.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ralmeTo.Cryptogram
{
    public class HashCipher
    {
        /// <summary>
        /// 기본 등록되는 Hash 타입
        /// </summary>
        internal static HashTypes INITIALLY_HASHTYPE = HashTypes.hashMD5;

        /// <summary>
        /// Hash
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <returns></returns>
        public static string Hash(string value)
        {
            // Each call creates and disposes its own algorithm object, so calls share no hashing
            // state.
            return HashEncrypt(value, INITIALLY_HASHTYPE);
        }

        /// <summary>
        /// Hash
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <param name="hashType">Hash 타입</param>
        /// <returns></returns>
        public static string Hash(string value, HashTypes hashType)
        {
            return HashEncrypt(value, hashType);
        }

        /// <summary>
        /// 원본 값과 해쉬된 데이터 값을 비교하여 같은 값인지 체트 
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <param name="hashedText">Hash된 데이터</param>
        /// <returns></returns>
        public static bool IsHashEqual(string value, string hashedText)
        {
            // This is ordinal string equality, so hashedText must be the exact Base64 text this
            // class produces with the same hash type. A hash made with another type never matches,
            // since each type gives a different length.
            return (Hash(value) == hashedText);
        }

        /// <summary>
        /// 원본 값과 해쉬된 데이터 값을 비교하여 같은 값인지 체트 
        /// </summary>
        /// <param name="value">원본 데이터</param>
        /// <param name="hashedText">Hash된 데이터</param>
        /// <param name="hashType">Hash 타입</param>
        /// <returns></returns>
        public static bool IsHashEqual(string value, string hashedText, HashTypes hashType)
        {
            return (Hash(value, hashType) == hashedText);
        }

        /// <summary>
        /// 암호화 알고리즘으로 Hash Code 형식으로 암호화한다.
        /// </summary>
        /// <param name="value">Hash할 원본 데이터</param>
        /// <param name="hashType">Hash 암호화 타입</param>
        /// <returns>Hash된 데이터</returns>
        private static string HashEncrypt(string value, HashTypes hashType)
        {
            // Hash 알고리즘 생성
            using (HashAlgorithm algorithm = GetHashAlgorithm(hashType))
            {
                // Create a byte array to hold the source text
                byte[] byteArray = new UTF8Encoding().GetBytes(value);

                // The Base64 length follows the digest size: MD5's 16 bytes give 24 characters,
                // SHA-1's 20 give 28, SHA-256's 32 give 44, SHA-384's 48 give 64 and SHA-512's 64
                // give 88. The using block disposes the algorithm after the string is built.
                return Convert.ToBase64String(algorithm.ComputeHash(byteArray));
            }
        }

        /// <summary>
        /// 암호화 TYPE에 알맞은 Hash 객체로 Casting 하여 반환
        /// </summary>
        /// <param name="hashType"></param>
        /// <returns></returns>
        private static HashAlgorithm GetHashAlgorithm(HashTypes hashType)
        {
            switch (hashType)
            {
                case HashTypes.hashSH1:
                    return new SHA1CryptoServiceProvider();

                case HashTypes.hashSHA256:
                    return new SHA256Managed();

                case HashTypes.hashSHA384:
                    return new SHA384Managed();

                case HashTypes.hashSHA512:
                    return new SHA512Managed();

                case HashTypes.hashMD5:
                    return new MD5CryptoServiceProvider();

                default:
                    // A value outside HashTypes falls back to MD5.
                    return new MD5CryptoServiceProvider();
            }
        }
    }
}
