// Stand-in for the host's setup windows: shows a SetupViewModel (title, look-up boxes, tab pages
// drawn by the data templates (by page type) merged into its resources, buttons) and tells the host when it closes.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Sage.CRE300.AccountingUI;
using Sage.CRE300.MvvmInfrastructure.Commands;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;

namespace Sage.CRE300.SetupInfrastructure.Setup
{
	public class SetupWindow : Window
	{
		readonly SetupViewModel viewModel;
		readonly StackPanel search = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
		readonly WrapPanel buttons = new WrapPanel { Margin = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Right };
		readonly EventHandler requery;

		public SetupWindow(SetupViewModel viewModel, IEndTaskNotifier endTaskNotifier)
		{
			this.viewModel = viewModel;
			DataContext = viewModel;
			Width = 640;
			Height = 480;
			SetBinding(TitleProperty, new Binding(nameof(SetupViewModel.Title)));

			var tabs = new TabControl { DisplayMemberPath = nameof(ISetupPageViewModel.Name) };
			tabs.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(SetupViewModel.PageViews)));
			tabs.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SetupViewModel.CurrentPageView)));
			var layout = new DockPanel();
			DockPanel.SetDock(search, Dock.Top);
			DockPanel.SetDock(buttons, Dock.Bottom);
			layout.Children.Add(search);
			layout.Children.Add(buttons);
			layout.Children.Add(tabs);
			Content = layout;

			viewModel.ExceptionHandled += (exception, message) => MessageBox.Show(message + Environment.NewLine + exception.Message, Title);
			viewModel.SetupButtons.CollectionChanged += (s, e) => ShowButtons();
			viewModel.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(SetupViewModel.SearchViewModel))
					ShowSearch();
				else if (e.PropertyName == nameof(SetupViewModel.IsBusy))
					Cursor = viewModel.IsBusy ? Cursors.Wait : null;
			};
			// WPF asks the commands again after input; the buttons' commands are told so.
			requery = (s, e) =>
			{
				foreach (SetupButtonViewModel button in viewModel.SetupButtons)
					(button.Command as AsyncRelayCommand)?.RaiseCanExecuteChanged();
			};
			CommandManager.RequerySuggested += requery;
			Loaded += async (s, e) => await viewModel.InitializeViewModelAsync();
			Closing += (s, e) => e.Cancel = viewModel.IsDirty
				&& MessageBox.Show("Close without saving your changes?", Title, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes;
			Closed += (s, e) => endTaskNotifier?.EndTask();
		}

		void ShowButtons()
		{
			buttons.Children.Clear();
			foreach (SetupButtonViewModel button in viewModel.SetupButtons.OrderBy(b => b.Index))
				buttons.Children.Add(new Button { Content = button.Caption, Command = button.Command, MinWidth = 75, Margin = new Thickness(2) });
		}

		void ShowSearch()
		{
			search.Children.Clear();
			if (viewModel.SearchViewModel == null)
				return;
			foreach (SetupSearchItemViewModel item in viewModel.SearchViewModel.SearchItems)
			{
				var box = new ComboBox { IsEditable = true, MinWidth = 140, Margin = new Thickness(2) };
				box.SetBinding(ComboBox.TextProperty, new Binding(item.KeyPropertyPath) { Source = viewModel, Mode = BindingMode.OneWay });
				box.DropDownOpened += async (s, e) =>
					box.ItemsSource = (await item.FetchListAsync()).Select(row => row.Key).ToList();
				box.DropDownClosed += async (s, e) => { if (box.SelectedItem != null) await item.LoadRecordAsync((string)box.SelectedItem); };
				box.KeyDown += async (s, e) => { if (e.Key == Key.Enter) await item.LoadRecordAsync(box.Text); };
				search.Children.Add(new Label { Content = item.Column + ":" });
				search.Children.Add(box);
			}
		}

	}

	/// <summary>A setup window over one kind of record.</summary>
	public class SetupSingularWindow : SetupWindow
	{
		public SetupSingularWindow(SetupViewModel viewModel, IEndTaskNotifier endTaskNotifier) : base(viewModel, endTaskNotifier)
		{
		}
	}
}
