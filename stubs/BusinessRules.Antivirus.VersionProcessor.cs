// Stand-in for the maker's BusinessRules.Antivirus.VersionProcessor (not available here): plain.
namespace BusinessRules.Antivirus.VersionProcessor
{
    public class AntivirusBasesStatusHolder
    {
        public global::Configuration.SecurityForExchange.Antivirus.IAntivirusBasesStatusSubset StatusSubset { get; set; }
    }

    public interface IAntivirusActionSettings
    {
    }
}
