// Stand-in for the maker's BusinessRules.Antispam.Antiphishing (not available here): plain.
namespace BusinessRules.Antispam.Antiphishing
{
    public enum AntiphishingScanningType
    {
        Mail,
        Url
    }
}
