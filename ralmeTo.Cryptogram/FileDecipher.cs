/*
 * Decrypts a file written by FileCipher, streaming it in 4096-byte chunks into a CryptoStream
 * whose decryptor writes plaintext to the output file. It reads Cipher.INITIALLY_KEY,
 * Cipher.INITIALLY_VECTOR and, by default, Cipher.INITIALLY_CIPHERTYPE without deriving anything
 * or locking. Those values must therefore equal the ones used when the file was encrypted. The
 * cipher type chooses a provider in GetCryptoStream; the read loop and cleanup mirror FileCipher.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace ralmeTo.Cryptogram
{
    public class FileDecipher
    {
        /// <summary>
        /// DecyrptFile
        /// </summary>
        /// <param name="inputFile">암호화 된 할 파일</param>
        /// <param name="outputFile">복호화 한 파일</param>
        public static void DecryptFile(string inputFile, string outputFile)
        {
            // The type is read from Cipher at call time, so it must match the type the file was
            // encrypted with.
            DecryptFile(inputFile, outputFile, Cipher.INITIALLY_CIPHERTYPE);
        }

        /// <summary>
        /// DecyrptFile
        /// </summary>
        /// <param name="inputFile">암호화 된 할 파일</param>
        /// <param name="outputFile">복호화 한 파일</param>        
        /// <param name="cipherType">복호화 할 타입</param>
        public static void DecryptFile(string inputFile, string outputFile, CipherTypes cipherType)
        {
            CryptoStream cs = null;
            FileStream fIN = null;
            FileStream fOUT = null;

            try
            {
                // streams used to write and read the file
                fIN = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
                fOUT = new FileStream(outputFile, FileMode.OpenOrCreate, FileAccess.Write);
                // Truncates an existing output file first, since OpenOrCreate alone would keep its
                // old bytes past the new plaintext.
                fOUT.SetLength(0);

                // this will read the file in 4K chunks
                byte[] buffer = new byte[4096];
                long byteCnt = 0;
                long totalSize = fIN.Length;
                int fetchSize;

                // A type outside the four cases leaves cs null, and a non-empty input then fails
                // at cs.Write.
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

                // to decrypt it as it is read with the Cryptostream
                while (byteCnt < totalSize)
                {
                    // The loop ends when the count reaches the length read at the start; for
                    // example, 5000 bytes are read as 4096 and 904.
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
                // cs.Close runs the final decryption block and strips its padding. This throws
                // CryptographicException on a wrong key, vector or type, or on a damaged file. The
                // inner finally still closes both file streams, and fOUT keeps whatever plaintext
                // had already been written.
                try
                {
                    if (cs != null)
                        cs.Close();
                }
                finally
                {
                    if (fIN != null)
                        fIN.Close();

                    if (fOUT != null)
                        fOUT.Close();
                }
            }
        }

        /// <summary>
        /// 복호화
        /// </summary>
        /// <param name="fileStream"></param>
        /// <param name="cipherType"></param>
        /// <returns></returns>
        private static CryptoStream GetCryptoStream(FileStream fileStream, CipherTypes cipherType)
        {
            CryptoStream cStream = null;

            switch (cipherType)
            {
                // In Write mode the stream takes ciphertext and writes the decrypted bytes to
                // fileStream. CreateDecryptor uses the shared key and vector as given and throws
                // if their lengths do not suit the algorithm.
                case CipherTypes.cipherDES:

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    // to decrypt it as it is read with the Cryptostream
                    cStream = new CryptoStream(fileStream,
                                               des.CreateDecryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
                case CipherTypes.cipherTripleDES:

                    TripleDESCryptoServiceProvider tDes = new TripleDESCryptoServiceProvider();

                    // to decrypt it as it is read with the Cryptostream
                    cStream = new CryptoStream(fileStream,
                                               tDes.CreateDecryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
                case CipherTypes.cipherRC2:

                    RC2CryptoServiceProvider RC2 = new RC2CryptoServiceProvider();

                    // to decrypt it as it is read with the Cryptostream
                    cStream = new CryptoStream(fileStream,
                                               RC2.CreateDecryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
                case CipherTypes.cipherRijndael:

                    // Rijndael's default block is 128 bits, so the shared vector must be 16 bytes
                    // here, against 8 for the other three providers.
                    RijndaelManaged rijndael = new RijndaelManaged();

                    // to decrypt it as it is read with the Cryptostream
                    cStream = new CryptoStream(fileStream,
                                               rijndael.CreateDecryptor(Cipher.INITIALLY_KEY,
                                               Cipher.INITIALLY_VECTOR),
                                               CryptoStreamMode.Write);
                    break;
            }

            return cStream;
        }
    }
}
