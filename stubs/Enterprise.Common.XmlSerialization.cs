// Stand-in for the maker's Enterprise.Common.XmlSerialization (not available here): plain.
namespace Enterprise.Common.XmlSerialization
{
    public interface IXmlSerializerProvider
    {
    }
}

namespace Enterprise.Common.XmlSerialization
{
    public sealed class XmlSerializerProvider : IXmlSerializerProvider
    {
    }
}
