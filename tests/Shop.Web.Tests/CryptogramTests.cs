/*
 * Tests call the static Cipher, Decipher, FileCipher, FileDecipher and HashCipher methods directly
 * and check round trips, fixed outputs and rejection of wrong input. Because these classes are
 * static, the tests also pin down what state carries from one call to the next. The file ciphers
 * rely on the text cipher that ran before them, but a password or cipher type given to one text
 * call must not change the default overloads.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ralmeTo.Cryptogram;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// ralmeTo.Cryptogram: text and file ciphers, hashes, base64 forms, EncryptKorea.
    /// </summary>
    public class CryptogramTests
    {
        [Fact]
        public void TextRoundTripsForEachCipherWithItsPassword()
        {
            // The loop covers every enum value, so a new CipherTypes member is tested without
            // changing this test.
            foreach (CipherTypes type in Enum.GetValues(typeof(CipherTypes)))
            {
                string secret = Cipher.Encrypt("매장 POS 1", "pw", type);
                Assert.NotEqual("매장 POS 1", secret);
                Assert.Equal("매장 POS 1", Decipher.Decrypt(secret, "pw", type));
                string wrong = null;
                // A wrong password may throw or may return other text; both pass, and a throw
                // leaves wrong as null.
                try { wrong = Decipher.Decrypt(secret, "other", type); } catch (CryptographicException) { }
                Assert.NotEqual("매장 POS 1", wrong);
            }
        }

        [Fact]
        public void APasswordOrCipherGivenToOneCallIsNotKeptForTheNext()
        {
            string plain = Cipher.Encrypt("매장");
            Cipher.Encrypt("매장", "pw", CipherTypes.cipherRijndael);
            // The default overload must give the same text as before the Rijndael call with "pw",
            // so the output is fixed for the same input and that call left the defaults unchanged.
            Assert.Equal(plain, Cipher.Encrypt("매장"));
            Decipher.Decrypt(Cipher.Encrypt("매장", "pw"), "pw");
            Assert.Equal("매장", Decipher.Decrypt(plain));
        }

        [Fact]
        public void FileRoundTripsForEachCipher()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            byte[] data = new byte[10000];
            // The fixed seed makes the 10000 bytes the same on every run.
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(dir, "plain"), data);
            foreach (CipherTypes type in Enum.GetValues(typeof(CipherTypes)))
            {
                // The file ciphers use the key and vector that the last text cipher of that type made.
                Cipher.Encrypt("key", "pw", type);
                FileCipher.EncryptFile(Path.Combine(dir, "plain"), Path.Combine(dir, "secret"), type);
                Assert.NotEqual(data, File.ReadAllBytes(Path.Combine(dir, "secret")));
                FileDecipher.DecryptFile(Path.Combine(dir, "secret"), Path.Combine(dir, "back"), type);
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "back")));
            }
        }

        [Fact]
        public void HashesAndHashEquality()
        {
            // The array is indexed by (int)type, which assumes the HashTypes values run 0 to 4 in
            // this order; a null entry skips the exact comparison but still checks equality.
            var expected = new[] { "qZk+NkcGgWq6PiVxeFDCbJzQ2J0=", "ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", null, null, "kAFQmDzST7DWlj99KOF/cg==" };
            foreach (HashTypes type in Enum.GetValues(typeof(HashTypes)))
            {
                string hash = HashCipher.Hash("abc", type);
                if (expected[(int)type] != null) Assert.Equal(expected[(int)type], hash);
                Assert.True(HashCipher.IsHashEqual("abc", hash, type));
                Assert.False(HashCipher.IsHashEqual("abd", hash, type));
            }
            // The one-argument Hash uses MD5.
            Assert.Equal(HashCipher.Hash("abc", HashTypes.hashMD5), HashCipher.Hash("abc"));
        }

        [Fact]
        public void Base64FormsAndEncryptKorea()
        {
            string url = Cipher.EncodeBase64U("한글?+/");
            // The URL form must not contain '+', yet it still decodes back to the original text.
            Assert.DoesNotContain("+", url);
            Assert.Equal("한글?+/", Cipher.DecodeBase64U(url));
            // The _S form is plain Base64 of the UTF-16 bytes.
            Assert.Equal(Convert.ToBase64String(Encoding.Unicode.GetBytes("한")), Cipher.EncodeBase64U_S("한"));
            Assert.Equal("한", Cipher.DecodeBase64U_S(Cipher.EncodeBase64U_S("한")));
            Assert.Equal("", Cipher.EncodeBase64U(""));
            // Each byte of the Korean letter becomes a lowercase hex escape, while ASCII 'a' stays
            // as it is.
            Assert.Equal("%c7%d1a", Cipher.EncryptKorea("한a"));
        }
    }
}
