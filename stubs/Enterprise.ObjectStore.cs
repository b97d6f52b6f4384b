// Stand-in for the maker's Enterprise.ObjectStore (not available here): plain; the object store keeps its root folder.
namespace Enterprise.ObjectStore
{
    using System;
    using Enterprise.Common.LiteContainer;

    public interface IObjectStore
    {
        string RootPath { get; }
    }

    public sealed class FolderObjectStore : IObjectStore
    {
        public FolderObjectStore(string rootPath)
        {
            RootPath = rootPath;
        }

        public string RootPath { get; }
    }

    public sealed class ObjectStoreContainer
    {
        public ObjectStoreContainer(ILiteContainerContentManager container, Func<string> getObjectStoreRootPath)
        {
            ObjectStore = container.RegisterSingleton<IObjectStore>(() => new FolderObjectStore(getObjectStoreRootPath()));
        }

        public Func<IObjectStore> ObjectStore { get; }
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
    }

    public class PersistentFileStore
    {
    }

    public class PersistentObjectStorePathResolver
    {
    }
}
