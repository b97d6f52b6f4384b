// Stand-in for the maker's Enterprise.Common.Helpers (not available here): plain; the product version is this assembly's version; the property extractor reads the property an expression names.
namespace Enterprise.Common.Helpers
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    public static class BasesExpirationChecker
    {
        public static TimeSpan AntivirusBasesExpirationThreshold { get; set; }
        public static TimeSpan AntispamBasesExpirationThreshold { get; set; }

        public static object CreateAntispamBasesExpirationChecker(ICurrentTimeProvider currentTimeProvider)
        {
            return default;
        }

        public static object CreateAntivirusBasesExpirationChecker(ICurrentTimeProvider currentTimeProvider)
        {
            return default;
        }
    }

    public static class PropertyInfoExtractor<T>
    {
        public static PropertyInfo GetInfo(Expression<Func<T, object>> property)
        {
            var body = property.Body is UnaryExpression ? ((UnaryExpression)property.Body).Operand : property.Body;
            return (PropertyInfo)((MemberExpression)body).Member;
        }

        public static string GetName(Expression<Func<T, object>> property)
        {
            return GetInfo(property).Name;
        }
    }

    public static class AssemblyHelper
    {
        public static string GetProductVersion()
        {
            return typeof(AssemblyHelper).Assembly.GetName().Version.ToString();
        }
    }
}

namespace Enterprise.Common.Helpers
{
    public static class PathHelper
    {
        public static object GetExecutingAssemblyDirectoryFullPath()
        {
            return default;
        }
    }
}
