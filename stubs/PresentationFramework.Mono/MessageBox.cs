// Stand-in for WPF's MessageBox (PresentationFramework) on Mono, which has no WPF and no screen:
// the message goes to the standard error stream and no button is pressed, so every Show answers
// None.
namespace System.Windows
{
	public static class MessageBox
	{
		public static MessageBoxResult Show(string messageBoxText) => Show(messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);

		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
		{
			Console.Error.WriteLine((string.IsNullOrEmpty(caption) ? "" : caption + ": ") + messageBoxText);
			return MessageBoxResult.None;
		}
	}
}
