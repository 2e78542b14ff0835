using System;
using ralmeTo.Cryptogram;

namespace Examples
{
    /// <summary>ralmeTo.Cryptogram: a connection string in the '†' form that ralmeTo.Data reads, and a hash.</summary>
    static class CryptogramExample
    {
        public static void Run()
        {
            string secret = Cipher.Encrypt("Data Source=127.0.0.1;Initial Catalog=Garvivo", "key", CipherTypes.cipherTripleDES);
            Console.WriteLine("key†" + secret);
            Console.WriteLine(Decipher.Decrypt(secret, "key", CipherTypes.cipherTripleDES));
            Console.WriteLine("SHA256 of abc: " + HashCipher.Hash("abc", HashTypes.hashSHA256));
        }
    }
}
