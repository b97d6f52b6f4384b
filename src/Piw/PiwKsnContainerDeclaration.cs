/*
 * Registers the KSN settings step of the post-installation wizard as singleton factories. An
 * IntermediateControl hosts a step view model, which pairs a localized title with a KsnSettings
 * view bound to a settings view model. That settings view model's four properties are persisted
 * through a SyncPersistenceManager built from the common container's services.
 */
using System;
using System.Windows;

using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Subsets;
using Enterprise.Configuration.Validation;
using Enterprise.Installation.PostInstallationWizard.View;
using Enterprise.Installation.PostInstallationWizard.ViewModel;


namespace Renvilia.Containers.Piw
{
    internal sealed class PiwKsnContainerDeclaration : LiteContainerBase
    {
        public PiwKsnContainerDeclaration(ILiteContainerContentManager container, ISynchronizationContext synchronizationContext,
                                          PiwCommonContainerDeclaration common)
            : base(container)
        {
            // This lambda reads the KsnSettingsViewModel property when it runs, and that property
            // is assigned further down, so the factory must not be invoked before the constructor
            // completes.
            var ksnSettingsStepViewModel = RegisterSingleton(
                () => new IntermediateStepViewModel(common
                    .ResourceProvider()
                    .GetString_PostInstallationWizard_KsnSettingsStepTitle(), new KsnSettings
                {
                    DataContext = KsnSettingsViewModel()
                }));

            KsnSettingsStep = RegisterSingleton<FrameworkElement>(() => new IntermediateControl
            {
                DataContext = ksnSettingsStepViewModel()
            });

            // Registered on the container directly, with the persistence manager supplied lazily
            // through a lambda; only the four listed properties are handed to the configurer as
            // persisted.
            KsnSettingsViewModel = container.RegisterSingletonWithPersistenceManager<PostInstallationWizard.Ui.ViewModel.RenviliaKsnSettingsViewModel, PostInstallationWizard.Ui.ViewModel.RenviliaKsnSettingsViewModel>(
                () => KsnSettingsViewModelsPersistenceManager(),
                _ => new PostInstallationWizard.Ui.ViewModel.RenviliaKsnSettingsViewModel(),
                (configurer, viewModel) => configurer
                    .AddPersistedProperty(() => viewModel.AntispamAdvancedSettings)
                    .AddPersistedProperty(() => viewModel.KsnCloudSettingsSubset)
                    .AddPersistedProperty(() => viewModel.ContentReputationSettings)
                    .AddPersistedProperty(() => viewModel.CommonAntivirusSettings));

            // SubsetTypeManager is resolved twice to fill two separate constructor parameters, and
            // the final argument is passed as null.
            KsnSettingsViewModelsPersistenceManager = container.RegisterSingleton(
                () => new SyncPersistenceManager(synchronizationContext,
                                                 common.SubsetTypeManager(),
                                                 common.SubsetTypeManager(),
                                                 common.RemoteStorage(),
                                                 common.SubsetStatusNotifier(),
                                                 null));
        }


        public Func<PostInstallationWizard.Ui.ViewModel.RenviliaKsnSettingsViewModel> KsnSettingsViewModel { get; }

        /// <summary>
        /// Unlike the other two factories this property has a private setter, though the shown code
        /// assigns it only in the constructor.
        /// </summary>
        public Func<FrameworkElement> KsnSettingsStep { get; private set; }

        public Func<SyncPersistenceManager> KsnSettingsViewModelsPersistenceManager { get; }
    }
}
