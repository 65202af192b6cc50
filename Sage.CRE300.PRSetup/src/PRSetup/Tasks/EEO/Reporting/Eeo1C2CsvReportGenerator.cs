using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Reporting
{
    /// <summary>
    /// Writes one flat CSV row per employee summary, each row repeating the report-level and
    /// establishment-level columns, so the column order comes from reflection over the three model
    /// types.
    /// </summary>
    public class Eeo1C2CsvReportGenerator : IReportGenerator
    {
        /// <summary>
        /// Generates the report per EEO specifications by first processing through the object then apply the data to generate the CSV file.
        /// If the file already exists, it will give you the option to delete the current file to overwrite it or it will append
        /// to the data but making sure only one employee/employer record will exist for summaries.
        /// </summary>
        /// <param name="eeo">EEO object</param>
        /// <param name="saveToPath">Path to save file</param>
        public void GenerateReport(Eeo eeo, string saveToPath, ReportExistsOptions fileExistsOption = ReportExistsOptions.AppendAmend)
        {
            try
            {
                if (File.Exists(saveToPath))
                {
                    if (fileExistsOption == ReportExistsOptions.Overwrite)
                    {
                        File.Delete(saveToPath);
                    }
                    else
                    {
                        // Merging happens before CompileData so the previous rows are folded into
                        // the object and the whole file is rewritten from it, rather than lines
                        // being appended.
                        CombineDataFromPreviousReport(eeo, saveToPath);
                    }
                }

                var exportData = CompileData(eeo);

                OutputData(saveToPath, exportData);
            }
            catch (IOException ex)
            {
                // The file-in-use case is recognised by its error code (sharing violation, 32), which
                // does not change with the framework's language.
                if ((ex.HResult & 0xFFFF) == 32)
                {
                    var errorMessage = Resources.Eeo_ErrorReportFileAccessDenied;
                    LogFactory.Write(LogTypes.Error, "Eeo1C2CsvReportGenerator", "GenerateReport", Resources.Eeo_ErrorReportFileAccessDenied);
                    throw new Exception(errorMessage);
                }

                LogFactory.Write(LogTypes.Error, "Eeo1C2CsvReportGenerator", "GenerateReport", ex.ToString());
                throw new Exception(Resources.Eeo_ErrorReportGeneration, ex);
            }
            catch (Exception ex)
            {
                LogFactory.Write(LogTypes.Error, "Eeo1C2CsvReportGenerator", "GenerateReport", ex.ToString());
                throw new Exception(Resources.Eeo_ErrorReportGeneration, ex);
            }
        }

        /// <summary>
        /// Saves the converted EEO object data to the file.
        /// </summary>
        /// <param name="saveToPath">Path and name of report</param>
        /// <param name="exportData">Data to save</param>
        private void OutputData(string saveToPath, string exportData)
        {
            // StreamWriter on a path creates or truncates the file, so the output always replaces
            // the whole file.
            using (var writer = new StreamWriter(saveToPath))
            {
                writer.Write(exportData);
            }
        }

        /// <summary>
        /// Takes the incoming object and deconstructs it into row format for the record.
        /// </summary>
        /// <param name="eeo">Eeo object</param>
        /// <returns>string</returns>
        private string CompileData(Eeo eeo)
        {
            var sb = new StringBuilder();

            GetHeader(sb);
            GetRecords(eeo, sb);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the header based on the object property names and data.
        /// </summary>
        /// <param name="sb">StringBuilder to hold header titles</param>
        private void GetHeader(StringBuilder sb)
        {
            if (sb == null) { sb = new StringBuilder(); }

            GetObjectHeader(typeof(Eeo), sb);
            GetObjectHeader(typeof(EeoEstablishment), sb);
            GetObjectHeader(typeof(EeoEmployeeSummary), sb);

            // start data after new line
            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// Loops through the properties of the object and adds the property name to the row value.
        /// This is used for the header as well as generating the grids.
        /// </summary>
        /// <param name="objectType">Object to get properties from</param>
        /// <param name="sb">StringBuilder object to append info to</param>
        private void GetObjectHeader(Type objectType, StringBuilder sb)
        {
            foreach (var property in objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (ExcludedProperties().Contains(property.Name.ToLower())) continue;

                // Because sb is shared across all three types, only the very first header column
                // skips the separator, giving one continuous header row.
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                sb.Append("\"" + property.Name.ToUpper() + "\"");
            }
        }

        /// <summary>
        /// Loops through the provided EEO object and creates the respective records to save.
        /// </summary>
        /// <param name="eeo">Eeo object</param>
        /// <param name="sb">StringBuilder to hold the data records</param>
        private void GetRecords(Eeo eeo, StringBuilder sb)
        {
            // EEO Object Level Records
            var eeoSb = new StringBuilder();
            foreach (var property in typeof(Eeo).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (ExcludedProperties().Contains(property.Name.ToLower())) continue;

                GetPropertyValue(eeo, property, eeoSb);
            }
            // The trailing comma joins this block to the establishment columns;
            // GetEstablishmentRecord adds its own for the summary columns, because each block
            // starts with an empty StringBuilder and writes no leading separator.
            eeoSb.Append(",");

            // Establishment and Employee Summary Records
            foreach (var establishment in eeo.Establishments.OrderBy(s => s.StatusCode).ThenBy(un => un.UnitNumber))
            {
                // Rows sort by job category, then salary, then race/ethnicity/gender, within
                // establishments sorted by status code and unit number, so merged and fresh data
                // come out in one stable order.
                foreach (var summary in establishment.EmployeeSummaries.OrderBy(jc => jc.JobCategory)
                    .ThenBy(c => c.AnnualSalary).ThenBy(rg => rg.RaceEthnicityGender))
                {
                    sb.AppendLine(eeoSb + GetEstablishmentRecord(establishment) + GetEmployeesRecord(summary));
                }
            }
        }

        /// <summary>
        /// Generates the row of data for the establishment level object.
        /// </summary>
        /// <param name="establishment">EeoEstablishment object</param>
        /// <returns>string</returns>
        private string GetEstablishmentRecord(EeoEstablishment establishment)
        {
            var sb = new StringBuilder();

            foreach (var property in typeof(EeoEstablishment).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (ExcludedProperties().Contains(property.Name.ToLower())) continue;

                GetPropertyValue(establishment, property, sb);
            }
            sb.Append(",");

            return sb.ToString();
        }

        /// <summary>
        /// Generates the row of data for the employee summary object.
        /// </summary>
        /// <param name="employees">EeoEmployeeSummary object</param>
        /// <returns>string</returns>
        private string GetEmployeesRecord(EeoEmployeeSummary employees)
        {
            var sb = new StringBuilder();

            foreach (var property in typeof(EeoEmployeeSummary).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (ExcludedProperties().Contains(property.Name.ToLower())) continue;

                GetPropertyValue(employees, property, sb);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Loops the properties of an object and gets the respective value to use in the record row.
        /// </summary>
        /// <param name="instance">Object instance</param>
        /// <param name="property">Property of the object</param>
        /// <param name="sb">StringBuilder to hold data values</param>
        private void GetPropertyValue(object instance, PropertyInfo property, StringBuilder sb)
        {
            var qualifier = false;

            try
            {
                var value = property.GetValue(instance);

                // used to provide the quotes around string data values
                var stringValue = (value == null) ? "" : value.ToString();
                // ZipCode is left unquoted, so it is read back without RemoveQuotes in
                // BuildEstablishmentRecordFromReportLine; both sides must change together.
                if (property.PropertyType == typeof(string) && property.Name != "ZipCode")
                {
                    qualifier = true;
                }

                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                // Commas inside values become spaces so the unquoted split on read-back stays
                // aligned. For example "Suite 4, Floor 2" is written as "Suite 4  Floor 2".
                sb.Append((qualifier ? "\"" : "") + stringValue.Replace(",", " ") + (qualifier ? "\"" : ""));
            }
            catch (Exception ex)
            {
                // A failing property is logged and skipped without writing a separator, so that
                // row ends up with one column fewer than the header.
                LogFactory.Write(LogTypes.Error, "Eeo1C2CsvReportGenerator", "GetPropertyValue", "Error accessing property " + property.Name + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Used the provide a list of properties to exclude from the CSV file since the report is a flat file.
        /// </summary>
        /// <returns>List of properties by name not to include in data.</returns>
        private List<string> ExcludedProperties()
        {
            var excludedProperties = new List<string>()
            {
                "employeesummaries",
                "establishments"
            };

            return excludedProperties;
        }

        #region Amend Logic
        /// <summary>
        /// Determines which values to update when amending a report already generated instead of simply overwriting the file.
        /// </summary>
        /// <param name="eeo">Eeo object</param>
        /// <param name="reportPath">Report file path</param>
        private void CombineDataFromPreviousReport(Eeo eeo, string reportPath)
        {
            using (var sr = new StreamReader(reportPath))
            {
                // skip header as the object builds the new report header
                sr.ReadLine();

                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    var previousEstablishment = BuildEstablishmentRecordFromReportLine(line);

                    // only one record due to the grid data being stored EISs in EEO1
                    var previousEmployeeSummary = previousEstablishment.EmployeeSummaries.First();

                    //  check if the establishment FEIN and unit number exist for this EEO
                    var currentEstablishment = eeo.Establishments
                        .Where(f => f.Fein == previousEstablishment.Fein
                               && f.UnitNumber == previousEstablishment.UnitNumber)
                        .FirstOrDefault();

                    if (currentEstablishment == null)
                    {
                        eeo.Establishments.Add(previousEstablishment);
                        continue;
                    }

                    UpdateExistingEstablishmentData(currentEstablishment, previousEmployeeSummary);
                }
            }
        }

        /// <summary>
        /// Method to update the employee summary grid data on the establishment object.
        /// </summary>
        /// <param name="currentEstablishment">EeoEstablishment being added</param>
        /// <param name="previousEmployeeSummary">Previous EeoEmployeeSummary to add</param>
        private void UpdateExistingEstablishmentData(EeoEstablishment currentEstablishment, EeoEmployeeSummary previousEmployeeSummary)
        {
            // Check if the salary and job category exist, update counts if equal and not add a new line to add salary and counts
            var currentEmployeeSummary = currentEstablishment.EmployeeSummaries
                .Where(e => e.AnnualSalary == previousEmployeeSummary.AnnualSalary
                    && e.JobCategory == previousEmployeeSummary.JobCategory
                    && e.RaceEthnicityGender == previousEmployeeSummary.RaceEthnicityGender)
                .FirstOrDefault();

            if (currentEmployeeSummary == null)
            {
                currentEstablishment.EmployeeSummaries.Add(previousEmployeeSummary);
                return;
            }

            // Counts are summed, so merging the same data twice doubles employees and hours.
            currentEmployeeSummary.TotalEmployees += previousEmployeeSummary.TotalEmployees;
            currentEmployeeSummary.TotalHours += previousEmployeeSummary.TotalHours;
        }

        /// <summary>
        /// Builds the establishment record object from a data line of the report
        /// </summary>
        /// <param name="line">Data line of report</param>
        /// <returns>EeoEstablishment object</returns>
        private EeoEstablishment BuildEstablishmentRecordFromReportLine(string line)
        {
            // Column positions assume the header order Eeo, EeoEstablishment, EeoEmployeeSummary
            // as declared: index 0 is UserId, 1 to 13 the establishment fields, 14 to 18 the
            // summary fields. Reordering or adding a public property shifts every index here.
            var values = line.Split(',');

            var establishment = new EeoEstablishment()
            {
                City = RemoveQuotes(values[6]),
                CountyName = RemoveQuotes(values[9]),
                Fein = RemoveQuotes(values[10]),
                NaicsCode = Convert.ToInt32(values[11]),
                QuestionB2C = Convert.ToInt32(values[12]),
                QuestionD2 = Convert.ToInt32(values[13]),
                State = RemoveQuotes(values[7]),
                StatusCode = Convert.ToInt32(values[1]),
                UnitAddress = RemoveQuotes(values[4]),
                UnitAddress2 = RemoveQuotes(values[5]),
                UnitName = RemoveQuotes(values[3]),
                UnitNumber = RemoveQuotes(values[2]),
                ZipCode = values[8]
            };

            var employeeSummary = new List<EeoEmployeeSummary>();
            employeeSummary.Add(new EeoEmployeeSummary
            {
                AnnualSalary = Convert.ToInt32(values[16]),
                JobCategory = Convert.ToInt32(values[14]),
                RaceEthnicityGender = RemoveQuotes(values[15]),
                TotalEmployees = Convert.ToInt32(values[17]),
                TotalHours = Convert.ToInt32(values[18])
            });
            // Exactly one summary per line, which is why CombineDataFromPreviousReport can take
            // First() without checking for empty.
            establishment.EmployeeSummaries = employeeSummary;

            return establishment;
        }

        private string RemoveQuotes(string value)
        {
            return value.Replace("\"", "");
        }
        #endregion
    }
}
