// Stand-in for the maker's Common.Settings.MsSqlDatabase.Helpers (not available here): plain.
using System;
using Enterprise.Common.Logging;
using Enterprise.Configuration.Subsets.DeploymentInformation;

namespace Common.Settings.MsSqlDatabase.Helpers
{
    public class SqlDeadlockRetryEnabledConnectionAdapterFactory
    {
        public SqlDeadlockRetryEnabledConnectionAdapterFactory(Func<ConfigurationDrivenSqlConnectionFactory> value1, object value2, Action eagerInitializer, FailoverPartnerResolver<IBackendDatabaseConfiguration2> failoverPartnerResolver, ILogger logger)
        {
        }
    }
}
