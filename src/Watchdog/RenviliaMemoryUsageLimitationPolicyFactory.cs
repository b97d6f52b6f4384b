/*
 * Supplies a fixed memory usage limitation policy for the KAS scanner, built new on each call.
 */
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Renvilia.Containers.Watchdog
{
    public static class RenviliaMemoryUsageLimitationPolicyFactory
    {
		public static MemoryUsageLimitationPolicy GetKasScannerPolicy()
		{
			return new MemoryUsageLimitationPolicy(
				true,
				4096,
				6144,
				true,
				false,
				false);
		}
    }
}
