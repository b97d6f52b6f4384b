// Stand-in for the maker's Enterprise.Ui.Mmc.HelpPresenting (not available here): plain.
using System.Globalization;
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.HelpPresenting
{
    public static class OnlineHelpPresenterFactory
    {
        public static object CreateOnlineHelpPresenter(CultureInfo cultureInfo, IResourceProvider resourceProvider)
        {
            return default;
        }
    }

    public class HelpExecuter
    {
        public HelpExecuter(HelpPresenter helpPresenter)
        {
        }
    }

    public class HelpPresenter
    {
        public HelpPresenter(object value, IResourceProvider resourceProvider)
        {
        }
    }

    public interface IReportPresenter
    {
    }
}
