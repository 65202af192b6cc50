// Stand-in for the host's agent framework (AOF) working set: the named values agents share, the
// message boards they post validation messages on, and the row/column exception they post.
using System;
using System.Collections;
using System.Data;

namespace Sage.AOF
{
	/// <summary>Who sees a message board: this working set only, or the whole process.</summary>
	public enum WorkingSetScope
	{
		Local,
		Process,
	}

	/// <summary>The named values agents read and write.</summary>
	public class WorkingSet
	{
		static readonly MessageBoard board = new MessageBoard();
		readonly Hashtable values = new Hashtable();

		public void AddValue(string key, object value)
		{
			values[key] = value;
		}

		public void SetValue(string key, object value)
		{
			values[key] = value;
		}

		/// <summary>The value under the key; null when there is none.</summary>
		public object GetValue(string key)
		{
			return values[key];
		}

		public bool Contains(string key)
		{
			return values.ContainsKey(key);
		}

		/// <summary>The message board of a scope; nothing listens in this build, so every scope has the same one.</summary>
		public MessageBoard MessageBoard(WorkingSetScope scope)
		{
			return board;
		}
	}

	/// <summary>
	/// The host's message board: agents post messages for the screens that listen. No screen of
	/// this build listens, so a message goes nowhere.
	/// </summary>
	public class MessageBoard
	{
		public void SendMessage(string messageType, object message)
		{
		}
	}

	/// <summary>A rule broken by a value of a row's column, for the screen to show at that cell.</summary>
	public class RowColumnException : Exception
	{
		/// <summary>What the screen does with the edit: cancel it, or keep it until it is saved.</summary>
		public enum MessageType
		{
			Cancel,
			SaveToDataBase,
		}

		public RowColumnException(DataRow row, string columnName, string message, DataRowAction action)
			: this(row, columnName, message, action, MessageType.Cancel)
		{
		}

		public RowColumnException(DataRow row, string columnName, string message, DataRowAction action, MessageType type)
			: base(message)
		{
			ColumnName = columnName;
		}

		/// <summary>The column whose cell shows the message.</summary>
		public string ColumnName { get; }
	}
}
