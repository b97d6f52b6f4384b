// Stand-in for the maker's Enterprise.Ksc.Integration.KscApplicationProperties (not available here): plain.
namespace Enterprise.Ksc.Integration.KscApplicationProperties
{
    public interface IKscApplicationPropertiesProvider
    {
    }
}

namespace Enterprise.Ksc.Integration.KscApplicationProperties
{
    public enum KscApplicationInformationRequestEvents
    {
    }

    public class RenviliaKscApplicationProblemsProvider
    {
    }

    public class RenviliaKscApplicationPropertiesProvider
    {
    }
}
