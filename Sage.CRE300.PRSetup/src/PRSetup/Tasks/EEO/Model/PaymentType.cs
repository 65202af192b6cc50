using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using System;
using System.Collections.Generic;
using Sage.CRE300.AccountingCore.Entities;
using System.Linq;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Model
{
    /// <summary>
    /// Object used to hold the pay code for the business to determine a no-payroll business.
    /// </summary>
    public class PaymentType
    {
        /// <summary>
        /// Value for pay code identifier
        /// </summary>
        public string PayId { get; set; }

        /// <summary>
        /// Display name of pay code
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Called from the option method and returns a list of payment types for use with
        /// not having to use a time card to qualify a no payroll business.
        /// </summary>
        /// <returns>List of payment types</returns>
        public static List<PaymentType> GetPaymentTypes()
        {
            var paymentTypes = new List<PaymentType>();

            // Any load failure is logged with context and rethrown unchanged, so callers still see
            // the original exception.
            try
            {
                var payTypes = EmployerData.PaymentTypesRepo.GetAll();

                // Each item is cast to PRSPay, so any other element type in the repository result
                // throws here and is logged below.
                foreach (PRSPay ptype in payTypes)
                {
                    paymentTypes.Add(new PaymentType()
                    {
                        PayId = ptype.Pay_ID,
                        Description = ptype.Description
                    });
                }

                return paymentTypes;
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.Eeo_ErrorDataLoad, " Payment Types");
                LogFactory.Write(LogTypes.Error, "PaymentType", "GetPaymentTypes", $"{msg}: {ex.ToString()}");
                throw;
            }
        }
    }
}
