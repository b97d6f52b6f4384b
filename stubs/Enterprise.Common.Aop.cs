// Stand-in for the maker's Enterprise.Common.Aop (not available here): plain; the aspect applier hands back the object it is given.
using System;
using Enterprise.Logging;

namespace Enterprise.Common.Aop
{
    public interface IAspectApplier
    {
        T Apply<T>(T target) where T : class;
        object Apply(object instance, Type interfaceType);
    }

    public sealed class AspectApplier : IAspectApplier
    {
        public AspectApplier()
        {
        }

        public AspectApplier(params Func<object, IMethodInterceptor>[] interceptorFactories)
        {
        }

        public object Apply(object instance, Type interfaceType)
        {
            return instance;
        }

        public T Apply<T>(T target) where T : class
        {
            return target;
        }
    }
}

namespace Enterprise.Common.Aop
{
    public class NoAspectApplier : IAspectApplier
    {
        public object Apply(object instance, System.Type interfaceType)
        {
            return instance;
        }

        public T Apply<T>(T target) where T : class
        {
            return target;
        }
    }
}
