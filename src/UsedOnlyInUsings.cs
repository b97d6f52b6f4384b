// Namespaces of the product that its files import but take no type from: each holds only an internal marker, so that the imports resolve.
namespace Renvilia.Ksc.Integration.Interfaces.Statistics { internal static class NamespaceMarker { } }
namespace Renvilia.Ksc.Integration.Statistics { internal static class NamespaceMarker { } }
namespace Renvilia.KscIntegration { internal static class NamespaceMarker { } }
namespace Renvilia.Constants { internal static class NamespaceMarker { } }
