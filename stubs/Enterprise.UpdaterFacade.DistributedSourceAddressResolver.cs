// Stand-in for the maker's Enterprise.UpdaterFacade.DistributedSourceAddressResolver (not available here): plain.
namespace Enterprise.UpdaterFacade.DistributedSourceAddressResolver
{
    public class DistributedSourceAddressResolver
    {
        public DistributedSourceAddressResolver(string v)
        {
        }
    }
}
