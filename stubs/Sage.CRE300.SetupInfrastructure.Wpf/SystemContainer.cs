// Stand-in for the host's system wrapper: message boxes behind an interface, so view models can
// ask the user without showing a window themselves.
using System.Windows;

namespace Sage.SystemWrapper
{
	public interface ISystemContainer
	{
		IWindowsWrapper Windows { get; }
	}

	public interface IWindowsWrapper
	{
		IMessageBoxWrapper MessageBox { get; }
	}

	public interface IMessageBoxWrapper
	{
		MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon);
		MessageBoxResult Show(string text, string caption, MessageBoxButton button);
	}

	/// <summary>Shows WPF message boxes and returns the user's answer.</summary>
	public class SystemContainer : ISystemContainer, IWindowsWrapper, IMessageBoxWrapper
	{
		public IWindowsWrapper Windows => this;
		public IMessageBoxWrapper MessageBox => this;

		public MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
			=> System.Windows.MessageBox.Show(text, caption, button, icon);

		public MessageBoxResult Show(string text, string caption, MessageBoxButton button)
			=> System.Windows.MessageBox.Show(text, caption, button);
	}
}
