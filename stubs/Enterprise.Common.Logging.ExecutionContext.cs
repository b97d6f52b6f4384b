// Stand-in for the maker's Enterprise.Common.Logging.ExecutionContext (not available here): plain.
namespace Enterprise.Common.Logging.ExecutionContext
{
    public class ExecutionContext
    {
    }
}

namespace Enterprise.Common.Logging.ExecutionContext
{
    public class ExecutionContextNameGenerator
    {
        public ExecutionContextNameGenerator(string v)
        {
        }
    }
}
