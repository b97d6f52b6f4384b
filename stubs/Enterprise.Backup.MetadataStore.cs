// Stand-in for the maker's Enterprise.Backup.MetadataStore (not available here): plain.
namespace Enterprise.Backup.MetadataStore
{
    public interface IMetadataStoreFacade
    {
    }

    public class MetadataStoreFacade
    {
    }

    public class MetadataStoreFacadeLoggingDecorator
    {
    }

    public class ProductMetadataStoreSchemaDefinitions
    {
    }

    public class TransactionScopeDecoratedMetadataStoreFacade
    {
    }
}
