// Stand-in for the maker's Common.Configuration.Diagnostics (not available here): plain.
using System;

namespace Common.Configuration.Diagnostics
{
    public interface IModuleChecker
    {
    }
}

namespace Common.Configuration.Diagnostics
{
    public class AggregatedModuleChecker : IModuleChecker
    {
        public AggregatedModuleChecker(Func<IModuleChecker>[] funcs)
        {
        }
    }
}
