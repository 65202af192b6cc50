// Stand-in for the host's framework namespaces the business layer imports without taking a type
// from them here; these markers only let the imports resolve.
namespace Sage.AOF.AgentInterfaces { internal static class NamespaceMarker { } }
namespace Sage.AOF.Agents { internal static class NamespaceMarker { } }
namespace Sage.AOF.Services.Shared { internal static class NamespaceMarker { } }
namespace Sage.Business.AOF { internal static class NamespaceMarker { } }
namespace Sage.Business.Shared.Agents { internal static class NamespaceMarker { } }
namespace Sage.Business.Shared.ValidationAgents { internal static class NamespaceMarker { } }
namespace Sage.Business.CRE.CommFinInterfacesLibrary { internal static class NamespaceMarker { } }
namespace Sage.Business.CRE.ElectronicFundsTransfer.Agents { internal static class NamespaceMarker { } }
namespace Sage.Configuration { internal static class NamespaceMarker { } }
namespace Sage.Data { internal static class NamespaceMarker { } }
namespace Sage.Location.Shared { internal static class NamespaceMarker { } }
