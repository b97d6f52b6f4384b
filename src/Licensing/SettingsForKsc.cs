namespace Renvilia.Containers.Licensing
{
	/// <summary>
	/// Licensing settings that the watchdog hands to KSC.
	/// </summary>
	public sealed class LicensingSubsetForKsc
	{
	}
}

namespace Renvilia.Containers.Antivirus
{
	/// <summary>
	/// Antivirus and antispam settings that the watchdog hands to KSC.
	/// </summary>
	public sealed class AntivirusAntispamSubsetForKsc
	{
	}
}

namespace Renvilia.Containers.AntiPhishing
{
	/// <summary>
	/// Antiphishing settings that the watchdog hands to KSC.
	/// </summary>
	public sealed class AntiPhishingSubsetForKsc
	{
	}
}
