// Stand-in for the maker's BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi (not available here): plain; Exchange Web Services are not here.
namespace BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi
{
    using System;
    using BusinessRules.Antivirus.EwsBackgroundScanning.Impersonation;
    using Enterprise.Configuration;

    public interface IVerboseLogComponentInfoProvider
    {
    }

    public interface IExchangeServiceProvider
    {
    }

    public sealed class ExchangeServiceProvider : IExchangeServiceProvider
    {
        public ExchangeServiceProvider(IConfigurationManager configurationManager, IEwsImpersonationService impersonationService, global::Enterprise.Common.Logging.IComponentLogger logger, TimeSpan timeout, IVerboseLogComponentInfoProvider verboseLogComponentInfoProvider)
        {
        }
    }
}

namespace BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi.EwsFaultRecovering
{
    using System;
    using Enterprise.Common.Logging;

    public sealed class RecoverableEwsExecuter
    {
        public RecoverableEwsExecuter(TimeSpan retryDelay, ISupportInformationLogger logger, int retriesCount)
        {
        }
    }

    public sealed class RecoverableEwsExchangeServiceProvider : IExchangeServiceProvider
    {
        public RecoverableEwsExchangeServiceProvider(IExchangeServiceProvider exchangeServiceProvider, RecoverableEwsExecuter executer)
        {
        }
    }
}

namespace BusinessRules.Antivirus.EwsBackgroundScanning.Impersonation
{
    using Enterprise.Configuration;

    public interface IEwsImpersonationService
    {
    }

    public sealed class EwsImpersonationService : IEwsImpersonationService
    {
    }

    public sealed class EwsImpersonationServiceStub : IEwsImpersonationService
    {
        public EwsImpersonationServiceStub(IConfigurationManager configurationManager)
        {
        }
    }
}
