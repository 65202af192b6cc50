// Stand-in for the host's setup-screen infrastructure: one button of a setup window.
using System.Windows.Input;

namespace Sage.CRE300.SetupInfrastructure.Setup.ViewModel
{
	public class SetupButtonViewModel
	{
		public enum ButtonPosition { LeftAligned, LowerLevel }

		public SetupButtonViewModel(string caption, ICommand command)
		{
			Caption = caption;
			Command = command;
		}

		/// <summary>The text with its access key ("_Save").</summary>
		public string Caption { get; }
		public ICommand Command { get; }
		/// <summary>Display order, lowest first.</summary>
		public int Index { get; set; }
		public ButtonPosition Position { get; set; }
	}
}
