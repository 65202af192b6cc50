// Stand-in for the host's service configuration: registers the custom label and custom
// description services in a Unity container. Labels are kept in the payroll system file
// (PRS_SYSTEM_CUSTOM_LABEL), descriptions and pick lists in the company file (CTL_TS_CUSTOM_*).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Sage.CRE300.AccountingCore.Constants;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.AccountingCore.Interfaces.ServiceInterfaces;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.Data.CRE;
using Unity;

namespace Sage.CRE300.AccountingServiceConfiguration
{
	public static class ServiceConfiguration
	{
		/// <summary>Registers <see cref="ICustomLabelsService"/>; needs <see cref="IPervasiveConnect"/> registered.</summary>
		public static void CustomLabelsService(IUnityContainer container)
		{
			container.RegisterType<ICustomLabelsService, CustomLabelsService>();
		}

		/// <summary>Registers <see cref="ICustomDescriptionService"/>; needs <see cref="IVirtualDataFolder"/> registered.</summary>
		public static void CustomDescriptionService(IUnityContainer container)
		{
			container.RegisterType<ICustomDescriptionService, CustomDescriptionService>();
		}
	}

	public class CustomLabelsService : ICustomLabelsService
	{
		const string Table = "PRS_SYSTEM_CUSTOM_LABEL";
		readonly IPervasiveConnect _connect;

		public CustomLabelsService(IPervasiveConnect connect) { _connect = connect; }

		/// <summary>The label stored for the key; null when none is.</summary>
		public Task<string> GetCustomLabelAsync(string key)
		{
			return Task.Run(() =>
			{
				using (CompanyDatabase database = DataFileSession.Open(_connect, Table))
					return database.Scalar("SELECT CLTEXT FROM " + Table + " WHERE CLKEY = @key", new Dictionary<string, object> { { "@key", key } }) as string;
			});
		}

		public Task SetCustomLabelAsync(string key, string value)
		{
			return Task.Run(() =>
			{
				var parameters = new Dictionary<string, object> { { "@key", key }, { "@text", value } };
				using (CompanyDatabase database = DataFileSession.Open(_connect, Table))
					if (database.Execute("UPDATE " + Table + " SET CLTEXT = @text WHERE CLKEY = @key", parameters) == 0)
						database.Execute("INSERT INTO " + Table + " (CLKEY, CLTEXT) VALUES (@key, @text)", parameters);
			});
		}
	}

	public class CustomDescriptionService : ICustomDescriptionService
	{
		readonly IVirtualDataFolder _folder;

		public CustomDescriptionService(IVirtualDataFolder folder) { _folder = folder; }

		/// <summary>The customer's caption for the code, or its standard caption when the customer has none.</summary>
		public string GetCustomDescription(CustomDescriptionCode code)
		{
			using (CompanyDatabase database = CompanyDatabase.Open(_folder.Path))
			{
				DataTable rows = database.Query("SELECT CDDEFLT, CDCUST FROM CTL_TS_CUSTOM_DESCRIPTION WHERE CDCODE = @code", new Dictionary<string, object> { { "@code", (int)code } });
				if (rows.Rows.Count == 0)
					return null;
				string custom = rows.Rows[0]["CDCUST"] as string;
				return string.IsNullOrEmpty(custom) ? rows.Rows[0]["CDDEFLT"] as string : custom;
			}
		}

		public Tuple<string, IList<string>> GetCustomListWithDefault(int code)
		{
			using (CompanyDatabase database = CompanyDatabase.Open(_folder.Path))
			{
				DataTable rows = database.Query("SELECT CLVALUE, CLDEFLT FROM CTL_TS_CUSTOM_LIST WHERE CLCODE = @code ORDER BY rowid", new Dictionary<string, object> { { "@code", code } });
				IList<string> items = rows.Rows.Cast<DataRow>().Select(r => r["CLVALUE"] as string).ToList();
				string byDefault = rows.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["CLDEFLT"] is DBNull ? 0 : r["CLDEFLT"]) != 0).Select(r => r["CLVALUE"] as string).FirstOrDefault();
				return Tuple.Create(byDefault, items);
			}
		}
	}
}
