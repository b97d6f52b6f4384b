// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.HelpPresenting;
using Ui.Mmc.Implementation.Nodes.Notifications.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    public class MailTemplateEditorViewModel
    {
    }
}

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    public class MailTemplateEditor
    {
        public MailTemplateEditor(IResourceProvider resourceProvider, DialogPresenter dialogPresenter, BlockingQueue<MailTemplateEditorViewModel> blockingQueue, HelpExecuter helpExecuter)
        {
        }
    }

    public class NotificationTemplateEditor
    {
        public NotificationTemplateEditor(IResourceProvider resourceProvider, DialogPresenter dialogPresenter, BlockingQueue<NotificationTemplateEditorViewModel> blockingQueue, HelpExecuter helpExecuter)
        {
        }
    }
}
