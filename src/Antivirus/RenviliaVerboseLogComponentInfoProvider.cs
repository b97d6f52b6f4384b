using BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi;
using Enterprise.Configuration.Subsets.Logging;

namespace Renvilia.Containers.Antivirus
{
	/// <summary>
	/// Сведения о подробном журнале компонентов: настройки журнала, которые задает менеджер сохранения.
	/// </summary>
	public sealed class RenviliaVerboseLogComponentInfoProvider : IVerboseLogComponentInfoProvider
	{
		/// <summary>
		/// Assigned from outside. The mailbox scanner container registers it as a persisted
		/// property, and it is null until then.
		/// </summary>
		public ILoggerSettingsSubset2 LoggerSettingsSubset { get; set; }
	}
}
