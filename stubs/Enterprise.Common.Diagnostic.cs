// Stand-in for the maker's Enterprise.Common.Diagnostic (not available here): plain.
namespace Enterprise.Common.Diagnostic
{
    public class RunningProcessIndicator
    {
        public RunningProcessIndicator(object value)
        {
        }
    }
}
