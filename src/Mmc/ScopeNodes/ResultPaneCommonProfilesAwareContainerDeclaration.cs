/*
 * Declares a result-pane container that, on top of the common container setup, registers a single
 * profile-centralization view model as a singleton through the persistence manager. The
 * constructor forwards its arguments to the base, adds a fixed true as the last base argument, and
 * exposes the resulting factory.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Ui.Mmc.Implementation.Configuration;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
	public sealed class ResultPaneCommonProfilesAwareContainerDeclaration : ResultPaneCommonContainerDeclaration
	{
		public Func<ProfileCentralizationViewModel> ProfileCentralizationViewModel { get; }

		public ResultPaneCommonProfilesAwareContainerDeclaration(
			ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			ContextBoundScopeNodeParameters parameters,
			Func<UIElement> resultPane,
			Func<ContentPanePresenter> paneContentTrigger,
			Func<ResultPaneSettings> settings,
			string scopeNodeName,
			bool useNotBlockingRefresh = false) : base(
			container,
			eagerObjectsInitializer,
			parameters,
			resultPane,
			paneContentTrigger,
			settings,
			scopeNodeName,
			useNotBlockingRefresh,
			true)
		{
			// The first lambda names the property that is being assigned, which is still null at
			// this point, and the last lambda configures what gets persisted.
			this.ProfileCentralizationViewModel = RegisterSingletonWithPersistenceManager(
				() => ProfileCentralizationViewModel,
				_ => new ProfileCentralizationViewModel(),
				(configurer, item) =>
					{
						// Only ProfileCentralization is handed to the configurer, so no other
						// member of the view model is persisted.
						configurer.AddPersistedProperty(() => item.ProfileCentralization, true);
					});
		}
	}
}
