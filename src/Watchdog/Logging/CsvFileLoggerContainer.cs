/*
 * Registers, for each record type T, a singleton CSV data logger. The logger writes to the path
 * that the installation resolver returns for "logs", using the given file name prefix and
 * extension. The resolver is called inside the factory lambda, so the folder is resolved when the
 * logger is first built, not in the constructor.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging.CsvFileLogger;

namespace Renvilia.Containers.Watchdog.Logging
{
	/// <summary>
	/// A CSV log of the watchdog: the files named by their prefix and extension in the product's log folder.
	/// </summary>
	public sealed class CsvFileLoggerContainer<T> : LiteContainerBase
	{
		public CsvFileLoggerContainer(
			ILiteContainerContentManager container,
			Func<IPathResolver> installationPathResolver,
			Func<ICurrentTimeProvider> currentTimeProvider,
			Func<SubsetTypeManager> subsetTypeManager,
			Func<IConfigurationManager> configurationManager,
			Func<ISubsetUpdatesEventSource> subsetUpdatesEventSource,
			string fileNamePrefix,
			Func<IComponentIdAwareComponentLogger> logger,
			Func<IFallbackManager> fallbackManager,
			Func<IResourceProvider> resourceProvider,
			string fileExtension)
			: base(container)
		{
			CsvLogger = RegisterSingleton<ICsvDataLogger<T>>(() => new CsvDataLogger<T>(installationPathResolver().Resolve("logs"), fileNamePrefix, fileExtension));
		}

		/// <summary>
		/// This property is getter-only and is set just once, in the constructor.
		/// </summary>
		public Func<ICsvDataLogger<T>> CsvLogger { get; }
	}
}
