/*
 * Pairs a scope node name with a delegate that builds its WPF result pane element.
 */
using System;
using System.Windows;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public interface IResultPaneContainerDeclaration
    {
        Func<UIElement> ResultPane { get; }
        string ScopeNodeName { get; }
    }
}
