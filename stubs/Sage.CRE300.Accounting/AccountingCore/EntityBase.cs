// Stand-in for the host's entity base: a row of a data file whose properties are mapped to the
// table's columns by [Column]; setting a property of a stored row marks it Modified and raises
// PropertyChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Sage.CRE300.AccountingCore.Interfaces;

namespace Sage.CRE300.AccountingCore.Entities
{
	/// <summary>The table an entity is a row of.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class TableAttribute : Attribute
	{
		public TableAttribute(string name) { Name = name; }
		public string Name { get; }
	}

	/// <summary>The column a property is stored in; Key marks the columns of the record key.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ColumnAttribute : Attribute
	{
		public ColumnAttribute(string name) { Name = name; }
		public string Name { get; }
		public bool Key { get; set; }
	}

	public abstract class EntityBase : IEntityBase, INotifyPropertyChanged
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public event PropertyChangedEventHandler PropertyChanged;

		public EditedState EditedState { get; set; }

		/// <summary>The stored row this entity was read from (0 when none).</summary>
		internal long RowId;

		protected T Get<T>([CallerMemberName] string name = null)
		{
			return values.TryGetValue(name, out object value) ? (T)value : default(T);
		}

		protected void Set<T>(T value, [CallerMemberName] string name = null)
		{
			if (values.TryGetValue(name, out object old) ? Equals(old, value) : Equals(value, default(T)))
				return;
			values[name] = value;
			if (EditedState == EditedState.None)
				EditedState = EditedState.Modified;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
