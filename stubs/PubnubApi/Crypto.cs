// Stand-in for the realtime-messaging client's (package PubnubApi) message crypto as part 004 builds it: the stand-in service publishes plain messages, so no key is used.
namespace PubnubApi.Security.Crypto
{
    public interface ICryptor
    {
    }

    public class CryptoModule
    {
        public CryptoModule(ICryptor defaultCryptor, IEnumerable<ICryptor> decryptors)
        {
        }
    }
}

namespace PubnubApi.Security.Crypto.Cryptors
{
    public class AesCbcCryptor : ICryptor
    {
        public AesCbcCryptor(string cipherKey)
        {
        }
    }

    public class LegacyCryptor : ICryptor
    {
        public LegacyCryptor(string cipherKey)
        {
        }
    }
}
