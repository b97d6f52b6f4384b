// Stand-in for the maker's Enterprise.UpdaterFacade (not available here): plain.
namespace Enterprise.UpdaterFacade
{
    using System;

    public sealed class ProductSpecificUpdaterConfiguration
    {
        public ProductSpecificUpdaterConfiguration(int productId, Version productVersion, string applicationName, bool isServerProduct)
        {
        }
    }
}

namespace Enterprise.UpdaterFacade
{
    public enum BasesInstructionSet
    {
        Distribution,
        Local
    }
}
