namespace Sage.CRE300.PRSetup.ViewModels
{
    /// <summary>
    /// The setup bases import this namespace; the page contract they implement comes from the
    /// setup infrastructure, so nothing else lives here.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
