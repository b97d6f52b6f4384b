// Stand-in for the maker's BusinessRules.Antispam (not available here): plain.
namespace BusinessRules.Antispam
{
    public class AntispamConfigurationProvider
    {
    }
}
