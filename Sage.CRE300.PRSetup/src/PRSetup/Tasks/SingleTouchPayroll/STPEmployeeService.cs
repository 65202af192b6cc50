using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Interop.PRBusinessLayer;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// The employees' single touch payroll figures as of one pay date. Year-to-date amounts cover
    /// the checks dated in the financial year (from 1 July) up to the pay date; the pay run is the
    /// checks dated on the pay date. Each check pay, tax, deduction and fringe counts where the
    /// system file reports it: a special pay as its lump sum or termination payment, an other
    /// allowance under its description, anything else under the category of its STP setting.
    /// A category or special pay type names the total it adds to (Gross, GrossPAYGWithheld, Car,
    /// SuperAnnuationGuarantee, LumpSumB, ...) or ETPTaxWithheld; a special pay type may end in
    /// the payment's ATO type code ("LumpSumA-R", "ETP-O").
    /// </summary>
    public class STPEmployeeService
    {
        #region Constants
        /// <summary>
        /// Item types of the STP settings.
        /// </summary>
        public const short PAY_ITEM = 1, TAX_ITEM = 2, DEDUCTION_ITEM = 3, FRINGE_ITEM = 4;

        /// <summary>
        /// Special pay type of an employment termination payment; its amounts come from the
        /// employee record.
        /// </summary>
        public const string ETP = "ETP";
        #endregion

        #region Private Fields
        private List<PRTCheck> _checks;
        private List<PRTCheckPay> _checkPays;
        private List<PRTCheckTax> _checkTaxes;
        private List<PRTCheckDeduct> _checkDeducts;
        private List<PRTCheckFringe> _checkFringes;
        private Dictionary<(short, string), string> _categories;
        private Dictionary<string, string> _specialPays;
        private Dictionary<string, string> _otherAllowances;
        #endregion

        public STPEmployeeService(RepositoryContainer repositories, IPRFormulaEvaluator payFormula, DateTime payDate)
        {
            Repositories = repositories;
            PayDate = payDate;
        }

        public RepositoryContainer Repositories { get; }
        public DateTime PayDate { get; }

        /// <summary>
        /// The first day of the financial year of the pay date.
        /// </summary>
        public DateTime YearStart => new DateTime(PayDate.Month >= 7 ? PayDate.Year : PayDate.Year - 1, 7, 1);

        /// <summary>
        /// The pay-event record of one employee with the year-to-date totals, the pay run's gross
        /// and PAYG withheld and its pay period; null when the employee is not on file.
        /// </summary>
        public STPPayEventEmployee GetPayEventEmployee(STPPayEvent payEvent, string documentId, string employeeId)
        {
            PRMEmployee employee = Repositories.Employee.GetEmployeeById(employeeId);
            if (employee == null)
            {
                return null;
            }
            Load();

            var record = new STPPayEventEmployee(payEvent, documentId, employee) { Totals = new STPEmployeePayTotals() };
            List<PRTCheck> checks = _checks.Where(c => c.Employee == employeeId).ToList();
            List<PRTCheck> run = checks.Where(c => c.Check_Date.Value.Date == PayDate.Date).ToList();
            // Without a check in the pay run the period is the pay date itself.
            record.PayStartDate = run.Count == 0 ? PayDate.Date : run.Min(c => c.Period_Begin_Date ?? c.Period_End_Date ?? PayDate).Date;
            record.PayEndDate = run.Count == 0 ? PayDate.Date : run.Max(c => c.Period_End_Date ?? PayDate).Date;

            foreach (PRTCheckPay pay in _checkPays.Where(p => p.Employee == employeeId))
                Add(record, CheckOf(checks, pay.Period_End_Date, pay.Check_Sequence), PAY_ITEM, pay.Pay_ID, pay.Amount);
            foreach (PRTCheckTax tax in _checkTaxes.Where(t => t.Employee == employeeId))
                Add(record, CheckOf(checks, tax.Period_End_Date, tax.Check_Sequence), TAX_ITEM, tax.Tax_ID, tax.Amount);
            // Deductions are kept per period end, not per check.
            foreach (PRTCheckDeduct deduct in _checkDeducts.Where(d => d.Employee == employeeId))
                Add(record, CheckOf(checks, deduct.Period_End_Date, null), DEDUCTION_ITEM, deduct.Deduction_ID, deduct.Amount);
            foreach (PRTCheckFringe fringe in _checkFringes.Where(f => f.Employee == employeeId))
                Add(record, CheckOf(checks, fringe.Period_End_Date, fringe.Check_Sequence), FRINGE_ITEM, fringe.Fringe_ID, fringe.Amount);
            return record;
        }

        #region Private Methods
        /// <summary>
        /// Reads the checks of the year to the pay date and the system file's settings once.
        /// </summary>
        private void Load()
        {
            if (_checks != null)
            {
                return;
            }
            _checks = Repositories.Check.GetAll()
                .Where(c => c.Check_Date.HasValue && c.Check_Date.Value.Date >= YearStart && c.Check_Date.Value.Date <= PayDate.Date).ToList();
            _checkPays = Repositories.CheckPay.GetAll().ToList();
            _checkTaxes = Repositories.CheckTax.GetAll().ToList();
            _checkDeducts = Repositories.CheckDeduct.GetAll().ToList();
            _checkFringes = Repositories.CheckFringe.GetAll().ToList();
            _categories = Repositories.Settings.GetAll().ToDictionary(s => (s.Item_Type, s.Item_ID), s => s.STP_Category);
            _specialPays = Repositories.SpecialPaysSettings.GetAll().ToDictionary(s => s.Pay_ID, s => s.Special_Pay_Type);
            _otherAllowances = Repositories.OtherAllowances.GetAll().ToDictionary(a => a.Id, a => a.Description);
        }

        private static PRTCheck CheckOf(List<PRTCheck> checks, DateTime? periodEnd, short? checkSequence)
        {
            return checks.FirstOrDefault(c => c.Period_End_Date == periodEnd && (checkSequence == null || c.Check_Sequence == checkSequence));
        }

        /// <summary>
        /// Counts one amount of a check of the year; an item the settings do not report is left out.
        /// </summary>
        private void Add(STPPayEventEmployee record, PRTCheck check, short itemType, string itemId, double amount)
        {
            if (check == null || amount == 0)
            {
                return;
            }
            STPEmployeeAllowanceTotals allowances = record.Totals.Allowances;
            string category;
            string typeCode = null;
            if (itemType == PAY_ITEM && _specialPays.TryGetValue(itemId, out string specialPayType))
            {
                // "LumpSumA-R": the total it adds to, then the ATO type code of the payment.
                string[] parts = specialPayType.Split('-');
                category = parts[0];
                typeCode = parts.Length > 1 ? parts[1] : null;
            }
            else if (itemType == PAY_ITEM && _otherAllowances.TryGetValue(itemId, out string description))
            {
                int index = allowances.OtherDescription.IndexOf(description);
                if (index < 0)
                {
                    allowances.Other.Add(0);
                    allowances.OtherDescription.Add(description);
                    index = allowances.Other.Count - 1;
                }
                allowances.Other[index] += amount;
                return;
            }
            else if (!_categories.TryGetValue((itemType, itemId), out category) || string.IsNullOrEmpty(category))
            {
                return;
            }

            if (category == ETP)
            {
                record.ETPPaymentTypeString = typeCode;
                return;
            }
            if (typeCode != null)
            {
                // Of the other payments only lump sum A carries a type code.
                record.LumpSumPaymentATypeString = typeCode;
            }
            if (category == nameof(STPPayEventEmployee.ETPTaxWithheld))
            {
                record.ETPTaxWithheld += amount;
                return;
            }
            if (check.Check_Date.Value.Date == PayDate.Date)
            {
                if (category == nameof(STPEmployeePayTotals.Gross))
                    record.TotalGrossPayments += amount;
                else if (category == nameof(STPEmployeePayTotals.GrossPAYGWithheld))
                    record.PAYGTaxWithheld += amount;
            }

            object totals = typeof(STPEmployeePayTotals).GetProperty(category)?.PropertyType == typeof(double) ? (object)record.Totals : allowances;
            PropertyInfo property = totals.GetType().GetProperty(category);
            if (property?.PropertyType != typeof(double))
            {
                throw new InvalidDataException("Item " + itemId + " has the unknown single touch payroll category " + category + ".");
            }
            property.SetValue(totals, (double)property.GetValue(totals) + amount);
        }
        #endregion
    }
}
