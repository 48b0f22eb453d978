// Stand-in for the VALRELIO runtime: the module's files import these namespaces and use nothing
// from them, but a namespace with no type in it does not reach another assembly, so each holds
// one marker.
namespace VALRELIO.Runtime.Server { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject.Validation { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject.Lookup { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject.Criteria { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject.Traversal { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject.Visitors { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Core.Serializers { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Biz.PropertyInfos { internal static class NamespaceMarker { } }
