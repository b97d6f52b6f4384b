// Stand-in for the maker's Enterprise.Logging.ComponentLogging.Fakes (not available here): plain, a logger that writes nothing.
namespace Enterprise.Logging.ComponentLogging.Fakes
{
    public sealed class EmptyComponentLogger : global::Enterprise.Common.Logging.EmptyComponentLogger
    {
    }

    /// <summary>An event registry that knows no events.</summary>
    public sealed class FakeEventRegistry : global::Common.Logging.EventRegistry
    {
        public FakeEventRegistry()
            : base(new System.Collections.Generic.Dictionary<string, global::Common.Logging.SubsystemEventRegistry>())
        {
        }
    }
}
