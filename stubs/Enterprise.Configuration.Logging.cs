// Stand-in for the maker's Enterprise.Configuration.Logging (not available here): plain.
namespace Enterprise.Configuration.Logging
{
    public enum ConfigurationEventType
    {
        TraceErrorDetected,
        FileAccessDenied,
        AnnounceAssertion,
        ConfigurationSubscriberConnectionLost,
        FailedToNotifyConsoles
    }
}
