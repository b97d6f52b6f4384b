// Stand-in for the maker's Enterprise.Common.Aop (not available here): plain; the aspect applier hands back the object it is given.
namespace Enterprise.Common.Aop
{
    public interface IAspectApplier
    {
        T Apply<T>(T target) where T : class;
    }

    public sealed class AspectApplier : IAspectApplier
    {
        public T Apply<T>(T target) where T : class
        {
            return target;
        }
    }
}
