/*
 * Sets each bound action's Enabled flag from whether the deployment information reports its
 * component as installed. All the work happens in the Settings setter, so BoundItems must be
 * assigned first. Assigning BoundItems later does not recompute the flags.
 */
using System.Collections.Generic;
using Configuration.SecurityForExchange;
using Enterprise.Ui.Mmc.Presentation.MmcActions;

namespace Renvilia.Containers.Mmc.ScopeNodes.Base
{
    /// <summary>
    ///   Enables each bound action only when its component is installed on the server.
    /// </summary>
    public sealed class ActionPaneItemsToComponentBinder
    {
        private IRenviliaDeploymentInformation _settings;

        public IEnumerable<ActionPaneItemToComponentBinding> BoundItems { get; set; }

        public IRenviliaDeploymentInformation Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                // If BoundItems is null, the loop throws NullReferenceException. A null value
                // throws as soon as there is at least one binding.
                foreach (var binding in BoundItems)
                {
                    // Each action is overwritten, both true and false. For example, two bindings
                    // where only the first component is installed end up enabled and disabled, in
                    // that order.
                    binding.Item.Enabled = value.IsComponentInstalled(binding.ComponentId);
                }
            }
        }
    }

    public sealed class ActionPaneItemToComponentBinding
    {
        public MmcAction Item { get; set; }

        public string ComponentId { get; set; }
    }
}
