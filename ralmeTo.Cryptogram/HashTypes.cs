/*
 * Selects the digest in HashCipher; hashSH1 means SHA-1 and is value 0.
 */
namespace ralmeTo.Cryptogram
{
    public enum HashTypes
    {
        hashSH1, hashSHA256, hashSHA384, hashSHA512, hashMD5
    }
}
