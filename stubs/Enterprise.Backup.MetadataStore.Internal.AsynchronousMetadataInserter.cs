// Stand-in for the maker's Enterprise.Backup.MetadataStore.Internal.AsynchronousMetadataInserter (not available here): plain.
namespace Enterprise.Backup.MetadataStore.Internal.AsynchronousMetadataInserter
{
    public enum MetadataInserterEvents
    {
    }
}
