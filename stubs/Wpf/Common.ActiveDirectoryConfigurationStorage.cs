// Stand-in for the maker's Common.ActiveDirectoryConfigurationStorage (not available here): plain.
using Enterprise.Common.ActiveDirectory;

namespace Common.ActiveDirectoryConfigurationStorage
{
    public interface IProfileArtifactsInActiveDirectoryRemover
    {
    }
}

namespace Common.ActiveDirectoryConfigurationStorage
{
    public class ArtifactsInActiveDirectoryRemover : global::Common.ActiveDirectoryConfigurationStorage.IProfileArtifactsInActiveDirectoryRemover
    {
        public ArtifactsInActiveDirectoryRemover(WellKnownActiveDirectoryPathsProvider wellKnownActiveDirectoryPathsProvider, DirectoryEntryFactory directoryEntryFactory)
        {
        }
    }
}
