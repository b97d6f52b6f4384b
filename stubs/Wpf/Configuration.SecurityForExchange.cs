// Stand-in for the maker's Configuration.SecurityForExchange (not available here): plain.
using Enterprise.Common.Localizing;

namespace Configuration.SecurityForExchange
{
    public class ExchangeMailboxCountProvider
    {
        public ExchangeMailboxCountProvider(IResourceProvider resourceProvider)
        {
        }
    }
}
