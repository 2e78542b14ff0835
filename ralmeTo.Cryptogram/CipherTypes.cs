/*
 * Names the symmetric algorithms the cipher classes select; cipherDES is value 0.
 */
namespace ralmeTo.Cryptogram
{
    public enum CipherTypes
    {
        cipherDES, cipherTripleDES, cipherRC2, cipherRijndael
    }
}
