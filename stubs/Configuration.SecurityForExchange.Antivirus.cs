// Stand-in for the maker's Configuration.SecurityForExchange.Antivirus (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.Antivirus
{
    public interface ICommonAntivirusSettings2
    {
    }
}

namespace Configuration.SecurityForExchange.Antivirus
{
    public interface ITransportAntivirusActionSettings2 : global::BusinessRules.Antivirus.VersionProcessor.IAntivirusActionSettings
    {
    }
}

namespace Configuration.SecurityForExchange.Antivirus
{
    public interface IAntivirusUpdaterTaskSubset2 : global::Enterprise.Configuration.Subsets.Updates.IUpdaterTaskSettings
    {
    }

    public interface IAntivirusBasesStatusSubset
    {
    }
}
