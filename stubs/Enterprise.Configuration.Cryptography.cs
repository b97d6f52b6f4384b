// Stand-in for the maker's Enterprise.Configuration.Cryptography (not available here): plain.
namespace Enterprise.Configuration.Cryptography
{
    public class CryptographyCodecProvider : global::Enterprise.Configuration.Cryptography.ICryptographyCodecProvider
    {
        public CryptographyCodecProvider(TransparentCodec transparentCodec1, TransparentCodec transparentCodec2)
        {
        }
    }

    public class TransparentCodec
    {
    }

    public class UserSpecificCryptographyCodec : global::Enterprise.Configuration.Cryptography.TransparentCodec
    {
    }
}

namespace Enterprise.Configuration.Cryptography
{
    public interface ICryptographyCodecProvider
    {
    }
}
