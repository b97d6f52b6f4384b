// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation (not available here): plain.
using Enterprise.Common.Interop;
using Enterprise.Common.Localizing;
using Enterprise.Common.ReactiveTests;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using System.Windows.Controls;
using System.Windows;
using System;

namespace Enterprise.Ui.Mmc.Presentation
{
    public static class ResourcesBrandInvariantResourceProviderHelper
    {
        public static string GetString_Installer_EventLogCategory(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installer_EventLogCategory", arguments);
        }

        public static string GetString_Installer_AdminConsoleMutexName(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installer_AdminConsoleMutexName", arguments);
        }

    }

    public class ServerConnectionWizardHost : global::Enterprise.Ui.Mmc.ConnectionManagement.IServerNameAcquirer
    {
        public ServerConnectionWizardHost(DialogPresenter dialogPresenter, HelpExecuter helpExecuter, IResourceProvider resourceProvider, IAdObjectPicker adObjectPicker)
        {
        }
    }

    public interface IGeneralErrorPresenter
    {
    }
}

namespace Enterprise.Ui.Mmc.Presentation
{
    public class DelegatingContentPresenter : global::Enterprise.Ui.Mmc.Presentation.ViewModel.IUIElementPresenter
    {
        public DelegatingContentPresenter(Func<ContentControl> backgroundContentControl)
        {
        }

        public UIElement PresentUIElement(UIElement uIElement)
        {
            return default;
        }

        public UIElement PresentUIElement(ErrorResultPane errorResultPane)
        {
            return default;
        }
    }

    public class GreyingPresenter
    {
    }

    public class HtmlReportPresenter : global::Enterprise.Ui.Mmc.HelpPresenting.IReportPresenter
    {
        public HtmlReportPresenter(TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IResourceProvider resourceProvider, object formatProvider, object currentTimeProvider, TempFilesCollector tempFilesCollector, WindowsShellLauncher windowsShellLauncher)
        {
        }
    }
}
