// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.TaskManaging (not available here): plain.
namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
    public interface ITaskLifetimeManager
    {
        object OpStatus { get; set; }
    }
}
