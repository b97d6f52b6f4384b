// Stand-in for the maker's BackupServices.ClientFacade.QuarantineBackupMetadata (not available here): plain.
using System;
using Enterprise.Backup.MetadataStore;
using Enterprise.Common;
using Enterprise.ObjectStore;
using QuarantineBackup.Adapters.Events;

namespace BackupServices.ClientFacade.QuarantineBackupMetadata
{
    public interface IQuarantineBackupFacade
    {
        object MetadataProvider { get; set; }
        object MetadataCleaner { get; set; }
    }

    public class TypedMetadataParser
    {
        public TypedMetadataParser(object v)
        {
        }
    }
}

namespace BackupServices.ClientFacade.QuarantineBackupMetadata
{
    public class QuarantineBackupFacade : global::BackupServices.ClientFacade.QuarantineBackupMetadata.IQuarantineBackupFacade
    {
        public QuarantineBackupFacade(IMetadataStoreFacade metadataStoreFacadeInstance, IPersistentStore persistentObjectStore, TypedMetadataParser metadataParser, ICurrentTimeProvider currentTimeProvider, Guid installationId, QuarantineBackupAdaptersEventManager backupEventsManagerInstance)
        {
        }

        public object MetadataProvider { get; set; }
        public object MetadataCleaner { get; set; }
    }
}
