// Stand-in for WPF's Visibility (PresentationCore) on Mono, which has no WPF: the values are those
// of WPF, so code compiled against WPF reads them unchanged.
namespace System.Windows
{
	public enum Visibility : byte { Visible = 0, Hidden = 1, Collapsed = 2 }
}
