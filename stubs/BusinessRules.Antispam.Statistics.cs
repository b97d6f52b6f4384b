// Stand-in for the maker's BusinessRules.Antispam.Statistics (not available here): plain.
namespace BusinessRules.Antispam.Statistics
{
    public class AntispamCompilationArtifactsCheckingBasesSmokeTester
    {
    }

    public enum AntispamCompilerEvents
    {
    }

    public class AntispamDeferredStatisticsComponentDataFactory
    {
    }

    public class AntispamProcessor
    {
    }

    public class AntispamStatisticsComponentDataFactory
    {
    }

    public class AntispamStatisticsWriter
    {
    }

    public interface IAntispamDataBaseCompiler
    {
    }

    public interface IAntispamWhitelistSettings2
    {
    }
}
