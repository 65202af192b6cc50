namespace Sage.CRE300.PRSetup.Tasks.EEO.Model
{
    /// <summary>
    /// Lookup object used to combine all employee information into one object to be processed for the EEO report
    /// </summary>
    public class EmployeeCombined
    {
        /// <summary>
        /// Employee id
        /// </summary>
        public string Employee { get; set; }

        /// <summary>
        /// Ethnic id
        /// </summary>
        public int Ethnic { get; set; }

        /// <summary>
        /// Gender id
        /// </summary>
        public int Gender { get; set; }

        /// <summary>
        /// Race Ethnic Gender string identifier used on the UI and in the CSV file
        /// </summary>
        public string RaceEthnicityGender { get; set; }

        /// <summary>
        /// Standard occupation code
        /// </summary>
        public string StandardOccCode { get; set; }

        /// <summary>
        /// Job category
        /// </summary>
        public int JobCategory { get; set; }

        /// <summary>
        /// Total hours for employee
        /// </summary>
        public double TotalHours { get; set; }

        /// <summary>
        /// Employee salary
        /// </summary>
        public double Salary { get; set; }

        /// <summary>
        /// The employees wage band used in Employee Summary W2 Section
        /// Applies to state of California only and is otherwise not reported.
        /// </summary>
        public int CompensationBand { get; set; }
    }
}
