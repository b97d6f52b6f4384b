// Stand-in for the maker's Enterprise.Backup.MetadataStore (not available here): plain.
using System.Transactions;
using Enterprise.Common.DatabaseAccess;
using QuarantineBackup.Adapters.Events;

namespace Enterprise.Backup.MetadataStore
{
    public interface IMetadataStoreFacade
    {
    }

    public class MetadataStoreFacade
    {
        public MetadataStoreFacade(IDatabaseConnectionFactory databaseConnectionFactory, int v1, ProductMetadataStoreSchemaDefinitions productMetadataStoreSchemaDefinitions, QuarantineBackupAdaptersEventManager quarantineBackupAdaptersEventManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v2, bool v3)
        {
        }
    }

    public class MetadataStoreFacadeLoggingDecorator : global::Enterprise.Backup.MetadataStore.IMetadataStoreFacade
    {
        public MetadataStoreFacadeLoggingDecorator(TransactionScopeDecoratedMetadataStoreFacade transactionScopeDecoratedMetadataStoreFacade, object logMetadataInserted)
        {
        }
    }

    public class ProductMetadataStoreSchemaDefinitions
    {
        public ProductMetadataStoreSchemaDefinitions(object v)
        {
        }
    }

    public class TransactionScopeDecoratedMetadataStoreFacade
    {
        public TransactionScopeDecoratedMetadataStoreFacade(MetadataStoreFacade metadataStoreFacade, IsolationLevel readUncommitted)
        {
        }
    }
}
