// Stand-in for the maker's Enterprise.UpdaterFacade.UpdaterServices (not available here): plain.
namespace Enterprise.UpdaterFacade.UpdaterServices
{
    public interface IBasesInformationService
    {
    }

    public interface IUpdaterService
    {
    }

    public class LoggingUpdateServiceDecorator
    {
    }

    public class UpdateResult
    {
    }

    public class UpdaterServiceArguments
    {
    }
}
