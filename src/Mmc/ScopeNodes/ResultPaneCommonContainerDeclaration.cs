/*
 * Builds the shared dependency graph for one MMC result pane by registering factories in a lite
 * container, so later consumers call the returned Func delegates to get the wired objects. The
 * constructor registers the view model, the pane controls, the asynchronous save, revert and load
 * commands, the refresh machinery and the event subscriptions on the pane presenter. Public
 * Register and Add methods let callers add persistence managers, which collect in a shared list
 * that a single PersistenceManagerAggregator reads when its factory runs. Save, revert and load
 * all run through one JobExecuteQueue, and the content pane presenters built by the Create methods
 * tie these commands to showing and hiding the pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.Containers;
using Enterprise.Common.Aop;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.LiteContainer.Internal;
using Enterprise.Common.Logging;
using Enterprise.Common.LogicVerification;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Configuration;
using Enterprise.Configuration.BatchLoading;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Subsets;
using Enterprise.Configuration.Validation;
using Enterprise.Containers.Mmc.ScopeNodes.Implementation;
using Enterprise.Scheduling.Remote;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedEvents;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Persistence;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.View;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Enterprise.Ui.Mmc.Presentation.Validation;
using Enterprise.Ui.Mmc.Presentation.View;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation.Application;
using Ui.Mmc.Implementation.Commands;
using Ui.Mmc.Implementation.Controls;
using Ui.Mmc.Implementation.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
   /// <summary>
   /// Factory lambdas registered in the constructor read fields and properties assigned later in
   /// it, for example CreateResultPaneViewModel reads _asyncSaveCommand and _refreshCommand. No
   /// registered Func may therefore be invoked until the constructor has returned, or it will see a
   /// null field.
   /// </summary>
   public class ResultPaneCommonContainerDeclaration : LiteContainerBase
   {
      readonly Func<ResultPaneInternalControl>               _resultPaneInternalControl;
      readonly Func<ContentPresenterEventManager>            _contentPresenterEventManager;
      readonly Func<IUIElementPresenter>                     _backgroundedElementFactory;
      readonly Func<IComponentLogger<ContentPanePresenterEvents>> _contentPaneTriggerLogger;
      readonly Func<RefreshingErrorPaneViewModel>            _errorPaneViewModel;
      readonly Func<UIElement>                               _fancyPane;
      readonly Func<UIElement>                               _plainPane;
      readonly Func<IJobExecuter>                            _saveLoadExecutor;
      readonly Func<IAsyncCommandExecuter>                   _asyncSaveCommand;
      readonly Func<IAsyncCommandExecuter>                   _asyncRevertChangesCommand;
      readonly ILiteContainerContentManager                  _container;
      readonly IEagerObjectsInitializer                      _eagerObjectsInitializer;
      readonly ContextBoundScopeNodeParameters               _parameters;
      readonly Func<UIElement>                               _resultPane;
      readonly Func<ContentPanePresenter>                    _paneContentTrigger;
      readonly Func<ResultPaneParentViewModel>               _resultPaneViewModel;
      /// <summary>
      /// Every persistence manager registered through this class is appended here, and the
      /// aggregator factory copies the list with ToArray when it runs. A manager added after that
      /// point is not part of that aggregator.
      /// </summary>
      readonly List<Func<IPersistenceManager>>               _aggregatedPersistenceManagers = new List<Func<IPersistenceManager>>();
      readonly string                                        _scopeNodeName;
      /// <summary>
      /// When false, the default, CreateContentPaneTrigger sets BlockInReload to true.
      /// </summary>
      readonly bool                                          _useNotBlockingRefresh;

      readonly Func<ViewModelBasedErrorPresenter> _errorPresenter;
      readonly Func<CommandSkeleton> _refreshCommand;
      readonly Func<UnsavedResultPaneChangesWarner> _unsavedResultPaneChangesWarner;
      readonly MmcConsoleContainer _common;
      readonly Func<IAsyncCommandExecuterWithAwaiter> _asyncLoadCommand;

      /// <summary>
      /// The settings factory is only invoked inside the view model factory, so ResultPaneSettings
      /// is read when the view model is first requested, not here.
      /// </summary>
      public ResultPaneCommonContainerDeclaration( ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, Func<UIElement> resultPane, Func<ContentPanePresenter> paneContentTrigger, Func<ResultPaneSettings> settings, string scopeNodeName, bool useNotBlockingRefresh = false, bool isPaneVerticallyScrollable = true ) : base(container)
      {
         _scopeNodeName = scopeNodeName;
         _useNotBlockingRefresh = useNotBlockingRefresh;
         _container = container;
         _eagerObjectsInitializer = eagerObjectsInitializer;
         _parameters = parameters;
         _resultPane = resultPane;
         _paneContentTrigger = paneContentTrigger;

         _resultPaneViewModel = RegisterSingleton( () => CreateResultPaneViewModel( settings() ) );
         // Exposes the Validation object of whatever the view model Func returns, rather than
         // capturing an instance now.
         ValidationViewModel = () => _resultPaneViewModel().Validation;
         _common = _parameters.ConsoleContainerDeclaration;
         _errorPresenter = _common.ViewModelBasedErrorPresenter;

         var fontStylesDescriber = FontStylesDescriber.CreateProductCultureSpecificFontStylesProvider();

         _asyncLoadCommand = RegisterSingleton<IAsyncCommandExecuterWithAwaiter>( CreateAsyncLoadCommand );
         // The font describer is created once and captured, so the pane parent uses the product
         // culture font family and size current at construction.
         ResultPaneControl = RegisterSingleton<UIElement>( () => CreateResultPaneParent( fontStylesDescriber ) );
         _resultPaneInternalControl = RegisterSingleton( () => new ResultPaneInternalControl() { DataContext = _paneContentTrigger() } );
         // Calls the public ResultPaneRefreshingManager property, which is assigned later in the
         // constructor, so the error pane receives the logging-wrapped manager.
         _errorPaneViewModel = RegisterSingleton( () => new RefreshingErrorPaneViewModel( _errorPresenter(), ResultPaneRefreshingManager() ) );

         // Each call of this Func builds a new ContentControl, so the presenter below can create a
         // fresh background for every element it wraps.
         Func<ContentControl> backgroundContentControl = () => CreateBackgroundContentControl( isPaneVerticallyScrollable );
         _backgroundedElementFactory = RegisterSingleton<IUIElementPresenter>( () => new DelegatingContentPresenter( backgroundContentControl ) );
         _contentPaneTriggerLogger = RegisterSingleton( () => _common.CreateReactiveTestsComponentLogger<ContentPanePresenterEvents>() );

         // The fancy pane puts the caller's pane inside the styled background, while the plain
         // pane below uses a bare ContentControl that takes no focus and is not a tab stop.
         _fancyPane = RegisterSingleton<UIElement>( () => _backgroundedElementFactory().PresentUIElement( _resultPane() ) );
         _plainPane = RegisterSingleton<UIElement>( () => new ContentControl() { Content = _resultPane(), Focusable = false, IsTabStop = false } );

         // A single queue with the ExecuteAll cleanup behaviour is shared by the load, save and
         // revert command executors.
         _saveLoadExecutor = RegisterSingleton<IJobExecuter>( () => new JobExecuteQueue( JobExecuterCleanupBehaviour.ExecuteAll ) );
         // Reads the AggregatedPersistenceManager property when the factory runs. A replacement
         // assigned through its public setter before then is used instead of the default
         // aggregator.
         PersistenceManagerCommands = RegisterSingleton( () => new PersistenceManagerCommands( AggregatedPersistenceManager(), _common.UiJobExecuter() ) );
         _asyncSaveCommand = RegisterSingleton<IAsyncCommandExecuter>( () =>
            new AsyncSaveCommand( CreateAsyncPersistenceCommand( PersistenceManagerCommands().SaveCommand,
                                       _common.ErrorPresenter() ),
                                  _parameters.MmcControlHost ) );

         _asyncRevertChangesCommand = RegisterSingleton( () => CreateAsyncPersistenceCommand( PersistenceManagerCommands().RevertCommand ) );
         // This registers directly on the container so that onCreate can subscribe the warner to
         // the host's Hiding event and onDestroy can remove the same handler. The += and -= must
         // stay paired, or a destroyed warner would keep receiving navigation events.
         _unsavedResultPaneChangesWarner = container.RegisterSingleton( () => new UnsavedResultPaneChangesWarner( AggregatedPersistenceManager(),
                                                                                                                  _common.UserNotifier(),
                                                                                                                  _common.ConfirmationRequester(),
                                                                                                                  _common.TrackableAsyncOperationPerformer(),
                                                                                                                  _common.CommonContainer.ResourceProvider() ),
                                                                       isUsed: true,
                                                                       onCreate: result => _parameters.MmcControlHost.Hiding += result.OnNavigatingAwayFromResultPane,
                                                                       onDestroy: result => _parameters.MmcControlHost.Hiding -= result.OnNavigatingAwayFromResultPane );

         // The warner is added to eager initialization so that it is created, and its Hiding
         // handler attached, without anyone requesting it.
         eagerObjectsInitializer.Add( () => _unsavedResultPaneChangesWarner() );

         // The true argument and the snapshot of _aggregatedPersistenceManagers are passed when
         // the factory runs. Each list entry is invoked at that moment to get its manager
         // instance.
         AggregatedPersistenceManager = _container.RegisterSingleton( () => new PersistenceManagerAggregator( true, _aggregatedPersistenceManagers.Select( item => item() ).ToArray() ) );

         // Wires the event manager to the pane presenter's ContentShowing and ContentHiding events
         // on creation and unwires it on destruction. The periodic triggerer below depends on this
         // manager.
         _contentPresenterEventManager = container.RegisterSingleton( () => new ContentPresenterEventManager(), isUsed: true,
            onCreate: item =>
            {
               _paneContentTrigger().ContentShowing += item.OnContentShowing;
               _paneContentTrigger().ContentHiding += item.OnContentHiding;
            },
            onDestroy: item =>
            {
               _paneContentTrigger().ContentShowing -= item.OnContentShowing;
               _paneContentTrigger().ContentHiding -= item.OnContentHiding;
            } );

         var periodicTriggerer = RegisterSingleton( () => new PeriodicTriggerer( _common.DelayedJobExecuter(), _common.UiJobExecuter(), _contentPresenterEventManager() ) );
         var resultPaneRefreshingManager = RegisterSingleton<ResultPaneRefreshingManager>( CreateResultPaneRefreshingManager );
         // Initialize is run as part of eager initialization rather than in the factory itself.
         eagerObjectsInitializer.Add( () => resultPaneRefreshingManager().Initialize() );
         PaneRefresher = RegisterSingleton( () => new PaneRefresher( resultPaneRefreshingManager(), periodicTriggerer() ) );
         ResultPaneRefreshingManager = this.RegisterLoggingSingleton<IResultPaneRefreshingManager>( () => resultPaneRefreshingManager() );

         // Refresh goes through the logging-wrapped manager's AsyncRefresh each time the command
         // executes.
         _refreshCommand = RegisterSingleton( () => new CommandSkeleton( () => ResultPaneRefreshingManager().AsyncRefresh() ) );

         // Runs after every registration above, handing this declaration, the container, the eager
         // initializer, the parameters and the node name to OptionalContainerLoader together with
         // the type name string.
         OptionalContainerLoader.Load( "Renvilia.Containers.ReactiveTests.Optional.Mmc.ResultPaneCommonContainerDeclarationOptionalContainer", container, eagerObjectsInitializer, this, parameters, scopeNodeName );
      }

      public Func<UIElement> ResultPaneControl { get; private set; }
      public Func<PersistenceManagerCommands> PersistenceManagerCommands { get; private set; }
      public Func<IResultPaneRefreshingManager> ResultPaneRefreshingManager { get; private set; }
      public Func<ValidationViewModel> ValidationViewModel { get; private set; }
      public Func<PaneRefresher> PaneRefresher { get; private set; }

      /// <summary>
      /// The setter is public, unlike the other Func properties, so the default aggregator can be
      /// replaced from outside.
      /// </summary>
      public Func<IPersistenceManager> AggregatedPersistenceManager { get; set; }

      public void AddActionToEagerInitialization( Action action )
      {
         _eagerObjectsInitializer.Add( action );
      }

      /// <summary>
      /// The singleton's result is discarded; calling it only forces creation during eager
      /// initialization.
      /// </summary>
      public void AddSingletonToEagerInitialization<TClass>( Func<TClass> singleton )
      {
         AddActionToEagerInitialization( () => singleton() );
      }

      /// <summary>
      /// The Func is stored, not its result, so the manager is only created when the aggregator
      /// factory runs.
      /// </summary>
      public void AddPersistenceManager( Func<IPersistenceManager> getPersistedManager )
      {
         _aggregatedPersistenceManagers.Add( getPersistedManager );
      }

      /// <summary>
      /// The manager stores its data in the scope node's configuration manager and is registered
      /// under managerName. RegisterLocalPersistenceManager differs only in using the console's
      /// local storage.
      /// </summary>
      public Func<SyncPersistenceManager> RegisterPersistenceManager( string managerName )
      {
         var getPersistedManager = _container.RegisterSingleton(
                                                 managerName,
                                                 () => CreatePersistenceManager( _parameters.ScopeNodeContext.ConfigurationManager() ) );

         // The Func is wrapped in a lambda before it is added, so the aggregate calls through the
         // registered singleton.
         AddPersistenceManager( () => getPersistedManager() );

         return getPersistedManager;
      }

      public Func<SyncPersistenceManager> RegisterLocalPersistenceManager( string managerName )
      {
         var getPersistedManager = _container.RegisterSingleton(
                                                 managerName,
                                                 () => CreatePersistenceManager( _common.LocalStorage() ) );

         AddPersistenceManager( () => getPersistedManager() );

         return getPersistedManager;
      }

      public void RegisterCustomPersistenceManager( Func<IPersistenceManager> createPersistenceManager )
      {
         // A new GUID string is used as the registration name, so repeated calls never share a
         // name. This overload returns nothing, and its manager is reachable only through the
         // aggregate.
         RegisterCustomPersistenceManager( Guid.NewGuid().ToString(), createPersistenceManager );
      }

      /// <summary>
      /// The loader is converted to a load-only persistence manager and joins the aggregate like
      /// any other manager.
      /// </summary>
      public void SetupOnPaneLoad<T>( Func<T> loader ) where T : ILoader
      {
         RegisterCustomPersistenceManager( () => loader().ConvertToLoadOnlyPersistenceManager() );
      }

      public Func<IPersistenceManager> RegisterCustomPersistenceManager( Expression<Func<Func<IPersistenceManager>>> member, Func<IPersistenceManager> createPersistenceManager )
      {
         return RegisterCustomPersistenceManager( member.GetMemberName(), createPersistenceManager );
      }

      public Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(
                                 Expression<Func<Func<TInterface>>> member,
                                 Func<IPersistenceManager, TClass> createObject,
                                 Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager,
                                 Func<SyncPersistenceManager> getPersistedManager ) where TClass : TInterface
      {
         var name = member.GetMemberName();
         var result = _container.RegisterSingleton<TInterface>( name, () =>
                                                          {
            var persistenceManager = getPersistedManager();
            var obj = createObject( persistenceManager );

            // Initialize must run before configurePersistenceManager, because the configurator it
            // is given comes from this call.
            var configurator = persistenceManager.Initialize( obj );
            configurePersistenceManager( configurator, obj );

            return obj;
         } );

         // The object is created during eager initialization, so its persistence manager is
         // initialized before any consumer asks for it.
         AddSingletonToEagerInitialization( result );
         return result;
      }

      /// <summary>
      /// Passes the shared list itself, not a copy, along with the scope node's configuration
      /// manager and subset update source, to the console container's RegisterSettingsContainer.
      /// </summary>
      public Func<TSettingsContainer> RegisterSettingsContainer<TSettingsContainer>( Func<TSettingsContainer> createSettingsContainer ) where TSettingsContainer : SettingsContainer
      {
         return _common.RegisterSettingsContainer( _container,
                                                   createSettingsContainer,
                                                   _parameters.ScopeNodeContext.ConfigurationManager,
                                                   _parameters.ScopeNodeContext.SubsetUpdatesEventSource,
                                                   _aggregatedPersistenceManagers );
      }

      public Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(
                                 Expression<Func<Func<TInterface>>> member,
                                 Func<IPersistenceManager, TClass> createObject,
                                 Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager ) where TClass : TInterface
      {
         var memberName = member.GetMemberName();
         var getPersistedManager = RegisterPersistenceManager( memberName + "PersistenceManager" );
         return RegisterSingletonWithPersistenceManager( member, createObject, configurePersistenceManager, getPersistedManager );
      }

      /// <summary>
      /// Both the plain per-member manager and a batching decorator are added to the aggregate. For
      /// a member named Rules, these are registered as RulesPersistenceManager and
      /// RulesBatchingPersistenceManagerDecorator.
      /// </summary>
      public Func<TClass> RegisterSingletonWithBatchingPersistenceManager<TClass>(
                                 Expression<Func<Func<TClass>>> member,
                                 Func<IPersistenceManager, TClass> createObject,
                                 Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager ) where TClass : IBatchLoadable
      {
         var memberName = member.GetMemberName();
         var getPersistedManager = RegisterPersistenceManager( memberName + "PersistenceManager" );
         var instance = RegisterSingletonWithPersistenceManager( member, createObject, configurePersistenceManager, getPersistedManager );

         RegisterCustomPersistenceManager( memberName + "BatchingPersistenceManagerDecorator", () =>
                                                                                                  new PersistenceManagerBatchingDecorator( getPersistedManager(), instance(), _common.SynchronizationContext() ) );

         return instance;
      }

      /// <summary>
      /// Each operator gets a new AsyncCommandExecuterFactory. Its StartWatching and StopWatching
      /// are bound to the pane presenter's showing and hiding events on creation and removed on
      /// destruction.
      /// </summary>
      public Func<IAsyncRemoteTaskOperator> RegisterAsyncTaskOperator( Func<IRemoteTaskOperator> taskOperator )
      {
         return _container.RegisterSingleton<IAsyncRemoteTaskOperator>( () =>
                                              new AsyncRemoteTaskOperator( CreateAsyncCommandExecuterFactory(),
                                                                           taskOperator(),
                                                                           _common.DelayedJobExecuter(),
                                                                           _common.UiJobExecuter() ),
                                                                           true,
                                                                           result =>
                                                                           {
                                                                              _paneContentTrigger().ContentShowing += result.StartWatching;
                                                                              _paneContentTrigger().ContentHiding += result.StopWatching;
                                                                           },
                                                                           result =>
                                                                           {
                                                                              _paneContentTrigger().ContentShowing -= result.StartWatching;
                                                                              _paneContentTrigger().ContentHiding -= result.StopWatching;
                                                                           } );
      }

      /// <summary>
      /// Registered without a name, but otherwise built the same way as RegisterPersistenceManager,
      /// against the scope node's configuration manager.
      /// </summary>
      public Func<SyncPersistenceManager> RegisterRemotePersistenceManagerBase()
      {
         var result = _container.RegisterSingleton( () => CreatePersistenceManager( _parameters.ScopeNodeContext.ConfigurationManager() ) );

         AddPersistenceManager( () => result() );

         return result;
      }

      public ContentPanePresenter CreateFancyContentPaneTrigger()
      {
         return CreateContentPaneTrigger( _scopeNodeName, () => _fancyPane() );
      }

      public ContentPanePresenter CreatePlainContentPaneTrigger()
      {
         return CreateContentPaneTrigger( _scopeNodeName, () => _plainPane() );
      }

      SyncPersistenceManager CreatePersistenceManager( IConfigurationManager storage )
      {
         return new SyncPersistenceManager( _common.SynchronizationContext(),
                                            _common.SubsetTypeManager(),
                                            _common.SubsetTypeManager(),
                                            storage,
                                            _parameters.ScopeNodeContext.SubsetUpdatesEventSource(),
                                            _common.GeneralLogger() );
      }

      /// <summary>
      /// Passes the _asyncLoadCommand Func itself rather than an instance, so the command is
      /// resolved through the container by the manager.
      /// </summary>
      ResultPaneRefreshingManager CreateResultPaneRefreshingManager()
      {
         return new ResultPaneRefreshingManager( _parameters.MmcControlHost,
                                                 _asyncLoadCommand );
      }

      IAsyncCommandExecuterWithAwaiter CreateAsyncLoadCommand()
      {
         return new AsyncCommandExecuterWithAwaiter(
                                           _common.UiJobExecuter(),
                                           PersistenceManagerCommands().LoadCommand,
                                           _saveLoadExecutor() );
      }

      /// <summary>
      /// The style key is chosen from the flag: true selects BackgroundWithScroll, false selects
      /// BackgroundWithoutVerticalScroll. It is then looked up in the application resources.
      /// </summary>
      ContentControl CreateBackgroundContentControl( bool isPaneVerticallyScrollable )
      {
         var bgrStyle = isPaneVerticallyScrollable
            ? "BackgroundWithScroll"
            : "BackgroundWithoutVerticalScroll";

         var result = new ContentControl()
            {
               Style = ( Style )_common.Application().Resources[bgrStyle]
            };
         // Attaches the view model's validation error command to the background control, so each
         // backgrounded element uses the same Validation object.
         DockPanelBehaviour.SetValidationErrorCommand( result, _resultPaneViewModel().Validation.ValidationErrorCommand );

         return result;
      }

      ResultPaneParent CreateResultPaneParent( FontStylesDescriber fontStylesDescriber )
      {
         return new ResultPaneParent()
            {
               DataContext = _resultPaneViewModel(),
               PresentedContent = _resultPaneInternalControl(),
               FontFamily = fontStylesDescriber.ResultPaneFontFamily,
               FontSize = fontStylesDescriber.ResultPaneFontSize,
            };
      }

      AsyncCommandExecuterFactory CreateAsyncCommandExecuterFactory()
      {
         return new AsyncCommandExecuterFactory( _common.ErrorPresenter(),
                                                 _common.CommonCommandExecuter(),
                                                 _common.UiJobExecuter() );
      }

      /// <summary>
      /// The empty, busy and error panes are each wrapped by the background presenter. Only the
      /// error pane gets a data context, the refreshing error view model.
      /// </summary>
      ContentPanePresenter CreateContentPaneTrigger( string name, Func<UIElement> getWrappedPane )
      {
         return new EventHandlingContentPanePresenter( _contentPaneTriggerLogger(), name, getWrappedPane,
                                                       _asyncLoadCommand(),
                                                       _asyncRevertChangesCommand(),
                                                       _asyncSaveCommand(),
                                                       _parameters.MmcControlHost )
            {
               EmptyPane = _backgroundedElementFactory().PresentUIElement( new EmptyResultPane() ),
               BusyPane = _backgroundedElementFactory().PresentUIElement( new BusyResultPane() ),
               ErrorPane = _backgroundedElementFactory().PresentUIElement( new ErrorResultPane() { DataContext = _errorPaneViewModel() } ),
               ErrorPresenter = _errorPresenter(),
               MessageErrorPresenter = _common.ErrorPresenter(),
               ControlGreyer = new GreyingPresenter(),
               BlockInReload = !_useNotBlockingRefresh
            };
      }

      /// <summary>
      /// The Save and Cancel button visibility, the header visibility and the node name come from
      /// the settings, while the commands are the registered save, revert and refresh singletons.
      /// </summary>
      ResultPaneParentViewModel CreateResultPaneViewModel( ResultPaneSettings settings )
      {
         return new ResultPaneParentViewModel( _common.HelpExecuter() )
            {
               SaveCommand = _asyncSaveCommand(),
               CancelCommand = _asyncRevertChangesCommand(),
               ButtonsAreVisible = settings.WithSaveCancelButtons,
               RefreshCommand = _refreshCommand(),
               HeaderIsVisible = settings.WithHeader,
               NodeName = settings.NodeName
            };
      }

      /// <summary>
      /// Registers through _container rather than the base class, with the logging aspect applied
      /// to the created object.
      /// </summary>
      Func<TInterface> RegisterLoggingSingleton<TInterface>( Func<TInterface> createObject ) where TInterface : class
      {
         return _container.RegisterSingleton( () => _common.LoggingAspectApplier().Apply( createObject() ) );
      }

      /// <summary>
      /// Registers under memberName and adds the returned Func directly to the aggregate list.
      /// </summary>
      Func<IPersistenceManager> RegisterCustomPersistenceManager( string memberName, Func<IPersistenceManager> createPersistenceManager )
      {
         var result = _container.RegisterSingleton( memberName, createPersistenceManager );
         AddPersistenceManager( result );

         return result;
      }

      IAsyncCommandExecuter CreateAsyncPersistenceCommand( ICommand command )
      {
         return new AsyncCommandExecuter( _common.UiJobExecuter(), command, _saveLoadExecutor() );
      }

      IAsyncCommandExecuterWithAwaiter CreateAsyncPersistenceCommand( ICommand command, IGeneralErrorPresenter errorPresenter )
      {
         return new AsyncCommandExecuterWithAwaiter( _common.UiJobExecuter(), command, _saveLoadExecutor(), errorPresenter );
      }
   }
}
