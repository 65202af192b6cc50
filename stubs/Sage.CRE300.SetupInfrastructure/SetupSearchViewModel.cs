// Stand-in for the host's setup-screen infrastructure: the search area of a setup window and
// its look-up boxes.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Sage.CRE300.SetupInfrastructure.Setup.ViewModel
{
	public abstract class SetupSearchViewModel
	{
		protected SetupSearchViewModel(SetupViewModel owner)
		{
		}

		public abstract string NewRecordSectionFormat { get; }
		public abstract bool ShowNewRecordSectionFormat { get; }
		public abstract List<SetupSearchItemViewModel> SearchItems { get; }
	}

	/// <summary>
	/// One look-up box: shows the owner's property named by <see cref="KeyPropertyPath"/>, offers the
	/// rows of the fetch delegate (key → column → value) and loads the key the user picks.
	/// </summary>
	public class SetupSearchItemViewModel
	{
		readonly Func<Task<Dictionary<string, Dictionary<string, string>>>> fetchList;
		readonly Func<string, Task> loadRecord;

		public SetupSearchItemViewModel(SetupViewModel owner, string column, string keyPropertyPath, string descriptionPropertyPath,
			string isLoadedPropertyName, string isReadOnlyPropertyName, bool showDescription, int maxLength,
			Func<Task<Dictionary<string, Dictionary<string, string>>>> fetchList, Func<string, Task> loadRecord)
		{
			Column = column;
			KeyPropertyPath = keyPropertyPath;
			this.fetchList = fetchList;
			this.loadRecord = loadRecord;
		}

		public string Column { get; }
		public string KeyPropertyPath { get; }

		public Task<Dictionary<string, Dictionary<string, string>>> FetchListAsync() => fetchList();

		public Task LoadRecordAsync(string key) => loadRecord(key);
	}
}
