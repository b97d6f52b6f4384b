// Stand-in for the maker's Enterprise.Common.LiteContainer (not available here): plain.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Enterprise.Common.LiteContainer
{
    public class LiteContainerBasedResultPane : global::Enterprise.Common.Ui.IResultPane
    {
        public LiteContainerBasedResultPane(ILiteContainer scopeNodeContainer, ContentControl resultPane, Action refresh)
        {
        }

        public UIElement Pane => default;

        public void Dispose()
        {
        }

        public void Refresh()
        {
        }
    }
}
