// Stand-in for the maker's Enterprise.Common (not available here): plain, but for the data-path resolver (paths under the current data folder), the time provider and the caller's login (the current user's).
using BusinessRules.Antispam;
using BusinessRules.Scanning.AcceptedDomains;
using InterceptorContext;

namespace Enterprise.Common
{
    using System;
    using System.IO;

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
        DateTime CurrentTime { get; }

        DateTime Now { get; }
    }

    public sealed class CurrentTimeProvider : ICurrentTimeProvider
    {
        public DateTime CurrentTime
        {
            get { return DateTime.UtcNow; }
        }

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
    }

    public interface IProductUserRolesFactory
    {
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
