// Stand-in for the maker's Enterprise.Eka.Interfaces.Licensing (not available here): plain.
namespace Enterprise.Eka.Interfaces.Licensing
{
    public enum WellKnownAppInfoId
    {
        Renvilia
    }
}
