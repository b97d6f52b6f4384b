// Stand-in for the maker's Enterprise.Common (not available here): plain, but for the data-path resolver (paths under the current data folder), the time provider and the caller's login (the current user's).
using BusinessRules.Antispam;
using BusinessRules.Scanning.AcceptedDomains;
using Configuration.SecurityForExchange.Profiles;
using InterceptorContext;

namespace Enterprise.Common
{
    using System;
    using System.IO;
    using Enterprise.Common.Licensing.Helpers;
    using Enterprise.Common.Logging;

    public enum Features
    {
        Antivirus,
        Antispam
    }

    public static class DisposableExtensions
    {
        public static void DisposeIfDisposable(this object item)
        {
            (item as IDisposable)?.Dispose();
        }
    }

    public static class Actions
    {
        public static void DoNothing()
        {
        }

        public static void DoNothing(object t)
        {
        }

        public static void DoNothing<T1, T2>(T1 first, T2 second)
        {
        }
    }

    public static class AppDomainCodeBaseAssemblyResolverFactory
    {
        public static AppDomainCodeBaseAssemblyResolver CreateX86AssemblyResolver(IComponentLogger<global::Common.Logging.ConsoleLogEvents> componentLogger)
        {
            return new AppDomainCodeBaseAssemblyResolver();
        }
    }

    public static class ProxySettingsFactory
    {
        public static object CreateSettingsFromIE { get; set; }
    }

    public static class AdvancedGuard
    {
        public static void CheckValuesNotNull(object value)
        {
        }
    }

    public static class Weak
    {
        public static Action Action(Action action)
        {
            return action;
        }
    }

    public interface IProcessFailureEventSaver
    {
        void SaveFailureEvent();
    }

    public interface IPathResolver
    {
        string Resolve(string relativePath);
    }

    public sealed class DataPathResolver : IPathResolver
    {
        public string Resolve(string relativePath)
        {
            return Path.GetFullPath(relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }
    }

    public interface ICurrentTimeProvider
    {
        DateTime Now { get; }
    }

    public sealed class CurrentTimeProvider : ICurrentTimeProvider
    {
        public DateTime Now
        {
            get { return DateTime.UtcNow; }
        }
    }

    public static class Guard
    {
        public static void CheckTrue(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }
    }

    public static class StringExtensions
    {
        public static bool IsNotBlank(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }

    /// <summary>The login of the caller of a service; calls here are made in-process, so it is the current user's.</summary>
    public static class UserLoginExtractor
    {
        public static string GetWcfUserLogin()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class NullIsOkAttribute : Attribute
    {
    }
}

namespace Enterprise.Common
{
    public interface IProductUserRoles
    {
        bool IsProductAdministrator { get; }
        bool IsAvSecurityOfficer { get; }
        bool IsProfileAdministrator { get; }
        bool IsAvOperator { get; }
    }

    public static class ProductUserRolesExtensions
    {
        /// <summary>A user has access to the console with any of the product's roles.</summary>
        public static bool HasUserAccess(this IProductUserRoles roles)
        {
            return roles.IsProductAdministrator || roles.IsProfileAdministrator || roles.IsAvOperator || roles.IsAvSecurityOfficer;
        }
    }

    public interface IProductUserRolesFactory
    {
        IProductUserRoles CreateUserRoles(IProfileSettings profileSettings);
    }
}

namespace Enterprise.Common
{
    public class CommonSclAndOutboundFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public CommonSclAndOutboundFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, IAcceptedDomainsProvider acceptedDomainsProvider, AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }
}
