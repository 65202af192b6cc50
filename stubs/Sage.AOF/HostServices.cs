// Stand-in for the host's services the business layer calls: terminology formatting, the data
// folder configuration service, the service proxy of the setup screens, program path locations,
// message type descriptors and the shared Canadian EFT component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Sage.AOF;
using Sage.Data.AOF;

namespace Sage.Business.CRE
{
	/// <summary>
	/// Replaces terminology tokens with words: [n] or %n, with I for an initial capital and P for
	/// the plural ("[28I] [53] time worked totals" gives "Employee state time worked totals").
	/// Unknown numbers are left as they are.
	/// </summary>
	public class FormattingService
	{
		static readonly Dictionary<string, string> words = new Dictionary<string, string>
		{
			{ "28", "employee" }, { "30", "deduction" }, { "40", "fringe" }, { "43", "pay" },
			{ "49", "local" }, { "53", "state" }, { "77", "status" },
		};
		static readonly Regex token = new Regex(@"\[(\d+)(I?)(P?)\]|%(\d+)(I?)(P?)\b");

		public string ReplaceDescriptions(string text)
		{
			return text == null ? null : token.Replace(text, m =>
			{
				int g = m.Groups[1].Success ? 1 : 4;
				if (!words.TryGetValue(m.Groups[g].Value, out string word))
					return m.Value;
				if (m.Groups[g + 2].Length > 0)
					word += word.EndsWith("s") ? "es" : "s";
				return m.Groups[g + 1].Length > 0 ? char.ToUpperInvariant(word[0]) + word.Substring(1) : word;
			});
		}
	}
}

namespace Sage.Business.CRE.SetupCentral
{
	/// <summary>
	/// The host's data folder configuration service, on the company folder of the working set's connection:
	/// FileExists(@filename, @extension) → bool; FileIsNamed(@fileAbbreviation) → the number of that
	/// file type's data files with a name other than the standard one; ApplicationInstalled(@abbr) →
	/// whether the folder holds data files of that application (extension starting with its abbreviation).
	/// </summary>
	public class DataFolderConfigurationService : IAgentFactory
	{
		static readonly Dictionary<string, string> standardNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "PRM", "master" }, { "PRS", "system" }, { "PRT", "current" }, { "PRX", "tax" },
		};

		class CommandAgent : Agent
		{
			public Func<WorkingSet, string[], object> Answer;
			public string ResultName;

			protected override void OnActivate()
			{
				string folder = EntityService.GetDefaultConnection(workingSet).CompanyDataFolder;
				string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
				workingSet.SetValue(ResultName, Answer(workingSet, files));
			}
		}

		public IAgent GetAgent(string agentId)
		{
			Func<WorkingSet, string, string> input = (ws, name) => Convert.ToString(ws.GetValue(name));
			switch (agentId)
			{
				case "FileExists":
					return new CommandAgent { ResultName = "FileExists", Answer = (ws, files) =>
						files.Any(f => string.Equals(f, input(ws, "@filename") + "." + input(ws, "@extension"), StringComparison.OrdinalIgnoreCase)) };
				case "FileIsNamed":
					return new CommandAgent { ResultName = "FileIsNamed", Answer = (ws, files) =>
						files.Count(f => string.Equals(Path.GetExtension(f), "." + input(ws, "@fileAbbreviation"), StringComparison.OrdinalIgnoreCase)
							&& !(standardNames.TryGetValue(input(ws, "@fileAbbreviation"), out string standard) && string.Equals(Path.GetFileNameWithoutExtension(f), standard, StringComparison.OrdinalIgnoreCase))) };
				case "ApplicationInstalled":
					return new CommandAgent { ResultName = "ApplicationInstalled", Answer = (ws, files) =>
						files.Any(f => Regex.IsMatch(f, @"^\w+\.(?i:" + Regex.Escape(input(ws, "@abbr")) + @")\w$")) };
				default:
					return null;
			}
		}
	}

	/// <summary>
	/// How the setup screens call a service: runs Service:Command on the connection and hands back the
	/// requested values; a failure is reported under the caption (on standard error) and gives null.
	/// </summary>
	public class ServiceProxy
	{
		readonly IConnectionInfo connection;
		readonly string messageBoxCaption;

		public ServiceProxy(IConnectionInfo connection, string messageBoxCaption)
		{
			this.connection = connection;
			this.messageBoxCaption = messageBoxCaption;
		}

		public Hashtable ExecuteAndReturn(string serviceCommand, Hashtable inputs, string[] returnNames)
		{
			try
			{
				return new EntityService(connection).ExecuteAndReturn(serviceCommand, inputs, returnNames);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(messageBoxCaption + ": " + e.Message);
				return null;
			}
		}

		public Hashtable ExecuteAndReturn(string serviceCommand, string[] returnNames)
		{
			return ExecuteAndReturn(serviceCommand, new Hashtable(), returnNames);
		}

		public void Execute(string serviceCommand, Hashtable inputs)
		{
			ExecuteAndReturn(serviceCommand, inputs, new string[0]);
		}
	}
}

namespace Sage.AOF.Location
{
	/// <summary>Resolves tsPath://Location/file to the file in that location's folder under the program folder.</summary>
	public static class PathRegistrar
	{
		public static string ResolveUrl(string url)
		{
			Match path = Regex.Match(url, @"^tsPath://([^/]+)/(.*)$", RegexOptions.IgnoreCase);
			return path.Success ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Groups[1].Value, path.Groups[2].Value) : url;
		}
	}
}

namespace Sage.Messaging
{
	/// <summary>Names a message type; its Xml is the key message boards match on.</summary>
	public class MessageTypeDescriptor
	{
		public MessageTypeDescriptor(string typeName)
		{
			Xml = "<MessageType Name=\"" + System.Security.SecurityElement.Escape(typeName) + "\" />";
		}

		public string Xml { get; }
	}
}

namespace Sage.Business.CRE.ElectronicFundsTransfer
{
	/// <summary>The settings a Canadian EFT file is built from.</summary>
	public interface ICanadianEFTSettings
	{
		bool Load();
		string CompanyName { get; set; }
		string OriginatorsID { get; set; }
		uint DestinationDataCentre { get; set; }
		ushort ReturnsInstitutionID { get; set; }
		uint ReturnsBranchRoutingNumber { get; set; }
		string ReturnsAccountNumber { get; set; }
		ushort SettlementInstitutionID { get; set; }
		uint SettlementBranchRoutingNumber { get; set; }
		byte SettlementAccountNumber { get; set; }
		bool IncludeOptionalHardReturn { get; set; }
		bool IncludeItemTrace { get; set; }
		ushort DefaultTransactionType { get; set; }
	}

	/// <summary>The shared Canadian EFT component: the texts naming the program's path and settings window, and its settings.</summary>
	public interface ICanadianEFT
	{
		string ElectronicFilePathText { get; set; }
		string SettingsLocationText { get; set; }
		void SetEFTSettings(ICanadianEFTSettings settings);
	}

	public class CanadianEFT : ICanadianEFT
	{
		public string ElectronicFilePathText { get; set; }
		public string SettingsLocationText { get; set; }

		/// <summary>The settings given; the component loads them when it builds a file.</summary>
		public ICanadianEFTSettings Settings { get; private set; }

		public void SetEFTSettings(ICanadianEFTSettings settings)
		{
			Settings = settings;
		}
	}
}
