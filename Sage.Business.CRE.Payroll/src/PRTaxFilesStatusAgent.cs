/*
 * Reports whether payroll tax files are present. The tax.prx check runs the FileExists command of
 * a data-folder service over a connection taken from the working set under ConnectionKey. The
 * formula file and the two download files are checked directly on disk through resolved paths.
 * Each property reruns its check on every read, and OnActivate does nothing, so the connection
 * must be in the working set before PRXExists is read.
 */
using System;
using System.Collections;
using System.IO;
using Sage.AOF;
using Sage.AOF.Location;
using Sage.AOF.Services.Shared;
using Sage.Business.AOF;
using Sage.CRE.Payroll;
using Sage.Data;
using Sage.Data.AOF;
using Sage.Configuration;

namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// Check the existence of PR tax rates for the data folder (.PRX), 
	/// program folder (downloads of .PRX and PR.FRM)
	/// </summary>
	public class PRTaxFilesStatusAgent : Agent
	{

		private string _connectionKey = string.Empty;

		public PRTaxFilesStatusAgent() 
            : base()
		{

		}

		public bool PRXExists
		{
			get { return _PRXExists();}
		}

		public bool PRFormulaExists
		{
			get { return _PRFormulaExists();}
		}

        public bool PRTaxDownloadsExists
        {
            get { return _PRTaxDownloadsExists(); }
        }

		public string ConnectionKey
		{
			get { return (_connectionKey); }
			set { _connectionKey = value; }
		}

		protected override void OnActivate()
		{
		}

		private bool _PRXExists()
		{
			EntityService entityService = new EntityService(GetConnection());
			Hashtable inputParams = new Hashtable();
			inputParams.Add("@filename", "tax");
			inputParams.Add("@extension", "prx");
			string[] outputParamNames = new string[] {"FileExists"};
			try
			{
				Hashtable returnParams = entityService.ExecuteAndReturn("DataFolderConfigurationService:FileExists", inputParams, outputParamNames );

				// True only when the returned value equals a boxed true; a missing entry or any
				// exception from the call gives false.
				return ( returnParams[outputParamNames[0]].Equals(true));
			}
			catch
			{
				return(false);
			}

		}

		private static bool _PRFormulaExists()
        {
            return File.Exists(PathRegistrar.ResolveUrl("tsPath://Accounting.Formulas/PR.FRM"));
		}


        private static bool _PRTaxDownloadsExists()
        {
            // Both download files must exist; either one missing gives false.
            return (File.Exists(PathRegistrar.ResolveUrl("tsPath://Accounting.Miscellaneous/new.prx")) &&
			    File.Exists(PathRegistrar.ResolveUrl("tsPath://Accounting.Miscellaneous/pr_frm.tax")));
		}



		private IConnectionInfo GetConnection()
		{

			IConnectionInfo conn = null;

			// An empty or unset key, or a key absent from the working set, leaves the connection
			// null.
			if (ConnectionKey != null && ConnectionKey.Length > 0)
			{
				if (workingSet.Contains(ConnectionKey))
				{
					conn = (IConnectionInfo)workingSet.GetValue(ConnectionKey);

				}

			}
			
			return conn;

		}


		public void RefreshOpenConnections()
		{
		}

	}

}
