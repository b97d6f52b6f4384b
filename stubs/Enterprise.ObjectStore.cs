// Stand-in for the maker's Enterprise.ObjectStore (not available here): plain; the object store keeps its root folder.
namespace Enterprise.ObjectStore
{
    using System;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.Logging;

    public interface IObjectStore
    {
    }

    public sealed class FolderObjectStore : IObjectStore
    {
        public FolderObjectStore(string rootPath)
        {
        }
    }

    public sealed class ObjectStoreContainer
    {
        public ObjectStoreContainer(ILiteContainerContentManager container, Func<string> getObjectStoreRootPath)
        {
            ObjectStore = container.RegisterSingleton<IObjectStore>(() => new FolderObjectStore(getObjectStoreRootPath()));
        }

        public ObjectStoreContainer(ILiteContainerContentManager container, Func<string> getObjectStoreRootPath, Func<IComponentIdAwareComponentLogger> getObjectStoreLogger) : this(container, getObjectStoreRootPath)
        {
        }

        public Func<IObjectStore> ObjectStore { get; }

        public object ObjectStorePathResolver()
        {
            return default;
        }
    }
}

namespace Enterprise.ObjectStore
{
    public interface IPersistentStore
    {
    }
}

namespace Enterprise.ObjectStore
{
    public class BufferXorCodec
    {
    }

    public class ObjectStoreTemporaryFolderCleaner
    {
        public ObjectStoreTemporaryFolderCleaner(object v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void Clean()
        {
        }
    }

    public class PersistentFileStore : global::Enterprise.ObjectStore.IPersistentStore
    {
        public PersistentFileStore(PersistentObjectStorePathResolver persistentObjectStorePathResolver, BufferXorCodec bufferXorCodec, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class PersistentObjectStorePathResolver
    {
        public PersistentObjectStorePathResolver(string v)
        {
        }
    }
}
