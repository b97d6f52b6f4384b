/*
 * Sets up the licensing part of the post-installation wizard by handing PiwLicensingContainer a
 * LicensingPiwContainerArguments bundle. The bundle ties licensing to the common wizard services,
 * the caller's infrastructure config and synchronization context, and the ProtectionAgent
 * application id.
 */
using System;

using Enterprise.AI.Interfaces;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Installation.PostInstallationWizard.Containers;
using Enterprise.Licensing;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Renvilia.Containers.Piw
{
    /// <summary>
    /// Adds no members of its own; all behavior comes from the base class, configured by the
    /// constructor arguments.
    /// </summary>
    internal sealed class PiwLicensingContainerDeclaration : PiwLicensingContainer
    {
        /// <summary>
        /// Nearly every argument is a lambda, so common-container services are resolved only when
        /// the licensing code invokes them, and a new BasesStatusStub is built on each call of its
        /// factory. ResourceProvider and infrastructureConfig are passed on as existing delegates,
        /// and the synchronization context is captured and returned unchanged. The general logger
        /// is wrapped to take LicensingEventType events at Info severity, and the UI culture is
        /// passed as its name string.
        /// </summary>
        public PiwLicensingContainerDeclaration(ILiteContainerSetup container, ISynchronizationContext synchronizationContext,
                                                PiwCommonContainerDeclaration common, Func<InfrastructureConfig> infrastructureConfig)
            : base(new LicensingPiwContainerArguments(container,
                                                      common.ResourceProvider,
                                                      () => common.InstallationPathResolver(),
                                                      () => new BasesStatusStub(),
                                                      () => new ComponentLoggerUntypedWrapper<LicensingEventType>(common.GeneralLogger(), EventSeverity.Info),
                                                      () => common.RemoteStorage(),
                                                      () => common.CurrentTimeProvider(),
                                                      infrastructureConfig,
                                                      () => common.UiCulture().Name,
                                                      WellKnownAppInfoId.ProtectionAgent,
                                                      () => common.DialogPresenter(),
                                                      () => synchronizationContext,
                                                      () => common.ConfirmationRequester(),
                                                      () => common.UserNotifier(),
                                                      () => common.TrackableAsyncOperationPerformer()))
        {
        }
    }
}
