using Sage.AOF;
using Sage.Business.Shared;
using Sage.Data.AOF;
using Sage.Business.CRE.SetupCentral;


namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// Base Agent Factory is used to create re-usable aggregations from the lower level agents
	/// </summary>
	[AgentFactory]
	public class PRBaseAgentFactory
	{
		/// <summary>
		/// The static factory is shared by all instances, and GetAgent always goes through it.
		/// </summary>
		private static ReflectionAgentFactory _factory = new ReflectionAgentFactory();

        //Default transaction name to use on any GetDataAgent
        protected const string DEFAULT_TRANSACTION_NAME = "PRTransaction";

        //Service that executes the payroll entity commands
        private const string ENTITY_COMMANDS_SERVICE_NAME = "PR_Entity_Commands";
		

		/// <summary>
		/// Initializes a new instance of the PRBaseAgentFactory class.
		/// </summary>
		public PRBaseAgentFactory()
		{
		}

		#region Agent Factory Methods
		/// <summary>
		/// Creates a Composite Agent
		/// </summary>
		/// <param name="instanceName">Instance name for the composite agent to create</param>
		/// <returns>New composite agent.</returns>
		protected static CompositeAgent NewComposite(string instanceName)
		{

			// Create a composite agent container
			CompositeAgent compositeAgent = new CompositeAgent();
			compositeAgent.InstanceName = instanceName;
			return compositeAgent;

		}

		/// <summary>
		/// Create a reflection agent that will execute the sqlcommand agent 
		/// </summary>
		/// <returns>New reflection agent.</returns>
		protected static GetDataAgent NewGetDataAgent(string strCommand, string strTableName)
		{
			// The default overload uses the PR command group and the "PRData" data set.
			return NewGetDataAgent(PRDatabaseConstants.PRCommandGroup, strCommand, strTableName, "PRData");
		}

		/// <summary>
		/// Create a reflection agent that will execute the sqlcommand agent 
		/// </summary>
		/// <returns>New reflection agent.</returns>
		protected static GetDataAgent NewGetDataAgent(string strCommandGroup, string strCommand, string strTableName, string strDataSetName)
		{
			GetDataAgent getDataAgent = new GetDataAgent();
			// The instance name is built from the type, group and command, so two agents for the
			// same command get the same name.
			getDataAgent.InstanceName = AgentInstanceName(getDataAgent, strCommandGroup, strCommand);
			getDataAgent.CommandGroup = strCommandGroup;
			getDataAgent.Command = strCommand;
			getDataAgent.ParentDataSetName = strDataSetName;
			// set the resulting table to the name passed in.
			getDataAgent.ResultingTableName = strTableName;

            //This used to be hardcoded in C++ and just make it part of this factory.
            getDataAgent.TransactionName = DEFAULT_TRANSACTION_NAME;
            // Every factory agent uses the shared PR transaction name but does not require a
            // transaction.
            getDataAgent.TransactionRequired = false;	

			return getDataAgent;
		}

        /// <summary>
        /// Create a reflection agent that will execute the update command agent 
        /// </summary>
        /// <returns>New reflection agent.</returns>
        protected static UpdateFromDataTableAgent NewUpdateDataAgent(string strCommand, string strTableName)
        {
            // Updates write back to the named table in the "PRData" data set through the PR
            // command group.
            return NewUpdateDataAgent(PRDatabaseConstants.PRCommandGroup, strCommand, strTableName, "PRData");
        }

        /// <summary>
        /// Create a reflection agent that will execute the update command agent 
        /// </summary>
        /// <returns>New reflection agent.</returns>
        protected static UpdateFromDataTableAgent NewUpdateDataAgent(string strCommandGroup, string strCommand, string strTableName, string strDataSetName)
        {
            UpdateFromDataTableAgent updateDataAgent = new UpdateFromDataTableAgent();
            updateDataAgent.InstanceName = AgentInstanceName(updateDataAgent, strCommandGroup, strCommand);
            updateDataAgent.CommandGroup = strCommandGroup;
            updateDataAgent.Command = strCommand;
            updateDataAgent.DataSetName = strDataSetName;
            updateDataAgent.DataTableName = strTableName;

            //This used to be hardcoded in C++ and just make it part of this factory.
            updateDataAgent.TransactionName = DEFAULT_TRANSACTION_NAME;
            updateDataAgent.TransactionRequired = false;

            return updateDataAgent;
        }

		/// <summary>
		/// Create a reflection agent that will execute a sqlcommand that does not return any data
		/// </summary>
		protected static ExecuteNonQueryCommandAgent NewNonQueryCommandAgent(string strCommand)
		{
			// This uses the PR command group; the non-query agent has no data set or table.
			return NewNonQueryCommandAgent( PRDatabaseConstants.PRCommandGroup, strCommand );
		}

		/// <summary>
		/// Create a reflection agent that will execute a sqlcommand that does not return any data
		/// </summary>
		protected static ExecuteNonQueryCommandAgent NewNonQueryCommandAgent(string strCommandGroup, string strCommand)
		{
			ExecuteNonQueryCommandAgent nonQueryCommand = new ExecuteNonQueryCommandAgent();
			nonQueryCommand.InstanceName = AgentInstanceName(nonQueryCommand, strCommandGroup, strCommand);
			nonQueryCommand.CommandGroup = strCommandGroup;
			nonQueryCommand.Command = strCommand;

            //This used to be hardcoded in C++ and just make it part of this factory.
            nonQueryCommand.TransactionName = DEFAULT_TRANSACTION_NAME;
            nonQueryCommand.TransactionRequired = false;

			return nonQueryCommand;
		}

		/// <summary>
		/// Create a reflection agent that will execute a sqlcommand, and return a scalar value
		/// </summary>
		protected static GetScalarDataAgent NewGetScalarDataAgent(string strCommand, string strReturnParamName)
		{
			// The scalar result is stored under strReturnParamName.
			return NewGetScalarDataAgent( PRDatabaseConstants.PRCommandGroup, strCommand, strReturnParamName );
		}

		/// <summary>
		/// Create a reflection agent that will execute a sqlcommand, and return a scalar value
		/// </summary>
		protected static GetScalarDataAgent NewGetScalarDataAgent(string strCommandGroup, string strCommand, string strReturnParamName)
		{
			GetScalarDataAgent scalar = new GetScalarDataAgent();
			scalar.InstanceName = AgentInstanceName(scalar, strCommandGroup, strCommand);
			// This is the name the scalar result is published under.
			scalar.ResultingObjectName = strReturnParamName;

			scalar.CommandGroup = strCommandGroup;
			scalar.Command = strCommand;

            //This used to be hardcoded in C++ and just make it part of this factory.
            scalar.TransactionName = DEFAULT_TRANSACTION_NAME;
            scalar.TransactionRequired = false;

			return scalar;
		}

		/// <summary>
		/// Create a reflection agent that will load config tables with properties from a file
		/// </summary>
		/// <returns>New agent.</returns>
		protected static IAgent NewCustomFileConfigLoaderAgent(string strUpdateID, string strFileAbbr, string sourceTableName, string strTableName, string[] tableColumns)
		{
			// The listed columns are copied from sourceTableName into strTableName in "PRData".
			CustomFileConfigLoaderAgent customFileConfigAgent = new CustomFileConfigLoaderAgent();
			customFileConfigAgent.SourceTableName = sourceTableName;
			foreach(string column in tableColumns)
				customFileConfigAgent.Columns.Add(column);
			customFileConfigAgent.DataSetName = "PRData";
			customFileConfigAgent.DataTableName = strTableName;
			customFileConfigAgent.FileAbbreviation = strFileAbbr;
			customFileConfigAgent.UpdateID = strUpdateID;
			customFileConfigAgent.DomainServiceDataSetName = "PRData";
			customFileConfigAgent.DomainServiceDataTableName = strTableName;
			return customFileConfigAgent;
		}

		/// <summary>
		/// Create a reflection agent that will update config tables with properties from a file
		/// </summary>
		/// <returns>New agent.</returns>
		protected static IAgent NewCustomFileConfigUpdaterAgent(string strUpdateID, string strFileAbbr, string strTableName, string strGetCommand, string strUpdateCommand)
		{
			// Get and update run through the PR entity commands service against the same "PRData"
			// table.
			CustomFileConfigUpdaterAgent customFileConfigAgent = new CustomFileConfigUpdaterAgent();
			customFileConfigAgent.DataSetName = "PRData";
			customFileConfigAgent.DataTableName = strTableName;
			customFileConfigAgent.FileAbbreviation = strFileAbbr;
			customFileConfigAgent.UpdateID = strUpdateID;
			customFileConfigAgent.DomainServiceName = ENTITY_COMMANDS_SERVICE_NAME;
			customFileConfigAgent.GetCommand = strGetCommand;
			customFileConfigAgent.UpdateCommand = strUpdateCommand;
			customFileConfigAgent.DomainServiceDataSetName = "PRData";
			customFileConfigAgent.DomainServiceDataTableName = strTableName;
			return customFileConfigAgent;
		}

		/// <summary>
		/// Create a ConditionalServiceCallerAgent to execute the appropriate entity service command
		/// </summary>
		/// <returns>New agent.</returns>
		protected static IAgent NewFileExistenceConditionalAgent(string filename, string extension, string successCommand, string failureCommand)
		{
			// The empty string means no extra input parameter is passed to either branch.
			return NewFileExistenceConditionalAgent(filename, extension, successCommand, failureCommand, "");
		}

		/// <summary>
		/// Create a ConditionalServiceCallerAgent to execute the appropriate entity service command
		/// </summary>
		/// <returns>New agent.</returns>
		protected static IAgent NewFileExistenceConditionalAgent(string filename, string extension, string successCommand, string failureCommand, string additionalInputParamName)
		{
			ConditionalServiceCallerAgent fileExistenceChecker = new ConditionalServiceCallerAgent();
			fileExistenceChecker.Service = "DataFolderConfigurationService";
			fileExistenceChecker.Command = "FileExists";
			fileExistenceChecker.InputParams.Add("@filename", filename);
			fileExistenceChecker.InputParams.Add("@extension", extension);
			fileExistenceChecker.ConditionalReturnParamName = "FileExists";
			// The FileExists result is compared with the text "true".
			fileExistenceChecker.ConditionSuccessValue = "true";
			fileExistenceChecker.OnSuccess.Service = ENTITY_COMMANDS_SERVICE_NAME;
			fileExistenceChecker.OnSuccess.Command = successCommand;
			fileExistenceChecker.OnSuccess.InputParamNames.Add("PRData");
			// Passing null as additionalInputParamName throws here; only the empty string skips
			// the extra parameter.
			if(additionalInputParamName.Length > 0)
				fileExistenceChecker.OnSuccess.InputParamNames.Add(additionalInputParamName);
			fileExistenceChecker.OnSuccess.ReturnParams.Add("PRData");
			// Without a failure command, nothing runs when the file is missing.
			if(failureCommand != null && failureCommand != string.Empty)
			{
				fileExistenceChecker.OnFailure.Service = ENTITY_COMMANDS_SERVICE_NAME;
				fileExistenceChecker.OnFailure.Command = failureCommand;
				fileExistenceChecker.OnFailure.InputParamNames.Add("PRData");
				if(additionalInputParamName.Length > 0)
					fileExistenceChecker.OnFailure.InputParamNames.Add(additionalInputParamName);
				fileExistenceChecker.OnFailure.ReturnParams.Add("PRData");
			}
			return fileExistenceChecker;
		}

		/// <summary>
		/// Function to create a unique agent instance name.
		/// </summary>
		/// <param name="agentInstance">Instance of the agent</param>
		/// <param name="strCommandGroup">Associated command group</param>
		/// <param name="strCommand">Associated command</param>
		protected static string AgentInstanceName(object agentInstance, string strCommandGroup, string strCommand)
		{
			// For example, a GetDataAgent for "Cmd" in "CRE_PR_DbCommands" is named
			// "GetDataAgent-CRE_PR_DbCommands:Cmd".
			return string.Format("{0}-{1}:{2}", agentInstance.GetType().Name, strCommandGroup, strCommand);
		}
		#endregion

		#region Agent commands
		/// <summary>
		/// Returns an instance of the Agent that is identified by the specified
		/// Agent Id.
		/// </summary>
		/// <returns>IAgent</returns>
		protected IAgent GetAgent(string agentID)
		{
			return( _factory.GetAgent( agentID ) );
		}
		#endregion
	}
}
