/*
 * Entry point of the post-install wizard: Main turns its arguments into feature values, builds the
 * wizard's container declaration on a new root container with a logging synchronization context
 * and its own window, closes registration, binds the window to the root view model, runs the WPF
 * application until it ends and then disposes the container.
 */
using System;
using System.Linq;
using System.Windows;
using Common.Logging;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;

namespace Renvilia.Containers.Piw
{
    /// <summary>The post-install wizard: the installer starts it with the installed features; it builds the wizard's containers and shows its window.</summary>
    public sealed class PostInstallationWizardApplication : Application
    {
        /// <summary>
        /// WPF requires the thread that creates its windows to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main(string[] installedFeatures)
        {
            var application = new PostInstallationWizardApplication();
            var window = new WizardWindow();
            using (var container = new StrictXmlOverridableLiteContainerFactory(new Enterprise.Common.Logging.EmptyComponentLogger()).CreateContainer("piw"))
            {
                var eagerObjectsInitializer = new EagerObjectsInitializer(container);
                var synchronizationContext = CurrentSynchronizationContext.GetLoggingCurrentSynchronizationContext(
                    new ComponentLoggerUntypedWrapper<ConsoleLogEvents>(new Enterprise.Common.Logging.EmptyComponentLogger(), Enterprise.Common.Logging.EventSeverity.Info));
                var wizard = new PiwContainerDeclaration(container, eagerObjectsInitializer, application, new ReactiveTestsApplicationFacadeProviderStub(),
                    installedFeatures.Select(feature => (Features)Enum.Parse(typeof(Features), feature)).ToArray(), synchronizationContext, window);
                container.OnProvidersRegistrationIsComplete();
                // Set only after registration is complete, so the view model is requested from a
                // finished container.
                window.DataContext = wizard.RootWindowViewModel();
                application.Run(window);
            }
        }

        /// <summary>The wizard's window, which the wizard closes when it ends.</summary>
        private sealed class WizardWindow : Window, IDialogCloser
        {
        }
    }
}
