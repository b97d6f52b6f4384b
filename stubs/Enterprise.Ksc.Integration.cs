// Stand-in for the maker's Enterprise.Ksc.Integration (not available here): plain.
namespace Enterprise.Ksc.Integration
{
    public interface IKscLicenseProvider
    {
    }

    public interface IRenviliaKscAntispamDetailedStatisticsProvider
    {
    }

    public interface IRenviliaKscAntispamStatisticsProvider
    {
    }

    public interface IRenviliaKscAntivirusDetailedStatisticsProvider
    {
    }

    public interface IRenviliaKscAntivirusStatisticsProvider
    {
    }
}

namespace Enterprise.Ksc.Integration
{
    public class KscLicenseProvider
    {
    }

    public class RenviliaKscAntispamDetailedStatisticsProvider
    {
    }

    public class RenviliaKscAntispamStatisticsProvider
    {
    }

    public class RenviliaKscAntivirusDetailedStatisticsProvider
    {
    }

    public class RenviliaKscAntivirusStatisticsProvider
    {
    }
}
