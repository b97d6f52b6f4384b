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
