// Stand-in for the maker's Enterprise.Antiphishing.Interop (not available here): plain.
namespace Enterprise.Antiphishing.Interop
{
    public sealed class UrlNormalizer
    {
    }
}
