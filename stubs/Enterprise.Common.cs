// Stand-in for the maker's Enterprise.Common (not available here): plain, but for the data-path resolver (paths under the current data folder) and the time provider.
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
    }

    public sealed class CurrentTimeProvider : ICurrentTimeProvider
    {
        public DateTime CurrentTime
        {
            get { return DateTime.UtcNow; }
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class NullIsOkAttribute : Attribute
    {
    }
}
