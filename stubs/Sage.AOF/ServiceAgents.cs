// Stand-in for the host's service-calling agents: call a service command on the working set's
// connection (always, or by the answer of another command), and set working-set values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Sage.AOF;

namespace Sage.Data.AOF
{
	/// <summary>One branch of a conditional call: the command, the working-set values it gets and those it hands back.</summary>
	public class ServiceCallInfo
	{
		public string Service { get; set; }
		public string Command { get; set; }
		public StringCollection InputParamNames { get; } = new StringCollection();
		public StringCollection ReturnParams { get; } = new StringCollection();

		internal void Run(WorkingSet workingSet)
		{
			if (string.IsNullOrEmpty(Command))
				return;
			var inputs = new Hashtable();
			foreach (string name in InputParamNames)
				if (workingSet.Contains(name))
					inputs[name] = workingSet.GetValue(name);
			Hashtable result = EntityService.Call(workingSet, Service, Command, inputs, ReturnParams);
			foreach (DictionaryEntry value in result)
				workingSet.SetValue((string)value.Key, value.Value);
		}
	}

	/// <summary>
	/// Calls Service:Command with InputParams; when its ConditionalReturnParamName answer reads as
	/// ConditionSuccessValue (text compared without regard to case, so true reads as "true") runs
	/// OnSuccess, otherwise OnFailure.
	/// </summary>
	public class ConditionalServiceCallerAgent : Agent
	{
		public string Service { get; set; }
		public string Command { get; set; }
		public string ConditionalReturnParamName { get; set; }
		public string ConditionSuccessValue { get; set; }
		public Hashtable InputParams { get; } = new Hashtable();
		public ServiceCallInfo OnSuccess { get; } = new ServiceCallInfo();
		public ServiceCallInfo OnFailure { get; } = new ServiceCallInfo();

		protected override void OnActivate()
		{
			Hashtable answer = EntityService.Call(workingSet, Service, Command, InputParams, new[] { ConditionalReturnParamName });
			bool success = string.Equals(Convert.ToString(answer[ConditionalReturnParamName]), ConditionSuccessValue, StringComparison.OrdinalIgnoreCase);
			(success ? OnSuccess : OnFailure).Run(workingSet);
		}
	}
}

namespace Sage.Business.Shared
{
	using Sage.Data.AOF;

	/// <summary>Calls Service:Command with InputParams; with ExportReturnParams the ReturnParams are set in the working set.</summary>
	public class ServiceCallerAgent : Agent
	{
		public string Service { get; set; }
		public string Command { get; set; }
		public Hashtable InputParams { get; } = new Hashtable();
		public StringCollection ReturnParams { get; } = new StringCollection();
		public bool ExportReturnParams { get; set; }

		protected override void OnActivate()
		{
			Hashtable result = EntityService.Call(workingSet, Service, Command, InputParams, ReturnParams);
			if (ExportReturnParams)
				foreach (DictionaryEntry value in result)
					workingSet.SetValue((string)value.Key, value.Value);
		}
	}

	/// <summary>Sets working-set values when it runs (for example the key of the connection later agents use).</summary>
	public class WorkingSetManipulatorAgent : Agent
	{
		readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

		public void SetWorkingSetValueOnActivate(string key, object value)
		{
			values.Add(new KeyValuePair<string, object>(key, value));
		}

		protected override void OnActivate()
		{
			foreach (var value in values)
				workingSet.SetValue(value.Key, value.Value);
		}
	}
}
