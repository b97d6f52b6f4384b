// Stand-in for the maker's Enterprise.Licensing (not available here): plain; the wizard's licensing step applies no key or activation code (the licence server refuses them all).
using Enterprise.Configuration.Validation;
using System;
using Enterprise.AI.Interfaces;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Licensing
{
    public class PiwLicensingContainer
    {
        public PiwLicensingContainer(LicensingPiwContainerArguments licensingPiwContainerArguments)
        {
        }

        public Func<ILoader> LicensingDataLoader { get; } = () => default;

        public Func<object> LicensingSettingsViewModel { get; } = () => new object();

        public Func<System.Windows.Controls.UserControl> LicensingStepView { get; } = () => new System.Windows.Controls.UserControl();

        public Func<global::Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel.LicensingUiServices> LicensingOperator { get; } = () => default;

        /// <summary>Applies the key or activation code the user entered: the licence server refuses every one.</summary>
        public void Save()
        {
        }
    }
}

namespace Enterprise.Licensing
{
    public class LicensingPiwContainerArguments
    {
        public LicensingPiwContainerArguments(ILiteContainerSetup container, Func<IResourceProvider> resourceProvider, Func<IPathResolver> value1, Func<BasesStatusStub> value2, Func<ComponentLoggerUntypedWrapper<LicensingEventType>> value3, Func<IConfigurationManager> value4, Func<ICurrentTimeProvider> value5, Func<InfrastructureConfig> infrastructureConfig, Func<string> value6, WellKnownAppInfoId protectionAgent, Func<NotForUseInMmcDialogPresenter> value7, Func<ISynchronizationContext> value8, Func<ConfirmationRequester> value9, Func<UserNotifier> value10, Func<TrackableAsyncOperationPerformer> value11)
        {
        }
    }
}
