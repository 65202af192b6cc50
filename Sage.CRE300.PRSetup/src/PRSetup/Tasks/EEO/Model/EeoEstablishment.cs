using System;
using System.Collections.Generic;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Model
{
    /// <summary>
    /// Object representing an establishment.
    /// </summary>
    public class EeoEstablishment
    {
        /// <summary>
        /// Status code for this EIS.
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// Establishment number (also called unit number).
        /// </summary>
        public string UnitNumber { get; set; }

        /// <summary>
        /// Name of this establishment (also called unit name).
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// Address for this EIS (also called unit address).
        /// </summary>
        public string UnitAddress { get; set; }

        /// <summary>
        /// Address 2 for this EIS (also called unit address 2).
        /// </summary>
        public string UnitAddress2 { get; set; }

        /// <summary>
        /// City for this EIS.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// State for this EIS.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Zip code for this EIS.
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// County name for this EIS.
        /// </summary>
        public string CountyName { get; set; }

        private string _fein;
        /// <summary>
        /// The federal employer identification number for this EIS.
        /// </summary>
        public string Fein
        {
            get
            {
                // An empty or null FEIN is filled from EeoTaskHelper on first read and cached, so
                // Fein never returns empty unless that helper does. Merged establishments compare
                // on this value.
                if (String.IsNullOrEmpty(_fein))
                {
                    _fein = EeoTaskHelper.GetFein();
                }
                return _fein;
            }
            set
            {
                _fein = value;
            }
        }

        /// <summary>
        /// The NAICS code for this EIS.
        /// </summary>
        public int NaicsCode { get; set; }

        /// <summary>
        /// Answer for Question B2C for this EIS.
        /// </summary>
        public int QuestionB2C { get; set; }

        /// <summary>
        /// Answer for Question D2 for this EIS.
        /// </summary>
        public int QuestionD2 { get; set; }

        /// <summary>
        /// List of <see cref="EeoEmployeeSummary"/> representing the employee summary grid records for this EIS.
        /// </summary>
        public List<EeoEmployeeSummary> EmployeeSummaries { get; set; }

        /// <summary>
        /// Getter: Overriden method that is used to set the data on the confirmation page for header info
        /// </summary>
        public override string ToString()
        {
            // Used for display only; it omits FEIN and the question answers and is not part of the
            // CSV output.
            return string.Format("Status Code: {0}{1}", StatusCode, Environment.NewLine) +
                "Establishment No: " + UnitNumber + Environment.NewLine +
                "Establishment Name: " + UnitName + Environment.NewLine +
                "Address: " + UnitAddress + Environment.NewLine +
                "Address 2: " + UnitAddress2 + Environment.NewLine +
                "City: " + City + Environment.NewLine +
                "State: " + State + Environment.NewLine +
                "Zip: " + ZipCode + Environment.NewLine +
                "County: " + CountyName + Environment.NewLine +
                string.Format("NAICS: {0}", NaicsCode);
        }
    }
}
