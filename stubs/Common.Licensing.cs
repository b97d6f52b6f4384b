// Stand-in for the maker's Common.Licensing (not available here): plain.
namespace Common.Licensing
{
    public class AggregatedBasesSmokeTester
    {
    }

    public enum AggregatedBasesSmokeTesterEvents
    {
    }

    public enum BasesBackuperEvents
    {
    }

    public interface ILicensingNotificationTask
    {
    }

    public class LicensingBlacklistedTask
    {
    }

    public class PrefixingComponentLogger
    {
    }

    public class TerminalBaseProperties
    {
    }
}

namespace Common.Licensing
{
    public class LicensingExpirationTask
    {
    }

    public class LicensingOutdatedTask
    {
    }

    public class LicensingTicketExpirationTask
    {
    }

    public class LicensingTicketUpdateFailedTask
    {
    }
}
