// Stand-in for the host's MVVM command: an ICommand that runs an asynchronous action.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Sage.CRE300.MvvmInfrastructure.Commands
{
	/// <summary>Runs <c>execute</c> when invoked; enabled while <c>canExecute</c> holds (always without one).</summary>
	public class AsyncRelayCommand : ICommand
	{
		readonly Func<object, Task> execute;
		readonly Predicate<object> canExecute;

		public AsyncRelayCommand(Func<object, Task> execute, Predicate<object> canExecute = null)
		{
			this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
			this.canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);

		/// <summary>Runs the action and completes when it does.</summary>
		public Task ExecuteAsync(object parameter) => execute(parameter);

		public async void Execute(object parameter) => await ExecuteAsync(parameter);

		/// <summary>Tells the bound controls to ask <see cref="CanExecute"/> again.</summary>
		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}
}
