// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Protection.BlackAndWhiteListsImportExport (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Common.XmlSerialization;
using Enterprise.Common;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;

namespace Ui.Mmc.Implementation.Nodes.Protection.BlackAndWhiteListsImportExport
{
    public class AntispamExclusionItemsListImportPerformer<T>
    {
        public AntispamExclusionItemsListImportPerformer(WhitelistFileToIdentifiableListReaderWriter whitelistFileToIdentifiableListReaderWriter, SilentableUserNotifier silentableUserNotifier, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IResourceProvider resourceProvider)
        {
        }

        public AntispamExclusionItemsListImportPerformer(BlacklistFileToIdentifiableListReaderWriter blacklistFileToIdentifiableListReaderWriter, SilentableUserNotifier silentableUserNotifier, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IResourceProvider resourceProvider)
        {
        }
    }

    public class BlacklistFileToIdentifiableListReaderWriter
    {
        public BlacklistFileToIdentifiableListReaderWriter(IXmlSerializerProvider xmlSerializerProvider, ICurrentTimeProvider currentTimeProvider, IObjectCreator objectCreator, string v, SubsetTypeManager subsetTypeManager, IConfigurationManager configurationManager)
        {
        }
    }

    public class WhitelistFileToIdentifiableListReaderWriter
    {
        public WhitelistFileToIdentifiableListReaderWriter(IXmlSerializerProvider xmlSerializerProvider, ICurrentTimeProvider currentTimeProvider, IObjectCreator objectCreator, string v, SubsetTypeManager subsetTypeManager, IConfigurationManager configurationManager)
        {
        }
    }
}
