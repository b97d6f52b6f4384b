// Stand-in for the maker's Enterprise.Notifications.Notifiers (not available here): a small working replacement; each notifier fills its template and writes it to the event log or the product log; the KSC one is plain.
namespace Enterprise.Notifications.Notifiers
{
    using Enterprise.Common.Logging;
    using Enterprise.Notifications.Transformation;

    public sealed class EventLogNotifier
    {
        private readonly ITemplateTransformer _templateTransformer;
        private readonly EventSeverity _severity;
        private readonly string _template;
        private readonly IEventLogLogger _eventLog;
        private readonly int _eventId;
        private readonly string _category;

        public EventLogNotifier(ITemplateTransformer templateTransformer, EventSeverity severity, string template, IEventLogLogger eventLog, int eventId, string category)
        {
            _templateTransformer = templateTransformer;
            _severity = severity;
            _template = template;
            _eventLog = eventLog;
            _eventId = eventId;
            _category = category;
        }

        public void Notify(IEntityValueProvider entityValueProvider)
        {
            _eventLog.WriteEntry(_category, _severity, _eventId, _templateTransformer.Transform(_template, entityValueProvider.GetValues()));
        }
    }

    public sealed class KscEventsNotifier
    {
        public KscEventsNotifier(global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> kscEventsNotifier, ITemplateTransformer templateTransformer, string template, int eventId)
        {
        }

        public void Notify(IEntityValueProvider entityValueProvider)
        {
        }
    }

    public sealed class ProductLogNotifier
    {
        private readonly ISupportInformationLogger _supportInformationLogger;
        private readonly ITemplateTransformer _templateTransformer;
        private readonly string _template;

        public ProductLogNotifier(ISupportInformationLogger supportInformationLogger, ITemplateTransformer templateTransformer, string template)
        {
            _supportInformationLogger = supportInformationLogger;
            _templateTransformer = templateTransformer;
            _template = template;
        }

        public void Notify(IEntityValueProvider entityValueProvider)
        {
            _supportInformationLogger.Write(_templateTransformer.Transform(_template, entityValueProvider.GetValues()));
        }
    }
}
