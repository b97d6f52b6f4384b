/*
 * Lets a scope node be told apart from others by a unique name string.
 */
namespace Renvilia.Containers.Mmc.ScopeNodes
{
    internal interface IIdentifiableScopeNode
    {
        string UniqueName { get; }
    }
}
