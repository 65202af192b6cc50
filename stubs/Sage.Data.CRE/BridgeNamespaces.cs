// Stand-in for the host's data-bridge libraries: the stored procedures import these namespaces,
// where the host spread its bridge types. The stand-in keeps its bridge in Sage.Data.CRE and
// Sage.LiveCode.CodeSpace; these markers only let the imports resolve.
namespace Sage.Data.CRE.Interfaces { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.Diagnostics { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.BridgeConnection { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.BridgeConnection.Attributes { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.BridgeConnection.Enum { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.Native.BridgeExtension { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.Native.BridgeInterface { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.Native.BridgeInterface.Exception { internal static class NamespaceMarker { } }
namespace Sage.Data.CRE.Native.BridgeInterface.Type { internal static class NamespaceMarker { } }
