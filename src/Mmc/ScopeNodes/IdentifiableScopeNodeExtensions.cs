/*
 * Looks up a scope node in a sequence by its unique name, compared ordinally and
 * case-insensitively, and returns the first match or null when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    static internal class IdentifiableScopeNodeExtensions
    {
        static internal IIdentifiableScopeNode GetScopeNode(this IEnumerable<IIdentifiableScopeNode> @this, string serverIdentity)
        {
            // Scanning stops at the first match, so with names "SRV1" and "srv1" the earlier node
            // wins.
            return @this.FirstOrDefault(scopeNode => scopeNode.UniqueName.Equals(serverIdentity, StringComparison.OrdinalIgnoreCase));
        }
    }
}
