using Common.Configuration.SubsetsInformation;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Persistence;

namespace Renvilia.Containers
{
	/// <summary>
	/// The product's default subsets, for the watchdog's and the console's configuration.
	/// </summary>
	public sealed class RenviliaDefaultSubsetProvider : DefaultSubsetsProvider
	{
		/// <summary>
		/// Only the subset type manager is passed on to the base provider.
		/// </summary>
		public RenviliaDefaultSubsetProvider(ISubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider)
			: base(subsetTypeManager)
		{
		}
	}
}
