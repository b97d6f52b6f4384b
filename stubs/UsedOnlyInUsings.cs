// Namespaces of the maker's framework that the project's files import but take no type from (not available here): each holds only an internal marker, so that the imports resolve.
namespace Enterprise.Common.Filtering.Common { internal static class NamespaceMarker { } }
namespace Enterprise.Logging.ComponentLogging { internal static class NamespaceMarker { } }
namespace BusinessRules.Antivirus.ScanningTaskEventHandlers { internal static class NamespaceMarker { } }
namespace BusinessRules.Antivirus { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.Exchange.NetworkScanWizard.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.PortableComputers.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.Proxy.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.ScopeOfProtection.Classic.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.ServerInstallationSettings.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.SmartPhone.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Subsets.WitmConnectionSettings.Attributes { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Enumerations { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.Enumerations.Profiles { internal static class NamespaceMarker { } }
namespace Enterprise.Configuration.PolicyEnforcement { internal static class NamespaceMarker { } }
namespace Renvilia.Ksc.Integration.Events { internal static class NamespaceMarker { } }
namespace Common.Configuration.BigListStorage { internal static class NamespaceMarker { } }
namespace Common.Scheduling { internal static class NamespaceMarker { } }
