// Stand-in for the maker's Enterprise.TcpPortPublishing (not available here): plain.
namespace Enterprise.TcpPortPublishing
{
    public interface IComplianceInformationProvider
    {
    }
}
