// Stand-in for the maker's Common.Configuration.ConfigurationVersioning (not available here): a small working replacement; the upgrader upgrades, when a product version in the configuration is older than the running one, the subsets that its product class finds outdated.
namespace Common.Configuration.ConfigurationVersioning
{
    using System;
    using System.Linq;
    using Common.Configuration.Resolvers;
    using Enterprise.Common.Logging;
    using Enterprise.Configuration;
    using Enterprise.Configuration.SubsetTraits;

    public interface ISubsetUpgrader
    {
        Type SubsetType { get; }

        void Upgrade(IConfigurationManager configurationManager);
    }

    public interface ISubsetStorageFactoryResolver
    {
    }

    public sealed class PreviousVersionSubsetStotageFactory
    {
        public PreviousVersionSubsetStotageFactory(ISubsetDescriptionProvider subsetDescriptionProvider, SubsetStorageFactoryResolverAdapter[] subsetStorageFactoryResolverAdapters)
        {
        }
    }

    public sealed class ShortVersion : IEquatable<ShortVersion>
    {
        private readonly Version _version;

        public ShortVersion(string version)
        {
            Version parsed;
            _version = Version.TryParse(version, out parsed) ? new Version(parsed.Major, parsed.Minor) : new Version(0, 0);
        }

        public bool IsLessThan(ShortVersion other)
        {
            return _version < other._version;
        }

        public bool Equals(ShortVersion other)
        {
            return !ReferenceEquals(other, null) && _version == other._version;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ShortVersion);
        }

        public override int GetHashCode()
        {
            return _version.GetHashCode();
        }

        public override string ToString()
        {
            return _version.ToString();
        }

        public static bool operator ==(ShortVersion left, ShortVersion right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(ShortVersion left, ShortVersion right)
        {
            return !(left == right);
        }
    }

    public sealed class ConfigurationUpgraderParameters
    {
        public ConfigurationUpgraderParameters(Version productVersion, IConfigurationManager configurationManager, IComponentLogger logger,
            ISubsetUpgrader[] subsetUpgraders, ISubsetDescriptionProvider subsetDescriptionProvider,
            ISubsetStorageFactoryResolver subsetStorageFactoryResolver, PreviousVersionSubsetStotageFactory previousVersionSubsetStorageFactory,
            bool useLastInstallationData)
        {
            ProductVersion = productVersion;
            ConfigurationManager = configurationManager;
            Logger = logger;
            SubsetUpgraders = subsetUpgraders;
            SubsetDescriptionProvider = subsetDescriptionProvider;
        }

        public Version ProductVersion { get; }
        public IConfigurationManager ConfigurationManager { get; }
        public IComponentLogger Logger { get; }
        public ISubsetUpgrader[] SubsetUpgraders { get; }
        public ISubsetDescriptionProvider SubsetDescriptionProvider { get; }
    }

    public abstract class ConfigurationUpgrader
    {
        protected static readonly ShortVersion DefaultProductVersion = new ShortVersion(null);

        protected ConfigurationUpgrader(ConfigurationUpgraderParameters parameters)
        {
            Parameters = parameters;
            ProductVersion = new ShortVersion(parameters.ProductVersion.ToString());
        }

        protected ConfigurationUpgraderParameters Parameters { get; }

        protected ShortVersion ProductVersion { get; }

        public virtual bool SubsetIsOutdated(Type subsetType)
        {
            return false;
        }

        public virtual void UpgradeConfiguration()
        {
            if (!DoesAnyProductVersionLessThanCurrent())
            {
                return;
            }
            Parameters.Logger.Write(EventSeverity.Information, "Upgrading the configuration to " + ProductVersion + ": " + GetProductVersionByAreas());
            foreach (var subsetType in Parameters.SubsetDescriptionProvider.SubsetTypes.Where(SubsetIsOutdated))
            {
                foreach (var upgrader in Parameters.SubsetUpgraders.Where(upgrader => upgrader.SubsetType == subsetType))
                {
                    upgrader.Upgrade(Parameters.ConfigurationManager);
                }
                Parameters.Logger.Write(EventSeverity.Information, "Upgraded " + subsetType.Name);
            }
        }

        protected T LoadSubset<T>() where T : class
        {
            return Parameters.ConfigurationManager.Load<T>();
        }

        protected virtual bool DoesAnyProductVersionLessThanCurrent()
        {
            return false;
        }

        protected virtual string GetProductVersionByAreas()
        {
            return string.Empty;
        }
    }
}
