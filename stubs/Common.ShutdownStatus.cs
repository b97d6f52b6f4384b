// Stand-in for the maker's Common.ShutdownStatus (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;

namespace Common.ShutdownStatus
{
    public class ShutdownStatusManager
    {
    }

    public class SignatureHeadersGenerator
    {
        public SignatureHeadersGenerator(RsaSignatureManager rsaSignatureManager, IDelayedJobExecuter delayedJobExecuter)
        {
        }

        public object PrivateKeySubset { get; set; }
        public object ServerProductInstallation { get; set; }
    }

    public class SignatureHeadersValidator
    {
        public SignatureHeadersValidator(ICurrentTimeProvider currentTimeProvider, object value, RsaSignatureManager rsaSignatureManager, IDelayedJobExecuter delayedJobExecuter)
        {
        }

        public object PublicKeyListSubset { get; set; }
    }
}

namespace Common.ShutdownStatus
{
    public interface ILicensingStatusChangedHandler
    {
    }

    public class ShutdownEventAndCancellationTokenTrigger
    {
        public ShutdownEventAndCancellationTokenTrigger(object v)
        {
        }
    }
}
