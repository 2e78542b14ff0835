/*
 * Encrypts a file into another file by streaming it in 4096-byte chunks through a CryptoStream
 * that writes to the output file. Unlike the string path, it derives no key and takes no lock. The
 * key and vector are Cipher.INITIALLY_KEY and Cipher.INITIALLY_VECTOR as they stand at call time:
 * the initial arrays, or those left by the last Cipher.GetKeyAndVector. FileDecipher must
 * therefore run with the same values and type.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace ralmeTo.Cryptogram
{
    public class FileCipher
    {
        /// <summary>
        /// EncryptFile
        /// </summary>
        /// <param name="inputFile">암호화 할 파일</param>
        /// <param name="outputFile">암호화 한 파일</param>
        public static void EncryptFile(string inputFile, string outputFile)
        {
            // Reads Cipher.INITIALLY_CIPHERTYPE now; the Cipher and Decipher overloads set it only
            // during a locked call and reset it to DEFAULT_CIPHERTYPE.
            EncryptFile(inputFile, outputFile, Cipher.INITIALLY_CIPHERTYPE);
        }

        /// <summary>
        /// EncryptFile
        /// </summary>
        /// <param name="inputFile">암호화 할 파일</param>
        /// <param name="outputFile">암호화 한 파일</param>
        /// <param name="cipherType">암호화 할 타입</param>
        public static void EncryptFile(string inputFile, string outputFile, CipherTypes cipherType)
        {
            CryptoStream cs = null;
            FileStream fIN = null;
            FileStream fOUT = null;

            try
            {
                fIN = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
                fOUT = new FileStream(outputFile, FileMode.OpenOrCreate, FileAccess.Write);
                // OpenOrCreate keeps an existing file's bytes, so truncating to zero stops a
                // longer old file from leaving stale bytes after the new ciphertext.
                fOUT.SetLength(0);

                byte[] buffer = new byte[4096];
                long byteCnt = 0;
                long totalSize = fIN.Length;
                int fetchSize;

                // A cipherType outside the four cases leaves cs null; an empty input still
                // completes, while a non-empty one fails at cs.Write.
                switch (cipherType)
                {
                    case CipherTypes.cipherDES:
                        cs = GetCryptoStream(fOUT, CipherTypes.cipherDES);
                        break;
                    case CipherTypes.cipherTripleDES:
                        cs = GetCryptoStream(fOUT, CipherTypes.cipherTripleDES);
                        break;
                    case CipherTypes.cipherRC2:
                        cs = GetCryptoStream(fOUT, CipherTypes.cipherRC2);
                        break;
                    case CipherTypes.cipherRijndael:
                        cs = GetCryptoStream(fOUT, CipherTypes.cipherRijndael);
                        break;
                }

                // 디스크에서 읽으면서 암호화
                while (byteCnt < totalSize)
                {
                    // Reads until the count reaches the length taken at the start; a 10000-byte
                    // file is written as 4096, 4096 and 1808 bytes.
                    fetchSize = fIN.Read(buffer, 0, 4096);
                    cs.Write(buffer, 0, fetchSize);
                    byteCnt += fetchSize;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing the CryptoStream pads and writes the final block into fOUT and closes
                // fOUT, so it must come before fOUT.Close. An empty input still gives one padding
                // block: 8 bytes for DES, TripleDES or RC2, and 16 for Rijndael.
                if (cs != null)
                    cs.Close();

                if (fIN != null)
                    fIN.Close();

                if (fOUT != null)
                    fOUT.Close();
            }
        }

        /// <summary>
        /// 암호화
        /// </summary>
        /// <param name="fileStream"></param>
        /// <param name="cipherType"></param>
        /// <returns></returns>
        private static CryptoStream GetCryptoStream(FileStream fileStream, CipherTypes cipherType)
        {
            CryptoStream cStream = null;

            switch (cipherType)
            {
                case CipherTypes.cipherDES:

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    // CreateEncryptor takes the shared key and vector as given, and the provider's
                    // default mode and padding apply. Their lengths must be valid for the chosen
                    // algorithm, or it throws.
                    cStream = new CryptoStream(fileStream,
                                               des.CreateEncryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
                case CipherTypes.cipherTripleDES:

                    TripleDESCryptoServiceProvider tDes = new TripleDESCryptoServiceProvider();

                    cStream = new CryptoStream(fileStream,
                                               tDes.CreateEncryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
                case CipherTypes.cipherRC2:

                    RC2CryptoServiceProvider RC2 = new RC2CryptoServiceProvider();

                    cStream = new CryptoStream(fileStream,
                                               RC2.CreateEncryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
                case CipherTypes.cipherRijndael:

                    RijndaelManaged rijndael = new RijndaelManaged();

                    cStream = new CryptoStream(fileStream,
                                               rijndael.CreateEncryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
            }

            return cStream;
        }
    }
}
