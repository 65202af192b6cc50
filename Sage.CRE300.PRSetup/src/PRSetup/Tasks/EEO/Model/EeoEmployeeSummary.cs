namespace Sage.CRE300.PRSetup.Tasks.EEO.Model
{
    /// <summary>
    /// Object representing the data for each row on the EEO summary grid.
    /// </summary>
    public class EeoEmployeeSummary
    {
        /// <summary>
        /// The job category for this summary of employee(s).
        /// </summary>
        public int JobCategory { get; set; }

        /// <summary>
        /// The race, ethnicity, and gender combination (ie bmale) of this summary of employee(s).
        /// </summary>
        public string RaceEthnicityGender { get; set; }

        /// <summary>
        /// The annual salary for this summary of employee(s)
        /// </summary>
        public int AnnualSalary { get; set; }

        /// <summary>
        /// The number of employees in this summary of employee(s).
        /// </summary>
        public long TotalEmployees { get; set; }

        /// <summary>
        /// The number of hours in this summary of employee(s).
        /// </summary>
        public int TotalHours { get; set; }
    }
}
