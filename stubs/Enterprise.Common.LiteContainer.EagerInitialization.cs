// Stand-in for the maker's Enterprise.Common.LiteContainer.EagerInitialization (not available here): a small working replacement that runs the eager objects in order when registration is complete.
namespace Enterprise.Common.LiteContainer.EagerInitialization
{
    using System;
    using System.Collections.Generic;

    public interface IEagerObjectsInitializer
    {
        void Add(Action initialize);
    }

    public sealed class EagerObjectsInitializer : IEagerObjectsInitializer
    {
        private readonly List<Action> _initializers = new List<Action>();

        public EagerObjectsInitializer(ILiteContainerContentManager container)
        {
            ((LiteContainer)container).AddRegistrationCompleteHandler(InitializeAll);
        }

        public void Add(Action initialize)
        {
            _initializers.Add(initialize);
        }

        private void InitializeAll()
        {
            for (var i = 0; i < _initializers.Count; i++)
            {
                _initializers[i]();
            }
        }
    }
}
