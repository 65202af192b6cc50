/*
 * Reads the employer's federal EIN for EEO reporting from a statically assigned repository, which
 * must be set before GetFein is called.
 */
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.CRE300.PRSetup.Tasks.EEO.DataAccess
{
    public class EmployerData
    {
        #region Public Members
        public static PRMFederalEmployerIdRepository EmployerRepo { get; set; }
        public static PRSPayRepository PaymentTypesRepo { get; set; }
        public static List<string> ExcludedPaymentTypeIds { get; set; }
        #endregion

        #region Public Methods
        public static string GetFein()
        {
            try
            {
                // Only the first record returned is used. With no records, FirstOrDefault yields
                // null and the member access throws, which the catch reports in the same logged
                // way as a repository failure.
                return EmployerRepo.GetAll().FirstOrDefault().Employer_Federal_ID_1;
            }
            catch (Exception e)
            {
                Exception ex = new Exception(string.Format(Resources.Eeo_ErrorDataLoad, "the Federal EIN from the Employer repository.") + " " + e.Message);
                LogFactory.Write(LogTypes.Error, "EmployerData", "GetFein", ex.Message, 0);
                throw ex;
            }
        }
        #endregion
    }
}
