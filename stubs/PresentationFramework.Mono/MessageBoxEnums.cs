// Stand-in for WPF's message-box enums (PresentationFramework) on Mono, which has no WPF: the
// values are those of WPF, so code compiled against WPF reads them unchanged.
namespace System.Windows
{
	public enum MessageBoxResult { None = 0, Yes = 6, No = 7 }

	public enum MessageBoxButton { OK = 0, YesNo = 4 }

	public enum MessageBoxImage { None = 0, Error = 16, Question = 32, Exclamation = 48, Warning = 48 }
}
