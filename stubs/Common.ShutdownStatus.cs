// Stand-in for the maker's Common.ShutdownStatus (not available here): plain.
namespace Common.ShutdownStatus
{
    public class ShutdownStatusManager
    {
    }

    public class SignatureHeadersGenerator
    {
    }

    public class SignatureHeadersValidator
    {
    }
}

namespace Common.ShutdownStatus
{
    public interface ILicensingStatusChangedHandler
    {
    }

    public class ShutdownEventAndCancellationTokenTrigger
    {
    }
}
