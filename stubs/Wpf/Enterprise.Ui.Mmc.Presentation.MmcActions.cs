// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.MmcActions (not available here): plain.
using Microsoft.ManagementConsole;
using System.Windows.Input;

namespace Enterprise.Ui.Mmc.Presentation.MmcActions
{
    public class MmcAction
    {
        public bool Enabled { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int ImageIndex { get; set; }
        public ICommand Command { get; set; }
        public IGeneralErrorPresenter ErrorPresenter { get; set; }

        public ActionsPaneItem ToActionPaneItem()
        {
            return new ActionsPaneItem();
        }
    }
}
