// Stand-in for the maker's Common.Configuration.BigListStorage (not available here): plain.
namespace Common.Configuration.BigListStorage
{
    public class ServiceSideToClientSideBigListSubsetModifierFactoryAdapter : global::Common.Configuration.BigListStorage.IClientSideBigListSubsetModifierFactory
    {
        public ServiceSideToClientSideBigListSubsetModifierFactoryAdapter(IServiceSideBigListSubsetModifierFactory serviceSideBigListSubsetModifierFactory)
        {
        }

        public object Create<T1, T2>()
        {
            return default;
        }
    }
}
