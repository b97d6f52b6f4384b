/*
 * Holds a scope node name that is fixed at construction and a result-pane factory that only
 * derived classes can set.
 */
using System;
using System.Windows;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
	public abstract class ResultPaneContainerDeclarationBase : IResultPaneContainerDeclaration
	{
		protected ResultPaneContainerDeclarationBase(string scopeNodeName)
		{
			ScopeNodeName = scopeNodeName;
		}

		public Func<UIElement> ResultPane { get; protected set; }
		public string ScopeNodeName { get; }
	}
}
