// Stand-in for the maker's Common.Configuration.SubsetsInformation (not available here): a small working replacement; the subset lists and trait checks read the subsets' trait attributes.
namespace Common.Configuration.SubsetsInformation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Configuration.SubsetsInformation.Traits;
    using Enterprise.Configuration.SubsetTraits;

    public static class TraitsHelper
    {
        public static bool SubsetHasTrait<T>(ISubsetDescriptionProvider subsetDescriptionProvider, Type subsetType) where T : SubsetTrait
        {
            return subsetDescriptionProvider[subsetType].HasTrait<T>();
        }

        public static IEnumerable<Type> SharedSubsetTypes(this ISubsetDescriptionProvider subsetDescriptionProvider)
        {
            return subsetDescriptionProvider.SubsetTypes.Where(type => subsetDescriptionProvider[type].HasTrait<SharedSubsetTrait>());
        }

        public static IEnumerable<Type> WatchableForAuditSubsetsTypes(this ISubsetDescriptionProvider subsetDescriptionProvider)
        {
            return subsetDescriptionProvider.SubsetTypes.Where(type => subsetDescriptionProvider[type].HasTrait<WatchableForAuditSubsetTrait>());
        }
    }
}

namespace Common.Configuration.SubsetsInformation.Traits
{
    using Enterprise.Configuration.SubsetTraits;

    public sealed class SharedSubsetTrait : SubsetTrait
    {
    }

    public sealed class WatchableForAuditSubsetTrait : SubsetTrait
    {
    }
}

namespace Common.Configuration.SubsetsInformation
{
    public class HardcodedSubsetsFactory
    {
    }

    public interface IServerInformationSubset
    {
    }

    public interface ISubsetLoader
    {
    }

    public class RenviliaDefaultSubsetProvider
    {
    }

    public class SubsetNameGetter
    {
    }

    public class SubsetUserAccessProvider
    {
    }
}

namespace Common.Configuration.SubsetsInformation
{
    public interface IDefaultSubsetProvider
    {
    }

    public class SubsetEditableObjectProvider
    {
    }

    public class SubsetInstantiator
    {
    }
}

namespace Common.Configuration.SubsetsInformation
{
    public class AntispamBlacklistViewAspectSubsetDefaultValuesProvider
    {
    }

    public class AntispamWhitelistViewAspectSubsetDefaultValuesProvider
    {
    }

    public class BackupViewAspectSubsetDefaultValuesProvider
    {
    }

    public class ColumnDefinitionsSubsetFactory
    {
    }

    public class DefaultSubsetsProvider
    {
    }
}
