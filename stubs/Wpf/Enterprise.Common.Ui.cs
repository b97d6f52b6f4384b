// Stand-in for the maker's Enterprise.Common.Ui (not available here): plain.
using System.Windows;

namespace Enterprise.Common.Ui
{
    public interface IResultPane
    {
        UIElement Pane { get; }

        void Dispose();
        void Refresh();
    }

}
