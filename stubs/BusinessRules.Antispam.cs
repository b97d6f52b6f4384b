// Stand-in for the maker's BusinessRules.Antispam (not available here): plain.
namespace BusinessRules.Antispam
{
    public class AntispamConfigurationProvider
    {
    }
}

namespace BusinessRules.Antispam
{
    public class AntispamMessageSclModifier<T>
    {
    }
}

namespace BusinessRules.Antispam
{
    public class AntispamBasesBackuper
    {
    }

    public class AntispamTransportProcessor
    {
    }

    public class AntispamUpdaterEventsHandlerParameters
    {
    }

    public class GroupExpandedAntispamReceiversWhitelistSubsetProvider
    {
    }
}
