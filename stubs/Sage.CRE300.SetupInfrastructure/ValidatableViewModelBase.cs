// Stand-in for the host's MVVM view-model base: change notification and a store of errors per
// property, shown to bindings through IDataErrorInfo.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Sage.CRE300.MvvmInfrastructure.ViewModels
{
	public abstract class ValidatableViewModelBase : INotifyPropertyChanged, IDataErrorInfo
	{
		readonly Dictionary<string, string> errors = new Dictionary<string, string>();

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>True while any property has an error.</summary>
		public bool HasError => errors.Count > 0;

		/// <summary>The error of a property; null when it has none.</summary>
		public string this[string propertyName] => propertyName != null && errors.TryGetValue(propertyName, out var message) ? message : null;

		public string Error => errors.Values.FirstOrDefault();

		protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void SetError(string propertyName, string message)
		{
			errors[propertyName] = message;
			RaisePropertyChanged(propertyName);
			RaisePropertyChanged(nameof(HasError));
		}

		protected void ClearError(string propertyName)
		{
			if (errors.Remove(propertyName))
			{
				RaisePropertyChanged(propertyName);
				RaisePropertyChanged(nameof(HasError));
			}
		}

		protected void ClearErrors()
		{
			foreach (string name in errors.Keys.ToList())
				ClearError(name);
		}
	}
}
