/*
 * Builds the payroll agents that read, validate and write GL entry settings, GL base accounts and
 * intercompany accounts in the "PRData" data set, each registered under an AgentId. Most commands
 * are composites. Get composites add the data agent first and a metadata event validator after it,
 * while update composites add a metadata validator before the agent that writes. The base-account
 * and intercompany commands go through a file-existence conditional agent keyed on "system" and
 * "PRS". That agent is given a PRS-side command id and a Config-side command id, both defined in
 * this class. Both validator helpers tie the given table to the "PRS_SYSTEM_GL_ENTRY_SETTINGS"
 * source table.
 */
using System;
using System.Collections;

using Sage.AOF;

using Sage.CRE.GeneralLedger.Public;

using Sage.Business.CRE.SetupCentral;
using Sage.Business.Shared;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Agent Factory class for the PRS_GLEntrySettings agent
    /// </summary>
    public class PRS_GLEntrySettingsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region Missing GL Entry Setting Fields Get Commands

        /// <summary>
        /// Factory method for the PRGLEntrySettings_MissingRequiredFields command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("MissingRequiredFields")]
        public IAgent PRGLEntrySettings_MissingRequiredFieldsCommand()
        {
            // Returns a single scalar agent rather than a composite, so no validator is attached
            // to this command.
            return NewGetScalarDataAgent("MissingRequiredFieldsCount", "MissingRequiredFieldsCount");
        }

        #endregion


        #region Payroll GL Entry Setting Settings Get Commands

        /// <summary>
        /// Factory method for the GetPRGLEntrySettings command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRGLEntrySettings")]
        public IAgent PRGLEntrySettings_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRGLEntrySettings");

            // The loader comes first and the event validator second; the update command below
            // reverses this order, validating before writing.
            getCA.AddAgent(NewGetDataAgent("PRGLEntrySettings", "PRGLEntrySettings"));

            getCA.AddAgent(GLEntrySettingsEventValidatorAgent("PRGLEntrySettings"));

            return getCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRGLEntrySettings command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRGLEntrySettings")]
        public IAgent PRGLEntrySettings_UpdateCommand()
        {
            CompositeAgent updateCA = NewComposite("UpdatePRGLEntrySettings");

            // The validator is added before NewUpdateDataAgent, so in this composite validation
            // comes ahead of the write of "PRGLEntrySettings".
            updateCA.AddAgent(GLEntrySettingsUpdateValidatorAgent("PRGLEntrySettings"));

            updateCA.AddAgent(NewUpdateDataAgent("PRGLEntrySettings", "PRGLEntrySettings"));

            return updateCA;
        }

        #endregion


        #region Payroll Base Account Settings Get/Update Commands

        /// <summary>
        /// Factory method for the GetPRGLAccounts command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRGLAccounts")]
        public IAgent PRGLAccounts_GetCommand()
        {
            // No composite here: the conditional agent itself is returned, with
            // "GetPRGLAccounts_FromPRS" and "GetPRGLAccounts_FromConfig" as its two alternatives,
            // both defined below.
            return NewFileExistenceConditionalAgent("system", "PRS",
                "GetPRGLAccounts_FromPRS", "GetPRGLAccounts_FromConfig");
        }

        /// <summary>
        /// Factory method for the UpdatePRGLAccounts command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRGLAccounts")]
        public IAgent PRGLAccounts_UpdateCommand()
        {
            // Mirrors the get command with "UpdatePRGLAccounts_InPRS" and
            // "UpdatePRGLAccounts_InConfig" as the alternatives, so reads and writes of base
            // accounts branch on the same "system"/"PRS" check.
            return NewFileExistenceConditionalAgent("system", "PRS",
                "UpdatePRGLAccounts_InPRS", "UpdatePRGLAccounts_InConfig");
        }

        /// <summary>
        /// Factory method for the GetPRGLAccounts_FromPRS command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRGLAccounts_FromPRS")]
        public IAgent PRGLAccounts_FromPRS_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRGLAccounts_FromPRS");

            // Same shape as GetPRGLEntrySettings but on "PRGLAccounts"; the event validator reuses
            // the shared GL entry settings source table.
            getCA.AddAgent(NewGetDataAgent("PRGLAccounts", "PRGLAccounts"));

            getCA.AddAgent(GLEntrySettingsEventValidatorAgent("PRGLAccounts"));

            return getCA;
        }

        /// <summary>
        /// Factory method for the GetPRGLAccounts_FromConfig command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRGLAccounts_FromConfig")]
        public IAgent PRGLAccounts_FromConfig_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRGLAccounts_FromConfig");

            // Column codes handed to the configuration loader. Four of them (HEARN, HDED, HFRINGE,
            // HACRUL) are the values in PRGLAccountMap, while HDME has no entry there.
            String[] dataTableDataColumns = {
                               "HDME",
                               "HEARN",
                               "HDED",
                               "HFRINGE",
                               "HACRUL" };

            // The loader is given "PRS", "PRS_SYSTEM_GL_ENTRY_SETTINGS" and the five columns
            // above. It fills a table with the same "PRGLAccounts" name as the PRS path, so the
            // event validator below targets it the same way.
            getCA.AddAgent(NewCustomFileConfigLoaderAgent("PRGLAccounts", "PRS",
                "PRS_SYSTEM_GL_ENTRY_SETTINGS", "PRGLAccounts",
                dataTableDataColumns));

            getCA.AddAgent(GLEntrySettingsEventValidatorAgent("PRGLAccounts"));

            return getCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRGLAccounts_InPRS command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRGLAccounts_InPRS")]
        public IAgent PRGLAccounts_InPRS_UpdateCommand()
        {
            CompositeAgent updateCA = NewComposite("UpdatePRGLAccounts_InPRS");

            // Identical to UpdatePRGLEntrySettings except for the table name: validate first, then
            // write "PRGLAccounts".
            updateCA.AddAgent(GLEntrySettingsUpdateValidatorAgent("PRGLAccounts"));

            updateCA.AddAgent(NewUpdateDataAgent("PRGLAccounts", "PRGLAccounts"));

            return updateCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRGLAccounts_InConfig command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRGLAccounts_InConfig")]
        public IAgent PRGLAccounts_InConfig_UpdateCommand()
        {
            CompositeAgent updateCA = NewComposite("UpdatePRGLAccounts_InConfig");

            updateCA.AddAgent(GLEntrySettingsUpdateValidatorAgent("PRGLAccounts"));

            // Unlike the PRS path, this writer is given the ids of the PRS-side get and update
            // commands ("GetPRGLAccounts_FromPRS", "UpdatePRGLAccounts_InPRS"), so renaming either
            // AgentId must be matched here.
            updateCA.AddAgent(NewCustomFileConfigUpdaterAgent("PRGLAccounts", "PRS",
                "PRGLAccounts", "GetPRGLAccounts_FromPRS", "UpdatePRGLAccounts_InPRS"));

            return updateCA;
        }
        #endregion

        #region Payroll ICA Entry Setting Settings Get/Update Commands

        /// <summary>
        /// Factory method for the GetPRIntercompanyAccounts command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRIntercompanyAccounts")]
        public IAgent PRIntercompanyAccounts_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRIntercompanyAccounts");

            // Unlike the update command, this conditional agent is wrapped in a composite and
            // receives a fifth argument, the GL intercompany accounts table name.
            getCA.AddAgent(NewFileExistenceConditionalAgent(
                "system", "PRS",
                "GetPRIntercompanyAccounts_FromPRS",
                "GetPRIntercompanyAccounts_FromConfig",
                GLServiceConstants.IntercompanyAccountsTableName));

            return getCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRIntercompanyAccounts command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRIntercompanyAccounts")]
        public IAgent PRIntercompanyAccounts_UpdateCommand()
        {
            // Returned bare with the four-argument form, the same way as the base-account update
            // command.
            return NewFileExistenceConditionalAgent(
                "system", "PRS",
                "UpdatePRIntercompanyAccounts_InPRS",
                "UpdatePRIntercompanyAccounts_InConfig");
        }

        /// <summary>
        /// Factory method for the GetPRIntercompanyAccounts_FromPRS command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRIntercompanyAccounts_FromPRS")]
        public IAgent PRIntercompanyAccounts_FromPRS_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRIntercompanyAccounts_FromPRS");

            // The PR table is loaded under the same name it is stored in, then validated, and then
            // followed by a read-only step on the GL table.
            getCA.AddAgent(NewGetDataAgent(
                "PRIntercompanyAccounts",
                "PRIntercompanyAccounts"));

            getCA.AddAgent(GLEntrySettingsEventValidatorAgent("PRIntercompanyAccounts"));

            // Marks the GL intercompany payable and receivable base-account columns read-only. It
            // has the same instance name and settings as the second agent in
            // ReadOnlyPRIntercompanyAccounts, and likewise sets no data set working set name.
            ReadOnlyColumnsAgent readOnlyColumnsAgent = new ReadOnlyColumnsAgent();
            readOnlyColumnsAgent.InstanceName =
               "ReadOnlyPRIntercompanyAccountsforGL";

            readOnlyColumnsAgent.DataTableName =
               GLServiceConstants.IntercompanyAccountsTableName;

            readOnlyColumnsAgent.ReadOnlyColumns.Add(
                GLServiceConstants.IntercompanyPayableBaseAccount);

            readOnlyColumnsAgent.ReadOnlyColumns.Add(
                GLServiceConstants.IntercompanyReceivableBaseAccount);

            getCA.AddAgent(readOnlyColumnsAgent);

            return getCA;
        }

        /// <summary>
        /// Factory method for the GetPRIntercompanyAccounts_FromConfig command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRIntercompanyAccounts_FromConfig")]
        public IAgent PRIntercompanyAccounts_FromConfig_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRIntercompanyAccounts_FromConfig");

            // The two PR column codes that the propagate agent below fills from the GL payable and
            // receivable base accounts.
            String[] dataTableDataColumns = {
                               "HDUETO",
                               "HDFROM"
                               };


            getCA.AddAgent(NewCustomFileConfigLoaderAgent(
                "PRIntercompanyAccounts",
                "PRS",
                "PRS_SYSTEM_GL_ENTRY_SETTINGS",
                "PRIntercompanyAccounts",
                dataTableDataColumns));


            getCA.AddAgent(GLEntrySettingsEventValidatorAgent("PRIntercompanyAccounts"));



            // Keys are GL intercompany column names and values are PR column codes: the payable
            // base account maps to HDUETO and the receivable base account maps to HDFROM.
            System.Collections.Hashtable columnMap = new System.Collections.Hashtable();

            columnMap[GLServiceConstants.IntercompanyPayableBaseAccount] =
            "HDUETO";

            columnMap[GLServiceConstants.IntercompanyReceivableBaseAccount] =
            "HDFROM";

            // Added last, after loading and validation, with the GL intercompany table as source
            // and "PRIntercompanyAccounts" in the "PRData" working set as destination, using the
            // map above.
            TableColumnFieldPropagateAgent propAgent = new TableColumnFieldPropagateAgent();
            
            propAgent.SourceDataTableName = 
                GLServiceConstants.IntercompanyAccountsTableName;

            propAgent.DestinationDataSetWorkingSetName =
                "PRData";

            propAgent.DestinationDataTableName = "PRIntercompanyAccounts";
            
            propAgent.ColumnMappingTable = columnMap;

            getCA.AddAgent(propAgent);

            return getCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRIntercompanyAccounts_InPRS command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRIntercompanyAccounts_InPRS")]
        public IAgent PRIntercompanyAccounts_InPRS_UpdateCommand()
        {
            CompositeAgent updateCA =
            NewComposite("UpdatePRIntercompanyAccounts_InPRS");

            updateCA.AddAgent(
                GLEntrySettingsUpdateValidatorAgent("PRIntercompanyAccounts"));

            updateCA.AddAgent(
                NewUpdateDataAgent("PRIntercompanyAccounts", "PRIntercompanyAccounts"));

            return updateCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRIntercompanyAccounts_InConfig command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRIntercompanyAccounts_InConfig")]
        public IAgent PRIntercompanyAccounts_InConfig_UpdateCommand()
        {
            CompositeAgent updateCA =
            NewComposite("UpdatePRIntercompanyAccounts_InConfig");

            updateCA.AddAgent(
                GLEntrySettingsUpdateValidatorAgent("PRIntercompanyAccounts"));

            // As with base accounts, the config writer is handed the ids of the PRS-side
            // intercompany get and update commands.
            updateCA.AddAgent(
                NewCustomFileConfigUpdaterAgent("PRIntercompanyAccounts",
                "PRS",
                "PRIntercompanyAccounts",
                "GetPRIntercompanyAccounts_FromPRS",
                "UpdatePRIntercompanyAccounts_InPRS"));

            return updateCA;
        }

        /// <summary>
        /// This is the read only agent for IC Headers
        /// </summary>
        /// <returns></returns>
        [AgentId("ReadOnlyPRIntercompanyAccounts")]
        public IAgent Internal_PRIntercompanyAccounts_ReadOnlyIntercompanyCommand()
        {
            CompositeAgent agent = NewComposite("ReadOnlyPRIntercompanyAccounts");

            // The first agent makes HDUETO and HDFROM read-only on the PR side, in the "PRData"
            // working set.
            ReadOnlyColumnsAgent readOnlyColumnsAgent = new ReadOnlyColumnsAgent();

            readOnlyColumnsAgent.InstanceName = "ReadOnlyPRIntercompanyAccounts";
            readOnlyColumnsAgent.DataSetWorkingSetName = "PRData";
            readOnlyColumnsAgent.DataTableName =
                "PRIntercompanyAccounts";
            readOnlyColumnsAgent.ReadOnlyColumns.Add(
                "HDUETO");
            readOnlyColumnsAgent.ReadOnlyColumns.Add(
                "HDFROM");

            agent.AddAgent(readOnlyColumnsAgent);

            // The variable is reused for a second, separate instance; the first one was already
            // added to the composite, so this reassignment leaves it in place.
            readOnlyColumnsAgent = new ReadOnlyColumnsAgent();

            readOnlyColumnsAgent.InstanceName =
                "ReadOnlyPRIntercompanyAccountsforGL";

            readOnlyColumnsAgent.DataTableName =
                GLServiceConstants.IntercompanyAccountsTableName;

            readOnlyColumnsAgent.ReadOnlyColumns.Add(
                GLServiceConstants.IntercompanyPayableBaseAccount);

            readOnlyColumnsAgent.ReadOnlyColumns.Add(
                GLServiceConstants.IntercompanyReceivableBaseAccount);

            agent.AddAgent(readOnlyColumnsAgent);

            return agent;
        }
        #endregion

        #region Header Prefill Agent for Payroll GL Entry Settings

        /// <summary>
        /// This get command performs a double sided agent on the form to fill in 
        /// defaults for a new payroll company that comes from CC.
        /// </summary>
        /// <returns>IAgent</returns>
        [AgentId("PrefillPRGLAccountsFromConfiguration")]
        public IAgent PrefillPRGLAccountsFromConfiguration()
        {
            // Returns a single agent, not a composite. It works on "PRGLAccounts" in "PRData"
            // through the "DefaultAccounts" view and also names the GL full accounts table.
            PrefillHeaderBaseAccountsAgent agent = new PrefillHeaderBaseAccountsAgent();

            // Each read of PRGLAccountMap builds a new Hashtable, so this agent gets its own
            // instance.
            agent.DataMapper = PRGLAccountMap;
            agent.DataSetName = "PRData";
            agent.DataTableName = "PRGLAccounts";
            agent.DataViewName = "DefaultAccounts";
            agent.GLFullAccountsDataTableName = GLServiceConstants.AccountsTableName;
            return agent;
        }

        /// <summary>
        /// Maps four payroll default-account names to the PR column codes that
        /// GetPRGLAccounts_FromConfig loads; HDME has no entry. The map is rebuilt on every access.
        /// </summary>
        private Hashtable PRGLAccountMap
        {
            get
            {
                Hashtable retVal = new Hashtable();

                retVal["PRAccrualExpenses"] =
                    "HACRUL";

                retVal["PRBurdenExpense"] =
                    "HFRINGE";

                retVal["PRDeductTaxFringeLiability"] =
                    "HDED";

                retVal["PREarningsExpense"] =
                    "HEARN";

                return retVal;
            }
        }

        #endregion

        #region Payroll GL Entry Setting Event Validator and Update Agents

        /// <summary>
        /// Static and stateless: each call returns a new event validator bound to the given table
        /// in "PRData" and checked against "PRS_SYSTEM_GL_ENTRY_SETTINGS". Every get command here
        /// that loads a table uses it.
        /// </summary>
        private static IAgent GLEntrySettingsEventValidatorAgent(String sTableName)
        {
            MetaDataTableEventValidatorAgent agent = new MetaDataTableEventValidatorAgent();
            agent.DataSetName = "PRData";
            agent.DataTableName = sTableName;
            agent.SourceTableName = "PRS_SYSTEM_GL_ENTRY_SETTINGS";
            return agent;
        }

        /// <summary>
        /// Counterpart used by every update composite here, always added ahead of the write. It
        /// uses the same data set and source table but is a MetaDataTableValidatorAgent.
        /// </summary>
        private static IAgent GLEntrySettingsUpdateValidatorAgent(String sTableName)
        {
            MetaDataTableValidatorAgent agent = new MetaDataTableValidatorAgent();
            agent.DataSetName = "PRData";
            agent.DataTableName = sTableName;
            agent.SourceTableName = "PRS_SYSTEM_GL_ENTRY_SETTINGS";
            return agent;
        }
        #endregion
    }
}
