// Stand-in for the maker's Enterprise.Configuration.Subsets.Subsets (not available here): plain.
using System.Collections.Generic;

namespace Enterprise.Configuration.Subsets.Subsets
{
    public interface IRootPaneSubset
    {
        List<string> Servers { get; set; }
    }
}
