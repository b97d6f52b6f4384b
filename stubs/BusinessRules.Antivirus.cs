// Stand-in for the maker's BusinessRules.Antivirus (not available here): plain.
namespace BusinessRules.Antivirus
{
    public interface IAntivirusTransportMessage
    {
    }
}

namespace BusinessRules.Antivirus
{
    public class TransportAntivirusSettings
    {
    }
}

namespace BusinessRules.Antivirus
{
    public class AntivirusSettings<T>
    {
    }
}

namespace BusinessRules.Antivirus
{
    public class AntivirusEngineLogger<T1, T2>
    {
    }

    public class AntivirusModuleChecker
    {
    }

    public class AntivirusPerformanceSettings
    {
    }

    public class AntivirusStampModifier<T>
    {
    }
}

namespace BusinessRules.Antivirus
{
    public class AntivirusPerformanceCounterSet
    {
        public static readonly AntivirusPerformanceCounterSet Instance = new AntivirusPerformanceCounterSet();
    }
}
