// Namespaces of the product that its files import but take no type from: each holds only a marker class, so that the imports resolve.
namespace Renvilia.Ksc.Integration.Interfaces.Statistics { class NamespaceMarker { } }
namespace Renvilia.Ksc.Integration.Statistics { class NamespaceMarker { } }
namespace Renvilia.KscIntegration { class NamespaceMarker { } }
namespace Renvilia.Constants { class NamespaceMarker { } }
