// Stand-in for the maker's Configuration.SecurityForExchange.ExchangeWebServices (not available here): plain.
namespace Configuration.SecurityForExchange.ExchangeWebServices
{
    public class EwsServiceAddressProvider
    {
    }

    public class ExchangeWebServiceListProvider
    {
    }

    public class ExchangeWebServiceListProviderStub
    {
    }

    public class ExchangeWebServicesSubsetStorage
    {
    }

    public interface IExchangeWebServiceListProvider
    {
    }
}
