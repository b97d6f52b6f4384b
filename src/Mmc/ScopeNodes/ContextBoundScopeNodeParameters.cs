/*
 * Bundles the MMC control host, the console container declaration and the scope node context into
 * one object, so result pane code can take all three as a single argument.
 */
using Enterprise.Ui.Mmc;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public class ContextBoundScopeNodeParameters
    {
        /// <summary>
        /// Stores the arguments as given with no null checks, so a null argument surfaces only when
        /// a consumer reads that property.
        /// </summary>
        public ContextBoundScopeNodeParameters(IMmcControlHost mmcControlHost, MmcConsoleContainer consoleContainerDeclaration, IScopeNodeContext scopeNodeContext)
        {
            MmcControlHost = mmcControlHost;
            ConsoleContainerDeclaration = consoleContainerDeclaration;
            ScopeNodeContext = scopeNodeContext;
        }

        public IMmcControlHost MmcControlHost
        {
            get; private set;
        }

        public MmcConsoleContainer ConsoleContainerDeclaration
        {
            get; private set;
        }

        public IScopeNodeContext ScopeNodeContext
        {
            get; private set;
        }
    }
}
