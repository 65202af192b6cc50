// Stand-in for the host's setup-screen infrastructure: the screen model a setup window shows
// (title, tab pages, buttons, search and content areas, busy state, error report).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Sage.CRE300.SetupInfrastructure.Setup.ViewModel
{
	public abstract class SetupViewModel : INotifyPropertyChanged
	{
		int busyCount;
		ISetupPageViewModel currentPageView;
		SetupContentViewModel contentViewModel;
		SetupSearchViewModel searchViewModel;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Raised by <see cref="OnHandleException"/>; the window shows the message.</summary>
		public event Action<Exception, string> ExceptionHandled;

		public abstract string Title { get; }
		public abstract bool IsLoaded { get; }
		public abstract bool IsDirty { get; }
		public bool SupportsAttachments { get; set; }
		public bool IsBusy => busyCount > 0;

		public ObservableCollection<ISetupPageViewModel> PageViews { get; } = new ObservableCollection<ISetupPageViewModel>();
		public ObservableCollection<SetupButtonViewModel> SetupButtons { get; } = new ObservableCollection<SetupButtonViewModel>();

		public ISetupPageViewModel CurrentPageView
		{
			get => currentPageView;
			set { currentPageView = value; RaisePropertyChanged(); }
		}

		public SetupContentViewModel ContentViewModel
		{
			get => contentViewModel;
			set { contentViewModel = value; RaisePropertyChanged(); }
		}

		public SetupSearchViewModel SearchViewModel
		{
			get => searchViewModel;
			set { searchViewModel = value; RaisePropertyChanged(); }
		}

		/// <summary>Called by the window when it has loaded.</summary>
		public virtual Task InitializeViewModelAsync() => Task.FromResult(0);

		public virtual void ResetSetupButtons() { }

		/// <summary>Nested calls keep the screen busy until the outermost one ends.</summary>
		public void SetBusy(bool busy)
		{
			busyCount = busy ? busyCount + 1 : Math.Max(0, busyCount - 1);
			RaisePropertyChanged(nameof(IsBusy));
		}

		protected void OnHandleException(Exception exception, string message)
		{
			ExceptionHandled?.Invoke(exception, message);
		}

		/// <summary>An empty name means every property.</summary>
		protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
