// Stand-in for the maker's Configuration.SecurityForExchange.Protection (not available here): plain.
namespace Configuration.SecurityForExchange.Protection
{
    public interface IExchangeWebServiceTester
    {
    }
}
