// Stand-in for the host's accounting services behind employee setup: the setup model base, the
// employee model and the service that reads and writes it through the employee repository.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AccountingServices.Common;
using Sage.CRE300.AccountingServices.Interfaces.Service.PR;
using Sage.CRE300.AccountingServices.PR.Model;
using Sage.CRE300.AcctgInfrastructure.Repositories;

namespace Sage.CRE300.AccountingServices.Common
{
	/// <summary>A model a setup screen edits: its key, and whether it has unsaved edits.</summary>
	public abstract class SetupModelBase<TPrimaryKey> : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public abstract TPrimaryKey PrimaryKey { get; }

		public bool IsDirty { get; private set; }

		/// <summary>Marks the model as saved (or freshly read).</summary>
		public void AcceptChanges()
		{
			IsDirty = false;
			RaisePropertyChanged(nameof(IsDirty));
		}

		protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			IsDirty = true;
			RaisePropertyChanged(name);
			RaisePropertyChanged(nameof(IsDirty));
		}

		protected void RaisePropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
	}
}

namespace Sage.CRE300.AccountingServices.PR.Model
{
	public enum PREmployeeGender
	{
		[Description("Not specified")] NotSpecified = 0,
		[Description("Male")] Male = 1,
		[Description("Female")] Female = 2,
	}

	public enum PREmployeeEthnicity
	{
		[Description("Not specified")] NotSpecified = 0,
		[Description("Hispanic or Latino")] HispanicOrLatino = 1,
		[Description("White")] White = 2,
		[Description("Black or African American")] BlackOrAfricanAmerican = 3,
		[Description("Native Hawaiian or Other Pacific Islander")] NativeHawaiianOrPacificIslander = 4,
		[Description("Asian")] Asian = 5,
		[Description("American Indian or Alaska Native")] AmericanIndianOrAlaskaNative = 6,
		[Description("Two or more races")] TwoOrMoreRaces = 7,
	}

	public enum PREmployeeSkillLevel
	{
		[Description("Not specified")] NotSpecified = 0,
		[Description("Apprentice")] Apprentice = 1,
		[Description("Journeyman")] Journeyman = 2,
	}

	/// <summary>One employee as employee setup shows it.</summary>
	public class PREmployeeModel : SetupModelBase<string>
	{
		string _id, _name, _socialSecurityNumber, _payGroup, _country;
		PREmployeeGender _gender;
		PREmployeeEthnicity _ethnicity;

		public override string PrimaryKey => Id;

		public string Id { get => _id; set => SetProperty(ref _id, value); }
		public string Name { get => _name; set => SetProperty(ref _name, value); }
		public string SocialSecurityNumber { get => _socialSecurityNumber; set => SetProperty(ref _socialSecurityNumber, value); }
		public string PayGroup { get => _payGroup; set => SetProperty(ref _payGroup, value); }
		public string Country { get => _country; set => SetProperty(ref _country, value); }
		public PREmployeeGender Gender { get => _gender; set => SetProperty(ref _gender, value); }
		public PREmployeeEthnicity Ethnicity { get => _ethnicity; set => SetProperty(ref _ethnicity, value); }
	}
}

namespace Sage.CRE300.AccountingServices.Interfaces.Service.PR
{
	public interface IPREmployeeSetupService
	{
		/// <summary>The employee with that key; null when there is none.</summary>
		PREmployeeModel Get(string key);
		/// <summary>Employee ID → name of every employee, in ID order.</summary>
		IDictionary<string, string> GetAllList();
		/// <summary>Writes the model back to its employee.</summary>
		void Update(PREmployeeModel model);
	}
}

namespace Sage.CRE300.AccountingServices.Services.PR
{
	public class PREmployeeSetupService : IPREmployeeSetupService
	{
		readonly PRMEmployeeRepository _repository;

		public PREmployeeSetupService(PRMEmployeeRepository repository)
		{
			_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		}

		public PREmployeeModel Get(string key)
		{
			PRMEmployee employee = _repository.GetEmployeeById(key);
			if (employee == null)
				return null;
			var model = new PREmployeeModel
			{
				Id = employee.Employee,
				Name = employee.Employee_Name,
				SocialSecurityNumber = employee.Social_Security_Number,
				PayGroup = employee.Pay_Group,
				Country = employee.Country,
				Gender = (PREmployeeGender)employee.Gender,
				Ethnicity = (PREmployeeEthnicity)employee.Ethnic,
			};
			model.AcceptChanges();
			return model;
		}

		public IDictionary<string, string> GetAllList()
		{
			return new SortedDictionary<string, string>(_repository.GetAll().ToDictionary(e => e.Employee, e => e.Employee_Name), StringComparer.Ordinal);
		}

		public void Update(PREmployeeModel model)
		{
			PRMEmployee employee = _repository.GetEmployeeById(model.Id)
				?? throw new KeyNotFoundException("Employee " + model.Id + " not found.");
			employee.Employee_Name = model.Name;
			employee.Social_Security_Number = model.SocialSecurityNumber;
			employee.Pay_Group = model.PayGroup;
			employee.Country = model.Country;
			employee.Gender = (short)model.Gender;
			employee.Ethnic = (short)model.Ethnicity;
			_repository.Update(employee);
			model.AcceptChanges();
		}
	}
}
