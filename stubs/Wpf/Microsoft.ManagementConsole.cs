// Stand-in for the MMC host's Microsoft.ManagementConsole (not available here): plain.
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.ManagementConsole
{
    [System.Flags]
    public enum StandardVerbs
    {
        Refresh = 1
    }

    public class ScopeNode
    {
        public string DisplayName { get; set; }

        public int ImageIndex { get; set; }

        public int SelectedImageIndex { get; set; }

        public string HelpTopicId { get; set; }

        public StandardVerbs EnabledStandardVerbs { get; set; }

        public List<ScopeNode> Children { get; } = new List<ScopeNode>();

        public List<ActionsPaneItem> ActionsPaneItems { get; } = new List<ActionsPaneItem>();

        protected virtual void OnDelete(SyncStatus status)
        {
        }
    }

    public class ActionsPaneItem
    {
    }
}

namespace Microsoft.ManagementConsole
{
    public class SnapInBase
    {
        public object Console { get; set; }

        public ScopeNode RootNode { get; set; }

        public SnapInImageList SmallImages { get; } = new SnapInImageList();

        public SnapInImageList LargeImages { get; } = new SnapInImageList();

        protected virtual void OnShutdown(AsyncStatus status)
        {
        }
    }

    public class SyncStatus
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : System.Attribute
    {
        public SnapInSettingsAttribute(string snapInId)
        {
        }

        public string DisplayName { get; set; }
    }

    public class AsyncStatus
    {
    }

    public class SnapInImageList
    {
        /// <summary>
        /// The strip is ignored in this stub; the MMC class adds the strip's images to the list.
        /// </summary>
        public void AddStrip(Bitmap strip)
        {
        }
    }
}
