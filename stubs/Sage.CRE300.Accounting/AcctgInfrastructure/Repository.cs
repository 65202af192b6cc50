// Stand-in for the host's repository base: reads and writes the rows of an entity's table on
// the stand-in data engine, through the data file's open file number (bound by a
// PervasiveConnect, or given to OpenSession).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.Data.CRE;

namespace Sage.CRE300.AcctgInfrastructure.Repositories
{
	public abstract class Repository<T> where T : EntityBase, new()
	{
		static readonly string table = typeof(T).GetCustomAttribute<TableAttribute>().Name;
		static readonly List<KeyValuePair<PropertyInfo, ColumnAttribute>> columns = typeof(T).GetProperties()
			.Where(p => p.GetCustomAttribute<ColumnAttribute>() != null)
			.Select(p => new KeyValuePair<PropertyInfo, ColumnAttribute>(p, p.GetCustomAttribute<ColumnAttribute>())).ToList();
		static readonly string columnList = string.Join(", ", columns.Select(c => c.Value.Name));

		IPervasiveConnect connect;
		int fileNum;

		protected Repository(IPervasiveConnect connect) { this.connect = connect; }

		protected Repository() { }

		/// <summary>Reads and writes through the open file number of the data file, in the company folder.</summary>
		public void OpenSession(string dataFolder, int fileNum)
		{
			this.fileNum = fileNum;
			connect = null;
		}

		protected CompanyDatabase Open()
		{
			return connect != null ? DataFileSession.Open(connect, table) : DataFileSession.Open(fileNum, CompanyDatabase.FileForTable(table).ToUpperInvariant());
		}

		#region Reading
		/// <summary>Every row of the table, in key order.</summary>
		public IEnumerable<T> GetAll() => Find(null, null);

		protected List<T> Find(string where, IDictionary<string, object> parameters)
		{
			var keys = columns.Where(c => c.Value.Key).Select(c => c.Value.Name).ToList();
			string sql = "SELECT rowid AS __rowid, " + columnList + " FROM " + table + (where == null ? "" : " WHERE " + where)
				+ " ORDER BY " + (keys.Count > 0 ? string.Join(", ", keys) + ", " : "") + "rowid";
			using (CompanyDatabase database = Open())
				return database.Query(sql, parameters).Rows.Cast<DataRow>().Select(Read).ToList();
		}

		static T Read(DataRow row)
		{
			var entity = new T();
			foreach (var column in columns)
				column.Key.SetValue(entity, FromColumn(row[column.Value.Name], column.Key.PropertyType));
			entity.RowId = Convert.ToInt64(row["__rowid"]);
			entity.EditedState = EditedState.None;
			return entity;
		}

		static object FromColumn(object value, Type type)
		{
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || value is DBNull)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (target == typeof(bool))
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
			if (target == typeof(string))
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
		}

		/// <summary>The WHERE clause and parameters that pick the row of a key object (its properties named as the entity's key properties).</summary>
		static string KeyWhere(object key, out Dictionary<string, object> parameters)
		{
			parameters = new Dictionary<string, object>();
			var terms = new List<string>();
			foreach (var column in columns.Where(c => c.Value.Key))
			{
				terms.Add(column.Value.Name + " = @" + column.Value.Name);
				parameters["@" + column.Value.Name] = ToColumn(key.GetType().GetProperty(column.Key.Name).GetValue(key));
			}
			return string.Join(" AND ", terms);
		}

		protected T GetByKey(object key) => Find(KeyWhere(key, out var parameters), parameters).FirstOrDefault();

		protected bool ExistsByKey(object key) => GetByKey(key) != null;
		#endregion

		#region Writing
		static object ToColumn(object value) => value is bool flag ? (flag ? 1 : 0) : value;

		Dictionary<string, object> Values(T entity)
		{
			return columns.ToDictionary(c => "@" + c.Value.Name, c => ToColumn(c.Key.GetValue(entity)));
		}

		/// <summary>Stores a new row.</summary>
		public void Add(T entity)
		{
			using (CompanyDatabase database = Open())
			{
				database.Execute("INSERT INTO " + table + " (" + columnList + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c.Value.Name)) + ")", Values(entity));
				entity.RowId = Convert.ToInt64(database.Scalar("SELECT last_insert_rowid()"));
			}
			entity.EditedState = EditedState.None;
		}

		/// <summary>Writes an entity back to the row it was read from (the row of its key when it was not read).</summary>
		public void Update(T entity)
		{
			var parameters = Values(entity);
			string where = entity.RowId != 0 ? "rowid = @__rowid" : KeyWhere(entity, out _);
			parameters["@__rowid"] = entity.RowId;
			using (CompanyDatabase database = Open())
				if (database.Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c.Value.Name + " = @" + c.Value.Name)) + " WHERE " + where, parameters) == 0)
					throw new DataException("Record not found in " + table + ".");
			entity.EditedState = EditedState.None;
		}

		protected void RemoveByKey(object key)
		{
			string where = KeyWhere(key, out var parameters);
			using (CompanyDatabase database = Open())
				database.Execute("DELETE FROM " + table + " WHERE " + where, parameters);
		}
		#endregion
	}
}
