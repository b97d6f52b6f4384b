/*
 * Wires up a set of shared services in a lite container. Each step registers a factory through
 * RegisterSingleton and keeps the delegate it returns, which later registrations call to get their
 * dependencies. Logging starts from a console logger wrapped in an errors interceptor that reports
 * to the reactive tests facade. Configuration is built twice: a local ConfigurationManager over
 * file, user-specific file and registry storage factories picked by a resolver, and a remote
 * manager fed by the settings service of a watchdog provider. On the UI side, the dialog
 * presenter, error filters, job executers and a progress facility all feed the trackable async
 * operation performer.
 */
using System;
using Common.Configuration;
using Common.Configuration.Resolvers;
using Common.Configuration.SubsetsInformation;
using Common.Containers;
using Common.Services;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Patterns;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Services;
using Enterprise.Common.Services.Wcf;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Common.Ui;
using Enterprise.Configuration;
using Enterprise.Configuration.ClientHolder.Interfaces;
using Enterprise.Configuration.Cryptography;
using Enterprise.Configuration.Loader;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.Transport;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging.Fakes;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Controls;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Renvilia.ReactiveTests;

namespace Renvilia.Containers.Piw
{
    /// <summary>
    /// Common container declaration.
    /// </summary>
    public sealed class PiwCommonContainerDeclaration : CommonContainer
    {
        #region Services

        /// <summary>
        /// General logger.
        /// </summary>
        public Func<ComponentLogger> GeneralLogger { get; }

        /// <summary>
        /// Subset type manager.
        /// </summary>
        public Func<Enterprise.Configuration.SubsetTypeManager> SubsetTypeManager { get; }

        /// <summary>
        /// Remote configuration
        /// </summary>
        public Func<IConfigurationManager> RemoteStorage { get; private set; }

        /// <summary>
        /// Subset update notifier.
        /// </summary>
        public Func<Enterprise.Configuration.UpdateNotifications.SubsetUpdatingNotifier> SubsetStatusNotifier { get; }

        /// <summary>
        /// Dialog presenter.
        /// </summary>
        public Func<NotForUseInMmcDialogPresenter> DialogPresenter { get; }

        /// <summary>
        /// The question-confirmation requester.
        /// </summary>
        public Func<ConfirmationRequester> ConfirmationRequester { get; private set; }

        /// <summary>
        /// User notifier.
        /// </summary>
        public Func<UserNotifier> UserNotifier { get; private set; }

        /// <summary>
        /// Trackable async operatin performer.
        /// </summary>
        public Func<TrackableAsyncOperationPerformer> TrackableAsyncOperationPerformer { get; private set; }

        /// <summary>
        /// Error filter.
        /// </summary>
        public Func<FirstHandlingAggregatingHandler<Exception, ErrorViewModel>> ErrorFilter { get; }

        /// <summary>
        /// Reactive tests event riser lazy initializer.
        /// </summary>
        public Func<IReactiveTestsApplicationFacade> ReactiveTestsEventRiser { get; }

        /// <summary>
        /// Service provider.
        /// </summary>
        public Func<IDisposableServiceProvider> ServiceProvider { get; }

        /// <summary>
        /// Local storage
        /// </summary>
        public Func<ConfigurationManager> LocalStorage { get; private set; }

        #endregion Services

        /// <summary>
        /// Initializes a new instance of the <see cref="PiwCommonContainerDeclaration"/> class.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="eagerObjectsInitializer">Eager objects initializer.</param>
        /// <param name="reactiveTestsApplicationFacadeProvider">The reactive test application facade provider.</param>
        /// <param name="synchronizationContext">Synchronization context.</param>
        public PiwCommonContainerDeclaration(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, IReactiveTestsApplicationFacadeProvider reactiveTestsApplicationFacadeProvider, ISynchronizationContext synchronizationContext)
            : base(container, eagerObjectsInitializer, true)
        {
            // The facade is read from the provider only when this factory runs, not when the
            // constructor is called; every logger below reaches it through the errors interceptor.
            ReactiveTestsEventRiser =
                RegisterSingleton(
                    () => reactiveTestsApplicationFacadeProvider.ReactiveTestsApplicationFacade);
            
            // Kept as a local delegate rather than a property, so other code reaches it only
            // through GeneralLogger, which wraps it in a component logger tagged "piw".
            var logger =
                RegisterSingleton(
                    () =>
                        new ErrorsInterceptor(
                            new ConsoleLogger(), 
                            ReactiveTestsEventRiser()));

            GeneralLogger =
                RegisterSingleton(
                    () =>
                        new ComponentLogger(logger(), new FakeEventRegistry(), "piw"));

            // The serializer provider, registry storage, subset instantiator and both
            // configuration managers all get their SubsetTypeManager by calling this delegate.
            SubsetTypeManager =
                RegisterSingleton(() => new Enterprise.Configuration.SubsetTypeManager());

            // ServiceProvider is assigned only below. The lambda reads that property when it runs,
            // so this factory must not be invoked before that assignment; otherwise it calls a
            // null delegate and throws NullReferenceException.
            var configurationTransport =
                RegisterSingleton(
                    () =>
                        ServiceProvider().GetService<ISettingsService>());

            // Built with the fixed value 13100; ServiceProvider asks it for the provider of the
            // host named "localhost".
            var remoteProviderFactory =
                RegisterSingleton(() => new WatchdogProviderFactory(13100));

            // This provider is where configurationTransport gets ISettingsService, and so the
            // source of the transport that RemoteStorage uses.
            ServiceProvider =
                RegisterSingleton(
                    () =>
                        remoteProviderFactory().GetProvider("localhost"));
            
            // The configuration layer gets its own EmptyComponentLogger and, further down, an
            // EmptyConfigurationLogger instead of GeneralLogger.
            var configurationComponentLogger =
                RegisterSingleton<EmptyComponentLogger>(
                    () =>
                        new EmptyComponentLogger());
            
            var transparentCryptographyCodec =
                RegisterSingleton<TransparentCodec>(
                    () => new TransparentCodec());
            
            var cryptographyCodec =
                RegisterSingleton<UserSpecificCryptographyCodec>(
                    () => new UserSpecificCryptographyCodec());
            
            // Combines the transparent codec and the user-specific codec into one provider, used
            // both by the storage factory parameters and by LocalStorage.
            var cryptographyProvider =
                RegisterSingleton<CryptographyCodecProvider>(
                    () =>
                        new CryptographyCodecProvider(transparentCryptographyCodec(), cryptographyCodec()));
            
            // XmlSerializerProvider comes from the base container; the result is shared by the
            // storage parameters, LocalStorage and RemoteStorage.
            var xmlSubsetSerializerProvider =
                RegisterSingleton<XmlSubsetSerializerProvider>(
                    () =>
                        new XmlSubsetSerializerProvider(SubsetTypeManager(), XmlSerializerProvider()));
            
            var configurationLogger =
                RegisterSingleton<EmptyConfigurationLogger>(
                    () => new EmptyConfigurationLogger());
            
            // One parameter object holding the serializer, codec provider and configuration
            // logger, handed to both file storage factories.
            var serializableConfigurationStorageFactoryParameters =
                RegisterSingleton<SerializableConfigurationStorageFactoryParameters>(
                    () =>
                        new SerializableConfigurationStorageFactoryParameters(xmlSubsetSerializerProvider(), cryptographyProvider(), configurationLogger()));
            
            var subsetDescriptionProvider =
                RegisterSingleton<SubsetDescriptionProvider>(
                    () =>
                        new SubsetDescriptionProvider());
            
            // Configuration files are placed under the path that the inherited
            // InstallationPathResolver resolves for "Configuration".
            var fileStorage =
                RegisterSingleton<TraitBasedFileStorageFactory>(
                    () =>
                        new TraitBasedFileStorageFactory(
                            InstallationPathResolver().Resolve("Configuration"),
                            serializableConfigurationStorageFactoryParameters(),
                            subsetDescriptionProvider()));

            // This factory gets no installation path; instead it receives the manufacturer and
            // install directory names from the inherited resource provider.
            var userSpecificFileStorage =
                RegisterSingleton<TraitBasedUserSpecificFileStorageFactory>(
                    () =>
                        new TraitBasedUserSpecificFileStorageFactory(
                            ResourceProvider().GetString_Installer_Manufacturer(),
                            ResourceProvider().GetString_Installer_InstallDirName(),
                            serializableConfigurationStorageFactoryParameters(),
                            subsetDescriptionProvider()));

            // Unlike the two file storage factories, registry storage takes the type manager and
            // logs through GeneralLogger.
            var registryStorage =
                RegisterSingleton<TraitBasedRegistryStorageFactory>(
                    () =>
                        new TraitBasedRegistryStorageFactory(
                            SubsetTypeManager(),
                            subsetDescriptionProvider(),
                            GeneralLogger()));
            
            // The resolver receives all three storage factories and the subset description
            // provider. Which factory serves a given subset is decided inside the resolver.
            var subsetStorageFactoryResolver =
                RegisterSingleton<LocalConsoleSubsetStorageFactoryResolver>(
                    () =>
                        new LocalConsoleSubsetStorageFactoryResolver(
                            subsetDescriptionProvider(),
                            GeneralLogger(),
                            fileStorage(),
                            userSpecificFileStorage(),
                            registryStorage()));

            // This adapter, not the resolver itself, is what LocalStorage and its
            // SubsetInstantiator receive.
            var subsetStorageFactoryResolverAdapter =
                RegisterSingleton<SubsetStorageFactoryResolverAdapter>(
                    () =>
                        new SubsetStorageFactoryResolverAdapter(
                            subsetStorageFactoryResolver(),
                            GeneralLogger()));
                
            // The adapter is passed twice: once to a SubsetInstantiator created inline each time
            // this factory runs, and once directly. This lambda calls SubsetStatusNotifier, which
            // is assigned near the end of the constructor, so the factory must not run before
            // then.
            LocalStorage =
                RegisterSingleton<ConfigurationManager>(
                    () =>
                        new ConfigurationManager(
                            configurationComponentLogger(),
                            cryptographyProvider(),
                            new SubsetInstantiator(
                                subsetStorageFactoryResolverAdapter(),
                                SubsetTypeManager()),
                            xmlSubsetSerializerProvider(),
                            subsetStorageFactoryResolverAdapter(),
                            SubsetStatusNotifier(),
                            SubsetTypeManager(),
                            null));

            // Registered under the wrapper's concrete type and stored as
            // Func<IConfigurationManager>; this compiles because Func is covariant in its result.
            // Callers of RemoteStorage reach RemoteConfigManager only through the wrapper. Like
            // LocalStorage, this factory needs SubsetStatusNotifier to be assigned before it runs.
            RemoteStorage =
                RegisterSingleton<AuditDataAddingConfigurationManagerWrapper>(
                    () =>
                        new AuditDataAddingConfigurationManagerWrapper(
                            new RemoteConfigManager(
                                configurationTransport(),
                                xmlSubsetSerializerProvider(),
                                SubsetStatusNotifier(),
                                SubsetTypeManager())));

            // UserNotifier, ErrorPresenter and ConfirmationRequester all take their presenter from
            // this delegate.
            DialogPresenter =
                RegisterSingleton(() => new NotForUseInMmcDialogPresenter());

            UserNotifier =
                RegisterSingleton(() =>
                {
                    // The product name is read once, when the notifier is built, and passed to its
                    // constructor.
                    var productName =
                        ResourceProvider().GetString_Common_ProductName();

                    return new UserNotifier(DialogPresenter(), productName);
                });

            // The filters are handed to the aggregating handler in a fixed order, with the logging
            // filter first and DefaultErrorFilter last. A new filter should be inserted with that
            // order in mind.
            ErrorFilter =
                RegisterSingleton(
                    () =>
                        new FirstHandlingAggregatingHandler<Exception, ErrorViewModel>(
                            new LoggingErrorFilter(GeneralLogger()),
                            new ConnectionEstablishFailedErrorFilter(ResourceProvider()),
                            new HumanReadableErrorFilter(),

                            new WcfPassedSecurityAccessDeniedExceptionErrorFilter(),
                            new DatabaseExceptionErrorFilter(),

                            new DefaultErrorFilter(ResourceProvider())));

            // Supplies the clock for the time-polling delayed executer.
            var currentTimeProvider =
                RegisterSingleton(
                    () =>
                        new CurrentTimeProvider());

            var unorderedJobExecuterFactory =
                RegisterSingleton(
                    () =>
                        new UnorderedJobExecuterFactory());

            var backgroundJobExceptionHandlingStrategy =
                RegisterSingleton(
                    () =>
                        new BackgroundTaskJobExceptionHandlingStrategy());

            // The explicit IJobExecuter type argument sets the delegate's type. The executer is
            // built with the background task exception strategy and GeneralLogger, and is shared
            // by the delayed executer and TrackableAsyncOperationPerformer.
            var commonCommandExecuter =
                RegisterSingleton<IJobExecuter>(
                    () =>
                        unorderedJobExecuterFactory().CreateJobExecuter(
                            backgroundJobExceptionHandlingStrategy(),
                            GeneralLogger()));

            // A DelayedJobExecuter over commonCommandExecuter, wrapped in a time-polling executer
            // given a one-second TimeSpan and currentTimeProvider.
            var commonDelayedExecuter =
                RegisterSingleton(
                    () =>
                        new TimePollingDelayedJobExecuter(
                            new DelayedJobExecuter(
                                commonCommandExecuter()),
                            TimeSpan.FromSeconds(1),
                            currentTimeProvider()));

            // Uses the synchronizationContext captured from the constructor argument, the delayed
            // executer and another one-second TimeSpan.
            var progressTrackerFacility =
                RegisterSingleton(
                    () =>
                        new ModalWaitDialogProgressReporterFacility(
                            synchronizationContext,
                            commonDelayedExecuter(),
                            TimeSpan.FromSeconds(1),
                            ResourceProvider()));

            // Errors pass through ErrorFilter, are shown with DialogPresenter, and use the
            // captured synchronizationContext.
            var errorPresenter =
                RegisterSingleton(
                    () =>
                        new ErrorPresenter(
                            DialogPresenter(),
                            ErrorFilter(),
                            synchronizationContext,
                            ResourceProvider()));

            // Calling this factory builds the whole chain beneath it: progress facility, delayed
            // and command executers, error presenter, ErrorFilter and DialogPresenter.
            TrackableAsyncOperationPerformer =
                RegisterSingleton(
                    () =>
                        new TrackableAsyncOperationPerformer(
                            progressTrackerFacility(),
                            commonCommandExecuter(),
                            errorPresenter()));

            // LocalStorage and RemoteStorage read this property although it is assigned here, near
            // the end. Moving this line or invoking those factories earlier in the constructor
            // would call a null delegate.
            SubsetStatusNotifier =
                RegisterSingleton(
                    () =>
                        new Enterprise.Configuration.UpdateNotifications.SubsetUpdatingNotifier());

            // Shares DialogPresenter with the notifier and error presenter, and takes its strings
            // from the inherited resource provider.
            ConfirmationRequester =
                RegisterSingleton(
                    () => new ConfirmationRequester(DialogPresenter(), ResourceProvider()));
        }
    }
}
