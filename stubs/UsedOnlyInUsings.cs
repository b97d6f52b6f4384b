// Namespaces of the maker's framework that the project's files import but take no type from (not available here): each holds only an internal marker, so that the imports resolve.
namespace Enterprise.Common.Filtering.Common { internal static class NamespaceMarker { } }
namespace Enterprise.Logging.ComponentLogging { internal static class NamespaceMarker { } }
namespace BusinessRules.Antivirus.ScanningTaskEventHandlers { internal static class NamespaceMarker { } }
namespace Enterprise.Scanning.Antispam { internal static class NamespaceMarker { } }
namespace BusinessRules.Antivirus { internal static class NamespaceMarker { } }
