/*
 * Pairs a result-pane container with a refresh callback, and Refresh does nothing but invoke that
 * callback.
 */
using System;
using Enterprise.Common;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
	public sealed class ScopeNodeResultPaneDescriptor
	{
		private readonly Action _refresh;

		/// <summary>
		/// When no callback is given, Actions.DoNothing is used, so Refresh still has something to
		/// invoke.
		/// </summary>
		public ScopeNodeResultPaneDescriptor(IResultPaneContainerDeclaration resultPaneContainer) : this(Actions.DoNothing, resultPaneContainer)
		{
		}

		public ScopeNodeResultPaneDescriptor(Action refresh, IResultPaneContainerDeclaration resultPaneContainer)
		{
			_refresh = refresh;
			ResultPaneContainer = resultPaneContainer;
		}

		public IResultPaneContainerDeclaration ResultPaneContainer { get; }

		public void Refresh()
		{
			_refresh();
		}
	}
}
