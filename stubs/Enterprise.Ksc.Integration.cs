// Stand-in for the maker's Enterprise.Ksc.Integration (not available here): plain.
using Enterprise.Configuration;
using Statistics.Automation;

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
    public class KscLicenseProvider : global::Enterprise.Ksc.Integration.IKscLicenseProvider
    {
        public KscLicenseProvider(object v, UserChangedLicensingEventLogger userChangedLicensingEventLogger, IConfigurationManager configurationManager)
        {
        }
    }

    public class RenviliaKscAntispamDetailedStatisticsProvider : global::Enterprise.Ksc.Integration.IRenviliaKscAntispamDetailedStatisticsProvider
    {
        public RenviliaKscAntispamDetailedStatisticsProvider(IServerReportStatisticsDataLoader serverReportStatisticsDataLoader, object antispamStatisticsSchema, IConfigurationManager configurationManager)
        {
        }
    }

    public class RenviliaKscAntispamStatisticsProvider : global::Enterprise.Ksc.Integration.IRenviliaKscAntispamStatisticsProvider
    {
        public RenviliaKscAntispamStatisticsProvider(IServerReportStatisticsDataLoader serverReportStatisticsDataLoader, object antispamStatisticsSchema, IConfigurationManager configurationManager)
        {
        }
    }

    public class RenviliaKscAntivirusDetailedStatisticsProvider : global::Enterprise.Ksc.Integration.IRenviliaKscAntivirusDetailedStatisticsProvider
    {
        public RenviliaKscAntivirusDetailedStatisticsProvider(IServerReportStatisticsDataLoader serverReportStatisticsDataLoader, object antivirusStatisticsSchema, IConfigurationManager configurationManager)
        {
        }
    }

    public class RenviliaKscAntivirusStatisticsProvider : global::Enterprise.Ksc.Integration.IRenviliaKscAntivirusStatisticsProvider
    {
        public RenviliaKscAntivirusStatisticsProvider(IServerReportStatisticsDataLoader serverReportStatisticsDataLoader, object antivirusStatisticsSchema, IConfigurationManager configurationManager)
        {
        }
    }
}
