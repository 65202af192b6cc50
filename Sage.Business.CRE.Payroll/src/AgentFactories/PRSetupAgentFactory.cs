/*
 * Assembles larger payroll pipelines by reusing agents from the employee detail factories. One
 * command builds empty pay, deduction, fringe and state tables in dataset PREmployeeDetailsData,
 * fills them, and only then attaches their validators. The time-worked get loads state and tax
 * rows through the locked reads. The update logs state changes, saves both tables inside one
 * transaction wrapper, releases the locks and writes the log.
 */
using System.ComponentModel;
using Sage.AOF;
using Sage.AOF.AgentInterfaces;
using Sage.Business.CRE.ElectronicFundsTransfer.Agents;
using Sage.Business.CRE.Payroll.Agents;
using Sage.Business.Shared;
using Sage.Business.Shared.Agents;
using Sage.CRE.Payroll.Public;
using Sage.Logging;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Most commands here compose agents from other factories, either through their internal static
    /// builders or through GetAgent by id.
    /// </summary>
    public class PRSetupAgentFactory : PRBaseAgentFactory
    {
        #region Constructor

        public PRSetupAgentFactory()
        {

        }

        #endregion

        [AgentId(PRServiceConstants.PRGetEmployeeDetailsDataFromPRData)]
        [Description("Gets employee details data from an existing Payroll dataset")]
        public IAgent PRGetEmployeeDetailsDataFromPRData()
        {
            CompositeAgent prGetEmployeeDetailsTableAgentsComposite =
                NewComposite(PRServiceConstants.PRGetEmployeeDetailsDataFromPRData);

            // Add agents that create empty detail lists for various employee detail maintenance (but no validation for adding or updating items)

            prGetEmployeeDetailsTableAgentsComposite.AddAgent(PRM_EmployeePaysAgentFactory.GetEmptyPREmployeePaysTable_NoValidation("PREmployeeDetailsData"));
            // All four empty tables go into PREmployeeDetailsData rather than PRData, so the
            // validators added later must be given the same dataset name.
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(PRM_EmployeeDeductionsAgentFactory.GetEmptyPREmployeeDeductionsTable_NoValidation("PREmployeeDetailsData"));
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(PRM_EmployeeFringeAgentFactory.GetEmptyPREmployeeFringesTable_NoValidation("PREmployeeDetailsData"));
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(PRM_EmployeeStateAgentFactory.GetEmptyPREmployeeStatesTable_NoValidation("PREmployeeDetailsData"));

            // Add agent which populates above employee detail lists
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(
                new PRSetupEmployeeDetailsManagementAgent());

            // Now add validation agents so any updates to the list will be validated.
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(
                PRM_EmployeePaysAgentFactory.PREmployeePaysEventValidationAgent("PREmployeeDetailsData"));
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(
                PRM_EmployeeDeductionsAgentFactory.PREmployeeDeductionsEventValidationAgent("PREmployeeDetailsData"));
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(
                PRM_EmployeeFringeAgentFactory.PREmployeeFringesEventValidationAgent("PREmployeeDetailsData"));
            // The state validator bound to this dataset includes the uniqueness check on EMPID2
            // and E2WORK2 and a PREmployeeStateManagementAgent, so both act on the detail tables.
            prGetEmployeeDetailsTableAgentsComposite.AddAgent(
                PRM_EmployeeStateAgentFactory.PREmployeeStatesEventValidationAgent("PREmployeeDetailsData"));

            return prGetEmployeeDetailsTableAgentsComposite;
        }

        [AgentId(PRServiceConstants.PRGetEmployeeStatesAndTaxesForEnteringTimeWorked)]
        [Description("Retrieves Employee states and Employee Tax records for entering time worked.  Adds an agent to synchronize entries made on the states record to the SUI tax record (US only).")]
        public IAgent PRGetEmployeeStatesAndTaxesForEnteringTimeWorked()
        {
            CompositeAgent compositeAgent = NewComposite(
                PRServiceConstants.PRGetEmployeeStatesAndTaxesForEnteringTimeWorked);

            // Added first so DefaultConnectionKey is set to TimeWorkedConnection ahead of the
            // state and tax gets; the update command sets the same key and value.
            WorkingSetManipulatorAgent wsManipulatorAgent = new WorkingSetManipulatorAgent();
            wsManipulatorAgent.SetWorkingSetValueOnActivate(
                "DefaultConnectionKey",
                "TimeWorkedConnection");
            compositeAgent.AddAgent(wsManipulatorAgent);

            // The state get reads through GetEmployeeStatesWithEmployeeInfo_LOCK and the tax get
            // is the locked variant; the unlock composite at the end of the update command
            // releases state and tax locks.
            compositeAgent.AddAgent(GetAgent(PRServiceConstants.GetAllEmployeeStatesWithAdditionalEmployeeData));
            compositeAgent.AddAgent(GetAgent(PRServiceConstants.GetAllEmployeeTax_Locked));
            // Comes after both gets, so both tables are loaded before synchronization.
            compositeAgent.AddAgent(new PREmployeeTimeWorkedSynchronizationAgent());

            return compositeAgent;
        }

        [AgentId(PRServiceConstants.PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked)]
        [Description("Updates Employee states and Employee Tax records after enterint time worked.")]
        public IAgent PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked()
        {
            CompositeAgent compositeAgent = NewComposite(
                PRServiceConstants.PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked);

            FormattingService formattingService = new FormattingService();

            WorkingSetManipulatorAgent wsManipulatorAgent = new WorkingSetManipulatorAgent();
            wsManipulatorAgent.SetWorkingSetValueOnActivate(
                "DefaultConnectionKey",
                "TimeWorkedConnection");
            compositeAgent.AddAgent(wsManipulatorAgent);

            // The change log builder sits before the transaction wrapper and watches only
            // PREmployeeStates in PRData, not the tax table.
            TableChangeLogBuilderAgent tableChangeLogBuilderAgent = new TableChangeLogBuilderAgent(
                "Time worked log builder");
            tableChangeLogBuilderAgent.DataSetName = "PRData";
            tableChangeLogBuilderAgent.DataTableName = "PREmployeeStates";
            // Log rows are labelled by EMPID2 and E2WORK2, the same pair the state validator
            // treats as the unique key.
            tableChangeLogBuilderAgent.RowHeadingColumns.Add("EMPID2");
            tableChangeLogBuilderAgent.RowHeadingColumns.Add("E2WORK2");
            tableChangeLogBuilderAgent.Columns.Add("E2QREGH");
            tableChangeLogBuilderAgent.Columns.Add("E2QOTH");
            tableChangeLogBuilderAgent.Columns.Add("E2QDAYS");
            tableChangeLogBuilderAgent.Columns.Add("E2QWKS");
            tableChangeLogBuilderAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_STATE";            
            tableChangeLogBuilderAgent.Description = formattingService.ReplaceDescriptions(
                "[28I] [53] time worked totals");
            // These return names are the working-set keys the log writer reads back below through
            // the builder's properties, so a rename here carries over.
            tableChangeLogBuilderAgent.ReturnParamName = "TimeWorkedChangeLog";
            tableChangeLogBuilderAgent.ReturnParamNameDetail = "TimeWorkedLogDetail";
            tableChangeLogBuilderAgent.ReturnParamNameDetailStyleSheetId
                = "TimeWorkedLogDetailStyleSheetId";
            
            compositeAgent.AddAgent(tableChangeLogBuilderAgent);

            // The state and tax updates run inside this wrapper under DEFAULT_TRANSACTION_NAME,
            // and each validates its table before writing.
            Sage.Data.AOF.CompositeTranWrapperAgent updateWrapper = new Sage.Data.AOF.CompositeTranWrapperAgent();
            compositeAgent.AddAgent(updateWrapper);
            updateWrapper.InstanceName = "PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorkedTransactionWrapper";
            updateWrapper.TransactionName = PRBaseAgentFactory.DEFAULT_TRANSACTION_NAME;
            // Resolves to the state factory's update composite:
            // PREmployeeStatesUpdateValidationAgent followed by the PREmployeeStates update agent
            // on PRData.
            updateWrapper.AddAgent(GetAgent(PRServiceConstants.UpdateEmployeeStates));
            updateWrapper.AddAgent(GetAgent(PRServiceConstants.UpdateEmployeeTax));

            // Built by calling the method directly instead of GetAgent, and placed after the
            // wrapper, so locks are held until both updates have run.
            compositeAgent.AddAgent(PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked());

            // Runs last, reading the log and its detail by the builder's keys and recording them
            // as PayrollTimeEntryChanged at Info severity.
            SolvinorLogWriterAgent writeLog = new SolvinorLogWriterAgent("Time worked log writer");
            writeLog.LogWorkingSetKey          = tableChangeLogBuilderAgent.ReturnParamName;
            writeLog.LogDetailWorkingSetKey    = tableChangeLogBuilderAgent.ReturnParamNameDetail;
            writeLog.LogDetailStyleSheetWorkingSetKey = tableChangeLogBuilderAgent.ReturnParamNameDetailStyleSheetId;
            writeLog.LogType        = LogType.PayrollTimeEntryChanged;
            writeLog.LogSeverity    = LogSeverity.Info;
            compositeAgent.AddAgent(writeLog);
            
            return compositeAgent;
        }

        [AgentId(PRServiceConstants.PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked)]
        [Description("Updates Employee states and Employee Tax records after entering time worked.")]
        public IAgent PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked()
        {
            CompositeAgent compositeAgent = NewComposite(
                PRServiceConstants.PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked);

            // Three unlocks are fetched by id: the employee unlock by the literal
            // UnlockPREmployee, then the state and tax unlocks by PRServiceConstants ids.
            compositeAgent.AddAgent(GetAgent("UnlockPREmployee"));
            compositeAgent.AddAgent(GetAgent(PRServiceConstants.UnlockPREmployeeStates));
            compositeAgent.AddAgent(GetAgent(PRServiceConstants.UnlockPREmployeeTax));

            return compositeAgent;
        }

    }
}
